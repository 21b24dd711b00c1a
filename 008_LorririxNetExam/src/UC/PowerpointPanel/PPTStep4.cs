/*
 * Panel of slide options in which each checkbox turns on one setting and enables the combo box
 * that holds its value, a transition effect or a background color.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Lorririx.NetExam.UC.PowerpointPanel
{
    public class PPTStep4 : UserControl
    {
        public CheckBox ckSwitch;

        private void InitializeComponent()
        {
            this.ckSwitch = new System.Windows.Forms.CheckBox();
            this.ckBackColor = new System.Windows.Forms.CheckBox();
            this.ckUpdate = new System.Windows.Forms.CheckBox();
            this.cbSwitch = new System.Windows.Forms.ComboBox();
            this.cbBackColor = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // ckSwitch
            // 
            this.ckSwitch.AutoSize = true;
            this.ckSwitch.Checked = true;
            this.ckSwitch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckSwitch.Location = new System.Drawing.Point(12, 11);
            this.ckSwitch.Name = "ckSwitch";
            this.ckSwitch.Size = new System.Drawing.Size(162, 16);
            this.ckSwitch.TabIndex = 0;
            this.ckSwitch.Text = "设置幻灯片的切换方式为:";
            this.ckSwitch.CheckedChanged += new System.EventHandler(this.ckSwitch_CheckedChanged);
            // 
            // ckBackColor
            // 
            this.ckBackColor.AutoSize = true;
            this.ckBackColor.Location = new System.Drawing.Point(12, 38);
            this.ckBackColor.Name = "ckBackColor";
            this.ckBackColor.Size = new System.Drawing.Size(144, 16);
            this.ckBackColor.TabIndex = 1;
            this.ckBackColor.Text = "设置幻灯片的背景颜色";
            this.ckBackColor.CheckedChanged += new System.EventHandler(this.ckSwitch_CheckedChanged);
            // 
            // ckUpdate
            // 
            this.ckUpdate.AutoSize = true;
            this.ckUpdate.Location = new System.Drawing.Point(12, 65);
            this.ckUpdate.Name = "ckUpdate";
            this.ckUpdate.Size = new System.Drawing.Size(144, 16);
            this.ckUpdate.TabIndex = 2;
            this.ckUpdate.Text = "插入一张新的幻灯片。";
            this.ckUpdate.CheckedChanged += new System.EventHandler(this.ckSwitch_CheckedChanged);
            // 
            // cbSwitch
            // 
            this.cbSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSwitch.Items.AddRange(new object[] {
            "水平百叶窗",
            "垂直百叶窗",
            "盒状收缩",
            "盒状展开",
            "横向棋盘式",
            "纵向棋盘式",
            "向下插入",
            "向左插入",
            "向右插入",
            "向上插入",
            "剪切",
            "从全黑切出",
            "溶解"});
            this.cbSwitch.Location = new System.Drawing.Point(176, 9);
            this.cbSwitch.Name = "cbSwitch";
            this.cbSwitch.Size = new System.Drawing.Size(121, 20);
            this.cbSwitch.TabIndex = 3;
            // 
            // cbBackColor
            // 
            this.cbBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBackColor.Items.AddRange(new object[] {
            "红(255,0,0)",
            "绿(0,255,0)",
            "蓝(0,0,255)"});
            this.cbBackColor.Location = new System.Drawing.Point(176, 36);
            this.cbBackColor.Name = "cbBackColor";
            this.cbBackColor.Size = new System.Drawing.Size(121, 20);
            this.cbBackColor.TabIndex = 4;
            // 
            // PPTStep4
            // 
            this.Controls.Add(this.cbBackColor);
            this.Controls.Add(this.cbSwitch);
            this.Controls.Add(this.ckUpdate);
            this.Controls.Add(this.ckBackColor);
            this.Controls.Add(this.ckSwitch);
            this.Name = "PPTStep4";
            this.Size = new System.Drawing.Size(426, 114);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public CheckBox ckBackColor;
        public CheckBox ckUpdate;
        public ComboBox cbBackColor;
        public ComboBox cbSwitch;
        public string ID;
        public PPTStep4(string id)
        {
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            //默认为:水平百叶窗
            this.cbSwitch.SelectedIndex = 0;
            this.cbBackColor.SelectedIndex = 0;
            this.BringToFront();
            // InitializeComponent leaves this box checked, so unchecking it here raises
            // CheckedChanged and both combo boxes start disabled, with their first items already
            // selected.
            this.ckSwitch.Checked = false;
        }
        /// <summary>
        /// All three checkboxes share this handler, which re-syncs both combo boxes from their
        /// checkboxes whatever the sender.
        /// </summary>
        private void ckSwitch_CheckedChanged(object sender, EventArgs e)
        {
            if (ckSwitch.Checked == true)
            {
                this.cbSwitch.Enabled = true;
            }
            else
            {
                this.cbSwitch.Enabled = false;
            }
            if (ckBackColor.Checked == true)
            {
                this.cbBackColor.Enabled = true;
            }
            else
            {
                this.cbBackColor.Enabled = false;
            }
        }
    }
}
