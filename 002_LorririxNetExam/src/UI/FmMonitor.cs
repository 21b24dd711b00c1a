/*
 * Lays out one exam's candidates as seat labels and recolours them from polled state. Load builds
 * one Label per candidate, sorted by seat number and kept in seats by StudentId, paints the first
 * state and starts a 5-second timer. Each tick fetches only the state table and repaints.
 * Candidates not seated at load are never added later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 实时监控：按座位号排出一场考试的考生（照片、姓名、机器），颜色表示考试状态，定时刷新
    /// </summary>
    public class FmMonitor : Form
    {
        private string examId;
        // 考号 -> 该考生的座位格
        private Dictionary<string, Label> seats = new Dictionary<string, Label>();

        private FlowLayoutPanel pnlSeats;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblInfo;
        private Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="examId">要监控的考试</param>
        public FmMonitor(string examId)
        {
            InitializeComponent();
            this.examId = examId;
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
            this.components = new System.ComponentModel.Container();
            this.pnlSeats = new System.Windows.Forms.FlowLayoutPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSeats
            // 
            this.pnlSeats.AutoScroll = true;
            this.pnlSeats.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlSeats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeats.Name = "pnlSeats";
            this.pnlSeats.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblInfo});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 1;
            // 
            // lblInfo
            // 
            this.lblInfo.Name = "lblInfo";
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FmMonitor
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.pnlSeats);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FmMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "实时监控";
            this.Load += new System.EventHandler(this.FmMonitor_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 排出座位，然后每 5 秒刷新一次状态
        private void FmMonitor_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = ExamTimeLogic.getMonitorStudentInfo(examId).Tables[0];
                List<DataRow> rows = new List<DataRow>(dt.Select());
                // Sorting by the numeric seat number puts seat 10 after seat 9, not after seat 1
                // as text order would.
                rows.Sort(delegate(DataRow a, DataRow b) { return Func.ConvertToInt32(a["SeatNo"].ToString()).CompareTo(Func.ConvertToInt32(b["SeatNo"].ToString())); });
                foreach (DataRow dr in rows)
                {
                    Label seat = new Label();
                    seat.Size = new Size(110, 120);
                    seat.BorderStyle = BorderStyle.FixedSingle;
                    seat.ImageAlign = ContentAlignment.TopCenter;
                    seat.TextAlign = ContentAlignment.BottomCenter;
                    seat.Text = dr["SeatNo"].ToString().Trim() + "号  " + dr["Name"].ToString().Trim() + "\n" + dr["ComputeName"].ToString().Trim();
                    // The as cast yields null for a DBNull photo, so such seats show text only.
                    byte[] photo = dr["Photo"] as byte[];
                    if (photo != null && photo.Length > 0)
                    {
                        // The photo is copied into a new 54×72 bitmap so the decoded image can be
                        // disposed here.
                        using (Image img = Image.FromStream(new MemoryStream(photo)))
                            seat.Image = new Bitmap(img, 54, 72);
                    }
                    seats[dr["StudentId"].ToString().Trim()] = seat;
                    pnlSeats.Controls.Add(seat);
                }
                // The first paint reads OnlineState from the load table, so that query must return
                // it too.
                ShowState(dt);
                // If anything above throws, the catch reports it and the timer never starts.
                timer1.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                ShowState(ExamTimeLogic.getMonitorStudentState(examId).Tables[0]);
            }
            catch (Exception ex)
            {
                // Refresh errors go to the status bar, not a dialog, so the timer keeps trying.
                lblInfo.Text = "刷新失败：" + ex.Message;
            }
        }

        // 按状态上色（与考生列表相同：未开始白、考试中绿、异常中断黄、已关闭粉，已交卷灰），并统计人数
        private void ShowState(DataTable dt)
        {
            int online = 0, finished = 0;
            foreach (DataRow dr in dt.Rows)
            {
                Label seat;
                if (!seats.TryGetValue(dr["StudentId"].ToString().Trim(), out seat))
                    continue;
                string state = dr["OnlineState"].ToString().Trim();
                if (state == "1") online++;
                if (state == "9") finished++;
                seat.BackColor = state == "1" ? Color.LightGreen : state == "3" ? Color.Pink : state == "4" ? Color.Yellow : state == "9" ? Color.LightGray : Color.White;
            }
            // The total is seats.Count, not the row count: 30 seats with twelve rows at 1 and five
            // at 9 read 30, 12 and 5. Codes 3 and 4 are coloured but not counted, and labels
            // absent from dt keep their last colour.
            lblInfo.Text = "考生 " + seats.Count.ToString() + " 人，考试中 " + online.ToString() + " 人，已交卷 " + finished.ToString() + " 人　（" + DateTime.Now.ToLongTimeString() + " 刷新）";
        }
    }
}
