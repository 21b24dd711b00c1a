/*
 * Lets the user pick an exam or practice run from a tree and browse its result rows. Picking a
 * leaf node stores ExamId and ExamName and calls LoadResult, which rebuilds dsResult and the
 * sorted, filtered DataView dv that the grid is bound to, then refreshes the statistics label and
 * chart. Toolbar handlers read rows through dv by grid row index, which works because the grid is
 * bound straight to dv. Dialogs that return OK trigger LoadResult again, and the search filter
 * kept in strRowFilter is reapplied on every reload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    public partial class FmResult : Form
    {
        /// <summary>
        /// Stays empty until a second-level tree node is selected; refresh and the toolbar handlers
        /// pass whatever value it holds.
        /// </summary>
        private string ExamId = "";
        private string ExamName = "";
        /// <summary>
        /// Rows from ResultLogic.ReadExamInfo; LoadExamList reads ExamName, ExamId and TrainMode
        /// from each row.
        /// </summary>
        private DataTable tblExam;
        /// <summary>
        /// Replaced on each LoadResult; the statistics and chart read its first table, which
        /// ignores the grid's search filter.
        /// </summary>
        private DataSet dsResult;
        private DataView dv;
        /// <summary>
        /// Kept outside dv so a reload can build the new view with the same search filter already
        /// applied.
        /// </summary>
        private string strRowFilter = "";
        public FmResult()
        {
            InitializeComponent();
            LoadExamList();

            // Users with role "0" or "3" lose the manual judging button; every other toolbar rule
            // still applies to them.
            if (SysEnv.UserRole == "0" || SysEnv.UserRole == "3")
            {
                tBtnJudge.Visible = false;  //人工评卷
            }
        }
        /// <summary>
        /// Builds two root nodes and files each exam row under "练习" when TrainMode trims to "1",
        /// otherwise under "考试". Root nodes carry no Tag, which is why the selection handler only
        /// acts on level-1 nodes.
        /// </summary>
        private void LoadExamList()
        {
            try
            {
                DataSet ds = ResultLogic.ReadExamInfo();
                // If the query returns nothing, the tree stays empty and no roots are added.
                if (ds != null && ds.Tables.Count > 0)
                {
                    this.tblExam = ds.Tables[0];
                    TreeNode tnExam = new TreeNode();
                    tnExam.Text = "考试";
                    tnExam.ImageIndex = 0;
                    TreeNode tnTrain = new TreeNode();
                    tnTrain.Text = "练习";
                    tnTrain.ImageIndex = 0;
                    this.tvExamList.Nodes.Add(tnExam);
                    this.tvExamList.Nodes.Add(tnTrain);
                    foreach (DataRow dr in tblExam.Rows)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Text = dr["ExamName"].ToString();
                        tn.Tag = dr["ExamId"].ToString();
                        tn.ImageIndex = 1;
                        tn.SelectedImageIndex = 1;
                        if (dr["TrainMode"].ToString().Trim() == "1")
                            tnTrain.Nodes.Add(tn);
                        else
                            tnExam.Nodes.Add(tn);
                    }
                    
                    tvExamList.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                // Any load failure is shown to the user and the form still opens, just without an
                // exam list.
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }
        /// <summary>
        /// ///初试化所选考试的结果数据
        /// </summary>
        private void LoadResult(string examId)
        {
            try
            {
                // If this returns null or no tables, dv and the grid keep showing the previous
                // exam.
                this.dsResult = ResultLogic.ReadTopResult(examId);
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    // Sorting by ExamId and then by TotalScore descending puts the highest scores
                    // first. Passing strRowFilter here carries the current search over to the new
                    // data.
                    dv = new DataView(dsResult.Tables[0], strRowFilter, "ExamId,TotalScore desc",
                        System.Data.DataViewRowState.CurrentRows);
                    // Turned off so that only the designer columns, bound by DataPropertyName,
                    // appear in the grid.
                    dgvResult.AutoGenerateColumns = false;
                    dgvResult.DataSource = dv;
                    ShowStatistics();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }
        /// <summary>
        /// 显示成绩统计
        /// </summary>
        private void ShowStatistics()
        {
            //计算最高分、最低分、平均分
            object maxtotal = dsResult.Tables[0].Compute("max(TotalScore)", "");
            // Compute returns DBNull when the table has no rows, so the label shows empty values.
            object mintotal = dsResult.Tables[0].Compute("min(TotalScore)", "");
            object avgtotal = dsResult.Tables[0].Compute("avg(TotalScore)", "");

            //计算及格率
            int passNum = dsResult.Tables[0].Select("TotalScore>=60").Length;
            int goodNum = dsResult.Tables[0].Select("TotalScore>=85").Length;
            int totalNum = dsResult.Tables[0].Rows.Count;

            // Percent of all rows; for example 30 passes out of 40 rows gives 75.00 in the label.
            float pass = (float)passNum / (float)totalNum * 100;
            float good = (float)goodNum / (float)totalNum * 100;

            lblTotal.Text = "最高分：" + maxtotal.ToString() + "   最低分：" + mintotal.ToString() + "    平均分:" + avgtotal.ToString()
                + "   及格率：" + pass.ToString("f2") + "%    优秀率：" + good.ToString("f2") + "%";

            decimal maxscore = Func.ConvertToDecimal(maxtotal.ToString());
            // The panel with the chart shows only when the top score is above zero.
            this.pnlStatistics.Visible = (maxscore > 0);
            // 重新载入成绩后按新的分布重画图表
            pnlChart.Invalidate();
        }
        private void cmbExamList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void tbbRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the current exam and reapplies the active search filter.
            LoadResult(ExamId);
        }

        private void tBtnOpenPaper_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the error analysis dialog modally for the currently selected exam.
                FmResultAnalys frm = new FmResultAnalys(ExamId);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常信息");
            }
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenExamPage();
        }
        /// <summary>
        /// Opens the answer sheet viewer for the grid's current row, reusing the same index in dv
        /// because the grid is bound to it. A row whose JudgeDate is empty once the "(缺交)" marker
        /// is removed counts as not submitted.
        /// </summary>
        private void OpenExamPage()
        {
            if (dv != null && dv.Count > 0)
            {
                try
                {
                    int row = dgvResult.CurrentRow.Index;
                    // Clamps an index of -1 to the first row.
                    if (row < 0) row = 0;
                    if (dv[row].Row["JudgeDate"].ToString().Trim().Replace("(缺交)", "") == string.Empty)
                    {
                        MessageBox.Show("该生当前尚未交卷！");
                        return;

                    }
                    // The viewer receives the whole view and the row index, so it can step through
                    // the same ordered, filtered rows the grid shows.
                    DlgResultViewer dlg = new DlgResultViewer(dv, row, this.ExamName, true);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        LoadResult(ExamId);
                    }
                }
                catch
                {
                    MessageBox.Show("答卷文件下载失败！");
                }
            }
        }

        /// <summary>
        /// This button is hidden in the designer. It passes a copy of the view's visible, sorted
        /// rows to the level dialog and reloads when it returns OK.
        /// </summary>
        private void tBtnLevelTrans_Click(object sender, EventArgs e)
        {
            if (dv == null) return;
            DlgResultLevel dlg = new DlgResultLevel(dv.ToTable());
            if (dlg.ShowDialog() == DialogResult.OK)
                LoadResult(ExamId);
        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // The export dialog is given the grid itself rather than the data, so what it exports
            // depends on the grid's columns and rows.
            DlgOutport dlg = new DlgOutport(dgvResult, "考试成绩清单");
            dlg.ShowDialog();
        }

        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            DataGridViewPrinter.Print_DataGridView(dgvResult);
        }
        /// <summary>
        /// 在Row头显示行编号。
        /// </summary>
        private void dgvResult_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            System.Drawing.Rectangle rectangle =
                new System.Drawing.Rectangle(
                    e.RowBounds.Location.X,
                    e.RowBounds.Location.Y,
                    dgvResult.RowHeadersWidth - 4,
                    e.RowBounds.Height);
            TextRenderer.DrawText(
                e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvResult.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvResult.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
        /// <summary>
        /// 筛选条件中的特殊字符转义
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 行筛选
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (dv != null)
            {
                if (cmbSearch.Text == "")
                    strRowFilter = "";
                else
                {
                    string text = EscapeFilterValue(cmbSearch.Text);
                    strRowFilter = "StudentId like  '%" + text + "%' or Name like '%" + text + "%'";
                }
                dv.RowFilter = strRowFilter;
            }
        }

        /// <summary>
        /// Enter in the search box runs the same filter logic as the search button; changes to one
        /// copy must be made in the other.
        /// </summary>
        private void cmbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && dv != null)
            {
                if (cmbSearch.Text == "")
                    strRowFilter = "";
                else
                {
                    string text = EscapeFilterValue(cmbSearch.Text);
                    strRowFilter = "StudentId like  '%" + text + "%' or Name like '%" + text + "%'";
                }
                dv.RowFilter = strRowFilter;
            }
        }
        /// <summary>
        /// 导出成绩数据文件
        /// </summary>
        private void tBtnUpReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (SysEnv.ProdID != "")
                {
                    this.saveFileDialog1.Filter = "成绩数据文件(*.rst)|*.rst";
                    this.saveFileDialog1.FileName = this.ExamName + "(" + SysEnv.Customer + ")考试成绩";
                    if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The inner catch turns any export failure into one generic message; the
                        // outer catch reports other errors with their own text.
                        try
                        {
                            ResultLogic.ExportResult(this.ExamId, saveFileDialog1.FileName);
                            MessageBox.Show("导出成功。");
                        }
                        catch
                        {
                            MessageBox.Show("保存文件时发生异常。");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("请先填写完整考点信息。");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void tBtnHistory_Click(object sender, EventArgs e)
        {
            // The history form opens modally and this form does not reload afterwards.
            FmResultHistory frm = new FmResultHistory();
            frm.ShowDialog();
        }

        private void tBtnJudge_Click(object sender, EventArgs e)
        {
            OpenExamPage();
        }

        /// <summary>
        /// Exports each selected row that has a judge date to a Word file in a chosen folder, named
        /// from the exam and student name. Rows with no submission are skipped without notice.
        /// </summary>
        private void btnExportWord_Click(object sender, EventArgs e)
        {
            if (dgvResult.SelectedRows.Count > 0)
            {
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (DataGridViewRow dr in dgvResult.SelectedRows)
                    {
                        if (dv[dr.Index].Row["JudgeDate"].ToString().Trim().Replace("(缺交)", "").Length > 0)
                        {
                            string studentid = dv[dr.Index].Row["StudentId"].ToString().Trim();
                            string studentname = dv[dr.Index].Row["Name"].ToString().Trim();
                            string examid = dv[dr.Index].Row["ExamId"].ToString().Trim();
                            // Unlike the submission check, the judge date passed on here keeps any
                            // "(缺交)" marker.
                            string judgedate = dv[dr.Index].Row["JudgeDate"].ToString().Trim();
                            string filepath = folderDlg.SelectedPath + "\\" + ExamName + "("
                                + studentname + ")的答卷.doc";
                            string Score = dv[dr.Index].Row["TotalScore"].ToString().Trim();
                            // Looks up the stored paper XML by student, exam and judge date, then
                            // hands it to the Word exporter with the score.
                            System.Xml.XmlDocument xd = ResultLogic.getPaperDocument(studentid, examid, judgedate);
                            
                            PaperToWord.ExportPaperToWordByXml(xd, filepath, ExamName, studentname, Score);
                        }
                    }
                    if (MessageBox.Show("导出完毕。是否打开文件夹？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start("explorer.exe", folderDlg.SelectedPath);
                    }
                }
            }
            else
            {
                MessageBox.Show("请选中要导出的记录，如果要选中全部记录，可以按Ctrl+A", "提示");
            }
        }

        /// <summary>
        /// Builds a relative paper path for every selected row and sends the list for automatic
        /// judging. Student 1001 with judge date D gives "1001\Paper_1001(D).epp"; with no date it
        /// gives "1001\Paper_1001.epp". Unsubmitted rows are included, unlike in the Word export.
        /// </summary>
        private void btnReJudge_Click(object sender, EventArgs e)
        {
            List<string> lstpepath = new List<string>();
            foreach (DataGridViewRow dr in dgvResult.SelectedRows)
            {
                string studentid = dv[dr.Index].Row["StudentId"].ToString().Trim();
                string judgedate = dv[dr.Index].Row["JudgeDate"].ToString().Trim().Replace("(缺交)","");
                string filename = judgedate == "" ? studentid + @"\Paper_" + studentid + ".epp"
                    : studentid + @"\Paper_" + studentid + "(" + judgedate + ").epp";
                lstpepath.Add(filename);
            }
            if (lstpepath.Count > 0)
            {
                string rs = ResultLogic.JudgePaper(ExamId, lstpepath);
                // Only the exact string "OK" counts as success, and only then is the grid
                // reloaded.
                if (rs == "OK")
                {
                    MessageBox.Show("完成判卷。");
                    LoadResult(ExamId);
                }
                else
                {
                    MessageBox.Show("判卷失败。");
                }
            }
            else
            {
                MessageBox.Show("所选范围内没有要判卷的记录。");
            }
        }
        #region 成绩图表
        private void pnlChart_Paint(object sender, PaintEventArgs e)
        {
            DrawChart(e.Graphics);
        }
        /// <summary>
        /// Draws ten score bands (i, i+10] for i from 0 to 90, each with its own color. Every band
        /// gets a bar whose height is its share of the rows times 50 pixels, plus a slice of a pie
        /// in a fixed 50-pixel square at x = 650. For example, 10 of 40 rows in (70,80] give a
        /// 12.5-pixel bar and a 90-degree slice. Scores at or below 0 or above 100 fall in no band.
        /// </summary>
        private void DrawChart(System.Drawing.Graphics g)
        {
            System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Blue);
            try
            {

                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    string[] Brushs = { "Black", "DarkGray", "Gray", "Blue", "LightBlue", "LightGreen", "Green", "HotPink", "Tomato", "Red" };
                    float angle = 0;
                    // The pie start angle builds up across the loop, so band order sets slice
                    // position.
                    for (int i = 0; i < 100; i += 10)
                    {
                        sb.Color = System.Drawing.Color.FromName(Brushs[i / 10]);
                        string condition = "TotalScore<=" + (i + 10).ToString() + " and TotalScore > " + i.ToString();
                        int uc = dsResult.Tables[0].Select(condition).Length;
                        int total = dsResult.Tables[0].Rows.Count;
                        float h = (float)uc / (float)total * 50;
                        float sweepAngle = ((float)uc / (float)total) * 360;
                        System.Drawing.Rectangle rectPie = new System.Drawing.Rectangle(650, 0, 50, 50);

                        // Bars stand on the line y = 50 and sit 50 pixels apart starting at x =
                        // 25; the range label is drawn just below each one.
                        g.FillRectangle(sb, i * 5f + 25, 50 - h, 10, h);

                        g.FillPie(sb, rectPie, angle, sweepAngle);
                        angle += sweepAngle;
                        System.Drawing.Font f = new System.Drawing.Font("宋体", 9F);
                        g.DrawString(i.ToString() + "-" + (i + 10).ToString(), f, sb, i * 5f + 10, 50);
                    }
                }
            }
            catch
            {
            }

        }
        #endregion

        private void tvExamList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only level-1 nodes are exams; clicking a root node changes nothing.
            if (e.Node.Level == 1)
            {
                this.ExamId = e.Node.Tag.ToString();
                this.ExamName = e.Node.Text;
                LoadResult(ExamId);
                // These buttons are enabled only when the view has visible rows, so an active
                // filter that matches nothing also disables them.
                btnExportWord.Enabled = tBtnOpenPaper.Enabled = tBtnPrint.Enabled =
                    tBtnExport.Enabled = btnReJudge.Enabled = tBtnJudge.Enabled = (dv!=null && dv.Count>0);
            }
        }

    }
}
