/*
 * Lists the question stores read through the BLL object, shows the selected store's details in a
 * property grid, and sends toolbar and context-menu commands to the BLL, to RemoteUniDac or to
 * modal dialogs. The constructor loads the list once. Each selection change refills the single
 * shared storeEntity, and most commands then read the store id, name, data file and password from
 * it. The cached dsStore table supplies per-row passwords for commands that loop over several
 * selected items. Commands that change the set of stores either reload the whole list or remove
 * the affected ListView item on success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
namespace Lorririx.NetExam.UI
{
	public class FmQuestionStore : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.ImageList imageListLarge;
		private System.Windows.Forms.MenuStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tBtnNew;
		private System.Windows.Forms.ToolStripButton tBtnOpen;
		private System.Windows.Forms.ToolStripButton tBtnDel;
		private System.Windows.Forms.ToolStripButton tBtnRename;
		private System.Windows.Forms.ToolStripButton tBtnImport;
		private System.Windows.Forms.ToolStripButton tBtnOutport;
		private System.Windows.Forms.ListView lvStore;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mniNew;
		private System.Windows.Forms.ToolStripMenuItem mniOpen;
		private System.Windows.Forms.ToolStripMenuItem mniDel;
		private System.Windows.Forms.ToolStripMenuItem mniRename;
		private System.Windows.Forms.ToolStripMenuItem mniImport;
		private System.Windows.Forms.ToolStripMenuItem mniOutport;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.ImageList imageListLitt;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem mniSetPwd;
		private System.Windows.Forms.ToolStripMenuItem mniAttach;
		private System.Windows.Forms.ToolStripMenuItem mniBackup;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mniView;
		private System.Windows.Forms.ToolStripMenuItem mniLargeView;
		private System.Windows.Forms.ToolStripMenuItem mniSmallView;
		private System.Windows.Forms.ToolStripMenuItem mniDetailView;
		private System.Windows.Forms.ToolStripMenuItem mniRestore;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolStripMenuItem mniAbrupt;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Owns the image lists and the context menu built in InitializeComponent, so disposing it
		/// releases them along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripButton tBtnCopyTo;
		private System.Windows.Forms.ToolStripMenuItem miCopyTo;
		private System.Windows.Forms.ToolStripButton btnAddQuestion;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton btnSetKnowpoint;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem mniSetKnowPoint;

		/// <summary>
		/// Disposes the owned components only on an explicit Dispose (disposing true), then lets
		/// the base Form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmQuestionStore));
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
			this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip1 = new System.Windows.Forms.MenuStrip();
			this.tBtnNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tBtnOpen = new System.Windows.Forms.ToolStripButton();
			this.tBtnDel = new System.Windows.Forms.ToolStripButton();
			this.tBtnRename = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tBtnCopyTo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.btnAddQuestion = new System.Windows.Forms.ToolStripButton();
			this.tBtnImport = new System.Windows.Forms.ToolStripButton();
			this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
			this.lvStore = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mniNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mniOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mniDel = new System.Windows.Forms.ToolStripMenuItem();
			this.mniRename = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mniAbrupt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mniSetPwd = new System.Windows.Forms.ToolStripMenuItem();
			this.mniView = new System.Windows.Forms.ToolStripMenuItem();
			this.mniLargeView = new System.Windows.Forms.ToolStripMenuItem();
			this.mniSmallView = new System.Windows.Forms.ToolStripMenuItem();
			this.mniDetailView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.miCopyTo = new System.Windows.Forms.ToolStripMenuItem();
			this.mniImport = new System.Windows.Forms.ToolStripMenuItem();
			this.mniOutport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mniAttach = new System.Windows.Forms.ToolStripMenuItem();
			this.mniBackup = new System.Windows.Forms.ToolStripMenuItem();
			this.mniRestore = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.imageListLitt = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.btnSetKnowpoint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.mniSetKnowPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListLarge
			// 
			this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
			this.imageListLarge.TransparentColor = System.Drawing.SystemColors.Control;
			this.imageListLarge.Images.SetKeyName(0, "store1.jpg");
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnNew,
            this.toolStripSeparator1,
            this.tBtnOpen,
            this.tBtnDel,
            this.tBtnRename,
            this.toolStripSeparator2,
            this.btnSetKnowpoint,
            this.toolStripSeparator6,
            this.tBtnCopyTo,
            this.toolStripSeparator5,
            this.btnAddQuestion,
            this.tBtnImport,
            this.tBtnOutport});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.toolStrip1.ShowItemToolTips = true;
			this.toolStrip1.Size = new System.Drawing.Size(675, 41);
			this.toolStrip1.TabIndex = 43;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tBtnNew
			// 
			this.tBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tBtnNew.Image")));
			this.tBtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnNew.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnNew.Name = "tBtnNew";
			this.tBtnNew.Size = new System.Drawing.Size(60, 37);
			this.tBtnNew.Text = "新建题库";
			this.tBtnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnNew.Click += new System.EventHandler(this.tBtnNew_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
			// 
			// tBtnOpen
			// 
			this.tBtnOpen.Enabled = false;
			this.tBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOpen.Image")));
			this.tBtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnOpen.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnOpen.Name = "tBtnOpen";
			this.tBtnOpen.Size = new System.Drawing.Size(60, 37);
			this.tBtnOpen.Text = "打开题库";
			this.tBtnOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnOpen.ToolTipText = "打开当前选定题库";
			this.tBtnOpen.Click += new System.EventHandler(this.tBtnOpen_Click);
			// 
			// tBtnDel
			// 
			this.tBtnDel.Enabled = false;
			this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
			this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnDel.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnDel.Name = "tBtnDel";
			this.tBtnDel.Size = new System.Drawing.Size(60, 37);
			this.tBtnDel.Text = "删除题库";
			this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnDel.ToolTipText = "删除当前选定题库";
			this.tBtnDel.Click += new System.EventHandler(this.tBtnDel_Click);
			// 
			// tBtnRename
			// 
			this.tBtnRename.Enabled = false;
			this.tBtnRename.Image = ((System.Drawing.Image)(resources.GetObject("tBtnRename.Image")));
			this.tBtnRename.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnRename.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnRename.Name = "tBtnRename";
			this.tBtnRename.Size = new System.Drawing.Size(48, 37);
			this.tBtnRename.Text = "重命名";
			this.tBtnRename.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnRename.ToolTipText = "重命名题库";
			this.tBtnRename.Click += new System.EventHandler(this.tBtnRename_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
			// 
			// tBtnCopyTo
			// 
			this.tBtnCopyTo.Enabled = false;
			this.tBtnCopyTo.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCopyTo.Image")));
			this.tBtnCopyTo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnCopyTo.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnCopyTo.Name = "tBtnCopyTo";
			this.tBtnCopyTo.Size = new System.Drawing.Size(57, 37);
			this.tBtnCopyTo.Text = "复制到...";
			this.tBtnCopyTo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnCopyTo.ToolTipText = "把当前题库复制到其他题库";
			this.tBtnCopyTo.Click += new System.EventHandler(this.tBtnCopyTo_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 41);
			// 
			// btnAddQuestion
			// 
			this.btnAddQuestion.Enabled = false;
			this.btnAddQuestion.Image = ((System.Drawing.Image)(resources.GetObject("btnAddQuestion.Image")));
			this.btnAddQuestion.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAddQuestion.Margin = new System.Windows.Forms.Padding(2);
			this.btnAddQuestion.Name = "btnAddQuestion";
			this.btnAddQuestion.Size = new System.Drawing.Size(60, 37);
			this.btnAddQuestion.Text = "录入题目";
			this.btnAddQuestion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnAddQuestion.ToolTipText = "录入题目";
			this.btnAddQuestion.Click += new System.EventHandler(this.btnAddQuestion_Click);
			// 
			// tBtnImport
			// 
			this.tBtnImport.Enabled = false;
			this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
			this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnImport.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnImport.Name = "tBtnImport";
			this.tBtnImport.Size = new System.Drawing.Size(60, 37);
			this.tBtnImport.Text = "导入题目";
			this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnImport.ToolTipText = "从Excel导入题目";
			this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
			// 
			// tBtnOutport
			// 
			this.tBtnOutport.Enabled = false;
			this.tBtnOutport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOutport.Image")));
			this.tBtnOutport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tBtnOutport.Margin = new System.Windows.Forms.Padding(2);
			this.tBtnOutport.Name = "tBtnOutport";
			this.tBtnOutport.Size = new System.Drawing.Size(60, 37);
			this.tBtnOutport.Text = "导出题目";
			this.tBtnOutport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tBtnOutport.ToolTipText = "导出题目到Excel";
			this.tBtnOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
			// 
			// lvStore
			// 
			this.lvStore.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvStore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
			this.lvStore.ContextMenuStrip = this.contextMenuStrip1;
			this.lvStore.Dock = System.Windows.Forms.DockStyle.Fill;
			listViewGroup1.Header = "ListViewGroup";
			listViewGroup1.Name = "(未分组)";
			this.lvStore.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
			this.lvStore.LabelEdit = true;
			this.lvStore.LargeImageList = this.imageListLarge;
			this.lvStore.Location = new System.Drawing.Point(5, 5);
			this.lvStore.Name = "lvStore";
			this.lvStore.Size = new System.Drawing.Size(421, 429);
			this.lvStore.SmallImageList = this.imageListSmall;
			this.lvStore.StateImageList = this.imageListLitt;
			this.lvStore.TabIndex = 7;
			this.lvStore.UseCompatibleStateImageBehavior = false;
			this.lvStore.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvStore_AfterLabelEdit);
			this.lvStore.SelectedIndexChanged += new System.EventHandler(this.lvStore_SelectedIndexChanged);
			this.lvStore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvStore_KeyDown);
			this.lvStore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvStore_KeyPress);
			this.lvStore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvStore_MouseDoubleClick);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "题目名称";
			this.columnHeader2.Width = 140;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "题库代号";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "创建日期";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "文件";
			this.columnHeader4.Width = 260;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniNew,
            this.mniOpen,
            this.mniDel,
            this.mniRename,
            this.toolStripSeparator3,
            this.mniAbrupt,
            this.toolStripMenuItem4,
            this.mniSetPwd,
            this.mniView,
            this.toolStripSeparator7,
            this.mniSetKnowPoint,
            this.toolStripSeparator4,
            this.miCopyTo,
            this.mniImport,
            this.mniOutport,
            this.toolStripMenuItem3,
            this.mniAttach,
            this.mniBackup,
            this.mniRestore});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(153, 364);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// mniNew
			// 
			this.mniNew.Name = "mniNew";
			this.mniNew.Size = new System.Drawing.Size(152, 22);
			this.mniNew.Text = "新建";
			this.mniNew.Click += new System.EventHandler(this.tBtnNew_Click);
			// 
			// mniOpen
			// 
			this.mniOpen.Name = "mniOpen";
			this.mniOpen.Size = new System.Drawing.Size(152, 22);
			this.mniOpen.Text = "打开";
			this.mniOpen.Click += new System.EventHandler(this.tBtnOpen_Click);
			// 
			// mniDel
			// 
			this.mniDel.Name = "mniDel";
			this.mniDel.Size = new System.Drawing.Size(152, 22);
			this.mniDel.Text = "删除";
			this.mniDel.Click += new System.EventHandler(this.tBtnDel_Click);
			// 
			// mniRename
			// 
			this.mniRename.Name = "mniRename";
			this.mniRename.Size = new System.Drawing.Size(152, 22);
			this.mniRename.Text = "重命名";
			this.mniRename.Click += new System.EventHandler(this.tBtnRename_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
			// 
			// mniAbrupt
			// 
			this.mniAbrupt.Name = "mniAbrupt";
			this.mniAbrupt.Size = new System.Drawing.Size(152, 22);
			this.mniAbrupt.Text = "分离";
			this.mniAbrupt.Click += new System.EventHandler(this.mniAbrupt_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
			// 
			// mniSetPwd
			// 
			this.mniSetPwd.Name = "mniSetPwd";
			this.mniSetPwd.Size = new System.Drawing.Size(152, 22);
			this.mniSetPwd.Text = "设置密码";
			this.mniSetPwd.Click += new System.EventHandler(this.mniSetPwd_Click);
			// 
			// mniView
			// 
			this.mniView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniLargeView,
            this.mniSmallView,
            this.mniDetailView});
			this.mniView.Name = "mniView";
			this.mniView.Size = new System.Drawing.Size(152, 22);
			this.mniView.Text = "查看";
			// 
			// mniLargeView
			// 
			this.mniLargeView.Name = "mniLargeView";
			this.mniLargeView.Size = new System.Drawing.Size(152, 22);
			this.mniLargeView.Text = "大图标";
			this.mniLargeView.Click += new System.EventHandler(this.mniLargeView_Click);
			// 
			// mniSmallView
			// 
			this.mniSmallView.Name = "mniSmallView";
			this.mniSmallView.Size = new System.Drawing.Size(152, 22);
			this.mniSmallView.Text = "小图标";
			this.mniSmallView.Click += new System.EventHandler(this.mniSmallView_Click);
			// 
			// mniDetailView
			// 
			this.mniDetailView.Name = "mniDetailView";
			this.mniDetailView.Size = new System.Drawing.Size(152, 22);
			this.mniDetailView.Text = "详细信息";
			this.mniDetailView.Click += new System.EventHandler(this.mniDetailView_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
			// 
			// miCopyTo
			// 
			this.miCopyTo.Name = "miCopyTo";
			this.miCopyTo.Size = new System.Drawing.Size(152, 22);
			this.miCopyTo.Text = "复制到...";
			this.miCopyTo.Click += new System.EventHandler(this.tBtnCopyTo_Click);
			// 
			// mniImport
			// 
			this.mniImport.Name = "mniImport";
			this.mniImport.Size = new System.Drawing.Size(152, 22);
			this.mniImport.Text = "导入题目";
			this.mniImport.Click += new System.EventHandler(this.tBtnImport_Click);
			// 
			// mniOutport
			// 
			this.mniOutport.Name = "mniOutport";
			this.mniOutport.Size = new System.Drawing.Size(152, 22);
			this.mniOutport.Text = "导出题目";
			this.mniOutport.Click += new System.EventHandler(this.tBtnOutport_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
			// 
			// mniAttach
			// 
			this.mniAttach.Name = "mniAttach";
			this.mniAttach.Size = new System.Drawing.Size(152, 22);
			this.mniAttach.Text = "附加题库";
			this.mniAttach.Click += new System.EventHandler(this.mniAttach_Click);
			// 
			// mniBackup
			// 
			this.mniBackup.Name = "mniBackup";
			this.mniBackup.Size = new System.Drawing.Size(152, 22);
			this.mniBackup.Text = "备份题库";
			this.mniBackup.Click += new System.EventHandler(this.mniBackup_Click);
			// 
			// mniRestore
			// 
			this.mniRestore.Name = "mniRestore";
			this.mniRestore.Size = new System.Drawing.Size(152, 22);
			this.mniRestore.Text = "还原题库";
			this.mniRestore.Click += new System.EventHandler(this.mniRestore_Click);
			// 
			// imageListSmall
			// 
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSmall.Images.SetKeyName(0, "store_small.jpg");
			// 
			// imageListLitt
			// 
			this.imageListLitt.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLitt.ImageStream")));
			this.imageListLitt.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListLitt.Images.SetKeyName(0, "store_litt.jpg");
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.propertyGrid1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(434, 41);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(241, 439);
			this.tableLayoutPanel1.TabIndex = 44;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsDisabledLinkColor = System.Drawing.Color.Black;
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.Location = new System.Drawing.Point(5, 34);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.NoSort;
			this.propertyGrid1.Size = new System.Drawing.Size(229, 400);
			this.propertyGrid1.TabIndex = 45;
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(5, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 27);
			this.label1.TabIndex = 46;
			this.label1.Text = "题库属性";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Controls.Add(this.lvStore, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 41);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(431, 439);
			this.tableLayoutPanel2.TabIndex = 45;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter1.Location = new System.Drawing.Point(431, 41);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 439);
			this.splitter1.TabIndex = 46;
			this.splitter1.TabStop = false;
			// 
			// btnSetKnowpoint
			// 
			this.btnSetKnowpoint.Enabled = false;
			this.btnSetKnowpoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetKnowpoint.Image")));
			this.btnSetKnowpoint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSetKnowpoint.Margin = new System.Windows.Forms.Padding(2);
			this.btnSetKnowpoint.Name = "btnSetKnowpoint";
			this.btnSetKnowpoint.Size = new System.Drawing.Size(72, 37);
			this.btnSetKnowpoint.Text = "知识点设置";
			this.btnSetKnowpoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSetKnowpoint.ToolTipText = "设置当前题库的知识点";
			this.btnSetKnowpoint.Click += new System.EventHandler(this.btnSetKnowpoint_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 41);
			// 
			// mniSetKnowPoint
			// 
			this.mniSetKnowPoint.Name = "mniSetKnowPoint";
			this.mniSetKnowPoint.Size = new System.Drawing.Size(152, 22);
			this.mniSetKnowPoint.Text = "知识点设置...";
			this.mniSetKnowPoint.Click += new System.EventHandler(this.btnSetKnowpoint_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
			// 
			// FmQuestionStore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(675, 480);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FmQuestionStore";
			this.Text = "FmQuestionStore";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
		/// <summary>
		/// Single BLL instance through which every store command reaches the server; most of its
		/// methods report success as the string "OK" and otherwise return the reason text.
		/// </summary>
		private Lorririx.NetExam.BLL.QuestionStoreBll store = null;
		/// <summary>
		/// Cached result of the last ReadStoreList; its "Store_List" table is searched by StoreId
		/// for passwords and is edited in place when a password changes.
		/// </summary>
		private DataSet dsStore = null;
		public FmQuestionStore()
		{
			// Must run before RenderStoreList, which fills lvStore and propertyGrid1.
			InitializeComponent();

			store = new Lorririx.NetExam.BLL.QuestionStoreBll();
			// Created before the list is loaded because RenderStoreList puts it into the property
			// grid.
			storeEntity = new QuestionStoreEntity();
			
			RenderStoreList();
		}
		/// <summary>
		/// One entity shared by all commands; selection handling resets and refills it instead of
		/// replacing it.
		/// </summary>
		private QuestionStoreEntity storeEntity;

		#region 数据操作
		/// <summary>
		/// 读取所有试题库，并在窗口里显示
		/// </summary>
		private void RenderStoreList()
		{
			try
			{
				
				// Each reload replaces the cached data set and rebuilds the item list from
				// scratch, so items removed or renamed elsewhere appear correctly again.
				dsStore = store.ReadStoreList();
				// Clearing the groups leaves the items ungrouped; the designer's single group does
				// not survive the first load.
				lvStore.Groups.Clear();
				lvStore.Items.Clear();
				foreach(DataRow r in dsStore.Tables["Store_List"].Rows)
				{
					string id = r["StoreId"].ToString().Trim();
					string name = r["StoreName"].ToString().Trim();
					string date = r["CreateDate"].ToString();
					// TrimEnd strips every trailing '0' and ':' character, so a value ending in "
					// 0:00:00" loses that whole tail but keeps the space before it.
					AddNewStoreItem(id,name,date.TrimEnd('0',':'),r["FileName"].ToString().Trim(),r["Discript"].ToString().Trim(),r["SubjectId"].ToString().Trim(),false);
				}
				//如果以上出现异常，则propertyGrid1.SelectedObject为空。
				//现象：属性显示空白
				propertyGrid1.SelectedObject = storeEntity;
			}
			catch(Exception rex)
			{
				MessageBox.Show(rex.Message,"数据加载发生异常");
			}
		}
		/// <summary>
		/// 新增一个题库，并在窗口里显示
		/// </summary>
		/// <param name="storeId">题库代号</param>
		/// <param name="storeName">题库名称</param>
		/// <param name="date">创建日期</param>
		/// <param name="fileName">数据文件</param>
		/// <param name="discript">简要描述</param>
		/// <param name="subject">科目</param>
		/// <param name="LableEdit">指示是否启动重命名</param>
		private void AddNewStoreItem(string storeId,string storeName,string date,string fileName,string discript,string subject,bool LableEdit)
		{
			// Text holds the name and Tag holds the store id, and the handlers use Tag as the key
			// for every BLL call.
			ListViewItem lvi = new ListViewItem();
			lvi.Text = storeName;
			lvi.Tag = storeId;
			// Index 0 is the only image in each of the three image lists.
			lvi.ImageIndex  = 0;
			// Sub-item positions are fixed: 0 is the name, 1 the id, 2 the date, 3 the file, 4 the
			// description and 5 the subject. Selection handling reads 2, 3 and 5, and delete reads
			// 3. Only the first four have column headers, so description and subject never show in
			// Details view.
			lvi.SubItems.AddRange(new ListViewItem.ListViewSubItem[] {
				new ListViewItem.ListViewSubItem(lvi,storeId),
						 new ListViewItem.ListViewSubItem(lvi,date),
						 new ListViewItem.ListViewSubItem(lvi,fileName),
						 new ListViewItem.ListViewSubItem(lvi,discript),
						 new ListViewItem.ListViewSubItem(lvi,subject)});
			lvStore.Items.Add(lvi);
			// RenderStoreList always passes false; true would put the new item straight into label
			// editing, which ends in lvStore_AfterLabelEdit.
			if(LableEdit)
				lvi.BeginEdit();
		}
		#endregion

		#region 界面操作
		//根据名字获取一个listviewGroup的对象，如果没有，返回null

		/// <summary>
		/// 根据科目获取其所在的组
		/// </summary>
		/// <param name="strSubject">科目</param>
		/// <returns></returns>
		private ListViewGroup getGroupByName(string strSubject)
		{
			// An empty subject returns null without scanning; otherwise the group Name must match
			// exactly.
			if(strSubject==string.Empty)
				return null;
			foreach(ListViewGroup vg in lvStore.Groups)
			{
				if(vg.Name ==strSubject)
					return vg;
			}
			return null;
		}
		/// <summary>
		/// 处理打开一个题库的操作
		/// </summary>
		private void openStore()
		{
			try
			{
				DlgEntryPwd dlg;
				// The password comes from the shared entity, filled from dsStore when the item was
				// selected; cancelling the dialog returns before the cursor changes.
				if(storeEntity.PassWord!="")
				{
					dlg = new DlgEntryPwd(storeEntity.PassWord);
					if(dlg.ShowDialog()!=DialogResult.OK){
						return;
					}
				}
				this.Cursor = Cursors.WaitCursor;
				//基础题库
				FmQuestionEditor m = new FmQuestionEditor(storeEntity.题库代号);
				m.Text = "试题管理器 ["+storeEntity.题库名称+"]";
				m.Tag = this.storeEntity.题库名称;
				m.ShowDialog();
				
			}
			catch(Exception)
			{
				// Any exception from the password dialog or the editor ends up here with the same
				// fixed message.
				MessageBox.Show("题库打开失败，请检查以下原因：\n1、题库文件是否存在；\n2、题库文件是否为系统不可识别文件。","");
			}
			// Placed after try/catch so the default cursor returns on both success and failure.
			this.Cursor = Cursors.Default;
		}
		#endregion

		private void lvStore_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//切换题库时，更新题库属性
			if(lvStore.SelectedItems.Count>0)
			{
				try
				{
					// Reset first so a field not found for the new item, such as a missing
					// password row, does not keep the previous store's value.
					this.storeEntity.Reset();
					//根据listView的选中项的相应Subitem赋值给QuestionStoreEntity
					this.storeEntity.题库代号 = lvStore.SelectedItems[0].Tag.ToString();
					this.storeEntity.题库名称 = lvStore.SelectedItems[0].Text;
					this.storeEntity.创建日期 = lvStore.SelectedItems[0].SubItems[2].Text ;
					this.storeEntity.所属科目 = lvStore.SelectedItems[0].SubItems[5].Text;
					// Store id "1" gets an empty data file, which backup and restore then pass on
					// unchanged; the same id is refused by delete and detach.
					if(storeEntity.题库代号=="1")
						this.storeEntity.数据文件 = "";
					else
					this.storeEntity.数据文件 = lvStore.SelectedItems[0].SubItems[3].Text;

					//从表中读取题库的口令
					DataRow[] rs = dsStore.Tables["Store_List"].Select("StoreId = '"+lvStore.SelectedItems[0].Tag.ToString().Trim()+"'");
					if(rs.Length>0)
						this.storeEntity.PassWord = rs[0]["passwords"].ToString();
					//获取题库的容量
					store.GetStoreCapacity(this.storeEntity);
				}
				catch{}
				finally
				{
					// In finally, so the buttons are enabled even when filling the entity threw
					// and the catch swallowed it.
					btnSetKnowpoint.Enabled =  btnAddQuestion.Enabled =  tBtnCopyTo.Enabled = tBtnDel.Enabled= tBtnImport.Enabled = tBtnOutport.Enabled = tBtnRename.Enabled = tBtnOpen.Enabled =    true;
				}
			}
			else
			{
				storeEntity.Reset();
				// With nothing selected every store-level button is disabled and the entity is
				// left empty.
				btnSetKnowpoint.Enabled =  btnAddQuestion.Enabled =    tBtnCopyTo.Enabled =tBtnDel.Enabled = tBtnImport.Enabled = tBtnOutport.Enabled = tBtnRename.Enabled = tBtnOpen.Enabled = false;
			}
			// Reassigning and refreshing are needed because the grid holds the same object, whose
			// fields changed in place.
			propertyGrid1.SelectedObject = storeEntity;
			propertyGrid1.Refresh();
		}

		#region 题库操作
		/// <summary>
		/// 新建题库
		/// </summary>
		private void tBtnNew_Click(object sender, System.EventArgs e)
		{
			string rs="";
			// The new store is created for the current SysEnv.UserId; on "OK" the whole list is
			// reloaded to pick it up.
			rs = store.CreateNewStore(SysEnv.UserId);
			if(rs=="OK")
			{
				RenderStoreList();
			}
			else
			{
				MessageBox.Show("新建题库失败! 服务器返回的原因是:\n"+rs);
			}
		}
		/// <summary>
		/// 设置窗体的View属性为大图标
		/// </summary>
		private void mniLargeView_Click(object sender, System.EventArgs e)
		{
			// LargeIcon uses LargeImageList, so no image list is swapped here.
			lvStore.View = View.LargeIcon;
		}

		/// <summary>
		/// 设置窗体的View属性为小图标
		/// </summary>
		private void mniSmallView_Click(object sender, System.EventArgs e)
		{
			// SmallIcon and Details both draw from SmallImageList, so each view puts its own list
			// in place before switching.
			lvStore.SmallImageList = imageListSmall;
			lvStore.View = View.SmallIcon;
		}

		/// <summary>
		/// 设置详细视图
		/// </summary>
		private void mniDetailView_Click(object sender, System.EventArgs e)
		{
			lvStore.SmallImageList = imageListLitt;
			lvStore.View = View.Details;
		}
		/// <summary>
		/// 打开一个题库。只有当选择项大于零时执行。
		/// </summary>
		private void tBtnOpen_Click(object sender, System.EventArgs e)
		{

			if(lvStore.SelectedItems.Count>0)
			{
				openStore();
				
			}
		}

		/// <summary>
		/// 删除某个题库
		/// </summary>
		private void tBtnDel_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("您确定要删除所选中的题库吗？删除后无法恢复！","请确认",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)==DialogResult.Yes)
			{
				// The form stays disabled while the selected stores are processed one by one; each
				// one succeeds or fails on its own.
				this.Enabled = false;
				foreach(ListViewItem item in lvStore.SelectedItems)
				{
					// Store id "1" is skipped with a notice, and the loop carries on with the next
					// item.
					if(item.Tag.ToString().Trim()=="1"){
						MessageBox.Show("系统题库不允许删除！","提示");
						continue;
					}
					try
					{
						//从表中读取题库的口令
						DataRow[] rs = dsStore.Tables["Store_List"].Select("StoreId = '"+item.Tag.ToString().Trim()+"'");
						// If no row matches, rs[0] throws, and the catch below reports it for this
						// item only.
						string pwd=rs[0]["passwords"].ToString();
						if(pwd!=""){
							DlgEntryPwd dlg = new DlgEntryPwd(pwd);
							dlg.Text = "抱歉，【"+item.Text+"】需要密码。";
							if(dlg.ShowDialog()!=DialogResult.OK)
							{
								// Cancelling the password skips just this store; the remaining
								// ones are still processed.
								continue;
							}
						}
						// The server call gets the id and the file name from sub-item 3; the item
						// leaves the list only on "OK".
						string ret = store.DelStore(item.Tag.ToString().Trim(),item.SubItems[3].Text.Trim());
						if(ret=="OK"){
							item.Remove();
						}
						else
						{
							MessageBox.Show("删除失败! 服务器返回的原因是:\n"+ret);
						}
					}
					catch(Exception xx)
					{
						MessageBox.Show(xx.Message,"发生异常");
					}
				}
				this.Enabled = true;
			}
		}

		/// <summary>
		/// 重命名题库
		/// </summary>
		private void tBtnRename_Click(object sender, System.EventArgs e)
		{
			if(lvStore.SelectedItems.Count>0)
			{
				// Only the first selected item is edited; the commit happens in
				// lvStore_AfterLabelEdit.
				lvStore.SelectedItems[0].BeginEdit();
			}
		}

		private void lvStore_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			ListViewItem lvi = lvStore.Items[e.Item];
			try
			{
				// Label is null when editing was cancelled; null, empty and unchanged labels do
				// nothing.
				if(e.Label!=null&&e.Label!=""&&e.Label!=lvi.Text)
				{
					// The password checked is the one held in storeEntity for the current
					// selection.
					if(storeEntity.PassWord!="")
					{
						DlgEntryPwd dlg = new DlgEntryPwd(storeEntity.PassWord);
						dlg.Text = "抱歉，【"+lvi.Text+"】需要密码。";
						if(dlg.ShowDialog()!=DialogResult.OK)
						{
							return;
						}
					}
					store.Rename(lvi.Tag.ToString().Trim(),e.Label.Trim());
				}
			}
			catch(Exception xx)
			{
				MessageBox.Show(xx.Message,"操作失败");
			}
		}
		#endregion


		#region 试题操作
		/// <summary>
		/// 导入题目
		/// </summary>
		private void tBtnImport_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the current store id and does the import itself.
			DlgImportQuestion dlg = new DlgImportQuestion(this.storeEntity.题库代号);
			dlg.ShowDialog();
		}
		/// <summary>
		/// 导出题目
		/// </summary>
		private void tBtnOutport_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog() ;
			
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				this.Enabled = false;
				// Becomes true once any store has exported, so the open-folder prompt appears even
				// if later stores failed.
				bool noError = false;//指示是否有导出成功的题库
				
				
				foreach(ListViewItem item in lvStore.SelectedItems)
				{
					//从表中读取题库的口令
					try
					{
						DataRow[] rs = dsStore.Tables["Store_List"].Select("StoreId = '"+item.Tag.ToString().Trim()+"'");
						string pwd=rs[0]["passwords"].ToString();
						if(pwd!=""){
							DlgEntryPwd dlg2 = new DlgEntryPwd(pwd);
							dlg2.Text = "抱歉，【"+item.Text+"】需要密码。";
							if(dlg2.ShowDialog()!=DialogResult.OK)
							{
								// Unlike delete and detach, cancelling a password here stops the
								// whole loop, so later stores are not exported.
								break;
							}
						}
						// One file per store, named from the folder, the store name and a fixed
						// suffix; a store called "A" is written to "<folder>\A题目.xls".
						string path = dlg.SelectedPath+"\\"+item.Text.Trim()+"题目.xls";
						this.store.ExportQuestions(item.Tag.ToString().Trim(),path);
						noError = true;
					}
					catch(Exception xx)
					{
						MessageBox.Show(xx.Message,"操作失败");
					}
				}

				if(noError&&MessageBox.Show("导出成功，是否打开文件夹？","成功",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
				{
					try
					{
						// Starts a process whose file name is the chosen folder, so the exported
						// files are shown; failures only show a message.
						System.Diagnostics.Process prc = new System.Diagnostics.Process();
						prc.StartInfo.FileName = dlg.SelectedPath;
						prc.Start();
					}
					catch(Exception xx)
					{
						MessageBox.Show(xx.Message,"操作失败");
					}
				}
				this.Enabled = true;
			}
		}
		#endregion



		private void lvStore_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The hit test stops a double-click on empty space from opening a store; openStore
			// uses the entity filled by the selection.
			ListViewHitTestInfo info = lvStore.HitTest(e.X,e.Y);
			if(info.Item!=null)
			{
				//打开题库
				openStore();
				
			}
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With a selection the item commands and the backup/restore block are shown and
			// View/New/Attach are hidden; without one it is the reverse. Separators 3, 4 and 7 are
			// never toggled.
			if(this.lvStore.SelectedItems.Count>0)
			{
				//显示
				this.mniSetKnowPoint.Visible = this.mniDel.Visible = this.mniAbrupt.Visible = this.mniSetPwd.Visible = this.mniImport.Visible = this.mniOutport.Visible = this.mniRename.Visible = this.mniOpen.Visible = this.miCopyTo.Visible = true;
				
				//隐藏
				this.mniView.Visible = this.mniNew.Visible = this.mniAttach.Visible = false;
				this.toolStripMenuItem3.Visible = this.mniBackup.Visible = this.mniRestore.Visible = this.toolStripMenuItem4.Visible  = true;
			}
			else
			{
				//隐藏
				this.mniSetKnowPoint.Visible = this.mniDel.Visible = this.mniAbrupt.Visible = this.mniSetPwd.Visible = this.mniImport.Visible = this.mniOutport.Visible = this.mniRename.Visible = this.mniOpen.Visible = this.miCopyTo.Visible = false;
				//显示
				this.mniView.Visible = this.mniNew.Visible = this.mniAttach.Visible =  true;
				this.toolStripMenuItem3.Visible = this.mniBackup.Visible = this.mniRestore.Visible = this.toolStripMenuItem4.Visible = false;
				

			}
		}

		private void mniSetPwd_Click(object sender, System.EventArgs e)
		{
			if(lvStore.SelectedItems.Count >0)
			{
				try
				{
					string id = lvStore.SelectedItems[0].Tag.ToString().Trim();
					// The dialog gets the store id and the current password.
					DlgSetPwd dlg = new DlgSetPwd(id,this.storeEntity.PassWord);
					dlg.ShowDialog();
					// Runs whatever the dialog result was, writing NewPassWord to both the cached
					// row and the entity, so later password prompts use it without a reload.
					dsStore.Tables["Store_List"].Select("StoreId = '"+id+"'")[0]["passwords"] = storeEntity.PassWord = dlg.NewPassWord;
				}
				catch{}
			}
		}
		//附加一个数据库
		private void mniAttach_Click(object sender, System.EventArgs e)
		{
			DlgAttachStore dlg = new DlgAttachStore();
			// The list is reloaded only when the attach dialog returns OK.
			if(dlg.ShowDialog()==DialogResult.OK)
				RenderStoreList();
		}

		//备份数据库
		private void mniBackup_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.AddExtension = true;
			dlg.Filter = "题库备份文件(*.bak)|*.bak";
			// AddExtension together with the filter appends .bak to the suggested name.
			dlg.FileName = this.storeEntity.题库名称+"备份";
			if(dlg.ShowDialog()==DialogResult.OK)
			{
				try
				{
					this.Enabled = false;

					// The target is the current entity's data file, which is empty for store "1".
					if(RemoteUniDac.BackupDataBase(dlg.FileName,this.storeEntity.数据文件))
						MessageBox.Show("备份成功!");
					else
						MessageBox.Show("抱歉，备份失败!");

				}
				catch(Exception xx)
				{
					MessageBox.Show(xx.Message,"备份失败");
				}
				finally
				{this.Enabled=true;}
			}
		}

		//还原一个数据库
		private void mniRestore_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "题库备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				if(MessageBox.Show("您确定要还原题库吗？还原后，当前题库将被覆盖！","",MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation)==DialogResult.OK)
				{
					this.Enabled = false;
					try
					{
						// Overwrites the data file of the current selection; there is no catch, so
						// exceptions propagate after finally re-enables the form.
						string ret = RemoteUniDac.RestoreDataBase(openFileDialog1.FileName,this.storeEntity.数据文件);
						if(ret=="OK")
							MessageBox.Show("还原成功!");
						else
							MessageBox.Show("还原失败，服务器返回的原因是：\n"+ret);
					}
					finally
					{
						this.Enabled = true;
					}
				}
			}
		}

		private void lvStore_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//键入回车
			if(e.KeyChar == '\r')
			{
				if(this.lvStore.SelectedItems.Count>0)
				{
					//打开题库
					openStore();
				}
			}
		}

		private void lvStore_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F2 starts renaming the first selected item, the same as the rename button.
			if(e.KeyCode == Keys.F2)
			{
				if(this.lvStore.SelectedItems.Count>0)
				{
					lvStore.SelectedItems[0].BeginEdit();
				}
			}
		}

		private void mniAbrupt_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("您确定要分离当前题库吗？","请确认",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)==DialogResult.Yes)
			{
				this.Enabled = false;
				try
				{
					foreach(ListViewItem item in lvStore.SelectedItems)
					{
						if(item.Tag.ToString().Trim()=="1"){
							MessageBox.Show("系统题库不允许分离！","提示");
							continue;
						}
						//从表中读取题库的口令
						DataRow[] rs = dsStore.Tables["Store_List"].Select("StoreId = '"+item.Tag.ToString().Trim()+"'");
						string pwd=rs[0]["passwords"].ToString();
						if(pwd!=""){
							DlgEntryPwd dlg = new DlgEntryPwd(pwd);
							dlg.Text = "抱歉，【"+item.Text+"】需要密码。";
							if(dlg.ShowDialog()!=DialogResult.OK)
							{
								continue;
							}
						}
						//判断题库是否已经使用中
						if(this.store.IsInUsed(item.Tag.ToString().Trim()))
						{
							MessageBox.Show("【"+item.Text+"】已在使用，不允许分离！");
							continue;
						}
						try
						{
						
							// Errors from the detach call itself are swallowed, so that item just
							// stays in the list.
							string ret = store.AbruptStore(item.Tag.ToString().Trim());
							if(ret=="OK")
								item.Remove();
							else
								MessageBox.Show(ret,"分离失败");
						}catch{}

					}
				}
				finally
				{
					this.Enabled = true;
				}
			}
		}

		private void tBtnCopyTo_Click(object sender, System.EventArgs e)
		{
			DlgQuestionCopy dlg = new DlgQuestionCopy(this.storeEntity.题库代号);
			dlg.Text = "复制";
			// The dialog raises QuestionCopy with the target store id, so the copy runs while the
			// dialog is still open.
			dlg.QuestionCopy += new Lorririx.NetExam.UI.DlgQuestionCopy.QuestionCopyHandler(QuestionCopy);
			dlg.ShowDialog();
		}
		private void QuestionCopy(string selectedStoreId)
		{
			// The copy goes from the store selected in this form to the target store chosen in the
			// dialog.
			string ret = store.CopyStore(this.storeEntity.题库代号,selectedStoreId);
			if(ret=="OK")
			{
				MessageBox.Show("复制完成!","提示");
			}
			else
			{
				MessageBox.Show("复制失败，服务器返回的原因是：\n"+ret,"提示");
			}
		}

		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			this.openFileDialog1.Title = "请选择题目文件（文件必须格式规范）";
			this.openFileDialog1.Filter = "Excel文件(*.xls)|*.xls";
			if(this.openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				this.Enabled = false;
				// Lets the disabled state repaint before the import call, which blocks the UI
				// thread.
				Application.DoEvents();
				try
				{
					this.store.ImportQuestions(this.storeEntity.题库代号,this.openFileDialog1.FileName);
					MessageBox.Show("题目导入成功！","导入成功");
				}
				catch(Exception xx)
				{
					// Any exception from the import is reported as a file-format error.
					MessageBox.Show("非法文件格式，错误原因是："+xx.Message,"严重错误");
				}
				finally
				{
					this.Enabled = true;
				}
			}
		}

		private void btnAddQuestion_Click(object sender, System.EventArgs e)
		{
			// Opens the entry dialog for the current store with an empty second argument; the
			// refresh callback below has an empty body.
			DlgQuesEditor dlgEditor = new DlgQuesEditor(this.storeEntity.题库代号,"");
			dlgEditor.doRefresh+=new DlgQuesEditor.QuestionRefreshHandler(dlgEditor_doRefresh);
			dlgEditor.ShowDialog();
		}
		/// <summary>
		/// 供录入题目窗体调用的回调函数
		/// </summary>
		/// <param name="qe"></param>
		private void dlgEditor_doRefresh(QuestionEntity qe)
		{
		}

		private void btnSetKnowpoint_Click(object sender, System.EventArgs e)
		{
			// Knowledge-point settings are edited in a modal dialog for the current store id.
			DlgKownPointSet dlg = new DlgKownPointSet(this.storeEntity.题库代号);
			dlg.ShowDialog();
		}
	}
}
