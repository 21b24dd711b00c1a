/*
 * Dialog for changing the start and end time of one existing exam session. The constructor fills
 * the read-only labels from the exam and the session and loads both pickers from the session's
 * time strings. The OK button checks that the end comes after the start, then saves through
 * ExamTimeLogic.UpdateExamTime. Only a successful save sets DialogResult to OK, so the caller can
 * rely on OK meaning the database row was updated.
 */
using System;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 编辑考次：修改一个考次的开始和结束时间
    /// </summary>
    public class DlgExamTime : Form
    {
        /// <summary>
        /// Supplies ExamID and ExamTimeId for the save; the dialog never writes the new times back
        /// into this object.
        /// </summary>
        private ExamTimeEntity examTime;

        private Label label1;
        private Label lblExam;
        private Label label2;
        private Label lblExamDate;
        private Label label3;
        private Label lblExamTime;
        private Label label4;
        private DateTimePicker dtpStartTime;
        private Label label5;
        private DateTimePicker dtpEndTime;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="exam">考次所属的考试</param>
        /// <param name="t">要编辑的考次</param>
        public DlgExamTime(Lorririx.NetExam.BLL.ExamEntity exam, ExamTimeEntity t)
        {
            InitializeComponent();

            examTime = t;
            lblExam.Text = exam.ExamName;
            lblExamDate.Text = exam.ExamStartTime + " - " + exam.ExamStopTime;
            lblExamTime.Text = "第" + t.ExamTimeId.ToString() + "考次";
            DateTime dt;
            // TryParse returns false on null or malformed text, so a bad stored time shows the
            // current time instead of throwing.
            dtpStartTime.Value = DateTime.TryParse(t.StartTime, out dt) ? dt : DateTime.Now;
            dtpEndTime.Value = DateTime.TryParse(t.StopTime, out dt) ? dt : DateTime.Now;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblExam = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblExamDate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblExamTime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Text = "考试名称：";
            // 
            // lblExam
            // 
            this.lblExam.AutoSize = true;
            this.lblExam.Location = new System.Drawing.Point(85, 18);
            this.lblExam.Name = "lblExam";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 44);
            this.label2.Name = "label2";
            this.label2.Text = "考试日期：";
            // 
            // lblExamDate
            // 
            this.lblExamDate.AutoSize = true;
            this.lblExamDate.Location = new System.Drawing.Point(85, 44);
            this.lblExamDate.Name = "lblExamDate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 70);
            this.label3.Name = "label3";
            this.label3.Text = "考　　次：";
            // 
            // lblExamTime
            // 
            this.lblExamTime.AutoSize = true;
            this.lblExamTime.Location = new System.Drawing.Point(85, 70);
            this.lblExamTime.Name = "lblExamTime";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 99);
            this.label4.Name = "label4";
            this.label4.Text = "开始时间：";
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new System.Drawing.Point(85, 95);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(190, 21);
            this.dtpStartTime.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 130);
            this.label5.Name = "label5";
            this.label5.Text = "结束时间：";
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.CustomFormat = "yyyy年MM月dd日 HH:mm";
            this.dtpEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndTime.Location = new System.Drawing.Point(85, 126);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(190, 21);
            this.dtpEndTime.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(205, 164);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(277, 164);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // DlgExamTime
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 201);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblExam);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblExamDate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblExamTime);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgExamTime";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑考次";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 保存考次的起止时间
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Uses <=, so equal start and end times are rejected as well.
            if (dtpEndTime.Value <= dtpStartTime.Value)
            {
                MessageBox.Show("结束时间必须晚于开始时间！");
                return;
            }
            try
            {
                // Both times are sent in the sortable "yyyy-MM-dd HH:mm:ss" form, the same format
                // DlgExamTimeArrange uses when it creates sessions.
                ExamTimeLogic.UpdateExamTime(examTime.ExamID, examTime.ExamTimeId,
                    dtpStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss"), dtpEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                // Setting DialogResult closes the modal dialog. If the update throws, this line is
                // skipped and the dialog stays open, so the user can retry or cancel.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
