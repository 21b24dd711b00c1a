/*
 * Tests the client-side work that needs no server: PaperToWord writing a paper to a Word file,
 * ExcelHelper writing a DataSet to a workbook that DataImport reads back, and UcPaperViewer
 * showing a paper and reporting the selected question. Each test instance makes its own temp
 * folder in the constructor, and Dispose deletes it with everything in it after the test. Paper
 * builds the shared input: a mode table with one row per question type and a question table with
 * one question of each.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.API.UI;
using Xunit;

/// <summary>
/// 第 005 部分不经服务器的工作：试卷导出到 Word、表格导出到 Excel、试卷预览
/// </summary>
public class ApiTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits with no dashes, so every test instance gets its own
    /// folder.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "api_" + Guid.NewGuid().ToString("N"));

    public ApiTests() { Directory.CreateDirectory(dir); }

    public void Dispose() { Directory.Delete(dir, true); }

    // 一份试卷：一道单选题、一道判断题
    private static DataSet Paper()
    {
        DataSet ds = new DataSet();
        DataTable mode = ds.Tables.Add("mode");
        mode.Columns.Add("QuesType");
        mode.Columns.Add("Amount");
        mode.Columns.Add("Score");
        // Each mode row is type, amount and score; the Word test expects the heading for type "1"
        // to read 1 question and 5 points, taken from this row.
        mode.Rows.Add("1", "1", "5");
        mode.Rows.Add("3", "1", "2");
        DataTable q = ds.Tables.Add("question");
        foreach (string col in new string[] { "ID", "QuesType", "OrderId", "Descript", "Score", "Option1", "Option2", "Option3", "Option4", "Option5", "Option6" })
            q.Columns.Add(col);
        q.Rows.Add("11", "1", "1", "下列哪个是输入设备", "5", "键盘", "显示器", "", "", "", "");
        q.Rows.Add("12", "3", "2", "内存断电后数据会丢失", "2", "", "", "", "", "", "");
        ds.Tables.Add("oprateQuestion");
        return ds;
    }

    [Fact]
    public void PaperIsExportedToWord()
    {
        string file = Path.Combine(dir, "期中考试.doc");
        PaperToWord.OutPaperToWord(file, Paper());

        string doc = File.ReadAllText(file);
        Assert.Contains("单选题 （共 1 题  5 分）", doc);
        Assert.Contains("下列哪个是输入设备(5)", doc);
        Assert.Contains("A 键盘", doc);
        Assert.Contains("(对 / 错)", doc);

        // 光标在第一段时取第三段
        WordHelper word = new WordHelper();
        word.Open(file, true);
        Assert.StartsWith("姓名：", word.getDocText(3));
        word.Quit();
    }

    [Fact]
    public void TablesAreExportedToExcel()
    {
        DataSet ds = new DataSet();
        DataTable t = ds.Tables.Add("试题");
        t.Columns.Add("考号");
        t.Rows.Add("007");
        string file = Path.Combine(dir, "out.xls");
        new ExcelHelper(file).ImportFromDataTable(ds);

        // 导出的是真正的工作簿，管理端的导入读得回来
        DataTable book = new DataImport().ImportFromExcel(file, "Sheet1");
        Assert.Equal("考号", book.Columns[0].ColumnName);
        // The cell is compared with the string "007"; ImportFromExcel returns every cell as text,
        // so the leading zeros have to survive the round trip.
        Assert.Equal("007", book.Rows[0][0]);
    }

    [Fact]
    public void PaperViewerShowsEachTypeAndReportsTheChosenQuestion()
    {
        UcPaperViewer viewer = new UcPaperViewer();
        viewer.ShowPaperByDataSet(Paper());
        object chosen = null;
        // The handler is attached after the paper is shown, so only the selections made in the
        // loop below are recorded.
        viewer.onQustionSelecttionChanged += sender => chosen = sender;
        int n = 0;
        foreach (Control c in viewer.Controls)
        {
            UcQuestionViewer block = c as UcQuestionViewer;
            if (block == null) continue;
            n++;
            // Every question block is asked to select question "12"; the test expects the event
            // sender to be a control named with that question ID.
            block.SelectQuestion("12");
        }
        // Two blocks are expected, one per row of the mode table.
        Assert.Equal(2, n);
        Assert.Equal("12", ((Control)chosen).Name);
    }
}
