/*
 * Dialog that splits the not-yet-arranged examinees of an exam, either all of them or one group,
 * into sessions sized to the chosen room's capacity. It can also undo every session of that exam
 * in a room. The constructor loads one DataSet and binds three combo boxes to it. One handler
 * serves both the exam and the range combo: it refreshes the count of unarranged examinees and
 * reloads the default times only when the exam changes. Arranging and resetting both go through
 * ExamTimeLogic, then set the changed flag, which FormClosing turns into DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 编排考次：把考试中尚未编排的考生（全部或某一组）按考场容量分成若干考次并排定座位
    /// </summary>
    public class DlgExamTimeArrange : Form
    {
        /// <summary>
        /// Provides the Stdnt_Group, Schl_Place and Exam_List tables used as data sources. It is
        /// kept for the dialog's lifetime because the combos stay bound to its tables.
        /// </summary>
        private DataSet ds;
        // 编排或撤销过考次后，关闭时返回 OK，让调用者刷新
        private bool changed = false;

        private Label label1;
        private ComboBox cmbExam;
        private Label label2;
        private ComboBox cmbRange;
        private Label lblCount;
        private Label label3;
        private ComboBox cmbRoom;
        private Label lblCapacity;
        private Label label4;
        private DateTimePicker dtpStartTime;
        private Label label5;
        private DateTimePicker dtpEndTime;
        private Label label6;
        private NumericUpDown numRetryTimes;
        private Button btnArrange;
        private Button btnReset;
        private Button btnClose;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="examId">预先选中的考试，空串时选中第一个考试</param>
        public DlgExamTimeArrange(string examId)
        {
            InitializeComponent();

            ds = ExamTimeLogic.ReadExamBaseInfo();
            cmbRange.DisplayMember = "GroupName";
            cmbRange.ValueMember = "GroupId";
            // The table is copied so the extra "all examinees" row goes only into the combo's
            // source and not into the shared DataSet.
            DataTable groups = ds.Tables["Stdnt_Group"].Copy();
            DataRow all = groups.NewRow();
            // "_ALL_" is the range value passed to GetNonArrageStudentCount and GenExamTime when
            // no single group is chosen.
            all["GroupId"] = "_ALL_";
            all["GroupName"] = "全部考生";
            groups.Rows.InsertAt(all, 0);
            // The range combo is bound before the exam combo. That way, when binding the exam list
            // raises its SelectedIndexChanged, cmbRange.SelectedValue is already set and the
            // handler's null guard does not skip the refresh.
            cmbRange.DataSource = groups;
            cmbRoom.DisplayMember = "RoomName";
            cmbRoom.ValueMember = "RoomId";
            cmbRoom.DataSource = ds.Tables["Schl_Place"];
            cmbExam.DisplayMember = "ExamName";
            cmbExam.ValueMember = "ExamId";
            cmbExam.DataSource = ds.Tables["Exam_List"];
            // With an empty string the first exam, selected by default on binding, stays selected.
            if (examId != string.Empty)
                cmbExam.SelectedValue = examId;
            // These explicit calls make sure the count, times and capacity are filled even if
            // binding raised no event. A null sender counts as an exam change, so the times are
            // loaded from the exam.
            cmbExam_SelectedIndexChanged(null, null);
            cmbRoom_SelectedIndexChanged(null, null);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbExam = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.lblCount = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.numRetryTimes = new System.Windows.Forms.NumericUpDown();
            this.btnArrange = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Text = "考　　试：";
            // 
            // cmbExam
            // 
            this.cmbExam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExam.Location = new System.Drawing.Point(85, 15);
            this.cmbExam.Name = "cmbExam";
            this.cmbExam.Size = new System.Drawing.Size(220, 20);
            this.cmbExam.TabIndex = 0;
            this.cmbExam.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 48);
            this.label2.Name = "label2";
            this.label2.Text = "考生范围：";
            // 
            // cmbRange
            // 
            this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRange.Location = new System.Drawing.Point(85, 45);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new System.Drawing.Size(120, 20);
            this.cmbRange.TabIndex = 1;
            this.cmbRange.SelectedIndexChanged += new System.EventHandler(this.cmbExam_SelectedIndexChanged);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(211, 48);
            this.lblCount.Name = "lblCount";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 78);
            this.label3.Name = "label3";
            this.label3.Text = "考　　场：";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.Location = new System.Drawing.Point(85, 75);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(120, 20);
            this.cmbRoom.TabIndex = 2;
            this.cmbRoom.SelectedIndexChanged += new System.EventHandler(this.cmbRoom_SelectedIndexChanged);
            // 
            // lblCapacity
            // 
            this.lblCapacity.AutoSize = true;
            this.lblCapacity.Location = new System.Drawing.Point(211, 78);
            this.lblCapacity.Name = "lblCapacity";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 109);
            this.label4.Name = "label4";
            this.label4.Text = "开始时间：";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(85, 105);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(190, 21);
            this.dtpStartTime.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 140);
            this.label5.Name = "label5";
            this.label5.Text = "结束时间：";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(85, 136);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(190, 21);
            this.dtpEndTime.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 171);
            this.label6.Name = "label6";
            this.label6.Text = "考试机会：";
            // 
            // numRetryTimes
            // 
            this.numRetryTimes.Location = new System.Drawing.Point(85, 167);
            this.numRetryTimes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numRetryTimes.Name = "numRetryTimes";
            this.numRetryTimes.Size = new System.Drawing.Size(60, 21);
            this.numRetryTimes.TabIndex = 5;
            this.numRetryTimes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnArrange
            // 
            this.btnArrange.Location = new System.Drawing.Point(14, 206);
            this.btnArrange.Name = "btnArrange";
            this.btnArrange.Size = new System.Drawing.Size(75, 23);
            this.btnArrange.TabIndex = 6;
            this.btnArrange.Text = "编排考次";
            this.btnArrange.Click += new System.EventHandler(this.btnArrange_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(95, 206);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(130, 23);
            this.btnReset.TabIndex = 7;
            this.btnReset.Text = "撤销该考场的编排";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(240, 206);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "关闭";
            // 
            // DlgExamTimeArrange
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(322, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbExam);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbRange);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbRoom);
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numRetryTimes);
            this.Controls.Add(this.btnArrange);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgExamTimeArrange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编排考次";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgExamTimeArrange_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numRetryTimes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 换考试或考生范围：起止时间取考试的起止日期，并重新统计未编排的考生
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView exam = cmbExam.SelectedItem as DataRowView;
            if (exam == null || cmbRange.SelectedValue == null)
                return;
            DateTime dt;
            // When only the range changes, the times the user has entered are kept. Any other
            // caller, including the constructor and btnArrange_Click's refresh, resets them to the
            // exam's StartDate and EndDate, or to now if those don't parse.
            if (sender != cmbRange)
            {
                dtpStartTime.Value = DateTime.TryParse(exam["StartDate"].ToString(), out dt) ? dt : DateTime.Now;
                dtpEndTime.Value = DateTime.TryParse(exam["EndDate"].ToString(), out dt) ? dt : DateTime.Now;
            }
            // The count is fetched fresh from the logic layer on each change rather than cached.
            lblCount.Text = "未编排考生：" + ExamTimeLogic.GetNonArrageStudentCount(cmbRange.SelectedValue.ToString(), exam["ExamId"].ToString()).ToString() + " 人";
        }

        private void cmbRoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView room = cmbRoom.SelectedItem as DataRowView;
            lblCapacity.Text = room == null ? "" : "容纳人数：" + room["Capacity"].ToString();
        }

        // 按所选考场的容量编排：每满一个考场开一个新考次
        private void btnArrange_Click(object sender, EventArgs e)
        {
            DataRowView exam = cmbExam.SelectedItem as DataRowView;
            DataRowView room = cmbRoom.SelectedItem as DataRowView;
            if (exam == null)
            {
                MessageBox.Show("请先新建考试！");
                return;
            }
            if (room == null)
            {
                MessageBox.Show("请先设置考场！");
                return;
            }
            string examId = exam["ExamId"].ToString();
            string range = cmbRange.SelectedValue.ToString();
            // The count is checked again here so an empty range produces a message instead of a
            // call that creates no sessions.
            if (ExamTimeLogic.GetNonArrageStudentCount(range, examId) == 0)
            {
                MessageBox.Show("所选范围内没有未编排的考生！");
                return;
            }
            if (dtpEndTime.Value <= dtpStartTime.Value)
            {
                MessageBox.Show("结束时间必须晚于开始时间！");
                return;
            }
            try
            {
                // Capacity drives the split into sessions. numRetryTimes has a Minimum of 1, so at
                // least one attempt is always passed. Times use the same "yyyy-MM-dd HH:mm:ss"
                // form as DlgExamTime.
                ExamTimeLogic.GenExamTime(range, examId, room["RoomId"].ToString(), room["RoomName"].ToString(), Func.ConvertToInt32(room["Capacity"].ToString()),
                    dtpStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), dtpEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), (int)numRetryTimes.Value);
                changed = true;
                // Passing cmbRange as the sender refreshes the unarranged count while keeping the
                // user's times, so a further batch can be arranged with adjusted times.
                cmbExam_SelectedIndexChanged(cmbRange, null);
                MessageBox.Show("考次编排完成！");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 删除所选考试在所选考场的全部考次及其考生安排
        private void btnReset_Click(object sender, EventArgs e)
        {
            DataRowView exam = cmbExam.SelectedItem as DataRowView;
            DataRowView room = cmbRoom.SelectedItem as DataRowView;
            if (exam == null)
            {
                MessageBox.Show("请先新建考试！");
                return;
            }
            if (room == null)
            {
                MessageBox.Show("请先设置考场！");
                return;
            }
            // Nothing is deleted unless the user confirms with OK.
            if (MessageBox.Show("您确定要撤销该考试在考场“" + room["RoomName"].ToString() + "”的全部考次吗？", "请确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    ExamTimeLogic.ResetExamTime(exam["ExamId"].ToString(), room["RoomId"].ToString());
                    changed = true;
                    cmbExam_SelectedIndexChanged(cmbRange, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The Close button carries DialogResult.Cancel. Overriding it here reports OK to the
        /// caller whenever any arrange or reset succeeded during the dialog's lifetime.
        /// </summary>
        private void DlgExamTimeArrange_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changed)
                DialogResult = DialogResult.OK;
        }
    }
}
