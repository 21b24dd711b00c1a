/*
 * Arranges exams against a running server: publishes exams, registers candidate groups, splits a
 * group over numbered sessions and seats in a room, then checks the Stdnt_ExamInfo and Exam_Time
 * rows and the forms that show them. The helpers are used in a fixed order: Group registers
 * candidates, Exam publishes an exam with only session 1, Arrange seats one group in one room, and
 * Seats and State read the outcome back. Session IDs are the room number followed by a running
 * count, so rooms come from a counter that starts at a random value. The class is in the "Server"
 * collection, so its tests share ServerFixture and do not run alongside the collection's other
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 考试安排（第 002 部分）的各项工作，经管理端的 ExamTimeLogic、ExamLogic、CertPrinter 和窗体对运行中的服务器进行；
    /// 考试由 ExamLogic.DistributeExam（即 DlgExamInfo 发布考试的做法）发布，考生由 StudentLogic 登记
    /// </summary>
    [Collection("Server")]
    public class ArrangeTests
    {
        // 每次编排用一个新考场：考次号按考场接续编号，考场号不与别的测试共用
        private static int nextRoom = new Random().Next(100, 800);

        /// <summary>
        /// The fixture is requested only so that xUnit starts the server first; nothing is kept
        /// from it.
        /// </summary>
        public ArrangeTests(ServerFixture server) { }

        private static string Room()
        {
            // Post-increment hands out the current number and advances the counter, so every call
            // gets a room no earlier call used.
            return (nextRoom++).ToString();
        }

        /// <summary>
        /// 新的一组考生，返回考号
        /// </summary>
        private static List<string> Group(string groupId, int count)
        {
            // The group is named "组" plus its ID; the seat test picks a group by that text in the
            // combo box.
            StudentLogic.AddGroup(groupId, "组" + groupId);
            List<string> ids = new List<string>();
            for (int i = 1; i <= count; i++)
            {
                StudentEntity s = new StudentEntity();
                // IDs run "groupId-1", "groupId-2" and so on, and passwords "Z1", "Z2"; the ticket
                // test expects those passwords as ExamneeId.
                s.考号 = groupId + "-" + i;
                s.姓名 = "考生" + i;
                s.性别 = "女";
                s.组别 = groupId;
                s.密码 = "Z" + i;
                StudentLogic.Add(s);
                ids.Add(s.考号);
            }
            return ids;
        }

        /// <summary>
        /// 发布一场考试；考生范围是没有考生的组，所以只有发布时建的第 1 考次，没有考生
        /// </summary>
        private static string Exam(string master = "")
        {
            ExamEntity ee = new ExamEntity();
            ee.ExamID = Func.ShortGuid();
            ee.ExamName = "考试" + ee.ExamID;
            ee.ExamStartTime = "2030-06-01 08:00:00";
            ee.ExamStopTime = "2030-06-30 18:00:00";
            ee.ExamTimeLength = "60";
            ee.ExamPageType = "0";
            ee.TotalScore = 100;
            ee.TrainMode = "0";
            // Master records the owning user; the restricted-role test relies on it to tell whose
            // exam it is.
            ee.Master = master;
            ExamLogic.DistributeExam(ee, "none" + ee.ExamID, 30, 1);
            return ee.ExamID;
        }

        private static void Arrange(string range, string examId, string room, int capacity)
        {
            // The room name is "机房" followed by the room number, which the ticket test expects
            // back as RoomName.
            ExamTimeLogic.GenExamTime(range, examId, room, "机房" + room, capacity, "2030-06-02 08:00:00", "2030-06-02 10:00:00", 2);
        }

        /// <summary>
        /// 一场考试的考生安排，每人一项“考号:考次:座位号”，按考次、座位号排列
        /// </summary>
        private static string[] Seats(string examId)
        {
            // Casting SeatNo to INTEGER sorts seat 10 after seat 9 rather than after seat 1. Rows
            // of other exams are dropped in memory, so an entry looks like "G-1:5011:1" for room
            // 501, session 1, seat 1.
            DataTable t = RemoteUniDac.ExecuteQuery("select StudentId,ExamId,ExamTimeId,SeatNo from Stdnt_ExamInfo order by ExamTimeId,cast(SeatNo as INTEGER)", "s").Tables[0];
            return t.Rows.Cast<DataRow>().Where(r => r["ExamId"].ToString() == examId).Select(r => r["StudentId"] + ":" + r["ExamTimeId"] + ":" + r["SeatNo"]).ToArray();
        }

        private static string State(string examId, string sid)
        {
            // "||" concatenates on the server, so one scalar such as "0|2|0" carries OnlineState,
            // RetryTimes and ExamType in that order.
            return Sql.Scalar("select OnlineState||'|'||RetryTimes||'|'||ExamType from Stdnt_ExamInfo where ExamId=@e and StudentId=@s", "@e", examId, "@s", sid);
        }

        /// <summary>
        /// 考生开始考试：服务器在 BEGIN 时写下的在线状态与机器（考生机即测试连接服务器所用的地址）
        /// </summary>
        private static void Online(string examId, string sid)
        {
            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set OnlineState='1',ComputeName=@c where ExamId=@e and StudentId=@s",
                Sql.Params("@c", SysEnv.RemoteServerIP, "@e", examId, "@s", sid));
        }

        [Fact]
        public void ExamsAreListedWithTheirSessionsAndARestrictedRoleSeesOnlyItsOwn()
        {
            // The owner ID is a fresh value, so only the exam published here can carry it as
            // Master.
            string owner = "T" + Func.ShortGuid();
            string mine = Exam(owner), other = Exam("T" + Func.ShortGuid());
            DataSet ds = ExamTimeLogic.ReadExamTimeInfo();
            Assert.Single(ds.Tables["Exam_List"].Select("ExamId='" + mine + "'"));
            Assert.Single(ds.Tables["Exam_List"].Select("ExamId='" + other + "'"));
            // A freshly published exam has one session, numbered 1.
            Assert.Equal("1", ds.Tables["Exam_Time"].Select("ExamId='" + mine + "'").Single()["ExamTimeId"].ToString());

            // Role and user are restored in finally, so a failing read does not leave later tests
            // logged in with the restricted role.
            string role = SysEnv.UserRole, user = SysEnv.UserId;
            SysEnv.UserRole = "3";
            SysEnv.UserId = owner;
            try
            {
                ds = ExamTimeLogic.ReadExamTimeInfo();
            }
            finally
            {
                SysEnv.UserRole = role;
                SysEnv.UserId = user;
            }
            // With role "3" and the owner's ID, the test expects only the owner's exam, with every
            // other exam, including those of other tests, left out.
            Assert.Equal(new[] { mine }, ds.Tables["Exam_List"].Rows.Cast<DataRow>().Select(r => r["ExamId"].ToString()).ToArray());
            Assert.Equal(new[] { mine }, ds.Tables["Exam_Time"].Rows.Cast<DataRow>().Select(r => r["ExamId"].ToString()).ToArray());
        }

        [Fact]
        public void ARoomIsFilledSeatBySeatWithANewSessionForEachRoomful()
        {
            string g = "R" + Func.ShortGuid(), exam = Exam(), room = Room();
            List<string> s = Group(g, 5);
            Assert.Equal(5, ExamTimeLogic.GetNonArrageStudentCount(g, exam));

            Arrange(g, exam, room, 2);

            // Five candidates and capacity 2 give session room+"1" with seats 1 and 2, room+"2"
            // with seats 1 and 2, and room+"3" with seat 1; for room 123 the sessions are 1231,
            // 1232 and 1233.
            Assert.Equal(new[] { s[0] + ":" + room + "1:1", s[1] + ":" + room + "1:2", s[2] + ":" + room + "2:1", s[3] + ":" + room + "2:2", s[4] + ":" + room + "3:1" }, Seats(exam));
            Assert.Equal(0, ExamTimeLogic.GetNonArrageStudentCount(g, exam));
            // The last candidate seated is expected to have state "0|2|0".
            Assert.Equal("0|2|0", State(exam, s[4]));
            DataRow[] times = RemoteUniDac.ExecuteQuery("select ExamId,ExamTimeId,RoomId,StartTime,EndTime from Exam_Time order by ExamTimeId", "t").Tables[0].Rows.Cast<DataRow>()
                .Where(r => r["ExamId"].ToString() == exam && r["RoomId"].ToString() == room).ToArray();
            // One Exam_Time row is expected per session, each with the times passed to Arrange.
            Assert.Equal(new[] { room + "1", room + "2", room + "3" }, times.Select(r => r["ExamTimeId"].ToString()).ToArray());
            Assert.All(times, r => Assert.Equal("2030-06-02 08:00:00|2030-06-02 10:00:00", r["StartTime"] + "|" + r["EndTime"]));
        }

        [Fact]
        public void SessionNumbersRunOnInTheRoomAcrossExamsPastNine()
        {
            string g1 = "N" + Func.ShortGuid(), g2 = "N" + Func.ShortGuid(), room = Room();
            Group(g1, 10);
            string s2 = Group(g2, 1)[0];
            string first = Exam(), second = Exam();

            // Capacity 1 puts each of the ten candidates in its own session, room+"1" up to
            // room+"10"; the second exam in the same room must continue at room+"11" rather than
            // start again at room+"1".
            Arrange(g1, first, room, 1);
            Arrange(g2, second, room, 1);

            Assert.Equal(room + "10", Seats(first).Last().Split(':')[1]);
            Assert.Equal(new[] { s2 + ":" + room + "11:1" }, Seats(second));
        }

        [Fact]
        public void ArrangingOneGroupLeavesTheOthersForAnotherRoomAndARoomsArrangementCanBeUndone()
        {
            string ga = "A" + Func.ShortGuid(), gb = "B" + Func.ShortGuid(), exam = Exam(), roomA = Room(), roomB = Room();
            List<string> a = Group(ga, 2), b = Group(gb, 3);
            // "_ALL_" counts unseated candidates of every group, including other tests' groups, so
            // only the change of 2 is checked.
            int all = ExamTimeLogic.GetNonArrageStudentCount("_ALL_", exam);

            Arrange(ga, exam, roomA, 4);
            Assert.Equal(0, ExamTimeLogic.GetNonArrageStudentCount(ga, exam));
            Assert.Equal(3, ExamTimeLogic.GetNonArrageStudentCount(gb, exam));
            Assert.Equal(all - 2, ExamTimeLogic.GetNonArrageStudentCount("_ALL_", exam));
            Arrange(gb, exam, roomB, 4);
            Assert.Equal(new[] { a[0] + ":" + roomA + "1:1", a[1] + ":" + roomA + "1:2", b[0] + ":" + roomB + "1:1", b[1] + ":" + roomB + "1:2", b[2] + ":" + roomB + "1:3" }, Seats(exam));

            // Resetting room A is expected to remove its seats and session rows, leave room B's
            // seats as they were, and return A's two candidates to unseated.
            ExamTimeLogic.ResetExamTime(exam, roomA);
            Assert.Equal(new[] { b[0] + ":" + roomB + "1:1", b[1] + ":" + roomB + "1:2", b[2] + ":" + roomB + "1:3" }, Seats(exam));
            Assert.Equal(2, ExamTimeLogic.GetNonArrageStudentCount(ga, exam));
            Assert.Equal("0", Sql.Scalar("select count(*) from Exam_Time where ExamId=@e and RoomId=@r", "@e", exam, "@r", roomA));
        }

        [Fact]
        public void SeatsAreGivenToTheFirstUnseatedCandidateOfAGroupOrOfAll()
        {
            string g = "Q" + Func.ShortGuid(), exam = Exam(), room = Room();
            List<string> s = Group(g, 2);
            Arrange(g, exam, room, 5);
            // 编排不写组别，按组安排座位的考生要有组别
            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set GroupId=@g where ExamId=@e", Sql.Params("@g", g, "@e", exam));
            // The first row of the KCI table is the candidate that the "所有考生" call is expected to
            // update.
            DataRow first = ExamLogic.ReadExamTimeInfo().Tables["KCI"].Rows[0];
            using (ComboBox cbb = new ComboBox())
            {
                cbb.Text = "所有考生";
                // With "所有考生" in the combo the call is expected to give the KCI table's first
                // candidate seat "5,6" in this exam; with the group text, the group's first
                // candidate gets session 7 and seat "3,4".
                ExamLogic.CreateExamTimesAndSeatNo(0, 5, 5, 6, cbb, exam, room, 7, g, null);
                Assert.Equal(exam + "|5,6", Sql.Scalar("select ExamId||'|'||SeatNo from Stdnt_ExamInfo where StudentId=@s", "@s", first["StudentId"].ToString()));
                cbb.Text = "组" + g;
                ExamLogic.CreateExamTimesAndSeatNo(0, 5, 3, 4, cbb, exam, room, 7, g, null);
                Assert.Equal("7|3,4", Sql.Scalar("select ExamTimeId||'|'||SeatNo from Stdnt_ExamInfo where StudentId=@s", "@s", s[0]));
            }
        }

        [Fact]
        public void ExportOnTheListTabTakesTheListedExamAndOnTheTreeTheTreesExam()
        {
            string a = Exam(), b = Exam();
            using (FmExamArrange fm = new FmExamArrange())
            {
                // Show raises the form's Load, after which the tree and the exam list are read.
                fm.Show();
                TreeView tree = StudentTests.Field<TreeView>(fm, "tvExam");
                // The exam nodes are the children of the tree's first node, each tagged with its
                // exam ID.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Tag.ToString() == a);
                StudentTests.Field<TabControl>(fm, "tabControl1").SelectedIndex = 1;
                DataGridView list = StudentTests.Field<DataGridView>(fm, "dgvExamList");
                list.CurrentCell = list.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)["ExamId"].ToString() == b).Cells[0];
                // On the list tab (index 1) the export is expected to take the exam selected in
                // the list, b; back on the tree tab it takes the tree's exam, a.
                Assert.Equal("考试" + b, Exported(fm));
                StudentTests.Field<TabControl>(fm, "tabControl1").SelectedIndex = 0;
                Assert.Equal("考试" + a, Exported(fm));
            }
        }

        [Fact]
        public void DeletingAnExamOnTheListTabRebuildsTheTree()
        {
            string a = Exam();
            using (FmExamArrange fm = new FmExamArrange())
            {
                fm.Show();
                StudentTests.Field<TabControl>(fm, "tabControl1").SelectedIndex = 1;
                DataGridView list = StudentTests.Field<DataGridView>(fm, "dgvExamList");
                list.ClearSelection();
                list.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)["ExamId"].ToString() == a).Selected = true;
                // Only the delete confirmation is expected to appear; after it, the rebuilt tree
                // must no longer hold the exam.
                Assert.Equal(new[] { "您确定要删除当前考试?" }, QuestionBankTests.Answering(() => StudentTests.Call(fm, "tBtnDelTime_Click", null, EventArgs.Empty)));
                Assert.DoesNotContain(StudentTests.Field<TreeView>(fm, "tvExam").Nodes[0].Nodes.Cast<TreeNode>(), n => n.Tag.ToString() == a);
            }
        }

        /// <summary>
        /// 按“导出考试”，在保存对话框中填入临时文件名；返回包中的考试名称
        /// </summary>
        private static string Exported(FmExamArrange fm)
        {
            // A fresh file name per call, with the unpacked folder next to it under a ".d" suffix.
            string package = Path.Combine(Path.GetTempPath(), "pkg" + Func.ShortGuid() + ".exm"), unpacked = package + ".d";
            FileDialog dlg = StudentTests.Field<SaveFileDialog>(fm, "saveFileDialog1");
            // The export opens a modal save dialog, so the path is typed in by a timer whose Tick
            // runs while that dialog is showing.
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form form = (Form)typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                    // Until the dialog's window exists and is visible the tick does nothing; after
                    // that it types the package path and presses save.
                    if (form == null || !form.Visible) return;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Text = package;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).PerformClick();
                };
                timer.Start();
                Assert.Equal(new[] { "考试导出成功。" }, QuestionBankTests.Answering(() => StudentTests.Call(fm, "tBtnOutport_Click", null, EventArgs.Empty)));
            }
            // The package unpacks to a folder holding ExamInfo.db, and its Exam_List gives the
            // exported exam's name.
            FileSystemHelper.DeCompress(package, unpacked);
            string name = new SQLiteStore(Path.Combine(unpacked, "ExamInfo.db")).ExecuteQuery(new[] { "select ExamName from Exam_List" }, new[] { "e" }).Tables["e"].Rows[0][0].ToString();
            FileSystemHelper.DelTree(unpacked);
            File.Delete(package);
            return name;
        }

        [Fact]
        public void EditingASessionChangesOnlyThatExamsSession()
        {
            string exam = Exam(), other = Exam();
            // Only session 1 of this exam should change; the other exam's session 1 keeps the
            // start time it was published with.
            ExamTimeLogic.UpdateExamTime(exam, 1, "2030-06-03 09:00:00", "2030-06-03 11:30:00");
            Assert.Equal("2030-06-03 09:00:00|2030-06-03 11:30:00", Sql.Scalar("select StartTime||'|'||EndTime from Exam_Time where ExamId=@e and ExamTimeId=1", "@e", exam));
            Assert.Equal("2030-06-01 08:00:00", Sql.Scalar("select StartTime from Exam_Time where ExamId=@e and ExamTimeId=1", "@e", other));
        }

        [Fact]
        public void TicketsCarryTheRoomSeatAndTimesOfEachCandidatesSession()
        {
            string g = "P" + Func.ShortGuid(), exam = Exam(), room = Room();
            List<string> s = Group(g, 3);
            Arrange(g, exam, room, 2);
            // The session ID is parsed as a number, e.g. room "500" gives session 5002.
            ExamTimeLogic.UpdateExamTime(exam, int.Parse(room + "2"), "2030-06-02 13:00:00", "2030-06-02 15:00:00");

            // Session room+"1" holds the first two candidates; sorting SeatNo as text is enough
            // for seats 1 and 2.
            DataTable session = CertPrinter.getStudents(exam, room + "1").Tables["Examnees"];
            Assert.Equal(new[] { s[0] + "|Z1|机房" + room + "|1|2030-06-02 08:00:00", s[1] + "|Z2|机房" + room + "|2|2030-06-02 08:00:00" },
                session.Rows.Cast<DataRow>().OrderBy(r => r["SeatNo"].ToString()).Select(r => r["StudentId"] + "|" + r["ExamneeId"] + "|" + r["RoomName"] + "|" + r["SeatNo"] + "|" + r["StartTime"]).ToArray());
            // Looking up the third candidate by ID must return the times of the session edited
            // above.
            DataTable picked = CertPrinter.getStudents(exam, new List<string> { s[2] }).Tables["Examnees"];
            Assert.Equal("2030-06-02 13:00:00|2030-06-02 15:00:00", picked.Rows.Cast<DataRow>().Single()["StartTime"] + "|" + picked.Rows[0]["EndTime"]);
            // An empty session returns every candidate of the exam.
            Assert.Equal(3, CertPrinter.getStudents(exam, "").Tables["Examnees"].Rows.Count);
        }

        [Fact]
        public void TheMonitorShowsEverySeatAndWhoIsInTheExam()
        {
            string g = "M" + Func.ShortGuid(), exam = Exam();
            List<string> s = Group(g, 3);
            Arrange(g, exam, Room(), 3);
            Online(exam, s[1]);

            using (FmMonitor monitor = new FmMonitor(exam))
            {
                monitor.Show();
                // DoEvents lets pending window messages run, so the seat panels have been drawn
                // before they are read.
                Application.DoEvents();
                Control[] seats = monitor.Controls["pnlSeats"].Controls.Cast<Control>().ToArray();
                Assert.Equal(new[] { "1号  考生1", "2号  考生2", "3号  考生3" }, seats.Select(c => c.Text.Split('\n')[0]).ToArray());
                // The candidate marked online is expected to show green, the others white.
                Assert.Equal(new[] { Color.White, Color.LightGreen, Color.White }, seats.Select(c => c.BackColor).ToArray());
                Assert.StartsWith("考生 3 人，考试中 1 人，已交卷 0 人", ((StatusStrip)monitor.Controls["statusStrip1"]).Items[0].Text);
                monitor.Close();
            }
        }

        [Fact]
        public void ARemovedCandidateLeavesOnlyThatExam()
        {
            string g = "D" + Func.ShortGuid(), exam = Exam(), other = Exam();
            List<string> s = Group(g, 2);
            Arrange(g, exam, Room(), 5);
            Arrange(g, other, Room(), 5);

            // One candidate is removed from this exam only; the other exam keeps both seats.
            Assert.Equal(1, ExamTimeLogic.DeleteStudentFromExam(new List<string> { s[0] }, exam));

            Assert.Equal(new[] { s[1] }, ExamTimeLogic.ReadExamStudentInfo(exam).Tables["Stdnt_ExamInfo"].Rows.Cast<DataRow>().Select(r => r["StudentId"].ToString()).ToArray());
            Assert.Equal(2, Seats(other).Length);
            Assert.Equal(1, ExamTimeLogic.GetNonArrageStudentCount(g, exam));
        }

        [Fact]
        public void ARetakeStartsTheCandidateAgainWithOneMoreChance()
        {
            string g = "T" + Func.ShortGuid(), exam = Exam();
            List<string> s = Group(g, 2);
            Arrange(g, exam, Room(), 5);
            Online(exam, s[0]);

            // The retake is expected to change "1|2|0" into "0|3|2" for that candidate, one more
            // retry, and leave the other candidate as it was.
            Assert.Equal(1, ExamTimeLogic.ResetExam(new List<string> { s[0] }, exam));

            Assert.Equal("0|3|2", State(exam, s[0]));
            Assert.Equal("0|2|0", State(exam, s[1]));
        }

        [Fact]
        public void AClosedCandidateIsReopenedAndOnlyClosedOnesAre()
        {
            string g = "C" + Func.ShortGuid(), exam = Exam();
            List<string> s = Group(g, 2);
            Arrange(g, exam, Room(), 5);

            // Closing is expected to return "OK" and set that candidate's OnlineState to 3.
            Assert.Equal("OK", ExamTimeLogic.CloseEaxam(exam, new List<string> { s[0] }));
            Assert.Equal("3|2|0", State(exam, s[0]));

            // Both IDs are passed but only one was closed, so the reopen count is 1.
            Assert.Equal(1, ExamTimeLogic.OpenExam(new List<string> { s[0], s[1] }, exam));
            Assert.Equal("0|2|0", State(exam, s[0]));
        }

        [Fact]
        public void SessionsCannotBeDeletedWhileACandidateIsInTheExam()
        {
            string g = "X" + Func.ShortGuid(), exam = Exam(), room = Room();
            List<string> s = Group(g, 3);
            Arrange(g, exam, room, 2);
            Online(exam, s[0]);
            // 异常中断（服务器记为 4）的考生还会续考
            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set OnlineState='4' where ExamId=@e and StudentId=@s", Sql.Params("@e", exam, "@s", s[2]));

            // Session 1 holds an online candidate and session 2 a candidate in state 4; both block
            // session deletion, and deleting all sessions gives its own message.
            Assert.Equal("该考次正在考试中，不允许删除！", Assert.Throws<Exception>(() => ExamTimeLogic.DeleteExamTime(exam, room + "1")).Message);
            Assert.Equal("该考次正在考试中，不允许删除！", Assert.Throws<Exception>(() => ExamTimeLogic.DeleteExamTime(exam, room + "2")).Message);
            Assert.Equal("该考试正在考试中，不允许删除考次！", Assert.Throws<Exception>(() => ExamTimeLogic.DeleteExamTime(exam)).Message);

            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set OnlineState='9' where ExamId=@e and StudentId=@s", Sql.Params("@e", exam, "@s", s[2]));
            // With that candidate in state 9, session 2 can be deleted and session 1's seats stay.
            ExamTimeLogic.DeleteExamTime(exam, room + "2");
            Assert.Equal(new[] { s[0] + ":" + room + "1:1", s[1] + ":" + room + "1:2" }, Seats(exam));

            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set OnlineState='9' where ExamId=@e", Sql.Params("@e", exam));
            // Deleting all sessions clears seats and Exam_Time rows but keeps the exam in
            // Exam_List.
            ExamTimeLogic.DeleteExamTime(exam);
            Assert.Empty(Seats(exam));
            Assert.Equal("0", Sql.Scalar("select count(*) from Exam_Time where ExamId=@e", "@e", exam));
            Assert.Single(ExamTimeLogic.ReadExamTimeInfo().Tables["Exam_List"].Select("ExamId='" + exam + "'"));
        }

        [Fact]
        public void AnExamIsClosedReopenedAndDeletedWithItsSessionsAndCandidates()
        {
            string g = "E" + Func.ShortGuid(), exam = Exam(), kept = Exam();
            Group(g, 2);
            Arrange(g, exam, Room(), 5);

            ExamLogic.UpdateExamState(exam, "0");
            Assert.Equal("0", Sql.Scalar("select State from Exam_List where ExamId=@e", "@e", exam));
            ExamLogic.UpdateExamState(exam, "1");
            Assert.Equal("1", Sql.Scalar("select State from Exam_List where ExamId=@e", "@e", exam));

            // Deleting the exam must remove its Exam_List, Exam_Time and Stdnt_ExamInfo rows and
            // leave the other exam.
            ExamLogic.DelExamInfo(exam);
            Assert.Equal("0|0|0", Sql.Scalar("select (select count(*) from Exam_List where ExamId=@e)||'|'||(select count(*) from Exam_Time where ExamId=@e)||'|'||(select count(*) from Stdnt_ExamInfo where ExamId=@e)", "@e", exam));
            Assert.Equal("1", Sql.Scalar("select count(*) from Exam_List where ExamId=@e", "@e", kept));
        }

        [Fact]
        public void AnExamTravelsAsAnExmPackageAndIsNotImportedTwice()
        {
            QuestionStoreBll bll = new QuestionStoreBll();
            Assert.Equal("OK", bll.CreateNewStore("admin"));
            // The store with the highest numeric StoreId is taken as the one just created.
            string store = RemoteUniDac.ExecuteScalar("select max(cast(StoreId as INTEGER)) from Store_List");
            foreach (string text in new[] { "3+4=?", "5+6=?" })
            {
                QuestionEntity q = new QuestionEntity();
                q.questionType = "1";
                q.questionDescript = text;
                q.optionA = "7";
                q.optionB = "11";
                q.answer = "A";
                Assert.True(bll.AddQuestion(store, q));
            }
            PaperModeLogic modes = new PaperModeLogic();
            PaperModeEntity mode = new PaperModeEntity();
            mode.ModeId = modes.GenNewModeId();
            mode.ModeName = "导出模板";
            mode.SourseStoreId = store;
            mode.TotalScore = 100;
            PaperModeParaEntity para = new PaperModeParaEntity();
            para.QuestionType = "1";
            para.EasyLevel = "";
            para.KownPoint = "";
            para.QuestionCount = 2;
            para.Score = 50;
            // One parameter row of 2 type-1 questions at 50 points each makes up the total of 100.
            mode.ParaCollection.Add(para);
            modes.AddMode(mode);
            ExamEntity ee = new ExamEntity();
            ee.ExamID = Func.ShortGuid();
            ee.ExamName = "导出考试";
            ee.ExamStartTime = "2030-07-01 08:00:00";
            ee.ExamStopTime = "2030-07-02 08:00:00";
            ee.ExamTimeLength = "45";
            ee.ExamModeID = mode.ModeId;
            ee.ExamQuestionStore = store;
            ee.ExamPageType = "0";
            ee.TotalScore = 100;
            ee.TrainMode = "0";
            ExamLogic.DistributeExam(ee, "none" + ee.ExamID, 30, 1);

            // 目标文件夹名中带点
            string folder = Path.Combine(Path.GetTempPath(), "pkg." + ee.ExamID), package = Path.Combine(folder, "导出考试.exm");
            Directory.CreateDirectory(folder);
            ExamLogic.ExportExam(ee.ExamID, package);
            string unpacked = Path.Combine(Path.GetTempPath(), "unpkg" + ee.ExamID);
            FileSystemHelper.DeCompress(package, unpacked);
            // Both queries run against the package database; the results come back as tables "e"
            // and "q".
            DataSet inPackage = new SQLiteStore(Path.Combine(unpacked, "ExamInfo.db")).ExecuteQuery(new[] { "select ExamName from Exam_List", "select Descript from Store_Questions order by QuesId" }, new[] { "e", "q" });
            FileSystemHelper.DelTree(unpacked);
            Assert.Equal("导出考试", inPackage.Tables["e"].Rows.Cast<DataRow>().Single()[0]);
            Assert.Equal(new object[] { "3+4=?", "5+6=?" }, inPackage.Tables["q"].Rows.Cast<DataRow>().Select(r => r[0]).ToArray());

            // Exam and mode are deleted first so the import below has to create them again.
            ExamLogic.DelExamInfo(ee.ExamID);
            modes.DelMode(mode.ModeId);
            // 导入时解包到程序目录下的 TEMP（测试进程的程序目录是测试宿主的目录），测试前没有的话测试后删掉
            string temp = Path.Combine(Application.StartupPath, "TEMP");
            bool hadTemp = Directory.Exists(temp);
            // The first import is expected to add one exam.
            Assert.Equal(1, ExamLogic.ImportExam(package));
            // 导入的题库另编新号，考试与模板改用它
            string imported = Sql.Scalar("select StoreId from Exam_List where ExamId=@e", "@e", ee.ExamID);
            Assert.NotEqual(store, imported);
            Assert.Equal(imported, Sql.Scalar("select StoreId from Mode_List where ModeId=@m", "@m", mode.ModeId));
            Assert.Equal("2", new QuestionStoreDacRemote(imported).ExecuteScalar("select count(*) from Store_Questions"));

            // Importing the same package again adds nothing and leaves a single Exam_List row.
            Assert.Equal(0, ExamLogic.ImportExam(package));
            Assert.Equal("1", Sql.Scalar("select count(*) from Exam_List where ExamId=@e", "@e", ee.ExamID));

            // 题库已彻底删除的考试，包中没有题库信息，考试与模板照样导入
            Assert.Equal("OK", bll.AbruptStore(imported));
            ExamLogic.ExportExam(ee.ExamID, package);
            ExamLogic.DelExamInfo(ee.ExamID);
            modes.DelMode(mode.ModeId);
            Assert.Equal(1, ExamLogic.ImportExam(package));
            Assert.Equal("1", Sql.Scalar("select count(*) from Mode_List where ModeId=@m", "@m", mode.ModeId));
            Directory.Delete(folder, true);
            // TEMP is removed only when this test created it.
            if (!hadTemp) Directory.Delete(temp, true);
        }
    }
}
