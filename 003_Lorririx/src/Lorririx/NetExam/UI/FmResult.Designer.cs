namespace Lorririx.NetExam.UI
{
    partial class FmResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmResult));
            this.toolStrip1 = new System.Windows.Forms.MenuStrip();
            this.tbbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReJudge = new System.Windows.Forms.ToolStripButton();
            this.tBtnJudge = new System.Windows.Forms.ToolStripButton();
            this.btnExportWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnOpenPaper = new System.Windows.Forms.ToolStripButton();
            this.tBtnHistory = new System.Windows.Forms.ToolStripButton();
            this.tBtnLevelTrans = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnUpReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnExport = new System.Windows.Forms.ToolStripButton();
            this.tBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.cmbSearch = new System.Windows.Forms.ToolStripComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.ColStudentId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSingle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJudge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOpration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colApply = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlStatistics = new System.Windows.Forms.Panel();
            this.pnlChart = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.tvExamList = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.pnlStatistics.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbRefresh,
            this.toolStripSeparator3,
            this.btnReJudge,
            this.tBtnJudge,
            this.btnExportWord,
            this.toolStripSeparator1,
            this.tBtnOpenPaper,
            this.tBtnHistory,
            this.tBtnLevelTrans,
            this.toolStripSeparator4,
            this.tBtnUpReport,
            this.toolStripSeparator2,
            this.tBtnExport,
            this.tBtnPrint,
            this.btnSearch,
            this.cmbSearch});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStrip1.ShowItemToolTips = true;
            this.toolStrip1.Size = new System.Drawing.Size(855, 41);
            this.toolStrip1.TabIndex = 44;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbbRefresh
            // 
            this.tbbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbbRefresh.Image")));
            this.tbbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRefresh.Name = "tbbRefresh";
            this.tbbRefresh.Size = new System.Drawing.Size(23, 38);
            this.tbbRefresh.ToolTipText = "刷新";
            this.tbbRefresh.Click += new System.EventHandler(this.tbbRefresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // btnReJudge
            // 
            this.btnReJudge.Enabled = false;
            this.btnReJudge.Image = ((System.Drawing.Image)(resources.GetObject("btnReJudge.Image")));
            this.btnReJudge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReJudge.Margin = new System.Windows.Forms.Padding(2);
            this.btnReJudge.Name = "btnReJudge";
            this.btnReJudge.Size = new System.Drawing.Size(60, 37);
            this.btnReJudge.Text = "自动判卷";
            this.btnReJudge.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReJudge.Click += new System.EventHandler(this.btnReJudge_Click);
            // 
            // tBtnJudge
            // 
            this.tBtnJudge.Enabled = false;
            this.tBtnJudge.Image = ((System.Drawing.Image)(resources.GetObject("tBtnJudge.Image")));
            this.tBtnJudge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnJudge.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnJudge.Name = "tBtnJudge";
            this.tBtnJudge.Size = new System.Drawing.Size(60, 37);
            this.tBtnJudge.Text = "人工阅卷";
            this.tBtnJudge.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnJudge.Click += new System.EventHandler(this.tBtnJudge_Click);
            // 
            // btnExportWord
            // 
            this.btnExportWord.Enabled = false;
            this.btnExportWord.Image = ((System.Drawing.Image)(resources.GetObject("btnExportWord.Image")));
            this.btnExportWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportWord.Margin = new System.Windows.Forms.Padding(2);
            this.btnExportWord.Name = "btnExportWord";
            this.btnExportWord.Size = new System.Drawing.Size(60, 37);
            this.btnExportWord.Text = "导出试卷";
            this.btnExportWord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExportWord.ToolTipText = "批量导出试卷到Word";
            this.btnExportWord.Click += new System.EventHandler(this.btnExportWord_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnOpenPaper
            // 
            this.tBtnOpenPaper.Enabled = false;
            this.tBtnOpenPaper.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOpenPaper.Image")));
            this.tBtnOpenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOpenPaper.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnOpenPaper.Name = "tBtnOpenPaper";
            this.tBtnOpenPaper.Size = new System.Drawing.Size(60, 37);
            this.tBtnOpenPaper.Text = "出错分析";
            this.tBtnOpenPaper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOpenPaper.Click += new System.EventHandler(this.tBtnOpenPaper_Click);
            // 
            // tBtnHistory
            // 
            this.tBtnHistory.Image = ((System.Drawing.Image)(resources.GetObject("tBtnHistory.Image")));
            this.tBtnHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnHistory.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnHistory.Name = "tBtnHistory";
            this.tBtnHistory.Size = new System.Drawing.Size(60, 37);
            this.tBtnHistory.Text = "成绩档案";
            this.tBtnHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnHistory.Click += new System.EventHandler(this.tBtnHistory_Click);
            // 
            // tBtnLevelTrans
            // 
            this.tBtnLevelTrans.Image = ((System.Drawing.Image)(resources.GetObject("tBtnLevelTrans.Image")));
            this.tBtnLevelTrans.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnLevelTrans.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnLevelTrans.Name = "tBtnLevelTrans";
            this.tBtnLevelTrans.Size = new System.Drawing.Size(23, 37);
            this.tBtnLevelTrans.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnLevelTrans.ToolTipText = "转换为等级结果";
            this.tBtnLevelTrans.Visible = false;
            this.tBtnLevelTrans.Click += new System.EventHandler(this.tBtnLevelTrans_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnUpReport
            // 
            this.tBtnUpReport.Enabled = false;
            this.tBtnUpReport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnUpReport.Image")));
            this.tBtnUpReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnUpReport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnUpReport.Name = "tBtnUpReport";
            this.tBtnUpReport.Size = new System.Drawing.Size(60, 37);
            this.tBtnUpReport.Text = "导出上报";
            this.tBtnUpReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnUpReport.ToolTipText = "导出上报文件";
            this.tBtnUpReport.Visible = false;
            this.tBtnUpReport.Click += new System.EventHandler(this.tBtnUpReport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
            this.toolStripSeparator2.Visible = false;
            // 
            // tBtnExport
            // 
            this.tBtnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnExport.Enabled = false;
            this.tBtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnExport.Image")));
            this.tBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnExport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnExport.Name = "tBtnExport";
            this.tBtnExport.Size = new System.Drawing.Size(23, 37);
            this.tBtnExport.Text = "导出到Excel";
            this.tBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnExport.ToolTipText = "导出到Excel";
            this.tBtnExport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // tBtnPrint
            // 
            this.tBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnPrint.Enabled = false;
            this.tBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tBtnPrint.Image")));
            this.tBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnPrint.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnPrint.Name = "tBtnPrint";
            this.tBtnPrint.Size = new System.Drawing.Size(23, 37);
            this.tBtnPrint.Text = "直接打印";
            this.tBtnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnPrint.Click += new System.EventHandler(this.tBtnPrint_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 37);
            this.btnSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSearch.ToolTipText = "筛选";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cmbSearch
            // 
            this.cmbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new System.Drawing.Size(121, 41);
            this.cmbSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbSearch_KeyPress);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "up.bmp");
            this.imageList1.Images.SetKeyName(1, "down.BMP");
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(202, 399);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(653, 4);
            this.splitter1.TabIndex = 48;
            this.splitter1.TabStop = false;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStudentId,
            this.ColName,
            this.Column1,
            this.ColTotal,
            this.ColLevel,
            this.ColSingle,
            this.ColMulti,
            this.ColJudge,
            this.ColBlank,
            this.ColOpration,
            this.colApply});
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(202, 41);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowTemplate.Height = 23;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(653, 358);
            this.dgvResult.TabIndex = 45;
            this.dgvResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvResult_RowPostPaint);
            // 
            // ColStudentId
            // 
            this.ColStudentId.DataPropertyName = "StudentId";
            this.ColStudentId.HeaderText = "考号";
            this.ColStudentId.Name = "ColStudentId";
            this.ColStudentId.ReadOnly = true;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "姓名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "JudgeDate";
            this.Column1.HeaderText = "时间戳";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 140;
            // 
            // ColTotal
            // 
            this.ColTotal.DataPropertyName = "TotalScore";
            this.ColTotal.HeaderText = "总分";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            this.ColTotal.Width = 60;
            // 
            // ColLevel
            // 
            this.ColLevel.DataPropertyName = "Level";
            this.ColLevel.HeaderText = "等级";
            this.ColLevel.Name = "ColLevel";
            this.ColLevel.ReadOnly = true;
            this.ColLevel.Visible = false;
            this.ColLevel.Width = 50;
            // 
            // ColSingle
            // 
            this.ColSingle.DataPropertyName = "Single";
            this.ColSingle.HeaderText = "单选题";
            this.ColSingle.Name = "ColSingle";
            this.ColSingle.ReadOnly = true;
            this.ColSingle.Width = 70;
            // 
            // ColMulti
            // 
            this.ColMulti.DataPropertyName = "Multi";
            this.ColMulti.HeaderText = "多选题";
            this.ColMulti.Name = "ColMulti";
            this.ColMulti.ReadOnly = true;
            this.ColMulti.Width = 70;
            // 
            // ColJudge
            // 
            this.ColJudge.DataPropertyName = "Judge";
            this.ColJudge.HeaderText = "判断题";
            this.ColJudge.Name = "ColJudge";
            this.ColJudge.ReadOnly = true;
            this.ColJudge.Width = 70;
            // 
            // ColBlank
            // 
            this.ColBlank.DataPropertyName = "Calking";
            this.ColBlank.HeaderText = "填空题";
            this.ColBlank.Name = "ColBlank";
            this.ColBlank.ReadOnly = true;
            this.ColBlank.Width = 70;
            // 
            // ColOpration
            // 
            this.ColOpration.DataPropertyName = "Oprate";
            this.ColOpration.HeaderText = "操作题";
            this.ColOpration.Name = "ColOpration";
            this.ColOpration.ReadOnly = true;
            this.ColOpration.Visible = false;
            this.ColOpration.Width = 70;
            // 
            // colApply
            // 
            this.colApply.DataPropertyName = "Apply";
            this.colApply.HeaderText = "简答题";
            this.colApply.Name = "colApply";
            this.colApply.ReadOnly = true;
            this.colApply.Width = 70;
            // 
            // pnlStatistics
            // 
            this.pnlStatistics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatistics.Controls.Add(this.pnlChart);
            this.pnlStatistics.Controls.Add(this.pnlTitle);
            this.pnlStatistics.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatistics.Location = new System.Drawing.Point(202, 403);
            this.pnlStatistics.Name = "pnlStatistics";
            this.pnlStatistics.Size = new System.Drawing.Size(653, 86);
            this.pnlStatistics.TabIndex = 49;
            this.pnlStatistics.Visible = false;
            // 
            // pnlChart
            // 
            this.pnlChart.BackColor = System.Drawing.Color.White;
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChart.Location = new System.Drawing.Point(0, 22);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(651, 62);
            this.pnlChart.TabIndex = 1;
            this.pnlChart.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlChart_Paint);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.White;
            this.pnlTitle.Controls.Add(this.lblTotal);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(651, 22);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(18, 5);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(65, 12);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "成绩统计：";
            // 
            // tvExamList
            // 
            this.tvExamList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvExamList.ImageIndex = 0;
            this.tvExamList.ImageList = this.imageList2;
            this.tvExamList.Location = new System.Drawing.Point(0, 41);
            this.tvExamList.Name = "tvExamList";
            this.tvExamList.SelectedImageIndex = 0;
            this.tvExamList.ShowRootLines = false;
            this.tvExamList.Size = new System.Drawing.Size(202, 448);
            this.tvExamList.TabIndex = 50;
            this.tvExamList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvExamList_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "CLSDFOLD.ICO");
            this.imageList2.Images.SetKeyName(1, "Table.ico");
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(202, 41);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 358);
            this.splitter2.TabIndex = 51;
            this.splitter2.TabStop = false;
            // 
            // FmResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 489);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlStatistics);
            this.Controls.Add(this.tvExamList);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmResult";
            this.Text = "FmResult";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.pnlStatistics.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnLevelTrans;
        private System.Windows.Forms.ToolStripButton tBtnOpenPaper;
        private System.Windows.Forms.ToolStripButton tBtnExport;
        private System.Windows.Forms.ToolStripButton tBtnPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox cmbSearch;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton tBtnUpReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tBtnHistory;
        private System.Windows.Forms.ToolStripButton tBtnJudge;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.ToolStripButton tbbRefresh;
        private System.Windows.Forms.ToolStripButton btnExportWord;
        private System.Windows.Forms.ToolStripButton btnReJudge;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlStatistics;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Panel pnlChart;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStudentId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSingle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColJudge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBlank;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOpration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colApply;
        private System.Windows.Forms.TreeView tvExamList;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ImageList imageList2;
    }
}
