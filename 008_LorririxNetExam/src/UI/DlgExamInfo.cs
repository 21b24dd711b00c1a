/*
 * A dialog that either publishes a new exam or edits an existing one, depending on which
 * constructor built it. Each constructor loads its data through ExamLogic. It binds the paper-mode
 * combo and a student-group combo, adding a group row at the top that selects all candidates, and
 * it presets the times. On confirm, ModeCheck loads the chosen mode into eme, and the add or
 * update handler then reads that mode's total score and question store. The add handler passes the
 * filled ExamEntity to DistributeExam and the update handler to RedistributeExam. The four option
 * checkboxes are stored on the exam as one pipe-separated string of "0"/"1" flags.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    public class DlgExamInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnReset;
        /// <summary>
        /// The session length in minutes, held in a NumericUpDown despite the prefix; the designer
        /// allows 0 to 1000 and defaults to 45.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtTimeLen;
        private System.Windows.Forms.DateTimePicker dtpStopTime;
        private System.Windows.Forms.TextBox txtExamName;
        private System.Windows.Forms.Label lblTimeSpan;
        private System.Windows.Forms.DateTimePicker dtpStartTime;
        private System.Windows.Forms.ComboBox cmbPageType;
        private System.Windows.Forms.ComboBox cmbModeName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        /// <summary>
        /// Flags the stop picker or the duration label. btnAdd_Click sets the errors, and the
        /// ValueChanged handlers clear them again.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.RadioButton rdbTrainMode;
        private System.Windows.Forms.RadioButton rdbExamMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cmbStudent;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numPersonTimes;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown numRetryTimes;
        private System.Windows.Forms.GroupBox grpBox2;
        private System.Windows.Forms.GroupBox grpBox1;
        private System.Windows.Forms.GroupBox grpBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkAllowSeeKey;
        private System.Windows.Forms.CheckBox chkDownPaper;
        private System.Windows.Forms.CheckBox chkShowPaper;
        private System.Windows.Forms.CheckBox chkShowResult;
        private NumericUpDown numPassScore;
        private Label label11;
        private Label label12;
        private Label lblPersons;
        /// <summary>
        /// Holds the Mode_List and Stdnt_Group tables from ExamLogic. When built from a single mode
        /// it holds only the group data from getGroupInfo, which may be null.
        /// </summary>
        private System.Data.DataSet ds;
        /// <summary>
        /// Set by ModeCheck and read by both confirm handlers right after ModeCheck returns true,
        /// so it always describes the mode currently selected.
        /// </summary>
        private Lorririx.NetExam.BLL.PaperModeEntity eme;
        private GroupBox groupBox1;
        private RichTextBox rtxtNotice;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private bool IsDuty = false;
        /// <summary>
        /// Builds the dialog for one given paper mode, which is the only item in the mode combo.
        /// The exam name is derived from the mode name by replacing the word for paper with the
        /// word for exam.
        /// </summary>
        public DlgExamInfo(string modeId,string modeName)
        {
            InitializeComponent();
            txtExamName.Text =modeName.Replace("试卷","考试");
            List<MyListItem> list = new List<MyListItem>();
            list.Add(new MyListItem(modeName, modeId));
            cmbModeName.DisplayMember = "TextField";
            cmbModeName.ValueMember = "ValueField";
            cmbModeName.DataSource = list;
            ds = ExamLogic.getGroupInfo();
            //初始化界面中的一些显示数据。
            dtpStartTime.Value = DateTime.Now.Date;
            dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
            cmbPageType.SelectedIndex = 0;

            #region 班级添加
            if (ds != null && ds.Tables["Stdnt_Group"] != null)
            {
                DataRow dr;
                dr = ds.Tables["Stdnt_Group"].NewRow();
                // The sentinel id "_ALL_" is inserted at index 0 so it is the first, default
                // choice. Its id is what reaches DistributeExam and GetNonArrageStudentCount when
                // all candidates are meant.
                dr["GroupId"] = "_ALL_";
                dr["GroupName"] = "(所有考生)";
                ds.Tables["Stdnt_Group"].Rows.InsertAt(dr, 0);
                cmbStudent.DisplayMember = ds.Tables["Stdnt_Group"].Columns["GroupName"].ColumnName;
                cmbStudent.ValueMember = ds.Tables["Stdnt_Group"].Columns["GroupId"].ColumnName;
                cmbStudent.DataSource = ds.Tables["Stdnt_Group"];          
            }
            #endregion
            btnAdd.Enabled = true;
        }

        /// <summary>
        /// Builds the dialog for a new exam with every mode available. btnAdd stays disabled, as
        /// the designer set it, until a non-blank name is typed while a mode is selected.
        /// </summary>
        public DlgExamInfo()
        {
            InitializeComponent();
            ds = ExamLogic.getInitizeData();
            //绑定试卷模板的数据集到下拉框。
            cmbModeName.DisplayMember = ds.Tables["Mode_List"].Columns["ModeName"].ColumnName;
            cmbModeName.ValueMember = ds.Tables["Mode_List"].Columns["ModeId"].ColumnName;
            cmbModeName.DataSource = ds.Tables["Mode_List"];

            //初始化界面中的一些显示数据。
            dtpStartTime.Value = DateTime.Now.Date;
            dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
            dtpStartTime.Value = DateTime.Now.Date;
            dtpStopTime.Value = DateTime.Now.Date.AddDays(1);
            cmbPageType.SelectedIndex = 0;
            #region 班级添加
            if (ds.Tables["Stdnt_Group"] != null)
            {
                DataRow dr;
                dr = ds.Tables["Stdnt_Group"].NewRow();
                dr["GroupId"] = "_ALL_";
                dr["GroupName"] = "(所有考生)";
                ds.Tables["Stdnt_Group"].Rows.InsertAt(dr, 0);
                cmbStudent.DisplayMember = ds.Tables["Stdnt_Group"].Columns["GroupName"].ColumnName;
                cmbStudent.ValueMember = ds.Tables["Stdnt_Group"].Columns["GroupId"].ColumnName;
                cmbStudent.DataSource = ds.Tables["Stdnt_Group"];
            }
            #endregion
        }

        /// <summary>
        /// Builds the dialog in edit mode from a stored exam. The exam id is kept in
        /// txtExamName.Tag, where btnUpdate_Click and cmbStudent_SelectedIndexChanged read it back.
        /// </summary>
        public DlgExamInfo(ExamEntity ee)
        {
            InitializeComponent();

            txtExamName.Tag = ee.ExamID;
            txtExamName.Text = ee.ExamName;           
            // The times are parsed with DateTime.Parse, as .NET's DateTimePicker.Text does (Mono's
            // parses only the display format); the duration is set through Text.
            dtpStartTime.Value = DateTime.Parse(ee.ExamStartTime);
            dtpStopTime.Value = DateTime.Parse(ee.ExamStopTime);
            txtTimeLen.Text=ee.ExamTimeLength;

            ds= ExamLogic.getInitizeData();

            cmbModeName.DisplayMember = ds.Tables["Mode_List"].Columns["ModeName"].ColumnName;
            cmbModeName.ValueMember = ds.Tables["Mode_List"].Columns["ModeId"].ColumnName;
            cmbModeName.DataSource = ds.Tables["Mode_List"];
            #region 班级添加
            if (ds.Tables["Stdnt_Group"] != null)
            {
                DataRow dr;
                dr = ds.Tables["Stdnt_Group"].NewRow();
                dr["GroupId"] = "_ALL_";
                dr["GroupName"] = "(所有考生)";
                ds.Tables["Stdnt_Group"].Rows.InsertAt(dr, 0);
                cmbStudent.DisplayMember = ds.Tables["Stdnt_Group"].Columns["GroupName"].ColumnName;
                cmbStudent.ValueMember = ds.Tables["Stdnt_Group"].Columns["GroupId"].ColumnName;
                cmbStudent.DataSource = ds.Tables["Stdnt_Group"];                
            }
            #endregion
            // Selecting the mode by id only works once the combo's DataSource is bound above. An
            // id missing from Mode_List leaves the selection unmatched.
            cmbModeName.SelectedValue = ee.ExamModeID;
            // TrainMode "0" means exam mode and "1" means training mode. Any other value leaves
            // both radios unchecked. The pass score and options are applied after the radios, so
            // the reset done by the radios' CheckedChanged handler doesn't overwrite the loaded
            // values.
            rdbExamMode.Checked = ee.TrainMode == "0";
            rdbTrainMode.Checked = ee.TrainMode == "1";
            // Index 0 is system-random paper generation and index 1 draws from the mode's existing
            // papers, matching the designer's item order.
            cmbPageType.SelectedIndex = Lorririx.API.Common.Func.ConvertToInt32(ee.ExamPageType);
            numPassScore.Value = ee.PassScore;
            rtxtNotice.Text = ee.Notice;
            setOptionFromString(ee.Option);
            
            // The two confirm buttons share one position, so showing btnUpdate and hiding btnAdd
            // swaps them in place. AcceptButton makes Enter trigger the update.
            btnUpdate.Visible = true;
            btnAdd.Visible = false;
            this.AcceptButton = btnUpdate;
            // Only the exam's owner may edit it: grpBox1, grpBox2, grpBox4 and the update button
            // are enabled only when Master is empty or equals the current owner value (UserId, or
            // ProdID when UserId is empty). grpBox3 (candidate scope and session size) stays
            // editable either way.
            grpBox1.Enabled=grpBox2.Enabled=grpBox4.Enabled=btnUpdate.Enabled=((ee.Master == "" || ee.Master == (SysEnv.UserId == string.Empty ? SysEnv.ProdID : SysEnv.UserId)));
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout. Both confirm buttons start disabled, and the cancel button returns
        /// DialogResult.Cancel. Both date pickers share one ValueChanged handler, and both mode
        /// radios share one CheckedChanged handler. The pass score, answer-key and download
        /// checkboxes start disabled because exam mode is checked by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnReset = new System.Windows.Forms.Button();
            this.txtTimeLen = new System.Windows.Forms.NumericUpDown();
            this.dtpStopTime = new System.Windows.Forms.DateTimePicker();
            this.txtExamName = new System.Windows.Forms.TextBox();
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.cmbPageType = new System.Windows.Forms.ComboBox();
            this.cmbModeName = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.numPersonTimes = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbStudent = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.rdbTrainMode = new System.Windows.Forms.RadioButton();
            this.rdbExamMode = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.numRetryTimes = new System.Windows.Forms.NumericUpDown();
            this.grpBox2 = new System.Windows.Forms.GroupBox();
            this.grpBox3 = new System.Windows.Forms.GroupBox();
            this.lblPersons = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.grpBox4 = new System.Windows.Forms.GroupBox();
            this.numPassScore = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.chkAllowSeeKey = new System.Windows.Forms.CheckBox();
            this.chkDownPaper = new System.Windows.Forms.CheckBox();
            this.chkShowPaper = new System.Windows.Forms.CheckBox();
            this.chkShowResult = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rtxtNotice = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPersonTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).BeginInit();
            this.grpBox2.SuspendLayout();
            this.grpBox3.SuspendLayout();
            this.grpBox1.SuspendLayout();
            this.grpBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPassScore)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReset
            // 
            this.btnReset.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnReset.Location = new System.Drawing.Point(303, 380);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(72, 23);
            this.btnReset.TabIndex = 109;
            this.btnReset.Text = "取消";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // txtTimeLen
            // 
            this.txtTimeLen.Location = new System.Drawing.Point(97, 71);
            this.txtTimeLen.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.txtTimeLen.Name = "txtTimeLen";
            this.txtTimeLen.Size = new System.Drawing.Size(112, 21);
            this.txtTimeLen.TabIndex = 108;
            this.txtTimeLen.Value = new decimal(new int[] { 45, 0, 0, 0 });
            this.txtTimeLen.ValueChanged += new System.EventHandler(this.txtExamInfoTimeLenght_ValueChanged);
            // 
            // dtpStopTime
            // 
            this.dtpStopTime.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStopTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpStopTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStopTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStopTime.Location = new System.Drawing.Point(330, 45);
            this.dtpStopTime.Name = "dtpStopTime";
            this.dtpStopTime.Size = new System.Drawing.Size(192, 23);
            this.dtpStopTime.TabIndex = 98;
            this.dtpStopTime.ValueChanged += new System.EventHandler(this.dtpExamInfoStartTime_ValueChanged);
            // 
            // txtExamName
            // 
            this.txtExamName.BackColor = System.Drawing.Color.White;
            this.txtExamName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtExamName.Location = new System.Drawing.Point(97, 20);
            this.txtExamName.MaxLength = 60;
            this.txtExamName.Name = "txtExamName";
            this.txtExamName.Size = new System.Drawing.Size(425, 23);
            this.txtExamName.TabIndex = 96;
            this.txtExamName.TextChanged += new System.EventHandler(this.txtExamInfoName_TextChanged);
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTimeSpan.Location = new System.Drawing.Point(210, 74);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(65, 16);
            this.lblTimeSpan.TabIndex = 106;
            this.lblTimeSpan.Text = "分钟/每场";
            this.lblTimeSpan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CalendarMonthBackground = System.Drawing.Color.White;
            this.dtpStartTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dtpStartTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStartTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpStartTime.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(97, 45);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(181, 23);
            this.dtpStartTime.TabIndex = 103;
            this.dtpStartTime.ValueChanged += new System.EventHandler(this.dtpExamInfoStartTime_ValueChanged);
            // 
            // cmbPageType
            // 
            this.cmbPageType.BackColor = System.Drawing.Color.White;
            this.cmbPageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbPageType.Items.AddRange(new object[] {
            "系统随机",
            "抽取试卷"});
            this.cmbPageType.Location = new System.Drawing.Point(97, 43);
            this.cmbPageType.Name = "cmbPageType";
            this.cmbPageType.Size = new System.Drawing.Size(178, 21);
            this.cmbPageType.TabIndex = 105;
            // 
            // cmbModeName
            // 
            this.cmbModeName.BackColor = System.Drawing.Color.White;
            this.cmbModeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModeName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbModeName.Location = new System.Drawing.Point(97, 19);
            this.cmbModeName.Name = "cmbModeName";
            this.cmbModeName.Size = new System.Drawing.Size(178, 21);
            this.cmbModeName.TabIndex = 100;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(27, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 95;
            this.label10.Text = "考试名称：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(27, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 104;
            this.label3.Text = "出卷方式：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(27, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 99;
            this.label6.Text = "考试时长：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(27, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 97;
            this.label7.Text = "开考时间：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(27, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 101;
            this.label8.Text = "所用试卷：";
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Location = new System.Drawing.Point(223, 379);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 24);
            this.btnAdd.TabIndex = 102;
            this.btnAdd.Text = "确定(&S)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpdate.Location = new System.Drawing.Point(223, 379);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(72, 24);
            this.btnUpdate.TabIndex = 107;
            this.btnUpdate.Text = "确定(&S)";
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // numPersonTimes
            // 
            this.numPersonTimes.Location = new System.Drawing.Point(93, 42);
            this.numPersonTimes.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numPersonTimes.Name = "numPersonTimes";
            this.numPersonTimes.Size = new System.Drawing.Size(100, 21);
            this.numPersonTimes.TabIndex = 115;
            this.numPersonTimes.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(23, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 114;
            this.label4.Text = "每场人数：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbStudent
            // 
            this.cmbStudent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStudent.Location = new System.Drawing.Point(93, 17);
            this.cmbStudent.Name = "cmbStudent";
            this.cmbStudent.Size = new System.Drawing.Size(123, 20);
            this.cmbStudent.TabIndex = 113;
            this.cmbStudent.SelectedIndexChanged += new System.EventHandler(this.cmbStudent_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 112;
            this.label9.Text = "考生范围：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rdbTrainMode
            // 
            this.rdbTrainMode.AutoSize = true;
            this.rdbTrainMode.Location = new System.Drawing.Point(204, 71);
            this.rdbTrainMode.Name = "rdbTrainMode";
            this.rdbTrainMode.Size = new System.Drawing.Size(71, 16);
            this.rdbTrainMode.TabIndex = 111;
            this.rdbTrainMode.TabStop = true;
            this.rdbTrainMode.Text = "练习模式";
            this.toolTip1.SetToolTip(this.rdbTrainMode, "练习模式下，考生第二次考试将以第一次考试出错的题目为主，并且需要连续三次考试正确，出错题目才会退出出题范围。");
            this.rdbTrainMode.UseVisualStyleBackColor = true;
            this.rdbTrainMode.CheckedChanged += new System.EventHandler(this.rdbExamMode_CheckedChanged);
            // 
            // rdbExamMode
            // 
            this.rdbExamMode.AutoSize = true;
            this.rdbExamMode.Checked = true;
            this.rdbExamMode.Location = new System.Drawing.Point(100, 72);
            this.rdbExamMode.Name = "rdbExamMode";
            this.rdbExamMode.Size = new System.Drawing.Size(71, 16);
            this.rdbExamMode.TabIndex = 110;
            this.rdbExamMode.TabStop = true;
            this.rdbExamMode.Text = "考试模式";
            this.toolTip1.SetToolTip(this.rdbExamMode, "正常考试模式，随机出题。");
            this.rdbExamMode.UseVisualStyleBackColor = true;
            this.rdbExamMode.CheckedChanged += new System.EventHandler(this.rdbExamMode_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(27, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 109;
            this.label1.Text = "应用模式：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(497, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(17, 12);
            this.label19.TabIndex = 118;
            this.label19.Text = "次";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label18.Location = new System.Drawing.Point(377, 50);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 117;
            this.label18.Text = "考试机会：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numRetryTimes
            // 
            this.numRetryTimes.Location = new System.Drawing.Point(448, 45);
            this.numRetryTimes.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numRetryTimes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRetryTimes.Name = "numRetryTimes";
            this.numRetryTimes.Size = new System.Drawing.Size(45, 21);
            this.numRetryTimes.TabIndex = 116;
            this.numRetryTimes.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // grpBox2
            // 
            this.grpBox2.Controls.Add(this.cmbModeName);
            this.grpBox2.Controls.Add(this.cmbPageType);
            this.grpBox2.Controls.Add(this.label8);
            this.grpBox2.Controls.Add(this.label3);
            this.grpBox2.Controls.Add(this.label1);
            this.grpBox2.Controls.Add(this.rdbExamMode);
            this.grpBox2.Controls.Add(this.rdbTrainMode);
            this.grpBox2.Location = new System.Drawing.Point(17, 112);
            this.grpBox2.Name = "grpBox2";
            this.grpBox2.Size = new System.Drawing.Size(300, 100);
            this.grpBox2.TabIndex = 119;
            this.grpBox2.TabStop = false;
            // 
            // grpBox3
            // 
            this.grpBox3.Controls.Add(this.lblPersons);
            this.grpBox3.Controls.Add(this.label12);
            this.grpBox3.Controls.Add(this.label2);
            this.grpBox3.Controls.Add(this.cmbStudent);
            this.grpBox3.Controls.Add(this.label9);
            this.grpBox3.Controls.Add(this.label4);
            this.grpBox3.Controls.Add(this.numPersonTimes);
            this.grpBox3.Location = new System.Drawing.Point(323, 112);
            this.grpBox3.Name = "grpBox3";
            this.grpBox3.Size = new System.Drawing.Size(251, 100);
            this.grpBox3.TabIndex = 120;
            this.grpBox3.TabStop = false;
            // 
            // lblPersons
            // 
            this.lblPersons.AutoSize = true;
            this.lblPersons.Location = new System.Drawing.Point(96, 73);
            this.lblPersons.Name = "lblPersons";
            this.lblPersons.Size = new System.Drawing.Size(0, 12);
            this.lblPersons.TabIndex = 121;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(24, 73);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 120;
            this.label12.Text = "待考人数：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(199, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 119;
            this.label2.Text = "人";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpBox1
            // 
            this.grpBox1.Controls.Add(this.label5);
            this.grpBox1.Controls.Add(this.txtExamName);
            this.grpBox1.Controls.Add(this.dtpStartTime);
            this.grpBox1.Controls.Add(this.lblTimeSpan);
            this.grpBox1.Controls.Add(this.label7);
            this.grpBox1.Controls.Add(this.dtpStopTime);
            this.grpBox1.Controls.Add(this.label6);
            this.grpBox1.Controls.Add(this.label10);
            this.grpBox1.Controls.Add(this.txtTimeLen);
            this.grpBox1.Location = new System.Drawing.Point(17, 3);
            this.grpBox1.Name = "grpBox1";
            this.grpBox1.Size = new System.Drawing.Size(557, 108);
            this.grpBox1.TabIndex = 121;
            this.grpBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(297, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 109;
            this.label5.Text = "--";
            // 
            // grpBox4
            // 
            this.grpBox4.Controls.Add(this.numPassScore);
            this.grpBox4.Controls.Add(this.label11);
            this.grpBox4.Controls.Add(this.chkAllowSeeKey);
            this.grpBox4.Controls.Add(this.label19);
            this.grpBox4.Controls.Add(this.chkDownPaper);
            this.grpBox4.Controls.Add(this.chkShowPaper);
            this.grpBox4.Controls.Add(this.label18);
            this.grpBox4.Controls.Add(this.chkShowResult);
            this.grpBox4.Controls.Add(this.numRetryTimes);
            this.grpBox4.Location = new System.Drawing.Point(17, 212);
            this.grpBox4.Name = "grpBox4";
            this.grpBox4.Size = new System.Drawing.Size(557, 80);
            this.grpBox4.TabIndex = 122;
            this.grpBox4.TabStop = false;
            this.grpBox4.Text = "选项";
            // 
            // numPassScore
            // 
            this.numPassScore.Enabled = false;
            this.numPassScore.Location = new System.Drawing.Point(286, 45);
            this.numPassScore.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numPassScore.Name = "numPassScore";
            this.numPassScore.Size = new System.Drawing.Size(51, 21);
            this.numPassScore.TabIndex = 117;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(203, 50);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 15;
            this.label11.Text = "最低交卷分数：";
            // 
            // chkAllowSeeKey
            // 
            this.chkAllowSeeKey.AutoSize = true;
            this.chkAllowSeeKey.Enabled = false;
            this.chkAllowSeeKey.Location = new System.Drawing.Point(37, 50);
            this.chkAllowSeeKey.Name = "chkAllowSeeKey";
            this.chkAllowSeeKey.Size = new System.Drawing.Size(144, 16);
            this.chkAllowSeeKey.TabIndex = 14;
            this.chkAllowSeeKey.Text = "允许考生查看答案解析";
            this.chkAllowSeeKey.UseVisualStyleBackColor = true;
            // 
            // chkDownPaper
            // 
            this.chkDownPaper.AutoSize = true;
            this.chkDownPaper.Enabled = false;
            this.chkDownPaper.Location = new System.Drawing.Point(379, 22);
            this.chkDownPaper.Name = "chkDownPaper";
            this.chkDownPaper.Size = new System.Drawing.Size(120, 16);
            this.chkDownPaper.TabIndex = 13;
            this.chkDownPaper.Text = "允许考生下载答卷";
            this.chkDownPaper.UseVisualStyleBackColor = true;
            // 
            // chkShowPaper
            // 
            this.chkShowPaper.AutoSize = true;
            this.chkShowPaper.Location = new System.Drawing.Point(203, 22);
            this.chkShowPaper.Name = "chkShowPaper";
            this.chkShowPaper.Size = new System.Drawing.Size(120, 16);
            this.chkShowPaper.TabIndex = 12;
            this.chkShowPaper.Text = "允许考生查看答卷";
            this.chkShowPaper.UseVisualStyleBackColor = true;
            this.chkShowPaper.CheckedChanged += new System.EventHandler(this.chkShowPaper_CheckedChanged);
            // 
            // chkShowResult
            // 
            this.chkShowResult.AutoSize = true;
            this.chkShowResult.Location = new System.Drawing.Point(37, 22);
            this.chkShowResult.Name = "chkShowResult";
            this.chkShowResult.Size = new System.Drawing.Size(132, 16);
            this.chkShowResult.TabIndex = 11;
            this.chkShowResult.Text = "交卷后立即显示成绩";
            this.chkShowResult.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rtxtNotice);
            this.groupBox1.Location = new System.Drawing.Point(18, 299);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(555, 74);
            this.groupBox1.TabIndex = 123;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "考试须知";
            // 
            // rtxtNotice
            // 
            this.rtxtNotice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtNotice.Location = new System.Drawing.Point(19, 15);
            this.rtxtNotice.Name = "rtxtNotice";
            this.rtxtNotice.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtxtNotice.Size = new System.Drawing.Size(519, 53);
            this.rtxtNotice.TabIndex = 0;
            this.rtxtNotice.Text = "";
            // 
            // DlgExamInfo
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnReset;
            this.ClientSize = new System.Drawing.Size(591, 425);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpBox4);
            this.Controls.Add(this.grpBox1);
            this.Controls.Add(this.grpBox2);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.grpBox3);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgExamInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发布考试";
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPersonTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).EndInit();
            this.grpBox2.ResumeLayout(false);
            this.grpBox2.PerformLayout();
            this.grpBox3.ResumeLayout(false);
            this.grpBox3.PerformLayout();
            this.grpBox1.ResumeLayout(false);
            this.grpBox1.PerformLayout();
            this.grpBox4.ResumeLayout(false);
            this.grpBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPassScore)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// A blank or whitespace-only name disables both confirm buttons. A non-blank name enables
        /// them only if the mode combo has items and a selected text, so typing alone cannot enable
        /// saving before a mode is bound.
        /// </summary>
        private void txtExamInfoName_TextChanged(object sender, System.EventArgs e)
        {
            if(this.txtExamName.Text.Trim()=="")    btnUpdate.Enabled =btnAdd.Enabled=false;
            else if (cmbModeName.Items.Count > 0 && cmbModeName.Text.Trim() != "") btnUpdate.Enabled = btnAdd.Enabled = true;
        }

        /// <summary>
        /// Shared by both pickers, it keeps the stop time from preceding the start time by moving
        /// it to one day after the start. For example, a start of 09:00 with an earlier stop makes
        /// the stop 09:00 on the following day. That assignment re-enters this handler, which then
        /// changes nothing. Equal times are left as they are, and btnAdd_Click rejects them.
        /// </summary>
        private void dtpExamInfoStartTime_ValueChanged(object sender, System.EventArgs e)
        {
            if(dtpStopTime.Value<dtpStartTime.Value)
                dtpStopTime.Value=dtpStartTime.Value.AddDays(1);
            errorProvider1.SetError(dtpStopTime,"");
        }

        /// <summary>
        /// Loads the selected mode into eme and returns whether it can back an exam. A mode with
        /// zero subjects is rejected. Drawing existing papers (index 1) is rejected when the mode
        /// has zero papers. A null mode means nothing was selected. Each rejection shows a message
        /// box and returns false.
        /// </summary>
        private bool ModeCheck()
        {
            eme = ExamLogic.GetPaperMode(cmbModeName.SelectedValue.ToString().Trim());
            if (eme != null)
            {
                if(eme.SubjectNumber==0)
                {
                    MessageBox.Show("该模板没有任何试题,无法应用于考试！");
                    return false;
                }
                else if(cmbPageType.SelectedIndex==1&&eme.PaperNumber==0 )
                {
                    MessageBox.Show("该模板没有任何现有试卷,无法使用抽取试卷方式！");
                    return false;
                }
                    return true;
            }
            else
            {
                MessageBox.Show("您当前没有选择任何试卷模板!");
                return false;
            }
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: the stop time must be strictly later
        /// than the start, then the duration must be nonzero, then ModeCheck must pass. The first
        /// two failures only set an ErrorProvider mark and leave the dialog open.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (dtpStartTime.Value >= dtpStopTime.Value)
                errorProvider1.SetError(dtpStopTime, "结束时间应该晚于开始时间");
            else if (txtTimeLen.Value == 0)
                errorProvider1.SetError(lblTimeSpan, "考试时长至少应大于0");
            else if (ModeCheck())
            {
                ExamEntity ee = new ExamEntity();
                // A fresh id is generated for each publish. Master records the owner value that
                // the edit constructor compares against.
                ee.ExamID = Func.ShortGuid();
                ee.ExamName = txtExamName.Text.Trim();
                // The date part uses a fixed pattern, but the time part follows the current
                // culture's long time pattern. The edit constructor reads both back with
                // DateTime.Parse.
                ee.ExamStartTime = dtpStartTime.Value.ToString("yyyy-MM-dd") + " " + dtpStartTime.Value.ToLongTimeString();
                ee.ExamStopTime = dtpStopTime.Value.ToString("yyyy-MM-dd") + " " + dtpStopTime.Value.ToLongTimeString();
                ee.ExamTimeLength = txtTimeLen.Value.ToString();
                ee.ExamModeID = cmbModeName.SelectedValue.ToString().Trim();
                ee.ExamLoginType = "0";  //0为考生登录模式
                ee.TotalScore = (decimal)eme.TotalScore;
                ee.PassScore = numPassScore.Value;
                ee.ExamPageType = cmbPageType.SelectedIndex.ToString();
                ee.ExamQuestionStore = eme.SourseStoreId;
                ee.TrainMode = (rdbExamMode.Checked?"0":"1");
                ee.Master = SysEnv.UserId == string.Empty ? SysEnv.ProdID : SysEnv.UserId;
                ee.Option = getOptionString();
                ee.Notice = rtxtNotice.Text;

                try
                {
                    // Passes the selected group id ("_ALL_" for everyone), the candidates per
                    // session and the number of attempts allowed. Only after this call returns
                    // does the dialog close with OK. An exception keeps the dialog open with the
                    // entered values intact.
                    ExamLogic.DistributeExam(ee, cmbStudent.SelectedValue.ToString().Trim(), (int)numPersonTimes.Value, (int)numRetryTimes.Value);
                    MessageBox.Show("考试发布成功。\n\n您可转到【考务管理】界面查看和编辑考试信息。", "成功");
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception eex)
                {
                    MessageBox.Show(eex.Message, "发布失败");
                }
            }
        }

        /// <summary>
        /// Only ModeCheck gates saving here. The id comes from txtExamName.Tag, and Master is not
        /// set on the rebuilt entity. Setting DialogResult ends a modal ShowDialog without an
        /// explicit Close. On an exception the dialog stays open.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (ModeCheck())
            {

                ExamEntity ee = new ExamEntity();
                ee.ExamID = txtExamName.Tag.ToString().Trim();
                ee.ExamName = txtExamName.Text.Trim();
                ee.ExamStartTime = dtpStartTime.Value.ToString("yyyy-MM-dd") + " " + dtpStartTime.Value.ToLongTimeString();
                ee.ExamStopTime = dtpStopTime.Value.ToString("yyyy-MM-dd") + " " + dtpStopTime.Value.ToLongTimeString();
                ee.ExamTimeLength = txtTimeLen.Value.ToString();
                ee.ExamModeID = cmbModeName.SelectedValue.ToString().Trim();
                ee.ExamLoginType = "0";  //0为考生登录模式
                ee.TotalScore = (decimal)eme.TotalScore;
                ee.PassScore = numPassScore.Value;
                ee.ExamPageType = cmbPageType.SelectedIndex.ToString();
                ee.ExamQuestionStore = eme.SourseStoreId;
                ee.TrainMode = (rdbExamMode.Checked ? "0" : "1");
                ee.Option =getOptionString();
                ee.Notice = rtxtNotice.Text;
                try
                {
                    ExamLogic.RedistributeExam(ee, cmbStudent.SelectedValue.ToString().Trim(), (int)numPersonTimes.Value, (int)numRetryTimes.Value);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception eex)
                {
                    MessageBox.Show(eex.Message, "保存失败");
                }
            }
        }


        /// <summary>
        /// 将考试选项从界面组合成字符串
        /// </summary>
        /// <returns></returns>
        private string getOptionString()
        {
            // Writes the four flags in a fixed order: show result, show paper, download paper,
            // allow answer key. For example, show result and show paper checked gives "1|1|0|0".
            string retStr = "";
            if (this.chkShowResult.Checked) retStr = "1|"; else retStr = "0|";
            if (this.chkShowPaper.Checked) retStr += "1|";    else retStr += "0|";
            if (this.chkDownPaper.Checked) retStr += "1|"; else retStr += "0|";
            if (this.chkAllowSeeKey.Checked) retStr += "1"; else retStr += "0";
            return retStr;
        }

        /// <summary>
        ///  将考试选项从字符串设置到界面上。
        /// </summary>
        /// <param name="str"></param>
        private void setOptionFromString(string str)
        {
            // Parts are mapped by position. A string with fewer than four parts leaves the
            // remaining boxes as they were, extra parts are ignored, and any value other than "1"
            // unchecks its box. Show paper is applied before download, so its handler doesn't
            // clear the download flag after it is set.
            string[] arr = str.Split('|');
            for (int i = 0; i < arr.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        this.chkShowResult.Checked = arr[i] == "1";
                        break;
                    case 1:
                        this.chkShowPaper.Checked = arr[i] == "1";
                        break;
                    case 2:
                        this.chkDownPaper.Checked = arr[i] == "1";
                        break;
                    case 3:
                        this.chkAllowSeeKey.Checked = arr[i] == "1";
                        break;
                }
            }
        }

        /// <summary>
        /// Reports OK instead of the button's Cancel result only when IsDuty is true, then closes
        /// either way.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            if(IsDuty) this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Updates the duration error live. It clears the mark for any positive value and sets the
        /// same message btnAdd_Click uses when the value is 0.
        /// </summary>
        private void txtExamInfoTimeLenght_ValueChanged(object sender, System.EventArgs e)
        {
            if(txtTimeLen.Value>0)errorProvider1.SetError(lblTimeSpan,"");
            else errorProvider1.SetError(lblTimeSpan,"考试时长至少应大于0");
        }

        /// <summary>
        /// Shared by both radios. Exam mode forces the pass score to 0 and unchecks and disables
        /// answer-key viewing, while training mode re-enables both. Any exception raised while
        /// doing this is swallowed.
        /// </summary>
        private void rdbExamMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rdbExamMode.Checked)
                {
                    this.chkAllowSeeKey.Checked = this.chkAllowSeeKey.Enabled = false;
                    this.numPassScore.Value=0;
                    this.numPassScore.Enabled = false;
                }
                else
                {
                    this.chkAllowSeeKey.Enabled = true;
                    this.numPassScore.Enabled = true;
                }
            }
            catch
            { }
        }

        private void chkShowPaper_CheckedChanged(object sender, EventArgs e)
        {
            // Downloading depends on viewing: clearing show paper also disables and unchecks
            // download.
            this.chkDownPaper.Enabled = this.chkShowPaper.Checked;
            if (!this.chkDownPaper.Enabled)
                this.chkDownPaper.Checked = false;
        }

        /// <summary>
        /// Shows the count returned by GetNonArrageStudentCount for the selected group, passing the
        /// exam id, or an empty string when adding. Any exception, such as a missing selection
        /// during binding, leaves the label unchanged.
        /// </summary>
        private void cmbStudent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string g=this.cmbStudent.SelectedValue.ToString().Trim();
                string gid=this.txtExamName.Tag!=null?this.txtExamName.Tag.ToString():"";
                int i = ExamLogic.GetNonArrageStudentCount(g, gid);
                this.lblPersons.Text = i.ToString();
            }
            catch
            { }

        }
    }
}
