using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.API.UI;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;
using Lorririx.NetExam.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 题库与试题（第 008 部分）：题库管理页和试题管理器的各项工作，经 QuestionStoreBll 与页面的做法对运行中的服务器进行
    /// </summary>
    [Collection("Server")]
    public class QuestionBankTests
    {
        private readonly ServerFixture server;
        private readonly QuestionStoreBll bll = new QuestionStoreBll();

        public QuestionBankTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// 新建一个题库（建库人各不相同），返回题库代号
        /// </summary>
        private string NewBank()
        {
            string user = "qb" + Func.ShortGuid();
            Assert.Equal("OK", bll.CreateNewStore(user));
            return Sql.Scalar("select StoreId from Store_List where Discript=@u", "@u", user);
        }

        private static string FileOf(string storeId)
        {
            return Sql.Scalar("select FileName from Store_List where StoreId=@s", "@s", storeId);
        }

        private static QuestionEntity Question(string type, string descript, string answer, params string[] options)
        {
            QuestionEntity q = new QuestionEntity();
            q.questionType = type;
            q.questionDescript = q.questionContent = descript;
            q.answer = answer;
            if (options.Length > 0) q.optionA = options[0];
            if (options.Length > 1) q.optionB = options[1];
            return q;
        }

        /// <summary>
        /// Word 操作题（optionA 是操作的软件），两步
        /// </summary>
        private static QuestionEntity WordQuestion(string knowPoint)
        {
            QuestionEntity q = Question("5", "这是一道Word操作题：", "", "2");
            q.knowPoint = knowPoint;
            foreach (string text in new string[] { "明月", "故乡" })
            {
                OprateStepEntity step = new OprateStepEntity();
                step.StepDescript = "将文字“" + text + "”设为黑体";
                step.OprateStepID = "21";
                step.Para1 = text;
                step.Para2 = "黑体";
                q.AddOprateStep(step);
            }
            return q;
        }

        private DataTable Questions(string storeId)
        {
            return bll.ReadQuestionList(storeId).Tables["Store_Questions"];
        }

        private static string Count(string storeId, string table)
        {
            return new QuestionStoreDacRemote(storeId).ExecuteScalar("select count(*) from " + table);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// 执行页面上的操作，其间弹出的提示框都按第一个按钮（确定/是）回答，返回提示的文字
        /// </summary>
        internal static List<string> Answering(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            texts.Add(Field<string>(f, "msgbox_text"));
                            Field<Button[]>(f, "buttons")[0].PerformClick();
                        }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        internal static string Xls(string sheetName, params string[][] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            HSSFWorkbook wb = new HSSFWorkbook();
            ISheet sheet = wb.CreateSheet(sheetName);
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            using (FileStream fs = File.Create(file))
                wb.Write(fs);
            return file;
        }

        [Fact]
        public void NewBanksAreNumberedAfterTheSystemBank()
        {
            // 系统题库（代号 1，数据在系统数据库中）随系统数据库建立，新题库不会占用代号 1
            Assert.Equal("系统题库", RemoteUniDac.ExecuteScalar("select StoreName from Store_List where StoreId='1' and FileName=''"));
            string first = NewBank(), second = NewBank();
            Assert.True(int.Parse(first) > 1);
            Assert.Equal(int.Parse(first) + 1, int.Parse(second));
            Assert.True(File.Exists(Path.Combine(server.ServerDir, "data", "QuestionStore_" + second + ".db")));
            Assert.Equal("新题库" + second, bll.ReadStoreList().Tables["Store_List"].Select("StoreId='" + second + "'")[0]["StoreName"]);
        }

        [Fact]
        public void EditorStartsTheNextAddedQuestionAtTheFirstBlank()
        {
            string bank = NewBank();
            using (DlgQuesEditor dlg = new DlgQuesEditor(bank, "4"))
            {
                // 与题库编辑窗体一样：保存后由它刷新题目列表
                dlg.doRefresh += delegate { };
                dlg.Show();
                // 第一题填了第 1 空，翻到第 7 至 12 空后保存；接着新建的第二题只填第 1 空
                foreach (string answer in new[] { "甲", "乙" })
                {
                    Field<ucEditor>(dlg, "ucEditor1").Text = "填空（ ）";
                    Field<TextBox>(dlg, "txtBlankAnswer1").Text = answer;
                    if (answer == "甲") Call(dlg, "btnBlankDown_Click", null, EventArgs.Empty);
                    Assert.Equal(new string[0], Answering(() => Call(dlg, "btnSave_Click", null, EventArgs.Empty)));
                }
            }
            Assert.Equal(new[] { "甲", "乙" }, Questions(bank).Rows.Cast<DataRow>().Select(r => r["QuesKey"].ToString()).ToArray());
        }

        [Fact]
        public void QuestionsOfEveryTypeAreAddedAndCountedByType()
        {
            string bank = NewBank();
            foreach (string type in new string[] { "1", "2", "3", "4", "6", "7" })
                Assert.True(bll.AddQuestion(bank, Question(type, "第" + type + "类题", "A")));
            // 操作题的软件代号在 optionA 中；知识点的代号是 1 也不影响它的步骤
            Assert.True(bll.AddQuestion(bank, WordQuestion("1")));

            QuestionStoreEntity entity = new QuestionStoreEntity();
            entity.题库代号 = bank;
            bll.GetStoreCapacity(entity);
            Assert.Equal(new int[] { 7, 1, 1, 1, 1, 1, 1, 1 }, new int[] { entity.题目总数, entity.单选题, entity.多选题, entity.判断题,
                entity.填空题, entity.操作题, entity.简答题, entity.文字录入题 });
            DataTable steps = bll.ReadQuestionList(bank).Tables["Store_OprateStep"];
            Assert.Equal(new string[] { "明月", "故乡" }, steps.Rows.Cast<DataRow>().Select(r => r["Param1"].ToString()).ToArray());
        }

        [Fact]
        public void EditedQuestionIsSavedAndADeletedOneTakesItsStepsAlong()
        {
            string bank = NewBank();
            bll.AddQuestion(bank, Question("1", "“床前明月光”的作者是谁？", "A", "杜甫", "李白"));
            bll.AddQuestion(bank, WordQuestion(""));
            DataTable list = Questions(bank);
            QuestionEntity q = Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白");
            q.questionID = list.Select("QuesType='1'")[0]["QuesId"].ToString();
            q.Analytic = "《静夜思》";
            Assert.True(bll.UpdateQuestion(bank, q));
            Assert.Equal("B", Questions(bank).Select("QuesType='1'")[0]["QuesKey"]);

            string opId = list.Select("QuesType='5'")[0]["QuesId"].ToString();
            Assert.Equal(3, bll.DelQuestion(bank, opId));
            Assert.Equal("1", Count(bank, "Store_Questions"));
            Assert.Equal("0", Count(bank, "Store_OprateStep"));
        }

        [Fact]
        public void FindDialogAndFilterNarrowTheQuestionList()
        {
            string bank = NewBank();
            bll.AddKownPoint(bank, "1", "唐诗");
            QuestionEntity tang = Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白");
            tang.knowPoint = "1";
            bll.AddQuestion(bank, tang);
            bll.AddQuestion(bank, Question("1", "“大江东去”的作者是谁？", "A", "苏轼", "柳永"));

            using (FmQuestionEditor editor = new FmQuestionEditor(bank))
            {
                editor.Show();
                DataView view = Field<DataView>(editor, "dvQuestion");
                Assert.Equal(2, view.Count);
                // 按知识点筛选
                ToolStripComboBox kown = Field<ToolStripComboBox>(editor, "cmbKownPoints");
                kown.SelectedIndex = 1;
                Assert.Equal("“床前明月光”的作者是谁？", view.Cast<DataRowView>().Single()["Descript"]);
                kown.SelectedIndex = 0;

                // 查找对话框：在选项中找“柳永”，条件交给试题列表
                using (DlgQuestionFind find = new DlgQuestionFind())
                {
                    find.Find += filter => Call(editor, "dlgFind_Find", filter);
                    ((ComboBox)find.Controls.Find("cmbRange", true)[0]).SelectedIndex = 2;
                    find.Controls.Find("txtKey", true)[0].Text = "柳永";
                    Call(find, "btnFind_Click", find, EventArgs.Empty);
                }
                Assert.Equal("“大江东去”的作者是谁？", view.Cast<DataRowView>().Single()["Descript"]);
            }
        }

        [Fact]
        public void CopiedAndMovedQuestionsKeepTheirOperationSteps()
        {
            string source = NewBank(), copy = NewBank(), moved = NewBank();
            QuestionEntity analysed = WordQuestion("");
            analysed.Analytic = "先选中文字";
            bll.AddQuestion(source, analysed);
            bll.AddQuestion(source, WordQuestion(""));

            using (FmQuestionEditor editor = new FmQuestionEditor(source))
            {
                editor.Show();
                TabControl tabs = Field<TabControl>(editor, "tabQuestion");
                // 文字录入题没有知识点列，换到别的题型又有
                tabs.SelectedTab = Field<TabPage>(editor, "tpInput");
                tabs.SelectedTab = Field<TabPage>(editor, "tplOprateStep");
                Assert.True(Field<DataGridViewColumn>(editor, "colKown").Visible);
                DataGridView grid = Field<DataGridView>(editor, "dgvQuestion");
                foreach (DataGridViewRow row in grid.Rows)
                    row.Selected = true;
                Assert.Equal(new string[] { "复制完成!" }, Answering(() => Call(editor, "QuestionCopy", copy)));
                Assert.Equal(new string[] { "剪切完成!" }, Answering(() => Call(editor, "QuestionCut", moved)));
            }
            Assert.Equal(new string[] { "2", "4", "2", "4", "0", "0" }, new string[] { Count(copy, "Store_Questions"), Count(copy, "Store_OprateStep"),
                Count(moved, "Store_Questions"), Count(moved, "Store_OprateStep"), Count(source, "Store_Questions"), Count(source, "Store_OprateStep") });
            foreach (string bank in new string[] { copy, moved })
                Assert.Equal(new string[] { "", "先选中文字" }, Questions(bank).Rows.Cast<DataRow>().Select(r => r["Analytic"].ToString()).OrderBy(a => a).ToArray());
        }

        [Fact]
        public void KnowledgePointsAreRenumberedAndDeletedTogetherWithTheirQuestions()
        {
            string bank = NewBank();
            bll.AddKownPoint(bank, "1", "唐诗");
            bll.AddKownPoint(bank, "2", "宋词");
            bll.AddKownPoint(bank, "3", "唐诗");     // 名称重复，不添加
            QuestionEntity q = Question("3", "苏轼是宋代词人。", "对");
            q.knowPoint = "2";
            bll.AddQuestion(bank, q);
            Assert.Equal(2, bll.ReadStoreKownPoint(bank).Rows.Count);

            Assert.Equal("信息重复！", Assert.Throws<Exception>(() => bll.UpdateKownPoint(bank, "2", "1", "宋词")).Message);
            bll.UpdateKownPoint(bank, "2", "5", "宋词名篇");
            Assert.Equal("5", Questions(bank).Rows[0]["KnowRange"]);
            bll.DelKownPoint(bank, "5");
            Assert.Equal("", Questions(bank).Rows[0]["KnowRange"]);
            Assert.Equal("唐诗", bll.ReadStoreKownPoint(bank).Rows.Cast<DataRow>().Single()["MC"]);

            // 拼成语句的增改：名称中的单引号照样存下
            QuestionStoreDacRemote store = new QuestionStoreDacRemote(bank);
            store.ExecCommand(bll.getAddKnowPointSql("8", "Li Po's"));
            store.ExecCommand(bll.getUpdateKnowPointSql("8", "9", "Li Bai's"));
            Assert.Equal("Li Bai's", bll.ReadStoreKownPoint(bank).Select("DM='9'").Single()["MC"]);
        }

        [Fact]
        public void BatchSettingChangesTheChosenQuestionsOnly()
        {
            string bank = NewBank();
            for (int i = 1; i <= 3; i++)
                bll.AddQuestion(bank, Question("1", "题" + i, "A"));
            List<string> ids = Questions(bank).Rows.Cast<DataRow>().Select(r => r["QuesId"].ToString()).ToList();
            Assert.Equal(2, bll.BatchUpdateEasyLevel(bank, ids.Take(2).ToList(), "2"));
            Assert.Equal(1, bll.BatchUpdateKownPoint(bank, ids.Skip(2).ToList(), "7"));
            Assert.Equal(new string[] { "2|", "2|", "|7" }, Questions(bank).Rows.Cast<DataRow>().Select(r => r["EasyLevel"] + "|" + r["KnowRange"]).ToArray());
        }

        [Fact]
        public void ImportWizardMapsHeadingsKnowledgeNamesAndDifficulty()
        {
            string bank = NewBank();
            bll.AddKownPoint(bank, "1", "豪放派");
            string file = Xls("宋词",
                new[] { "题型", "题目内容", "选项A", "选项B", "知识点", "难易度", "答案", "备注" },
                new[] { "单选题", "“大江东去”的作者是：", "苏轼", "柳永", "豪放派", "难", "A", "名句" },
                new[] { "判断题", "李清照是婉约派词人。", "", "", "婉约派", "易", "对", "" },
                new[] { "论述题", "论苏辛词风。", "", "", "豪放派", "难", "", "" });

            using (DlgImportQuestion dlg = new DlgImportQuestion(bank))
            {
                dlg.Show();
                dlg.Controls.Find("txtFilePath", true)[0].Text = file;
                dlg.Controls.Find("txtTableName", true)[0].Text = "宋词";
                Call(dlg, "OpenDataFile");
                // 在对应字段的下拉中改选、手工勾选时，Mono 存下的是显示文字和“True”
                DataRow key = Field<DataTable>(dlg, "tblField").Select("SourceField='答案'")[0];
                key["TargetField"] = "答案";
                key["Selected"] = "True";
                Assert.True((bool)Call(dlg, "FieldChecked"));
                Call(dlg, "BrowserData");
                Call(dlg, "CheckData");
                Call(dlg, "DoAddImport");
            }
            File.Delete(file);
            // 未知题型的一行不导入；没有对应字段的“备注”不发送；知识点名称换成代号（没有的保留名称），难易度换成代号
            Assert.Equal(new string[] { "1|苏轼|1|2|A", "3||婉约派|0|对" }, Questions(bank).Rows.Cast<DataRow>()
                .Select(r => r["QuesType"] + "|" + r["Option1"] + "|" + r["KnowRange"] + "|" + r["EasyLevel"] + "|" + r["QuesKey"]).ToArray());
        }

        [Fact]
        public void DroppedExcelFileGetsTheFilteredKnowledgePointAndTheTabsType()
        {
            string bank = NewBank();
            bll.AddKownPoint(bank, "1", "唐诗");
            string file = Xls("Sheet1",
                new[] { "题型", "题目内容", "选项A", "答案" },
                new[] { "判断题", "《将进酒》是李白的作品。", "", "对" },
                new[] { "", "“白日依山尽”的下一句是？", "黄河入海流", "A" });

            using (FmQuestionEditor editor = new FmQuestionEditor(bank))
            {
                editor.Show();
                Field<ToolStripComboBox>(editor, "cmbKownPoints").SelectedIndex = 1;
                DataObject data = new DataObject(DataFormats.FileDrop, new string[] { file });
                Call(editor, "dgvQuestion_DragDrop", editor, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // 导入后重读题库：单选题页按知识点筛选，只见没有题型的一行（按当前页的题型导入）
                Assert.Equal("“白日依山尽”的下一句是？", Field<DataView>(editor, "dvQuestion").Cast<DataRowView>().Single()["Descript"]);
            }
            File.Delete(file);
            Assert.Equal(new string[] { "3|1", "1|1" }, Questions(bank).Rows.Cast<DataRow>().Select(r => r["QuesType"] + "|" + r["KnowRange"]).ToArray());
        }

        [Fact]
        public void ExcelSheetIsImportedThroughQuestionStoreBll()
        {
            string bank = NewBank();
            string file = Xls("Sheet1",
                new[] { "QuesId", "Descript", "Option1", "Option2", "QuesType", "QuesKey" },
                new[] { "7", "“春眠不觉晓”出自？", "春晓", "静夜思", "1", "A" },
                new[] { "8", "孟浩然是唐代诗人。", "", "", "3", "对" });
            bll.ImportQuestions(bank, file);
            File.Delete(file);
            // 没有 QuesId 列的工作表同样导入
            file = Xls("Sheet1", new[] { "Descript", "QuesType", "QuesKey" }, new[] { "李白字太白。", "3", "对" });
            bll.ImportQuestions(bank, file);
            File.Delete(file);
            Assert.Equal(new string[] { "“春眠不觉晓”出自？|春晓", "孟浩然是唐代诗人。|", "李白字太白。|" },
                Questions(bank).Rows.Cast<DataRow>().Select(r => r["Descript"] + "|" + r["Option1"]).ToArray());
        }

        [Fact]
        public void ExportedQuestionsAreImportedAgainByTheWizard()
        {
            string bank = NewBank(), copy = NewBank();
            QuestionEntity hard = Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白"), easy = Question("3", "苏轼是宋代词人。", "对");
            hard.easyLevel = "2";
            easy.easyLevel = "0";
            bll.AddQuestion(bank, hard);
            bll.AddQuestion(bank, easy);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "题目.xls");
            bll.ExportQuestions(bank, file);

            // 导出的列即导入向导的标准格式
            using (DlgImportQuestion dlg = new DlgImportQuestion(copy))
            {
                dlg.Show();
                dlg.Controls.Find("txtFilePath", true)[0].Text = file;
                dlg.Controls.Find("txtTableName", true)[0].Text = "Sheet1";
                Call(dlg, "OpenDataFile");
                Assert.True((bool)Call(dlg, "FieldChecked"));
                Call(dlg, "BrowserData");
                Call(dlg, "CheckData");
                Call(dlg, "DoAddImport");
            }
            File.Delete(file);
            Func<string, string[]> rows = b => Questions(b).Rows.Cast<DataRow>()
                .Select(r => r["QuesType"] + "|" + r["Descript"] + "|" + r["Option1"] + "|" + r["Option2"] + "|" + r["QuesKey"] + "|" + r["EasyLevel"]).ToArray();
            // 导出的难易度是代码，导入时照样取回
            Assert.Equal(new[] { "2", "0" }, rows(copy).Select(r => r.Substring(r.LastIndexOf('|') + 1)).ToArray());
            Assert.Equal(rows(bank), rows(copy));
        }

        [Fact]
        public void BankPasswordIsSetOnlyWithTheOldOneAndCheckedOnEntry()
        {
            string bank = NewBank();
            using (DlgSetPwd dlg = new DlgSetPwd(bank, ""))
            {
                dlg.Controls.Find("txtNewPwd", true)[0].Text = dlg.Controls.Find("txtConfirm", true)[0].Text = "tang123";
                Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                Assert.Equal("tang123", dlg.NewPassWord);
            }
            using (DlgSetPwd dlg = new DlgSetPwd(bank, "tang123"))
            {
                dlg.Show();
                dlg.Controls.Find("txtOldPwd", true)[0].Text = "tang000";
                dlg.Controls.Find("txtNewPwd", true)[0].Text = dlg.Controls.Find("txtConfirm", true)[0].Text = "song456";
                Assert.Equal(new string[] { "原口令错误。" }, Answering(() => Call(dlg, "btnOK_Click", dlg, EventArgs.Empty)));
                Assert.Equal("tang123", dlg.NewPassWord);
            }
            string pwd = bll.ReadStoreList().Tables["Store_List"].Select("StoreId='" + bank + "'")[0]["passwords"].ToString();
            Assert.Equal("tang123", pwd);
            using (DlgEntryPwd entry = new DlgEntryPwd(pwd))
            {
                entry.Show();
                entry.Controls.Find("txtPwd", true)[0].Text = "TANG123";
                Assert.Equal(new string[] { "口令错误，请重新输入。" }, Answering(() => Call(entry, "btnOK_Click", entry, EventArgs.Empty)));
                entry.Controls.Find("txtPwd", true)[0].Text = "tang123";
                Call(entry, "btnOK_Click", entry, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, entry.DialogResult);
            }
        }

        [Fact]
        public void BankIsRenamed()
        {
            string bank = NewBank();
            Assert.True(bll.Rename(bank, "唐诗题库"));
            Assert.False(bll.Rename("no" + bank, "唐诗题库"));
            Assert.Equal("唐诗题库", Sql.Scalar("select StoreName from Store_List where StoreId=@s", "@s", bank));
        }

        [Fact]
        public void BankFileIsBackedUpAndRestored()
        {
            string bank = NewBank(), file = FileOf(bank);
            bll.AddQuestion(bank, Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白"));
            string backup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".bak");
            Assert.Equal("OK", bll.BackupStore(bank, file, backup));
            bll.AddQuestion(bank, Question("3", "苏轼是宋代词人。", "对"));
            Assert.Equal("2", Count(bank, "Store_Questions"));

            Assert.Equal("OK", bll.Restore(bank, backup, file));
            File.Delete(backup);
            Assert.Equal("“床前明月光”的作者是谁？", Questions(bank).Rows.Cast<DataRow>().Single()["Descript"]);
        }

        [Fact]
        public void DetachedBankFileIsAttachedAsANewBank()
        {
            string bank = NewBank(), file = FileOf(bank);
            bll.AddQuestion(bank, Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白"));
            Assert.False(bll.IsInUsed(bank));
            Assert.Equal("OK", bll.AbruptStore(bank));
            Assert.Equal("", Sql.Scalar("select StoreName from Store_List where StoreId=@s", "@s", bank));
            // 服务器与本测试在同一台机器上，分离后留下的题库文件就是要附加的本地文件
            string local = file.Replace('\\', '/');
            Assert.True(File.Exists(local));

            Assert.True(bll.IsValidateStoreFile(local));
            // 不是题库的文件（服务器应答 BAD:）不能附加
            string other = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            File.WriteAllText(other, "考号,姓名");
            Assert.False(bll.IsValidateStoreFile(other));
            File.Delete(other);
            string attached = bll.AttachStore("唐诗回归" + bank, local);
            Assert.Equal("唐诗回归" + bank, Sql.Scalar("select StoreName from Store_List where StoreId=@s", "@s", attached));
            Assert.True(File.Exists(Path.Combine(server.ServerDir, "data", "store_" + attached + ".db")));
            Assert.Equal("1", Count(attached, "Store_Questions"));
        }

        [Fact]
        public void BankUsedByAPaperModeIsNotDeleted()
        {
            string bank = NewBank(), file = FileOf(bank);
            string mode = Func.ShortGuid();
            RemoteUniDac.ExecCommand("insert into Mode_List(ModeId,ModeName,StoreId) values(@m,'模板',@s)",
                new SerialParameter[] { new SerialParameter("@m", mode), new SerialParameter("@s", bank) });
            Assert.Equal("题库已被试卷模板引用，不允许删除。", bll.DelStore(bank, file));

            RemoteUniDac.ExecCommand("delete from Mode_List where ModeId=@m", new SerialParameter[] { new SerialParameter("@m", mode) });
            Assert.Equal("OK", bll.DelStore(bank, file));
            Assert.False(File.Exists(file.Replace('\\', '/')));
            Assert.Equal("", Sql.Scalar("select StoreName from Store_List where StoreId=@s", "@s", bank));
        }

        [Fact]
        public void WholeBankIsCopiedIntoAnother()
        {
            string source = NewBank(), target = NewBank();
            bll.AddQuestion(source, Question("1", "“床前明月光”的作者是谁？", "B", "杜甫", "李白"));
            bll.AddQuestion(source, Question("3", "苏轼是宋代词人。", "对"));
            bll.AddQuestion(target, Question("3", "李白是唐代诗人。", "对"));
            Assert.Equal("OK", bll.CopyStore(source, target));
            Assert.Equal("3", Count(target, "Store_Questions"));
            Assert.Equal("2", Count(source, "Store_Questions"));
        }

        [Fact]
        public void EachAccessDataRowBecomesItsOwnStep()
        {
            using (Form form = new Form())
            {
                ucOprate uc = new ucOprate();
                uc.showQuestionDescript += delegate { };
                form.Controls.Add(uc);
                form.Show();
                // 同 LoadConfigXml，只是布局文件在测试程序旁（LoadConfigXml 读测试宿主旁的）
                OprateStepBll steps = new OprateStepBll(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpratQuestionDynPanle.xml"));
                uc.GetType().GetField("stepBll", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(uc, steps);
                uc.cmbOprateList.DisplayMember = "TextField";
                uc.cmbOprateList.ValueMember = "ValueField";
                uc.cmbOprateList.DataSource = steps.getOprateKownPoint();
                uc.cmbOprateList.SelectedValue = "5";
                Lorririx.NetExam.UC.AccessPanel.AccessStep4 rows = Field<Lorririx.NetExam.UC.AccessPanel.AccessStep4>(uc, "sa4");
                DataTable data = new DataTable();
                data.Columns.Add("name");
                data.Rows.Add("李白");
                data.Rows.Add("苏轼");
                rows.TblData = data;
                uc.AccessStepAdd("53", rows);
                Assert.Equal(new string[] { "name=李白,", "name=苏轼," }, uc.QuesEntiy.OprateStepCollection.Select(s => s.Para1).ToArray());
            }
        }
    }
}
