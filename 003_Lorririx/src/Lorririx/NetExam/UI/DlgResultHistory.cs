/*
 * Lists one candidate's results for one exam in JudgeDate order and opens any of them in
 * DlgResultViewer. The constructor loads them through ResultLogic into dv, which the grid is bound
 * to and which is handed to the viewer with a row index. A load failure leaves dv null and viewing
 * disabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 一名考生在一次考试中的历次成绩（按时间先后），可调阅每次的答卷。窗口标题由调用者设置
    /// </summary>
    public class DlgResultHistory : Form
    {
        /// <summary>
        /// A grid row index is a position in this view, which is what the viewer receives.
        /// </summary>
        private DataView dv;
        private string examName = "";

        private Label lblInfo;
        private DataGridView dgvResult;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColTotal;
        private DataGridViewTextBoxColumn ColLevel;
        private DataGridViewTextBoxColumn ColSingle;
        private DataGridViewTextBoxColumn ColMulti;
        private DataGridViewTextBoxColumn ColJudge;
        private DataGridViewTextBoxColumn ColBlank;
        private DataGridViewTextBoxColumn ColApply;
        private Panel pnlButton;
        private Button btnView;
        private Button btnClose;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="examId">考试ID</param>
        /// <param name="studentId">考号</param>
        public DlgResultHistory(string examId, string studentId)
        {
            InitializeComponent();
            try
            {
                DataSet ds = ResultLogic.getStudentResult(examId, studentId);
                // Empty filter, ascending JudgeDate sort, current rows only.
                dv = new DataView(ds.Tables[0], "", "JudgeDate", DataViewRowState.CurrentRows);
                dgvResult.AutoGenerateColumns = false;
                dgvResult.DataSource = dv;
                // The exam name comes from the first row; with no rows it stays empty.
                if (dv.Count > 0)
                    examName = dv[0].Row["ExamName"].ToString().Trim();
                lblInfo.Text = "考试：" + examName + "    考号：" + studentId + "    共 " + dv.Count.ToString() + " 次成绩";
                btnView.Enabled = dv.Count > 0;
            }
            catch (Exception ex)
            {
                btnView.Enabled = false;
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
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
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSingle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJudge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColApply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnView = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblInfo.Size = new System.Drawing.Size(700, 26);
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDate,
            this.ColTotal,
            this.ColLevel,
            this.ColSingle,
            this.ColMulti,
            this.ColJudge,
            this.ColBlank,
            this.ColApply});
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(0, 26);
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(700, 280);
            this.dgvResult.TabIndex = 0;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            // 
            // ColDate
            // 
            this.ColDate.DataPropertyName = "JudgeDate";
            this.ColDate.HeaderText = "时间戳";
            this.ColDate.Name = "ColDate";
            this.ColDate.Width = 140;
            // 
            // ColTotal
            // 
            this.ColTotal.DataPropertyName = "TotalScore";
            this.ColTotal.HeaderText = "总分";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.Width = 60;
            // 
            // ColLevel
            // 
            this.ColLevel.DataPropertyName = "Level";
            this.ColLevel.HeaderText = "等级";
            this.ColLevel.Name = "ColLevel";
            this.ColLevel.Width = 60;
            // 
            // ColSingle
            // 
            this.ColSingle.DataPropertyName = "Single";
            this.ColSingle.HeaderText = "单选题";
            this.ColSingle.Name = "ColSingle";
            this.ColSingle.Width = 70;
            // 
            // ColMulti
            // 
            this.ColMulti.DataPropertyName = "Multi";
            this.ColMulti.HeaderText = "多选题";
            this.ColMulti.Name = "ColMulti";
            this.ColMulti.Width = 70;
            // 
            // ColJudge
            // 
            this.ColJudge.DataPropertyName = "Judge";
            this.ColJudge.HeaderText = "判断题";
            this.ColJudge.Name = "ColJudge";
            this.ColJudge.Width = 70;
            // 
            // ColBlank
            // 
            this.ColBlank.DataPropertyName = "Calking";
            this.ColBlank.HeaderText = "填空题";
            this.ColBlank.Name = "ColBlank";
            this.ColBlank.Width = 70;
            // 
            // ColApply
            // 
            this.ColApply.DataPropertyName = "Apply";
            this.ColApply.HeaderText = "简答题";
            this.ColApply.Name = "ColApply";
            this.ColApply.Width = 70;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnView);
            this.pnlButton.Controls.Add(this.btnClose);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 306);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(700, 40);
            this.pnlButton.TabIndex = 1;
            // 
            // btnView
            // 
            this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnView.Location = new System.Drawing.Point(526, 9);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "调阅试卷";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(611, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            // 
            // DlgResultHistory
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 346);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.lblInfo);
            this.MinimizeBox = false;
            this.Name = "DlgResultHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "成绩档案查看器";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which opens nothing.
            if (e.RowIndex >= 0)
                btnView_Click(sender, e);
        }

        // 调阅选中的一次答卷（只读），可在历次答卷间翻页
        private void btnView_Click(object sender, EventArgs e)
        {
            if (dv == null || dv.Count == 0)
                return;
            // With no current row the first record is opened.
            int row = dgvResult.CurrentRow == null ? 0 : dgvResult.CurrentRow.Index;
            if (row < 0) row = 0;
            try
            {
                // Any exception from building or showing the viewer ends in the same
                // download-failure message.
                new DlgResultViewer(dv, row, examName, false).ShowDialog();
            }
            catch
            {
                MessageBox.Show("答卷文件下载失败！");
            }
        }
    }
}
