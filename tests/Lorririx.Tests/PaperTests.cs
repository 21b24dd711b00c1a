/*
 * Covers mode design, paper building and exam publishing through PaperModeLogic, the client-side
 * PaperLogic (taken by extern alias) and ExamLogic, all working on the running server. The
 * constructor fills one shared question store per run into the static storeId. Design creates a
 * mode with AddMode, then adds its rows and saves with UpdateMode; MidTerm is the four-row mode
 * most tests build papers from. Groups, Exam and Seats seat candidates in published exams and read
 * back their session-seat pairs. A few tests drive FmPaperMode and DlgExamInfo directly through
 * the StudentTests and QuestionBankTests helpers.
 */
extern alias client;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.UI;
using Xunit;
using PaperLogic = client::Lorririx.NetExam.BLL.PaperLogic;

namespace Lorririx.Tests
{
    /// <summary>
    /// 第 008 部分的试卷模板、试卷与发布考试：经 PaperModeLogic、PaperLogic、ExamLogic 访问运行中的服务器。
    /// 题库（经 QuestionStoreBll 建立）：知识点 K1 函数、K2 数列；单选 易/K1 3 道、中/K2 3 道；判断 易/K1 4 道；多选 难/K2 2 道
    /// </summary>
    [Collection("Server")]
    public class PaperTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, but the static field lets the store be
        /// filled only once. It is set last, so a failed build is tried again by the next test.
        /// </summary>
        private static string storeId;
        private readonly PaperModeLogic modes = new PaperModeLogic();

        public PaperTests(ServerFixture server)
        {
            if (storeId != null) return;
            string user = "u" + Func.ShortGuid();
            QuestionStoreBll bll = new QuestionStoreBll();
            Assert.Equal("OK", bll.CreateNewStore(user));
            // The store is found by its Discript, which holds the unique user name passed to
            // CreateNewStore.
            string id = Sql.Scalar("select StoreId from Store_List where Discript=@u", "@u", user);
            bll.AddKownPoint(id, "K1", "函数");
            bll.AddKownPoint(id, "K2", "数列");
            // Each row is type, difficulty, knowledge-point code and count. The descriptions 题 +
            // type + level + i keep every question distinct.
            string[][] questions = { new[] { "1", "0", "K1", "3" }, new[] { "1", "1", "K2", "3" }, new[] { "3", "0", "K1", "4" }, new[] { "2", "2", "K2", "2" } };
            foreach (string[] q in questions)
                for (int i = 0; i < int.Parse(q[3]); i++)
                {
                    QuestionEntity qe = new QuestionEntity();
                    qe.questionType = q[0];
                    qe.easyLevel = q[1];
                    qe.knowPoint = q[2];
                    qe.questionDescript = "题" + q[0] + q[1] + i;
                    qe.optionA = "甲";
                    qe.optionB = "乙";
                    Assert.True(bll.AddQuestion(id, qe));
                }
            storeId = id;
        }

        private static PaperModeParaEntity Para(string type, string level, string kown, int count, decimal score)
        {
            PaperModeParaEntity p = new PaperModeParaEntity();
            p.QuestionType = type;
            p.EasyLevel = level;
            p.KownPoint = kown;
            p.QuestionCount = count;
            p.Score = score;
            return p;
        }

        // 与 FmPaperMode 一样：新建模板（AddMode），设计题目组成后保存（UpdateMode）
        private PaperModeEntity Design(params PaperModeParaEntity[] paras)
        {
            PaperModeEntity pme = new PaperModeEntity();
            pme.ModeId = modes.GenNewModeId();
            pme.ModeName = "模板" + Func.ShortGuid();
            pme.SourseStoreId = storeId;
            pme.TotalScore = 100;
            pme.KnowPoint = "";
            modes.AddMode(pme);
            pme.KnowPoint = "函数,数列";
            pme.TotalScore = 0;
            foreach (PaperModeParaEntity p in paras)
            {
                p.ModeId = pme.ModeId;
                pme.ParaCollection.Add(p);
                pme.TotalScore += (int)p.Score;
            }
            modes.UpdateMode(pme);
            return pme;
        }

