/*
 * Shows exam papers in a UcPaperViewer and lets the user swap questions, change scores and export
 * papers through PaperToWord. The first constructor shows one given paper with the paper tree
 * hidden. The second constructor lists every paper of a paper mode in a checkable tree, where
 * selecting a paper node shows it and checking nodes enables batch delete and batch export.
 * Picking a question label in the viewer records its id and type code, which drive the same-type
 * question grid, the swap and the score edit. All data goes through one PaperLogic built for the
 * store id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorririx.API.UI;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    public class FmPaperViewer : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btnOutportWord;
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Identify the paper on show; in the mode constructor PaperId and PaperName change
        /// whenever a paper node is selected in the tree.
        /// </summary>
        private string PaperId = "";
        private string PaperName = "";
        private string StoreId = "";
        private string ModeId = "";
        /// <summary>
        /// Paper data from ReadPaper for the paper on show; btnEditMark_Click looks up and updates
        /// scores in its "question" table.
        /// </summary>
        private DataSet dsQuestion = null;
        /// <summary>
        /// Taken from the Name of the label picked in the viewer, and passed to ExchangeQuestion,
        /// setQuestionMark and the score lookup.
        /// </summary>
        private string selectedQuestionId = "";
        /// <summary>
        /// Taken from the picked label's Tag; empty means no question has been picked since the
        /// last ShowPaper. It chooses the grid columns and the option lines built after a swap.
        /// </summary>
        private string selectedQuestionType = "";
        /// <summary>
        /// View over the same-type questions and the grid's data source; btnExchange_Click maps the
        /// grid's current row index into it.
        /// </summary>
        private DataView dvSameQuestion = null;
        private UcPaperViewer ucPaperViewer1;
        private ToolStripButton btnShowExchangePanel;
        /// <summary>
        /// Label of the picked question, whose Text is rewritten after a swap or a score change.
        /// </summary>
        private Label lblQuestion = null;
        private Panel pnlButton;
        private Button btnExchange;
        private Panel pnlExchange;
        private Splitter splitter1;
        private DataGridView dgvQuestion;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColDiscript;
        private DataGridViewTextBoxColumn ColX1;
        private DataGridViewTextBoxColumn ColX2;
        private DataGridViewTextBoxColumn ColX3;
        private DataGridViewTextBoxColumn ColX4;
        private DataGridViewTextBoxColumn ColAnswer;
        private DataGridViewTextBoxColumn ColImage;
        private ToolTip toolTip1;
        private Panel pnlTree;
        private TreeView tvPaperList;
        private ToolStripButton btnDel; 
        private System.ComponentModel.IContainer components = null;
        private ImageList imageList1;
        private ToolStripButton btnGenPaper;
        private ToolStripButton btnEditMark;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Set only by the mode constructor; LoadPaperList and btnGenPaper_Click read it.
        /// </summary>
        private PaperModeEntity paperMode; 
        private PaperLogic paperBll;    //试卷BLL

        /// <summary>
        /// Disposes the container that owns the tool tip and the image list, then runs the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: toolbar on top, paper tree docked left, swap panel docked right
        /// behind a splitter and hidden at start, and the viewer filling the rest. Delete and score
        /// editing start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmPaperViewer));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnGenPaper = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnEditMark = new System.Windows.Forms.ToolStripButton();
            this.btnOutportWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnShowExchangePanel = new System.Windows.Forms.ToolStripButton();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnExchange = new System.Windows.Forms.Button();
            this.pnlExchange = new System.Windows.Forms.Panel();
            this.dgvQuestion = new System.Windows.Forms.DataGridView();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDiscript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColImage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucPaperViewer1 = new Lorririx.API.UI.UcPaperViewer();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.tvPaperList = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGenPaper,
            this.btnDel,
            this.btnEditMark,
            this.toolStripSeparator2,
            this.btnOutportWord,
            this.toolStripSeparator1,
            this.btnShowExchangePanel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(692, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnGenPaper
            // 
            this.btnGenPaper.Image = ((System.Drawing.Image)(resources.GetObject("btnGenPaper.Image")));
            this.btnGenPaper.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnGenPaper.Name = "btnGenPaper";
            this.btnGenPaper.Size = new System.Drawing.Size(52, 22);
            this.btnGenPaper.Text = "组卷";
            this.btnGenPaper.Click += new System.EventHandler(this.btnGenPaper_Click);
            // 
            // btnDel
            // 
            this.btnDel.Enabled = false;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(52, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEditMark
            // 
            this.btnEditMark.Enabled = false;
            this.btnEditMark.Image = ((System.Drawing.Image)(resources.GetObject("btnEditMark.Image")));
            this.btnEditMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditMark.Name = "btnEditMark";
            this.btnEditMark.Size = new System.Drawing.Size(76, 22);
            this.btnEditMark.Text = "修改分数";
            this.btnEditMark.Click += new System.EventHandler(this.btnEditMark_Click);
            // 
            // btnOutportWord
            // 
            this.btnOutportWord.Image = ((System.Drawing.Image)(resources.GetObject("btnOutportWord.Image")));
            this.btnOutportWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOutportWord.Name = "btnOutportWord";
            this.btnOutportWord.Size = new System.Drawing.Size(121, 22);
            this.btnOutportWord.Text = "导出到Word文档";
            this.btnOutportWord.Click += new System.EventHandler(this.btnOutportWord_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnShowExchangePanel
            // 
            this.btnShowExchangePanel.Image = ((System.Drawing.Image)(resources.GetObject("btnShowExchangePanel.Image")));
            this.btnShowExchangePanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowExchangePanel.Name = "btnShowExchangePanel";
            this.btnShowExchangePanel.Size = new System.Drawing.Size(52, 22);
            this.btnShowExchangePanel.Text = "换题";
            this.btnShowExchangePanel.Click += new System.EventHandler(this.btnShowExchangePanle_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnExchange);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(45, 448);
            this.pnlButton.TabIndex = 4;
            // 
            // btnExchange
            // 
            this.btnExchange.Image = ((System.Drawing.Image)(resources.GetObject("btnExchange.Image")));
            this.btnExchange.Location = new System.Drawing.Point(7, 18);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(32, 30);
            this.btnExchange.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnExchange, "置换");
            this.btnExchange.UseVisualStyleBackColor = true;
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // pnlExchange
            // 
            this.pnlExchange.Controls.Add(this.dgvQuestion);
            this.pnlExchange.Controls.Add(this.pnlButton);
            this.pnlExchange.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlExchange.Location = new System.Drawing.Point(345, 25);
            this.pnlExchange.Name = "pnlExchange";
            this.pnlExchange.Size = new System.Drawing.Size(347, 448);
            this.pnlExchange.TabIndex = 5;
            this.pnlExchange.Visible = false;
            // 
            // dgvQuestion
            // 
            this.dgvQuestion.AllowUserToAddRows = false;
            this.dgvQuestion.AllowUserToDeleteRows = false;
            this.dgvQuestion.BackgroundColor = System.Drawing.Color.White;
            this.dgvQuestion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColID,
            this.ColDiscript,
            this.ColX1,
            this.ColX2,
            this.ColX3,
            this.ColX4,
            this.ColAnswer,
            this.ColImage});
            this.dgvQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestion.Location = new System.Drawing.Point(45, 0);
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.ReadOnly = true;
            this.dgvQuestion.RowTemplate.Height = 23;
            this.dgvQuestion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestion.Size = new System.Drawing.Size(302, 448);
            this.dgvQuestion.TabIndex = 30;
            this.toolTip1.SetToolTip(this.dgvQuestion, "请双击题目或点击置换按钮");
            this.dgvQuestion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuestion_CellDoubleClick);
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "QuesId";
            this.ColID.HeaderText = "题号";
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Visible = false;
            this.ColID.Width = 60;
            // 
            // ColDiscript
            // 
            this.ColDiscript.DataPropertyName = "Descript";
            this.ColDiscript.HeaderText = "题目正文";
            this.ColDiscript.Name = "ColDiscript";
            this.ColDiscript.ReadOnly = true;
            this.ColDiscript.Width = 400;
            // 
            // ColX1
            // 
            this.ColX1.DataPropertyName = "Option1";
            this.ColX1.HeaderText = "选项A";
            this.ColX1.Name = "ColX1";
            this.ColX1.ReadOnly = true;
            // 
            // ColX2
            // 
            this.ColX2.DataPropertyName = "Option2";
            this.ColX2.HeaderText = "选项B";
            this.ColX2.Name = "ColX2";
            this.ColX2.ReadOnly = true;
            // 
            // ColX3
            // 
            this.ColX3.DataPropertyName = "Option3";
            this.ColX3.HeaderText = "选项C";
            this.ColX3.Name = "ColX3";
            this.ColX3.ReadOnly = true;
            // 
            // ColX4
            // 
            this.ColX4.DataPropertyName = "Option4";
            this.ColX4.HeaderText = "选项D";
            this.ColX4.Name = "ColX4";
            this.ColX4.ReadOnly = true;
            // 
            // ColAnswer
            // 
            this.ColAnswer.DataPropertyName = "QuesKey";
            this.ColAnswer.HeaderText = "答案";
            this.ColAnswer.Name = "ColAnswer";
            this.ColAnswer.ReadOnly = true;
            // 
            // ColImage
            // 
            this.ColImage.HeaderText = "图片文件";
            this.ColImage.Name = "ColImage";
            this.ColImage.ReadOnly = true;
            this.ColImage.Visible = false;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(341, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 448);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // ucPaperViewer1
            // 
            this.ucPaperViewer1.AutoScroll = true;
            this.ucPaperViewer1.AutoSize = true;
            this.ucPaperViewer1.BackColor = System.Drawing.SystemColors.Info;
            this.ucPaperViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPaperViewer1.Location = new System.Drawing.Point(188, 25);
            this.ucPaperViewer1.Name = "ucPaperViewer1";
            this.ucPaperViewer1.PaperPath = null;
            this.ucPaperViewer1.Size = new System.Drawing.Size(153, 448);
            this.ucPaperViewer1.TabIndex = 6;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.tvPaperList);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 25);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(188, 448);
            this.pnlTree.TabIndex = 8;
            // 
            // tvPaperList
            // 
            this.tvPaperList.CheckBoxes = true;
            this.tvPaperList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPaperList.HideSelection = false;
            this.tvPaperList.ImageIndex = 0;
            this.tvPaperList.ImageList = this.imageList1;
            this.tvPaperList.Location = new System.Drawing.Point(0, 0);
            this.tvPaperList.Name = "tvPaperList";
            this.tvPaperList.SelectedImageIndex = 0;
            this.tvPaperList.ShowRootLines = false;
            this.tvPaperList.Size = new System.Drawing.Size(188, 448);
            this.tvPaperList.TabIndex = 1;
            this.tvPaperList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvPaperList_AfterCheck);
            this.tvPaperList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPaperList_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "New1.ico");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // FmPaperViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 473);
            this.Controls.Add(this.ucPaperViewer1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlExchange);
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FmPaperViewer";
            this.ShowIcon = false;
            this.Text = "试卷查看器";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.pnlExchange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            this.pnlTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// 显示试卷
        /// </summary>
        public FmPaperViewer(String paperId, String paperName, String storeId, String modeId)
        {
            this.InitializeComponent();

            // Controls exist now, so ShowPaper below can fill the viewer.
            paperBll = new PaperLogic(storeId);

            this.PaperId = paperId;
            this.PaperName = paperName;
            this.StoreId = storeId;
            this.ModeId = modeId;

            // A single paper needs no list, so the tree and the delete button are hidden; btnDel
            // stays disabled, which sends export down the single-file path.
            this.pnlTree.Visible = false;
            this.btnDel.Visible = false;

            // 显示试卷
            this.ShowPaper();
        }

        public FmPaperViewer( PaperModeEntity pme )
        {
            this.InitializeComponent();

            // No paper is selected yet, so export and swap stay off until tvPaperList_AfterSelect
            // picks a paper node.
            this.btnOutportWord.Enabled = this.btnShowExchangePanel.Enabled = false;

            this.paperMode = pme;
            this.StoreId = pme.SourseStoreId;
            this.ModeId = pme.ModeId;

            paperBll = new PaperLogic(pme.SourseStoreId);

            // 加载试卷列表.
            this.LoadPaperList();
        }

        /// <summary>
        /// 加载试卷列表.
        /// </summary>
        private void LoadPaperList()
        {
            try
            {
                // The tree is rebuilt from scratch: one root with one child per paper, each
                // child's Tag holding its PaperId. Export and delete walk Nodes[0].Nodes, so
                // papers must stay direct children of the root.
                this.tvPaperList.Nodes.Clear();
                TreeNode rootNode = new TreeNode();
                rootNode.Text = "所有试卷";
                this.tvPaperList.Nodes.Add(rootNode);
                DataTable dtPaperList = paperBll.ReadPaperList(this.paperMode.ModeId);
                if (dtPaperList != null)
                {
                    TreeNode node;
                    foreach (DataRow row in dtPaperList.Rows)
                    {
                        node = new TreeNode(row["paperName"].ToString().Trim());
                        node.Tag = row["PaperId"].ToString().Trim();
                        rootNode.Nodes.Add(node);   //追加节点。
                    }
                }
                this.tvPaperList.ExpandAll();
                // Empties the viewer so no paper shown before the reload stays on screen.
                this.ucPaperViewer1.Clear();
            }
            catch
            { }
        }

        private void ShowPaper()
        {
            try
            {
                // Clearing the type makes the next label pick reload the same-type grid, even when
                // its type matches one picked in the previous paper.
                this.selectedQuestionType = "";
                this.dsQuestion = this.paperBll.ReadPaper(this.PaperId, this.StoreId, this.ModeId);
                this.ucPaperViewer1.PaperTitle = this.PaperName;
                this.ucPaperViewer1.ShowPaperByDataSet(dsQuestion);
                // The viewer reports each picked question through this event, which reaches
                // QuestionSelectChanged.
                this.ucPaperViewer1.onQustionSelecttionChanged+=new UcPaperViewer.QustionSelecttionChangedHander(QuestionSelectChanged);
                // Score editing waits until a question has been picked.
                this.btnEditMark.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ReadSaemQuestion()
        {
            // Lists questions of the picked type for the current paper; only the first table of
            // the result is bound.
            DataSet ds = this.paperBll.readSameQuestions(this.PaperId, this.selectedQuestionType);
            this.dvSameQuestion = new DataView(ds.Tables[0]);
            this.dgvQuestion.DataSource = this.dvSameQuestion;
            // Column visibility is set after rebinding so the layout fits the picked type.
            this.LayoutGriedViewColumn();
        }


        private void btnOutportWord_Click(object sender, EventArgs e)
        {
            // btnDel is enabled only while at least one paper node is checked, so it also selects
            // batch export.
            if (this.btnDel.Enabled) //导出所有选中的试卷
            {
                FolderBrowserDialog frmFolder = new FolderBrowserDialog();
                if (frmFolder.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The form is locked during export, and the finally block unlocks it even
                        // when a paper fails.
                        this.Enabled = false;
                        int n = 0;
                        foreach (TreeNode tn in this.tvPaperList.Nodes[0].Nodes)
                        {
                            if (tn.Checked)
                            {
                                DataSet ds = this.paperBll.ReadPaper(tn.Tag.ToString(), this.StoreId, this.ModeId);
                                // Each checked paper is written to the chosen folder under its
                                // node text; for folder C:\out and paper "Final" the file is
                                // C:\out\Final.doc. If one paper throws, the remaining papers are
                                // skipped and only the error is shown.
                                PaperToWord.OutPaperToWord(frmFolder.SelectedPath + "\\" + tn.Text + ".doc", ds);
                                n++;
                            }
                        }
                        MessageBox.Show("导出成功。共导出 "+n.ToString()+" 份试卷。");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "导出失败");
                    }
                    finally
                    {
                        this.Enabled = true;
                    }
                }
                // Batch mode returns here even when the folder dialog is cancelled, so it never
                // reaches the single-file dialog.
                return;
            }
            //导出一份试卷
            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "Word文档|*.doc";
            sd.DefaultExt = "doc";
            sd.FileName = this.PaperName;
            sd.CreatePrompt = false;
            // Neither prompt is shown, so choosing an existing file name gives no warning.
            sd.OverwritePrompt = false;
            if (sd.ShowDialog() == DialogResult.OK)
            {
                this.Enabled = false;
                try
                {
                    // The paper is read again: a swap changes only the question's label, and
                    // this.dsQuestion still holds the old question.
                    PaperToWord.OutPaperToWord(sd.FileName, this.paperBll.ReadPaper(this.PaperId, this.StoreId, this.ModeId));
                    MessageBox.Show("导出成功。");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "导出失败");
                }
                finally
                {
                    this.Enabled = true;
                }
            }
        }

        private void btnShowExchangePanle_Click(object sender, EventArgs e)
        {
            // Toggles the panel; the grid is filled only on opening and only after a question has
            // been picked.
            this.pnlExchange.Visible = !this.pnlExchange.Visible;
            if (this.pnlExchange.Visible)
            {
                if (this.selectedQuestionType != "")
                {
                    this.ReadSaemQuestion();
                }
            }
        }

        private void QuestionSelectChanged( Object sender )
        {
            // The viewer passes the clicked question label as sender; its Name holds the question
            // id and its Tag the type code.
            this.lblQuestion = (Label)sender;
            this.selectedQuestionId = this.lblQuestion.Name;
            // The similar-question grid is reloaded only when the type changes. Picking another
            // question of the same type only updates selectedQuestionId. ShowPaper clears the
            // type, so the first pick in a newly shown paper always reloads.
            if (this.lblQuestion.Tag.ToString() != this.selectedQuestionType)
            {
                this.selectedQuestionType = this.lblQuestion.Tag.ToString();
                // Enabled on the first pick after ShowPaper, because the type always differs from
                // the cleared value then.
                this.btnEditMark.Enabled = true;
                if (this.pnlExchange.Visible)
                {
                    this.ReadSaemQuestion();
                }
            }
        }

        /// <summary>
        /// Type codes 1, 2 and 4 show the four option columns and codes 3 and 5 hide them; code 4
        /// also hides the answer column. Any other code keeps the option columns as they were and
        /// shows the answer.
        /// </summary>
        private void LayoutGriedViewColumn()
        {
             this.ColAnswer.Visible = true;
            switch (this.selectedQuestionType)
            {
                case "1":
                    this.ColX1.Visible = this.ColX2.Visible = this.ColX3.Visible = this.ColX4.Visible = true;
                    break;
                case "2":
                    this.ColX1.Visible = this.ColX2.Visible = this.ColX3.Visible = this.ColX4.Visible = true;
                    break;
                case "3":
                    this.ColX1.Visible = this.ColX2.Visible = this.ColX3.Visible = this.ColX4.Visible = false;
                    break;
                case "4":
                    this.ColX1.Visible = this.ColX2.Visible = this.ColX3.Visible = this.ColX4.Visible = true;
                    this.ColAnswer.Visible = false;
                    break;
                case "5":
                    this.ColX1.Visible = this.ColX2.Visible = this.ColX3.Visible = this.ColX4.Visible = false;
                    break;
            }
        }

        private void btnExchange_Click(object sender, EventArgs e)
        {
            // A swap needs a selected grid row; the current row index is used directly into
            // dvSameQuestion.
            if (this.dgvQuestion.SelectedRows.Count > 0)
            {
                DataRow drQuestion = this.dvSameQuestion[this.dgvQuestion.CurrentRow.Index].Row;
                DataSet ds = this.paperBll.ExchangeQuestion(this.selectedQuestionId, drQuestion["QuesId"].ToString().Trim());
                // The result is used only when it has two tables and a nonempty "question" table;
                // otherwise the label stays as it was.
                if (ds != null && ds.Tables.Count == 2 && ds.Tables["question"].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables["question"].Rows[0];
                    StringBuilder sbldr = new StringBuilder();
                    // The label is rebuilt as order, text and score: OrderId 3, Descript "2+2=?"
                    // and Score 5 give "3、 2+2=?(5)" and a newline. Types 1 and 2 then add six
                    // lettered option lines, type 3 a true/false hint, type 5 numbered steps from
                    // "oprateQuestion", and other types nothing.
                    sbldr.Append(dr["OrderId"].ToString().Trim() + "、 ");
                    sbldr.Append(dr["Descript"].ToString().Trim() + "(" + dr["Score"].ToString().Trim() + ")\n");
                    switch (this.selectedQuestionType)
                    {
                        case "1":
                            sbldr.Append("\n     A " + dr["Option1"].ToString());
                            sbldr.Append("\n     B " + dr["Option2"].ToString());
                            sbldr.Append("\n     C " + dr["Option3"].ToString());
                            sbldr.Append("\n     D " + dr["Option4"].ToString());
                            sbldr.Append("\n     E " + dr["Option5"].ToString());
                            sbldr.Append("\n     F " + dr["Option6"].ToString());
                            break;
                        case "2":
                            sbldr.Append("\n     A " + dr["Option1"].ToString());
                            sbldr.Append("\n     B " + dr["Option2"].ToString());
                            sbldr.Append("\n     C " + dr["Option3"].ToString());
                            sbldr.Append("\n     D " + dr["Option4"].ToString());
                            sbldr.Append("\n     E " + dr["Option5"].ToString());
                            sbldr.Append("\n     F " + dr["Option6"].ToString());
                            break;
                        case "3":
                            sbldr.Append("    (对 / 错)");
                            break;
                        case "5":
                            int n = 1;
                            foreach(DataRow row in ds.Tables["oprateQuestion"].Rows )
                            {
                                sbldr.Append("\n     第 " + n.ToString() + "步: " + row["StepDescript"].ToString());
                                n++;
                            }
                            break;
                    }

                    this.lblQuestion.Text = sbldr.ToString();

                    // The grid is read again from paperBll after the swap.
                    this.ReadSaemQuestion();
                    this.ReadSaemQuestion();
                }
            }
        }

        private void dgvQuestion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking swaps using the grid's current row, which the double-click has just
            // made current.
            this.btnExchange_Click(sender, new EventArgs());
        }

        private void tvPaperList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Level 1 nodes are papers; selecting the root, at level 0, turns export and swap off.
            if (e.Node.Level == 1)
            {
                this.btnOutportWord.Enabled = this.btnShowExchangePanel.Enabled = true;
                this.PaperId = e.Node.Tag.ToString();
                this.PaperName = e.Node.Text;
                this.ShowPaper();
            }
            else
                this.btnOutportWord.Enabled = this.btnShowExchangePanel.Enabled = false;
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要删除所选中的试卷吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // Disabled first; LoadPaperList then rebuilds the tree with nothing checked,
                    // so it stays off until a new check.
                    this.btnDel.Enabled = false;
                    foreach (TreeNode n in this.tvPaperList.Nodes[0].Nodes )
                    {
                        // Each checked paper is deleted by its PaperId tag; if one delete throws,
                        // later papers are left and the tree is not reloaded.
                        if (n.Checked) this.paperBll.DeletePaper(n.Tag.ToString().Trim());
                    }
                    this.LoadPaperList();
                }
                catch
                {
                    MessageBox.Show("试卷删除失败！");
                }
            }
        }

        private void tvPaperList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Children take the node's check state, so checking the root checks every paper; each
            // child change raises AfterCheck again.
            foreach (TreeNode n in e.Node.Nodes)
            {
                n.Checked = e.Node.Checked;
            }
            if (e.Node.Checked)
                this.btnDel.Enabled = this.btnOutportWord.Enabled = true;
            else
            {
                // After an uncheck, delete and batch export stay on only while some paper under
                // the root is still checked.
                this.btnDel.Enabled = false;
                foreach (TreeNode n in this.tvPaperList.Nodes[0].Nodes)
                {
                    if (n.Checked)
                    {
                        this.btnDel.Enabled = this.btnOutportWord.Enabled = true;
                        break;
                    }
                }
            }
            
        }

        private void btnGenPaper_Click(object sender, EventArgs e)
        {
            // Papers are generated for the mode this form was opened with, and the list is
            // reloaded only when the dialog returns OK.
            DlgPaper dlg = new DlgPaper(this.paperMode );
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.LoadPaperList();
            }
        }

        private void btnEditMark_Click(object sender, EventArgs e)
        {
            // Finds the picked question's row in the loaded paper by its ID column.
            DataRow[] rows = this.dsQuestion.Tables["question"].Select("ID = " + this.selectedQuestionId);
            if (rows.Length > 0)
            {
                string mark = rows[0]["Score"].ToString();
                DlgEditMark dlg = new DlgEditMark(mark);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Saves the new score, updates the loaded row, then patches the label by
                    // replacing "(old)" with "(new)", so "(5)" becomes "(8)"; AcceptChanges then
                    // marks the loaded row as unchanged.
                    this.paperBll.setQuestionMark(this.selectedQuestionId, dlg.Mark.ToString());
                    rows[0]["Score"] = dlg.Mark;
                    this.lblQuestion.Text = this.lblQuestion.Text.Replace("(" + mark + ")", "(" + dlg.Mark.ToString() + ")");
                    this.dsQuestion.Tables["question"].AcceptChanges();
                }
            }        
        }
    }
}
