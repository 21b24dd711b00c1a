/*
 * Shows a graded answer paper, either one paper passed in directly or a series taken from a result
 * list, and in list mode lets a marker score fill-in and short-answer questions. ShowRow loads the
 * paper for the current record through ResultLogic, and the paper viewer raises a selection event
 * that QuestionSelectChanged turns into selectedNode and an enabled score box. Marking writes the
 * score into that node, saves the whole paper to the server and has ResultLogic recompute the
 * result. The changed flag then makes closing return OK. The id and timestamp fields describe the
 * paper on screen and are reused by the save.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Lorririx.API.Common;
using Lorririx.API.UI;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 试卷查看器：显示考生已评分的答卷（标准答案、考生答案、得分）。
    /// 按成绩列表逐份浏览时可人工评分（填空题、简答题），评分即存回服务器的答卷与成绩；有改动时以 OK 关闭
    /// </summary>
    public class DlgResultViewer : Form
    {
        private DataView dv;             //成绩列表视图
        private int rowIndex;            //当前显示的记录在 dv 中的位置
        private string examName = "";
        /// <summary>
        /// Set only by the list constructor; the single-paper constructor leaves it false.
        /// </summary>
        private bool allowJudge;
        /// <summary>
        /// Null when the record has no submission or its download failed, and QuestionSelectChanged
        /// then refuses to judge.
        /// </summary>
        private XmlDocument paper;       //当前显示的答卷
        private string examId = "";
        private string studentId = "";
        /// <summary>
        /// Empty in single-paper mode and for unsubmitted records; part of the save key and of the
        /// result lookup.
        /// </summary>
        private string judgeDate = "";
        /// <summary>
        /// Points into paper, so setting its Result attribute edits the loaded document itself;
        /// SelectNone resets it whenever the paper or the selection changes.
        /// </summary>
        private XmlNode selectedNode;    //选中的可人工评分试题
        private bool changed;            //是否保存过评分

        private ToolStrip toolStrip1;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel lblInfo;
        private Panel pnlJudge;
        private Label lblQues;
        private NumericUpDown numScore;
        private Button btnMark;
        private UcPaperViewer ucPaperViewer1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 按成绩列表浏览答卷，从第 row 条记录开始
        /// </summary>
        /// <param name="dv">成绩列表视图（含 StudentId、Name、ExamId、JudgeDate 列）</param>
        /// <param name="row">开始显示的记录位置</param>
        /// <param name="examName">考试名称</param>
        /// <param name="allowJudge">是否允许人工评分</param>
        public DlgResultViewer(DataView dv, int row, string examName, bool allowJudge)
        {
            InitializeComponent();
            this.dv = dv;
            this.examName = examName;
            this.allowJudge = allowJudge;
            this.pnlJudge.Visible = allowJudge;
            // Subscribed only in this constructor, so question clicks are handled only in list
            // mode.
            this.ucPaperViewer1.onQustionSelecttionChanged += new UcPaperViewer.QustionSelecttionChangedHander(QuestionSelectChanged);
            // 首份答卷下载失败时异常交给调用者处理
            ShowRow(row);
        }

        /// <summary>
        /// 只显示一份答卷（不能翻页和评分），窗口标题由调用者设置
        /// </summary>
        /// <param name="paper">考生答卷</param>
        public DlgResultViewer(XmlDocument paper)
        {
            InitializeComponent();
            // Neither navigation nor marking is available in this mode, and the question selection
            // event is not subscribed.
            this.toolStrip1.Visible = false;
            this.pnlJudge.Visible = false;
            this.paper = paper;
            // Both ids come from the paper's root attributes and feed the material folder path in
            // ShowPaper; judgeDate stays empty.
            this.examId = paper.DocumentElement.Attributes["ExamId"].Value.Trim();
            this.studentId = paper.DocumentElement.Attributes["ExamneeId"].Value.Trim();
            ShowPaper("考号：" + studentId);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblInfo = new System.Windows.Forms.ToolStripLabel();
            this.pnlJudge = new System.Windows.Forms.Panel();
            this.lblQues = new System.Windows.Forms.Label();
            this.numScore = new System.Windows.Forms.NumericUpDown();
            this.btnMark = new System.Windows.Forms.Button();
            this.ucPaperViewer1 = new Lorririx.API.UI.UcPaperViewer();
            this.toolStrip1.SuspendLayout();
            this.pnlJudge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrev,
            this.btnNext,
            this.toolStripSeparator1,
            this.lblInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(760, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnPrev
            // 
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Text = "上一份";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = "下一份";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            // 
            // pnlJudge
            // 
            this.pnlJudge.Controls.Add(this.lblQues);
            this.pnlJudge.Controls.Add(this.numScore);
            this.pnlJudge.Controls.Add(this.btnMark);
            this.pnlJudge.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlJudge.Location = new System.Drawing.Point(0, 516);
            this.pnlJudge.Name = "pnlJudge";
            this.pnlJudge.Size = new System.Drawing.Size(760, 40);
            this.pnlJudge.TabIndex = 2;
            // 
            // lblQues
            // 
            this.lblQues.Location = new System.Drawing.Point(10, 13);
            this.lblQues.Name = "lblQues";
            this.lblQues.Size = new System.Drawing.Size(500, 16);
            this.lblQues.Text = "人工评分：请在试卷中点选填空题或简答题。";
            // 
            // numScore
            // 
            this.numScore.DecimalPlaces = 2;
            this.numScore.Enabled = false;
            this.numScore.Location = new System.Drawing.Point(520, 10);
            this.numScore.Name = "numScore";
            this.numScore.Size = new System.Drawing.Size(80, 21);
            this.numScore.TabIndex = 0;
            // 
            // btnMark
            // 
            this.btnMark.Enabled = false;
            this.btnMark.Location = new System.Drawing.Point(610, 9);
            this.btnMark.Name = "btnMark";
            this.btnMark.Size = new System.Drawing.Size(75, 23);
            this.btnMark.TabIndex = 1;
            this.btnMark.Text = "评分";
            this.btnMark.Click += new System.EventHandler(this.btnMark_Click);
            // 
            // ucPaperViewer1
            // 
            this.ucPaperViewer1.AutoScroll = true;
            this.ucPaperViewer1.BackColor = System.Drawing.SystemColors.Info;
            this.ucPaperViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPaperViewer1.Location = new System.Drawing.Point(0, 25);
            this.ucPaperViewer1.Name = "ucPaperViewer1";
            this.ucPaperViewer1.Size = new System.Drawing.Size(760, 491);
            this.ucPaperViewer1.TabIndex = 1;
            // 
            // DlgResultViewer
            // 
            this.ClientSize = new System.Drawing.Size(760, 556);
            this.Controls.Add(this.ucPaperViewer1);
            this.Controls.Add(this.pnlJudge);
            this.Controls.Add(this.toolStrip1);
            this.MinimizeBox = false;
            this.Name = "DlgResultViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "试卷查看器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgResultViewer_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlJudge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numScore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 显示 dv 中第 row 条记录的答卷；未交卷（JudgeDate 为空或“(缺交)”）时只清空试卷
        private void ShowRow(int row)
        {
            // rowIndex and the ids are updated before the download, so when it throws, MoveTo
            // still leaves the dialog on the new record with its buttons set for it.
            rowIndex = row;
            DataRow dr = dv[row].Row;
            studentId = dr["StudentId"].ToString().Trim();
            examId = dr["ExamId"].ToString().Trim();
            judgeDate = dr["JudgeDate"].ToString().Trim().Replace("(缺交)", "");
            string name = dr["Name"].ToString().Trim();

            this.Text = "试卷查看器 - " + examName + " 【" + name + "】 的答卷";
            lblInfo.Text = "考号：" + studentId + "    姓名：" + name + "    时间戳：" + judgeDate
                + "    （第 " + (row + 1).ToString() + " / " + dv.Count.ToString() + " 份）";
            // For 5 records, record 0 disables previous and record 4 disables next.
            btnPrev.Enabled = row > 0;
            btnNext.Enabled = row < dv.Count - 1;
            // Drops the selection before the paper is replaced, because selectedNode belongs to
            // the old document.
            SelectNone();

            // Cleared before the download so a failure cannot leave the previous student's paper
            // open for marking.
            paper = null;
            ucPaperViewer1.Clear();
            if (judgeDate == "")
            {
                ucPaperViewer1.PaperTitle = "该生当前尚未交卷！";
                return;
            }
            paper = ResultLogic.getPaperDocument(studentId, examId, judgeDate);
            ShowPaper(name + " 的答卷");
        }

        private void ShowPaper(string title)
        {
            // 考生素材文档在服务端的答卷文件夹 ExamPage\考试\考号\ 下
            ucPaperViewer1.PaperPath = Application.StartupPath + @"\ExamPage\" + examId + @"\" + studentId + @"\";
            ucPaperViewer1.ShowPaperByXml(paper);
            ucPaperViewer1.PaperTitle = title;
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            MoveTo(rowIndex - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveTo(rowIndex + 1);
        }

        private void MoveTo(int row)
        {
            try
            {
                ShowRow(row);
            }
            catch
            {
                // Also clears a paper that downloaded but failed while being shown, since ShowRow
                // had already assigned it.
                paper = null;
                ucPaperViewer1.Clear();
                MessageBox.Show("答卷文件下载失败！");
            }
        }

        private void SelectNone()
        {
            selectedNode = null;
            numScore.Enabled = btnMark.Enabled = false;
            lblQues.Text = "人工评分：请在试卷中点选填空题或简答题。";
        }

        // 选中试题：sender 为试题标签，Name 为试题ID，Tag 为题型。只有填空题（4）和简答题（6）可人工评分
        private void QuestionSelectChanged(object sender)
        {
            Control lbl = (Control)sender;
            // A missing Tag becomes an empty type, which falls into the not-judgeable branch
            // below.
            string quesType = lbl.Tag == null ? "" : lbl.Tag.ToString();
            // Reset first so a refused selection also clears any earlier one.
            SelectNone();
            if (!allowJudge || paper == null)
                return;
            if (quesType != "4" && quesType != "6")
            {
                lblQues.Text = "人工评分：" + Func.GetQuestionTypeName(quesType) + "已由系统自动评分，只有填空题和简答题可人工评分。";
                return;
            }
            // The label's Name is matched against the QuesId attribute of a Subject child of the
            // root element.
            selectedNode = paper.DocumentElement.SelectSingleNode("Subject[@QuesId='" + lbl.Name + "']");
            if (selectedNode == null)
                return;
            decimal score = Func.ConvertToDecimal(selectedNode.Attributes["Score"].Value);
            decimal result = Func.ConvertToDecimal(selectedNode.Attributes["Result"].Value);
            // Maximum is set before Value because NumericUpDown rejects a value above its maximum;
            // the clamp keeps the stored result in range, so with full marks 5 a stored 7 shows 5
            // and -1 shows 0.
            numScore.Maximum = score;
            numScore.Value = Math.Max(0, Math.Min(result, score));
            lblQues.Text = "人工评分：第 " + selectedNode.Attributes["OrderNo"].Value.Trim() + " 题（"
                + Func.GetQuestionTypeName(quesType) + "，满分 " + score.ToString("0.##") + " 分），得分：";
            numScore.Enabled = btnMark.Enabled = true;
        }

        // 评分：写入答卷的 Result，存回服务器的答卷文件，并按答卷重算该次成绩
        private void btnMark_Click(object sender, EventArgs e)
        {
            if (selectedNode == null)
                return;
            // The score goes into the in-memory paper with two decimals before saving, so it stays
            // changed on screen even if the save below throws.
            selectedNode.Attributes["Result"].Value = numScore.Value.ToString("f2");
            ucPaperViewer1.RefreshQuestion(selectedNode.Attributes["QuesId"].Value, selectedNode);
            try
            {
                // The key joins exam and student with a backslash and adds the timestamp after a
                // colon; SaveJudgeResults then receives the same in-memory paper.
                SocketClient.CallRemoteSavePaper(examId + "\\" + studentId + ":" + judgeDate, paper);
                // Only a positive return marks the dialog as changed; zero means no result row
                // matched.
                if (ResultLogic.SaveJudgeResults(paper, studentId, examId, judgeDate) > 0)
                {
                    changed = true;
                    lblQues.Text = "评分已保存：第 " + selectedNode.Attributes["OrderNo"].Value.Trim() + " 题得 "
                        + numScore.Value.ToString("0.##") + " 分。";
                }
                else
                {
                    MessageBox.Show("没有找到该次考试的成绩记录，成绩未更新。");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "评分保存失败");
            }
        }

        // 保存过评分时以 OK 关闭，调用者据此重新加载成绩
        private void DlgResultViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without a saved mark the result is left alone, so closing with the window box gives
            // Cancel.
            if (changed)
                this.DialogResult = DialogResult.OK;
        }
    }
}
