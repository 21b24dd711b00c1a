namespace Lorririx.NetExam.UI
{
    partial class FmStudentManage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmStudentManage));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("考点列表");
            this.toolStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.tBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tBtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.tBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnSearch = new System.Windows.Forms.ToolStripButton();
            this.cmbSearchKey = new System.Windows.Forms.ToolStripComboBox();
            this.dgvStudent = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStudentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSex = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btnDelPic = new System.Windows.Forms.Button();
            this.btnImportPic = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCam = new System.Windows.Forms.Button();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.pnlPhoto = new System.Windows.Forms.Panel();
            this.picPhoto = new System.Windows.Forms.PictureBox();
            this.tsDetail = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbCloseDetail = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvSchool = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.pnlPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
            this.tsDetail.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnImport,
            this.tBtnAdd,
            this.tBtnSave,
            this.tBtnRedo,
            this.toolStripSeparator1,
            this.tBtnEdit,
            this.tBtnDel,
            this.toolStripSeparator3,
            this.tBtnOutport,
            this.tBtnPrint,
            this.toolStripLabel2,
            this.tBtnSearch,
            this.cmbSearchKey});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStrip1.ShowItemToolTips = true;
            this.toolStrip1.Size = new System.Drawing.Size(695, 41);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(36, 37);
            this.tBtnImport.Text = "导入";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "导入现有电子数据";
            this.tBtnImport.Visible = false;
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // tBtnAdd
            // 
            this.tBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("tBtnAdd.Image")));
            this.tBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnAdd.Name = "tBtnAdd";
            this.tBtnAdd.Size = new System.Drawing.Size(36, 37);
            this.tBtnAdd.Text = "添加";
            this.tBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnAdd.Visible = false;
            // 
            // tBtnSave
            // 
            this.tBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tBtnSave.Image")));
            this.tBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnSave.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnSave.Name = "tBtnSave";
            this.tBtnSave.Size = new System.Drawing.Size(36, 37);
            this.tBtnSave.Text = "保存";
            this.tBtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnSave.Visible = false;
            this.tBtnSave.Click += new System.EventHandler(this.tBtnSave_Click);
            // 
            // tBtnRedo
            // 
            this.tBtnRedo.Image = ((System.Drawing.Image)(resources.GetObject("tBtnRedo.Image")));
            this.tBtnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnRedo.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnRedo.Name = "tBtnRedo";
            this.tBtnRedo.Size = new System.Drawing.Size(23, 37);
            this.tBtnRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnRedo.ToolTipText = "撤消";
            this.tBtnRedo.Visible = false;
            this.tBtnRedo.Click += new System.EventHandler(this.tBtnRedo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnEdit
            // 
            this.tBtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tBtnEdit.Image")));
            this.tBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnEdit.Name = "tBtnEdit";
            this.tBtnEdit.Size = new System.Drawing.Size(60, 37);
            this.tBtnEdit.Text = "批量修改";
            this.tBtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnEdit.Visible = false;
            this.tBtnEdit.Click += new System.EventHandler(this.tBtnEdit_Click);
            // 
            // tBtnDel
            // 
            this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
            this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDel.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new System.Drawing.Size(36, 37);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnDel.Visible = false;
            this.tBtnDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            this.toolStripSeparator3.Visible = false;
            // 
            // tBtnOutport
            // 
            this.tBtnOutport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOutport.Image")));
            this.tBtnOutport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOutport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnOutport.Name = "tBtnOutport";
            this.tBtnOutport.Size = new System.Drawing.Size(36, 37);
            this.tBtnOutport.Text = "导出";
            this.tBtnOutport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOutport.ToolTipText = "导出到Excel";
            this.tBtnOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
            // 
            // tBtnPrint
            // 
            this.tBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tBtnPrint.Image")));
            this.tBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnPrint.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnPrint.Name = "tBtnPrint";
            this.tBtnPrint.Size = new System.Drawing.Size(36, 37);
            this.tBtnPrint.Text = "打印";
            this.tBtnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnPrint.Click += new System.EventHandler(this.tBtnPrint_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(80, 33);
            // 
            // tBtnSearch
            // 
            this.tBtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tBtnSearch.Image = ((System.Drawing.Image)(resources.GetObject("tBtnSearch.Image")));
            this.tBtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnSearch.Name = "tBtnSearch";
            this.tBtnSearch.Size = new System.Drawing.Size(23, 38);
            this.tBtnSearch.ToolTipText = "快速筛选";
            this.tBtnSearch.Click += new System.EventHandler(this.tBtnSearch_Click);
            // 
            // cmbSearchKey
            // 
            this.cmbSearchKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSearchKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.cmbSearchKey.DropDownWidth = 121;
            this.cmbSearchKey.Name = "cmbSearchKey";
            this.cmbSearchKey.Size = new System.Drawing.Size(121, 41);
            this.cmbSearchKey.TextChanged += new System.EventHandler(this.cmbSearchKey_TextChanged);
            // 
            // dgvStudent
            // 
            this.dgvStudent.AllowUserToAddRows = false;
            this.dgvStudent.AllowUserToDeleteRows = false;
            this.dgvStudent.AllowUserToOrderColumns = true;
            this.dgvStudent.BackgroundColor = System.Drawing.Color.White;
            this.dgvStudent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvStudent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.ColStudentNo,
            this.ColName,
            this.ColSex});
            this.dgvStudent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStudent.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvStudent.Location = new System.Drawing.Point(185, 41);
            this.dgvStudent.Name = "dgvStudent";
            this.dgvStudent.ReadOnly = true;
            this.dgvStudent.RowTemplate.Height = 23;
            this.dgvStudent.Size = new System.Drawing.Size(290, 479);
            this.dgvStudent.TabIndex = 0;
            this.dgvStudent.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStudent_CellValueChanged);
            this.dgvStudent.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvStudent_DataError);
            this.dgvStudent.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvStudent_RowPostPaint);
            this.dgvStudent.SelectionChanged += new System.EventHandler(this.dgvStudent_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "SchoolName";
            this.Column1.HeaderText = "所属考点";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 160;
            // 
            // ColStudentNo
            // 
            this.ColStudentNo.DataPropertyName = "StudentId";
            this.ColStudentNo.HeaderText = "考号";
            this.ColStudentNo.Name = "ColStudentNo";
            this.ColStudentNo.ReadOnly = true;
            this.ColStudentNo.Width = 140;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "姓名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 140;
            // 
            // ColSex
            // 
            this.ColSex.DataPropertyName = "Sex";
            this.ColSex.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColSex.HeaderText = "性别";
            this.ColSex.Items.AddRange(new object[] {
            "男",
            "女"});
            this.ColSex.Name = "ColSex";
            this.ColSex.ReadOnly = true;
            this.ColSex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColSex.Width = 60;
            // 
            // btnDelPic
            // 
            this.btnDelPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelPic.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelPic.Image = ((System.Drawing.Image)(resources.GetObject("btnDelPic.Image")));
            this.btnDelPic.Location = new System.Drawing.Point(191, 60);
            this.btnDelPic.Name = "btnDelPic";
            this.btnDelPic.Size = new System.Drawing.Size(22, 22);
            this.btnDelPic.TabIndex = 37;
            this.toolTip1.SetToolTip(this.btnDelPic, "清除照片");
            this.btnDelPic.UseVisualStyleBackColor = false;
            this.btnDelPic.Visible = false;
            this.btnDelPic.Click += new System.EventHandler(this.btnDelPic_Click);
            // 
            // btnImportPic
            // 
            this.btnImportPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportPic.BackColor = System.Drawing.SystemColors.Control;
            this.btnImportPic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportPic.Image = ((System.Drawing.Image)(resources.GetObject("btnImportPic.Image")));
            this.btnImportPic.Location = new System.Drawing.Point(191, 32);
            this.btnImportPic.Name = "btnImportPic";
            this.btnImportPic.Size = new System.Drawing.Size(22, 22);
            this.btnImportPic.TabIndex = 19;
            this.toolTip1.SetToolTip(this.btnImportPic, "选择照片文件");
            this.btnImportPic.UseVisualStyleBackColor = false;
            this.btnImportPic.Visible = false;
            this.btnImportPic.Click += new System.EventHandler(this.btnImportPic_Click);
            // 
            // btnCam
            // 
            this.btnCam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCam.Image = ((System.Drawing.Image)(resources.GetObject("btnCam.Image")));
            this.btnCam.Location = new System.Drawing.Point(191, 3);
            this.btnCam.Name = "btnCam";
            this.btnCam.Size = new System.Drawing.Size(22, 22);
            this.btnCam.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnCam, "视频拍照");
            this.btnCam.UseVisualStyleBackColor = true;
            this.btnCam.Visible = false;
            this.btnCam.Click += new System.EventHandler(this.btnVideoCatch_Click);
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.propertyGrid1);
            this.pnlDetail.Controls.Add(this.pnlPhoto);
            this.pnlDetail.Controls.Add(this.tsDetail);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDetail.Location = new System.Drawing.Point(475, 41);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(220, 479);
            this.pnlDetail.TabIndex = 58;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 175);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.propertyGrid1.Size = new System.Drawing.Size(220, 304);
            this.propertyGrid1.TabIndex = 2;
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.Controls.Add(this.btnCam);
            this.pnlPhoto.Controls.Add(this.btnDelPic);
            this.pnlPhoto.Controls.Add(this.btnImportPic);
            this.pnlPhoto.Controls.Add(this.picPhoto);
            this.pnlPhoto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPhoto.Location = new System.Drawing.Point(0, 25);
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Size = new System.Drawing.Size(220, 150);
            this.pnlPhoto.TabIndex = 1;
            // 
            // picPhoto
            // 
            this.picPhoto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPhoto.Location = new System.Drawing.Point(48, 1);
            this.picPhoto.Name = "picPhoto";
            this.picPhoto.Size = new System.Drawing.Size(126, 148);
            this.picPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPhoto.TabIndex = 0;
            this.picPhoto.TabStop = false;
            // 
            // tsDetail
            // 
            this.tsDetail.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tsDetail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbCloseDetail});
            this.tsDetail.Location = new System.Drawing.Point(0, 0);
            this.tsDetail.Name = "tsDetail";
            this.tsDetail.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDetail.Size = new System.Drawing.Size(220, 25);
            this.tsDetail.TabIndex = 0;
            this.tsDetail.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.ForeColor = System.Drawing.Color.White;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabel1.Text = "考生详细信息";
            // 
            // tsbCloseDetail
            // 
            this.tsbCloseDetail.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCloseDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsbCloseDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseDetail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCloseDetail.Name = "tsbCloseDetail";
            this.tsbCloseDetail.Size = new System.Drawing.Size(23, 22);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(182, 41);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 479);
            this.splitter1.TabIndex = 59;
            this.splitter1.TabStop = false;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvSchool);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 41);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(182, 479);
            this.pnlTree.TabIndex = 60;
            // 
            // tvSchool
            // 
            this.tvSchool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSchool.ImageIndex = 0;
            this.tvSchool.ImageList = this.imageList1;
            this.tvSchool.Location = new System.Drawing.Point(0, 0);
            this.tvSchool.Name = "tvSchool";
            treeNode1.Name = "节点0";
            treeNode1.Tag = "All";
            treeNode1.Text = "考点列表";
            this.tvSchool.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvSchool.SelectedImageIndex = 0;
            this.tvSchool.Size = new System.Drawing.Size(182, 479);
            this.tvSchool.TabIndex = 0;
            this.tvSchool.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "学校.ico");
            this.imageList1.Images.SetKeyName(1, "学校科室.ICO");
            // 
            // FmStudentManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(695, 520);
            this.Controls.Add(this.dgvStudent);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlDetail);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmStudentManage";
            this.Text = "FmStudentRegistry";
            this.Load += new System.EventHandler(this.FmStudentRegistry_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStudent)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.pnlDetail.PerformLayout();
            this.pnlPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
            this.tsDetail.ResumeLayout(false);
            this.tsDetail.PerformLayout();
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripButton tBtnSearch;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.ToolStripButton tBtnPrint;
        private System.Windows.Forms.DataGridView dgvStudent;
        private System.Windows.Forms.Button btnDelPic;
        private System.Windows.Forms.Button btnImportPic;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cmbSearchKey;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Panel pnlPhoto;
        private System.Windows.Forms.Button btnCam;
        private System.Windows.Forms.PictureBox picPhoto;
        public System.Windows.Forms.ToolStrip tsDetail;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbCloseDetail;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripButton tBtnSave;
        private System.Windows.Forms.ToolStripButton tBtnEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnRedo;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.TreeView tvSchool;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripButton tBtnAdd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStudentNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColSex;
        private System.Data.DataView dv;
    }
}
