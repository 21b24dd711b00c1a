namespace Lorririx.NetExam.UI
{
    partial class FmSiteManage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmSiteManage));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("考点列表");
            this.toolStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.tBtnSave = new System.Windows.Forms.ToolStripButton();
            this.tBtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.tBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tBtnSearch = new System.Windows.Forms.ToolStripButton();
            this.cmbSearchKey = new System.Windows.Forms.ToolStripComboBox();
            this.dgvSchool = new System.Windows.Forms.DataGridView();
            this.ColStudentNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvSchool = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchool)).BeginInit();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnImport,
            this.tBtnSave,
            this.tBtnRedo,
            this.toolStripSeparator1,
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
            this.toolStrip1.Size = new System.Drawing.Size(683, 41);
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
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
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
            this.tBtnRedo.Click += new System.EventHandler(this.tBtnRedo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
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
            this.tBtnDel.Click += new System.EventHandler(this.tBtnDel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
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
            // dgvSchool
            // 
            this.dgvSchool.AllowUserToDeleteRows = false;
            this.dgvSchool.AllowUserToOrderColumns = true;
            this.dgvSchool.BackgroundColor = System.Drawing.Color.White;
            this.dgvSchool.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSchool.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColStudentNo,
            this.ColName,
            this.Column1,
            this.ColSex,
            this.ColGroup,
            this.colZone});
            this.dgvSchool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSchool.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvSchool.Location = new System.Drawing.Point(81, 41);
            this.dgvSchool.Name = "dgvSchool";
            this.dgvSchool.RowTemplate.Height = 23;
            this.dgvSchool.Size = new System.Drawing.Size(602, 479);
            this.dgvSchool.TabIndex = 0;
            this.dgvSchool.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStudent_CellValueChanged);
            this.dgvSchool.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvStudent_DataError);
            this.dgvSchool.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvStudent_RowPostPaint);
            this.dgvSchool.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvSchool_RowsAdded);
            this.dgvSchool.SelectionChanged += new System.EventHandler(this.dgvSchool_SelectionChanged);
            // 
            // ColStudentNo
            // 
            this.ColStudentNo.DataPropertyName = "SchoolId";
            this.ColStudentNo.HeaderText = "考点代号";
            this.ColStudentNo.Name = "ColStudentNo";
            this.ColStudentNo.Width = 140;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "SchoolName";
            this.ColName.HeaderText = "考点名称";
            this.ColName.Name = "ColName";
            this.ColName.Width = 140;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Executer";
            this.Column1.HeaderText = "监考人";
            this.Column1.Name = "Column1";
            // 
            // ColSex
            // 
            this.ColSex.DataPropertyName = "Telephone";
            this.ColSex.HeaderText = "联系方式";
            this.ColSex.Name = "ColSex";
            this.ColSex.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSex.Width = 120;
            // 
            // ColGroup
            // 
            this.ColGroup.DataPropertyName = "Address";
            this.ColGroup.HeaderText = "地址";
            this.ColGroup.Name = "ColGroup";
            this.ColGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColGroup.Width = 160;
            // 
            // colZone
            // 
            this.colZone.DataPropertyName = "ZoneCode";
            this.colZone.HeaderText = "所属区域";
            this.colZone.Name = "colZone";
            this.colZone.Visible = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(78, 41);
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
            this.pnlTree.Size = new System.Drawing.Size(78, 479);
            this.pnlTree.TabIndex = 60;
            this.pnlTree.Visible = false;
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
            this.tvSchool.Size = new System.Drawing.Size(78, 479);
            this.tvSchool.TabIndex = 0;
            this.tvSchool.Visible = false;
            this.tvSchool.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "学校.ico");
            this.imageList1.Images.SetKeyName(1, "学校科室.ICO");
            // 
            // FmSiteManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(683, 520);
            this.Controls.Add(this.dgvSchool);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmSiteManage";
            this.Text = "FmStudentRegistry";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchool)).EndInit();
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripButton tBtnSearch;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.ToolStripButton tBtnPrint;
        private System.Windows.Forms.DataGridView dgvSchool;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cmbSearchKey;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStripButton tBtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnRedo;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.TreeView tvSchool;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStudentNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSex;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZone;
    }
}
