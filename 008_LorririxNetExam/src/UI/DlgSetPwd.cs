/*
 * Changes a question store's password. OK first compares the old-password box with the password
 * given to the constructor, then checks that the new and confirm boxes match, and only then saves
 * through QuestionStoreBll.SetPwd. NewPassWord begins as the old password, so the caller can read
 * it whatever the dialog result.
 */
using System;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 设置题库口令：核对原口令，两次输入的新口令一致时保存（新口令为空即取消口令）
    /// </summary>
    public class DlgSetPwd : Form
    {
        private string storeId;
        private string oldPwd;
        private string newPassWord;

        private Label label1;
        private TextBox txtOldPwd;
        private Label label2;
        private TextBox txtNewPwd;
        private Label label3;
        private TextBox txtConfirm;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_storeId">题库代号</param>
        /// <param name="_oldPwd">题库现在的口令（空为没有口令）</param>
        public DlgSetPwd(string _storeId, string _oldPwd)
        {
            InitializeComponent();
            storeId = _storeId;
            // NewPassWord starts equal to the old password, so Cancel or a failed save reports the
            // unchanged value.
            oldPwd = newPassWord = _oldPwd;
            // 没有口令时不用输入原口令
            txtOldPwd.Enabled = oldPwd != "";
        }

        /// <summary>
        /// 题库的口令：保存成功后为新口令，否则仍为原口令
        /// </summary>
        public string NewPassWord
        {
            get { return newPassWord; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no password the box is disabled and empty, so "" equals oldPwd and the check
            // passes. The comparison is exact: case counts and nothing is trimmed.
            if (txtOldPwd.Text != oldPwd)
            {
                MessageBox.Show("原口令错误。", "提示");
                txtOldPwd.Focus();
                return;
            }
            // Both boxes empty passes this check and saves an empty password.
            if (txtNewPwd.Text != txtConfirm.Text)
            {
                MessageBox.Show("两次输入的新口令不一致。", "提示");
                txtConfirm.Focus();
                return;
            }
            try
            {
                // newPassWord is assigned only after SetPwd returns. If SetPwd throws, the catch
                // shows the message, NewPassWord keeps the old value and the dialog stays open for
                // another try.
                new QuestionStoreBll().SetPwd(storeId, txtNewPwd.Text);
                newPassWord = txtNewPwd.Text;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "设置失败");
            }
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtOldPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNewPwd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Text = "原口令：";
            // 
            // txtOldPwd
            // 
            this.txtOldPwd.Location = new System.Drawing.Point(96, 16);
            this.txtOldPwd.Name = "txtOldPwd";
            this.txtOldPwd.PasswordChar = '*';
            this.txtOldPwd.Size = new System.Drawing.Size(160, 21);
            this.txtOldPwd.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 50);
            this.label2.Name = "label2";
            this.label2.Text = "新口令：";
            // 
            // txtNewPwd
            // 
            this.txtNewPwd.Location = new System.Drawing.Point(96, 46);
            this.txtNewPwd.Name = "txtNewPwd";
            this.txtNewPwd.PasswordChar = '*';
            this.txtNewPwd.Size = new System.Drawing.Size(160, 21);
            this.txtNewPwd.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 80);
            this.label3.Name = "label3";
            this.label3.Text = "确认新口令：";
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new System.Drawing.Point(96, 76);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new System.Drawing.Size(160, 21);
            this.txtConfirm.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // DlgSetPwd
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 149);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOldPwd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNewPwd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetPwd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置题库口令";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
