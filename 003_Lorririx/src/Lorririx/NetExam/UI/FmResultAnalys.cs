/*
 * Builds a per-question error report for one exam from a DataSet that ResultLogic returns with two
 * tables. The constructor adds a readable type name and plain-text question text to the question
 * table, then shows it through a view sorted by error rate, highest first. The answer table is
 * shown through a second view whose row filter is rewritten on each question selection, so the
 * lower grid lists only rows for the selected question id, or none.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 出错分析：一次考试中每道试题的作答人数、出错次数和出错率（出错率高的在前），
    /// 选中试题时下方列出答错考生的答案
    /// </summary>
    public class FmResultAnalys : Form
    {
        private DataSet dsResult;        //试题统计（Rslt_Questions）与错误答案（Stdnt_BaseInfo）
        private DataView dvQuestion;
        private DataView dvAnswer;

        private Label lblInfo;
        private DataGridView dgvQuestion;
        private DataGridViewTextBoxColumn ColType;
        private DataGridViewTextBoxColumn ColDescript;
        private DataGridViewTextBoxColumn ColKey;
        private DataGridViewTextBoxColumn ColShutTimes;
        private DataGridViewTextBoxColumn ColErrTimes;
        private DataGridViewTextBoxColumn ColErrPer;
        private Splitter splitter1;
        private DataGridView dgvAnswer;
        private DataGridViewTextBoxColumn ColStudentId;
        private DataGridViewTextBoxColumn ColAnswer;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数：读取考试的答题记录（读取失败时抛出异常，由调用者提示）
        /// </summary>
        /// <param name="examId">考试ID</param>
        public FmResultAnalys(string examId)
        {
            InitializeComponent();

            dsResult = ResultLogic.getResultQuestion(examId);
            DataTable tblQuestion = dsResult.Tables["Rslt_Questions"];
            // Added locally for display; the type column binds to it instead of the raw quesType
            // code.
            tblQuestion.Columns.Add("QuesTypeName", typeof(string));
            foreach (DataRow dr in tblQuestion.Rows)
            {
                dr["QuesTypeName"] = Func.GetQuestionTypeName(dr["quesType"].ToString().Trim());
                // Question text is stored as RTF and is overwritten with plain text so the grid
                // cell is readable.
                dr["Descript"] = Func.RtfToText(dr["Descript"].ToString()).Trim();
            }
            // Marks these display edits as unchanged, so the table carries no pending changes from
            // them.
            tblQuestion.AcceptChanges();

            dvQuestion = new DataView(tblQuestion, "", "ErrPer desc", DataViewRowState.CurrentRows);
            // The filter 1 = 0 matches no row, so the answer grid starts empty until a question is
            // chosen.
            dvAnswer = new DataView(dsResult.Tables["Stdnt_BaseInfo"], "1 = 0", "StudentId", DataViewRowState.CurrentRows);
            dgvQuestion.AutoGenerateColumns = false;
            dgvAnswer.AutoGenerateColumns = false;
            dgvQuestion.DataSource = dvQuestion;
            dgvAnswer.DataSource = dvAnswer;
            lblInfo.Text = "共 " + dvQuestion.Count.ToString() + " 道试题有答题记录。选中试题，下方列出答错考生的答案。";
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.dgvQuestion = new System.Windows.Forms.DataGridView();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColShutTimes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErrTimes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColErrPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dgvAnswer = new System.Windows.Forms.DataGridView();
            this.ColStudentId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblInfo.Size = new System.Drawing.Size(800, 24);
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvQuestion
            // 
            this.dgvQuestion.AllowUserToAddRows = false;
            this.dgvQuestion.AllowUserToDeleteRows = false;
            this.dgvQuestion.BackgroundColor = System.Drawing.Color.White;
            this.dgvQuestion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColType,
            this.ColDescript,
            this.ColKey,
            this.ColShutTimes,
            this.ColErrTimes,
            this.ColErrPer});
            this.dgvQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestion.Location = new System.Drawing.Point(0, 24);
            this.dgvQuestion.MultiSelect = false;
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.ReadOnly = true;
            this.dgvQuestion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestion.Size = new System.Drawing.Size(800, 322);
            this.dgvQuestion.TabIndex = 0;
            this.dgvQuestion.SelectionChanged += new System.EventHandler(this.dgvQuestion_SelectionChanged);
            // 
            // ColType
            // 
            this.ColType.DataPropertyName = "QuesTypeName";
            this.ColType.HeaderText = "题型";
            this.ColType.Name = "ColType";
            this.ColType.Width = 70;
            // 
            // ColDescript
            // 
            this.ColDescript.DataPropertyName = "Descript";
            this.ColDescript.HeaderText = "题目";
            this.ColDescript.Name = "ColDescript";
            this.ColDescript.Width = 330;
            // 
            // ColKey
            // 
            this.ColKey.DataPropertyName = "QuesKey";
            this.ColKey.HeaderText = "标准答案";
            this.ColKey.Name = "ColKey";
            this.ColKey.Width = 120;
            // 
            // ColShutTimes
            // 
            this.ColShutTimes.DataPropertyName = "shutTimes";
            this.ColShutTimes.HeaderText = "作答人数";
            this.ColShutTimes.Name = "ColShutTimes";
            this.ColShutTimes.Width = 70;
            // 
            // ColErrTimes
            // 
            this.ColErrTimes.DataPropertyName = "ErrTimes";
            this.ColErrTimes.HeaderText = "出错次数";
            this.ColErrTimes.Name = "ColErrTimes";
            this.ColErrTimes.Width = 70;
            // 
            // ColErrPer
            // 
            this.ColErrPer.DataPropertyName = "ErrPer";
            this.ColErrPer.DefaultCellStyle.Format = "f2";
            this.ColErrPer.HeaderText = "出错率(%)";
            this.ColErrPer.Name = "ColErrPer";
            this.ColErrPer.Width = 80;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 346);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(800, 4);
            this.splitter1.TabStop = false;
            // 
            // dgvAnswer
            // 
            this.dgvAnswer.AllowUserToAddRows = false;
            this.dgvAnswer.AllowUserToDeleteRows = false;
            this.dgvAnswer.BackgroundColor = System.Drawing.Color.White;
            this.dgvAnswer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStudentId,
            this.ColAnswer});
            this.dgvAnswer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvAnswer.Location = new System.Drawing.Point(0, 350);
            this.dgvAnswer.Name = "dgvAnswer";
            this.dgvAnswer.ReadOnly = true;
            this.dgvAnswer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAnswer.Size = new System.Drawing.Size(800, 160);
            this.dgvAnswer.TabIndex = 1;
            // 
            // ColStudentId
            // 
            this.ColStudentId.DataPropertyName = "StudentId";
            this.ColStudentId.HeaderText = "考号";
            this.ColStudentId.Name = "ColStudentId";
            this.ColStudentId.Width = 120;
            // 
            // ColAnswer
            // 
            this.ColAnswer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColAnswer.DataPropertyName = "Answer";
            this.ColAnswer.HeaderText = "考生答案";
            this.ColAnswer.Name = "ColAnswer";
            // 
            // FmResultAnalys
            // 
            this.ClientSize = new System.Drawing.Size(800, 510);
            this.Controls.Add(this.dgvQuestion);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.dgvAnswer);
            this.Controls.Add(this.lblInfo);
            this.MinimizeBox = false;
            this.Name = "FmResultAnalys";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "出错分析";
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAnswer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // 选中试题时列出答错该题的考生答案
        private void dgvQuestion_SelectionChanged(object sender, EventArgs e)
        {
            // Ignores selection events raised while the answer view has not been created yet.
            if (dvAnswer == null)
                return;
            // With no valid current row the answer list is emptied instead of staying on the
            // previous question.
            if (dgvQuestion.CurrentRow == null || dgvQuestion.CurrentRow.Index < 0 || dgvQuestion.CurrentRow.Index >= dvQuestion.Count)
            {
                dvAnswer.RowFilter = "1 = 0";
                return;
            }
            // The grid row index indexes dvQuestion, the view the grid is bound to, so it follows
            // the error-rate order.
            string quesId = dvQuestion[dgvQuestion.CurrentRow.Index].Row["QuesId"].ToString().Trim();
            // Single quotes are doubled, so an id such as a'b becomes 'a''b' and stays one string
            // literal in the filter expression.
            dvAnswer.RowFilter = "QuesId = '" + quesId.Replace("'", "''") + "'";
        }
    }
}
