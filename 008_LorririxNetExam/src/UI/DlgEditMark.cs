/*
 * A fixed-size modal dialog that edits one question's score. The constructor puts the old score
 * into a NumericUpDown, and after OK the caller reads the new value from Mark.
 */
using System;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 修改试卷中一道题的分数
    /// </summary>
    public class DlgEditMark : Form
    {
        private Label label1;
        private NumericUpDown numMark;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mark">题目原来的分数</param>
        public DlgEditMark(string mark)
        {
            InitializeComponent();
            // InitializeComponent must run first so numMark exists. The converted value must lie
            // between 0 and the maximum of 1000, otherwise NumericUpDown throws
            // ArgumentOutOfRangeException.
            numMark.Value = Func.ConvertToDecimal(mark);
        }

        /// <summary>
        /// 新的分数
        /// </summary>
        public decimal Mark
        {
            get { return numMark.Value; }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.numMark = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numMark)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Text = "本题分数：";
            // 
            // numMark
            // 
            this.numMark.Location = new System.Drawing.Point(85, 15);
            this.numMark.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMark.Name = "numMark";
            this.numMark.Size = new System.Drawing.Size(80, 21);
            this.numMark.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(27, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(99, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // DlgEditMark
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(182, 88);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numMark);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditMark";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改分数";
            ((System.ComponentModel.ISupportInitialize)(this.numMark)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
