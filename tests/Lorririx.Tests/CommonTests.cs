using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using Lorririx.API.Common;
using Xunit;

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

        Assert.DoesNotContain("Rslt_List", File.ReadAllText(file));
        XmlDocument back = new CryptoFile().ReadPaper(file);
        Assert.Equal("题干", back.SelectSingleNode("//Subject/Descript").InnerText);
        Assert.Equal("E1", new CryptoFile().Read(file).DocumentElement.Attributes["ExamId"].Value);
    }

    [Fact]
    public void RequestCrossesTheSocketAsBytes()
    {
        MessageBody msg = new MessageBody("update T set Photo=@p where Id=@id", new[] { new SerialParameter("@p", new byte[] { 1, 2 }), new SerialParameter("@id", "7") });
        msg.StoreId = "3";

        MessageBody back = Serializer.BytesToMessage(Serializer.MessageToBytes(msg));

        Assert.Equal("3", back.StoreId);
        Assert.Equal(msg.SqlStringCollection, back.SqlStringCollection);
        Assert.Equal(new byte[] { 1, 2 }, back.ParameterList[0].Value);
        Assert.Equal("7", back.ParameterList[1].Value);
    }

    [Fact]
    public void QueryResultCrossesTheSocketAsBytes()
    {
        DataSet ds = new DataSet();
        DataTable t = ds.Tables.Add("Store_Questions");
        t.Columns.Add("QuesId", typeof(int));
        t.Columns.Add("Descript");
        t.Rows.Add(1, "题目");
        t.Rows.Add(2, null);
        ds.Tables.Add("Empty").Columns.Add("D", typeof(DateTime));

        DataSet back = DataFormatter.DataSetFromByte(DataFormatter.DataSetToByte(ds));

        DataTable bt = back.Tables["Store_Questions"];
        Assert.Equal(typeof(int), bt.Columns["QuesId"].DataType);
        Assert.Equal("题目", bt.Rows[0]["Descript"]);
        Assert.Equal(DBNull.Value, bt.Rows[1]["Descript"]);
        Assert.Equal(0, back.Tables["Empty"].Rows.Count);
    }

    [Fact]
    public void LicenceInfoTravelsAsXmlText()
    {
        RegInfo reg = new RegInfo();
        reg.Customer = "某学校";
        reg.RegCode = "ABC";

        RegInfo back = (RegInfo)Serializer.Desrialize<RegInfo>(new RegInfo(), Serializer.Serialize(reg));

        Assert.Equal("某学校", back.Customer);
        Assert.Equal("ABC", back.RegCode);
    }

    [Fact]
    public void FolderIsZippedAndRestored()
    {
        string src = Path.Combine(dir, "exam");
        Directory.CreateDirectory(Path.Combine(src, "Material"));
        File.WriteAllText(Path.Combine(src, "ExamInfo.db"), "db");
        File.WriteAllText(Path.Combine(src, "Material", "图.txt"), "图片");
        string archive = Path.Combine(dir, "exam.exm");

        Assert.True(FileSystemHelper.Compress(src + Path.DirectorySeparatorChar, archive));
        string dst = Path.Combine(dir, "restored");
        FileSystemHelper.DeCompress(archive, dst);
        FileSystemHelper.DeCompress(archive, dst);

        Assert.Equal("db", File.ReadAllText(Path.Combine(dst, "ExamInfo.db")));
        Assert.Equal("图片", File.ReadAllText(Path.Combine(dst, "Material", "图.txt")));
    }

    [Fact]
    public void FolderWithoutTrailingSeparatorIsZippedWithItsName()
    {
        string src = Path.Combine(dir, "Data");
        Directory.CreateDirectory(src);
        File.WriteAllText(Path.Combine(src, "sys.db"), "x");
        string archive = Path.Combine(dir, "backup.bak");
        File.WriteAllText(archive, "old");

        Assert.True(FileSystemHelper.Compress(src, archive));
        FileSystemHelper.DeCompress(archive, Path.Combine(dir, "app"));

        Assert.True(File.Exists(Path.Combine(dir, "app", "Data", "sys.db")));
    }

    [Fact]
    public void NumbersAreParsedTolerantly()
    {
        Assert.Equal(3, Func.ConvertToInt32("3.33333333333333"));
        Assert.Equal(0, Func.ConvertToInt32("BAD:网络通讯失败"));
        Assert.Equal(0, Func.ConvertToInt32(""));
        Assert.Equal(7.5m, Func.ConvertToDecimal("7.50"));
        Assert.Equal(0d, Func.ConvertToDouble(null));
    }

    [Fact]
    public void NewerServerVersionIsDetected()
    {
        Assert.True(Func.CompareVersion("1.0.0.0", "1.0.1.0\r\n"));
        Assert.True(Func.CompareVersion("1.0", "1.0.0.1"));
        Assert.False(Func.CompareVersion("1.2.0.0", "1.1.9.9"));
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
    public void ListsBecomeQuotedSqlInLists()
    {
        Assert.Equal("'a','b'", Func.AddFormat("a,b"));
        Assert.Equal("'1','2'", Func.AddFormat(new List<string> { "1", "2" }));
        Assert.Equal("'s1'", Func.AddFormat(new[] { "s1" }));
    }

    [Fact]
    public void PlainQuestionTextSurvivesRtf()
    {
        string text = "第一行 {a}\\b\n第二行：A、B";

        Assert.Equal(text, Func.RtfToText(Func.TextToRtf(text)));
        Assert.Equal("纯文本", Func.RtfToText("纯文本"));
    }

    [Fact]
    public void WordHeadingsGiveQuestionTypes()
    {
        Assert.Equal("2", Func.GetQuesTypeByName("一、多选题 (共5题)"));
        Assert.Equal("(未知)", Func.GetQuesTypeByName("1.下面诗人中生在唐朝的是："));
    }
}
