/*
 * Tests exam-site management: saving and deleting sites in FmSiteManage, filtering them by zone,
 * and writing sites through the DlgImport wizard. Forms and dialogs are built but mostly not
 * shown. Their private fields and methods are reached through the reflection helpers Field and
 * Call from StudentTests, in the order the forms themselves use. Setup and results go straight
 * through SchoolLogic and RemoteUniDac, and each result is read back with one scalar query. The
 * constructor empties the site table, and the import tests also reset the candidate table, because
 * the unregistered trial limit of 5 counts stored candidates plus imported sites.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 考点管理：考点窗体的保存、删除，以及导入向导写入考点表
    /// </summary>
    [Collection("Server")]
    public class SiteTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with no sites.
        /// </summary>
        public SiteTests(ServerFixture server)
        {
            RemoteUniDac.ExecCommand("delete from Schl_BaseInfo");
        }

        private static string Scalar(string sql)
        {
            return RemoteUniDac.ExecuteScalar(sql);
        }

        // 窗体未显示时 Mono 表格首格的编辑框是空的，测试先退出这一编辑（相当于按 Esc），否则空值写回该行

        [Fact]
        public void SiteFormSavesNewAndEditedSitesAndABlankRowTypedLater()
        {
            // Each new site is saved with an empty ID.
            SchoolEntity first = new SchoolEntity();
            first.ID = "";
            first.SchoolId = "K1";
            first.SchoolName = "一中";
            Assert.True(SchoolLogic.SaveSchoolInfo(first));
            Assert.True(SchoolLogic.SaveSchoolInfo(new SchoolEntity { ID = "", SchoolId = "K2", SchoolName = "二中" }));
            // Candidate KS1 has no site; the last assertion shows it ends up in the last site
            // saved, K4.
            RemoteUniDac.ExecCommand("insert into Stdnt_BaseInfo(StudentId,Name) values('KS1','a')");

            using (FmSiteManage fm = new FmSiteManage())
            {
                StudentTests.Field<DataGridView>(fm, "dgvSchool").CancelEdit();
                DataTable tbl = StudentTests.Field<DataSet>(fm, "ds").Tables["Schl_BaseInfo"];
                // Changes an existing row, which Save must write back.
                tbl.Select("SchoolId='K1'")[0]["Address"] = "东街";
                // 已在服务器删除的考点不再保存
                Assert.True(SchoolLogic.DeleteSchool("'K2'"));
                // K2 is already gone on the server; DeleteSchool takes a quoted id list, the same
                // form DelStudentInfo uses.
                tbl.Select("SchoolId='K2'")[0].Delete();
                DataRow added = tbl.NewRow();
                added["SchoolId"] = "K3";
                added["SchoolName"] = "三中";
                added["Telephone"] = "123";
                tbl.Rows.Add(added);
                tbl.Rows.Add(tbl.NewRow());

                // Save returns 2, for the edited K1 and the added K3; the deleted K2 and the blank
                // row are not saved.
                Assert.Equal(2, StudentTests.Call(fm, "Save"));
                // 跳过的空行 ID 仍为空，之后在此键入的考点作为新考点保存
                DataRow blank = tbl.Select("isnull(SchoolId,'')=''")[0];
                blank["SchoolId"] = "K4";
                blank["SchoolName"] = "四中";
                StudentTests.Call(fm, "Save");
            }
            // group_concat over an ordered subquery gives the ids comma-separated in order.
            Assert.Equal("K1,K3,K4", Scalar("select group_concat(SchoolId) from (select SchoolId from Schl_BaseInfo order by SchoolId)"));
            Assert.Equal("东街", Scalar("select Address from Schl_BaseInfo where SchoolId='K1'"));
            Assert.Equal("三中|123", Scalar("select SchoolName||'|'||Telephone from Schl_BaseInfo where SchoolId='K3'"));
            // 保存考点时考生都归入该考点
            Assert.Equal("K4", Scalar("select SchoolId from Stdnt_BaseInfo where StudentId='KS1'"));
        }

        [Fact]
        public void AZoneShowsOnlyItsOwnSitesAndTheSearchKeepsTheZone()
        {
            Assert.True(SchoolLogic.SaveSchoolInfo(new SchoolEntity { ID = "", SchoolId = "Z1", SchoolName = "一中", ZoneCode = "421001" }));
            Assert.True(SchoolLogic.SaveSchoolInfo(new SchoolEntity { ID = "", SchoolId = "Z2", SchoolName = "二中", ZoneCode = "421101" }));
            using (FmSiteManage fm = new FmSiteManage())
            {
                StudentTests.Field<DataGridView>(fm, "dgvSchool").CancelEdit();
                DataView dv = StudentTests.Field<DataView>(fm, "dv");
                // The zone node is given a parent so it is not a root node, and its Tag holds the
                // zone code the handler filters by.
                TreeNode zone = new TreeNode();
                new TreeNode().Nodes.Add(zone);
                zone.Tag = "421000";
                StudentTests.Call(fm, "treeView1_AfterSelect", null, new TreeViewEventArgs(zone));
                // Only Z1, with zone 421001, is listed under 421000; Z2, with 421101, is not.
                Assert.Equal("Z1", string.Join(",", dv.Cast<DataRowView>().Select(r => r["SchoolId"])));
                // Both names contain the search text, yet the view still holds only Z1, so the
                // search keeps the zone filter.
                StudentTests.Field<ToolStripComboBox>(fm, "cmbSearchKey").Text = "中";
                Assert.Equal("Z1", string.Join(",", dv.Cast<DataRowView>().Select(r => r["SchoolId"])));
            }
        }

        [Fact]
        public void ImportWizardOfTheSiteFormWritesSitesWithinTheTrialLimit()
        {
            // 未注册时已存考生数加导入的行数超过 5 则拒绝，导入考点也一样
            Assert.False(SysEnv.IsReg);
            RemoteUniDac.ExecCommand("delete from Stdnt_BaseInfo");
            // Five stored candidates reach the trial limit before the import.
            for (int i = 1; i <= 5; i++)
                RemoteUniDac.ExecCommand("insert into Stdnt_BaseInfo(StudentId,Name) values(@s,'a')", new[] { new SerialParameter("@s", "MS" + i) });
            using (FmSiteManage fm = new FmSiteManage())
            using (DlgImport dlg = new DlgImport(StudentTests.Field<DataGridView>(fm, "dgvSchool"), "Schl_BaseInfo", "SchoolId"))
            {
                // The wizard's data table is filled directly instead of from a file: 备注 is not a
                // site column, and the last row is blank.
                DataTable data = StudentTests.Field<DataTable>(dlg, "tblData");
                data.Columns.Add("SchoolId");
                data.Columns.Add("SchoolName");
                data.Columns.Add("备注");
                data.Rows.Add("M1", "实验中学", "不是考点表的字段");
                data.Rows.Add("", "", "");
                data.AcceptChanges();
                Assert.True((bool)StudentTests.Call(dlg, "CheckData"));
                // Call unwraps the dialog's exception so its message can be compared: 5 stored
                // plus 1 site is 6, which is over the limit.
                Assert.Equal("对不起，试用版最多只能录入5个考生。", Assert.Throws<System.Exception>(() => StudentTests.Call(dlg, "DoImport")).Message);
                // A refused import writes nothing.
                Assert.Equal("0", Scalar("select count(*) from Schl_BaseInfo"));

                RemoteUniDac.ExecCommand("delete from Stdnt_BaseInfo where StudentId=@s", new[] { new SerialParameter("@s", "MS5") });
                // After MS5 is removed, 4 plus 1 is 5 and the import succeeds, so the blank row is
                // not counted.
                StudentTests.Call(dlg, "DoImport");
            }
            // The site holds only the mapped columns; 备注 is dropped.
            Assert.Equal("M1|实验中学", Scalar("select group_concat(SchoolId||'|'||SchoolName) from Schl_BaseInfo"));
        }

        [Fact]
        public void SitesMappedAndTickedByHandAreImported()
        {
            RemoteUniDac.ExecCommand("delete from Stdnt_BaseInfo");
            // Path of a workbook whose sheet Sheet1 holds the given header and one data row; it is
            // deleted after the dialog closes.
            string file = QuestionBankTests.Xls("Sheet1", new[] { "编号", "单位", "地点" }, new[] { "H1", "实验中学", "东大街1号" });
            using (FmSiteManage fm = new FmSiteManage())
            using (DlgImport dlg = new DlgImport(StudentTests.Field<DataGridView>(fm, "dgvSchool"), "Schl_BaseInfo", "SchoolId"))
            {
                dlg.Show();
                // Self-defined mode lets each source column be mapped by hand.
                StudentTests.Field<RadioButton>(dlg, "rdbSelfDefine").Checked = true;
                StudentTests.Field<TextBox>(dlg, "txtFilePath").Text = file;
                StudentTests.Field<ComboBox>(dlg, "txtTableName").Text = "Sheet1";
                StudentTests.Call(dlg, "OpenDataFile");
                // 在下拉中选定对应含义、手工勾选“是否导入”时，Mono 存下的是显示文字和“True”
                DataTable fields = StudentTests.Field<DataTable>(dlg, "tblField");
                string[] targets = { "考点代号", "考点名称", "地址" };
                for (int i = 0; i < 3; i++)
                {
                    // Source columns 编号, 单位 and 地点 map in order to site code, name and address.
                    fields.Rows[i]["TargetField"] = targets[i];
                    fields.Rows[i]["Selected"] = "True";
                }
                // Answering returns the message texts shown during the call; an empty result means
                // FieldChecked accepted the mapping without any prompt.
                Assert.Empty(QuestionBankTests.Answering(() => Assert.True((bool)StudentTests.Call(dlg, "FieldChecked"))));
                // The calls follow the wizard's steps: preview, check, then import.
                StudentTests.Call(dlg, "BrowserData");
                Assert.True((bool)StudentTests.Call(dlg, "CheckData"));
                StudentTests.Call(dlg, "DoImport");
            }
            System.IO.File.Delete(file);
            // All three mapped fields reach the site table.
            Assert.Equal("H1|实验中学|东大街1号", Scalar("select SchoolId||'|'||SchoolName||'|'||Address from Schl_BaseInfo"));
        }
    }
}
