using System;
using System.IO;
using System.Xml;
using Lorririx.API.Common;
using Xunit;

/// <summary>
/// Each test gets a fresh instance, and so its own temporary directory, which Dispose deletes with
/// its contents.
/// </summary>
public class CommonTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N"));

    public CommonTests() { Directory.CreateDirectory(dir); }

    public void Dispose() { Directory.Delete(dir, true); }

    [Fact]
    public void PaperIsWrittenEncryptedAndReadBack()
    {
        XmlDocument paper = new XmlDocument();
        paper.LoadXml("<Rslt_List ExamId=\"E1\"><Subject QuesId=\"1\" Key=\"对\"><Descript>题干</Descript></Subject></Rslt_List>");
        string file = Path.Combine(dir, "Paper_S1.epp");
        new CryptoFile().Write(ref paper, file);

        // The element name must not appear in the file as plain text. This shows that Write
        // encrypts rather than copying the XML.
        Assert.DoesNotContain("Rslt_List", File.ReadAllText(file));
        XmlDocument back = new CryptoFile().ReadPaper(file);
        Assert.Equal("题干", back.SelectSingleNode("//Subject/Descript").InnerText);
        // Read and ReadPaper both open the same encrypted file. Read keeps the root's attributes.
        Assert.Equal("E1", new CryptoFile().Read(file).DocumentElement.Attributes["ExamId"].Value);
    }

    [Fact]
    public void NewerServerVersionIsDetected()
    {
        // The trailing CR LF on the server value must not affect the comparison.
        Assert.True(Func.CompareVersion("1.0.0.0", "1.0.1.0\r\n"));
        // A shorter local version counts as older when the server adds a non-zero part.
        Assert.True(Func.CompareVersion("1.0", "1.0.0.1"));
        Assert.False(Func.CompareVersion("1.2.0.0", "1.1.9.9"));
        // Equal versions are not newer.
        Assert.False(Func.CompareVersion("0", "0"));
    }

    [Fact]
    public void JudgeAnswersBecomeRightOrWrong()
    {
        Assert.Equal("对", Func.ConvertJudgeResult("√"));
        Assert.Equal("对", Func.ConvertJudgeResult("t"));
        Assert.Equal("错", Func.ConvertJudgeResult("×"));
        Assert.Equal("错", Func.ConvertJudgeResult("0"));
        Assert.Equal("", Func.ConvertJudgeResult(""));
    }

    [Fact]
    public void PlainQuestionTextSurvivesRtf()
    {
        string text = "第一行 {a}\\b\n第二行：A、B";

        // Braces, backslashes and newlines are RTF control characters and must round-trip
        // unchanged.
        Assert.Equal(text, Func.RtfToText(Func.TextToRtf(text)));
        // Input that is not RTF is returned as it is.
        Assert.Equal("纯文本", Func.RtfToText("纯文本"));
    }

    [Fact]
    public void WordHeadingsGiveQuestionTypes()
    {
        Assert.Equal("2", Func.GetQuesTypeByName("一、多选题 (共5题)"));
        // A line that is not a type heading gives "(未知)".
        Assert.Equal("(未知)", Func.GetQuesTypeByName("1.下面诗人中生在唐朝的是："));
    }
}
