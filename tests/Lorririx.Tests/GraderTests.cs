using System;
using System.IO;
using System.Xml;
using Lorririx.NetExam.BLL;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

/// <summary>
/// 操作题评分：Windows 步骤在真实的临时文件夹上判定，Excel 步骤经替身工作簿判定
/// </summary>
public class GraderTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "grader_" + Guid.NewGuid().ToString("N"));

    public GraderTests() { Directory.CreateDirectory(dir); }

    public void Dispose()
    {
        foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            File.SetAttributes(f, FileAttributes.Normal);
        Directory.Delete(dir, true);
    }

    private static XmlNode Question()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Subject QuesId='1' Score='10' Result='0' Answer=''/>");
        return doc.DocumentElement;
    }

    private static string[,] Params(params string[][] steps)
    {
        string[,] p = new string[steps.Length, 8];
        for (int i = 0; i < steps.Length; i++)
            for (int j = 0; j < 8; j++)
                p[i, j] = j < steps[i].Length ? steps[i][j] : "";
        return p;
    }

    private string Make(string rel)
    {
        string path = Path.Combine(dir, rel);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "");
        return path;
    }

    [Fact]
    public void WindowsStepsAllDoneGiveFullScore()
    {
        Directory.CreateDirectory(Path.Combine(dir, "abc", "new1"));
        Make("b.txt");
        Make(Path.Combine("dest", "f.txt"));
        File.SetAttributes(Make("ro.txt"), FileAttributes.ReadOnly);
        XmlNode q = Question();
        // 新建文件夹 abc\new1、a.txt 改名为 b.txt、f.txt 移到 dest、ro.txt 设为只读（属性序号 1）
        new WindowsAssist().OperationWindows(q,
            Params(new[] { "abc\\", "new1\\" }, new[] { "a.txt", "b.txt" }, new[] { "f.txt", "dest\\" }, new[] { "ro.txt", "1" }),
            new[] { "11", "18", "110", "111" }, dir + "\\");
        Assert.Equal("10.00", q.Attributes["Result"].Value);
        Assert.Equal("操作正确|操作正确|操作正确|操作正确|", q.Attributes["Answer"].Value);
    }

    [Fact]
    public void WindowsFolderCopiedInsteadOfMovedIsWrong()
    {
        Directory.CreateDirectory(Path.Combine(dir, "mv"));
        Directory.CreateDirectory(Path.Combine(dir, "dest", "mv"));
        XmlNode q = Question();
        new WindowsAssist().OperationWindows(q, Params(new[] { "mv\\", "dest\\" }), new[] { "14" }, dir + "\\");
        Assert.Equal("0.00", q.Attributes["Result"].Value);
        Assert.Equal("错误：文件夹mv\\没有移动到dest\\|", q.Attributes["Answer"].Value);
    }

    [Fact]
    public void WindowsPartlyDoneGivesShareOfScore()
    {
        Make("keep.txt");
        XmlNode q = Question();
        // old.txt 已删除（对），keep.txt 没有复制到 sub（错）
        new WindowsAssist().OperationWindows(q, Params(new[] { "old.txt" }, new[] { "keep.txt", "sub\\" }), new[] { "19", "112" }, dir + "\\");
        Assert.Equal("5.00", q.Attributes["Result"].Value);
        Assert.Equal("操作正确|错误：文件keep.txt没有复制到sub\\|", q.Attributes["Answer"].Value);
    }

    [Fact]
    public void ExcelCellContentIsReadFromTheSavedWorkbook()
    {
        Excel.Application app = new Excel.ApplicationClass();
        app.Workbooks.Add(Type.Missing);
        Excel.Worksheet sheet = (Excel.Worksheet)app.Workbooks[1].Worksheets[1];
        sheet.Cells[2, 2] = "'007";
        sheet.get_Range("B2", Type.Missing).Font.Bold = true;
        string file = Path.Combine(dir, "book.xls");
        sheet._SaveAs(file, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
        app.Quit();
        XmlNode q = Question();
        new ExcelAssist().OperationExcel(q, Params(new[] { "B2", "007" }, new[] { "B2", "7" }, new[] { "B2", "1" }, new[] { "B2", "宋体" }), new[] { "31", "31", "35", "33" }, file);
        Assert.Equal("7.50", q.Attributes["Result"].Value);
        Assert.Equal("操作正确|错误：B2的内容不是7|操作正确|操作正确|", q.Attributes["Answer"].Value);
    }

    [Fact]
    public void WordStepsAllDoneGiveFullScore()
    {
        string file = Path.Combine(dir, "a.doc");
        File.WriteAllText(file, "<document Header.Range.Text='期中考试'><p><r Name='黑体' Bold='-1'>标题</r></p></document>");
        XmlNode q = Question();
        // “标题”设为粗体、插入页眉“期中考试”
        new WordAssist().OprationWord(q, Params(new[] { "标题", "1" }, new[] { "期中考试" }), new[] { "24", "215" }, file);
        Assert.Equal("10.00", q.Attributes["Result"].Value);
        Assert.Equal("操作正确|操作正确|", q.Attributes["Answer"].Value);
    }

    [Fact]
    public void PowerPointFileThatCannotBeOpenedStillGetsTheScoreOfTheStepsJudged()
    {
        File.WriteAllText(Path.Combine(dir, "a.ppt"), "不是演示文稿");
        XmlNode q = Question();
        // 第 1 步文件已建（对），第 2 步的文字因打不开文件无从判定
        new PowerPointAssist().OperationPPT(q, Params(new[] { "a.ppt" }, new[] { "标题", "水平" }), new[] { "41", "41" }, dir);
        Assert.Equal("5.00", q.Attributes["Result"].Value);
        Assert.Equal("操作正确|", q.Attributes["Answer"].Value);
    }
}
