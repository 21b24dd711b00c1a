/*
 * Prints admission cards, eight per page, for every examinee of an exam or session, or for the
 * rows selected in the caller's grid. btnPrint_Click loads the examinee rows into tbl, lets the
 * user pick a printer and then opens a preview of printDocument1. The print events share tbl and
 * index: BeginPrint rewinds index, and each PrintPage draws up to eight cards from index onward,
 * advancing it. DrawCert lays out one card inside the cell it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 打印准考证：当前考试（或考次）的全部考生，或考生列表中选中的考生，每页 2×4 张
    /// </summary>
    public class DlgPrintCert : Form
    {
        private string examId;
        private string examTimeId;
        private string examName;
        private DataGridView dgvStudent;
        /// <summary>
        /// Filled by btnPrint_Click before any printing; the print handlers read it directly and
        /// assume it holds the Examnees columns used by DrawCert.
        /// </summary>
        private DataTable tbl;
        // 下一页从第几个考生开始
        private int index = 0;

        private Label lblExam;
        private RadioButton rdbAll;
        private RadioButton rdbSelected;
        private Button btnPrint;
        private Button btnClose;
        private PrintDocument printDocument1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="examId">考试ID</param>
        /// <param name="examTimeId">考次，空串表示整个考试</param>
        /// <param name="examName">考试名称，印在准考证上</param>
        /// <param name="dgvStudent">考生列表，其选中行供“选中的考生”使用</param>
        public DlgPrintCert(string examId, string examTimeId, string examName, DataGridView dgvStudent)
        {
            InitializeComponent();

            this.examId = examId;
            this.examTimeId = examTimeId;
            this.examName = examName;
            this.dgvStudent = dgvStudent;
            // An empty examTimeId means the whole exam; otherwise the session number is appended
            // to the heading.
            lblExam.Text = "考试：" + examName + (examTimeId == string.Empty ? "" : "　第" + examTimeId + "考次");
            rdbAll.Text = examTimeId == string.Empty ? "本考试的全部考生" : "本考次的全部考生";
            rdbSelected.Text = "列表中选中的考生（" + dgvStudent.SelectedRows.Count.ToString() + " 人）";
            // The selection count is taken once here, while btnPrint_Click re-reads the grid's
            // selected rows at print time.
            rdbSelected.Enabled = dgvStudent.SelectedRows.Count > 0;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.lblExam = new System.Windows.Forms.Label();
            this.rdbAll = new System.Windows.Forms.RadioButton();
            this.rdbSelected = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // lblExam
            // 
            this.lblExam.AutoSize = true;
            this.lblExam.Location = new System.Drawing.Point(14, 16);
            this.lblExam.Name = "lblExam";
            // 
            // rdbAll
            // 
            this.rdbAll.AutoSize = true;
            this.rdbAll.Checked = true;
            this.rdbAll.Location = new System.Drawing.Point(24, 44);
            this.rdbAll.Name = "rdbAll";
            this.rdbAll.TabIndex = 0;
            this.rdbAll.TabStop = true;
            // 
            // rdbSelected
            // 
            this.rdbSelected.AutoSize = true;
            this.rdbSelected.Location = new System.Drawing.Point(24, 70);
            this.rdbSelected.Name = "rdbSelected";
            this.rdbSelected.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(126, 106);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(66, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(198, 106);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "准考证";
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // DlgPrintCert
            // 
            this.AcceptButton = this.btnPrint;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(280, 143);
            this.Controls.Add(this.lblExam);
            this.Controls.Add(this.rdbAll);
            this.Controls.Add(this.rdbSelected);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPrintCert";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "打印准考证";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 取出要打印的考生，选择打印机后预览
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (rdbSelected.Checked)
                {
                    List<string> lstSID = new List<string>();
                    foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                        lstSID.Add(((DataRowView)dr.DataBoundItem)["StudentId"].ToString().Trim());
                    tbl = CertPrinter.getStudents(examId, lstSID).Tables["Examnees"];
                }
                else
                    tbl = CertPrinter.getStudents(examId, examTimeId).Tables["Examnees"];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // Reached only after a successful load, so tbl is set here.
            if (tbl.Rows.Count == 0)
            {
                MessageBox.Show("没有可打印的考生！");
                return;
            }
            PrintDialog dlg = new PrintDialog();
            dlg.Document = printDocument1;
            dlg.UseEXDialog = true;
            // The PrintDialog stores the chosen printer in printDocument1's settings. The preview
            // then renders with that same document, and printing from the preview runs it again.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                PrintPreviewDialog preview = new PrintPreviewDialog();
                preview.Document = printDocument1;
                preview.Text = "打印预览";
                preview.ShowDialog();
            }
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // The document is run once for the preview and again when printing from it. Without
            // this reset the second run would start past the last row and print an empty page.
            index = 0;
        }

        // 一页两列四行，每格一张准考证
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // 以磅为单位作画（页边距由 1/100 英寸换算）：Mono 在打印机上总以磅定位文字，其他单位下文字与框线错位
            e.Graphics.PageUnit = GraphicsUnit.Point;
            // MarginBounds is in hundredths of an inch and a point is 1/72 inch, hence the factor
            // 0.72. For example, a 100-unit (1-inch) margin becomes 72 pt.
            Rectangle m = Rectangle.Round(new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f));
            // Integer division splits the margin area into a 2-column by 4-row grid. For example,
            // a 468 pt wide area gives w = 234.
            int w = m.Width / 2, h = m.Height / 4;
            // n % 2 picks the column and n / 2 the row: n = 5 lands in column 1, row 2. index is a
            // field, so the next page continues where this one stopped.
            for (int n = 0; n < 8 && index < tbl.Rows.Count; n++, index++)
                DrawCert(e.Graphics, tbl.Rows[index], new Rectangle(m.Left + n % 2 * w, m.Top + n / 2 * h, w, h));
            // More pages are requested only while unprinted rows remain; 17 rows gives three pages
            // of 8, 8 and 1.
            e.HasMorePages = index < tbl.Rows.Count;
        }

        // 画一张准考证：标题、考试名称、考生信息，右侧为照片
        private void DrawCert(Graphics g, DataRow dr, Rectangle r)
        {
            // Shrinking the cell by 6 pt on each side leaves a 12 pt gap between neighbouring
            // cards.
            r.Inflate(-6, -6);
            g.DrawRectangle(Pens.Black, r);
            using (Font title = new Font("宋体", 14, FontStyle.Bold))
            using (Font font = new Font("宋体", 9))
            {
                StringFormat center = new StringFormat();
                center.Alignment = StringAlignment.Center;
                g.DrawString("准 考 证", title, Brushes.Black, new RectangleF(r.Left, r.Top + 6, r.Width, 24), center);
                g.DrawString(examName, font, Brushes.Black, new RectangleF(r.Left, r.Top + 32, r.Width, 16), center);
                string[] lines = {
                    "考　　号：" + dr["StudentId"].ToString().Trim(),
                    "准考证号：" + dr["ExamneeId"].ToString().Trim(),
                    "姓　　名：" + dr["Name"].ToString().Trim(),
                    "性　　别：" + dr["Sex"].ToString().Trim(),
                    "考　　场：" + dr["RoomName"].ToString().Trim(),
                    "座 位 号：" + dr["SeatNo"].ToString().Trim(),
                    "开始时间：" + dr["StartTime"].ToString().Trim(),
                    "结束时间：" + dr["EndTime"].ToString().Trim() };
                // The top 56 pt hold the title and exam name; the eight info lines share the rest
                // evenly. For example, a 180 pt card gives (180 − 56) / 8 = 15.5 pt per line.
                float lineHeight = (r.Height - 56) / (float)lines.Length;
                for (int i = 0; i < lines.Length; i++)
                    g.DrawString(lines[i], font, Brushes.Black, r.Left + 8, r.Top + 52 + i * lineHeight);
                // 照片占右侧，宽高比 3:4
                int pw = r.Width / 4, ph = pw * 4 / 3;
                // The photo box is a quarter of the card wide, 8 pt in from the right, and starts
                // level with the info lines. For example, a 222 pt card gives 55 by 73 pt.
                Rectangle rp = new Rectangle(r.Right - pw - 8, r.Top + 56, pw, ph);
                // The as-cast gives null for DBNull or any non-byte value, so those cases fall
                // through to the grey placeholder text.
                byte[] photo = dr["Photo"] as byte[];
                if (photo != null && photo.Length > 0)
                {
                    using (Image img = Image.FromStream(new MemoryStream(photo)))
                        g.DrawImage(img, rp);
                }
                else
                    g.DrawString("照片", font, Brushes.Gray, rp, center);
                // The frame is drawn after the image or placeholder so it stays visible on top of
                // the photo edges.
                g.DrawRectangle(Pens.Black, rp);
            }
        }
    }
}
