/*
 * Builds a whole exam through the management business classes, then acts as the candidate client
 * over TCP to fetch and hand in papers, so the result-management tests run against a live server.
 * ResultExam.Create stores a question bank, a paper template worth 100, a student group and a
 * distributed exam. TakeExam calls Begin to receive the paper XML, fills each Subject with an
 * answer and a self-graded Result, and Commit uploads it. Answers are keyed by each question's
 * standard answer, which works because the six standard answers all differ. ResultTests then read,
 * remark, grade, export, archive and upload those results on one shared server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 一次考试及其考生的答卷：题库、试题、试卷模板、考生与考试由管理端的业务类建立，
    /// 答卷由服务器按考生端的行协议发放（BEGIN）与收取（COMMITPAPER）
    /// </summary>
    public class ResultExam
    {
        /// <summary>
        /// Set by Create to "E" plus eight hex digits of a new Guid, so each run gets its own exam
        /// id; Begin and Commit send it to the server.
        /// </summary>
        public string ExamId;
        /// <summary>
        /// Read back after CreateNewStore as the highest numeric StoreId in Store_List, which the
        /// code takes to be the store it just created.
        /// </summary>
        public string StoreId;

        // 试题：题型、题干、选项、答案（填空题 Option1 为 "0" 时不分先后）
        private static readonly string[][] Questions = {
            new[] { "1", "1+1=?", "1", "2", "3", "4", "B" },
            new[] { "1", "中国的首都是哪里？", "北京", "上海", "", "", "A" },
            new[] { "2", "哪些是输入设备？", "键盘", "鼠标", "扫描仪", "音箱", "ABC" },
            new[] { "3", "CPU 是中央处理器。", "", "", "", "", "对" },
            new[] { "4", "直辖市有（ ）和（ ）。", "0", "", "", "", "北京|上海" },
            new[] { "6", "计算机的核心部件的英文缩写是？", "", "", "", "", "CPU" },
        };

        /// <summary>
        /// 建立一次考试（满分 100：单选 2 题 20 分，多选、判断、填空、简答各 1 题 20 分），考生为 students（考号、姓名）
        /// </summary>
        public static ResultExam Create(string name, params string[] students)
        {
            ResultExam exam = new ResultExam();
            // One tag names the template (M), the group (G) and the exam (E), so repeated runs do
            // not collide.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            QuestionStoreBll bll = new QuestionStoreBll();
            Assert.Equal("OK", bll.CreateNewStore("admin"));
            // Casting to INTEGER makes max compare numbers rather than text, so "10" ranks above
            // "9".
            exam.StoreId = RemoteUniDac.ExecuteScalar("select max(cast(StoreId as INTEGER)) from Store_List");
            foreach (string[] q in Questions)
            {
                QuestionEntity qe = new QuestionEntity();
                qe.questionType = q[0];
                qe.questionDescript = q[1];
                qe.optionA = q[2]; qe.optionB = q[3]; qe.optionC = q[4]; qe.optionD = q[5];
                qe.answer = q[6];
                // Each row holds type, stem, options A to D and answer. The fill-in row's option A
                // of "0" lets its blanks come in any order, as the remarking test shows with
                // 上海|北京.
                Assert.True(bll.AddQuestion(exam.StoreId, qe));
            }

            PaperModeEntity mode = new PaperModeEntity();
            mode.ModeId = "M" + tag;
            mode.ModeName = name;
            mode.SourseStoreId = exam.StoreId;
            mode.TotalScore = 100;
            // Pairs of question type and count. The two single-choice questions share 20 points,
            // 10 each, as R102's Single of 10 shows. Types 2, 3, 4 and 6 each give one question
            // worth 20, adding up to TotalScore 100.
            foreach (string[] p in new[] { new[] { "1", "2" }, new[] { "2", "1" }, new[] { "3", "1" }, new[] { "4", "1" }, new[] { "6", "1" } })
            {
                PaperModeParaEntity para = new PaperModeParaEntity();
                para.ModeId = mode.ModeId;
                para.QuestionType = p[0];
                para.QuestionCount = int.Parse(p[1]);
                para.Score = 20;
                mode.ParaCollection.Add(para);
            }
            new PaperModeLogic().AddMode(mode);

            string groupId = "G" + tag;
            StudentLogic.AddGroup(groupId, name);
            // Students come as 考号, 姓名 pairs; the i + 1 bound skips a trailing unpaired value.
            for (int i = 0; i + 1 < students.Length; i += 2)
            {
                StudentEntity s = new StudentEntity();
                s.考号 = students[i];
                s.姓名 = students[i + 1];
                s.组别 = groupId;
                StudentLogic.Add(s);
            }

            ExamEntity ee = new ExamEntity();
            exam.ExamId = "E" + tag;
            ee.ExamID = exam.ExamId;
            ee.ExamName = name;
            // The window opens now and closes a day later, so the exam stays open while the tests
            // run.
            ee.ExamStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            ee.ExamStopTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm");
            ee.ExamTimeLength = "60";
            ee.ExamPageType = "0";
            ee.ExamModeID = mode.ModeId;
            ee.ExamQuestionStore = exam.StoreId;
            ee.TotalScore = 100;
            ee.TrainMode = "0";
            ExamLogic.DistributeExam(ee, groupId, 30, 1);
            return exam;
        }

        /// <summary>
        /// 考生领卷（BEGIN），作答后交卷（COMMITPAPER）。answers 按标准答案（各题不同）给出考生的答案，未给的不答；
        /// 考生端自评：答案与标准答案相同得满分，否则 0 分。返回服务器的最后应答
        /// </summary>
        public string TakeExam(string studentId, Dictionary<string, string> answers)
        {
            XmlDocument paper = Begin(studentId);
            foreach (XmlNode subject in paper.SelectNodes("//Subject"))
            {
                string answer;
                // The Key attribute holds the standard answer, so it serves as both the lookup key
                // and the comparison target. A question missing from answers is handed in blank.
                if (!answers.TryGetValue(subject.Attributes["Key"].Value.Trim(), out answer))
                    answer = "";
                subject.Attributes["Answer"].Value = answer;
                // Self-grading is all or nothing and ignores case. Answers("B", "C") gives "C" for
                // the single-choice question keyed "B", so its Result is "0" and the paper totals
                // 90. Partial credit comes only from the server's remarking.
                subject.Attributes["Result"].Value = answer.ToUpper() == subject.Attributes["Key"].Value.Trim().ToUpper() ? subject.Attributes["Score"].Value : "0";
            }
            return Commit(paper);
        }

        /// <summary>
        /// 全部答对
        /// </summary>
        public static Dictionary<string, string> AllRight()
        {
            Dictionary<string, string> answers = new Dictionary<string, string>();
            // Maps each standard answer to itself, so every question is answered correctly.
            foreach (string[] q in Questions)
                answers[q[6]] = q[6];
            return answers;
        }

        /// <summary>
        /// 在全部答对的基础上改动几题：标准答案、考生答案依次给出
        /// </summary>
        public static Dictionary<string, string> Answers(params string[] changes)
        {
            Dictionary<string, string> answers = AllRight();
            // Pairs of standard answer and given answer, so Answers("ABC", "AB") replaces only the
            // multiple-choice answer. An odd last value is ignored.
            for (int i = 0; i + 1 < changes.Length; i += 2)
                answers[changes[i]] = changes[i + 1];
            return answers;
        }

        /// <summary>
        /// 领卷：BEGIN:考号:考试，服务器答 RECPAPER:长度，收到确认后发出试卷，最后 PAPERSENDOVER
        /// </summary>
        public XmlDocument Begin(string studentId)
        {
            // The BEGIN exchange and the paper are encoded in GB2312, while Commit uses ASCII and
            // UTF-16.
            Encoding gb = Encoding.GetEncoding("GB2312");
            using (TcpClient tc = new TcpClient())
            {
                tc.Connect(SysEnv.RemoteServerIP, SysEnv.RemoteServerPort);
                NetworkStream ns = tc.GetStream();
                Send(ns, gb.GetBytes("BEGIN:" + studentId + ":" + ExamId + "\r\n"));
                // The RECPAPER header ends with no newline, so it is read by waiting until no more
                // bytes arrive rather than line by line.
                string head = gb.GetString(ReadAvailable(ns));
                Assert.StartsWith("RECPAPER:", head);
                Send(ns, gb.GetBytes("OK\r\n"));
                // "RECPAPER:" is nine characters, so Substring(9) is the byte length:
                // "RECPAPER:2048" reads exactly 2048 bytes.
                byte[] data = Read(ns, int.Parse(head.Substring(9)));
                // The server waits for each OK before its next step. Sending them in this order
                // makes it send the paper, then PAPERSENDOVER, then close.
                Send(ns, gb.GetBytes("OK\r\n"));
                // ReadToEnd returns only once the server closes the connection, so the whole
                // remainder must be exactly PAPERSENDOVER.
                Assert.Equal("PAPERSENDOVER", gb.GetString(ReadToEnd(ns)));
                XmlDocument paper = new XmlDocument();
                paper.LoadXml(gb.GetString(data));
                return paper;
            }
        }

        /// <summary>
        /// 交卷：COMMITPAPER:考试\考号，服务器答 SENDPAPER，收长度行后答 OK，收答卷（Unicode）后答 TRANSBEGIN，
        /// 收考生文件（此处没有，直接结束）后答 TRANSOVER，再结算成绩
        /// </summary>
        public string Commit(XmlDocument paper)
        {
            // The length line counts UTF-16 bytes, two per character for these texts, not
            // characters.
            byte[] body = Encoding.Unicode.GetBytes(paper.OuterXml);
            // ExamneeId is the attribute name the served paper uses for the candidate's 考号.
            string studentId = paper.DocumentElement.Attributes["ExamneeId"].Value;
            using (TcpClient tc = new TcpClient())
            {
                tc.Connect(SysEnv.RemoteServerIP, SysEnv.RemoteServerPort);
                NetworkStream ns = tc.GetStream();
                Send(ns, Encoding.ASCII.GetBytes("COMMITPAPER:" + ExamId + "\\" + studentId + "\r\n"));
                // SENDPAPER is nine bytes, so exactly that many are read. Any other reply, such as
                // a refusal, is returned with whatever the server sends before closing, and no
                // paper is sent.
                string ack = Encoding.ASCII.GetString(Read(ns, 9));
                if (ack != "SENDPAPER")
                    return ack + Encoding.ASCII.GetString(ReadToEnd(ns));
                Send(ns, Encoding.ASCII.GetBytes(body.Length + "\r\n"));
                // The OK answering the length line has no newline, so exactly two bytes are read.
                Assert.Equal("OK", Encoding.ASCII.GetString(Read(ns, 2)));
                Send(ns, body);
                Assert.Equal("TRANSBEGIN", ReadLine(ns));
                // TRANSEND with no file data tells the server there are no candidate files. The
                // remaining reply is returned; the statistics test expects TRANSOVER.
                Send(ns, Encoding.ASCII.GetBytes("TRANSEND\r\n"));
                return Encoding.ASCII.GetString(ReadToEnd(ns));
            }
        }

        private static void Send(NetworkStream ns, byte[] data)
        {
            // Flushing after each write lets the server see every step before the client blocks on
            // its reply.
            ns.Write(data, 0, data.Length);
            ns.Flush();
        }

        private static byte[] Read(NetworkStream ns, int count)
        {
            byte[] data = new byte[count];
            int n = 0, r;
            // NetworkStream.Read can return fewer bytes than asked for, so this loops until it has
            // count bytes or Read returns 0 at end of stream.
            while (n < count && (r = ns.Read(data, n, count - n)) > 0)
                n += r;
            // On an early close the array shrinks to what actually arrived, so callers comparing
            // strings see the short reply.
            Array.Resize(ref data, n);
            return data;
        }

        // 服务器的 WriteLine 以本机的换行结束（Mono 上为 \n）
        private static string ReadLine(NetworkStream ns)
        {
            MemoryStream ms = new MemoryStream();
            int b;
            // ReadByte returns -1 at end of stream, which also ends the line.
            while ((b = ns.ReadByte()) >= 0 && b != '\n')
                ms.WriteByte((byte)b);
            // Trimming '\r' makes "\r\n" and "\n" endings give the same text.
            return Encoding.ASCII.GetString(ms.ToArray()).TrimEnd('\r');
        }

        // 服务器不带换行地写出一段后等待应答：读到暂时没有更多数据为止
        private static byte[] ReadAvailable(NetworkStream ns)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buf = new byte[256];
            do
            {
                // The first Read blocks until some data arrives. Later rounds run only while more
                // is already buffered.
                ms.Write(buf, 0, ns.Read(buf, 0, buf.Length));
                // The pause gives the rest of the header time to arrive before DataAvailable is
                // checked, because one false check ends the loop.
                Thread.Sleep(200);
            } while (ns.DataAvailable);
            return ms.ToArray();
        }

        private static byte[] ReadToEnd(NetworkStream ns)
        {
            MemoryStream ms = new MemoryStream();
            // CopyTo reads until the server closes its end, so this is used only for the last
            // reply on a connection.
            ns.CopyTo(ms);
            return ms.ToArray();
        }
    }

    /// <summary>
    /// 成绩管理（第 003 部分）：成绩与统计、重新评卷、人工评分、答卷导出、出错分析、成绩等级、成绩档案、
    /// 成绩文件导出导入、上报上级服务器。考生的答卷由运行中的服务器发放与收取
    /// </summary>
    [Collection("Server")]
    public class ResultTests
    {
        /// <summary>
        /// Asking for ServerFixture makes xUnit create the shared server before any test in the
        /// "Server" collection. Tests in one collection do not run in parallel.
        /// </summary>
        public ResultTests(ServerFixture server) { }

        private static DataRow Row(DataTable tbl, string studentId)
        {
            // Builds a DataTable.Select filter. The [0] throws if the student has no row, which
            // fails the test.
            return tbl.Select("StudentId = '" + studentId + "'")[0];
        }

        private static double Score(DataRow row, string column)
        {
            return Convert.ToDouble(row[column]);
        }

        // 与成绩管理页的自动判卷一样：考号\Paper_考号(时间戳).epp，未交卷的不带时间戳
        private static List<string> PaperFiles(DataTable top)
        {
            List<string> files = new List<string>();
            foreach (DataRow dr in top.Rows)
            {
                string sid = dr["StudentId"].ToString().Trim();
                string date = dr["JudgeDate"].ToString().Trim().Replace("(缺交)", "");
                // For example, R113 with JudgeDate "(缺交)" becomes R113\Paper_R113.epp, while a
                // committed R111 with stamp d becomes R111\Paper_R111(d).epp.
                files.Add(date == "" ? sid + @"\Paper_" + sid + ".epp" : sid + @"\Paper_" + sid + "(" + date + ").epp");
            }
            return files;
        }

        [Fact]
        public void ResultsShowEachCandidatesBestAttemptWithTheStatistics()
        {
            ResultExam exam = ResultExam.Create("成绩统计", "R101", "赵一", "R102", "钱二", "R103", "孙三");
            Assert.Equal("TRANSOVER", exam.TakeExam("R101", ResultExam.Answers("B", "C")));
            // Waiting over a second gives the second attempt a different JudgeDate, because the
            // stamps go down to seconds.
            Thread.Sleep(1100);
            exam.TakeExam("R101", ResultExam.AllRight());
            exam.TakeExam("R102", ResultExam.Answers("B", "C", "ABC", "AB"));

            // ReadTopResult has one row per candidate holding the best attempt: R101's 100
            // replaces its 90, and R103, who never handed in, still has a row.
            DataTable top = ResultLogic.ReadTopResult(exam.ExamId).Tables[0];
            Assert.Equal(3, top.Rows.Count);
            Assert.Equal(100, Score(Row(top, "R101"), "TotalScore"));
            // 各题型的得分分列：单选 Single、多选 Multi、判断 Judge、填空 Calking、简答 Apply
            DataRow r102 = Row(top, "R102");
            // R102 missed one of two single-choice questions (10 of 20) and the multiple-choice
            // one (0): 10 + 0 + 20 + 20 + 20 = 70.
            Assert.Equal(new double[] { 10, 0, 20, 20, 20, 70 }, new double[] {
                Score(r102, "Single"), Score(r102, "Multi"), Score(r102, "Judge"), Score(r102, "Calking"), Score(r102, "Apply"), Score(r102, "TotalScore") });
            Assert.Equal("(缺交)", Row(top, "R103")["JudgeDate"]);

            // 成绩管理页的统计：缺交的考生也计入及格率和优秀率的人数
            FmResult page = new FmResult();
            page.Show();
            TreeView tree = (TreeView)page.Controls.Find("tvExamList", true)[0];
            // Walks every group's exam nodes and selects the one tagged with this exam's id. That
            // selection is what makes the page fill lblTotal for this exam.
            foreach (TreeNode group in tree.Nodes)
                foreach (TreeNode node in group.Nodes)
                    if (node.Tag.ToString() == exam.ExamId)
                        tree.SelectedNode = node;
            string statistics = page.Controls.Find("lblTotal", true)[0].Text;
            page.Dispose();
            // Max 100 and min 70 come from R101 and R102. The average (100 + 70) / 2 = 85 leaves
            // R103 out.
            Assert.Contains("最高分：100   最低分：70    平均分:85", statistics);
            // Both committed candidates pass, 2 of 3 = 66.67%, and only R101 is excellent, 1 of 3
            // = 33.33%; R103 counts in the divisor.
            Assert.Contains("及格率：66.67%    优秀率：33.33%", statistics);
        }

        [Fact]
        public void RemarkingJudgesTheCommittedPapersByQuestionType()
        {
            ResultExam exam = ResultExam.Create("重新评卷", "R111", "李一", "R112", "李二", "R113", "李三");
            // The client's exact match marks these answers wrong, but remarking accepts them: two
            // of three options, reversed blanks, √ for 对 and lower-case cpu.
            exam.TakeExam("R111", ResultExam.Answers("ABC", "AB", "北京|上海", "上海|北京", "对", "√", "CPU", "cpu"));
            exam.TakeExam("R112", ResultExam.Answers("ABC", "ABD", "北京|上海", "北京"));
            DataTable top = ResultLogic.ReadTopResult(exam.ExamId).Tables[0];
            // Before remarking, R111 has only the two single-choice questions right: 40.
            Assert.Equal(40, Score(Row(top, "R111"), "TotalScore"));

            // 未交卷考生的答卷文件不存在，评卷时跳过
            Assert.Equal("OK", ResultLogic.JudgePaper(exam.ExamId, PaperFiles(top)));

            top = ResultLogic.ReadTopResult(exam.ExamId).Tables[0];
            // 多选少选按选对的比例得分，填空题不分先后，判断题 √ 即“对”，简答题不分大小写
            DataRow r111 = Row(top, "R111");
            // AB against ABC earns 20 × 2/3 = 13.33. With everything else full, the total is 80 +
            // 13.33 = 93.33.
            Assert.Equal(new double[] { 20, 13.33, 20, 20, 20, 93.33 }, new double[] {
                Score(r111, "Single"), Score(r111, "Multi"), Score(r111, "Judge"), Score(r111, "Calking"), Score(r111, "Apply"), Score(r111, "TotalScore") });
            // 多选有错选不得分，填空题按答对的空数得分
            DataRow r112 = Row(top, "R112");
            // ABD contains a wrong pick, so Multi is 0. 北京 fills one of two blanks, so Calking is
            // 10. The total is 20 + 0 + 20 + 10 + 20 = 70.
            Assert.Equal(new double[] { 0, 10, 70 }, new double[] { Score(r112, "Multi"), Score(r112, "Calking"), Score(r112, "TotalScore") });
            Assert.Equal("(缺交)", Row(top, "R113")["JudgeDate"]);

            // 重新评过的成绩仍带考生姓名和考试名称，答卷中记下每题的新得分
            DataTable archive = ResultLogic.getHistoryResult(exam.ExamId).Tables[0];
            Assert.Equal("李一", Row(archive, "R111")["Name"]);
            Assert.Equal("重新评卷", Row(archive, "R111")["ExamName"]);
            XmlDocument paper = ResultLogic.getPaperDocument("R111", exam.ExamId, r111["JudgeDate"].ToString());
            Assert.Equal("13.33", paper.SelectSingleNode("//Subject[@QuesType='2']").Attributes["Result"].Value);
        }

        [Fact]
        public void ManualMarksOfFillInAndShortAnswerGoToTheirColumnsAndTheTotal()
        {
            ResultExam exam = ResultExam.Create("人工评分", "R121", "周一");
            // Half a fill-in and a wrong short answer, so self-grading leaves 60 before the manual
            // marks.
            exam.TakeExam("R121", ResultExam.Answers("北京|上海", "北京", "CPU", "中央处理器"));
            string date = Row(ResultLogic.ReadTopResult(exam.ExamId).Tables[0], "R121")["JudgeDate"].ToString();

            // 与试卷查看器评分时一样：改答卷中该题的得分，存回服务器的答卷，再按答卷重算该次成绩
            XmlDocument paper = ResultLogic.getPaperDocument("R121", exam.ExamId, date);
            paper.SelectSingleNode("//Subject[@QuesType='4']").Attributes["Result"].Value = "15.00";
            paper.SelectSingleNode("//Subject[@QuesType='6']").Attributes["Result"].Value = "12.50";
            // The key is ExamId\考号:JudgeDate. This call gets no reply, hence the polling below.
            SocketClient.CallRemoteSavePaper(exam.ExamId + "\\R121:" + date, paper);
            // The return value is the number of result rows changed. Only the row whose JudgeDate
            // matches the stamp is updated.
            Assert.Equal(1, ResultLogic.SaveJudgeResults(paper, "R121", exam.ExamId, date));
            // 时间戳不符时没有成绩被改
            Assert.Equal(0, ResultLogic.SaveJudgeResults(paper, "R121", exam.ExamId, "2000-01-01 00-00-00"));

            DataRow row = Row(ResultLogic.ReadTopResult(exam.ExamId).Tables[0], "R121");
            // 20 + 20 + 20 + 15 + 12.5 = 87.5; the manual marks replace the self-graded zeros.
            Assert.Equal(new double[] { 20, 20, 20, 15, 12.5, 87.5 }, new double[] {
                Score(row, "Single"), Score(row, "Multi"), Score(row, "Judge"), Score(row, "Calking"), Score(row, "Apply"), Score(row, "TotalScore") });
            // 服务器收下答卷后才写文件（SAVEPAPER2 没有应答），稍等再读
            string saved = "";
            // Tries up to 20 times with 100 ms between tries, about two seconds, and stops as soon
            // as the stored paper shows 15.00.
            for (int i = 0; i < 20 && saved != "15.00"; i++, Thread.Sleep(100))
                saved = ResultLogic.getPaperDocument("R121", exam.ExamId, date).SelectSingleNode("//Subject[@QuesType='4']").Attributes["Result"].Value;
            Assert.Equal("15.00", saved);
        }

        [Fact]
        public void MarkedPaperIsExportedWithTheCandidatesAnswers()
        {
            ResultExam exam = ResultExam.Create("答卷导出", "R131", "吴二");
            exam.TakeExam("R131", ResultExam.Answers("B", "C"));
            DataRow row = Row(ResultLogic.ReadTopResult(exam.ExamId).Tables[0], "R131");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".doc");

            // The total comes from the result row: 90 here, after the wrong single-choice answer.
            PaperToWord.ExportPaperToWordByXml(ResultLogic.getPaperDocument("R131", exam.ExamId, row["JudgeDate"].ToString()),
                file, "答卷导出", "吴二", row["TotalScore"].ToString());

            // The export is read as plain text, so the name line and both answers must appear
            // literally.
            string doc = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("姓名：吴二   总分：90", doc);
            Assert.Contains("正确答案：B", doc);
            Assert.Contains("考生答案：C", doc);
        }

        [Fact]
        public void ErrorAnalysisListsTheWrongAnswersOfEachQuestion()
        {
            ResultExam exam = ResultExam.Create("出错分析", "R141", "郑一", "R142", "郑二", "R143", "郑三");
            exam.TakeExam("R141", ResultExam.AllRight());
            exam.TakeExam("R142", ResultExam.Answers("ABC", "AB"));
            exam.TakeExam("R143", ResultExam.Answers("ABC", "ABD", "CPU", "GPU"));

            DataSet ds = ResultLogic.getResultQuestion(exam.ExamId);
            // R142 and R143 both missed the ABC question, so ErrTimes is 2. Nobody missed the "B"
            // question, so it has no row.
            DataRow multi = ds.Tables["Rslt_Questions"].Select("QuesKey = 'ABC'")[0];
            Assert.Equal(2, Convert.ToInt32(multi["ErrTimes"]));
            Assert.Empty(ds.Tables["Rslt_Questions"].Select("QuesKey = 'B'"));
            DataTable wrong = ds.Tables["Stdnt_BaseInfo"];
            // One row per wrong answer: R142's multiple choice, plus R143's multiple choice and
            // short answer.
            Assert.Equal(3, wrong.Rows.Count);
            // R143 has two wrong rows, so its multiple-choice row is picked by QuesId.
            Assert.Equal(new object[] { "AB", "ABD" }, new object[] {
                wrong.Select("StudentId = 'R142'")[0]["Answer"], wrong.Select("StudentId = 'R143' and QuesId = " + multi["QuesId"])[0]["Answer"] });
        }

        [Fact]
        public void LevelsGoByTheHighestMinimumTheTotalReaches()
        {
            // Level rules apply to all exams, so they are cleared first and only the two below are
            // in force.
            foreach (DataRow dr in ResultLogic.ReadLevelRule().Tables[0].Rows)
                ResultLogic.DelLevelItem(dr["ID"].ToString());
            ResultLogic.AddLevelItem("及格", "60");
            ResultLogic.AddLevelItem("优秀", "85");
            // A minimum that is not a number throws FormatException.
            Assert.Throws<FormatException>(() => ResultLogic.AddLevelItem("良好", "七十"));

            ResultExam exam = ResultExam.Create("成绩等级", "R151", "王一", "R152", "王二", "R153", "王三", "R154", "王四");
            exam.TakeExam("R151", ResultExam.AllRight());
            exam.TakeExam("R152", ResultExam.Answers("ABC", "AB", "对", "错"));
            // Totals are R151 100, R152 60 (multiple choice and true/false wrong) and R153 50 (one
            // single choice, multiple choice and true/false wrong); R154 never hands in.
            // TransLevel therefore returns 3, skipping R154.
            exam.TakeExam("R153", ResultExam.Answers("B", "C", "ABC", "AB", "对", "错"));

            // 与成绩等级窗口的转换一样：规则按最低分数从高到低比较，未交卷的跳过
            Assert.Equal(3, DlgResultLevel.TransLevel(ResultLogic.ReadTopResult(exam.ExamId).Tables[0], ResultLogic.ReadLevelRule().Tables[0]));

            DataTable top = ResultLogic.ReadTopResult(exam.ExamId).Tables[0];
            // 100 reaches 85, so 优秀. 60 reaches the 60 minimum exactly, so 及格. 50 reaches none and
            // gets "". R154's Level stays DBNull.
            Assert.Equal(new object[] { "优秀", "及格", "", DBNull.Value }, new object[] {
                Row(top, "R151")["Level"], Row(top, "R152")["Level"], Row(top, "R153")["Level"], Row(top, "R154")["Level"] });
        }

        [Fact]
        public void HistoryListsEveryAttemptAndTheArchiveDeletesOne()
        {
            ResultExam exam = ResultExam.Create("成绩档案", "R161", "冯一");
            exam.TakeExam("R161", ResultExam.Answers("B", "C"));
            // As in the statistics test, the wait keeps the two attempts' stamps apart.
            Thread.Sleep(1100);
            exam.TakeExam("R161", ResultExam.AllRight());

            DataTable attempts = ResultLogic.getStudentResult(exam.ExamId, "R161").Tables[0];
            // Unlike ReadTopResult, getStudentResult returns every attempt.
            Assert.Equal(2, attempts.Rows.Count);
            Assert.Equal("成绩档案", attempts.Rows[0]["ExamName"]);
            Assert.Single(ResultLogic.getHistoryExamList().Tables[0].Select("ExamId = '" + exam.ExamId + "'"));

            // Picks the first attempt by its score of 90 and deletes it by its ID.
            DataRow first = ResultLogic.getHistoryResult(exam.ExamId).Tables[0].Select("TotalScore = 90")[0];
            ResultLogic.Del(first["ID"].ToString());
            // An ID that is not a number throws FormatException.
            Assert.Throws<FormatException>(() => ResultLogic.Del("第一条"));

            attempts = ResultLogic.getStudentResult(exam.ExamId, "R161").Tables[0];
            // Only the 100 attempt remains.
            Assert.Equal(100, Score(attempts.Rows[0], "TotalScore"));
            Assert.Equal(1, attempts.Rows.Count);
        }

        [Fact]
        public void ReportFileBringsTheResultsBack()
        {
            ResultExam exam = ResultExam.Create("成绩上报文件", "R171", "陈一");
            exam.TakeExam("R171", ResultExam.AllRight());
            DataRow row = ResultLogic.getHistoryResult(exam.ExamId).Tables[0].Rows[0];
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rst");
            // Exported before the row is deleted, so the file holds the only copy.
            ResultLogic.ExportResult(exam.ExamId, file);

            ResultLogic.Del(row["ID"].ToString());
            Assert.Equal(0, ResultLogic.getHistoryResult(exam.ExamId).Tables[0].Rows.Count);
            // Restores the deleted row from the file.
            ResultLogic.ImportResult(file);
            // 已有的记录（同一 ID）不再导入
            ResultLogic.ImportResult(file);
            File.Delete(file);

            DataTable back = ResultLogic.getHistoryResult(exam.ExamId).Tables[0];
            // The restored row keeps the original ID, the name and the total of 100.
            Assert.Equal(1, back.Rows.Count);
            Assert.Equal(new object[] { row["ID"], "陈一", 100.0 }, new object[] { back.Rows[0]["ID"], back.Rows[0]["Name"], Score(back.Rows[0], "TotalScore") });

            string bad = Path.GetTempFileName();
            File.WriteAllText(bad, "不是成绩文件");
            // A file not in the export format makes ImportResult throw.
            Assert.ThrowsAny<Exception>(() => ResultLogic.ImportResult(bad));
            File.Delete(bad);
        }

        [Fact]
        public void ResultsAreUploadedToTheUpperServer()
        {
            ResultExam exam = ResultExam.Create("成绩上报", "R181", "杨一", "R182", "杨二");
            exam.TakeExam("R181", ResultExam.AllRight());
            exam.TakeExam("R182", ResultExam.Answers("B", "C"));
            string ip = SysEnv.RemoteServerIP;
            // With no upper server listening yet, the upload reply starts with BAD.
            Assert.StartsWith("BAD", ResultLogic.UploadResult(ip, exam.ExamId));

            string db = Path.Combine(Path.GetTempPath(), "upper-" + Guid.NewGuid().ToString("N") + ".db");
            // The upper server runs in its own AppDomain with the current setup and a temporary
            // database, and is driven through the proxy that CreateInstanceAndUnwrap returns.
            AppDomain domain = AppDomain.CreateDomain("upper", null, AppDomain.CurrentDomain.SetupInformation);
            UpperServer upper = (UpperServer)domain.CreateInstanceAndUnwrap(typeof(UpperServer).Assembly.FullName, typeof(UpperServer).FullName);
            upper.Start(db);
            try
            {
                Assert.Equal("OK", ResultLogic.UploadResult(ip, exam.ExamId));
                // An exam with no results gets this message instead of OK.
                Assert.Equal("所选择的考试没有成绩数据哦~~", ResultLogic.UploadResult(ip, "NOEXAM"));
                // Rows are filtered to this exam and ordered by StudentId, so up[0] is R181 with
                // 100 and up[1] is R182 with 90.
                DataRow[] up = RemoteUniDac.ExecuteQuery(ip, 1103, "select ExamId,StudentId,Name,TotalScore from Rslt_List order by StudentId", "Rslt_List").Tables[0]
                    .Rows.Cast<DataRow>().Where(r => r["ExamId"].ToString() == exam.ExamId).ToArray();
                Assert.Equal(new object[] { "R181", "杨一", 100.0, "R182", 90.0 }, new object[] {
                    up[0]["StudentId"], up[0]["Name"], Score(up[0], "TotalScore"), up[1]["StudentId"], Score(up[1], "TotalScore") });
            }
            finally
            {
                // Stopping, unloading and deleting run even when an assertion fails, so later
                // tests meet neither a running upper server nor a leftover database.
                upper.Stop();
                AppDomain.Unload(domain);
                File.Delete(db);
            }
        }
    }
}
