using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
    public class PPTStep3 : System.Windows.Forms.UserControl
    {
        public System.Windows.Forms.CheckBox ckCatoon;		
        public System.Windows.Forms.ComboBox cbCatoon;
        public System.Windows.Forms.RadioButton rbFrameColor;
        public System.Windows.Forms.RadioButton rbTextColor;
        public System.Windows.Forms.ComboBox cbFrameColor;
        public System.Windows.Forms.ComboBox cbTextColor;
        public System.Windows.Forms.CheckBox ckUrl;
        public System.Windows.Forms.TextBox txtUrl;
                      
        private void InitializeComponent(){
            this.ckCatoon = new System.Windows.Forms.CheckBox();			
            this.cbCatoon = new System.Windows.Forms.ComboBox();			
            this.rbFrameColor = new System.Windows.Forms.RadioButton();			
            this.rbTextColor = new System.Windows.Forms.RadioButton();			
            this.ckUrl = new System.Windows.Forms.CheckBox();			
            this.cbFrameColor = new System.Windows.Forms.ComboBox();			
            this.cbTextColor = new System.Windows.Forms.ComboBox();			
            this.txtUrl = new System.Windows.Forms.TextBox();			
            this.SuspendLayout();			
            // 
            // ckCatoon
            // 
            this.ckCatoon.Location = new System.Drawing.Point(8, 4);			
            this.ckCatoon.Name = "ckCatoon";			
            this.ckCatoon.Size = new System.Drawing.Size(216, 20);			
            this.ckCatoon.TabIndex = 0;			
            this.ckCatoon.Text = "设置幻灯片中元素的预设动画为：";			
            this.ckCatoon.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);			
            // 
            // cbCatoon
            // 
            this.cbCatoon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;			
            this.cbCatoon.Items.AddRange(new object[]{
									"飞入",
									"檫除",
									"盒状",
									"百叶窗"});			
            this.cbCatoon.Location = new System.Drawing.Point(208, 4);			
            this.cbCatoon.Name = "cbCatoon";			
            this.cbCatoon.Size = new System.Drawing.Size(104, 20);			
            this.cbCatoon.TabIndex = 1;			
            // 
            // rbFrameColor
            // 
            this.rbFrameColor.Name = "rbFrameColor";			
            this.rbFrameColor.Location = new System.Drawing.Point(8, 29);			
            this.rbFrameColor.Size = new System.Drawing.Size(220, 20);			
            this.rbFrameColor.TabIndex = 2;			
            this.rbFrameColor.Text = "设置幻灯片中文本框的边框颜色为：";			
            this.rbFrameColor.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);			
            // 
            // rbTextColor
            // 
            this.rbTextColor.Name = "rbTextColor";			
            this.rbTextColor.Location = new System.Drawing.Point(8, 54);			
            this.rbTextColor.Size = new System.Drawing.Size(220, 20);			
            this.rbTextColor.TabIndex = 3;			
            this.rbTextColor.Text = "设置幻灯片中文本框的文字颜色为：";			
            this.rbTextColor.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);			
            // 
            // ckUrl
            // 
            this.ckUrl.Name = "ckUrl";			
            this.ckUrl.Location = new System.Drawing.Point(8, 80);			
            this.ckUrl.Size = new System.Drawing.Size(340, 20);			
            this.ckUrl.TabIndex = 4;			
            this.ckUrl.Text = "给幻灯片中的文本框/艺术字/图片添加超级链接，url为：";			
            this.ckUrl.CheckedChanged += new System.EventHandler(this.ckCatoon_CheckedChanged);			
            // 
            // cbFrameColor
            // 
            this.cbFrameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;			
            this.cbFrameColor.Items.AddRange(new object[]{
									"红",
									"绿",
									"蓝",
									"黄"});			
            this.cbFrameColor.Location = new System.Drawing.Point(220, 29);			
            this.cbFrameColor.Name = "cbFrameColor";			
            this.cbFrameColor.Size = new System.Drawing.Size(92, 20);			
            this.cbFrameColor.TabIndex = 5;			
            // 
            // cbTextColor
            // 
            this.cbTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;			
            this.cbTextColor.Items.AddRange(new object[]{
									"红(255,0,0)",
									"绿(0,255,0)",
									"蓝(0,0,255)"});			
            this.cbTextColor.Location = new System.Drawing.Point(220, 54);			
            this.cbTextColor.Name = "cbTextColor";			
            this.cbTextColor.Size = new System.Drawing.Size(92, 20);			
            this.cbTextColor.TabIndex = 6;			
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(12, 101);			
            this.txtUrl.Name = "txtUrl";			
            this.txtUrl.Size = new System.Drawing.Size(336, 21);			
            this.txtUrl.TabIndex = 7;			
            // 
            // PPTStep3
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[]{
									this.txtUrl,
									this.cbTextColor,
									this.cbFrameColor,
									this.ckUrl,
									this.rbTextColor,
									this.rbFrameColor,
									this.cbCatoon,
									this.ckCatoon});			
            this.Location = new System.Drawing.Point(25, 30);			
            this.Name = "PPTStep3";			
            this.Size = new System.Drawing.Size(450, 137);			
            this.ResumeLayout(false);
            this.PerformLayout();
		} 
        
        public string ID;

        public PPTStep3(string id)
        {
            this.Text = id;
            this.InitializeComponent();
            this.cbTextColor.SelectedIndex = 0;
            this.cbFrameColor.SelectedIndex = 0;
            this.cbCatoon.SelectedIndex = 0;
            this.BringToFront();
            this.rbFrameColor.Checked = true;
        }

        private void ckCatoon_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.ckCatoon.Checked)
            {
                this.cbCatoon.Enabled = true;
            }
            else
            {
                this.cbCatoon.Enabled = false;
            }
            if (this.ckUrl.Checked)
            {
                this.txtUrl.Enabled = true;
            }
            else
            {
                this.txtUrl.Enabled = false;
            }
            if (this.rbFrameColor.Checked)
            {
                this.cbFrameColor.Enabled = true;
            }
            else
            {
                this.cbFrameColor.Enabled = false;
            }
            if (this.rbTextColor.Checked)
            {
                this.cbTextColor.Enabled = true;
            }
            else
            {
                this.cbTextColor.Enabled = false;
            }
        }
    }
}
