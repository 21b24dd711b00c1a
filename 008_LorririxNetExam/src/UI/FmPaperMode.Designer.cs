namespace Lorririx.NetExam.UI
{
    partial class FmPaperMode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CheckSave();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPaperMode));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.plRandomMode = new System.Windows.Forms.Panel();
            this.numTotalScore = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSourceStore = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtModeName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gbKnowRange = new System.Windows.Forms.GroupBox();
            this.gbQuestion = new System.Windows.Forms.GroupBox();
            this.cmbEasyLevel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbKownPoint = new System.Windows.Forms.Button();
            this.txtKnowPoint = new System.Windows.Forms.TextBox();
            this.clbKnowPoint = new System.Windows.Forms.CheckedListBox();
            this.btnParaUpdate = new System.Windows.Forms.Button();
            this.numMiScore = new System.Windows.Forms.NumericUpDown();
            this.lblScoreTitle = new System.Windows.Forms.Label();
            this.numQuetionNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbQuestionType = new System.Windows.Forms.ComboBox();
            this.btnParamAdd = new System.Windows.Forms.Button();
            this.btnParamDel = new System.Windows.Forms.Button();
            this.lvParam = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colCount = new System.Windows.Forms.ColumnHeader();
            this.colScore = new System.Windows.Forms.ColumnHeader();
            this.colEasy = new System.Windows.Forms.ColumnHeader();
            this.colKown = new System.Windows.Forms.ColumnHeader();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEnableCount = new System.Windows.Forms.TextBox();
            this.lblEnableVolumn = new System.Windows.Forms.Label();
            this.cmbPaperType = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnNew = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnNewExam = new System.Windows.Forms.ToolStripButton();
            this.tBtnGenPaper = new System.Windows.Forms.ToolStripButton();
            this.tvModeList = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniGenPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dgvModeList = new System.Windows.Forms.DataGridView();
            this.ColModeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColExamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStore = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColKownPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotalScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ucKownPoint1 = new ucKownPoint();
            this.mniDistribExam = new System.Windows.Forms.ToolStripMenuItem();
            this.plRandomMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).BeginInit();
            this.gbKnowRange.SuspendLayout();
            this.gbQuestion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMiScore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuetionNum)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeList)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "white.bmp");
            this.imageList1.Images.SetKeyName(1, "error1.png");
            this.imageList1.Images.SetKeyName(2, "CLSDFOLD.ICO");
            this.imageList1.Images.SetKeyName(3, "New0.ico");
            this.imageList1.Images.SetKeyName(4, "New1.ico");
            this.imageList1.Images.SetKeyName(5, "store.ico");
            this.imageList1.Images.SetKeyName(6, "32444.png");
            // 
            // plRandomMode
            // 
            this.plRandomMode.Controls.Add(this.numTotalScore);
            this.plRandomMode.Controls.Add(this.label4);
            this.plRandomMode.Controls.Add(this.cmbSourceStore);
            this.plRandomMode.Controls.Add(this.label5);
            this.plRandomMode.Controls.Add(this.txtModeName);
            this.plRandomMode.Controls.Add(this.label6);
            this.plRandomMode.Controls.Add(this.gbKnowRange);
            this.plRandomMode.Controls.Add(this.gbQuestion);
            this.plRandomMode.Controls.Add(this.cmbPaperType);
            this.plRandomMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRandomMode.Location = new System.Drawing.Point(5, 34);
            this.plRandomMode.Name = "plRandomMode";
            this.plRandomMode.Size = new System.Drawing.Size(590, 510);
            this.plRandomMode.TabIndex = 1;
            // 
            // numTotalScore
            // 
            this.numTotalScore.Enabled = false;
            this.numTotalScore.Location = new System.Drawing.Point(488, 34);
            this.numTotalScore.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numTotalScore.Name = "numTotalScore";
            this.numTotalScore.ReadOnly = true;
            this.numTotalScore.Size = new System.Drawing.Size(55, 21);
            this.numTotalScore.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(452, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "总分：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSourceStore
            // 
            this.cmbSourceStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSourceStore.Location = new System.Drawing.Point(74, 35);
            this.cmbSourceStore.Name = "cmbSourceStore";
            this.cmbSourceStore.Size = new System.Drawing.Size(337, 20);
            this.cmbSourceStore.TabIndex = 1;
            this.cmbSourceStore.SelectedIndexChanged += new System.EventHandler(this.cmbSourceStore_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 17;
            this.label5.Text = "试题来源：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtModeName
            // 
            this.txtModeName.Location = new System.Drawing.Point(74, 7);
            this.txtModeName.MaxLength = 30;
            this.txtModeName.Name = "txtModeName";
            this.txtModeName.Size = new System.Drawing.Size(469, 21);
            this.txtModeName.TabIndex = 0;
            this.txtModeName.TextChanged += new System.EventHandler(this.txtModeName_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 16);
            this.label6.TabIndex = 15;
            this.label6.Text = "试卷名称：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbKnowRange
            // 
            this.gbKnowRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbKnowRange.Controls.Add(this.ucKownPoint1);
            this.gbKnowRange.Location = new System.Drawing.Point(14, 68);
            this.gbKnowRange.Name = "gbKnowRange";
            this.gbKnowRange.Size = new System.Drawing.Size(562, 94);
            this.gbKnowRange.TabIndex = 21;
            this.gbKnowRange.TabStop = false;
            this.gbKnowRange.Text = "知识点范围（全局）";
            // 
            // gbQuestion
            // 
            this.gbQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbQuestion.Controls.Add(this.cmbEasyLevel);
            this.gbQuestion.Controls.Add(this.label8);
            this.gbQuestion.Controls.Add(this.cmbKownPoint);
            this.gbQuestion.Controls.Add(this.txtKnowPoint);
            this.gbQuestion.Controls.Add(this.clbKnowPoint);
            this.gbQuestion.Controls.Add(this.btnParaUpdate);
            this.gbQuestion.Controls.Add(this.numMiScore);
            this.gbQuestion.Controls.Add(this.lblScoreTitle);
            this.gbQuestion.Controls.Add(this.numQuetionNum);
            this.gbQuestion.Controls.Add(this.label1);
            this.gbQuestion.Controls.Add(this.cmbQuestionType);
            this.gbQuestion.Controls.Add(this.btnParamAdd);
            this.gbQuestion.Controls.Add(this.btnParamDel);
            this.gbQuestion.Controls.Add(this.lvParam);
            this.gbQuestion.Controls.Add(this.label7);
            this.gbQuestion.Controls.Add(this.label2);
            this.gbQuestion.Controls.Add(this.txtEnableCount);
            this.gbQuestion.Controls.Add(this.lblEnableVolumn);
            this.gbQuestion.Location = new System.Drawing.Point(14, 171);
            this.gbQuestion.Name = "gbQuestion";
            this.gbQuestion.Size = new System.Drawing.Size(562, 332);
            this.gbQuestion.TabIndex = 45;
            this.gbQuestion.TabStop = false;
            this.gbQuestion.Text = "试题组成";
            // 
            // cmbEasyLevel
            // 
            this.cmbEasyLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasyLevel.Location = new System.Drawing.Point(290, 190);
            this.cmbEasyLevel.Name = "cmbEasyLevel";
            this.cmbEasyLevel.Size = new System.Drawing.Size(74, 20);
            this.cmbEasyLevel.TabIndex = 63;
            this.cmbEasyLevel.SelectionChangeCommitted += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(238, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 64;
            this.label8.Text = "难易度：";
            // 
            // cmbKownPoint
            // 
            this.cmbKownPoint.Image = ((System.Drawing.Image)(resources.GetObject("cmbKownPoint.Image")));
            this.cmbKownPoint.Location = new System.Drawing.Point(203, 191);
            this.cmbKownPoint.Name = "cmbKownPoint";
            this.cmbKownPoint.Size = new System.Drawing.Size(17, 17);
            this.cmbKownPoint.TabIndex = 61;
            this.cmbKownPoint.Click += new System.EventHandler(this.cmbKownPoint_Click);
            // 
            // txtKnowPoint
            // 
            this.txtKnowPoint.BackColor = System.Drawing.Color.White;
            this.txtKnowPoint.Location = new System.Drawing.Point(66, 189);
            this.txtKnowPoint.Name = "txtKnowPoint";
            this.txtKnowPoint.ReadOnly = true;
            this.txtKnowPoint.Size = new System.Drawing.Size(154, 21);
            this.txtKnowPoint.TabIndex = 4;
            this.txtKnowPoint.Text = "(同全局设置)";
            // 
            // clbKnowPoint
            // 
            this.clbKnowPoint.CheckOnClick = true;
            this.clbKnowPoint.Location = new System.Drawing.Point(66, 210);
            this.clbKnowPoint.Name = "clbKnowPoint";
            this.clbKnowPoint.Size = new System.Drawing.Size(152, 84);
            this.clbKnowPoint.TabIndex = 5;
            this.clbKnowPoint.Visible = false;
            this.clbKnowPoint.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            this.clbKnowPoint.Leave += new System.EventHandler(this.clbKnowPoint_Leave);
            this.clbKnowPoint.MouseLeave += new System.EventHandler(this.clbKnowPoint_Leave);
            // 
            // btnParaUpdate
            // 
            this.btnParaUpdate.Enabled = false;
            this.btnParaUpdate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParaUpdate.Location = new System.Drawing.Point(378, 245);
            this.btnParaUpdate.Name = "btnParaUpdate";
            this.btnParaUpdate.Size = new System.Drawing.Size(64, 24);
            this.btnParaUpdate.TabIndex = 7;
            this.btnParaUpdate.Text = "修改(&E)";
            this.btnParaUpdate.Click += new System.EventHandler(this.btnParaUpdate_Click);
            // 
            // numMiScore
            // 
            this.numMiScore.DecimalPlaces = 2;
            this.numMiScore.Location = new System.Drawing.Point(456, 166);
            this.numMiScore.Name = "numMiScore";
            this.numMiScore.Size = new System.Drawing.Size(69, 21);
            this.numMiScore.TabIndex = 3;
            // 
            // lblScoreTitle
            // 
            this.lblScoreTitle.AutoSize = true;
            this.lblScoreTitle.Location = new System.Drawing.Point(385, 170);
            this.lblScoreTitle.Name = "lblScoreTitle";
            this.lblScoreTitle.Size = new System.Drawing.Size(65, 12);
            this.lblScoreTitle.TabIndex = 54;
            this.lblScoreTitle.Text = "每题分数：";
            this.lblScoreTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numQuetionNum
            // 
            this.numQuetionNum.Location = new System.Drawing.Point(290, 166);
            this.numQuetionNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numQuetionNum.Name = "numQuetionNum";
            this.numQuetionNum.Size = new System.Drawing.Size(74, 21);
            this.numQuetionNum.TabIndex = 1;
            this.numQuetionNum.ValueChanged += new System.EventHandler(this.numQuetionNum_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 52;
            this.label1.Text = "数  量：";
            // 
            // cmbQuestionType
            // 
            this.cmbQuestionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuestionType.Items.AddRange(new object[] {
            "单选题",
            "多选题",
            "判断题",
            "填空题",
            "操作题"});
            this.cmbQuestionType.Location = new System.Drawing.Point(66, 166);
            this.cmbQuestionType.Name = "cmbQuestionType";
            this.cmbQuestionType.Size = new System.Drawing.Size(154, 20);
            this.cmbQuestionType.TabIndex = 0;
            this.cmbQuestionType.SelectedIndexChanged += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            this.cmbQuestionType.SelectionChangeCommitted += new System.EventHandler(this.cmbQuestionType_SelectedIndexChanged);
            // 
            // btnParamAdd
            // 
            this.btnParamAdd.Enabled = false;
            this.btnParamAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParamAdd.Location = new System.Drawing.Point(314, 245);
            this.btnParamAdd.Name = "btnParamAdd";
            this.btnParamAdd.Size = new System.Drawing.Size(64, 24);
            this.btnParamAdd.TabIndex = 6;
            this.btnParamAdd.Text = "添加(&A)";
            this.btnParamAdd.Click += new System.EventHandler(this.btnParamAdd_Click);
            // 
            // btnParamDel
            // 
            this.btnParamDel.Enabled = false;
            this.btnParamDel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnParamDel.Location = new System.Drawing.Point(442, 245);
            this.btnParamDel.Name = "btnParamDel";
            this.btnParamDel.Size = new System.Drawing.Size(64, 24);
            this.btnParamDel.TabIndex = 8;
            this.btnParamDel.Text = "删除(&D)";
            this.btnParamDel.Click += new System.EventHandler(this.btnParamDel_Click);
            // 
            // lvParam
            // 
            this.lvParam.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colType,
            this.colCount,
            this.colScore,
            this.colEasy,
            this.colKown});
            this.lvParam.FullRowSelect = true;
            this.lvParam.GridLines = true;
            this.lvParam.HideSelection = false;
            this.lvParam.Location = new System.Drawing.Point(18, 20);
            this.lvParam.Name = "lvParam";
            this.lvParam.Size = new System.Drawing.Size(507, 140);
            this.lvParam.SmallImageList = this.imageList1;
            this.lvParam.TabIndex = 33;
            this.lvParam.UseCompatibleStateImageBehavior = false;
            this.lvParam.View = System.Windows.Forms.View.Details;
            this.lvParam.SelectedIndexChanged += new System.EventHandler(this.lvParam_SelectedIndexChanged);
            // 
            // colType
            // 
            this.colType.Text = "题型";
            this.colType.Width = 120;
            // 
            // colCount
            // 
            this.colCount.Text = "题数";
            this.colCount.Width = 80;
            // 
            // colScore
            // 
            this.colScore.Text = "分数";
            // 
            // colEasy
            // 
            this.colEasy.Text = "难易度";
            // 
            // colKown
            // 
            this.colKown.Text = "知识点范围";
            this.colKown.Width = 180;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(18, 170);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 16);
            this.label7.TabIndex = 23;
            this.label7.Text = "题  型：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(18, 189);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 50;
            this.label2.Text = "知识点：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEnableCount
            // 
            this.txtEnableCount.Location = new System.Drawing.Point(456, 189);
            this.txtEnableCount.Name = "txtEnableCount";
            this.txtEnableCount.ReadOnly = true;
            this.txtEnableCount.Size = new System.Drawing.Size(69, 21);
            this.txtEnableCount.TabIndex = 62;
            // 
            // lblEnableVolumn
            // 
            this.lblEnableVolumn.AutoSize = true;
            this.lblEnableVolumn.Location = new System.Drawing.Point(385, 193);
            this.lblEnableVolumn.Name = "lblEnableVolumn";
            this.lblEnableVolumn.Size = new System.Drawing.Size(65, 12);
            this.lblEnableVolumn.TabIndex = 58;
            this.lblEnableVolumn.Text = "可用题数：";
            this.lblEnableVolumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbPaperType
            // 
            this.cmbPaperType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperType.Location = new System.Drawing.Point(376, 34);
            this.cmbPaperType.Name = "cmbPaperType";
            this.cmbPaperType.Size = new System.Drawing.Size(31, 20);
            this.cmbPaperType.TabIndex = 46;
            this.cmbPaperType.Visible = false;
            this.cmbPaperType.SelectedIndexChanged += new System.EventHandler(this.cmbPaperType_SelectedIndexChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 50000;
            this.toolTip1.InitialDelay = 5;
            this.toolTip1.ReshowDelay = 5;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.menuStrip1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(843, 42);
            this.pnlTop.TabIndex = 33;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnNew,
            this.tBtnImport,
            this.toolStripSeparator1,
            this.tBtnSave,
            this.tBtnOutport,
            this.toolStripSeparator3,
            this.tBtnDel,
            this.toolStripSeparator2,
            this.tBtnNewExam,
            this.tBtnGenPaper});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(843, 44);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tBtnNew
            // 
            this.tBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNew.Image")));
            this.tBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNew.Name = "tBtnNew";
            this.tBtnNew.Size = new System.Drawing.Size(36, 37);
            this.tBtnNew.Text = "新建";
            this.tBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnNew.ToolTipText = "新建试卷模板";
            this.tBtnNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(36, 37);
            this.tBtnImport.Text = "打开";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "打开现有试卷模板文件";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnSave
            // 
            this.tBtnSave.Enabled = false;
            this.tBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tBtnSave.Image")));
            this.tBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnSave.Name = "tBtnSave";
            this.tBtnSave.Size = new System.Drawing.Size(36, 37);
            this.tBtnSave.Text = "保存";
            this.tBtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnSave.Click += new System.EventHandler(this.tBtnSave_Click);
            // 
            // tBtnOutport
            // 
            this.tBtnOutport.Enabled = false;
            this.tBtnOutport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOutport.Image")));
            this.tBtnOutport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOutport.Name = "tBtnOutport";
            this.tBtnOutport.Size = new System.Drawing.Size(48, 37);
            this.tBtnOutport.Text = "另存为";
            this.tBtnOutport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOutport.ToolTipText = "将当前模板保存为文件";
            this.tBtnOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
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
            this.tBtnDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // tBtnNewExam
            // 
            this.tBtnNewExam.Enabled = false;
            this.tBtnNewExam.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNewExam.Image")));
            this.tBtnNewExam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnNewExam.Name = "tBtnNewExam";
            this.tBtnNewExam.Size = new System.Drawing.Size(60, 37);
            this.tBtnNewExam.Text = "发布考试";
            this.tBtnNewExam.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnNewExam.Click += new System.EventHandler(this.tBtnNewExam_Click);
            // 
            // tBtnGenPaper
            // 
            this.tBtnGenPaper.Enabled = false;
            this.tBtnGenPaper.Image = ((System.Drawing.Image)(resources.GetObject("tBtnGenPaper.Image")));
            this.tBtnGenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnGenPaper.Name = "tBtnGenPaper";
            this.tBtnGenPaper.Size = new System.Drawing.Size(60, 37);
            this.tBtnGenPaper.Text = "生成试卷";
            this.tBtnGenPaper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnGenPaper.ToolTipText = "根据当前模板生成静态试卷";
            this.tBtnGenPaper.Click += new System.EventHandler(this.tBtnGenPaper_Click);
            // 
            // tvModeList
            // 
            this.tvModeList.ContextMenuStrip = this.contextMenuStrip1;
            this.tvModeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvModeList.HideSelection = false;
            this.tvModeList.ImageIndex = 0;
            this.tvModeList.ImageList = this.imageList1;
            this.tvModeList.ItemHeight = 20;
            this.tvModeList.Location = new System.Drawing.Point(3, 3);
            this.tvModeList.Name = "tvModeList";
            this.tvModeList.SelectedImageIndex = 0;
            this.tvModeList.Size = new System.Drawing.Size(223, 517);
            this.tvModeList.TabIndex = 34;
            this.tvModeList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.tvModeList.DoubleClick += new System.EventHandler(this.tBtnGenPaper_Click);
            this.tvModeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvModeList_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniNew,
            this.toolStripMenuItem1,
            this.mniExport,
            this.mniCopyTo,
            this.toolStripMenuItem2,
            this.mniDel,
            this.toolStripMenuItem3,
            this.mniGenPaper,
            this.mniDistribExam});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 154);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mniNew
            // 
            this.mniNew.Name = "mniNew";
            this.mniNew.Size = new System.Drawing.Size(152, 22);
            this.mniNew.Text = "新建";
            this.mniNew.Click += new System.EventHandler(this.tBtnNew_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // mniExport
            // 
            this.mniExport.Name = "mniExport";
            this.mniExport.Size = new System.Drawing.Size(152, 22);
            this.mniExport.Text = "另存为";
            this.mniExport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // mniCopyTo
            // 
            this.mniCopyTo.Name = "mniCopyTo";
            this.mniCopyTo.Size = new System.Drawing.Size(152, 22);
            this.mniCopyTo.Text = "复制为";
            this.mniCopyTo.Click += new System.EventHandler(this.mniCopyTo_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // mniDel
            // 
            this.mniDel.Name = "mniDel";
            this.mniDel.Size = new System.Drawing.Size(152, 22);
            this.mniDel.Text = "删除";
            this.mniDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // mniGenPaper
            // 
            this.mniGenPaper.Name = "mniGenPaper";
            this.mniGenPaper.Size = new System.Drawing.Size(152, 22);
            this.mniGenPaper.Text = "生成试卷";
            this.mniGenPaper.Click += new System.EventHandler(this.tBtnGenPaper_Click);
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(237, 42);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 549);
            this.splitter1.TabIndex = 35;
            this.splitter1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.plRandomMode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Enabled = false;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(243, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 549);
            this.tableLayoutPanel1.TabIndex = 45;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(5, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(590, 27);
            this.label11.TabIndex = 46;
            this.label11.Text = "定义试卷模板";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl1.Location = new System.Drawing.Point(0, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(237, 549);
            this.tabControl1.TabIndex = 46;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tvModeList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(229, 523);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "树形视图";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dgvModeList);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(229, 523);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表格视图";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dgvModeList
            // 
            this.dgvModeList.AllowUserToAddRows = false;
            this.dgvModeList.AllowUserToDeleteRows = false;
            this.dgvModeList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModeList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColModeId,
            this.ColExamName,
            this.ColStore,
            this.ColKownPoint,
            this.ColTotalScore});
            this.dgvModeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvModeList.Location = new System.Drawing.Point(3, 3);
            this.dgvModeList.Name = "dgvModeList";
            this.dgvModeList.ReadOnly = true;
            this.dgvModeList.RowHeadersWidth = 20;
            this.dgvModeList.RowTemplate.Height = 23;
            this.dgvModeList.Size = new System.Drawing.Size(223, 517);
            this.dgvModeList.TabIndex = 1;
            this.dgvModeList.SelectionChanged += new System.EventHandler(this.dgvModeList_SelectionChanged);
            // 
            // ColModeId
            // 
            this.ColModeId.DataPropertyName = "ModeId";
            this.ColModeId.HeaderText = "模板ID";
            this.ColModeId.Name = "ColModeId";
            this.ColModeId.ReadOnly = true;
            this.ColModeId.Visible = false;
            // 
            // ColExamName
            // 
            this.ColExamName.DataPropertyName = "ModeName";
            this.ColExamName.HeaderText = "模板名称";
            this.ColExamName.Name = "ColExamName";
            this.ColExamName.ReadOnly = true;
            this.ColExamName.Width = 120;
            // 
            // ColStore
            // 
            this.ColStore.DataPropertyName = "StoreId";
            this.ColStore.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColStore.HeaderText = "题库";
            this.ColStore.Name = "ColStore";
            this.ColStore.ReadOnly = true;
            this.ColStore.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColKownPoint
            // 
            this.ColKownPoint.DataPropertyName = "KnowRange";
            this.ColKownPoint.HeaderText = "知识点范围";
            this.ColKownPoint.Name = "ColKownPoint";
            this.ColKownPoint.ReadOnly = true;
            // 
            // ColTotalScore
            // 
            this.ColTotalScore.DataPropertyName = "TotalScore";
            this.ColTotalScore.HeaderText = "总分";
            this.ColTotalScore.Name = "ColTotalScore";
            this.ColTotalScore.ReadOnly = true;
            this.ColTotalScore.Width = 60;
            // 
            // ucKownPoint1
            // 
            this.ucKownPoint1.AutoScroll = true;
            this.ucKownPoint1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucKownPoint1.Location = new System.Drawing.Point(3, 17);
            this.ucKownPoint1.Name = "ucKownPoint1";
            this.ucKownPoint1.Size = new System.Drawing.Size(556, 74);
            this.ucKownPoint1.TabIndex = 0;
            // 
            // mniDistribExam
            // 
            this.mniDistribExam.Name = "mniDistribExam";
            this.mniDistribExam.Size = new System.Drawing.Size(124, 22);
            this.mniDistribExam.Text = "发布考试";
            this.mniDistribExam.Click += new System.EventHandler(this.tBtnNewExam_Click);
            // 
            // FmPaperMode
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(843, 591);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FmPaperMode";
            this.plRandomMode.ResumeLayout(false);
            this.plRandomMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalScore)).EndInit();
            this.gbKnowRange.ResumeLayout(false);
            this.gbQuestion.ResumeLayout(false);
            this.gbQuestion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMiScore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuetionNum)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvModeList)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel plRandomMode;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colEasy;
        private System.Windows.Forms.ColumnHeader colKown;
        private System.Windows.Forms.ColumnHeader colCount;
        private System.Windows.Forms.ColumnHeader colScore;
        private System.Windows.Forms.GroupBox gbQuestion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TreeView tvModeList;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblScoreTitle;
        private System.Windows.Forms.NumericUpDown numTotalScore;
        private System.Windows.Forms.TextBox txtModeName;
        private System.Windows.Forms.NumericUpDown numMiScore;
        private System.Windows.Forms.NumericUpDown numQuetionNum;
        private System.Windows.Forms.ComboBox cmbQuestionType;
        private System.Windows.Forms.Button btnParamAdd;
        private System.Windows.Forms.Button btnParamDel;
        private System.Windows.Forms.ListView lvParam;
        private System.Windows.Forms.ComboBox cmbSourceStore;
        private System.Windows.Forms.GroupBox gbKnowRange;
        private System.Windows.Forms.Label lblEnableVolumn;
        private System.Windows.Forms.CheckedListBox clbKnowPoint;
        private System.Windows.Forms.TextBox txtKnowPoint;
        private System.Windows.Forms.Button cmbKownPoint;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton tBtnGenPaper;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tBtnSave;
        private System.Windows.Forms.TextBox txtEnableCount;
        private System.Windows.Forms.ComboBox cmbEasyLevel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mniNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mniCopyTo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mniDel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mniGenPaper;
        private System.Windows.Forms.ToolStripMenuItem mniExport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private ucKownPoint ucKownPoint1;
        private System.Windows.Forms.ToolStripButton tBtnNewExam;
        private System.Windows.Forms.ComboBox cmbPaperType;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvModeList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColExamName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColStore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColKownPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotalScore;
        private System.Windows.Forms.ToolStripMenuItem mniDistribExam;
        private System.Windows.Forms.Button btnParaUpdate;
    }
}
