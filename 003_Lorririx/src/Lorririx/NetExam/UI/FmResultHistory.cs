/*
 * Shows archived exam results. Building the form fills the exam combo box from ResultLogic's
 * history list, and each change of selection reloads that exam's results into the DataView dv that
 * the grid displays. dv is shared state for the rest of the form: search filters it, delete
 * removes rows from it and calls ResultLogic.Del, and the viewer and Word export read rows from it
 * by grid row index. The buttons that need results start disabled and are enabled only while dv
 * holds rows.
 */
namespace Lorririx.NetExam.UI
{
    using Lorririx.NetExam.BLL;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class FmResultHistory : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Holds the selected exam's value, or "" when nothing is selected; the analysis form is
        /// opened with it.
        /// </summary>
        private string ExamId = "";

        public FmResultHistory()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because the combo box must already exist. Binding its
            // data source can select the first exam and so raise SelectedIndexChanged, which loads
            // that exam's results.
            this.LoadExamList();
        }

        private void cmbExamList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null when the list has no row, so the id falls back to "".
            this.ExamId = (this.cmbExamList.ComboBox.SelectedValue == null) ? "" : this.cmbExamList.ComboBox.SelectedValue.ToString().Trim();
            this.cmbExamList.ToolTipText = this.cmbExamList.Text;
            this.LoadResult(this.ExamId);
            // Requires at least one row in dv; for example, an exam with zero results leaves
            // delete, viewer, analysis and Word export disabled.
            this.tBtnDel.Enabled = this.tBtnOpenPaper.Enabled = this.tBtnJudge.Enabled = this.btnExportWord.Enabled = ((this.dv != null) && (this.dv.Count > 0));
        }

        private void cmbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter applies the same filter as the search button. dv is null until a result load
            // succeeds, and then nothing happens.
            if ((e.KeyChar == '\r') && (this.dv != null))
            {
                if (this.cmbSearch.Text == "")
                {
                    this.dv.RowFilter = "";
                }
                else
                {
                    // Single quotes are doubled so that text such as a'b stays inside the filter
                    // literal. A row matches when the text occurs anywhere in StudentId or in
                    // Name.
                    this.dv.RowFilter = "StudentId like  '%" + this.cmbSearch.Text.Replace("'", "''") + "%' or Name like '%" + this.cmbSearch.Text.Replace("'", "''") + "%'";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FmResultHistory));
            this.toolStrip1 = new MenuStrip();
            this.toolStripLabel2 = new ToolStripLabel();
            this.cmbExamList = new ToolStripComboBox();
            this.tBtnJudge = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tBtnOpenPaper = new ToolStripButton();
            this.btnExportWord = new ToolStripButton();
            this.tBtnDel = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tBtnExport = new ToolStripButton();
            this.tBtnPrint = new ToolStripButton();
            this.btnSearch = new ToolStripButton();
            this.cmbSearch = new ToolStripComboBox();
            this.dgvResult = new DataGridView();
            this.ColStudentId = new DataGridViewTextBoxColumn();
            this.ColName = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.ColTotal = new DataGridViewTextBoxColumn();
            this.ColLevel = new DataGridViewTextBoxColumn();
            this.ColSingle = new DataGridViewTextBoxColumn();
            this.ColMulti = new DataGridViewTextBoxColumn();
            this.ColJudge = new DataGridViewTextBoxColumn();
            this.ColBlank = new DataGridViewTextBoxColumn();
            this.ColOpration = new DataGridViewTextBoxColumn();
            this.colApply = new DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize) this.dgvResult).BeginInit();
            base.SuspendLayout();
            this.toolStrip1.BackColor = Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripLabel2, this.cmbExamList, this.tBtnJudge, this.toolStripSeparator1, this.tBtnOpenPaper, this.btnExportWord, this.tBtnDel, this.toolStripSeparator4, this.tBtnExport, this.tBtnPrint, this.btnSearch, this.cmbSearch });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new Padding(4, 0, 4, 0);
            this.toolStrip1.ShowItemToolTips = true;
            this.toolStrip1.Size = new Size(0x330, 0x29);
            this.toolStrip1.TabIndex = 0x2d;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(0x20, 0x26);
            this.toolStripLabel2.Text = "考试";
            this.cmbExamList.AutoSize = false;
            this.cmbExamList.BackColor = SystemColors.Window;
            this.cmbExamList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExamList.FlatStyle = FlatStyle.System;
            this.cmbExamList.Name = "cmbExamList";
            this.cmbExamList.Size = new Size(200, 0x19);
            this.cmbExamList.SelectedIndexChanged += new EventHandler(this.cmbExamList_SelectedIndexChanged);
            this.tBtnJudge.Enabled = false;
            this.tBtnJudge.Image = (Image) manager.GetObject("tBtnJudge.Image");
            this.tBtnJudge.ImageTransparentColor = Color.Magenta;
            this.tBtnJudge.Margin = new Padding(2);
            this.tBtnJudge.Name = "tBtnJudge";
            this.tBtnJudge.Size = new Size(60, 0x25);
            this.tBtnJudge.Text = "调阅试卷";
            this.tBtnJudge.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnJudge.Click += new EventHandler(this.tBtnJudge_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 0x29);
            this.tBtnOpenPaper.Enabled = false;
            this.tBtnOpenPaper.Image = (Image) manager.GetObject("tBtnOpenPaper.Image");
            this.tBtnOpenPaper.ImageTransparentColor = Color.Magenta;
            this.tBtnOpenPaper.Margin = new Padding(2);
            this.tBtnOpenPaper.Name = "tBtnOpenPaper";
            this.tBtnOpenPaper.Size = new Size(60, 0x25);
            this.tBtnOpenPaper.Text = "出错分析";
            this.tBtnOpenPaper.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnOpenPaper.Click += new EventHandler(this.tBtnOpenPaper_Click);
            this.btnExportWord.Enabled = false;
            this.btnExportWord.Image = (Image) manager.GetObject("btnExportWord.Image");
            this.btnExportWord.ImageTransparentColor = Color.Magenta;
            this.btnExportWord.Margin = new Padding(2);
            this.btnExportWord.Name = "btnExportWord";
            this.btnExportWord.Size = new Size(60, 0x25);
            this.btnExportWord.Text = "导出试卷";
            this.btnExportWord.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnExportWord.ToolTipText = "批量导出试卷到Word";
            this.btnExportWord.Click += new EventHandler(this.btnExportWord_Click);
            this.tBtnDel.Enabled = false;
            this.tBtnDel.Image = (Image) manager.GetObject("tBtnDel.Image");
            this.tBtnDel.ImageTransparentColor = Color.Magenta;
            this.tBtnDel.Margin = new Padding(2);
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new Size(0x34, 0x25);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.Click += new EventHandler(this.tBtnDel_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 0x29);
            this.tBtnExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tBtnExport.Image = (Image) manager.GetObject("tBtnExport.Image");
            this.tBtnExport.ImageTransparentColor = Color.Magenta;
            this.tBtnExport.Margin = new Padding(2);
            this.tBtnExport.Name = "tBtnExport";
            this.tBtnExport.Size = new Size(0x17, 0x25);
            this.tBtnExport.Text = "导出到Excel";
            this.tBtnExport.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnExport.ToolTipText = "导出到Excel";
            this.tBtnExport.Click += new EventHandler(this.tBtnOutport_Click);
            this.tBtnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tBtnPrint.Image = (Image) manager.GetObject("tBtnPrint.Image");
            this.tBtnPrint.ImageTransparentColor = Color.Magenta;
            this.tBtnPrint.Margin = new Padding(2);
            this.tBtnPrint.Name = "tBtnPrint";
            this.tBtnPrint.Size = new Size(0x17, 0x25);
            this.tBtnPrint.Text = "直接打印";
            this.tBtnPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tBtnPrint.Click += new EventHandler(this.tBtnPrint_Click);
            this.btnSearch.Alignment = ToolStripItemAlignment.Right;
            this.btnSearch.Image = (Image) manager.GetObject("btnSearch.Image");
            this.btnSearch.ImageTransparentColor = Color.Magenta;
            this.btnSearch.Margin = new Padding(2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(0x17, 0x25);
            this.btnSearch.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSearch.ToolTipText = "筛选";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.cmbSearch.Alignment = ToolStripItemAlignment.Right;
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new Size(0x79, 0x29);
            this.cmbSearch.KeyPress += new KeyPressEventHandler(this.cmbSearch_KeyPress);
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = Color.White;
            this.dgvResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Columns.AddRange(new DataGridViewColumn[] { this.ColStudentId, this.ColName, this.Column1, this.ColTotal, this.ColLevel, this.ColSingle, this.ColMulti, this.ColJudge, this.ColBlank, this.ColOpration, this.colApply });
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.Location = new Point(0, 0x29);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowTemplate.Height = 0x17;
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new Size(0x330, 0x20f);
            this.dgvResult.TabIndex = 0x2e;
            this.ColStudentId.DataPropertyName = "StudentId";
            this.ColStudentId.HeaderText = "考号";
            this.ColStudentId.Name = "ColStudentId";
            this.ColStudentId.ReadOnly = true;
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "姓名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.Column1.DataPropertyName = "JudgeDate";
            this.Column1.HeaderText = "时间戳";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 140;
            this.ColTotal.DataPropertyName = "TotalScore";
            this.ColTotal.HeaderText = "总分";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 60;
            this.ColLevel.DataPropertyName = "Level";
            this.ColLevel.HeaderText = "等级";
            this.ColLevel.Name = "ColLevel";
            this.ColLevel.ReadOnly = true;
            this.ColLevel.Visible = false;
            this.ColLevel.Width = 50;
            this.ColSingle.DataPropertyName = "Single";
            this.ColSingle.HeaderText = "单选题";
            this.ColSingle.Name = "ColSingle";
            this.ColSingle.ReadOnly = true;
            this.ColSingle.Width = 70;
            this.ColMulti.DataPropertyName = "Multi";
            this.ColMulti.HeaderText = "多选题";
            this.ColMulti.Name = "ColMulti";
            this.ColMulti.ReadOnly = true;
            this.ColMulti.Width = 70;
            this.ColJudge.DataPropertyName = "Judge";
            this.ColJudge.HeaderText = "判断题";
            this.ColJudge.Name = "ColJudge";
            this.ColJudge.ReadOnly = true;
            this.ColJudge.Width = 70;
            this.ColBlank.DataPropertyName = "Calking";
            this.ColBlank.HeaderText = "填空题";
            this.ColBlank.Name = "ColBlank";
            this.ColBlank.ReadOnly = true;
            this.ColBlank.Width = 70;
            this.ColOpration.DataPropertyName = "Oprate";
            this.ColOpration.HeaderText = "操作题";
            this.ColOpration.Name = "ColOpration";
            this.ColOpration.ReadOnly = true;
            this.ColOpration.Visible = false;
            this.ColOpration.Width = 70;
            this.colApply.DataPropertyName = "Apply";
            this.colApply.HeaderText = "简答题";
            this.colApply.Name = "colApply";
            this.colApply.ReadOnly = true;
            this.colApply.Width = 70;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x330, 0x238);
            base.Controls.Add(this.dgvResult);
            base.Controls.Add(this.toolStrip1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FmResultHistory";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "历史成绩档案（当考试被删除，依然可在此查询到该考试的成绩）";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize) this.dgvResult).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The display and value members are set before the data source, so the combo box shows
        /// ExamName and SelectedValue returns ExamId. On an exception the message is shown and the
        /// list stays empty.
        /// </summary>
        private void LoadExamList()
        {
            try
            {
                DataSet examList = ResultLogic.getHistoryExamList();
                if ((examList != null) && (examList.Tables.Count > 0))
                {
                    this.cmbExamList.ComboBox.DisplayMember = "ExamName";
                    this.cmbExamList.ComboBox.ValueMember = "ExamId";
                    this.cmbExamList.ComboBox.DataSource = examList.Tables[0];
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "数据加载发生异常");
            }
        }

        private void LoadResult(string examId)
        {
            try
            {
                this.dsResult = ResultLogic.getHistoryResult(examId);
                if ((this.dsResult != null) && (this.dsResult.Tables.Count > 0))
                {
                    // An empty filter shows every row. The sort puts each student's attempts
                    // together with the newest JudgeDate first. CurrentRows leaves out rows marked
                    // deleted, so rows removed later drop out of the view.
                    this.dv = new DataView(this.dsResult.Tables[0], "", "StudentId,JudgeDate desc", DataViewRowState.CurrentRows);
                    this.dgvResult.AutoGenerateColumns = false;
                    // With auto-generation off, only the designer columns appear, and each is
                    // bound through its DataPropertyName.
                    this.dgvResult.DataSource = this.dv;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "数据加载发生异常");
            }
        }

        /// <summary>
        /// Runs only after the user confirms. It deletes every selected row, or the current row
        /// when none is selected. Each row is removed in storage by its ID and then marked deleted
        /// in the table, which takes it out of dv.
        /// </summary>
        private void tBtnDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("成绩删除后不可恢复！您确定要删除选定的成绩吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (this.dgvResult.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in this.dgvResult.SelectedRows)
                    {
                        ResultLogic.Del(this.dv[row.Index].Row["ID"].ToString().Trim());
                        this.dv[row.Index].Row.Delete();
                    }
                }
                else if (this.dgvResult.CurrentRow != null)
                {
                    ResultLogic.Del(this.dv[this.dgvResult.CurrentRow.Index].Row["ID"].ToString().Trim());
                    this.dv[this.dgvResult.CurrentRow.Index].Row.Delete();
                }
            }
        }

        private void tBtnJudge_Click(object sender, EventArgs e)
        {
            if ((this.dv != null) && (this.dv.Count > 0))
            {
                try
                {
                    // A negative index is clamped to 0 so the viewer opens on the first row.
                    int currentRowIndex = this.dgvResult.CurrentRow.Index;
                    if (currentRowIndex < 0)
                    {
                        currentRowIndex = 0;
                    }
                    // The viewer receives the whole view and the start index, so it can show this
                    // row within the current filter and sort. The exam name comes from the combo
                    // box text.
                    new DlgResultViewer(this.dv, currentRowIndex, this.cmbExamList.Text, false).ShowDialog();
                }
                catch
                {
                    // Any failure in opening the viewer is reported with this one fixed message.
                    MessageBox.Show("答卷文件下载失败！");
                }
            }
        }

        private void tBtnOpenPaper_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the exam id from the most recent selection.
                new FmResultAnalys(this.ExamId).ShowDialog();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "异常信息");
            }
        }

        /// <summary>
        /// The export dialog receives the grid itself, so it works on what the grid shows under the
        /// current filter.
        /// </summary>
        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            new Lorririx.API.Common.DlgOutport(this.dgvResult, "考试成绩清单").ShowDialog();
        }

        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            Lorririx.API.Common.DataGridViewPrinter.Print_DataGridView(this.dgvResult);
        }

        /// <summary>
        /// Same filter rule as pressing Enter in the search box.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (this.dv == null)
            {
                return;
            }
            if (this.cmbSearch.Text == "")
            {
                this.dv.RowFilter = "";
            }
            else
            {
                this.dv.RowFilter = "StudentId like  '%" + this.cmbSearch.Text.Replace("'", "''") + "%' or Name like '%" + this.cmbSearch.Text.Replace("'", "''") + "%'";
            }
        }

        /// <summary>
        /// Exports only selected rows. A row is skipped when its JudgeDate is empty after the
        /// "(缺交)" marker is removed; for example, a JudgeDate of "(缺交)" alone becomes "" and no
        /// file is written for it.
        /// </summary>
        private void btnExportWord_Click(object sender, EventArgs e)
        {
            if (this.dgvResult.SelectedRows.Count > 0)
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (DataGridViewRow row in this.dgvResult.SelectedRows)
                    {
                        if (this.dv[row.Index].Row["JudgeDate"].ToString().Trim().Replace("(缺交)", "") != string.Empty)
                        {
                            string studentId = this.dv[row.Index].Row["StudentId"].ToString().Trim();
                            string studentName = this.dv[row.Index].Row["Name"].ToString().Trim();
                            string examId = this.dv[row.Index].Row["ExamId"].ToString().Trim();
                            // The raw JudgeDate is used for the paper lookup. Only the copy in the
                            // file name has invalid file-name characters replaced, so a:b/c
                            // becomes a-b-c.
                            string examDate = this.dv[row.Index].Row["JudgeDate"].ToString().Trim();
                            // The file name is built from the exam text shown in the combo box,
                            // the student's name and the attempt's JudgeDate.
                            string saveXmlPath = dialog.SelectedPath + @"\" + this.cmbExamList.Text + "(" + studentName + ")_" + string.Join("-", examDate.Split(System.IO.Path.GetInvalidFileNameChars())) + "的答卷.doc";
                            string score = this.dv[row.Index].Row["TotalScore"].ToString().Trim();
                            Lorririx.API.Common.PaperToWord.ExportPaperToWordByXml(ResultLogic.getPaperDocument(studentId, examId, examDate), saveXmlPath, this.cmbExamList.Text, studentName, score);
                        }
                    }
                    // Asked once after all rows are processed, and opens the chosen folder in
                    // Explorer.
                    if (MessageBox.Show("导出完毕。是否打开文件夹？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Process.Start("explorer.exe", dialog.SelectedPath);
                    }
                }
            }
            else
            {
                // Nothing is selected, so the message points the user to Ctrl+A to select every
                // row.
                MessageBox.Show("请选中要导出的记录，如果要选中全部记录，可以按Ctrl+A", "提示");
            }
        }

        /// <summary>
        /// The view bound to the grid, null until the first successful load. Grid row indexes are
        /// used directly as indexes into it, which holds because the grid is bound to this view.
        /// </summary>
        private DataView dv;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn colApply;
        private DataGridViewTextBoxColumn ColBlank;
        private DataGridViewTextBoxColumn ColJudge;
        private DataGridViewTextBoxColumn ColLevel;
        private DataGridViewTextBoxColumn ColMulti;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColOpration;
        private DataGridViewTextBoxColumn ColSingle;
        private DataGridViewTextBoxColumn ColStudentId;
        private DataGridViewTextBoxColumn ColTotal;
        private ToolStripComboBox cmbExamList;
        private ToolStripComboBox cmbSearch;
        private ToolStripButton btnExportWord;
        private ToolStripButton btnSearch;
        private DataGridView dgvResult;
        /// <summary>
        /// The last loaded DataSet; its first table backs dv.
        /// </summary>
        private DataSet dsResult;
        private MenuStrip toolStrip1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tBtnDel;
        private ToolStripButton tBtnExport;
        private ToolStripButton tBtnJudge;
        private ToolStripButton tBtnOpenPaper;
        private ToolStripButton tBtnPrint;
    }
}
