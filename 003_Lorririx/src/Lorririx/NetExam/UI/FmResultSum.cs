/*
 * Shows exam scores in one grid, switching between a per-site summary and a per-candidate list.
 * The constructor fills the exam combo box from ResultLogic.ReadExamInfo and builds a two-level
 * site tree. Selecting a tree node runs treeView1_AfterSelect, which shares ExamId, dsResult and
 * dv with cmbExamList_SelectedIndexChanged and swaps the grid's column sets to match the loaded
 * data. Toolbar actions export or print the grid, or import result files and reload the current
 * node. Two more open the paper or history dialog for the row under the current cell, found
 * through dv. Most loads run inside try blocks whose catch is empty, so a failed load shows no
 * message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Xml;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// Both grid column sets are kept as fields, so treeView1_AfterSelect can remove and re-add
    /// them without building new columns.
    /// </summary>
    public class FmResultSum : Form
    {
        private DataTable tblExam;       //考试列表数据表
        private DataSet dsResult;        //结果数据集
        private DataView dv;             //自定义结果数据试图
        private DataSet dsSchool;        //单位树型数据集
        private Panel pnlBody;
        private System.Windows.Forms.Panel pnlChart;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnChartBar;
        private System.Windows.Forms.Button btnChartLine;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox picSwitch;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Trimmed SelectedValue of the exam combo box, or an empty string when nothing is
        /// selected. It is passed to every ResultLogic query and to the history dialog.
        /// </summary>
        private string ExamId="";
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.TreeView tvSchool;
        private System.Windows.Forms.MenuStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cmbExamList;
        private System.Windows.Forms.ToolStripButton tBtnOutport;
        private System.Windows.Forms.ToolStripButton tBtnPrint;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton tBtnHistory;
        private System.Windows.Forms.ToolStripButton tBtnOpenPaper;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStudentId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSingle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMulti;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColJudge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBlank;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOpration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMaxScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMinScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAvrage;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColPassing;
        private System.ComponentModel.IContainer components = null;

        public FmResultSum()
        {
            // InitializeComponent must run first, because both loaders write into controls it
            // creates.
            InitializeComponent();
            // The exam list is bound before the tree. When bindSchoolTree then selects the root
            // and loads the grid, ExamId can already hold the exam picked by the binding.
            LoadExamList();
            bindSchoolTree();
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadExamList()
        {
            try
            {
                // Table 0 of the returned set is used. The combo box shows ExamName and yields
                // ExamId as SelectedValue; an exception leaves the list empty.
                tblExam = ResultLogic.ReadExamInfo().Tables[0];
                this.cmbExamList.ComboBox.DisplayMember = "ExamName";
                this.cmbExamList.ComboBox.ValueMember = "ExamId";
                this.cmbExamList.ComboBox.DataSource = tblExam;
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// 绑定单位列表
        /// </summary>
        private void bindSchoolTree()
        {
            try
            {
                dsSchool = ResultLogic.ReadZoneTreeData(SysEnv.ProdID);
                // Clearing also drops the placeholder node "考点列表" that the designer added.
                tvSchool.Nodes.Clear();
                TreeNode root = new TreeNode();
                // The empty Tag marks the root as all sites. Its Name is not "SchoolNode", so
                // selecting it takes the summary branch and passes "" to getTotal.
                root.Tag = "";
                root.Text = "所有考点";
                tvSchool.Nodes.Add(root);
                foreach (DataRow mRow in dsSchool.Tables["Schl_BaseInfo"].Rows)
                {
                    TreeNode tNode = new TreeNode();
                    // This Name is the marker that both handlers test to choose the per-candidate
                    // layout. Tag carries SchoolId as a string for getResult.
                    tNode.Name = "SchoolNode";
                    tNode.Tag = mRow["SchoolId"].ToString();
                    tNode.Text = mRow["SchoolName"].ToString().Trim();
                    root.Nodes.Add(tNode);
                }
                tvSchool.Nodes[0].Expand();
                // Setting SelectedNode raises AfterSelect, so this line loads the summary for the
                // current exam.
                tvSchool.SelectedNode = tvSchool.Nodes[0];
            }
            catch
            {
            }
           
            
        }

        /// <summary>
        /// 切换考试
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExamList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ExamId = cmbExamList.ComboBox.SelectedValue == null ? "" : cmbExamList.ComboBox.SelectedValue.ToString().Trim();
                // A selected site node reloads its candidate layout and dv for the new exam.
                if (tvSchool.SelectedNode != null && tvSchool.SelectedNode.Name == "SchoolNode")
                    treeView1_AfterSelect(this.tvSchool, new TreeViewEventArgs(this.tvSchool.SelectedNode));
                else
                {
                    // With the root or no node selected, summary rows are bound straight to the
                    // Rslt_List table, with SysEnv.ProdID as the second argument. The grid columns
                    // are left as they are.
                    this.dsResult = ResultLogic.getTotal(this.ExamId,SysEnv.ProdID);
                    dgvResult.DataSource = dsResult.Tables["Rslt_List"];
                }
            }
            catch
            { 
            }
            

        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // The grid itself is passed, so the export follows whichever column set is currently
            // shown.
            DlgOutport dlg = new DlgOutport(this.dgvResult, "考试成绩清单");
            dlg.ShowDialog();
        }

        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            DataGridViewPrinter.Print_DataGridView(dgvResult);
        }

        private void dgvResult_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The rectangle covers the row header minus 4 pixels on the right. The text is the
            // 1-based row index, so RowIndex 0 draws "1". For the candidate view, sorted by score,
            // this number is the rank.
            System.Drawing.Rectangle rectangle=new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvResult.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvResult.RowHeadersDefaultCellStyle.Font, rectangle, dgvResult.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);

        }

        private void picSwitch_Click(object sender, EventArgs e)
        {
            // Image 1 is shown while the chart panel is visible and image 0 while it is hidden.
            pnlChart.Visible = !pnlChart.Visible;
            if(pnlChart.Visible)
                picSwitch.Image = imageList1.Images[1];
            else
                picSwitch.Image = imageList1.Images[0];

        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            // Centres the switch image horizontally; a body width of 658 gives X = (658 − 40) / 2
            // = 309.
            picSwitch.Location = new Point((pnlBody.Width - 40) / 2, 0);
        }

        private void btnChartLine_Click(object sender, EventArgs e)
        {
            
        }

        private void btnChartBar_Click(object sender, EventArgs e)
        {

        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The designer adds all fourteen columns, so clearing first keeps only one set in
                // the grid at a time.
                dgvResult.Columns.Clear();

                if (e.Node.Name == "SchoolNode")
                {
                    dgvResult.Columns.AddRange(ColStudentId, ColName, ColSingle, ColMulti, ColJudge, ColBlank, ColOpration, ColTotal, ColLevel);

                    dsResult = ResultLogic.getResult(ExamId, e.Node.Tag.ToString());
                    // Rows are ordered by ExamId ascending, then TotalScore descending. Totals 85
                    // and 92 in the same exam list 92 first.
                    dv = new DataView(dsResult.Tables[0], "", "ExamId,TotalScore desc", DataViewRowState.CurrentRows);
                    // With AutoGenerateColumns off, table columns outside the added set are not
                    // shown.
                    this.dgvResult.AutoGenerateColumns = false;
                    this.dgvResult.DataSource = dv;

                    // History and paper viewing need StudentId and Name, which only candidate rows
                    // carry.
                    this.tBtnHistory.Enabled = this.tBtnOpenPaper.Enabled = true;
                }
                else
                {
                    dgvResult.Columns.AddRange(ColUnit, ColMaxScore, ColMinScore, ColAvrage, ColPassing);

                    dsResult = ResultLogic.getTotal(ExamId, e.Node.Tag.ToString());
                    // Summary rows keep the order getTotal returned, because no sort is given.
                    dv = new DataView(dsResult.Tables["Rslt_List"], "", "", DataViewRowState.CurrentRows);
                    this.dgvResult.AutoGenerateColumns = false;
                    this.dgvResult.DataSource = dv;

                    this.tBtnHistory.Enabled = this.tBtnOpenPaper.Enabled = false;
                }
            }
            catch
            { 
            }
            
        }
        /// <summary>
        /// 导入考试结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "成绩数据文件(*.rst)|*.rst";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                int sucessCount = 0;
                // Each file is imported on its own. A failure shows a message for that file and
                // the loop goes on, so with three files and one failure the count ends at 2.
                foreach (string file in openFileDialog1.FileNames)
                {
                     try
                    {
                        ResultLogic.ImportResult(file);
                        sucessCount++;
                    }
                     catch
                     {
                         MessageBox.Show("文件 "+file+" 导入失败！");
                     }
                   
                }
                MessageBox.Show("成功导入 " + sucessCount.ToString() + " 个成绩上报文件。");
                // Reloads the grid for the selected node so that the imported scores appear.
                treeView1_AfterSelect(this.tvSchool, new TreeViewEventArgs(this.tvSchool.SelectedNode));
            }
        }

        private void tBtnOpenPaper_Click(object sender, EventArgs e)
        {
            // Returns without action when no candidate rows are loaded.
            if (dv != null && dv.Count > 0)
            {
                try
                {
                    // The grid is bound to dv, so the current row index picks the matching dv
                    // entry.
                    System.Data.DataRow mRow = dv[dgvResult.CurrentCell.RowIndex].Row;
                    // The remote paper is requested with the key ExamId + "\" + StudentId, both
                    // values trimmed.
                    string xmlText = SocketClient.CallRemotePaper(mRow["ExamId"].ToString().Trim()+"\\"+mRow["StudentId"].ToString().Trim());
                    XmlDocument doc=new XmlDocument();
                    // With a null resolver, LoadXml fetches no external DTDs or entities.
                    doc.XmlResolver = null;
                    // Malformed XML throws here and lands in the catch below.
                    doc.LoadXml(xmlText);
                    if (doc != null)
                    {
                        DlgResultViewer viewer = new DlgResultViewer(doc);
                        viewer.Text = "试卷查看器 - 【" + mRow["Name"].ToString()+"】 的答卷解析";
                        viewer.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("答卷文件不存在！");
                    }

                }
                catch
                {
                    // Any failure in the request, parsing or opening of the viewer is reported
                    // with this same message.
                    MessageBox.Show("答卷文件下载失败！");
                }

                
            }

        }

        /// <summary>
        /// 查看历次成绩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBtnHistory_Click(object sender, EventArgs e)
        {
            if (dv != null && dv.Count>0)
            {
                // Finds the row the same way as tBtnOpenPaper_Click.
                System.Data.DataRow mRow = dv[dgvResult.CurrentCell.RowIndex].Row;

                // The form's current ExamId is passed, not the row's own ExamId column.
                DlgResultHistory dlg = new DlgResultHistory(ExamId, mRow["StudentId"].ToString().Trim());
                dlg.Text = "成绩档案查看器 - 【" + mRow["Name"].ToString()+"】";
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two image lists; the child controls are disposed through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器生成的代码
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmResultSum));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("考点列表");
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlChart = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnChartBar = new System.Windows.Forms.Button();
            this.btnChartLine = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.picSwitch = new System.Windows.Forms.PictureBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvSchool = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbExamList = new System.Windows.Forms.ToolStripComboBox();
            this.tBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.tBtnOutport = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.tBtnHistory = new System.Windows.Forms.ToolStripButton();
            this.tBtnOpenPaper = new System.Windows.Forms.ToolStripButton();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.ColStudentId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSingle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMulti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJudge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBlank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOpration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMaxScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMinScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAvrage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColPassing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBody.SuspendLayout();
            this.pnlChart.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSwitch)).BeginInit();
            this.pnlTree.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.dgvResult);
            this.pnlBody.Controls.Add(this.pnlChart);
            this.pnlBody.Controls.Add(this.panel3);
            this.pnlBody.Controls.Add(this.splitter1);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(186, 41);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(658, 448);
            this.pnlBody.TabIndex = 0;
            // 
            // pnlChart
            // 
            this.pnlChart.BackColor = System.Drawing.Color.White;
            this.pnlChart.Controls.Add(this.panel2);
            this.pnlChart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlChart.Location = new System.Drawing.Point(0, 220);
            this.pnlChart.Name = "pnlChart";
            this.pnlChart.Size = new System.Drawing.Size(658, 214);
            this.pnlChart.TabIndex = 51;
            this.pnlChart.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnChartBar);
            this.panel2.Controls.Add(this.btnChartLine);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(115, 214);
            this.panel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "(百分比)";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "成绩分布示意图";
            // 
            // btnChartBar
            // 
            this.btnChartBar.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChartBar.Location = new System.Drawing.Point(27, 186);
            this.btnChartBar.Name = "btnChartBar";
            this.btnChartBar.Size = new System.Drawing.Size(60, 23);
            this.btnChartBar.TabIndex = 1;
            this.btnChartBar.Text = "柱状图";
            this.btnChartBar.UseVisualStyleBackColor = true;
            this.btnChartBar.Click += new System.EventHandler(this.btnChartBar_Click);
            // 
            // btnChartLine
            // 
            this.btnChartLine.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnChartLine.Location = new System.Drawing.Point(27, 157);
            this.btnChartLine.Name = "btnChartLine";
            this.btnChartLine.Size = new System.Drawing.Size(60, 23);
            this.btnChartLine.TabIndex = 0;
            this.btnChartLine.Text = "曲线图";
            this.btnChartLine.UseVisualStyleBackColor = true;
            this.btnChartLine.Click += new System.EventHandler(this.btnChartLine_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel3.Controls.Add(this.picSwitch);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 434);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(658, 10);
            this.panel3.TabIndex = 52;
            // 
            // picSwitch
            // 
            this.picSwitch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSwitch.Image = ((System.Drawing.Image)(resources.GetObject("picSwitch.Image")));
            this.picSwitch.Location = new System.Drawing.Point(225, 0);
            this.picSwitch.Name = "picSwitch";
            this.picSwitch.Size = new System.Drawing.Size(54, 10);
            this.picSwitch.TabIndex = 0;
            this.picSwitch.TabStop = false;
            this.picSwitch.Click += new System.EventHandler(this.picSwitch_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 444);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(658, 4);
            this.splitter1.TabIndex = 53;
            this.splitter1.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "up.bmp");
            this.imageList1.Images.SetKeyName(1, "down.BMP");
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvSchool);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 41);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(182, 448);
            this.pnlTree.TabIndex = 61;
            // 
            // tvSchool
            // 
            this.tvSchool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSchool.ImageIndex = 0;
            this.tvSchool.ImageList = this.imageList2;
            this.tvSchool.Location = new System.Drawing.Point(0, 0);
            this.tvSchool.Name = "tvSchool";
            treeNode1.Name = "节点0";
            treeNode1.Tag = "All";
            treeNode1.Text = "考点列表";
            this.tvSchool.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.tvSchool.SelectedImageIndex = 0;
            this.tvSchool.Size = new System.Drawing.Size(182, 448);
            this.tvSchool.TabIndex = 0;
            this.tvSchool.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "学校.ico");
            this.imageList2.Images.SetKeyName(1, "学校科室.ICO");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cmbExamList,
            this.tBtnPrint,
            this.tBtnOutport,
            this.tBtnImport,
            this.tBtnHistory,
            this.tBtnOpenPaper});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStrip1.ShowItemToolTips = true;
            this.toolStrip1.Size = new System.Drawing.Size(844, 41);
            this.toolStrip1.TabIndex = 62;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(68, 38);
            this.toolStripLabel2.Text = "考试名称：";
            // 
            // cmbExamList
            // 
            this.cmbExamList.AutoSize = false;
            this.cmbExamList.BackColor = System.Drawing.SystemColors.Window;
            this.cmbExamList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExamList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbExamList.Name = "cmbExamList";
            this.cmbExamList.Size = new System.Drawing.Size(240, 25);
            this.cmbExamList.SelectedIndexChanged += new System.EventHandler(this.cmbExamList_SelectedIndexChanged);
            // 
            // tBtnPrint
            // 
            this.tBtnPrint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tBtnPrint.Image")));
            this.tBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnPrint.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnPrint.Name = "tBtnPrint";
            this.tBtnPrint.Size = new System.Drawing.Size(36, 37);
            this.tBtnPrint.Text = "打印";
            this.tBtnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnPrint.Click += new System.EventHandler(this.tBtnPrint_Click);
            // 
            // tBtnOutport
            // 
            this.tBtnOutport.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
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
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(60, 37);
            this.tBtnImport.Text = "导入成绩";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "导入上报成绩";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // tBtnHistory
            // 
            this.tBtnHistory.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tBtnHistory.Image = ((System.Drawing.Image)(resources.GetObject("tBtnHistory.Image")));
            this.tBtnHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnHistory.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnHistory.Name = "tBtnHistory";
            this.tBtnHistory.Size = new System.Drawing.Size(60, 37);
            this.tBtnHistory.Text = "成绩档案";
            this.tBtnHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnHistory.Click += new System.EventHandler(this.tBtnHistory_Click);
            // 
            // tBtnOpenPaper
            // 
            this.tBtnOpenPaper.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tBtnOpenPaper.Image = ((System.Drawing.Image)(resources.GetObject("tBtnOpenPaper.Image")));
            this.tBtnOpenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnOpenPaper.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnOpenPaper.Name = "tBtnOpenPaper";
            this.tBtnOpenPaper.Size = new System.Drawing.Size(60, 37);
            this.tBtnOpenPaper.Text = "答卷分析";
            this.tBtnOpenPaper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnOpenPaper.Click += new System.EventHandler(this.tBtnOpenPaper_Click);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(182, 41);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 448);
            this.splitter2.TabIndex = 63;
            this.splitter2.TabStop = false;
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
            this.ColSingle,
            this.ColMulti,
            this.ColJudge,
            this.ColBlank,
            this.ColOpration,
            this.ColTotal,
            this.ColLevel,
            this.ColUnit,
            this.ColMaxScore,
            this.ColMinScore,
            this.ColAvrage,
            this.ColPassing});
            this.dgvResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResult.Location = new System.Drawing.Point(0, 0);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowTemplate.Height = 23;
            this.dgvResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new System.Drawing.Size(658, 220);
            this.dgvResult.TabIndex = 54;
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
            // ColSingle
            // 
            this.ColSingle.DataPropertyName = "Single";
            this.ColSingle.HeaderText = "单选题";
            this.ColSingle.Name = "ColSingle";
            this.ColSingle.ReadOnly = true;
            // 
            // ColMulti
            // 
            this.ColMulti.DataPropertyName = "Multi";
            this.ColMulti.HeaderText = "多选题";
            this.ColMulti.Name = "ColMulti";
            this.ColMulti.ReadOnly = true;
            // 
            // ColJudge
            // 
            this.ColJudge.DataPropertyName = "Judge";
            this.ColJudge.HeaderText = "判断题";
            this.ColJudge.Name = "ColJudge";
            this.ColJudge.ReadOnly = true;
            // 
            // ColBlank
            // 
            this.ColBlank.DataPropertyName = "Calking";
            this.ColBlank.HeaderText = "填空题";
            this.ColBlank.Name = "ColBlank";
            this.ColBlank.ReadOnly = true;
            // 
            // ColOpration
            // 
            this.ColOpration.DataPropertyName = "Oprate";
            this.ColOpration.HeaderText = "操作题";
            this.ColOpration.Name = "ColOpration";
            this.ColOpration.ReadOnly = true;
            // 
            // ColTotal
            // 
            this.ColTotal.DataPropertyName = "TotalScore";
            this.ColTotal.HeaderText = "总分";
            this.ColTotal.Name = "ColTotal";
            this.ColTotal.ReadOnly = true;
            // 
            // ColLevel
            // 
            this.ColLevel.DataPropertyName = "Level";
            this.ColLevel.HeaderText = "等级";
            this.ColLevel.Name = "ColLevel";
            this.ColLevel.ReadOnly = true;
            // 
            // ColUnit
            // 
            this.ColUnit.DataPropertyName = "MC";
            this.ColUnit.HeaderText = "考点名称";
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            this.ColUnit.Width = 200;
            // 
            // ColMaxScore
            // 
            this.ColMaxScore.DataPropertyName = "MaxScore";
            this.ColMaxScore.HeaderText = "最高分";
            this.ColMaxScore.Name = "ColMaxScore";
            this.ColMaxScore.ReadOnly = true;
            // 
            // ColMinScore
            // 
            this.ColMinScore.DataPropertyName = "MinScore";
            this.ColMinScore.HeaderText = "最低分";
            this.ColMinScore.Name = "ColMinScore";
            this.ColMinScore.ReadOnly = true;
            // 
            // ColAvrage
            // 
            this.ColAvrage.DataPropertyName = "AvgScore";
            this.ColAvrage.HeaderText = "平均分";
            this.ColAvrage.MaxInputLength = 8;
            this.ColAvrage.Name = "ColAvrage";
            this.ColAvrage.ReadOnly = true;
            // 
            // ColPassing
            // 
            this.ColPassing.DataPropertyName = "Passing";
            this.ColPassing.HeaderText = "及格率";
            this.ColPassing.Name = "ColPassing";
            this.ColPassing.ReadOnly = true;
            // 
            // FmResultSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 489);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FmResultSum";
            this.Text = "FmResult";
            this.pnlBody.ResumeLayout(false);
            this.pnlChart.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picSwitch)).EndInit();
            this.pnlTree.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
    }
}
