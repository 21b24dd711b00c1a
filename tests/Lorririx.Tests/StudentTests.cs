/*
 * Tests candidate registration through FmStudentRegistry, FmStudentManage, DlgBatchUpdate and
 * DlgImport, and through StudentLogic directly. Private handlers are invoked by reflection, using
 * the Call and Field helpers that SiteTests also uses, mostly with a null sender and on forms that
 * are not shown. Calls that show a message box are wrapped in QuestionBankTests.Answering, which
 * returns the texts shown. Each test starts unregistered with an empty candidate table, so the
 * trial limit of 5 candidates applies. Setup uses CommitSql or RemoteUniDac, and results are read
 * back from the server with scalar queries.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 考生报名：考生登记窗体、分组、照片、批量修改和导入向导，经管理端的类访问服务器
    /// （窗体的私有方法按窗体自己的顺序调用，避开会弹出对话框的按钮）
    /// </summary>
    [Collection("Server")]
    public class StudentTests
    {
        /// <summary>
        /// This runs before each test, because xUnit builds a new instance per test.
        /// </summary>
        public StudentTests(ServerFixture server)
        {
            // 未注册：考生不超过 5 人；每个测试从空的考生表开始
            Assert.False(SysEnv.IsReg);
            RemoteUniDac.ExecCommand("delete from Stdnt_BaseInfo");
        }

        /// <summary>
        /// The name must identify one non-public instance method of the object's runtime type; a
        /// TargetInvocationException is unwrapped so the test sees the method's own exception type
        /// and message, as Assert.Throws&lt;Exception&gt; needs.
        /// </summary>
        internal static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Reads a non-public instance field by name and casts it to T, so T must match the field's
        /// type.
        /// </summary>
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static string Scalar(string sql)
        {
            return RemoteUniDac.ExecuteScalar(sql);
        }

        [Fact]
        public void RegistrySavesAddedAndEditedCandidatesAndDropsBlankRows()
        {
            // S100 becomes row 0 of the form's table.
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name) values('S100','旧名')" });
            using (FmStudentRegistry fm = new FmStudentRegistry())
            {
                // 窗体未显示时 Mono 表格首格的编辑框是空的：先退出这一编辑（相当于按 Esc），否则保存时空考号写回该行
                Field<DataGridView>(fm, "dgvStudent").CancelEdit();
                DataTable tbl = Field<DataSet>(fm, "ds").Tables["Stdnt_BaseInfo"];
                // Row 0's key changes from S100 to S101; the final count of 3 (S101, S102, T002)
                // shows the row was updated rather than a second one added.
                tbl.Rows[0]["StudentId"] = "S101";
                tbl.Rows[0]["Name"] = "张三";
                DataRow added = tbl.NewRow();
                added["StudentId"] = "S102";
                added["Name"] = "李四";
                added["Sex"] = "女";
                added["ExamneeId"] = "pw";
                tbl.Rows.Add(added);
                // Mono 进入新行时提交的空行：不保存，也不留在表中等人键入
                tbl.Rows.Add(tbl.NewRow());

                // Save returns 2, for the edited row and S102; a row count of 2 shows the blank
                // row was removed from the table.
                Assert.Equal(2, Call(fm, "SaveStudent"));
                Assert.Equal(2, tbl.Rows.Count);
                // 之后键入的考生作为新增行保存
                DataRow typed = tbl.NewRow();
                typed["StudentId"] = "T002";
                typed["Name"] = "王五";
                tbl.Rows.Add(typed);
                Call(fm, "SaveStudent");
            }
            // The parameterized overload of ExecuteScalar.
            Assert.Equal("王五", RemoteUniDac.ExecuteScalar("select Name from Stdnt_BaseInfo where StudentId=@s", new[] { new SerialParameter("@s", "T002") }));
            Assert.Equal("3", Scalar("select count(*) from Stdnt_BaseInfo"));
            Assert.Equal("张三", Scalar("select Name from Stdnt_BaseInfo where StudentId='S101'"));
            Assert.Equal("女|pw", Scalar("select Sex||'|'||ExamneeId from Stdnt_BaseInfo where StudentId='S102'"));
        }

        [Fact]
        public void SelectedCandidatesAreDeleted()
        {
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name) values('D1','a')",
                "insert into Stdnt_BaseInfo(StudentId,Name) values('D2','b')", "insert into Stdnt_BaseInfo(StudentId,Name) values('D3','c')" });
            // The argument is a quoted, comma-separated id list; the second call returns false
            // because D1 is already gone.
            Assert.True(StudentLogic.DelStudentInfo("'D1','D3'"));
            Assert.Equal("D2", Scalar("select group_concat(StudentId) from Stdnt_BaseInfo"));
            Assert.False(StudentLogic.DelStudentInfo("'D1'"));
        }

        [Fact]
        public void CandidateWithTheSameNumberIsRefused()
        {
            StudentEntity s = new StudentEntity();
            s.考号 = "A1";
            s.姓名 = "王五";
            StudentLogic.Add(s);
            // A second Add with the same 考号 throws an Exception with the message 考号重复！.
            Exception e = Assert.Throws<Exception>(() => StudentLogic.Add(s));
            Assert.Equal("考号重复！", e.Message);
        }

        [Fact]
        public void GroupsAreAddedRenamedAndDeletedWithTheirCandidates()
        {
            // Removes any groups starting with T, so the inserts below do not clash with existing
            // ones.
            RemoteUniDac.ExecCommand("delete from Stdnt_Group where GroupId like 'T%'");
            // 与设置分组对话框保存时一样：新增与改名的语句一次提交
            Assert.True(StudentLogic.CommitSql(new[] { StudentLogic.getInsertGroupSql("T1", "一组"), StudentLogic.getInsertGroupSql("T2", "二组"),
                "insert into Stdnt_BaseInfo(StudentId,Name,GroupId) values('G1','a','T1')", "insert into Stdnt_BaseInfo(StudentId,Name,GroupId) values('G2','b','T2')" }) > 0);
            // getUpdateGroupSql(old id, new id, name) renames T1 to T9, and candidate G1's GroupId
            // follows to T9.
            Assert.True(StudentLogic.CommitSql(new[] { StudentLogic.getUpdateGroupSql("T1", "T9", "九组") }) > 0);
            Assert.Equal("九组", Scalar("select GroupName from Stdnt_Group where GroupId='T9'"));
            Assert.Equal("T9", Scalar("select GroupId from Stdnt_BaseInfo where StudentId='G1'"));

            // Deleting T2 leaves T9 alone, and candidate G2's GroupId reads back as an empty
            // string.
            StudentLogic.DelGroup("T2");
            Assert.Equal("T9", Scalar("select group_concat(GroupId) from Stdnt_Group where GroupId like 'T%'"));
            Assert.Equal("", Scalar("select GroupId from Stdnt_BaseInfo where StudentId='G2'"));
        }

        [Fact]
        public void PhotoIsStoredOnlyForAnExistingCandidateAndCleared()
        {
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name) values('P1','a')" });
            // The photo is 5 bytes long, which length(Photo) reports as "5".
            byte[] photo = { 0x42, 0x4D, 1, 2, 3 };
            Assert.True(StudentLogic.UpdatePhoto(photo, "P1"));
            // 批量导入照片时据此报告“无此考生”
            Assert.False(StudentLogic.UpdatePhoto(photo, "P9"));
            Assert.Equal("5", Scalar("select length(Photo) from Stdnt_BaseInfo where StudentId='P1'"));
            // After ClearPhoto the Photo column reads back as an empty string.
            StudentLogic.ClearPhoto("P1");
            Assert.Equal("", Scalar("select Photo from Stdnt_BaseInfo where StudentId='P1'"));
        }

        [Fact]
        public void RegistrySaveFailureIsReportedAndPhotoAndDeleteKeepTheSelectionAndOtherEdits()
        {
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name) values('E1','一')",
                "insert into Stdnt_BaseInfo(StudentId,Name) values('E2','二')", "insert into Stdnt_BaseInfo(StudentId,Name) values('E3','三')" });
            byte[] photo = { 0x42, 0x4D, 1 };
            // Only E1 and E2 get a photo.
            StudentLogic.UpdatePhoto(photo, "E1");
            StudentLogic.UpdatePhoto(photo, "E2");
            using (FmStudentRegistry fm = new FmStudentRegistry())
            {
                fm.Show();
                Field<DataGridView>(fm, "dgvStudent").CancelEdit();
                DataTable tbl = Field<DataSet>(fm, "ds").Tables["Stdnt_BaseInfo"];
                // Row 1 is E2.
                tbl.Rows[1]["Name"] = "二改";
                // 服务器不可达：保存报告失败，修改留待再存
                int port = SysEnv.RemoteServerPort;
                // TestConnect rebinds the client to port 1, so the save throws; finally restores
                // the port and reconnects before the retry writes the kept edit.
                SysEnv.RemoteServerPort = 1;
                SocketClient.TestConnect();
                try { Assert.ThrowsAny<Exception>(() => Call(fm, "SaveStudent")); }
                finally { SysEnv.RemoteServerPort = port; SocketClient.TestConnect(); }
                Call(fm, "SaveStudent");
                Assert.Equal("二改", Scalar("select Name from Stdnt_BaseInfo where StudentId='E2'"));

                // 保存后清除的是选中考生 E1 的照片；清除照片与删除 E2 都不丢掉 E3 未保存的修改
                tbl.Rows[2]["Name"] = "三改";
                // The click clears the photo of the selected candidate, E1; Answering answers the
                // confirmation.
                QuestionBankTests.Answering(() => Call(fm, "btnDelPic_Click", null, EventArgs.Empty));
                // Selects E2 for deletion.
                Field<DataGridView>(fm, "dgvStudent").Rows[1].Selected = true;
                QuestionBankTests.Answering(() => Call(fm, "tBtnDel_Click", null, EventArgs.Empty));
                Call(fm, "SaveStudent");
            }
            // Expected rows: E1 with its photo cleared, E2 deleted, E3 renamed; ifnull turns a
            // missing photo into an empty field.
            Assert.Equal("E1:一:|E3:三改:", Scalar("select group_concat(StudentId||':'||Name||':'||ifnull(length(Photo),''),'|') from Stdnt_BaseInfo"));
        }

        [Fact]
        public void BatchEditChangesOnlyTheRowsInView()
        {
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name,ExamneeId) values('B1','一','x')",
                "insert into Stdnt_BaseInfo(StudentId,Name,ExamneeId) values('B2','二','x')", "insert into Stdnt_BaseInfo(StudentId,Name,ExamneeId) values('C1','三','x')" });
            using (FmStudentRegistry fm = new FmStudentRegistry())
            {
                DataView dv = Field<DataView>(fm, "dv");
                // DlgBatchUpdate receives this filtered view, so only B1 and B2 are in scope.
                dv.RowFilter = "StudentId like 'B%'";
                using (DlgBatchUpdate dlg = new DlgBatchUpdate(Field<DataGridView>(fm, "dgvStudent"), dv))
                {
                    ComboBox field = Field<ComboBox>(dlg, "cmbField");
                    // The field is chosen by its display text 登录密码, which the asserts below show
                    // writes ExamneeId.
                    field.SelectedIndex = field.Items.IndexOf("登录密码");
                    Field<TextBox>(dlg, "txtValue").Text = "123";
                    // OK applies the value and sets DialogResult to OK.
                    Call(dlg, "btnOK_Click", null, EventArgs.Empty);
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                }
                DataTable tbl = dv.Table;
                // C1 is outside the filter and keeps "x".
                Assert.Equal(new[] { "123", "123", "x" }, new[] { tbl.Select("StudentId='B1'")[0]["ExamneeId"], tbl.Select("StudentId='B2'")[0]["ExamneeId"], tbl.Select("StudentId='C1'")[0]["ExamneeId"] });

                // Save returns 2, for the two rows changed in the view.
                Assert.Equal(2, Call(fm, "SaveStudent"));
            }
            Assert.Equal("123", Scalar("select ExamneeId from Stdnt_BaseInfo where StudentId='B2'"));
        }

        [Fact]
        public void ManagedCandidateEditedInThePropertyGridKeepsGroupAndPasswordAndIsDeleted()
        {
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name,GroupId,ExamneeId) values('M1','旧名','GX','pw1')",
                "insert into Stdnt_BaseInfo(StudentId,Name,GroupId,ExamneeId) values('M2','二','GX','pw2')" });
            using (FmStudentManage fm = new FmStudentManage())
            {
                fm.Show();
                PropertyGrid grid = Field<PropertyGrid>(fm, "propertyGrid1");
                // Climbs to the root grid item so the 姓名 property can be found by its label.
                GridItem item = grid.SelectedGridItem;
                while (item.Parent != null) item = item.Parent;
                item = item.GridItems["姓名"];
                // Sets the new name on the bound entity, then raises the change handler with the
                // old value as the grid would; the view row follows.
                Field<StudentEntity>(fm, "student").姓名 = "新名";
                Call(fm, "propertyGrid1_PropertyValueChanged", grid, new PropertyValueChangedEventArgs(item, "旧名"));
                Assert.Equal("新名", Field<DataView>(fm, "dv")[0]["Name"]);
                // Save returns 1, and GroupId and ExamneeId keep their old values.
                Assert.Equal(1, Call(fm, "Save"));
                Assert.Equal("新名|GX|pw1", Scalar("select Name||'|'||GroupId||'|'||ExamneeId from Stdnt_BaseInfo where StudentId='M1'"));

                // 删除选中的考生：不报失败，表格和数据库中都没有了
                Field<DataGridView>(fm, "dgvStudent").Rows[0].Selected = true;
                // The only text shown is the confirmation; afterwards M2 is the first row of the
                // view.
                Assert.Equal(new[] { "您确定要删除选定的考生信息吗？" }, QuestionBankTests.Answering(() => Call(fm, "tBtnDel_Click", null, EventArgs.Empty)));
                Assert.Equal("M2", Field<DataView>(fm, "dv")[0]["StudentId"]);
            }
            Assert.Equal("M2", Scalar("select group_concat(StudentId) from Stdnt_BaseInfo"));
        }

        [Fact]
        public void ManagedCandidatesOfAZoneAreOnlyThoseOfItsSites()
        {
            // Removes Y1 and Y2 so the saves below insert them fresh.
            RemoteUniDac.ExecCommand("delete from Schl_BaseInfo where SchoolId in ('Y1','Y2')");
            Assert.True(SchoolLogic.SaveSchoolInfo(new SchoolEntity { ID = "", SchoolId = "Y1", SchoolName = "一中", ZoneCode = "421001" }));
            Assert.True(SchoolLogic.SaveSchoolInfo(new SchoolEntity { ID = "", SchoolId = "Y2", SchoolName = "二中", ZoneCode = "421101" }));
            StudentLogic.CommitSql(new[] { "insert into Stdnt_BaseInfo(StudentId,Name,SchoolId) values('Y11','一','Y1')",
                "insert into Stdnt_BaseInfo(StudentId,Name,SchoolId) values('Y21','二','Y2')" });
            using (FmStudentManage fm = new FmStudentManage())
            {
                // Sets up the zone node the same way as the site tests, with a parent and the zone
                // code in Tag.
                TreeNode zone = new TreeNode();
                new TreeNode().Nodes.Add(zone);
                zone.Tag = "421000";
                Call(fm, "treeView1_AfterSelect", null, new TreeViewEventArgs(zone));
                DataView dv = Field<DataView>(fm, "dv");
                // Only Y11 is listed; its site Y1 lies in the zone, while Y2 does not.
                Assert.Equal(1, dv.Count);
                Assert.Equal("Y11", dv[0]["StudentId"]);
            }
        }

        [Fact]
        public void ImportWizardInStandardFormatGoesBackFromThePreviewToTheSourceAndReportsASheetWithoutNames()
        {
            string file = QuestionBankTests.Xls("考生", new[] { "考号", "姓名" }, new[] { "J1", "甲" });
            // The second sheet has no 姓名 column.
            string nameless = QuestionBankTests.Xls("考生", new[] { "考号", "性别" }, new[] { "J1", "男" });
            using (FmStudentRegistry fm = new FmStudentRegistry())
            using (DlgImport dlg = new DlgImport(Field<DataGridView>(fm, "dgvStudent"), "Stdnt_BaseInfo", "StudentId"))
            {
                dlg.Show();
                Field<RadioButton>(dlg, "rdbStandard").Checked = true;
                Field<TextBox>(dlg, "txtFilePath").Text = file;
                Field<ComboBox>(dlg, "txtTableName").Text = "考生";
                // In standard format, Next goes from step 1 straight to the preview in pnlStep3,
                // and Prev returns to pnlStep1.
                Call(dlg, "btnNext_Click", null, EventArgs.Empty);
                Assert.True(Field<Panel>(dlg, "pnlStep3").Visible);
                Call(dlg, "btnPrev_Click", null, EventArgs.Empty);
                Assert.True(Field<Panel>(dlg, "pnlStep1").Visible);

                Field<TextBox>(dlg, "txtFilePath").Text = nameless;
                Field<ComboBox>(dlg, "txtTableName").Text = "考生";
                Call(dlg, "btnNext_Click", null, EventArgs.Empty);
                // The check runs on the second Next, from the preview; it reports record 1 and
                // leaves Next enabled for another try.
                Assert.Equal(new[] { "记录1：考号或姓名 不允许为空。" }, QuestionBankTests.Answering(() => Call(dlg, "btnNext_Click", null, EventArgs.Empty)));
                Assert.True(Field<Button>(dlg, "btnNext").Enabled);
            }
            System.IO.File.Delete(file);
            System.IO.File.Delete(nameless);
        }

        // 导入向导：空记录忽略、组名换成组号，未注册时导入后超过 5 人则拒绝（由向导报告“导入失败”）
        [Fact]
        public void ImportWizardSkipsBlankRecordsAndKeepsTheTrialLimit()
        {
            // Recreates group W1 under the name 导入组, which the import rows refer to.
            RemoteUniDac.ExecCommand("delete from Stdnt_Group where GroupId='W1'");
            StudentLogic.CommitSql(new[] { StudentLogic.getInsertGroupSql("W1", "导入组") });
            using (FmStudentRegistry fm = new FmStudentRegistry())
            using (DlgImport dlg = new DlgImport(Field<DataGridView>(fm, "dgvStudent"), "Stdnt_BaseInfo", "StudentId"))
            {
                DataTable data = Field<DataTable>(dlg, "tblData");
                data.Columns.Add("StudentId");
                data.Columns.Add("Name");
                data.Columns.Add("GroupId");
                for (int i = 1; i <= 5; i++)
                    data.Rows.Add("I" + i, "考生" + i, "导入组");
                // The blank record is skipped.
                data.Rows.Add("", "", "");
                data.AcceptChanges();
                Assert.True((bool)Call(dlg, "CheckData"));
                Call(dlg, "DoImport");
                Assert.Equal("5", Scalar("select count(*) from Stdnt_BaseInfo"));
                // The group name 导入组 is replaced by its id, W1.
                Assert.Equal("W1", Scalar("select GroupId from Stdnt_BaseInfo where StudentId='I3'"));

                data.Rows.Clear();
                data.Rows.Add("I6", "考生6", "");
                // 5 stored plus I6 is 6, over the limit, so the import throws and the count stays
                // at 5.
                Exception e = Assert.Throws<Exception>(() => Call(dlg, "DoImport"));
                Assert.Equal("对不起，试用版最多只能录入5个考生。", e.Message);
                Assert.Equal("5", Scalar("select count(*) from Stdnt_BaseInfo"));
            }
        }
    }
}
