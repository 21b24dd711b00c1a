/*
 * A user control for choosing a typing question's difficulty and its speed in characters per
 * minute, from which it works out a time limit. Each of three radio buttons is paired with a
 * NumericUpDown, and only the box for the checked level is enabled. Any change to a box's value or
 * enabled state recomputes timelimit from iTextLength and refreshes the notice label. EasyLevel
 * reports the checked level as "0", "1" or "2", while its setter only takes effect when the
 * control loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC
{
	public class InputEasyLevel : System.Windows.Forms.UserControl
	{
        private string easyLevel; //设置的水平
        private System.Windows.Forms.RadioButton rbhard;
        private System.Windows.Forms.Label lbTextInfo;
        private System.Windows.Forms.RadioButton rbmidder;
        private System.Windows.Forms.RadioButton rbeasy;
        private System.Windows.Forms.GroupBox gbTextSheep;
        private Label label2;
        private Label label3;
        private Label label1;
        private NumericUpDown numEasy;
        private NumericUpDown numMiddle;
        private NumericUpDown numHard;
        /// <summary>
        /// The number of characters in the text; set it before the control is shown, because the
        /// limit is multiplied by it.
        /// </summary>
        public int iTextLength = 0;
        /// <summary>
        /// The last computed limit in whole seconds, shared by GetLimitedTime and ShowNotice.
        /// </summary>
        private int timelimit = 0;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

		public InputEasyLevel()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.rbhard = new System.Windows.Forms.RadioButton();
            this.lbTextInfo = new System.Windows.Forms.Label();
            this.rbmidder = new System.Windows.Forms.RadioButton();
            this.rbeasy = new System.Windows.Forms.RadioButton();
            this.gbTextSheep = new System.Windows.Forms.GroupBox();
            this.numEasy = new System.Windows.Forms.NumericUpDown();
            this.numMiddle = new System.Windows.Forms.NumericUpDown();
            this.numHard = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbTextSheep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEasy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHard)).BeginInit();
            this.SuspendLayout();
            // 
            // rbhard
            // 
            this.rbhard.Location = new System.Drawing.Point(28, 23);
            this.rbhard.Name = "rbhard";
            this.rbhard.Size = new System.Drawing.Size(60, 24);
            this.rbhard.TabIndex = 0;
            this.rbhard.Text = "难";
            this.rbhard.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
            // 
            // lbTextInfo
            // 
            this.lbTextInfo.Location = new System.Drawing.Point(12, 4);
            this.lbTextInfo.Name = "lbTextInfo";
            this.lbTextInfo.Size = new System.Drawing.Size(333, 46);
            this.lbTextInfo.TabIndex = 1;
            // 
            // rbmidder
            // 
            this.rbmidder.Location = new System.Drawing.Point(28, 51);
            this.rbmidder.Name = "rbmidder";
            this.rbmidder.Size = new System.Drawing.Size(60, 24);
            this.rbmidder.TabIndex = 2;
            this.rbmidder.Text = "中";
            this.rbmidder.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
            // 
            // rbeasy
            // 
            this.rbeasy.Location = new System.Drawing.Point(28, 79);
            this.rbeasy.Name = "rbeasy";
            this.rbeasy.Size = new System.Drawing.Size(60, 24);
            this.rbeasy.TabIndex = 3;
            this.rbeasy.Text = "易";
            this.rbeasy.CheckedChanged += new System.EventHandler(this.rbhard_CheckedChanged);
            // 
            // gbTextSheep
            // 
            this.gbTextSheep.Controls.Add(this.numEasy);
            this.gbTextSheep.Controls.Add(this.numMiddle);
            this.gbTextSheep.Controls.Add(this.numHard);
            this.gbTextSheep.Controls.Add(this.rbeasy);
            this.gbTextSheep.Controls.Add(this.rbhard);
            this.gbTextSheep.Controls.Add(this.rbmidder);
            this.gbTextSheep.Controls.Add(this.label3);
            this.gbTextSheep.Controls.Add(this.label1);
            this.gbTextSheep.Controls.Add(this.label2);
            this.gbTextSheep.Location = new System.Drawing.Point(23, 15);
            this.gbTextSheep.Name = "gbTextSheep";
            this.gbTextSheep.Size = new System.Drawing.Size(289, 110);
            this.gbTextSheep.TabIndex = 4;
            this.gbTextSheep.TabStop = false;
            this.gbTextSheep.Text = "设置难度级别";
            // 
            // numEasy
            // 
            this.numEasy.Location = new System.Drawing.Point(174, 77);
            this.numEasy.Name = "numEasy";
            this.numEasy.Size = new System.Drawing.Size(52, 21);
            this.numEasy.TabIndex = 18;
            this.numEasy.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numEasy.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
            this.numEasy.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
            // 
            // numMiddle
            // 
            this.numMiddle.Location = new System.Drawing.Point(174, 51);
            this.numMiddle.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numMiddle.Name = "numMiddle";
            this.numMiddle.Size = new System.Drawing.Size(52, 21);
            this.numMiddle.TabIndex = 17;
            this.numMiddle.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numMiddle.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
            this.numMiddle.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
            // 
            // numHard
            // 
            this.numHard.Location = new System.Drawing.Point(174, 24);
            this.numHard.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numHard.Name = "numHard";
            this.numHard.Size = new System.Drawing.Size(52, 21);
            this.numHard.TabIndex = 16;
            this.numHard.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numHard.ValueChanged += new System.EventHandler(this.numEasy_ValueChanged);
            this.numHard.EnabledChanged += new System.EventHandler(this.numEasy_EnabledChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(108, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(172, 16);
            this.label3.TabIndex = 15;
            this.label3.Text = "每分钟录入          个字";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(108, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(172, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "每分钟录入          个字";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(108, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "每分钟录入          个字";
            // 
            // InputEasyLevel
            // 
            this.Controls.Add(this.gbTextSheep);
            this.Controls.Add(this.lbTextInfo);
            this.Name = "InputEasyLevel";
            this.Size = new System.Drawing.Size(356, 172);
            this.Load += new System.EventHandler(this.TextPanel_Load);
            this.gbTextSheep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numEasy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHard)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// 设置难易程度，0――易，1――中，2――难
        /// </summary>
        public string EasyLevel
        {
            get
            {
                if (rbhard.Checked)
                    return "2";
                else if (rbmidder.Checked)
                    return "1";
                else
                    return "0";
            }
            set
            {
                // Only stored here; Load reads it to pick the first checked radio button, so
                // setting it later does not change the selection.
                easyLevel = value;
            }
        }

        /// <summary>
        /// 得到时间限制
        /// </summary>
        /// <returns></returns>
        public string GetLimitedTime()
        {
            decimal perMState;
            if (rbhard.Checked)
                perMState = numHard.Value;
            else if (rbmidder.Checked)
                perMState = numMiddle.Value;
            else
                perMState = numEasy.Value;

            // Seconds per character; e.g. 30 per minute gives 2 s, so 150 characters allow 300 s.
            // A value of 0 would make this infinity, so it yields a limit of 0 instead.
            if (perMState <= 0)
            {
                timelimit = 0;
                return timelimit.ToString();
            }
            double m = (60.00/(double)perMState) ;
            // The cast truncates, so 7 per minute gives about 8.57 s per character, and 10
            // characters give 85 s rather than 85.7.
            timelimit =  (int)(m * iTextLength);
            return timelimit.ToString();
        }

        private void TextPanel_Load(object sender, System.EventArgs e)
        {
            this.Location = new Point(20, 20);
            // "0" selects easy, "1" selects middle, and any other value, including an unset null,
            // selects hard.
            if (easyLevel== "0")
            {
                rbeasy.Checked = true;
            }
            else if(easyLevel == "1")
            {
                rbmidder.Checked = true;

            }
            else
            {
                rbhard.Checked = true;
            }
        }

        private void rbhard_CheckedChanged(object sender, System.EventArgs e)
        {
            // All three radio buttons share this handler: only the box for the checked level is
            // enabled, which fires EnabledChanged and recomputes the limit.
            numHard.Enabled = rbhard.Checked;
            numMiddle.Enabled = rbmidder.Checked;
            numEasy.Enabled = rbeasy.Checked;
        }

        private void numEasy_EnabledChanged(object sender, EventArgs e)
        {
            GetLimitedTime();
            ShowNotice();
        }

        private void numEasy_ValueChanged(object sender, System.EventArgs e)
        {
            GetLimitedTime();
            ShowNotice();
        }
        private void ShowNotice()
        {
            // Adds the seconds to DateTime's minimum value and shows only the time of day, so 300
            // s shows as five minutes past midnight in the current culture's long time format, and
            // a limit of a day or more wraps around.
            DateTime date = new DateTime();
            date=date.AddSeconds(timelimit );            
            lbTextInfo.Text = "您选择的这道文字录入题共有：" + iTextLength + " 个字，录入时间限制是:" + date.ToLongTimeString();
        }
	}
}
