/*
 * Supplies the panel for the create-database point: a label and a file-name box at fixed
 * positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access操作题第一个要点：创建数据库。文件名框名为“ACC”，其内容存为“文件名.mdb”（步骤40）
    /// </summary>
    public class AccessStep1 : UserControl
    {
        private Label lbFileName;
        private TextBox txtFileName;

        private void InitializeComponent()
        {
            this.lbFileName = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(12, 14);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(239, 12);
            this.lbFileName.TabIndex = 0;
            this.lbFileName.Text = "在本题文件夹中创建一个Access数据库，文件名为：";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(280, 10);
            this.txtFileName.Name = "ACC";
            this.txtFileName.Size = new System.Drawing.Size(140, 21);
            this.txtFileName.TabIndex = 1;
            // 
            // AccessStep1
            // 
            // 描述按控件的先后生成：先标签，后文件名
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.txtFileName);
            this.Name = "AccessStep1";
            this.Size = new System.Drawing.Size(440, 114);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">要点编码（"50"），保存在Text中</param>
        public AccessStep1(string id)
        {
            // The point code is kept in Text, which this control does not display.
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            this.BringToFront();
        }
    }
}
