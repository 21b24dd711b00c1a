/*
 * Runs a candidate's exam end to end over the exam server's TCP line protocol. Arrange uses the
 * management classes to build a question store, a mode, a stored paper, two exams and seven
 * candidates, and caches them in a static field so every test reuses them. Each test opens Line
 * connections, sends a GB2312 command ending in CRLF, and answers the server reply by reply.
 * Begin, SendPaper, SendFiles and Commit carry the paper and file handshakes. Tests that need a
 * candidate each take a different index from the shared list, so their exam rows and ExamPage
 * folders don't collide. Outcomes are checked in the replies, in the database tables and in files
 * under the server directory.
 */
extern alias client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using ClientPaperLogic = client::Lorririx.NetExam.BLL.PaperLogic;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 考生的一次考试：题库、模板、试卷、考试和考生由管理端的类建立，考生程序的命令按服务器的行协议发送
    /// </summary>
    [Collection("Server")]
    public class ExamTakingTests
    {
        /// <summary>
        /// Collection fixture injected by xUnit. Its ServerDir is the root under which the tests
        /// look for material and ExamPage folders.
        /// </summary>
        private readonly ServerFixture server;

        public ExamTakingTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// 考生程序一侧的一条连接：一行命令，之后按服务器的应答逐步往来
        /// </summary>
        private class Line : IDisposable
        {
            /// <summary>
            /// Commands and text replies are GB2312 on the wire. Pieces where the server expects a
            /// different encoding (UTF-16 paper, UTF-8 files, raw bytes) go through Write instead.
            /// </summary>
            private static readonly Encoding gb = Encoding.GetEncoding("GB2312");
            private readonly TcpClient tc = new TcpClient();
            private readonly NetworkStream ns;

            public Line(string command)
            {
                tc.Connect(IPAddress.Parse(SysEnv.RemoteServerIP), SysEnv.RemoteServerPort);
                ns = tc.GetStream();
                // A server that stays silent makes Read and ReadBytes fail after 60 seconds
                // instead of hanging the test run.
                ns.ReadTimeout = 60000;
                // The command is sent as soon as the connection opens, so a Line is always one
                // command plus the exchange that follows it.
                Send(command);
            }

            /// <summary>
            /// Each protocol line is terminated with CRLF. Payloads that must not carry a
            /// terminator go through Write.
            /// </summary>
            public void Send(string line) { Write(gb.GetBytes(line + "\r\n")); }

            /// <summary>
            /// Flushes after every write, so the server sees each step before the test blocks on
            /// the next reply.
            /// </summary>
            public void Write(byte[] data) { ns.Write(data, 0, data.Length); ns.Flush(); }

            /// <summary>
            /// 服务器的一条应答（多数不带换行，服务器发完即等待考生程序回话）
            /// </summary>
            public string Read()
            {
                MemoryStream ms = new MemoryStream();
                byte[] buf = new byte[8192];
                // Blocks until at least one byte arrives or the read timeout raises. Later chunks
                // are only collected while data is already pending.
                int n = ns.Read(buf, 0, buf.Length);
                ms.Write(buf, 0, n);
                // A reply can arrive in several packets and carries no length or terminator. The
                // loop keeps reading until the stream has stayed quiet over a few consecutive 50
                // ms pauses; any new data resets the idle count.
                for (int idle = 0; idle < 4; idle++)
                {
                    Thread.Sleep(50);
                    while (ns.DataAvailable)
                    {
                        ms.Write(buf, 0, n = ns.Read(buf, 0, buf.Length));
                        idle = 0;
                    }
                }
                // Some replies do end with a newline, so trailing CR/LF is removed and comparisons
                // can use the bare text.
                return gb.GetString(ms.ToArray()).TrimEnd('\r', '\n');
            }

            public byte[] ReadBytes(int count)
            {
                byte[] data = new byte[count];
                // A single NetworkStream.Read may return fewer bytes than asked, so it loops until
                // exactly count bytes are read. A zero return means the server closed early and
                // surfaces as EndOfStreamException rather than a short array.
                for (int pos = 0, n; pos < count; pos += n)
                    if ((n = ns.Read(data, pos, count - pos)) == 0) throw new EndOfStreamException();
                return data;
            }

            public string ReadToEnd()
            {
                // Returns only when the server closes the connection. Used for the last reply of
                // an exchange (TRANSOVER, SAVEOK, CANCEL and the like).
                return new StreamReader(ns, gb).ReadToEnd().TrimEnd('\r', '\n');
            }

            public void Dispose() { tc.Close(); }
        }

        /// <summary>
        /// One-shot command whose whole answer is everything the server sends before closing.
        /// </summary>
        private static string Command(string command)
        {
            using (Line line = new Line(command))
                return line.ReadToEnd();
        }

        /// <summary>
        /// 题库（各题型一题，单选题带图片）、随机组卷的模板、一份存好的试卷，两场考试（随机组卷与从试卷中抽取），一组考生
        /// </summary>
        private class Exam
        {
            /// <summary>
            /// StoreId, ModeId, PaperId and the two exam ids are the keys the server commands and
            /// the SQL checks refer to. Group is the candidates' group id.
            /// </summary>
            public string StoreId, ModeId, PaperId, ExamId, PaperExamId, Group;
            /// <summary>
            /// Question id by question type ("1" to "7"), one question per type. Tests look up
            /// answers and Subject elements through it.
            /// </summary>
            public readonly Dictionary<string, string> QuesId = new Dictionary<string, string>();
            /// <summary>
            /// Candidate ids in creation order. The password of candidate i is "pw" + i, which the
            /// login checks rely on.
            /// </summary>
            public readonly List<string> Students = new List<string>();
        }

        /// <summary>
        /// Built on the first Arrange call and reused afterwards, so the store, exams and
        /// candidates are created once for all tests in this class.
        /// </summary>
        private static Exam shared;

        private Exam Arrange()
        {
            if (shared != null) return shared;
            Exam e = new Exam();
            QuestionStoreBll bll = new QuestionStoreBll();
            Assert.Equal("OK", bll.CreateNewStore("admin"));
            // The store just created is read back as the one with the highest numeric StoreId.
            e.StoreId = RemoteUniDac.ExecuteScalar("select max(cast(StoreId as INTEGER)) from Store_List");

            string image = Path.Combine(Path.GetTempPath(), "q" + Func.ShortGuid() + ".png");
            // The image file's bytes are compared byte for byte with the media the server sends in
            // the Begin test.
            File.WriteAllBytes(image, new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            AddQuestion(e, bll, "1", "1+1=?", "B", image, "1", "2", "3", "4");
            // The multiple-choice key lists several option letters ("AC"). The fill-in key below
            // separates blanks with "|" and is judged per blank.
            AddQuestion(e, bll, "2", "哪些是偶数？", "AC", "", "2", "3", "4");
            AddQuestion(e, bll, "3", "地球是圆的。", "对", "");
            AddQuestion(e, bll, "4", "中国的两个直辖市：__、__", "北京|上海", "", "0");
            AddQuestion(e, bll, "6", "写出前三个字母", "ABC", "");
            AddQuestion(e, bll, "7", "abcd", "", "", "0");
            // The Windows operation question (type 5) has no text key. It is judged by its two
            // operation steps: create folder new1, and rename a.txt to b.txt. The judge's Answer
            // text later reports one verdict per step.
            QuestionEntity win = new QuestionEntity();
            win.questionType = "5";
            win.questionDescript = "新建文件夹 new1，把 a.txt 改名为 b.txt";
            win.optionA = "1";
            win.knowPoint = "1";
            win.OprateStepCollection.Add(new OprateStepEntity("1", "1", "11", "新建文件夹new1", "", "new1", "", "", "", "", "", ""));
            win.OprateStepCollection.Add(new OprateStepEntity("1", "2", "18", "a.txt改名为b.txt", "a.txt", "b.txt", "", "", "", "", "", ""));
            AddQuestion(e, bll, win);

            PaperModeLogic modes = new PaperModeLogic();
            PaperModeEntity mode = new PaperModeEntity();
            mode.ModeId = modes.GenNewModeId();
            mode.ModeName = "模板" + e.StoreId;
            mode.SourseStoreId = e.StoreId;
            // Seven parameter rows, one per type, each with one question at 10 points: 7 × 10 =
            // 70, matching TotalScore here and in Publish.
            mode.TotalScore = 70;
            foreach (string type in new[] { "1", "2", "3", "4", "5", "6", "7" })
            {
                PaperModeParaEntity para = new PaperModeParaEntity();
                para.QuestionType = type;
                para.EasyLevel = "";
                para.KownPoint = "";
                para.QuestionCount = 1;
                para.Score = 10;
                mode.ParaCollection.Add(para);
            }
            modes.AddMode(mode);
            e.ModeId = mode.ModeId;
            // The paper is created through the client assembly's PaperLogic, which the extern
            // alias keeps apart from the server-side BLL types of the same namespace. Its question
            // rows are compared with the paper exam's subjects in the Begin test.
            e.PaperId = new ClientPaperLogic(e.StoreId).CreatePaper(mode, "试卷一").PaperId;

            // A fresh group and fresh candidate ids per run keep these rows apart from data left
            // by earlier runs in the same database.
            e.Group = "G" + Func.ShortGuid();
            StudentLogic.AddGroup(e.Group, "考试组");
            for (int i = 0; i < 7; i++)
            {
                StudentEntity s = new StudentEntity();
                s.考号 = "S" + Func.ShortGuid();
                s.姓名 = "考生" + i;
                s.性别 = "男";
                s.组别 = e.Group;
                s.密码 = "pw" + i;
                StudentLogic.Add(s);
                e.Students.Add(s.考号);
            }
            // Paper give type "0" builds each candidate's paper from the mode; type "1" draws from
            // the stored paper. The second exam lets the Begin test check the stored-paper path.
            e.ExamId = Publish(e, "0");
            e.PaperExamId = Publish(e, "1");
            return shared = e;
        }

        /// <summary>
        /// options fill the first slots of a six-slot array, so missing options become "". Only A
        /// to D are copied into the question. More than six options would make CopyTo throw.
        /// </summary>
        private static void AddQuestion(Exam e, QuestionStoreBll bll, string type, string text, string key, string image, params string[] options)
        {
            QuestionEntity q = new QuestionEntity();
            q.questionType = type;
            q.questionDescript = text;
            q.answer = key;
            q.imageFile = image;
            q.easyLevel = "1";
            string[] o = new string[6];
            options.CopyTo(o, 0);
            q.optionA = o[0] ?? ""; q.optionB = o[1] ?? ""; q.optionC = o[2] ?? ""; q.optionD = o[3] ?? "";
            AddQuestion(e, bll, q);
        }

        private static void AddQuestion(Exam e, QuestionStoreBll bll, QuestionEntity q)
        {
            Assert.True(bll.AddQuestion(e.StoreId, q));
            // The new question's id is read back as the highest QuesId in the store. Keying by
            // type means a second question of the same type would overwrite the entry.
            e.QuesId[q.questionType] = new QuestionStoreDacRemote(e.StoreId).ExecuteScalar("select max(QuesId) from Store_Questions");
        }

        /// <summary>
        /// The window runs from yesterday to tomorrow at the current time of day, so the exam is
        /// open whenever the tests run. The last DistributeExam argument, 3, comes back as
        /// RetryTimes in the exam list, and one BEGIN lowers the candidate's count to 2.
        /// </summary>
        private static string Publish(Exam e, string paperGiveType)
        {
            ExamEntity ee = new ExamEntity();
            ee.ExamID = Func.ShortGuid();
            ee.ExamName = "期末考试" + paperGiveType;
            ee.ExamStartTime = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + " " + DateTime.Now.ToLongTimeString();
            ee.ExamStopTime = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " " + DateTime.Now.ToLongTimeString();
            ee.ExamTimeLength = "90";
            ee.ExamModeID = e.ModeId;
            ee.TotalScore = 70;
            ee.ExamPageType = paperGiveType;
            ee.ExamQuestionStore = e.StoreId;
            ee.TrainMode = "0";
            ExamLogic.DistributeExam(ee, e.Group, 30, 3);
            return ee.ExamID;
        }

        /// <summary>
        /// BEGIN：收下试卷与媒体文件，返回试卷；媒体文件名与字节放入 media
        /// </summary>
        private static XmlDocument Begin(string sid, string examId, string state, Dictionary<string, byte[]> media)
        {
            // The optional state field is appended as a fourth colon-separated part. The Begin
            // test passes "4" to resume a saved paper.
            using (Line line = new Line("BEGIN:" + sid + ":" + examId + (state == null ? "" : ":" + state)))
            {
                string head = line.Read();
                Assert.StartsWith("RECPAPER:", head);
                line.Send("OK");
                // "RECPAPER:" is 9 characters, so Substring(9) is the byte length: "RECPAPER:2048"
                // gives 2048 bytes to read exactly. The test answers OK before and after the
                // payload, as the server waits for each.
                byte[] paper = line.ReadBytes(int.Parse(head.Substring(9)));
                line.Send("OK");
                string msg;
                // Each media file is announced as RECFILE:name:length and acknowledged the same
                // way as the paper. The first message that isn't RECFILE must be PAPERSENDOVER.
                while ((msg = line.Read()).StartsWith("RECFILE:"))
                {
                    string[] f = msg.Split(':');
                    line.Send("OK");
                    media[f[1]] = line.ReadBytes(int.Parse(f[2]));
                    line.Send("OK");
                }
                Assert.Equal("PAPERSENDOVER", msg);
                XmlDocument doc = new XmlDocument();
                // The paper is downloaded in GB2312, while SendPaper uploads it as UTF-16.
                doc.LoadXml(Encoding.GetEncoding("GB2312").GetString(paper));
                return doc;
            }
        }

        /// <summary>
        /// SAVEPAPER、SAVEWHOLEPAPER、COMMITPAPER 的答卷上传：SENDPAPER、长度、OK、UTF-16 字节
        /// </summary>
        private static void SendPaper(Line line, XmlDocument doc)
        {
            Assert.Equal("SENDPAPER", line.Read());
            // Encoding.Unicode is UTF-16, so the announced length is in bytes, twice the character
            // count: a 1000-character paper is sent as "2000". The bytes follow without a line
            // terminator.
            byte[] data = Encoding.Unicode.GetBytes(doc.OuterXml);
            line.Send(data.Length.ToString());
            Assert.Equal("OK", line.Read());
            line.Write(data);
        }

        /// <summary>
        /// 考生文件夹的上传（TRANSFILE 与交卷）：MKDIR 与 SENDFILE，最后一行 END
        /// </summary>
        private static void SendFiles(Line line, Dictionary<string, string> files)
        {
            Assert.Equal("TRANSBEGIN", line.Read());
            foreach (KeyValuePair<string, string> f in files)
            {
                // A null value marks a directory, sent as MKDIR. Any other value is the file's
                // text, uploaded as UTF-8.
                if (f.Value == null)
                {
                    line.Send("MKDIR:" + f.Key);
                    Assert.Equal("OK", line.Read());
                    continue;
                }
                byte[] data = Encoding.UTF8.GetBytes(f.Value);
                line.Send("SENDFILE:" + f.Key + ":" + data.Length);
                Assert.Equal("OK", line.Read());
                // For an empty file the server only answers the SENDFILE line. Sending no data
                // here keeps the two sides in step, since an extra OK wait would block.
                if (data.Length > 0)
                {
                    line.Write(data);
                    Assert.Equal("OK", line.Read());
                }
            }
            // END closes the file list. The caller then reads the final TRANSOVER.
            line.Send("END");
        }

        private static void Answer(XmlDocument paper, string quesId, string answer, string result)
        {
            // QuesId is matched without quotes, so XPath compares it as a number. Result holds the
            // score the candidate side claims; the judging tests show that rejudging replaces it.
            XmlElement s = (XmlElement)paper.SelectSingleNode("//Subject[@QuesId=" + quesId + "]");
            s.SetAttribute("Answer", answer);
            s.SetAttribute("Result", result);
        }

        private static XmlNode Subject(XmlDocument paper, string type)
        {
            // Each paper holds one subject per type, so the first match is the only one.
            return paper.SelectSingleNode("//Subject[@QuesType=" + type + "]");
        }

        private static string[] Texts(params object[] values)
        {
            // Turns values of any column type into strings, so DataRow fields and attributes can
            // be compared with one string array.
            return values.Select(v => v.ToString()).ToArray();
        }

        /// <summary>
        /// 操作题文件夹中的文件（名字以 \ 结尾的是文件夹）
        /// </summary>
        private static Dictionary<string, string> Files(Exam e, params string[] names)
        {
            // The upload always starts with the type-5 question's folder as a directory. Example
            // with type-5 id 12: Files(e, "new1\\", "b.txt") gives {"12": null, "12\\new1": null,
            // "12\\b.txt": ""}, i.e. folder new1 and an empty b.txt.
            Dictionary<string, string> files = new Dictionary<string, string> { { e.QuesId["5"], null } };
            foreach (string name in names)
                files[e.QuesId["5"] + "\\" + name.TrimEnd('\\')] = name.EndsWith("\\") ? null : "";
            return files;
        }

        private static void Commit(string path, XmlDocument paper, Dictionary<string, string> files)
        {
            // Handing in a paper is one connection: the paper upload, then the file upload, then
            // TRANSOVER as the closing reply.
            using (Line line = new Line("COMMITPAPER:" + path))
            {
                SendPaper(line, paper);
                SendFiles(line, files);
                Assert.Equal("TRANSOVER", line.ReadToEnd());
            }
        }

        /// <summary>
        /// 管理端的重新评卷（JUDGEPAPER），返回评过的试卷
        /// </summary>
        private static XmlDocument Judge(Exam e, string sid, string date)
        {
            // The paper file is named from the candidate and judge date, e.g.
            // S1\Paper_S1(date).epp. The same date then loads the rejudged document.
            Assert.Equal("OK", ResultLogic.JudgePaper(e.ExamId, new List<string> { sid + "\\Paper_" + sid + "(" + date + ").epp" }));
            return ResultLogic.getPaperDocument(sid, e.ExamId, date);
        }

        private static string LastDate(string sid)
        {
            // The commit writes the Rslt_List row, so its JudgeDate is what Judge and the VIEW
            // commands need.
            return Sql.Scalar("select max(JudgeDate) from Rslt_List where StudentId=@s", "@s", sid);
        }

        [Fact]
        public void CandidateRegistersSetsPasswordLogsInAndReadsTheMode()
        {
            Exam e = Arrange();
            // Registration is closed by default, so CHKREG answers "0". It is opened only around
            // REGIN and closed in finally, so later tests still see it closed.
            Assert.Equal("0", Command("CHKREG:x"));
            SchoolLogic.OpenRegistFlag();
            try
            {
                DataSet groups = SocketClient.XmlToDataSet(Command("REGIN:x"));
                Assert.Single(groups.Tables["Stdnt_Group"].Select("GroupId='" + e.Group + "'"));
            }
            finally { SchoolLogic.CloseRegistFlag(); }

            string sid = "R" + Func.ShortGuid();
            Assert.Equal("1", Command("REGIST:" + sid + ":新考生:女:" + e.Group + ":abc"));
            Assert.Equal("1", Command("SETPWD:" + sid + ":xyz"));
            // A password with a quote is refused with "-1", and the password set just before stays
            // in force, as the two logins show.
            Assert.Equal("-1", Command("SETPWD:" + sid + ":x'y"));
            Assert.Equal("BAD:PWDERROR", Command("LOGIN:" + sid + ":abc"));
            DataSet own = SocketClient.XmlToDataSet(Command("LOGIN:" + sid + ":xyz"));
            Assert.Equal("新考生", own.Tables["Stdnt_ExamInfo"].Rows[0]["Name"]);
            // A new registrant has no exams, because the exams were distributed to the group
            // before this candidate joined it.
            Assert.Equal(0, own.Tables["Exam_List"].Rows.Count);
            Assert.Equal("BAD:-1", Command("LOGIN:nobody" + sid + ":xyz"));

            string student = e.Students[6];
            DataSet info = SocketClient.XmlToDataSet(Command("LOGIN:" + student + ":pw6"));
            DataRow exam = info.Tables["Exam_List"].Select("ExamId='" + e.ExamId + "'")[0];
            Assert.Equal(new[] { "90", e.StoreId, e.ModeId, "3" }, Texts(exam["TimeSpan"], exam["StoreId"], exam["ModeId"], exam["RetryTimes"]));
            Assert.Single(info.Tables["Exam_List"].Select("ExamId='" + e.PaperExamId + "'"));
            // GOIN returns the same data as a successful LOGIN, without a password.
            Assert.Equal(info.GetXml(), SocketClient.XmlToDataSet(Command("GOIN:" + student)).GetXml());

            DataTable mode = SocketClient.XmlToDataSet(Command("GETMODE:x:" + e.ExamId)).Tables["Mode_Param"];
            Assert.Equal(7, mode.Rows.Count);
            // A mode row reads type, question count and score: one type-5 question worth 10.
            Assert.Equal(new[] { "5", "1", "10" }, Texts(mode.Select("QuesType='5'")[0].ItemArray));
        }

        [Fact]
        public void BeginIssuesThePaperWithItsMediaAndResumesAnInterruptedOne()
        {
            Exam e = Arrange();
            string sid = e.Students[5];
            Dictionary<string, byte[]> media = new Dictionary<string, byte[]>();
            // 操作题（Windows）在题库材料文件夹中的文件随试卷复制到考生的试卷文件夹
            string material = Path.Combine(server.ServerDir, "Material", "store_" + e.StoreId, e.QuesId["5"]);
            Directory.CreateDirectory(material);
            File.WriteAllText(Path.Combine(material, "a.txt"), "素材");
            XmlDocument paper = Begin(sid, e.ExamId, null, media);
            string copied = Path.Combine(server.ServerDir, "ExamPage", e.ExamId, sid, Subject(paper, "5").Attributes["OrderNo"].Value, "a.txt");
            Assert.Equal("素材", File.ReadAllText(copied));
            Assert.Equal(e.StoreId, paper.DocumentElement.GetAttribute("StoreId"));
            foreach (string type in new[] { "1", "2", "3", "4", "5", "6", "7" })
            {
                Assert.Equal(e.QuesId[type], Subject(paper, type).Attributes["QuesId"].Value);
                Assert.Equal("10", Subject(paper, type).Attributes["Score"].Value);
            }
            Assert.Equal("北京|上海", Subject(paper, "4").Attributes["Key"].Value);
            string image = Subject(paper, "1").SelectSingleNode("Descript/@Image").Value;
            Assert.Equal(new byte[] { 137, 80, 78, 71, 1, 2, 3 }, media[image]);
            // After BEGIN the candidate is online (state 1), ComputeName matches the address the
            // test connected to, and RetryTimes has dropped from 3 to 2.
            Assert.Equal("1|" + SysEnv.RemoteServerIP + "|2", Sql.Scalar("select OnlineState||'|'||ComputeName||'|'||RetryTimes from Stdnt_ExamInfo where StudentId=@s and ExamId=@e", "@s", sid, "@e", e.ExamId));

            // 答了一题后中断：以状态 4 再次开始时拿回原卷和答案，不带状态时重新出卷
            Answer(paper, e.QuesId["1"], "C", "0");
            using (Line line = new Line("SAVEPAPER:" + e.ExamId + "\\" + sid))
            {
                SendPaper(line, paper);
                Assert.Equal("SAVEOK", line.ReadToEnd());
            }
            // State "4" returns the saved paper with its answer. A plain BEGIN issues a new paper
            // whose answers are empty.
            Assert.Equal("C", Subject(Begin(sid, e.ExamId, "4", media), "1").Attributes["Answer"].Value);
            Assert.Equal("", Subject(Begin(sid, e.ExamId, null, media), "1").Attributes["Answer"].Value);

            // 从考试的试卷中抽取：题目与分值即管理端生成的那份试卷
            media.Clear();
            XmlDocument stored = Begin(sid, e.PaperExamId, null, media);
            DataTable rows = new ClientPaperLogic(e.StoreId).ReadPaper(e.PaperId).Tables["question"];
            Assert.Equal(rows.Rows.Count, stored.SelectNodes("//Subject").Count);
            foreach (DataRow r in rows.Rows)
                Assert.NotNull(stored.SelectSingleNode("//Subject[@QuesId=" + r["QuesId"] + " and @Score=" + r["Score"] + "]"));
            Assert.Equal(e.StoreId, stored.DocumentElement.GetAttribute("StoreId"));
            Assert.Single(media);

            using (Line line = new Line("BEGIN:" + sid + ":noexam"))
                Assert.Equal("BAD:2", line.ReadToEnd());
        }

        [Fact]
        public void AnswersAreSavedDuringTheExamAndCommittedWithTheCandidatesFiles()
        {
            Exam e = Arrange();
            string sid = e.Students[0], path = e.ExamId + "\\" + sid;
            string where = " from Stdnt_ExamInfo where StudentId=@s and ExamId=@e";
            XmlDocument paper = Begin(sid, e.ExamId, null, new Dictionary<string, byte[]>());

            // 半小时前开始考试：心跳把已用时间记为 30 分钟，再登录时剩余 60 分钟
            RemoteUniDac.ExecCommand("update Stdnt_ExamInfo set LoginTime=@t where StudentId=@s and ExamId=@e", new SerialParameter[] {
                new SerialParameter("@t", DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss")),
                new SerialParameter("@s", sid), new SerialParameter("@e", e.ExamId) });
            Assert.Equal("OK", Command("HEARTBEAT:" + path));
            Assert.Equal("30", Sql.Scalar("select UsedTime" + where, "@s", sid, "@e", e.ExamId));
            DataTable exams = SocketClient.XmlToDataSet(Command("GOIN:" + sid)).Tables["Exam_List"];
            Assert.Equal("60", exams.Select("ExamId='" + e.ExamId + "'")[0]["TimeSpan"].ToString());

            Answer(paper, e.QuesId["6"], "ABC", "10");
            // SAVEWHOLEPAPER stores the type-6 answer. The two SAVEPAPER rounds below store the
            // single-choice answer, and the second round also carries the type-3 answer changed
            // after the first upload.
            using (Line line = new Line("SAVEWHOLEPAPER:" + path))
            {
                SendPaper(line, paper);
                Assert.Equal("SAVEOK", line.ReadToEnd());
            }
            Answer(paper, e.QuesId["1"], "B", "10");
            for (int i = 0; i < 2; i++)
                using (Line line = new Line("SAVEPAPER:" + path))
                {
                    SendPaper(line, paper);
                    Assert.Equal("SAVEOK", line.ReadToEnd());
                    Answer(paper, e.QuesId["3"], "错", "0");
                }

            string dir = Path.Combine(server.ServerDir, "ExamPage", e.ExamId, sid, e.QuesId["5"]);
            // TRANSFILE uploads files during the exam. The a.txt written here is gone after the
            // commit, whose file list has only new1 and b.txt.
            using (Line line = new Line("TRANSFILE:" + path))
            {
                SendFiles(line, new Dictionary<string, string> { { e.QuesId["5"], null }, { e.QuesId["5"] + "\\a.txt", "正文" } });
                Assert.Equal("TRANSOVER", line.ReadToEnd());
            }
            Assert.Equal("正文", File.ReadAllText(Path.Combine(dir, "a.txt")));

            // 交卷的小结只带多选、填空、操作三题，其余题的答案来自前面的保存
            XmlDocument summary = (XmlDocument)paper.Clone();
            foreach (string type in new[] { "1", "3", "6", "7" })
                summary.DocumentElement.RemoveChild(Subject(summary, type));
            Answer(summary, e.QuesId["2"], "A", "5");
            Answer(summary, e.QuesId["4"], "北京|上海", "10");
            Commit(path, summary, Files(e, "new1\\", "b.txt"));

            Assert.True(Directory.Exists(Path.Combine(dir, "new1")));
            Assert.True(File.Exists(Path.Combine(dir, "b.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "a.txt")));
            // OnlineState 9 marks a handed-in paper.
            Assert.Equal("9", Sql.Scalar("select OnlineState" + where, "@s", sid, "@e", e.ExamId));
            DataRow result = RemoteUniDac.ExecuteQuery("select * from Rslt_List", "r").Tables[0].Rows.Cast<DataRow>().Single(r => r["StudentId"].ToString() == sid);
            Assert.Equal(new[] { "考生0", "期末考试0", "0", "5", "10", "0", "15" },
                Texts(result["Name"], result["ExamName"], result["Single"], result["Multi"], result["Calking"], result["Oprate"], result["TotalScore"]));
            // 答错的题记入题库的 Rslt_Questions
            DataRow[] wrong = new QuestionStoreDacRemote(e.StoreId).ExecuteQuery("select QuesId,Answer,Score,ErrTimes,StudentId from Rslt_Questions order by QuesId", "q").Tables[0]
                .Rows.Cast<DataRow>().Where(r => r["StudentId"].ToString() == sid).ToArray();
            Assert.Equal(new[] { e.QuesId["2"], "A", "-2", "1", sid }, Texts(wrong[0].ItemArray));
            Assert.Equal(e.QuesId["5"], wrong[1]["QuesId"].ToString());

            XmlDocument kept = new XmlDocument();
            kept.LoadXml(SocketClient.CallRemotePaper(path, result["JudgeDate"].ToString()));
            // The kept paper merges all stages: B and 错 from the SAVEPAPER rounds, ABC from
            // SAVEWHOLEPAPER, and A and 北京|上海 from the commit summary.
            Assert.Equal(new[] { "B", "A", "错", "北京|上海", "ABC" }, new[] { "1", "2", "3", "4", "6" }.Select(t => Subject(kept, t).Attributes["Answer"].Value).ToArray());
        }

        [Fact]
        public void JudgingGivesFullMarksForRightAnswersAndRealFiles()
        {
            Exam e = Arrange();
            string sid = e.Students[1], path = e.ExamId + "\\" + sid;
            XmlDocument paper = Begin(sid, e.ExamId, null, new Dictionary<string, byte[]>());
            // Right answers in other forms still get full marks when rejudged: lowercase letters,
            // √ for 对, and the two blanks in reverse order.
            Answer(paper, e.QuesId["1"], "b", "10");
            Answer(paper, e.QuesId["2"], "AC", "10");
            Answer(paper, e.QuesId["3"], "√", "10");
            Answer(paper, e.QuesId["4"], "上海|北京", "10");
            Answer(paper, e.QuesId["5"], "", "10");
            Answer(paper, e.QuesId["6"], "abc", "10");
            Answer(paper, e.QuesId["7"], "abcd", "10");
            Commit(path, paper, Files(e, "new1\\", "b.txt"));
            // 交卷时的总分含操作题与打字题（都记入操作分）
            Assert.Equal("20.0|70.0", Sql.Scalar("select Oprate||'|'||TotalScore from Rslt_List where StudentId=@s", "@s", sid));

            string date = LastDate(sid);
            XmlDocument judged = Judge(e, sid, date);
            foreach (string type in new[] { "1", "2", "3", "4", "5", "6", "7" })
                Assert.Equal(10m, decimal.Parse(Subject(judged, type).Attributes["Result"].Value));
            // One verdict per operation step, each followed by "|". Both steps pass because the
            // upload holds folder new1 and file b.txt.
            Assert.Equal("操作正确|操作正确|", Subject(judged, "5").Attributes["Answer"].Value);
            DataRow rs = RemoteUniDac.ExecuteQuery("select * from Rslt_List", "r").Tables[0].Rows.Cast<DataRow>().Single(r => r["StudentId"].ToString() == sid);
            Assert.Equal(new[] { "考生1", "期末考试0", date, "20", "70" },
                Texts(rs["Name"], rs["ExamName"], rs["JudgeDate"], rs["Oprate"], rs["TotalScore"]));
        }

        [Fact]
        public void JudgingTakesOffForWrongAndPartAnswersWhateverTheCandidateClaimed()
        {
            Exam e = Arrange();
            string sid = e.Students[2], path = e.ExamId + "\\" + sid;
            XmlDocument paper = Begin(sid, e.ExamId, null, new Dictionary<string, byte[]>());
            // Every answer claims 10, yet judging sets its own results.
            Answer(paper, e.QuesId["1"], "A", "10");
            Answer(paper, e.QuesId["2"], "A", "10");
            Answer(paper, e.QuesId["3"], "错", "10");
            Answer(paper, e.QuesId["4"], "北京|天津", "10");
            Answer(paper, e.QuesId["6"], "ABD", "10");
            Answer(paper, e.QuesId["7"], "abxdef", "10");
            // 只建了文件夹，a.txt 没有改名
            Commit(path, paper, Files(e, "new1\\", "a.txt"));

            string date = LastDate(sid);
            XmlDocument judged = Judge(e, sid, date);
            string[] types = { "1", "2", "3", "4", "5", "6", "7" };
            // Traced: single wrong 0; multi half 5; judge wrong 0; one of two blanks 5; one of two
            // operation steps 5; type 6 wrong 0; type 7 7.5. The sum 0+5+0+5+5+0+7.5 = 22.5 is the
            // TotalScore checked next.
            Assert.Equal(new[] { 0m, 5m, 0m, 5m, 5m, 0m, 7.5m }, types.Select(t => decimal.Parse(Subject(judged, t).Attributes["Result"].Value)).ToArray());
            Assert.Equal("操作正确|错误：文件a.txt没有改名为b.txt|", Subject(judged, "5").Attributes["Answer"].Value);
            Assert.Equal("22.5", Sql.Scalar("select TotalScore from Rslt_List where StudentId=@s", "@s", sid));
            // 评卷判错的题记入题库的错题记录，不记入系统数据库
            QuestionStoreDacRemote bank = new QuestionStoreDacRemote(e.StoreId);
            Assert.Equal("1", bank.ExecuteScalar("select ErrTimes from Rslt_Questions where StudentId=@s and QuesId=@q", Sql.Params("@s", sid, "@q", e.QuesId["3"])));
            // The same table name in the system database has no rows for this candidate.
            Assert.Equal("0", Sql.Scalar("select count(*) from Rslt_Questions where StudentId=@s", "@s", sid));

            // 人工改卷后存回（SAVEPAPER2）再评：多选题选了错项不得分，填空题两空都对得满分
            Answer(judged, e.QuesId["2"], "AB", "5");
            Answer(judged, e.QuesId["4"], "北京|上海", "5");
            SocketClient.CallRemoteSavePaper(path + ":" + date, judged);
            XmlDocument again = Judge(e, sid, date);
            Assert.Equal("0", Subject(again, "2").Attributes["Result"].Value);
            Assert.Equal("10.00", Subject(again, "4").Attributes["Result"].Value);
        }

        [Fact]
        public void ResultErrorsPaperAndPhotoCanBeViewed()
        {
            Exam e = Arrange();
            string sid = e.Students[4], path = e.ExamId + "\\" + sid;
            XmlDocument paper = Begin(sid, e.ExamId, null, new Dictionary<string, byte[]>());
            Answer(paper, e.QuesId["1"], "B", "10");
            Answer(paper, e.QuesId["3"], "错", "0");
            // An empty file list makes SendFiles send only END after TRANSBEGIN.
            Commit(path, paper, new Dictionary<string, string>());
            string date = LastDate(sid);

            DataRow result = SocketClient.XmlToDataSet(Command("VIEWRESULT:" + sid)).Tables["Rslt_List"].Rows[0];
            // TotalScore 10 comes from the only claimed 10 (single choice B). The judge question
            // was claimed as 0.
            Assert.Equal(new[] { date, "10", "期末考试0" }, Texts(result["JudgeDate"], result["TotalScore"], result["ExamName"]));
            DataSet errors = SocketClient.XmlToDataSet(Command("VIEWERR:" + sid + ":" + e.ExamId));
            Assert.Equal("1", errors.Tables["RecCount"].Rows[0]["Recs"].ToString());
            DataRow judge = errors.Tables["Rslt_Questions"].Select("QuesType='3'")[0];
            Assert.Equal(new object[] { "地球是圆的。", "对", "错" }, new object[] { judge["Descript"], judge["QuesKey"], judge["Answer"] });
            Assert.Equal(6, errors.Tables["Rslt_Questions"].Rows.Count);
            // Adding ":2:1" to VIEWERR returns no question rows for this candidate.
            Assert.Equal(0, SocketClient.XmlToDataSet(Command("VIEWERR:" + sid + ":" + e.ExamId + ":2:1")).Tables["Rslt_Questions"].Rows.Count);

            XmlDocument recent = new XmlDocument();
            // Without a date CallRemotePaper returns the latest paper.
            recent.LoadXml(SocketClient.CallRemotePaper(path));
            Assert.Equal("错", Subject(recent, "3").Attributes["Answer"].Value);

            // VIEWPAPER takes exam and date joined by "|" and sends the paper as RTF with the same
            // RECPAPER handshake, without a closing message.
            using (Line line = new Line("VIEWPAPER:" + sid + ":" + e.ExamId + "|" + date))
            {
                string head = line.Read();
                Assert.StartsWith("RECPAPER:", head);
                line.Send("OK");
                byte[] rtf = line.ReadBytes(int.Parse(head.Substring(9)));
                // Mono 的 RichTextBox 写出的 RTF 中汉字不可读，只查考号和日期
                string text = Func.RtfToText(Encoding.GetEncoding("GB2312").GetString(rtf));
                Assert.Contains(sid, text);
                Assert.Contains(date, text);
            }

            byte[] photo = { 66, 77, 9, 8, 7 };
            // The photo length goes in the command; the raw bytes follow TRANSBEGIN, and TRANSEND
            // closes the exchange.
            using (Line line = new Line("UPPHOTO:" + sid + ":" + photo.Length))
            {
                Assert.Equal("TRANSBEGIN", line.Read());
                line.Write(photo);
                Assert.Equal("TRANSEND", line.ReadToEnd());
            }
            // 照片记在考生基本信息中，登录时随考生信息读回
            DataRow ph = SocketClient.XmlToDataSet(Command("LOGIN:" + sid + ":pw4")).Tables["Stdnt_ExamInfo"].Rows[0];
            Assert.Equal(photo, (byte[])ph["Photo"]);
        }

        [Fact]
        public void WarningAndCloseReachTheCandidatesMachine()
        {
            Exam e = Arrange();
            string sid = e.Students[3], path = e.ExamId + "\\" + sid;
            XmlDocument paper = Begin(sid, e.ExamId, null, new Dictionary<string, byte[]>());
            string ip = Sql.Scalar("select ComputeName from Stdnt_ExamInfo where StudentId=@s and ExamId=@e", "@s", sid, "@e", e.ExamId);
            // The server delivers warnings and close notices by connecting to port 2001 at the
            // recorded ComputeName. Each arrives as its own connection carrying one line, WARNING
            // first and then CLSEXAM.
            TcpListener desk = new TcpListener(IPAddress.Any, 2001);
            desk.Start();
            try
            {
                Assert.Equal("OK", ExamTimeLogic.SendWarning(new List<string> { ip }));
                Assert.Equal("OK", ExamTimeLogic.CloseEaxam(e.ExamId, new List<string> { sid }));
                foreach (string msg in new[] { "WARNING", "CLSEXAM" })
                    using (TcpClient c = desk.AcceptTcpClient())
                        Assert.Equal(msg, new StreamReader(c.GetStream()).ReadLine());
            }
            finally { desk.Stop(); }

            // After the close the candidate's state is 3. HEARTBEAT and COMMITPAPER are both
            // answered CANCEL, and the exam no longer appears in GOIN.
            Assert.Equal("3", Sql.Scalar("select OnlineState from Stdnt_ExamInfo where StudentId=@s and ExamId=@e", "@s", sid, "@e", e.ExamId));
            Assert.Equal("CANCEL", Command("HEARTBEAT:" + path));
            using (Line line = new Line("COMMITPAPER:" + path))
                Assert.Equal("CANCEL", line.ReadToEnd());
            Assert.Empty(SocketClient.XmlToDataSet(Command("GOIN:" + sid)).Tables["Exam_List"].Select("ExamId='" + e.ExamId + "'"));
        }

        [Fact]
        public void WithoutLicenceGetLicAnswersUnregistered()
        {
            // With no licence the server answers GETLIC with BAD:0.
            Assert.Equal("BAD:0", Command("GETLIC:x:1.0.0.0"));
        }
    }
}