        // 期中卷：单选 易/函数 2 道 10 分，多选 难 2 道 10 分，判断 易 3 道 6 分，单选 中/数列 2 道 10 分
        private PaperModeEntity MidTerm()
        {
            // A row's score is for the whole row and is split over its questions: 10 over 2 gives
            // 5 each. The mode holds 2 + 2 + 3 + 2 = 9 questions.
            return Design(Para("1", "0", "函数", 2, 10), Para("2", "2", "函数,数列", 2, 10), Para("3", "0", "函数,数列", 3, 6), Para("1", "1", "数列", 2, 10));
        }

        [Fact]
        public void DesignedModeIsSavedAndReadBack()
        {
            PaperModeEntity pme = MidTerm();

            PaperModeEntity read = modes.GetModeDetail(pme.ModeId);
            Assert.Equal(pme.ModeName, read.ModeName);
            Assert.Equal(storeId, read.SourseStoreId);
            Assert.Equal(36, read.TotalScore);
            Assert.Equal("函数,数列", read.KnowPoint);
            // Read back with type names; difficulties stay as codes and knowledge points as names.
            Assert.Equal(new[] { "单选题 0 函数 2 10", "多选题 2 函数,数列 2 10", "判断题 0 函数,数列 3 6", "单选题 1 数列 2 10" },
                read.ParaCollection.Select(p => p.QuestionTypeName + " " + p.EasyLevel + " " + p.KownPoint + " " + p.QuestionCount + " " + p.Score).ToArray());
        }

        [Fact]
        public void AModeMayKeepItsOwnNameButNotTakeAnother()
        {
            PaperModeEntity first = Design(Para("3", "", "", 1, 2));
            PaperModeEntity second = Design(Para("3", "", "", 1, 2));

            // With an id, the check skips that mode, so a mode's own name is free to it. The
            // one-argument form checks every mode.
            Assert.False(modes.ModeNameIsExist(first.ModeId, first.ModeName));
            Assert.True(modes.ModeNameIsExist(second.ModeId, first.ModeName));
            Assert.True(modes.ModeNameIsExist(first.ModeName));
        }

        [Fact]
        public void CopiedModeKeepsTheComposition()
        {
            PaperModeEntity pme = modes.GetModeDetail(MidTerm().ModeId);
            string originalId = pme.ModeId;

            // 与 FmPaperMode 的“复制为”一样：新编号、DlgNewModeName 给出的新名称，原样加入
            pme.ModeId = modes.GenNewModeId();
            pme.ModeName = "复制" + Func.ShortGuid();
            modes.AddMode(pme);

            Assert.Equal(4, modes.GetModeParas(pme.ModeId).Rows.Count);
            Assert.Equal(36, modes.GetModeDetail(pme.ModeId).TotalScore);
            Assert.Equal(4, modes.GetModeParas(originalId).Rows.Count);
        }

        [Fact]
        public void DeletedModeAndItsCompositionAreGone()
        {
            PaperModeEntity pme = MidTerm();
            modes.DelMode(pme.ModeId);

            Assert.False(modes.ModeIsExist(pme.ModeId));
            // Deleting a mode also deletes its rows.
            Assert.Empty(modes.GetModeParas(pme.ModeId).Rows.Cast<DataRow>());
        }

