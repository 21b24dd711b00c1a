/*
 * Shows an exam countdown as a shrinking-time bar and an hours:minutes:seconds readout. A
 * one-second WinForms timer compares the current time with the begin and end times the host sets.
 * Inside that window it widens the TimeOver label over the green TimeFull box in proportion to
 * elapsed time. Enable starts or stops the ticks and resets the look.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lorririx.NetExam
{
	/// <summary>
	/// UcTimer 的摘要说明。
	/// </summary>
	public class UcTimer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblRemain;
		private System.Windows.Forms.Label TimeOver;
		private System.Windows.Forms.TextBox TimeFull;
		private System.Windows.Forms.Timer timer1;

		private System.ComponentModel.IContainer components;

		private DateTime beginTime = DateTime.Now;
        /// <summary>
        /// 设置考试的开始时间
        /// </summary>
		public DateTime BeginTime
		{
            set { beginTime = value; }
		}

        private DateTime EndDate = DateTime.Now;
        /// <summary>
        /// 设置考试的结束时间
        /// </summary>
		public DateTime EndTime
		{
            set { EndDate = value; }
		}
        /// <summary>
        /// 设置是否启用计时
        /// </summary>
        public bool Enable
        {
            set
            {
                this.timer1.Enabled = value;
                // On, the bar turns red and empty; off restores the gray full-width idle label and
                // a zeroed readout.
                if (value)
                {
                    this.TimeOver.BackColor = Color.Red;
                    this.TimeOver.Text = "";
                }
                else
                {
                    this.TimeOver.BackColor = Color.Gray;
                    this.TimeOver.Width = 100;
                    this.TimeOver.Text = "计时器";
                    this.lblRemain.Text = "00:00:00";
                }
            }
        }
		public UcTimer()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblRemain = new System.Windows.Forms.Label();
			this.TimeOver = new System.Windows.Forms.Label();
			this.TimeFull = new System.Windows.Forms.TextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblRemain
			// 
			this.lblRemain.Enabled = false;
			this.lblRemain.Font = new System.Drawing.Font("Arial Black", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRemain.Location = new System.Drawing.Point(0, 24);
			this.lblRemain.Name = "lblRemain";
			this.lblRemain.TabIndex = 9;
			this.lblRemain.Text = "00:00:00";
			this.lblRemain.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// TimeOver
			// 
			this.TimeOver.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TimeOver.BackColor = System.Drawing.Color.Gray;
			this.TimeOver.Location = new System.Drawing.Point(0, 0);
			this.TimeOver.Name = "TimeOver";
			this.TimeOver.Size = new System.Drawing.Size(100, 20);
			this.TimeOver.TabIndex = 8;
			this.TimeOver.Text = "计时器";
			this.TimeOver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// TimeFull
			// 
			this.TimeFull.BackColor = System.Drawing.Color.LawnGreen;
			this.TimeFull.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TimeFull.Enabled = false;
			this.TimeFull.Location = new System.Drawing.Point(0, 0);
			this.TimeFull.Name = "TimeFull";
			this.TimeFull.TabIndex = 7;
			this.TimeFull.Text = "";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// UcTimer
			// 
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.TimeOver);
			this.Controls.Add(this.TimeFull);
			this.Controls.Add(this.lblRemain);
			this.Name = "UcTimer";
			this.Size = new System.Drawing.Size(100, 40);
			this.ResumeLayout(false);
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Outside the window nothing is updated, so the last display stays; both times default
			// to construction time until set.
			if(DateTime.Now>beginTime & EndDate>DateTime.Now)
			{
				DateTime TimeBegin=beginTime;
				DateTime TimeFull=EndDate;
				///生成时间差
				TimeSpan TotalTime=TimeFull-TimeBegin;
				TimeSpan RemainTime=TimeFull-DateTime.Now;
				// Begin 9:00, end 11:00, now 10:30: 30 / 120 × 100 = 25, so width 75.
				this.TimeOver.Width=100-(int)(RemainTime.TotalMinutes/TotalTime.TotalMinutes*100);

				// Parts are not zero-padded, so 30 minutes left shows as 0:30:0.
				this.lblRemain.Text = RemainTime.Hours.ToString()+":"+RemainTime.Minutes.ToString()+":"+RemainTime.Seconds.ToString();
			}
		}
	}
}
