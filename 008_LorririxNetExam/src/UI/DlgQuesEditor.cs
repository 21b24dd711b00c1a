/*
 * Drives a question editor dialog for one question bank, with one constructor for adding questions
 * and one for editing an existing question. The question-type combo box decides which answer panel
 * sits in row 1 of tblPnlAnswerEditor. BindQuestion copies a QuestionEntity into the controls, and
 * btnSave_Click rebuilds a fresh entity from them before calling store.AddQuestion or
 * store.UpdateQuestion. QuestionId and the arrBlank/idx paging buffer are shared state across
 * these methods. The dialog tells its owner about saves and navigation only through the doRefresh,
 * doMovePrev and doMoveNext events.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Lorririx.NetExam.BLL;
using Lorririx.API;
using Lorririx.API.Common;
using Lorririx.API.UI;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 单机客户端运行平台的题库试题编辑器界面类
    /// </summary>
    public partial class DlgQuesEditor : Form
    {
        /// <summary>
        /// 试题修改保存之后，事件处理器
        /// </summary>
        /// <param name="entity"></param>
        public delegate void QuestionRefreshHandler(QuestionEntity entity);
        /// <summary>
        /// 试题修改保存之后，刷新试题显示的事件。
        /// </summary>
        public event QuestionRefreshHandler doRefresh;

        /// <summary>
        /// “下一题”按钮被按下之后，刷新试题显示
        /// </summary>
        public delegate void MoveNextHandler();
        /// <summary>
        /// 显示下一题
        /// </summary>
        public event MoveNextHandler doMoveNext;

        /// <summary>
        /// “上一题”按钮被按下之后，刷新试题显示
        /// </summary>
        public delegate void MovePrevHandler();
        /// <summary>
        /// 显示上一个试题
        /// </summary>
        public event MovePrevHandler doMovePrev;

        /// <summary>
        /// 试题库数据访问类
        /// </summary>
        QuestionStoreBll store;
        /// <summary>
        /// 当前试题实体类
        /// </summary>
        QuestionEntity question;

        /// <summary>
        /// StoreId picks the question bank for every store call; QuestionId stays "" for a new
        /// question, and btnSave_Click uses that to choose between add and update.
        /// </summary>
        private string StoreId = "";
        private string QuestionId = "";
        /// <summary>
        /// Buffer for up to 60 fill-in-the-blank answers, shown six at a time; idx is the index of
        /// the first blank on the current page (0, 6, … 54).
        /// </summary>
        private string[] arrBlank = new string[60];
        private int idx=0;
        /// <summary>
        /// Set after any successful add, so closing the form reports DialogResult.OK to the caller.
        /// </summary>
        private bool IsAdded=false;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgQuesEditor()
        {
            // With this constructor store stays unassigned, so BindKownPoint and saving depend on
            // the other constructors.
            InitializeComponent();
        }


        /// <summary>
        /// 新建试题用的构造函数。
        /// </summary>
        /// <param name="_StoreId">试题库编号</param>
        /// <param name="strQuesType">试题类型</param>
        public DlgQuesEditor(string _StoreId, string strQuesType)
        {
            InitializeComponent();
            this.StoreId = _StoreId;
            store = new QuestionStoreBll();
            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";
            // Each type item exposes TextField for display and ValueField for the type code that
            // the switch statements below compare ("1" to "7").
            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();
            BindKownPoint();

            // The operation control pushes its generated stem text into the editor through this
            // event, and editor text changes refresh the character count and auto time.
            ucOprate1.showQuestionDescript += new Lorririx.API.UI.ucOprate.ShowQuestionDescripptHandler(ucOprate1_showQuestionDescript);
            ucEditor1.TextChanged += new ucEditor.TextChangedHandle(ucEditor1_TextChanged);

            // Previous/next navigation only makes sense when editing existing questions, so it is
            // hidden in add mode.
            this.btnPrev.Visible = this.btnNext.Visible = false; 
            // Changing SelectedValue raises cmbQuesType_SelectedIndexChanged, which swaps in the
            // answer panel for the preset type.
            if (strQuesType != string.Empty) cmbQuesType.ComboBox.SelectedValue = strQuesType;
        }

        /// <summary>
        /// 试题编辑用的构造函数。
        /// </summary>
        /// <param name="_StoreId">试题库编号</param>
        /// <param name="entity">试题实体类</param>
        public DlgQuesEditor(string _StoreId, QuestionEntity entity)
        {
            InitializeComponent();
            this.StoreId = _StoreId;
            store = new QuestionStoreBll();
            cmbQuesType.ComboBox.DisplayMember = "TextField";
            cmbQuesType.ComboBox.ValueMember = "ValueField";
            cmbQuesType.ComboBox.DataSource = store.getQuestionTypeList();

            ucOprate1.showQuestionDescript += new Lorririx.API.UI.ucOprate.ShowQuestionDescripptHandler(ucOprate1_showQuestionDescript);
            ucEditor1.TextChanged += new ucEditor.TextChangedHandle(ucEditor1_TextChanged);

            BindKownPoint();

            // The type is fixed while editing, so the answer panel chosen for the entity cannot be
            // swapped away.
            cmbQuesType.Enabled = false;
            BindQuestion(entity);
        }


        /// <summary>
        /// 向界面绘制试题。
        /// </summary>
        /// <param name="entity">试题实体类</param>
        public void BindQuestion(QuestionEntity entity)
        {
            try
            {
                // Clears the text boxes, check boxes, blank buffer and operation control left over
                // from the previously shown question.
                ResetUI();
                QuestionId = entity.questionID;
                // Selecting the type must come before filling the editor, because the type-change
                // handler clears ucEditor1.Text; in the reverse order the stem would be wiped.
                if(entity.questionType!=string.Empty)  cmbQuesType.ComboBox.SelectedValue = entity.questionType;
                // Stored content that begins with an RTF header is loaded with formatting;
                // otherwise the plain-text description is shown.
                if (entity.questionContent.StartsWith("{\\rtf"))
                {
                    ucEditor1.Rtf = entity.questionContent;
                }
                else
                {
                    ucEditor1.Text = entity.questionDescript;
                }

                txtMetrialFile.Text = entity.imageFile;
                txtAnalytic.Text = entity.Analytic;

                this.cmbKownPoint.ComboBox.SelectedValue = entity.knowPoint;
                SetEasyLevelToUI(entity.easyLevel);

                // Upper-casing lets stored answers such as "b" or "ac" match the option letters.
                string answer = entity.answer.ToUpper();

                switch (entity.questionType)
                {
                    case "1":   //单选题
                        txtSingleOption1.Text = entity.optionA;
                        txtSingleOption2.Text = entity.optionB;
                        txtSingleOption3.Text = entity.optionC;
                        txtSingleOption4.Text = entity.optionD;
                        txtSingleOption5.Text = entity.optionE;
                        txtSingleOption6.Text = entity.optionF;

                        // Exactly one radio button matches the single letter; for example, answer
                        // "C" checks only rdbSingleC.
                        rdbSingleA.Checked = answer == "A";
                        rdbSingleB.Checked = answer == "B";
                        rdbSingleC.Checked = answer == "C";
                        rdbSingleD.Checked = answer == "D";
                        rdbSingleE.Checked = answer == "E";
                        rdbSingleF.Checked = answer == "F";
                        break;
                    case "2":   //多选题
                        txtMultiOption1.Text = entity.optionA;
                        txtMultiOption2.Text = entity.optionB;
                        txtMultiOption3.Text = entity.optionC;
                        txtMultiOption4.Text = entity.optionD;
                        txtMultiOption5.Text = entity.optionE;
                        txtMultiOption6.Text = entity.optionF;

                        // Each letter is tested separately, so answer "ACD" checks A, C and D and
                        // leaves B, E and F unchecked.
                        rdbMultiAnswerA.Checked = answer.IndexOf('A') > -1;
                        rdbMultiAnswerB.Checked = answer.IndexOf('B') > -1;
                        rdbMultiAnswerC.Checked = answer.IndexOf('C') > -1;
                        rdbMultiAnswerD.Checked = answer.IndexOf('D') > -1;
                        rdbMultiAnswerE.Checked = answer.IndexOf('E') > -1;
                        rdbMultiAnswerF.Checked = answer.IndexOf('F') > -1;
                        break;
                    case "3":   //判断题
                        // Both "对" and "1" count as true; any other value, including empty,
                        // selects the false button.
                        if (answer == "对" || answer == "1")
                        {
                            this.rdbJudgeAnswerYes.Checked = true;
                        }
                        else
                        {
                            this.rdbJudgeAnswerNo.Checked = true;
                        }
                        break;
                    case "4":   //填空题
                        // Blanks are stored pipe-separated; for example, "x|y|z" fills
                        // arrBlank[0..2] and leaves the rest "" as set by ResetUI. More than 60
                        // parts overrun the buffer, and the exception is swallowed by the catch
                        // below.
                        string[] buff = entity.answer.Split('|');
                        for (int i = 0; i < buff.Length; i++)
                        {
                            arrBlank[i] = buff[i];
                        }
                        txtBlankAnswer1.Text = arrBlank[0];
                        txtBlankAnswer2.Text = arrBlank[1];
                        txtBlankAnswer3.Text = arrBlank[2];
                        txtBlankAnswer4.Text = arrBlank[3];
                        txtBlankAnswer5.Text = arrBlank[4];
                        txtBlankAnswer6.Text = arrBlank[5];

                        // For blank questions, optionA holds the answer-order flag ("1" means
                        // order matters).
                        chkAnswerOrderOption.Checked = (entity.optionA == "1");
                        break;
                    case "5": //操作题
                        ucOprate1.BindQuestion(entity);
                        break;
                    case "6":
                        txtApply.Text = entity.answer;
                        break;
                    case "7":
                        // For keyboard-input questions, optionA holds the time limit in seconds;
                        // the catch below swallows a value outside the control's 0–10000 range.
                        numInputTime.Value = Func.ConvertToDecimal(entity.optionA);
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }


        private void BindKownPoint()
        {
            // Knowledge points come back as a table with code column DM and name column MC.
            DataTable dt = store.ReadStoreKownPoint(this.StoreId);
            DataRow dr = dt.NewRow();
            // A placeholder row with empty code is inserted first, so questions with no knowledge
            // point ("" value) still have a matching item, and it is the default selection.
            dr["DM"] = "";
            dr["MC"] = "(无)";
            dt.Rows.InsertAt(dr, 0);
            // AcceptChanges marks the inserted row as unchanged, so the table carries no pending
            // edits while bound.
            dt.AcceptChanges();

            this.cmbKownPoint.ComboBox.DisplayMember = "MC";
            this.cmbKownPoint.ComboBox.ValueMember = "DM";
            this.cmbKownPoint.ComboBox.DataSource = dt;
        }

        private void cmbQuesType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblFillNotice.Visible = chkAnswerOrderOption.Visible = false;

            // Whatever panel currently occupies row 1 is detached before the new type's panel is
            // added to the same cell.
            tblPnlAnswerEditor.Controls.Remove(tblPnlAnswerEditor.GetControlFromPosition(0, 1));
            lblImageFile.Visible = true;
            lblAnwerTitle.Text = "选项及答案";
            ucEditor1.Enabled = true;
            // Changing type always clears the stem; BindQuestion depends on this order and refills
            // the editor afterwards.
            ucEditor1.Text="";
            // SelectedValue is the ValueField type code bound in the constructors.
            string qType = cmbQuesType.ComboBox.SelectedValue.ToString();
            if (qType == "1")   //单选题
            {
                tblPnlAnswerEditor.Controls.Add(pnlSingleAnswer, 0, 1);
                pnlSingleAnswer.Dock = DockStyle.Fill;
            }
            else if (qType == "2")  //多选题
            {
                tblPnlAnswerEditor.Controls.Add(pnlMultiAnswer, 0, 1);
                pnlMultiAnswer.Dock = DockStyle.Fill;
            }
            else if (qType == "3")  //判断题
            {
                tblPnlAnswerEditor.Controls.Add(pnlJudgeAnswer, 0, 1);
                pnlJudgeAnswer.Dock = DockStyle.Fill;
            }
            else if (qType == "4") //填空题
            {
                tblPnlAnswerEditor.Controls.Add(pnlBlankAnswer, 0, 1);
                lblFillNotice.Visible=chkAnswerOrderOption.Visible = true;
                pnlBlankAnswer.Dock = DockStyle.Fill;
            }
            else if (qType == "5")  //应用题
            {
                tblPnlAnswerEditor.Controls.Add(pnlOprate, 0, 1);
                pnlOprate.Dock = DockStyle.Fill;
                // For operation questions the stem is generated from the operation steps and
                // delivered through showQuestionDescript, so the editor is disabled.
                ucOprate1.LoadConfigXml();
                lblAnwerTitle.Text = "操作要求： (题干不可编辑，根据操作要求自动生成)";
                ucEditor1.Enabled = false;
            }
            else if (qType == "6")      //缩略题库试题
            {
                tblPnlAnswerEditor.Controls.Add(pnlApply, 0, 1);
                pnlApply.Dock = DockStyle.Fill;
            }
            else if (qType == "7")  //键盘输入题库试题。
            {
                // Any code other than "1" to "7" leaves row 1 empty after the removal above.
                tblPnlAnswerEditor.Controls.Add(pnlInput, 0, 1);
                pnlInput.Dock = DockStyle.Fill;
            }

        }

        private void ResetUI()
        {
            // Does not reset the type combo box, so the same answer panel stays in place for the
            // next question.
            this.ucEditor1.Clear();
            this.txtMetrialFile.Clear();
            txtApply.Clear();
            // Only text boxes and check boxes are reset here; radio buttons keep their state.
            ResetContainer(pnlBlankAnswer);
            ResetContainer(pnlMultiAnswer);
            ResetContainer(pnlSingleAnswer);
            ucOprate1.InitialOprateUI();

            // Clearing the whole 60-entry buffer and returning to page 0 keeps answers from a
            // previous question out of the next blank answer.
            for (int i = 0; i < arrBlank.Length; i++)
                arrBlank[i] = "";
            idx = 0;
            // Redraws labels 1–6 and empties the six blank text boxes from the cleared buffer.
            showBlankText();
        }

        /// <summary>
        /// RadioButton does not derive from CheckBox in Windows Forms, so only multi-choice check
        /// boxes and text boxes are reset; labels, buttons and radio buttons are skipped.
        /// </summary>
        private void ResetContainer(Panel pnl)
        {
            foreach (Control ctrl in pnl.Controls)
            {
                if (ctrl is TextBox) ctrl.Text = "";
                else if (ctrl is CheckBox) ((CheckBox)ctrl).Checked = false;
            }
        }


        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A question is saved only when the stem has non-whitespace text; otherwise the
                // user is prompted instead.
                if (ucEditor1.Text.Trim() != string.Empty)
                {
                    bool rst = false;
                    // A new entity is built on each save, so only fields set for the current type
                    // carry values.
                    question = new QuestionEntity();
                    question.questionType = cmbQuesType.ComboBox.SelectedValue.ToString();
                    question.questionDescript = ucEditor1.Text;
                    question.questionContent = ucEditor1.Rtf;
                    question.imageFile = txtMetrialFile.Text;
                    question.easyLevel = this.GetEasyLevel();
                    question.knowPoint = getKownPoint();
                    question.Analytic = txtAnalytic.Text;//答案解析

                    switch (question.questionType)
                    {
                        case "1":       //单选题
                            question.optionA = txtSingleOption1.Text; ;
                            question.optionB = txtSingleOption2.Text;
                            question.optionC = txtSingleOption3.Text;
                            question.optionD = txtSingleOption4.Text;
                            question.optionE = txtSingleOption5.Text;
                            question.optionF = txtSingleOption6.Text;
                            // The first checked button in A–F order wins; with the designer
                            // default rdbSingleA checked, the answer is normally never empty.
                            if (rdbSingleA.Checked) question.answer = "A";
                            else if (rdbSingleB.Checked) question.answer = "B";
                            else if (rdbSingleC.Checked) question.answer = "C";
                            else if (rdbSingleD.Checked) question.answer = "D";
                            else if (rdbSingleE.Checked) question.answer = "E";
                            else if (rdbSingleF.Checked) question.answer = "F";
                            break;

                        case "2":          //多选题    
                            question.optionA = txtMultiOption1.Text; ;
                            question.optionB = txtMultiOption2.Text;
                            question.optionC = txtMultiOption3.Text;
                            question.optionD = txtMultiOption4.Text;
                            question.optionE = txtMultiOption5.Text;
                            question.optionF = txtMultiOption6.Text;
                            // Letters are appended in A–F order, so checking A and C gives "AC"; A
                            // assigns rather than appends because it is always the first letter.
                            if (rdbMultiAnswerA.Checked) question.answer = "A";
                            if (rdbMultiAnswerB.Checked) question.answer += "B";
                            if (rdbMultiAnswerC.Checked) question.answer += "C";
                            if (rdbMultiAnswerD.Checked) question.answer += "D";
                            if (rdbMultiAnswerE.Checked) question.answer += "E";
                            if (rdbMultiAnswerF.Checked) question.answer += "F";
                            break;

                        case "3":          //判断题
                            if (rdbJudgeAnswerYes.Checked) question.answer = "对";
                            else question.answer = "错";
                            break;

                        case "4":         //填空题
                            string sbAns = "";
                            //首先将界面显示的6个答案保存到数组中
                            pushBlankValueToBuffer();

                            // Blanks are collected up to the first empty entry; for example,
                            // "a","b","","d" saves as "a|b", and anything after the gap is
                            // dropped.
                            foreach (string buff in this.arrBlank)
                            {
                                if (buff != string.Empty)
                                    sbAns = sbAns + buff + "|";
                                else
                                    break;
                            }
                            // The trailing separator is trimmed before the answer is passed to
                            // Func.ToDBC.
                            question.answer = Func.ToDBC(sbAns.TrimEnd('|'));
                            //答案是否有顺序要求
                            if (this.chkAnswerOrderOption.Checked)
                                question.optionA = "1";
                            else
                                question.optionA = "0";
                            
                            break;
                        case "6"://缩略题库
                            question.answer = Func.ToDBC(txtApply.Text);
                            break;
                        case "5":       //应用题
                            // Operation questions take optionA and the step collection from the
                            // entity held by ucOprate1.
                            question.optionA = ucOprate1.QuesEntiy.optionA;
                            question.OprateStepCollection = ucOprate1.QuesEntiy.OprateStepCollection;
                            break;
                        case "7":
                            // The time limit is stored as a decimal string in optionA, which
                            // BindQuestion reads back with Func.ConvertToDecimal.
                            question.optionA = this.numInputTime.Value.ToString();
                            break;
                        default: break;
                    }

                    // An empty QuestionId means add mode; the id is never set here after an add,
                    // so each later save adds another question.
                    if (QuestionId == "")
                    {
                        rst = store.AddQuestion(this.StoreId, question);
                        if (rst)
                        {
                            doRefresh(question);
                            IsAdded = true;
                            // After a successful add the form is cleared for the next question,
                            // keeping the current type panel.
                            ResetUI();
                        }
                    }
                    else
                    {
                        // The id from BindQuestion is copied in so the update targets the existing
                        // record.
                        question.questionID = QuestionId;
                        rst = store.UpdateQuestion(this.StoreId, question);
                        if (rst)
                        {
                            doRefresh(question);
                            MessageBox.Show("保存成功。");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请填写题干文字说明。");
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or saving is shown as a message, and the form is left
                // as it was.
                MessageBox.Show(ex.Message);
            }
        }

        private string getKownPoint()
        {
            // Null SelectedValue (nothing selected) maps to "", the same code as the placeholder
            // row.
            if (this.cmbKownPoint.ComboBox.SelectedValue != null)
                return this.cmbKownPoint.ComboBox.SelectedValue.ToString();
            else
                return "";
        }

        private string GetEasyLevel()
        {
            // The level is stored as the item index: "0", "1" or "2" for the three designer items,
            // or "" when none is selected.
            if (this.cmbEasyLevel.SelectedIndex >= 0)
                return this.cmbEasyLevel.SelectedIndex.ToString();
            else
                return "";
        }

        private void SetEasyLevelToUI(string levelCode)
        {
            // The reverse of GetEasyLevel: the stored index code is converted back to a selection.
            this.cmbEasyLevel.SelectedIndex = Func.ConvertToInt32(levelCode);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Page 0 is the first page, so there is nothing above it.
            if (idx > 0)
            {
                pushBlankValueToBuffer();
                // For example, idx 12 becomes 6 and the labels show blanks 7–12.
                idx -= 6;
                showBlankText();
            }
        }

        private void btnBlankDown_Click(object sender, EventArgs e)
        {
            // Pages start at 0, 6, … 54; from 48 the next page is 54 (blanks 55–60), and 54 fails
            // the check, so the buffer end at 59 is never passed.
            if (idx < 53)
            {
                pushBlankValueToBuffer();
                idx += 6;
                showBlankText();
            }
        }

        private void pushBlankValueToBuffer()
        {
            // Writes the six visible boxes into the current page's buffer slots; it must run
            // before idx changes.
            arrBlank[idx] = txtBlankAnswer1.Text;
            arrBlank[idx + 1] = txtBlankAnswer2.Text;
            arrBlank[idx + 2] = txtBlankAnswer3.Text;
            arrBlank[idx + 3] = txtBlankAnswer4.Text;
            arrBlank[idx + 4] = txtBlankAnswer5.Text;
            arrBlank[idx + 5] = txtBlankAnswer6.Text;
        }

        private void showBlankText()
        {
            // Labels show 1-based blank numbers, so idx 6 labels the boxes 7 to 12.
            lblBlank1.Text = "第" + (idx + 1).ToString() + "空";
            lblBlank2.Text = "第" + (idx + 2).ToString() + "空";
            lblBlank3.Text = "第" + (idx + 3).ToString() + "空";
            lblBlank4.Text = "第" + (idx + 4).ToString() + "空";
            lblBlank5.Text = "第" + (idx + 5).ToString() + "空";
            lblBlank6.Text = "第" + (idx + 6).ToString() + "空";
            this.txtBlankAnswer1.Text = arrBlank[idx];
            this.txtBlankAnswer2.Text = arrBlank[idx + 1];
            this.txtBlankAnswer3.Text = arrBlank[idx + 2];
            this.txtBlankAnswer4.Text = arrBlank[idx + 3];
            this.txtBlankAnswer5.Text = arrBlank[idx + 4];
            this.txtBlankAnswer6.Text = arrBlank[idx + 5];
        }

        private void rtxtQuestionText_TextChanged(object sender, EventArgs e)
        {
            this.btnSave.Enabled = this.ucEditor1.Text.Trim() != "";
        }

        /// <summary>
        /// IsAdded ensures the caller sees OK after at least one successful add, however the dialog
        /// is closed.
        /// </summary>
        private void DlgQuesEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsAdded)
                this.DialogResult = DialogResult.OK;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog newDialog = new OpenFileDialog();
            // Set filter options and filter index.
            newDialog.Filter = "所有文件|*.*|word文档(*.doc)|*.doc;*.rtf|excel文档(*.xls)|*.xls|音频文件(*.wma,*.wav,*.mp3)|*.wma;*.wav;*.mp3|视频文件（*.wmv,*.avi,*.mp3,*.mp4）|*.wmv;*.avi;*.mp3;mp4";

            // Call the ShowDialog method to show the dialog box.
            if (newDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the path is stored on the question; the open button is enabled once a file
                // is chosen.
                this.txtMetrialFile.Text = newDialog.FileName;
                this.btnOpen.Enabled = true;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Nothing happens for a missing path; otherwise the file opens with its associated
            // application, and launch errors are reported.
            if (System.IO.File.Exists(txtMetrialFile.Text))
            {
                try
                {
                    System.Diagnostics.Process.Start(txtMetrialFile.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "打开失败");
                }
            }
        }

        private void btnSetKownPoint_Click(object sender, EventArgs e)
        {
            DlgKownPointSet dlg = new DlgKownPointSet(this.StoreId);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The knowledge-point list is rebound only when the settings dialog returns OK.
                BindKownPoint();
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // The dialog only raises the event; the owner decides which question to show, for
            // example through BindQuestion.
            doMovePrev();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            doMoveNext();
        }

        private void ucOprate1_showQuestionDescript()
        {
            // Copies the stem generated by the operation control into the editor, which is
            // disabled for that type.
            this.ucEditor1.Text = this.ucOprate1.QuesEntiy.questionDescript;
        }

        private void ucEditor1_TextChanged(object sender, EventArgs e)
        {
            lblChrCount.Text = "共 " + ucEditor1.Text.Length.ToString () + " 字";
            // Recomputes the auto time limit whenever the stem changes; the sender value is not
            // used by the handler.
            chkAutoGen_CheckedChanged((object)1, new EventArgs());
        }

        private void chkAutoGen_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkAutoGen.Checked)
                {
                    // The limit scales with stem length; for 100 characters, easy gives 150,
                    // medium 100 and hard 66 seconds.
                    int len = ucEditor1.Text.Length;
                    // No selection (index -1) is treated as easy.
                    if (cmbEasyLevel.ComboBox.SelectedIndex <= 0)     //为易
                    {
                        // Results above the control's 10000 maximum throw, and the empty catch
                        // leaves the previous value; for example, 7000 characters at easy would
                        // give 10500.
                        numInputTime.Value = (int)(len * 1.5);
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 1) //为中
                    {
                        numInputTime.Value = len;
                    }
                    else if (cmbEasyLevel.ComboBox.SelectedIndex == 2)  //为难
                    {
                        numInputTime.Value = (int)(len / 1.5);
                    }
                }
            }
            catch
            { }
        }
    }
}

#pragma warning restore 1591
