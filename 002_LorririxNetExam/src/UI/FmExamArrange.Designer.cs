namespace Lorririx.NetExam.UI
{
    partial class FmExamArrange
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmExamArrange));
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tvExam = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniTimeArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniExamSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEditTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDelTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mniClearExamTime = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvExamList = new System.Windows.Forms.DataGridView();
            this.ColModeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColKownPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEndDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTimeSpan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.dgvStudent = new System.Windows.Forms.DataGridView();
            this.ColSid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJudge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSeat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tbbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDelStudent = new System.Windows.Forms.ToolStripButton();
            this.tbbReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnWarning = new System.Windows.Forms.ToolStripButton();
            this.tbbStop = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnMonitor = new System.Windows.Forms.ToolStripButton();
            this.tbbPrintCert = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnNewExam = new System.Windows.Forms.ToolStripButton();
            this.tBtnTimeArrange = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.tBtnRoom = new System.Windows.Forms.ToolStripButton();
            this.lblInfo = new System.Windows.Forms.ToolStripLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlTree.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExamList)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tabControl1);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 44);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(200, 489);
            this.pnlTree.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(200, 489);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvExam);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(192, 463);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "树形视图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tvExam
            // 
            this.tvExam.ContextMenuStrip = this.contextMenuStrip1;
            this.tvExam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvExam.ImageIndex = 0;
            this.tvExam.ImageList = this.imageList1;
            this.tvExam.Location = new System.Drawing.Point(3, 3);
            this.tvExam.Name = "tvExam";
            this.tvExam.SelectedImageIndex = 0;
            this.tvExam.ShowNodeToolTips = true;
            this.tvExam.Size = new System.Drawing.Size(186, 457);
            this.tvExam.TabIndex = 1;
            this.tvExam.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvExam_AfterSelect);
            this.tvExam.DoubleClick += new System.EventHandler(this.tvExam_DoubleClick);
            this.tvExam.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvExam_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniTimeArrange,
            this.toolStripMenuItem1,
            this.mniExamSwitch,
            this.mniEditTime,
            this.mniDelTime,
            this.mniClearExamTime});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 120);
            // 
            // mniTimeArrange
            // 
            this.mniTimeArrange.Name = "mniTimeArrange";
            this.mniTimeArrange.Size = new System.Drawing.Size(124, 22);
            this.mniTimeArrange.Text = "编排考次";
            this.mniTimeArrange.Click += new System.EventHandler(this.tBtnTimeArrange_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(121, 6);
            // 
            // mniExamSwitch
            // 
            this.mniExamSwitch.Name = "mniExamSwitch";
            this.mniExamSwitch.Size = new System.Drawing.Size(124, 22);
            this.mniExamSwitch.Text = "开启考试";
            this.mniExamSwitch.Click += new System.EventHandler(this.tBtnOpen_Click);
            // 
            // mniEditTime
            // 
            this.mniEditTime.Name = "mniEditTime";
            this.mniEditTime.Size = new System.Drawing.Size(124, 22);
            this.mniEditTime.Text = "编辑";
            this.mniEditTime.Click += new System.EventHandler(this.tBtnEditTime_Click);
            // 
            // mniDelTime
            // 
            this.mniDelTime.Name = "mniDelTime";
            this.mniDelTime.Size = new System.Drawing.Size(124, 22);
            this.mniDelTime.Text = "删除";
            this.mniDelTime.Click += new System.EventHandler(this.tBtnDelTime_Click);
            // 
            // mniClearExamTime
            // 
            this.mniClearExamTime.Name = "mniClearExamTime";
            this.mniClearExamTime.Size = new System.Drawing.Size(124, 22);
            this.mniClearExamTime.Text = "清空考次";
            this.mniClearExamTime.Click += new System.EventHandler(this.btnClearExamTime_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CLSDFOLD.ICO");
            this.imageList1.Images.SetKeyName(1, "Table.ico");
            this.imageList1.Images.SetKeyName(2, "Clock.ico");
            this.imageList1.Images.SetKeyName(3, "Clock1.ico");
            this.imageList1.Images.SetKeyName(4, "TableRemove.ico");
            this.imageList1.Images.SetKeyName(5, "online.ico");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvExamList);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(192, 463);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表格视图";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvExamList
            // 
            this.dgvExamList.AllowUserToAddRows = false;
            this.dgvExamList.AllowUserToDeleteRows = false;
            this.dgvExamList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExamList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModeId,
            this.ColExamName,
            this.ColKownPoint,
            this.ColEndDate,
            this.ColTimeSpan,
            this.ColTotalScore});
            this.dgvExamList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvExamList.Location = new System.Drawing.Point(3, 3);
            this.dgvExamList.Name = "dgvExamList";
            this.dgvExamList.ReadOnly = true;
            this.dgvExamList.RowHeadersWidth = 20;
            this.dgvExamList.RowTemplate.Height = 23;
            this.dgvExamList.Size = new System.Drawing.Size(186, 457);
            this.dgvExamList.TabIndex = 2;
            this.dgvExamList.SelectionChanged += new System.EventHandler(this.dgvExamList_SelectionChanged);
            // 
            // ColModeId
            // 
            this.ColModeId.DataPropertyName = "ExamId";
            this.ColModeId.HeaderText = "考试ID";
            this.ColModeId.Name = "ColModeId";
            this.ColModeId.ReadOnly = true;
            this.ColModeId.Visible = false;
            // 
            // ColExamName
            // 
            this.ColExamName.DataPropertyName = "ExamName";
            this.ColExamName.HeaderText = "考试名称";
            this.ColExamName.Name = "ColExamName";
            this.ColExamName.ReadOnly = true;
            this.ColExamName.Width = 220;
            // 
            // ColKownPoint
            // 
            this.ColKownPoint.DataPropertyName = "StartDate";
            this.ColKownPoint.HeaderText = "开考日期";
            this.ColKownPoint.Name = "ColKownPoint";
            this.ColKownPoint.ReadOnly = true;
            // 
            // ColEndDate
            // 
            this.ColEndDate.DataPropertyName = "EndDate";
            this.ColEndDate.HeaderText = "闭考日期";
            this.ColEndDate.Name = "ColEndDate";
            this.ColEndDate.ReadOnly = true;
            // 
            // ColTimeSpan
            // 
            this.ColTimeSpan.DataPropertyName = "TimeSpan";
            this.ColTimeSpan.HeaderText = "考试时长";
            this.ColTimeSpan.Name = "ColTimeSpan";
            this.ColTimeSpan.ReadOnly = true;
            // 
            // ColTotalScore
            // 
            this.ColTotalScore.DataPropertyName = "TotalScore";
            this.ColTotalScore.HeaderText = "总分";
            this.ColTotalScore.Name = "ColTotalScore";
            this.ColTotalScore.ReadOnly = true;
            this.ColTotalScore.Width = 60;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 44);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 489);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.dgvStudent);
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(203, 44);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(565, 489);
            this.pnlMain.TabIndex = 7;
            // 
            // dgvStudent
            // 
            this.dgvStudent.AllowUserToAddRows = false;
            this.dgvStudent.AllowUserToDeleteRows = false;
            this.dgvStudent.BackgroundColor = System.Drawing.Color.White;
            this.dgvStudent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStudent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSid,
            this.ColName,
            this.ColGroup,
            this.ColTime,
            this.ColJudge,
            this.ColState,
            this.ColSeat,
            this.ColIP});
            this.dgvStudent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStudent.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvStudent.Location = new System.Drawing.Point(0, 26);
            this.dgvStudent.Name = "dgvStudent";
            this.dgvStudent.ReadOnly = true;
            this.dgvStudent.RowTemplate.Height = 23;
            this.dgvStudent.Size = new System.Drawing.Size(565, 463);
            this.dgvStudent.TabIndex = 1;
            this.dgvStudent.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvStudent_DataBindingComplete);
            this.dgvStudent.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvStudent_DataError);
            this.dgvStudent.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvStudent_RowPostPaint);
            // 
            // ColSid
            // 
            this.ColSid.DataPropertyName = "StudentId";
            this.ColSid.Frozen = true;
            this.ColSid.HeaderText = "考号";
            this.ColSid.Name = "ColSid";
            this.ColSid.ReadOnly = true;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.Frozen = true;
            this.ColName.HeaderText = "姓名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            // 
            // ColGroup
            // 
            this.ColGroup.DataPropertyName = "GroupId";
            this.ColGroup.HeaderText = "组别";
            this.ColGroup.Name = "ColGroup";
            this.ColGroup.ReadOnly = true;
            // 
            // ColTime
            // 
            this.ColTime.DataPropertyName = "ExamTimeId";
            this.ColTime.HeaderText = "考次";
            this.ColTime.Name = "ColTime";
            this.ColTime.ReadOnly = true;
            this.ColTime.Width = 60;
            // 
            // ColJudge
            // 
            this.ColJudge.DataPropertyName = "RETRYTIMES";
            this.ColJudge.HeaderText = "剩余机会";
            this.ColJudge.Name = "ColJudge";
            this.ColJudge.ReadOnly = true;
            this.ColJudge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColJudge.Width = 80;
            // 
            // ColState
            // 
            this.ColState.DataPropertyName = "OnlineState";
            this.ColState.HeaderText = "考试状态";
            this.ColState.Name = "ColState";
            this.ColState.ReadOnly = true;
            // 
            // ColSeat
            // 
            this.ColSeat.DataPropertyName = "SeatNo";
            this.ColSeat.HeaderText = "座位号";
            this.ColSeat.Name = "ColSeat";
            this.ColSeat.ReadOnly = true;
            this.ColSeat.Width = 80;
            // 
            // ColIP
            // 
            this.ColIP.DataPropertyName = "ComputeName";
            this.ColIP.HeaderText = "客户端IP";
            this.ColIP.Name = "ColIP";
            this.ColIP.ReadOnly = true;
            this.ColIP.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(565, 26);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbRefresh,
            this.toolStripSeparator3,
            this.btnDelStudent,
            this.tbbReset,
            this.toolStripSeparator5,
            this.btnWarning,
            this.tbbStop,
            this.btnOpen,
            this.toolStripSeparator4,
            this.btnMonitor,
            this.tbbPrintCert});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip2.Size = new System.Drawing.Size(565, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tbbRefresh
            // 
            this.tbbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbbRefresh.Image")));
            this.tbbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRefresh.Name = "tbbRefresh";
            this.tbbRefresh.Size = new System.Drawing.Size(52, 22);
            this.tbbRefresh.Text = "刷新";
            this.tbbRefresh.Click += new System.EventHandler(this.tbbRefresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDelStudent
            // 
            this.btnDelStudent.Enabled = false;
            this.btnDelStudent.Image = ((System.Drawing.Image)(resources.GetObject("btnDelStudent.Image")));
            this.btnDelStudent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelStudent.Name = "btnDelStudent";
            this.btnDelStudent.Size = new System.Drawing.Size(52, 22);
            this.btnDelStudent.Text = "删除";
            this.btnDelStudent.ToolTipText = "删除考生的考次安排";
            this.btnDelStudent.Click += new System.EventHandler(this.btnDelStudent_Click);
            // 
            // tbbReset
            // 
            this.tbbReset.Enabled = false;
            this.tbbReset.Image = ((System.Drawing.Image)(resources.GetObject("tbbReset.Image")));
            this.tbbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbReset.Name = "tbbReset";
            this.tbbReset.Size = new System.Drawing.Size(52, 22);
            this.tbbReset.Text = "重考";
            this.tbbReset.ToolTipText = "设置选定考生重考";
            this.tbbReset.Click += new System.EventHandler(this.tbbReset_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnWarning
            // 
            this.btnWarning.Enabled = false;
            this.btnWarning.Image = ((System.Drawing.Image)(resources.GetObject("btnWarning.Image")));
            this.btnWarning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWarning.Margin = new System.Windows.Forms.Padding(2);
            this.btnWarning.Name = "btnWarning";
            this.btnWarning.Size = new System.Drawing.Size(52, 21);
            this.btnWarning.Text = "警告";
            this.btnWarning.ToolTipText = "向考生发送警告";
            this.btnWarning.Click += new System.EventHandler(this.btnWarning_Click);
            // 
            // tbbStop
            // 
            this.tbbStop.Enabled = false;
            this.tbbStop.Image = ((System.Drawing.Image)(resources.GetObject("tbbStop.Image")));
            this.tbbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbStop.Margin = new System.Windows.Forms.Padding(2);
            this.tbbStop.Name = "tbbStop";
            this.tbbStop.Size = new System.Drawing.Size(52, 21);
            this.tbbStop.Text = "关闭";
            this.tbbStop.ToolTipText = "关闭当前考生考试";
            this.tbbStop.Click += new System.EventHandler(this.tbbStop_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Enabled = false;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Margin = new System.Windows.Forms.Padding(2);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(52, 21);
            this.btnOpen.Text = "开启";
            this.btnOpen.ToolTipText = "开启当前考生考试";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnMonitor
            // 
            this.btnMonitor.Enabled = false;
            this.btnMonitor.Image = ((System.Drawing.Image)(resources.GetObject("btnMonitor.Image")));
            this.btnMonitor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Size = new System.Drawing.Size(76, 22);
            this.btnMonitor.Text = "实时监控";
            this.btnMonitor.Visible = false;
            this.btnMonitor.Click += new System.EventHandler(this.btnMonitor_Click);
            // 
            // tbbPrintCert
            // 
            this.tbbPrintCert.Enabled = false;
            this.tbbPrintCert.Image = ((System.Drawing.Image)(resources.GetObject("tbbPrintCert.Image")));
            this.tbbPrintCert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbPrintCert.Name = "tbbPrintCert";
            this.tbbPrintCert.Size = new System.Drawing.Size(88, 22);
            this.tbbPrintCert.Text = "打印准考证";
            this.tbbPrintCert.Click += new System.EventHandler(this.tbbPrintCert_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnNewExam,
            this.tBtnTimeArrange,
            this.toolStripSeparator1,
            this.tBtnEdit,
            this.tBtnDel,
            this.toolStripSeparator2,
            this.tBtnImport,
            this.tBtnOutport,
            this.tBtnRoom,
            this.lblInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.ShowItemToolTips = true;
            this.toolStrip1.Size = new System.Drawing.Size(768, 44);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnNewExam
            // 
            this.tBtnNewExam.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNewExam.Image")));
            this.tBtnNewExam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNewExam.Name = "tBtnNewExam";
            this.tBtnNewExam.Size = new System.Drawing.Size(60, 37);
            this.tBtnNewExam.Text = "新建考试";
            this.tBtnNewExam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnNewExam.Click += new System.EventHandler(this.tBtnNewExam_Click);
            // 
            // tBtnTimeArrange
            // 
            this.tBtnTimeArrange.Image = ((System.Drawing.Image)(resources.GetObject("tBtnTimeArrange.Image")));
            this.tBtnTimeArrange.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnTimeArrange.Name = "tBtnTimeArrange";
            this.tBtnTimeArrange.Size = new System.Drawing.Size(60, 37);
            this.tBtnTimeArrange.Text = "编排考次";
            this.tBtnTimeArrange.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnTimeArrange.Click += new System.EventHandler(this.tBtnTimeArrange_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnEdit
            // 
            this.tBtnEdit.Enabled = false;
            this.tBtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tBtnEdit.Image")));
            this.tBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnEdit.Name = "tBtnEdit";
            this.tBtnEdit.Size = new System.Drawing.Size(36, 37);
            this.tBtnEdit.Text = "编辑";
            this.tBtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnEdit.ToolTipText = "编辑";
            this.tBtnEdit.Click += new System.EventHandler(this.tBtnEditTime_Click);
            // 
            // tBtnDel
            // 
            this.tBtnDel.Enabled = false;
            this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
            this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new System.Drawing.Size(36, 37);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnDel.Click += new System.EventHandler(this.tBtnDelTime_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(60, 37);
            this.tBtnImport.Text = "导入考试";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "从数据包导入考试信息";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // tBtnOutport
            // 
            this.tBtnOutport.Enabled = false;
            this.tBtnOutport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOutport.Image")));
            this.tBtnOutport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOutport.Name = "tBtnOutport";
            this.tBtnOutport.Size = new System.Drawing.Size(60, 37);
            this.tBtnOutport.Text = "导出考试";
            this.tBtnOutport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOutport.ToolTipText = "将所选考试导出为数据包";
            this.tBtnOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // tBtnRoom
            // 
            this.tBtnRoom.Image = ((System.Drawing.Image)(resources.GetObject("tBtnRoom.Image")));
            this.tBtnRoom.Name = "tBtnRoom";
            this.tBtnRoom.Text = "考场设置";
            this.tBtnRoom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnRoom.Click += new System.EventHandler(this.tBtnRoom_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = false;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(180, 32);
            // 
            // FmExamArrange
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(768, 533);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmExamArrange";
            this.Text = "FmExamArrange";
            this.Load += new System.EventHandler(this.FmExamArrange_Load);
            this.pnlTree.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExamList)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbbStop;
        private System.Windows.Forms.ToolStripButton tbbPrintCert;
        private System.Windows.Forms.ToolStripButton tbbRefresh;
        private System.Windows.Forms.ToolStripButton tbbReset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnNewExam;
        private System.Windows.Forms.ToolStripButton tBtnTimeArrange;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnEdit;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.ToolStripButton tBtnRoom;
        private System.Windows.Forms.ToolStripLabel lblInfo;
        private System.Windows.Forms.ToolStripButton btnDelStudent;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.DataGridView dgvStudent;
        private System.Windows.Forms.ToolStripMenuItem mniExamSwitch;
        private System.Windows.Forms.ToolStripMenuItem mniEditTime;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mniDelTime;
        private System.Windows.Forms.ToolStripMenuItem mniTimeArrange;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mniClearExamTime;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnMonitor;
        private System.Windows.Forms.ToolStripButton btnWarning;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSid;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColJudge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSeat;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIP;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TreeView tvExam;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvExamList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColExamName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColKownPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEndDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTimeSpan;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalScore;
    }
}
