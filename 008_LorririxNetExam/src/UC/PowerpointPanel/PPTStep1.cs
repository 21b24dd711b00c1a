/*
 * A user control for the step that creates a presentation. It shows a prompt label and a file-name
 * box whose control name is "PPT". The constructor stores the point code in Text and places the
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
    /// <summary>
    /// PowerPoint操作题第一个要点：创建PPT文档。文件名框名为“PPT”，其内容存为“文件名.ppt”（步骤50）
    /// </summary>
    public class PPTStep1 : UserControl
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
            this.lbFileName.Size = new System.Drawing.Size(227, 12);
            this.lbFileName.TabIndex = 0;
            this.lbFileName.Text = "在本题文件夹中创建一个演示文稿，文件名为：";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(268, 10);
            this.txtFileName.Name = "PPT";
            this.txtFileName.Size = new System.Drawing.Size(140, 21);
            this.txtFileName.TabIndex = 1;
            // 
            // PPTStep1
            // 
            // 描述按控件的先后生成：先标签，后文件名
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.txtFileName);
            this.Name = "PPTStep1";
            this.Size = new System.Drawing.Size(426, 114);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">要点编码（"40"），保存在Text中</param>
        public PPTStep1(string id)
        {
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            this.BringToFront();
        }
    }
}
