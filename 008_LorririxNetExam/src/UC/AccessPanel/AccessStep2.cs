/*
 * Supplies the panel for the create-table point: a label followed by a table-name box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access操作题第二个要点：在数据库中创建表，表名存为参数1（步骤41）
    /// </summary>
    public class AccessStep2 : UserControl
    {
        private Label lbTableName;
        private TextBox txtTableName;

        private void InitializeComponent()
        {
            this.lbTableName = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbTableName
            // 
            this.lbTableName.AutoSize = true;
            this.lbTableName.Location = new System.Drawing.Point(12, 14);
            this.lbTableName.Name = "lbTableName";
            this.lbTableName.Size = new System.Drawing.Size(179, 12);
            this.lbTableName.TabIndex = 0;
            this.lbTableName.Text = "在数据库中创建一个表，表名为：";
            // 
            // txtTableName
            // 
            this.txtTableName.Location = new System.Drawing.Point(200, 10);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(140, 21);
            this.txtTableName.TabIndex = 1;
            // 
            // AccessStep2
            // 
            // 描述按控件的先后生成：先标签，后表名
            this.Controls.Add(this.lbTableName);
            this.Controls.Add(this.txtTableName);
            this.Name = "AccessStep2";
            this.Size = new System.Drawing.Size(440, 114);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">要点编码（"51"），保存在Text中</param>
        public AccessStep2(string id)
        {
            // The point code is kept in Text, which this control does not display.
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            this.BringToFront();
        }
    }
}
