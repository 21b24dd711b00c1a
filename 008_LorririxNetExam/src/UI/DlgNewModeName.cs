/*
 * A modal dialog that asks for the name of a copied exam template. OK stays disabled until the box
 * holds non-blank text, and the caller reads the trimmed name from ModeName.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 复制试卷模板时输入新模板的名称
    /// </summary>
    public class DlgNewModeName : Form
    {
        private Label label1;
        private TextBox txtModeName;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgNewModeName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 输入的新模板名称（已去掉首尾空格）
        /// </summary>
        public string ModeName
        {
            // Trimmed here, so "  A  " is returned as "A".
            get { return txtModeName.Text.Trim(); }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only set to null in the shown code, so only base.Dispose does real
            // work here.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtModeName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Text = "新模板名称：";
            // 
            // txtModeName
            // 
            this.txtModeName.Location = new System.Drawing.Point(95, 15);
            this.txtModeName.Name = "txtModeName";
            this.txtModeName.Size = new System.Drawing.Size(170, 21);
            this.txtModeName.TabIndex = 0;
            this.txtModeName.TextChanged += new System.EventHandler(this.txtModeName_TextChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(127, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(199, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // DlgNewModeName
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(282, 88);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtModeName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgNewModeName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "复制为";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 名称为空时不能确定
        private void txtModeName_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty. While btnOK is disabled, pressing Enter
            // through AcceptButton does not close the dialog, because PerformClick ignores a
            // disabled button.
            btnOK.Enabled = txtModeName.Text.Trim() != "";
        }
    }
}
