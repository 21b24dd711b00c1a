/*
 * Builds an .xls workbook with NPOI, saves it to a temp file and drives DataImport through the
 * same steps as the student registration form: list sheets, read the sheet into a DataTable,
 * rename columns, map group names to ids, then ExecuteImport. Student counts are compared before
 * and after, so rows left by other tests on the shared server do not matter. A plain text file is
 * then checked to give null from GetExcelTables.
 */
using System.Data;
using System.IO;
using Lorririx.API.Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 管理端的考生导入：读 .xls 工作表，经 IMPORT 命令写入服务器的 Stdnt_BaseInfo
    /// </summary>
    [Collection("Server")]
    public class StudentImportTests
    {
        /// <summary>
        /// The fixture is only requested, not used; the collection attribute already ties this
        /// class to the shared server.
        /// </summary>
        public StudentImportTests(ServerFixture server) { }

        [Fact]
        public void ExcelSheetOfStudentsIsImportedIntoTheServer()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet("考生");
            // Row 0 holds the headers that become DataTable column names, so sheet row 2 ends up
            // as tbl.Rows[1].
            string[][] cells = { new[] { "考号", "姓名", "组别", "备注" }, new[] { "X001", "张三", "一班", "转学" }, new[] { "X002", "李四", "二班", "" } };
            for (int r = 0; r < cells.Length; r++)
                for (int c = 0; c < cells[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(cells[r][c]);
            // Replaces "X002" with a numeric cell; the assertion below expects the reader to turn
            // 20100102 into the string "20100102", not a decimal or exponent form.
            sheet.GetRow(2).CreateCell(0).SetCellValue(20100102);
            using (FileStream fs = File.Create(file))
                wb.Write(fs);

            DataImport import = new DataImport();
            Assert.Equal(new[] { "考生" }, import.GetExcelTables(file).ToArray());
            DataTable tbl = import.ImportFromExcel(file);
            File.Delete(file);
            Assert.Equal("20100102", tbl.Rows[1]["考号"]);

            // 与考生登记窗体拖入 Excel 时一样：中文列名改为字段名，组名换成组号
            DataTable groups = new DataTable();
            groups.Columns.Add("GroupId");
            groups.Columns.Add("GroupName");
            groups.Rows.Add("G01", "一班");
            tbl.Columns["考号"].ColumnName = "StudentId";
            tbl.Columns["姓名"].ColumnName = "Name";
            tbl.Columns["组别"].ColumnName = "GroupId";
            foreach (DataRow row in tbl.Rows)
                row["GroupId"] = import.getGroupIdByName(groups, row["GroupId"].ToString());

            // Taken just before the import so the later check measures only the rows added here.
            int before = import.getStudentCount();
            // “备注”不是考生表的字段，不发送，否则每一行都插入失败
            Assert.Equal(2, import.ExecuteImport(tbl));
            Assert.Equal(before + 2, import.getStudentCount());
            Assert.Equal("G01", RemoteUniDac.ExecuteScalar("select GroupId from Stdnt_BaseInfo where StudentId='X001'"));
            Assert.Equal("二班", RemoteUniDac.ExecuteScalar("select GroupId from Stdnt_BaseInfo where StudentId='20100102'"));

            // 不是工作簿的文件：没有工作表可列，不抛出异常（导入向导照常开着）
            File.WriteAllText(file, "考号,姓名");
            Assert.Null(import.GetExcelTables(file));
            File.Delete(file);
        }
    }
}
