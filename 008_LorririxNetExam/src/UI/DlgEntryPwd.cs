/*
 * A modal dialog that checks a typed password against the one passed to the constructor. It closes
 * with OK only on a match, and btnCancel closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 输入题库口令：输入与题库口令相同时返回OK
    /// </summary>
    public class DlgEntryPwd : Form
    {
        private string passWord;

        private Label label1;
        private TextBox txtPwd;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pwd">题库的口令</param>
        public DlgEntryPwd(string pwd)
        {
            InitializeComponent();
            passWord = pwd;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive. Setting DialogResult closes the modal
            // form.
            if (txtPwd.Text == passWord)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("口令错误，请重新输入。", "提示");
                // The wrong entry is selected so the next keystrokes replace it.
                txtPwd.SelectAll();
                txtPwd.Focus();
            }
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Text = "请输入题库口令：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(16, 42);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(240, 21);
            this.txtPwd.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 78);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // DlgEntryPwd
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPwd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEntryPwd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请输入口令";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