        [Fact]
        public void ModeGoesOutToAPmeFileAndComesBackIn()
        {
            PaperModeEntity pme = modes.GetModeDetail(MidTerm().ModeId);
            // PaperTypeId is set before export to show that it survives both the file round trip
            // and the later save through the form.
            pme.PaperTypeId = "T1";
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pme");
            XmlSerializer s = new XmlSerializer(typeof(PaperModeEntity));
            using (FileStream fs = new FileStream(file, FileMode.Create))
                s.Serialize(fs, pme);

            // 模板还在时导入被拒绝（FmPaperMode 按文件中的编号判断）
            Assert.True(modes.ModeIsExist(pme.ModeId));
            modes.DelMode(pme.ModeId);

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so reading the file fetches nothing it
            // refers to.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            PaperModeEntity imported;
            using (XmlReader reader = XmlReader.Create(file, settings))
                imported = (PaperModeEntity)s.Deserialize(reader);
            File.Delete(file);
            // Import is possible only because the mode was deleted above; its id is free again.
            Assert.False(modes.ModeIsExist(imported.ModeId));
            modes.AddMode(imported);

            PaperModeEntity read = modes.GetModeDetail(pme.ModeId);
            Assert.Equal(pme.ModeName, read.ModeName);
            Assert.Equal(new[] { "1 0 函数 2 10", "2 2 函数,数列 2 10", "3 0 函数,数列 3 6", "1 1 数列 2 10" },
                read.ParaCollection.Select(p => p.QuestionType + " " + p.EasyLevel + " " + p.KownPoint + " " + p.QuestionCount + " " + p.Score).ToArray());

            // 导入的模板在 FmPaperMode 中选中、改名、保存后仍是原来的试卷类型
            using (FmPaperMode fm = new FmPaperMode())
            {
                // Mode nodes sit two levels below the tree's first root, and each carries its
                // ModeId in Tag.
                TreeNode node = StudentTests.Field<TreeView>(fm, "tvModeList").Nodes[0].Nodes.Cast<TreeNode>()
                    .SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Tag.ToString() == pme.ModeId);
                StudentTests.Call(fm, "treeView1_AfterSelect", null, new TreeViewEventArgs(node));
                StudentTests.Field<TextBox>(fm, "txtModeName").Text = "改名" + pme.ModeName;
                // The save must complete with Answering returning nothing.
                Assert.Empty(QuestionBankTests.Answering(() => StudentTests.Call(fm, "tBtnSave_Click", null, EventArgs.Empty)));
            }
            Assert.Equal("改名" + pme.ModeName + "|T1", Sql.Scalar("select ModeName||'|'||PaperTypeId from Mode_List where ModeId=@m", "@m", pme.ModeId));
        }

        [Fact]
        public void AvailableCountFollowsTypeKnowledgePointAndDifficulty()
        {
            // All six single-choice questions count. Restricting to 数列 or to difficulty 0 leaves 3
            // each. Both points with difficulty 1 leave the three K2 medium questions.
            Assert.Equal(6, modes.GetEnableQuestionCount(storeId, "1", "", ""));
            Assert.Equal(3, modes.GetEnableQuestionCount(storeId, "1", "数列", ""));
            Assert.Equal(3, modes.GetEnableQuestionCount(storeId, "1", "", "0"));
            Assert.Equal(3, modes.GetEnableQuestionCount(storeId, "1", "函数,数列", "1"));
            // FmPaperMode 以“可用题数 < 题数”标出题库中可用题目不足：多选 易 一道也没有
            Assert.Equal(0, modes.GetEnableQuestionCount(storeId, "2", "函数", "0"));
        }

        [Fact]
        public void PaperTakesEachRowsCountOfDistinctQuestionsAndSplitsItsScore()
        {
            // 第二行不限难度和知识点，仍不能再取第一行已取的题
            PaperModeEntity pme = Design(Para("1", "0", "函数", 2, 10), Para("1", "", "", 4, 8), Para("3", "0", "", 3, 6));
            PaperLogic papers = new PaperLogic(storeId);
            // The next paper number is taken from the digits after the mode name in existing paper
            // names: 1 when there are none, 2 after ModeName1.
            Assert.Equal(1, papers.GetMaxPaperName(pme));

            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");

            DataTable q = papers.ReadPaper(paper.PaperId, storeId, pme.ModeId).Tables["question"];
            Assert.Equal(9, q.Rows.Count);
            Assert.Equal(9, q.Rows.Cast<DataRow>().Select(r => r["QuesId"].ToString()).Distinct().Count());
            DataRow[] rows = q.Rows.Cast<DataRow>().OrderBy(r => Convert.ToInt32(r["OrderId"])).ToArray();
            Assert.All(rows.Take(2), r => Assert.Equal("0 K1", r["EasyLevel"] + " " + r["KnowRange"]));
            // Scores split per row: 10 / 2 = 5, 8 / 4 = 2, 6 / 3 = 2.
            Assert.Equal(new[] { "5", "5", "2", "2", "2", "2", "2", "2", "2" }, rows.Select(r => r["Score"].ToString()).ToArray());
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "3", "3", "3" }, rows.Select(r => r["QuesType"].ToString()).ToArray());
            // 下一份试卷的编号接着模板名后的数字
            Assert.Equal(2, papers.GetMaxPaperName(pme));
        }

        [Fact]
        public void WithTooFewQuestionsThePaperHoldsOnlyThoseTheBankHas()
        {
            PaperModeEntity pme = Design(Para("2", "2", "", 3, 9));
            // Only two hard multi-choice questions exist, so a row asking for 3 gives a paper of 2
            // and raises no error.
            Assert.True(modes.GetEnableQuestionCount(storeId, "2", "", "2") < 3);

            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");

            Assert.Equal(2, paper.QuestionCollection.Count);
            Assert.Equal(2, papers.ReadPaper(paper.PaperId).Tables["question"].Rows.Count);
        }

        [Fact]
        public void ViewedPaperCarriesTheModesTotalsPerType()
        {
            PaperModeEntity pme = MidTerm();
            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");

            DataSet ds = papers.ReadPaper(paper.PaperId, storeId, pme.ModeId);
            Assert.Equal(9, ds.Tables["question"].Rows.Count);
            // The operation-question table is present even when the paper has no such question.
            Assert.NotNull(ds.Tables["oprateQuestion"]);
            DataRow single = ds.Tables["mode"].Rows.Cast<DataRow>().First(r => r["QuesType"].ToString() == "1");
            // Per-type totals add the mode's rows: single choice 2 + 2 = 4 questions and 10 + 10 =
            // 20 points.
            Assert.Equal("4", single["Amount"].ToString());
            Assert.Equal("20", single["Score"].ToString());
            Assert.Equal(pme.ModeName + "1", papers.ReadPaperList(pme.ModeId).Rows[0]["paperName"]);
        }

        [Fact]
        public void SwappedQuestionComesFromTheSameTypeOutsideThePaper()
        {
            PaperModeEntity pme = MidTerm();
            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");
            DataTable q = papers.ReadPaper(paper.PaperId, storeId, pme.ModeId).Tables["question"];
            DataRow old = q.Rows.Cast<DataRow>().First(r => r["QuesType"].ToString() == "1");

            DataTable same = papers.readSameQuestions(paper.PaperId, "1").Tables[0];
            // Of the six single-choice questions, four are in the paper, so two remain as
            // candidates, none of them already used.
            Assert.Equal(2, same.Rows.Count);
            Assert.Empty(same.Rows.Cast<DataRow>().Select(r => r["QuesId"].ToString()).Intersect(q.Rows.Cast<DataRow>().Select(r => r["QuesId"].ToString())));

            string newId = same.Rows[0]["QuesId"].ToString();
            // The swap keeps the place and score of the replaced row and changes only its QuesId.
            DataSet swapped = papers.ExchangeQuestion(old["Id"].ToString(), newId);

            DataRow row = swapped.Tables["question"].Rows[0];
            Assert.Equal(newId, row["QuesId"].ToString());
            Assert.Equal(old["OrderId"].ToString(), row["OrderId"].ToString());
            Assert.Equal(old["Score"].ToString(), row["Score"].ToString());
            Assert.Contains(newId, papers.ReadPaper(paper.PaperId).Tables["question"].Rows.Cast<DataRow>().Select(r => r["QuesId"].ToString()));
        }

        [Fact]
        public void MarkOfOneQuestionIsChanged()
        {
            PaperModeEntity pme = MidTerm();
            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");
            string id = papers.ReadPaper(paper.PaperId).Tables["question"].Rows[0]["ID"].ToString();

            // The call returns 1, and the new mark reads back as the string "8".
            Assert.Equal(1, papers.setQuestionMark(id, "8"));
            Assert.Equal("8", papers.getQuestionMark(id));
        }

        [Fact]
        public void DeletedPaperLeavesTheList()
        {
            PaperModeEntity pme = MidTerm();
            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity kept = papers.CreatePaper(pme, pme.ModeName + "1");
            PaperEntity gone = papers.CreatePaper(pme, pme.ModeName + "2");

            papers.DeletePaper(gone.PaperId);

            // Only the deleted paper leaves the list; the other paper of the same mode stays.
            Assert.Equal(new[] { kept.PaperId }, papers.ReadPaperList(pme.ModeId).Rows.Cast<DataRow>().Select(r => r["PaperId"].ToString()).ToArray());
            Assert.Empty(papers.ReadPaper(gone.PaperId).Tables["question"].Rows.Cast<DataRow>());
        }

        [Fact]
        public void PaperFromTheBankIsExportedToWordUnderItsFileName()
        {
            PaperModeEntity pme = MidTerm();
            PaperLogic papers = new PaperLogic(storeId);
            PaperEntity paper = papers.CreatePaper(pme, pme.ModeName + "1");
            string file = Path.Combine(Path.GetTempPath(), "期中" + Func.ShortGuid() + ".doc");

            // The output shows the file name without its extension as the title and a heading for
            // each type with its count and points taken from the mode.
            PaperToWord.OutPaperToWord(file, papers.ReadPaper(paper.PaperId, storeId, pme.ModeId));

            string doc = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains(">" + Path.GetFileNameWithoutExtension(file) + "<", doc);
            Assert.Contains("单选题 （共 4 题  20 分）", doc);
            Assert.Contains("判断题 （共 3 题  6 分）", doc);
        }

        // 两个组：甲组 5 人，乙组 2 人
        private static string[] Groups()
        {
            string a = "A" + Func.ShortGuid(), b = "B" + Func.ShortGuid();
            StudentLogic.AddGroup(a, a);
            StudentLogic.AddGroup(b, b);
            for (int i = 0; i < 7; i++)
            {
                StudentEntity s = new StudentEntity();
                s.考号 = (i < 5 ? a : b) + i;
                s.姓名 = "考生" + i;
                s.组别 = i < 5 ? a : b;
                StudentLogic.Add(s);
            }
            return new[] { a, b };
        }

        /// <summary>
        /// Paper type "1" draws the stored paper. The total follows the mode, and the start time is
        /// given by each test.
        /// </summary>
        private static ExamEntity Exam(PaperModeEntity pme, string start)
        {
            ExamEntity ee = new ExamEntity();
            ee.ExamID = Func.ShortGuid();
            ee.ExamName = "期中考试";
            ee.ExamStartTime = start;
            ee.ExamStopTime = "2026-12-14 00:00:00";
            ee.ExamTimeLength = "60";
            ee.ExamModeID = pme.ModeId;
            ee.ExamQuestionStore = storeId;
            ee.TotalScore = pme.TotalScore;
            ee.ExamPageType = "1";
            ee.TrainMode = "0";
            ee.Master = "";
            ee.Option = "1|1|0|0";
            ee.Notice = "带笔";
            return ee;
        }

        /// <summary>
        /// Sorted by StudentId, so seats appear in candidate order; each entry is
        /// ExamTimeId-SeatNo.
        /// </summary>
        private static string[] Seats(string examId)
        {
            return RemoteUniDac.ExecuteQuery("select StudentId,ExamId,ExamTimeId,SeatNo from Stdnt_ExamInfo order by StudentId", "s")
                .Tables["s"].Rows.Cast<DataRow>().Where(r => r["ExamId"].ToString() == examId).Select(r => r["ExamTimeId"] + "-" + r["SeatNo"]).ToArray();
        }

        [Fact]
        public void PublishedExamSeatsTheGroupSessionBySession()
        {
            string[] g = Groups();
            PaperModeEntity pme = MidTerm();
            new PaperLogic(storeId).CreatePaper(pme, pme.ModeName + "1");
            PaperModeEntity checkedMode = ExamLogic.GetPaperMode(pme.ModeId);
            // SubjectNumber counts the mode's questions (9) and PaperNumber its stored papers (1).
            Assert.Equal(9, checkedMode.SubjectNumber);
            Assert.Equal(1, checkedMode.PaperNumber);
            Assert.Equal(5, ExamLogic.GetNonArrageStudentCount(g[0], ""));

            ExamEntity ee = Exam(pme, "2026-12-13 09:00:00");
            // Five candidates at two seats per session fill sessions 1 and 2 and take one seat of
            // session 3, so three Exam_Time rows are created.
            ExamLogic.DistributeExam(ee, g[0], 2, 3);

            DataRow exam = ExamLogic.ReadExamBaseInfo(ee.ExamID).Tables[0].Rows[0];
            Assert.Equal("2026-12-13 09:00:00", exam["StartDate"]);
            Assert.Equal("60", exam["TimeSpan"].ToString());
            Assert.Equal(new[] { "1-1", "1-2", "2-1", "2-2", "3-1" }, Seats(ee.ExamID));
            Assert.Equal("3", Sql.Scalar("select count(*) from Exam_Time where ExamId=@e", "@e", ee.ExamID));
            Assert.Equal(0, ExamLogic.GetNonArrageStudentCount(g[0], ee.ExamID));
        }

        [Fact]
        public void ModeWithoutQuestionsOrPapersIsFlaggedBeforePublishing()
        {
            PaperModeEntity empty = Design();
            PaperModeEntity checkedMode = ExamLogic.GetPaperMode(empty.ModeId);
            // DlgExamInfo.ModeCheck：没有试题的模板不能用于考试，没有试卷的不能“抽取试卷”
            Assert.Equal(0, checkedMode.SubjectNumber);
            Assert.Equal(0, checkedMode.PaperNumber);
            // An unknown mode id gives null instead of an empty mode.
            Assert.Null(ExamLogic.GetPaperMode(Guid.NewGuid().ToString()));
        }

        [Fact]
        public void EditedExamTakesNewTimesAndSeatsTheAddedGroupAfterTheLastSeat()
        {
            string[] g = Groups();
            PaperModeEntity pme = MidTerm();
            ExamEntity ee = Exam(pme, "2026-12-13 09:00:00");
            ExamLogic.DistributeExam(ee, g[0], 2, 3);

            ExamEntity edited = Exam(pme, "2026-12-13 10:30:00");
            edited.ExamID = ee.ExamID;
            edited.ExamName = "期中考试（补）";
            edited.ExamTimeLength = "90";
            Assert.Equal(2, ExamLogic.GetNonArrageStudentCount(g[1], ee.ExamID));
            // The two added candidates continue after the last seat, 3-1, taking 3-2 and opening
            // 4-1. All four sessions take the new start time.
            ExamLogic.RedistributeExam(edited, g[1], 2, 3);

            DataRow exam = RemoteUniDac.ExecuteQuery("select * from Exam_List", "e").Tables["e"].Rows.Cast<DataRow>().Single(r => r["ExamId"].ToString() == ee.ExamID);
            Assert.Equal("期中考试（补）", exam["ExamName"]);
            Assert.Equal("90", exam["TimeSpan"].ToString());
            Assert.Equal("4", Sql.Scalar("select count(*) from Exam_Time where ExamId=@e and StartTime='2026-12-13 10:30:00'", "@e", ee.ExamID));
            // 乙组接着第 3 考次的第 2 座，坐满后开第 4 考次
            Assert.Equal(new[] { "1-1", "1-2", "2-1", "2-2", "3-1", "3-2", "4-1" }, Seats(ee.ExamID));
        }

        [Fact]
        public void EditDialogShowsTheStoredTimes()
        {
            ExamEntity ee = Exam(MidTerm(), "2026-12-13 09:30:00");
            using (DlgExamInfo dlg = new DlgExamInfo(ee))
            {
                // The dialog parses the entity's start and stop strings into its two pickers.
                Assert.Equal(new DateTime(2026, 12, 13, 9, 30, 0), ((DateTimePicker)dlg.Controls.Find("dtpStartTime", true)[0]).Value);
                Assert.Equal(new DateTime(2026, 12, 14), ((DateTimePicker)dlg.Controls.Find("dtpStopTime", true)[0]).Value);
            }
        }
    }
}
