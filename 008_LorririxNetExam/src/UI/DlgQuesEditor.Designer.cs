#pragma warning disable 1591

namespace Lorririx.NetExam.UI
{
    partial class DlgQuesEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgQuesEditor));
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.pnlQuestionEditor = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSingleEditor = new System.Windows.Forms.Panel();
            this.tblPnlAnswerEditor = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblFillNotice = new System.Windows.Forms.Label();
            this.chkAnswerOrderOption = new System.Windows.Forms.CheckBox();
            this.lblAnwerTitle = new System.Windows.Forms.Label();
            this.pnlSingleAnswer = new System.Windows.Forms.Panel();
            this.rdbSingleF = new System.Windows.Forms.RadioButton();
            this.rdbSingleE = new System.Windows.Forms.RadioButton();
            this.txtSingleOption5 = new System.Windows.Forms.TextBox();
            this.txtSingleOption6 = new System.Windows.Forms.TextBox();
            this.rdbSingleD = new System.Windows.Forms.RadioButton();
            this.txtSingleOption1 = new System.Windows.Forms.TextBox();
            this.rdbSingleC = new System.Windows.Forms.RadioButton();
            this.txtSingleOption3 = new System.Windows.Forms.TextBox();
            this.rdbSingleB = new System.Windows.Forms.RadioButton();
            this.txtSingleOption4 = new System.Windows.Forms.TextBox();
            this.rdbSingleA = new System.Windows.Forms.RadioButton();
            this.txtSingleOption2 = new System.Windows.Forms.TextBox();
            this.pnlMetiar = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAnalytic = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtMetrialFile = new System.Windows.Forms.TextBox();
            this.lblImageFile = new System.Windows.Forms.Label();
            this.pnlApply = new System.Windows.Forms.Panel();
            this.txtApply = new System.Windows.Forms.TextBox();
            this.pnlMultiAnswer = new System.Windows.Forms.Panel();
            this.txtMultiOption6 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerF = new System.Windows.Forms.CheckBox();
            this.txtMultiOption5 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerE = new System.Windows.Forms.CheckBox();
            this.txtMultiOption1 = new System.Windows.Forms.TextBox();
            this.txtMultiOption4 = new System.Windows.Forms.TextBox();
            this.txtMultiOption3 = new System.Windows.Forms.TextBox();
            this.txtMultiOption2 = new System.Windows.Forms.TextBox();
            this.rdbMultiAnswerD = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerC = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerB = new System.Windows.Forms.CheckBox();
            this.rdbMultiAnswerA = new System.Windows.Forms.CheckBox();
            this.pnlBlankAnswer = new System.Windows.Forms.Panel();
            this.btnBlankDown = new System.Windows.Forms.Button();
            this.btnBlankUp = new System.Windows.Forms.Button();
            this.txtBlankAnswer6 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer5 = new System.Windows.Forms.TextBox();
            this.lblBlank6 = new System.Windows.Forms.Label();
            this.lblBlank5 = new System.Windows.Forms.Label();
            this.txtBlankAnswer1 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer4 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer3 = new System.Windows.Forms.TextBox();
            this.txtBlankAnswer2 = new System.Windows.Forms.TextBox();
            this.lblBlank1 = new System.Windows.Forms.Label();
            this.lblBlank4 = new System.Windows.Forms.Label();
            this.lblBlank2 = new System.Windows.Forms.Label();
            this.lblBlank3 = new System.Windows.Forms.Label();
            this.pnlOprate = new System.Windows.Forms.Panel();
            this.ucOprate1 = new Lorririx.API.UI.ucOprate();
            this.pnlJudgeAnswer = new System.Windows.Forms.Panel();
            this.rdbJudgeAnswerNo = new System.Windows.Forms.RadioButton();
            this.rdbJudgeAnswerYes = new System.Windows.Forms.RadioButton();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.lblChrCount = new System.Windows.Forms.Label();
            this.chkAutoGen = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numInputTime = new System.Windows.Forms.NumericUpDown();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbQuesType = new System.Windows.Forms.ToolStripComboBox();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbKownPoint = new System.Windows.Forms.ToolStripComboBox();
            this.btnSetKownPoint = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cmbEasyLevel = new System.Windows.Forms.ToolStripComboBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniRichBoxCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRichBoxCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniRichBoxPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucEditor1 = new Lorririx.API.UI.ucEditor();
            this.pnlEditor.SuspendLayout();
            this.pnlQuestionEditor.SuspendLayout();
            this.pnlSingleEditor.SuspendLayout();
            this.tblPnlAnswerEditor.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnlSingleAnswer.SuspendLayout();
            this.pnlMetiar.SuspendLayout();
            this.pnlApply.SuspendLayout();
            this.pnlMultiAnswer.SuspendLayout();
            this.pnlBlankAnswer.SuspendLayout();
            this.pnlOprate.SuspendLayout();
            this.pnlJudgeAnswer.SuspendLayout();
            this.pnlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTime)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.pnlQuestionEditor);
            this.pnlEditor.Controls.Add(this.pnlApply);
            this.pnlEditor.Controls.Add(this.pnlMultiAnswer);
            this.pnlEditor.Controls.Add(this.pnlBlankAnswer);
            this.pnlEditor.Controls.Add(this.pnlOprate);
            this.pnlEditor.Controls.Add(this.pnlJudgeAnswer);
            this.pnlEditor.Controls.Add(this.pnlInput);
            this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEditor.Location = new System.Drawing.Point(0, 349);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(784, 213);
            this.pnlEditor.TabIndex = 33;
            // 
            // pnlQuestionEditor
            // 
            this.pnlQuestionEditor.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.pnlQuestionEditor.ColumnCount = 1;
            this.pnlQuestionEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlQuestionEditor.Controls.Add(this.pnlSingleEditor, 0, 0);
            this.pnlQuestionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestionEditor.Location = new System.Drawing.Point(0, 0);
            this.pnlQuestionEditor.Name = "pnlQuestionEditor";
            this.pnlQuestionEditor.RowCount = 1;
            this.pnlQuestionEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlQuestionEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 211F));
            this.pnlQuestionEditor.Size = new System.Drawing.Size(784, 213);
            this.pnlQuestionEditor.TabIndex = 30;
            // 
            // pnlSingleEditor
            // 
            this.pnlSingleEditor.Controls.Add(this.tblPnlAnswerEditor);
            this.pnlSingleEditor.Controls.Add(this.pnlMetiar);
            this.pnlSingleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSingleEditor.Location = new System.Drawing.Point(5, 5);
            this.pnlSingleEditor.Name = "pnlSingleEditor";
            this.pnlSingleEditor.Size = new System.Drawing.Size(774, 203);
            this.pnlSingleEditor.TabIndex = 0;
            // 
            // tblPnlAnswerEditor
            // 
            this.tblPnlAnswerEditor.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tblPnlAnswerEditor.ColumnCount = 1;
            this.tblPnlAnswerEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlAnswerEditor.Controls.Add(this.panel6, 0, 0);
            this.tblPnlAnswerEditor.Controls.Add(this.pnlSingleAnswer, 0, 1);
            this.tblPnlAnswerEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPnlAnswerEditor.Location = new System.Drawing.Point(0, 0);
            this.tblPnlAnswerEditor.Name = "tblPnlAnswerEditor";
            this.tblPnlAnswerEditor.RowCount = 2;
            this.tblPnlAnswerEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPnlAnswerEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPnlAnswerEditor.Size = new System.Drawing.Size(532, 203);
            this.tblPnlAnswerEditor.TabIndex = 40;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblFillNotice);
            this.panel6.Controls.Add(this.chkAnswerOrderOption);
            this.panel6.Controls.Add(this.lblAnwerTitle);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(4, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(524, 14);
            this.panel6.TabIndex = 2;
            // 
            // lblFillNotice
            // 
            this.lblFillNotice.AutoSize = true;
            this.lblFillNotice.Location = new System.Drawing.Point(76, 1);
            this.lblFillNotice.Name = "lblFillNotice";
            this.lblFillNotice.Size = new System.Drawing.Size(167, 12);
            this.lblFillNotice.TabIndex = 2;
            this.lblFillNotice.Text = "(多个可选答案请以“/”分隔)";
            // 
            // chkAnswerOrderOption
            // 
            this.chkAnswerOrderOption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAnswerOrderOption.AutoSize = true;
            this.chkAnswerOrderOption.Checked = true;
            this.chkAnswerOrderOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAnswerOrderOption.Location = new System.Drawing.Point(410, -1);
            this.chkAnswerOrderOption.Name = "chkAnswerOrderOption";
            this.chkAnswerOrderOption.Size = new System.Drawing.Size(108, 16);
            this.chkAnswerOrderOption.TabIndex = 1;
            this.chkAnswerOrderOption.Text = "答案有顺序要求";
            this.chkAnswerOrderOption.UseVisualStyleBackColor = true;
            this.chkAnswerOrderOption.Visible = false;
            // 
            // lblAnwerTitle
            // 
            this.lblAnwerTitle.AutoSize = true;
            this.lblAnwerTitle.Location = new System.Drawing.Point(8, 1);
            this.lblAnwerTitle.Name = "lblAnwerTitle";
            this.lblAnwerTitle.Size = new System.Drawing.Size(53, 12);
            this.lblAnwerTitle.TabIndex = 0;
            this.lblAnwerTitle.Text = "标准答案";
            // 
            // pnlSingleAnswer
            // 
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleF);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleE);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption5);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption6);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleD);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption1);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleC);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption3);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleB);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption4);
            this.pnlSingleAnswer.Controls.Add(this.rdbSingleA);
            this.pnlSingleAnswer.Controls.Add(this.txtSingleOption2);
            this.pnlSingleAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSingleAnswer.Location = new System.Drawing.Point(4, 25);
            this.pnlSingleAnswer.Name = "pnlSingleAnswer";
            this.pnlSingleAnswer.Size = new System.Drawing.Size(524, 174);
            this.pnlSingleAnswer.TabIndex = 0;
            // 
            // rdbSingleF
            // 
            this.rdbSingleF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleF.Location = new System.Drawing.Point(13, 131);
            this.rdbSingleF.Name = "rdbSingleF";
            this.rdbSingleF.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleF.TabIndex = 8;
            this.rdbSingleF.Text = "F";
            // 
            // rdbSingleE
            // 
            this.rdbSingleE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleE.Location = new System.Drawing.Point(13, 106);
            this.rdbSingleE.Name = "rdbSingleE";
            this.rdbSingleE.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleE.TabIndex = 7;
            this.rdbSingleE.Text = "E";
            // 
            // txtSingleOption5
            // 
            this.txtSingleOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption5.Location = new System.Drawing.Point(47, 107);
            this.txtSingleOption5.MaxLength = 200;
            this.txtSingleOption5.Name = "txtSingleOption5";
            this.txtSingleOption5.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption5.TabIndex = 5;
            // 
            // txtSingleOption6
            // 
            this.txtSingleOption6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption6.Location = new System.Drawing.Point(47, 132);
            this.txtSingleOption6.MaxLength = 200;
            this.txtSingleOption6.Name = "txtSingleOption6";
            this.txtSingleOption6.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption6.TabIndex = 6;
            // 
            // rdbSingleD
            // 
            this.rdbSingleD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleD.Location = new System.Drawing.Point(13, 81);
            this.rdbSingleD.Name = "rdbSingleD";
            this.rdbSingleD.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleD.TabIndex = 4;
            this.rdbSingleD.Text = "D";
            // 
            // txtSingleOption1
            // 
            this.txtSingleOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption1.Location = new System.Drawing.Point(47, 7);
            this.txtSingleOption1.MaxLength = 200;
            this.txtSingleOption1.Name = "txtSingleOption1";
            this.txtSingleOption1.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption1.TabIndex = 0;
            // 
            // rdbSingleC
            // 
            this.rdbSingleC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleC.Location = new System.Drawing.Point(13, 56);
            this.rdbSingleC.Name = "rdbSingleC";
            this.rdbSingleC.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleC.TabIndex = 3;
            this.rdbSingleC.Text = "C";
            // 
            // txtSingleOption3
            // 
            this.txtSingleOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption3.Location = new System.Drawing.Point(47, 57);
            this.txtSingleOption3.MaxLength = 200;
            this.txtSingleOption3.Name = "txtSingleOption3";
            this.txtSingleOption3.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption3.TabIndex = 2;
            // 
            // rdbSingleB
            // 
            this.rdbSingleB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleB.Location = new System.Drawing.Point(13, 31);
            this.rdbSingleB.Name = "rdbSingleB";
            this.rdbSingleB.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleB.TabIndex = 2;
            this.rdbSingleB.Text = "B";
            // 
            // txtSingleOption4
            // 
            this.txtSingleOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption4.Location = new System.Drawing.Point(47, 82);
            this.txtSingleOption4.MaxLength = 200;
            this.txtSingleOption4.Name = "txtSingleOption4";
            this.txtSingleOption4.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption4.TabIndex = 3;
            // 
            // rdbSingleA
            // 
            this.rdbSingleA.Checked = true;
            this.rdbSingleA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbSingleA.Location = new System.Drawing.Point(13, 6);
            this.rdbSingleA.Name = "rdbSingleA";
            this.rdbSingleA.Size = new System.Drawing.Size(28, 20);
            this.rdbSingleA.TabIndex = 1;
            this.rdbSingleA.TabStop = true;
            this.rdbSingleA.Text = "A";
            // 
            // txtSingleOption2
            // 
            this.txtSingleOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSingleOption2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSingleOption2.Location = new System.Drawing.Point(47, 32);
            this.txtSingleOption2.MaxLength = 200;
            this.txtSingleOption2.Name = "txtSingleOption2";
            this.txtSingleOption2.Size = new System.Drawing.Size(471, 21);
            this.txtSingleOption2.TabIndex = 1;
            // 
            // pnlMetiar
            // 
            this.pnlMetiar.Controls.Add(this.label3);
            this.pnlMetiar.Controls.Add(this.txtAnalytic);
            this.pnlMetiar.Controls.Add(this.btnOpen);
            this.pnlMetiar.Controls.Add(this.btnBrowse);
            this.pnlMetiar.Controls.Add(this.txtMetrialFile);
            this.pnlMetiar.Controls.Add(this.lblImageFile);
            this.pnlMetiar.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlMetiar.Location = new System.Drawing.Point(532, 0);
            this.pnlMetiar.Name = "pnlMetiar";
            this.pnlMetiar.Size = new System.Drawing.Size(242, 203);
            this.pnlMetiar.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 41;
            this.label3.Text = "答案解析：";
            // 
            // txtAnalytic
            // 
            this.txtAnalytic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAnalytic.BackColor = System.Drawing.Color.White;
            this.txtAnalytic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAnalytic.Location = new System.Drawing.Point(6, 82);
            this.txtAnalytic.MaxLength = 200;
            this.txtAnalytic.Multiline = true;
            this.txtAnalytic.Name = "txtAnalytic";
            this.txtAnalytic.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAnalytic.Size = new System.Drawing.Size(231, 111);
            this.txtAnalytic.TabIndex = 40;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Enabled = false;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.Location = new System.Drawing.Point(179, 6);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(25, 25);
            this.btnOpen.TabIndex = 39;
            this.toolTip1.SetToolTip(this.btnOpen, "打开当前素材文件");
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowse.Image")));
            this.btnBrowse.Location = new System.Drawing.Point(210, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(25, 25);
            this.btnBrowse.TabIndex = 38;
            this.toolTip1.SetToolTip(this.btnBrowse, "添加素材文件");
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtMetrialFile
            // 
            this.txtMetrialFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMetrialFile.BackColor = System.Drawing.Color.White;
            this.txtMetrialFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMetrialFile.Location = new System.Drawing.Point(6, 34);
            this.txtMetrialFile.MaxLength = 200;
            this.txtMetrialFile.Multiline = true;
            this.txtMetrialFile.Name = "txtMetrialFile";
            this.txtMetrialFile.Size = new System.Drawing.Size(229, 19);
            this.txtMetrialFile.TabIndex = 1;
            // 
            // lblImageFile
            // 
            this.lblImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImageFile.AutoSize = true;
            this.lblImageFile.Location = new System.Drawing.Point(9, 12);
            this.lblImageFile.Name = "lblImageFile";
            this.lblImageFile.Size = new System.Drawing.Size(41, 12);
            this.lblImageFile.TabIndex = 37;
            this.lblImageFile.Text = "附件：";
            // 
            // pnlApply
            // 
            this.pnlApply.Controls.Add(this.txtApply);
            this.pnlApply.Location = new System.Drawing.Point(12, 52);
            this.pnlApply.Name = "pnlApply";
            this.pnlApply.Size = new System.Drawing.Size(407, 119);
            this.pnlApply.TabIndex = 34;
            // 
            // txtApply
            // 
            this.txtApply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtApply.Location = new System.Drawing.Point(0, 0);
            this.txtApply.Multiline = true;
            this.txtApply.Name = "txtApply";
            this.txtApply.Size = new System.Drawing.Size(407, 119);
            this.txtApply.TabIndex = 0;
            // 
            // pnlMultiAnswer
            // 
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption6);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerF);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption5);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerE);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption1);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption4);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption3);
            this.pnlMultiAnswer.Controls.Add(this.txtMultiOption2);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerD);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerC);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerB);
            this.pnlMultiAnswer.Controls.Add(this.rdbMultiAnswerA);
            this.pnlMultiAnswer.Location = new System.Drawing.Point(26, 16);
            this.pnlMultiAnswer.Name = "pnlMultiAnswer";
            this.pnlMultiAnswer.Size = new System.Drawing.Size(448, 169);
            this.pnlMultiAnswer.TabIndex = 31;
            // 
            // txtMultiOption6
            // 
            this.txtMultiOption6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption6.Location = new System.Drawing.Point(44, 137);
            this.txtMultiOption6.Name = "txtMultiOption6";
            this.txtMultiOption6.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption6.TabIndex = 25;
            // 
            // rdbMultiAnswerF
            // 
            this.rdbMultiAnswerF.AutoSize = true;
            this.rdbMultiAnswerF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerF.Location = new System.Drawing.Point(16, 139);
            this.rdbMultiAnswerF.Name = "rdbMultiAnswerF";
            this.rdbMultiAnswerF.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerF.TabIndex = 26;
            this.rdbMultiAnswerF.Text = "F";
            // 
            // txtMultiOption5
            // 
            this.txtMultiOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption5.Location = new System.Drawing.Point(44, 111);
            this.txtMultiOption5.Name = "txtMultiOption5";
            this.txtMultiOption5.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption5.TabIndex = 23;
            // 
            // rdbMultiAnswerE
            // 
            this.rdbMultiAnswerE.AutoSize = true;
            this.rdbMultiAnswerE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerE.Location = new System.Drawing.Point(16, 113);
            this.rdbMultiAnswerE.Name = "rdbMultiAnswerE";
            this.rdbMultiAnswerE.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerE.TabIndex = 24;
            this.rdbMultiAnswerE.Text = "E";
            // 
            // txtMultiOption1
            // 
            this.txtMultiOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption1.Location = new System.Drawing.Point(44, 7);
            this.txtMultiOption1.Name = "txtMultiOption1";
            this.txtMultiOption1.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption1.TabIndex = 3;
            // 
            // txtMultiOption4
            // 
            this.txtMultiOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption4.Location = new System.Drawing.Point(44, 85);
            this.txtMultiOption4.Name = "txtMultiOption4";
            this.txtMultiOption4.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption4.TabIndex = 6;
            // 
            // txtMultiOption3
            // 
            this.txtMultiOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption3.Location = new System.Drawing.Point(44, 59);
            this.txtMultiOption3.Name = "txtMultiOption3";
            this.txtMultiOption3.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption3.TabIndex = 5;
            // 
            // txtMultiOption2
            // 
            this.txtMultiOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMultiOption2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMultiOption2.Location = new System.Drawing.Point(44, 33);
            this.txtMultiOption2.Name = "txtMultiOption2";
            this.txtMultiOption2.Size = new System.Drawing.Size(389, 21);
            this.txtMultiOption2.TabIndex = 4;
            // 
            // rdbMultiAnswerD
            // 
            this.rdbMultiAnswerD.AutoSize = true;
            this.rdbMultiAnswerD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerD.Location = new System.Drawing.Point(16, 87);
            this.rdbMultiAnswerD.Name = "rdbMultiAnswerD";
            this.rdbMultiAnswerD.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerD.TabIndex = 22;
            this.rdbMultiAnswerD.Text = "D";
            // 
            // rdbMultiAnswerC
            // 
            this.rdbMultiAnswerC.AutoSize = true;
            this.rdbMultiAnswerC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerC.Location = new System.Drawing.Point(16, 61);
            this.rdbMultiAnswerC.Name = "rdbMultiAnswerC";
            this.rdbMultiAnswerC.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerC.TabIndex = 21;
            this.rdbMultiAnswerC.Text = "C";
            // 
            // rdbMultiAnswerB
            // 
            this.rdbMultiAnswerB.AutoSize = true;
            this.rdbMultiAnswerB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerB.Location = new System.Drawing.Point(16, 35);
            this.rdbMultiAnswerB.Name = "rdbMultiAnswerB";
            this.rdbMultiAnswerB.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerB.TabIndex = 20;
            this.rdbMultiAnswerB.Text = "B";
            // 
            // rdbMultiAnswerA
            // 
            this.rdbMultiAnswerA.AutoSize = true;
            this.rdbMultiAnswerA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbMultiAnswerA.Location = new System.Drawing.Point(16, 9);
            this.rdbMultiAnswerA.Name = "rdbMultiAnswerA";
            this.rdbMultiAnswerA.Size = new System.Drawing.Size(27, 16);
            this.rdbMultiAnswerA.TabIndex = 19;
            this.rdbMultiAnswerA.Text = "A";
            // 
            // pnlBlankAnswer
            // 
            this.pnlBlankAnswer.Controls.Add(this.btnBlankDown);
            this.pnlBlankAnswer.Controls.Add(this.btnBlankUp);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer6);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer5);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank6);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank5);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer1);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer4);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer3);
            this.pnlBlankAnswer.Controls.Add(this.txtBlankAnswer2);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank1);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank4);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank2);
            this.pnlBlankAnswer.Controls.Add(this.lblBlank3);
            this.pnlBlankAnswer.Location = new System.Drawing.Point(32, 23);
            this.pnlBlankAnswer.Name = "pnlBlankAnswer";
            this.pnlBlankAnswer.Size = new System.Drawing.Size(494, 166);
            this.pnlBlankAnswer.TabIndex = 33;
            // 
            // btnBlankDown
            // 
            this.btnBlankDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlankDown.Image = ((System.Drawing.Image)(resources.GetObject("btnBlankDown.Image")));
            this.btnBlankDown.Location = new System.Drawing.Point(460, 133);
            this.btnBlankDown.Name = "btnBlankDown";
            this.btnBlankDown.Size = new System.Drawing.Size(24, 23);
            this.btnBlankDown.TabIndex = 20;
            this.btnBlankDown.UseVisualStyleBackColor = true;
            this.btnBlankDown.Click += new System.EventHandler(this.btnBlankDown_Click);
            // 
            // btnBlankUp
            // 
            this.btnBlankUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlankUp.Image = ((System.Drawing.Image)(resources.GetObject("btnBlankUp.Image")));
            this.btnBlankUp.Location = new System.Drawing.Point(460, 110);
            this.btnBlankUp.Name = "btnBlankUp";
            this.btnBlankUp.Size = new System.Drawing.Size(24, 23);
            this.btnBlankUp.TabIndex = 19;
            this.btnBlankUp.UseVisualStyleBackColor = true;
            this.btnBlankUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // txtBlankAnswer6
            // 
            this.txtBlankAnswer6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer6.Location = new System.Drawing.Point(63, 134);
            this.txtBlankAnswer6.Name = "txtBlankAnswer6";
            this.txtBlankAnswer6.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer6.TabIndex = 16;
            // 
            // txtBlankAnswer5
            // 
            this.txtBlankAnswer5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer5.Location = new System.Drawing.Point(63, 109);
            this.txtBlankAnswer5.Name = "txtBlankAnswer5";
            this.txtBlankAnswer5.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer5.TabIndex = 15;
            // 
            // lblBlank6
            // 
            this.lblBlank6.AutoSize = true;
            this.lblBlank6.Location = new System.Drawing.Point(12, 138);
            this.lblBlank6.Name = "lblBlank6";
            this.lblBlank6.Size = new System.Drawing.Size(47, 12);
            this.lblBlank6.TabIndex = 18;
            this.lblBlank6.Text = "第6空：";
            // 
            // lblBlank5
            // 
            this.lblBlank5.AutoSize = true;
            this.lblBlank5.Location = new System.Drawing.Point(12, 113);
            this.lblBlank5.Name = "lblBlank5";
            this.lblBlank5.Size = new System.Drawing.Size(47, 12);
            this.lblBlank5.TabIndex = 17;
            this.lblBlank5.Text = "第5空：";
            // 
            // txtBlankAnswer1
            // 
            this.txtBlankAnswer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer1.Location = new System.Drawing.Point(63, 9);
            this.txtBlankAnswer1.Name = "txtBlankAnswer1";
            this.txtBlankAnswer1.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer1.TabIndex = 3;
            // 
            // txtBlankAnswer4
            // 
            this.txtBlankAnswer4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer4.Location = new System.Drawing.Point(63, 84);
            this.txtBlankAnswer4.Name = "txtBlankAnswer4";
            this.txtBlankAnswer4.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer4.TabIndex = 6;
            // 
            // txtBlankAnswer3
            // 
            this.txtBlankAnswer3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer3.Location = new System.Drawing.Point(63, 59);
            this.txtBlankAnswer3.Name = "txtBlankAnswer3";
            this.txtBlankAnswer3.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer3.TabIndex = 5;
            // 
            // txtBlankAnswer2
            // 
            this.txtBlankAnswer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBlankAnswer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBlankAnswer2.Location = new System.Drawing.Point(63, 34);
            this.txtBlankAnswer2.Name = "txtBlankAnswer2";
            this.txtBlankAnswer2.Size = new System.Drawing.Size(384, 21);
            this.txtBlankAnswer2.TabIndex = 4;
            // 
            // lblBlank1
            // 
            this.lblBlank1.AutoSize = true;
            this.lblBlank1.Location = new System.Drawing.Point(12, 13);
            this.lblBlank1.Name = "lblBlank1";
            this.lblBlank1.Size = new System.Drawing.Size(47, 12);
            this.lblBlank1.TabIndex = 11;
            this.lblBlank1.Text = "第1空：";
            // 
            // lblBlank4
            // 
            this.lblBlank4.AutoSize = true;
            this.lblBlank4.Location = new System.Drawing.Point(12, 88);
            this.lblBlank4.Name = "lblBlank4";
            this.lblBlank4.Size = new System.Drawing.Size(47, 12);
            this.lblBlank4.TabIndex = 14;
            this.lblBlank4.Text = "第4空：";
            // 
            // lblBlank2
            // 
            this.lblBlank2.AutoSize = true;
            this.lblBlank2.Location = new System.Drawing.Point(12, 38);
            this.lblBlank2.Name = "lblBlank2";
            this.lblBlank2.Size = new System.Drawing.Size(47, 12);
            this.lblBlank2.TabIndex = 12;
            this.lblBlank2.Text = "第2空：";
            // 
            // lblBlank3
            // 
            this.lblBlank3.AutoSize = true;
            this.lblBlank3.Location = new System.Drawing.Point(12, 63);
            this.lblBlank3.Name = "lblBlank3";
            this.lblBlank3.Size = new System.Drawing.Size(47, 12);
            this.lblBlank3.TabIndex = 13;
            this.lblBlank3.Text = "第3空：";
            // 
            // pnlOprate
            // 
            this.pnlOprate.Controls.Add(this.ucOprate1);
            this.pnlOprate.Location = new System.Drawing.Point(537, 25);
            this.pnlOprate.Name = "pnlOprate";
            this.pnlOprate.Size = new System.Drawing.Size(313, 164);
            this.pnlOprate.TabIndex = 35;
            // 
            // ucOprate1
            // 
            this.ucOprate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOprate1.Location = new System.Drawing.Point(0, 0);
            this.ucOprate1.Name = "ucOprate1";
            this.ucOprate1.QuesEntiy = null;
            this.ucOprate1.Size = new System.Drawing.Size(313, 164);
            this.ucOprate1.TabIndex = 0;
            // 
            // pnlJudgeAnswer
            // 
            this.pnlJudgeAnswer.Controls.Add(this.rdbJudgeAnswerNo);
            this.pnlJudgeAnswer.Controls.Add(this.rdbJudgeAnswerYes);
            this.pnlJudgeAnswer.Location = new System.Drawing.Point(591, 52);
            this.pnlJudgeAnswer.Name = "pnlJudgeAnswer";
            this.pnlJudgeAnswer.Size = new System.Drawing.Size(180, 123);
            this.pnlJudgeAnswer.TabIndex = 32;
            // 
            // rdbJudgeAnswerNo
            // 
            this.rdbJudgeAnswerNo.AutoSize = true;
            this.rdbJudgeAnswerNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbJudgeAnswerNo.Location = new System.Drawing.Point(177, 52);
            this.rdbJudgeAnswerNo.Name = "rdbJudgeAnswerNo";
            this.rdbJudgeAnswerNo.Size = new System.Drawing.Size(34, 16);
            this.rdbJudgeAnswerNo.TabIndex = 27;
            this.rdbJudgeAnswerNo.Text = "错";
            // 
            // rdbJudgeAnswerYes
            // 
            this.rdbJudgeAnswerYes.AutoSize = true;
            this.rdbJudgeAnswerYes.Checked = true;
            this.rdbJudgeAnswerYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdbJudgeAnswerYes.Location = new System.Drawing.Point(124, 51);
            this.rdbJudgeAnswerYes.Name = "rdbJudgeAnswerYes";
            this.rdbJudgeAnswerYes.Size = new System.Drawing.Size(34, 16);
            this.rdbJudgeAnswerYes.TabIndex = 26;
            this.rdbJudgeAnswerYes.TabStop = true;
            this.rdbJudgeAnswerYes.Text = "对";
            // 
            // pnlInput
            // 
            this.pnlInput.Controls.Add(this.lblChrCount);
            this.pnlInput.Controls.Add(this.chkAutoGen);
            this.pnlInput.Controls.Add(this.label2);
            this.pnlInput.Controls.Add(this.label1);
            this.pnlInput.Controls.Add(this.numInputTime);
            this.pnlInput.Location = new System.Drawing.Point(526, 17);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(369, 184);
            this.pnlInput.TabIndex = 36;
            // 
            // lblChrCount
            // 
            this.lblChrCount.AutoSize = true;
            this.lblChrCount.Location = new System.Drawing.Point(29, 28);
            this.lblChrCount.Name = "lblChrCount";
            this.lblChrCount.Size = new System.Drawing.Size(59, 12);
            this.lblChrCount.TabIndex = 4;
            this.lblChrCount.Text = "共 0 个字";
            // 
            // chkAutoGen
            // 
            this.chkAutoGen.AutoSize = true;
            this.chkAutoGen.Location = new System.Drawing.Point(117, 93);
            this.chkAutoGen.Name = "chkAutoGen";
            this.chkAutoGen.Size = new System.Drawing.Size(132, 16);
            this.chkAutoGen.TabIndex = 3;
            this.chkAutoGen.Text = "根据难易度自动计算";
            this.chkAutoGen.UseVisualStyleBackColor = true;
            this.chkAutoGen.CheckedChanged += new System.EventHandler(this.chkAutoGen_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(211, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "秒内完成。（为0时无限制）";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "时间要求： 在";
            // 
            // numInputTime
            // 
            this.numInputTime.Location = new System.Drawing.Point(117, 59);
            this.numInputTime.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numInputTime.Name = "numInputTime";
            this.numInputTime.Size = new System.Drawing.Size(85, 21);
            this.numInputTime.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cmbQuesType,
            this.btnNext,
            this.btnPrev,
            this.btnSave,
            this.toolStripLabel2,
            this.cmbKownPoint,
            this.btnSetKownPoint,
            this.toolStripLabel3,
            this.cmbEasyLevel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(784, 25);
            this.toolStrip1.TabIndex = 34;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel1.Text = "题型：";
            // 
            // cmbQuesType
            // 
            this.cmbQuesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuesType.Name = "cmbQuesType";
            this.cmbQuesType.Size = new System.Drawing.Size(121, 25);
            this.cmbQuesType.SelectedIndexChanged += new System.EventHandler(this.cmbQuesType_SelectedIndexChanged);
            // 
            // btnNext
            // 
            this.btnNext.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(64, 22);
            this.btnNext.Text = "下一题";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(64, 22);
            this.btnPrev.Text = "上一题";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.AutoSize = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 22);
            this.btnSave.Text = "  保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel2.Text = "知识点：";
            // 
            // cmbKownPoint
            // 
            this.cmbKownPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKownPoint.Name = "cmbKownPoint";
            this.cmbKownPoint.Size = new System.Drawing.Size(121, 25);
            // 
            // btnSetKownPoint
            // 
            this.btnSetKownPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSetKownPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetKownPoint.Image")));
            this.btnSetKownPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetKownPoint.Name = "btnSetKownPoint";
            this.btnSetKownPoint.Size = new System.Drawing.Size(23, 22);
            this.btnSetKownPoint.Text = "修改知识点";
            this.btnSetKownPoint.Click += new System.EventHandler(this.btnSetKownPoint_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(56, 22);
            this.toolStripLabel3.Text = "难易度：";
            // 
            // cmbEasyLevel
            // 
            this.cmbEasyLevel.AutoSize = false;
            this.cmbEasyLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasyLevel.Items.AddRange(new object[] {
            "易",
            "中",
            "难"});
            this.cmbEasyLevel.Name = "cmbEasyLevel";
            this.cmbEasyLevel.Size = new System.Drawing.Size(40, 25);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRichBoxCopy,
            this.mniRichBoxCut,
            this.toolStripMenuItem3,
            this.mniRichBoxPaste});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(101, 76);
            // 
            // mniRichBoxCopy
            // 
            this.mniRichBoxCopy.Name = "mniRichBoxCopy";
            this.mniRichBoxCopy.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxCopy.Text = "复制";
            // 
            // mniRichBoxCut
            // 
            this.mniRichBoxCut.Name = "mniRichBoxCut";
            this.mniRichBoxCut.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxCut.Text = "剪切";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(97, 6);
            // 
            // mniRichBoxPaste
            // 
            this.mniRichBoxPaste.Name = "mniRichBoxPaste";
            this.mniRichBoxPaste.Size = new System.Drawing.Size(100, 22);
            this.mniRichBoxPaste.Text = "粘贴";
            // 
            // ucEditor1
            // 
            this.ucEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditor1.Location = new System.Drawing.Point(0, 25);
            this.ucEditor1.Name = "ucEditor1";
            this.ucEditor1.Rtf = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\" +
                "'cb\\'ce\\'cc\\'e5;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs24\\par\r\n}\r\n";
            this.ucEditor1.Size = new System.Drawing.Size(784, 324);
            this.ucEditor1.TabIndex = 0;
            // 
            // DlgQuesEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.ucEditor1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlEditor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DlgQuesEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "题目编辑器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgQuesEditor_FormClosing);
            this.pnlEditor.ResumeLayout(false);
            this.pnlQuestionEditor.ResumeLayout(false);
            this.pnlSingleEditor.ResumeLayout(false);
            this.tblPnlAnswerEditor.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnlSingleAnswer.ResumeLayout(false);
            this.pnlSingleAnswer.PerformLayout();
            this.pnlMetiar.ResumeLayout(false);
            this.pnlMetiar.PerformLayout();
            this.pnlApply.ResumeLayout(false);
            this.pnlApply.PerformLayout();
            this.pnlMultiAnswer.ResumeLayout(false);
            this.pnlMultiAnswer.PerformLayout();
            this.pnlBlankAnswer.ResumeLayout(false);
            this.pnlBlankAnswer.PerformLayout();
            this.pnlOprate.ResumeLayout(false);
            this.pnlJudgeAnswer.ResumeLayout(false);
            this.pnlJudgeAnswer.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInputTime)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlEditor;
        private System.Windows.Forms.TableLayoutPanel pnlQuestionEditor;
        private System.Windows.Forms.Panel pnlSingleEditor;
        private System.Windows.Forms.TableLayoutPanel tblPnlAnswerEditor;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox chkAnswerOrderOption;
        private System.Windows.Forms.Label lblAnwerTitle;
        private System.Windows.Forms.Panel pnlSingleAnswer;
        private System.Windows.Forms.RadioButton rdbSingleF;
        private System.Windows.Forms.RadioButton rdbSingleE;
        private System.Windows.Forms.TextBox txtSingleOption5;
        private System.Windows.Forms.TextBox txtSingleOption6;
        private System.Windows.Forms.RadioButton rdbSingleD;
        private System.Windows.Forms.TextBox txtSingleOption1;
        private System.Windows.Forms.RadioButton rdbSingleC;
        private System.Windows.Forms.TextBox txtSingleOption3;
        private System.Windows.Forms.RadioButton rdbSingleB;
        private System.Windows.Forms.TextBox txtSingleOption4;
        private System.Windows.Forms.RadioButton rdbSingleA;
        private System.Windows.Forms.TextBox txtSingleOption2;
        private System.Windows.Forms.TextBox txtMetrialFile;
        private System.Windows.Forms.Label lblImageFile;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cmbQuesType;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnPrev;
        private System.Windows.Forms.Panel pnlMultiAnswer;
        private System.Windows.Forms.TextBox txtMultiOption6;
        private System.Windows.Forms.CheckBox rdbMultiAnswerF;
        private System.Windows.Forms.TextBox txtMultiOption5;
        private System.Windows.Forms.CheckBox rdbMultiAnswerE;
        private System.Windows.Forms.TextBox txtMultiOption1;
        private System.Windows.Forms.TextBox txtMultiOption4;
        private System.Windows.Forms.TextBox txtMultiOption3;
        private System.Windows.Forms.TextBox txtMultiOption2;
        private System.Windows.Forms.CheckBox rdbMultiAnswerD;
        private System.Windows.Forms.CheckBox rdbMultiAnswerC;
        private System.Windows.Forms.CheckBox rdbMultiAnswerB;
        private System.Windows.Forms.CheckBox rdbMultiAnswerA;
        private System.Windows.Forms.Panel pnlJudgeAnswer;
        private System.Windows.Forms.RadioButton rdbJudgeAnswerNo;
        private System.Windows.Forms.RadioButton rdbJudgeAnswerYes;
        private System.Windows.Forms.Panel pnlBlankAnswer;
        private System.Windows.Forms.TextBox txtBlankAnswer6;
        private System.Windows.Forms.TextBox txtBlankAnswer5;
        private System.Windows.Forms.Label lblBlank6;
        private System.Windows.Forms.Label lblBlank5;
        private System.Windows.Forms.TextBox txtBlankAnswer1;
        private System.Windows.Forms.TextBox txtBlankAnswer4;
        private System.Windows.Forms.TextBox txtBlankAnswer3;
        private System.Windows.Forms.TextBox txtBlankAnswer2;
        private System.Windows.Forms.Label lblBlank1;
        private System.Windows.Forms.Label lblBlank4;
        private System.Windows.Forms.Label lblBlank2;
        private System.Windows.Forms.Label lblBlank3;
        private System.Windows.Forms.Button btnBlankDown;
        private System.Windows.Forms.Button btnBlankUp;
        private System.Windows.Forms.Panel pnlApply;
        private System.Windows.Forms.TextBox txtApply;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem mniRichBoxCopy;
        private System.Windows.Forms.ToolStripMenuItem mniRichBoxCut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mniRichBoxPaste;
        private Lorririx.API.UI.ucEditor ucEditor1;
        private System.Windows.Forms.Label lblFillNotice;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cmbKownPoint;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox cmbEasyLevel;
        private System.Windows.Forms.ToolStripButton btnSetKownPoint;
        private System.Windows.Forms.Panel pnlOprate;
        private System.Windows.Forms.Panel pnlMetiar;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numInputTime;
        private Lorririx.API.UI.ucOprate ucOprate1;
        private System.Windows.Forms.CheckBox chkAutoGen;
        private System.Windows.Forms.Label lblChrCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAnalytic;
    }
}

#pragma warning restore 1591
