/*
 * Manages exams and their sittings in a two-pane form. The left pane shows exams either as a tree
 * (root, exam, sitting) or as a table. The right pane lists the candidates of the current exam.
 * Selecting in either left view sets the shared fields ExamId, ExamName, ExamTime and
 * strFilterKey, then reloads and filters the candidate view through BindStudentData. Candidate
 * toolbar actions edit the bound DataRows first and then call ExamTimeLogic. Depending on the
 * returned result they then accept or reject those edits, and that relies on BindStudentData
 * having accepted all changes right after each load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using System.Drawing;

namespace Lorririx.NetExam.UI
{
    public partial class FmExamArrange : Form
    {
        /// <summary>
        /// 所有考生已考试的数据集,用于统计各个考次考试情况
        /// </summary>
        private DataSet dsStudent;
        /// <summary>
        /// 考试数据集
        /// </summary>
        private DataSet dsExam;
        /// <summary>
        /// View over the Stdnt_ExamInfo table, sorted by StudentId and filtered by strFilterKey.
        /// Grid row indexes in dgvStudent are used directly as indexes into this view. It stays
        /// null until the first BindStudentData succeeds.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// 考试数据视图
        /// </summary>
        private DataView dvExam;
        /// <summary>
        /// Id of the exam whose candidates are loaded; empty when the root node is selected or
        /// nothing has been chosen yet. Delete, state switching, export fallback and the candidate
        /// actions all act on this value, not on the node they were clicked from.
        /// </summary>
        private string ExamId = "";
        /// <summary>
        /// Tag of the selected sitting node, or empty when a whole exam is selected. It is passed
        /// to the certificate printing dialog.
        /// </summary>
        private string ExamTime = "";
        /// <summary>
        /// 当前考试名称
        /// </summary>
        private string ExamName = "";
        /// <summary>
        /// Row filter kept across reloads so that BindStudentData can apply it again to the fresh
        /// view. For example, selecting sitting 2 of exam E1 gives ExamId='E1' and ExamTimeId='2'.
        /// </summary>
        private string strFilterKey = "";
        public FmExamArrange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Building the tree also selects the first exam node, which loads its candidates through
        /// tvExam_AfterSelect.
        /// </summary>
        private void FmExamArrange_Load(object sender, EventArgs e)
        {
            InitialExamTimeTree();
        }

        /// <summary>
        /// Rebuilds both the exam table view and the tree from one fresh read. Exam nodes carry
        /// ExamId in Tag and sitting nodes carry ExamTimeId in Tag; the other handlers rely on
        /// this, together with node Level (0 root, 1 exam, 2 sitting).
        /// </summary>
        private void InitialExamTimeTree()
        {
            try
            {
                dsExam = Lorririx.NetExam.BLL.ExamTimeLogic.ReadExamTimeInfo();
                dvExam = new DataView(dsExam.Tables["Exam_List"]);
             
                //用于考试列表
                dgvExamList.AutoGenerateColumns = false;
                dgvExamList.DataSource = dvExam;
                // Arranging sittings is only offered when at least one exam exists.
                tBtnTimeArrange.Enabled = dsExam.Tables["Exam_List"].Rows.Count > 0;
                tvExam.Nodes.Clear();
                TreeNode nodeRoot = new TreeNode("考试考次信息");
              
               
                nodeRoot.ImageIndex = 0;
             
                tvExam.Nodes.Add(nodeRoot);
                foreach (DataRow dr in dsExam.Tables["Exam_List"].Rows)
                {
                    TreeNode tnExamInfo = new TreeNode();
                    tnExamInfo.Text = dr["ExamName"].ToString().Trim();
                    tnExamInfo.Tag = dr["ExamId"].ToString().Trim();
                    // The tooltip shows PaperGiveType "1" as drawn papers and any other value as
                    // random; TrainMode "1" is shown as practice mode and anything else as exam
                    // mode.
                    tnExamInfo.ToolTipText = "起止时间：" + dr["StartDate"].ToString() + " - " + dr["EndDate"].ToString()
                        +"\n试    卷："+dr["ModeName"].ToString()+"\n考试时间："+dr["TimeSpan"].ToString().Trim()+"分钟" 
                        +"\n出卷方式：" + (dr["PaperGiveType"].ToString().Trim() == "1" ? "抽取试卷" : "系统随机")+"\n应用模式：" + (dr["TrainMode"].ToString().Trim()=="1"?"练习模式":"考试模式");
                 
                    // State "0" marks a closed exam with a gray node and image 4. The gray colour
                    // is what tvExam_MouseDown and tBtnOpen_Click later test to decide whether the
                    // exam is open or closed.
                    if (dr["State"].ToString().Trim() == "0")
                    {
                        tnExamInfo.ForeColor = Color.Gray;
                        tnExamInfo.ImageIndex = 4;
                        tnExamInfo.SelectedImageIndex = 4;
                       
                    }
                    else
                    {
                        tnExamInfo.ImageIndex = 1;
                        tnExamInfo.SelectedImageIndex = 1;
                    }
                    nodeRoot.Nodes.Add(tnExamInfo);
                    // Only the sittings of this exam are nested under its node, found by matching
                    // ExamId in the Exam_Time table.
                    DataRow[] drcTime = dsExam.Tables["Exam_Time"].Select("ExamId='" + dr["ExamId"].ToString().Trim() + "'");
                    for (int n = 0; n < drcTime.Length; n++)
                    {
                        DataRow drTime = drcTime[n];
                        TreeNode tnExamTime = new TreeNode();
                        tnExamTime.Text = "第" + drTime["ExamTimeId"].ToString().Trim() + "考次";
                        tnExamTime.Tag = drTime["ExamTimeId"].ToString().Trim();
                        tnExamTime.ImageIndex = 2;
                        tnExamTime.SelectedImageIndex = 2;
                        tnExamTime.ToolTipText = "开始时间："+drTime["StartTime"].ToString() + "\n结束时间：" + drTime["EndTime"].ToString();
                        tnExamInfo.Nodes.Add(tnExamTime);
                    }
                }
                tvExam.ExpandAll();
                // Selecting a node raises AfterSelect, so the first exam's candidates are loaded
                // at once; with no exams the root stays unselected and the grid keeps whatever it
                // had.
                if (tvExam.Nodes[0].Nodes.Count > 0)
                    tvExam.SelectedNode = tvExam.Nodes[0].Nodes[0];
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }
       
       
        /// <summary>
        /// Reloads every candidate of the exam from the store and rebinds the grid. It reapplies
        /// the current strFilterKey, so callers that change the filter must set it again
        /// afterwards. The six candidate buttons are enabled only when the filtered view has rows.
        /// Any exception is caught with no message, which leaves the previous view in place.
        /// </summary>
        private void BindStudentData(string examId)
        {
            try
            {
                dsStudent = ExamTimeLogic.ReadExamStudentInfo(examId);
                dv = new DataView(dsStudent.Tables["Stdnt_ExamInfo"]);
                dv.Sort = "StudentId";
                dv.RowFilter = strFilterKey;
                dgvStudent.AutoGenerateColumns = false;
                dgvStudent.DataSource = dv;
                tbbPrintCert.Enabled =btnOpen.Enabled = tbbReset.Enabled = tbbStop.Enabled = btnWarning.Enabled = btnDelStudent.Enabled = dv.Count > 0;
                // Committing right after loading gives later RejectChanges calls a clean baseline,
                // so they undo only the edits made by the action that follows.
                dv.Table.AcceptChanges();
            }
            catch
            {}
        }
       
        /// <summary>
        /// Deletes what the current view points at. In the tree view a level 1 node deletes the
        /// whole exam and a level 2 node deletes one sitting and reloads the candidates. In the
        /// table view every selected exam row is deleted and both views are rebuilt. The root node
        /// or no selection stops with a notice before the confirmation.
        /// </summary>
        private void DelExamTime()
        {
            string strNotice = "";
            if (tvExam.SelectedNode == null || tvExam.SelectedNode.Level == 0)
            {
                MessageBox.Show("您未选择考次节点！");
                return;
            }
            else
                if (tvExam.SelectedNode.Level == 1 || tabControl1.SelectedTab == tabPage2)
                    strNotice = "您确定要删除当前考试?";
                else
                    strNotice = "您确定要删除选中的考次?";

            if (MessageBox.Show(strNotice, "请确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    if ( tabControl1.SelectedTab == tabPage1)
                    {
                        if (tvExam.SelectedNode.Level == 1)
                        {
                            // The exam id comes from the ExamId field, which tvExam_AfterSelect
                            // keeps equal to the selected exam node's Tag.
                            ExamLogic.DelExamInfo(ExamId);
                            tvExam.SelectedNode.Remove();
                        }
                        else
                            if (tvExam.SelectedNode.Level == 2)
                            {
                                string  strExamTime  = tvExam.SelectedNode.Tag.ToString().Trim();
                                ExamTimeLogic.DeleteExamTime(ExamId, strExamTime);
                                tvExam.SelectedNode.Remove();
                                BindStudentData(ExamId);
                            }
                    }
                    else if (tabControl1.SelectedTab == tabPage2)
                    {
                        List<string> lstIDs = new List<string>();
                        foreach (DataGridViewRow dr in dgvExamList.SelectedRows)
                        {
                            // The index check keeps only grid rows that have a matching row in
                            // dvExam before the id is read.
                            if (dr.Index < dvExam.Count)
                                lstIDs.Add(dvExam[dr.Index].Row["ExamId"].ToString());
                        }
                        if (lstIDs.Count > 0)
                        {
                            ExamLogic.DelExamInfo(lstIDs);
                            InitialExamTimeTree();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 清空考次
        /// </summary>
        private void ClearExamTime()
        {
            // Removes every sitting of the selected exam after confirmation. Only a level 1 node
            // is acted on; for any other selected node the confirmation is shown and nothing else
            // happens.
            string strExamId;
            if (MessageBox.Show("您确定要清空该考试下的所有考次吗？", "请确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    if (tvExam.SelectedNode.Level == 1)
                    {
                        strExamId = tvExam.SelectedNode.Tag.ToString().Trim();
                        ExamTimeLogic.DeleteExamTime(strExamId);
                        // The child sitting nodes are cleared locally instead of rebuilding the
                        // whole tree, and the candidates are reloaded to show their cleared
                        // sittings.
                        tvExam.SelectedNode.Nodes.Clear();
                        BindStudentData(strExamId);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies the current exam's row into an ExamEntity and opens the exam dialog with it. If
        /// no row matches ExamId, the dialog receives an entity with no fields set. The tree is
        /// rebuilt only when the dialog returns OK.
        /// </summary>
        private void EditExam()
        {
            Lorririx.NetExam.BLL.ExamEntity exam = new Lorririx.NetExam.BLL.ExamEntity();
            DataRow[] drc = dsExam.Tables["Exam_List"].Select("ExamId='"+ExamId+"'");
            if (drc.Length > 0)
            {
                exam.ExamID = drc[0]["ExamId"].ToString().Trim();
                exam.ExamName = drc[0]["ExamName"].ToString().Trim();
                exam.ExamStartTime = drc[0]["StartDate"].ToString().Trim();
                exam.ExamStopTime = drc[0]["EndDate"].ToString().Trim();
                exam.ExamTimeLength = drc[0]["TimeSpan"].ToString().Trim();
                exam.ExamPageType = drc[0]["PaperGiveType"].ToString().Trim();
                exam.ExamModeID = drc[0]["ModeId"].ToString().Trim();
                exam.TrainMode = drc[0]["TrainMode"].ToString().Trim();

                exam.Master = (drc[0]["Master"].ToString().Trim());
                exam.Option = (drc[0]["Option"].ToString().Trim());
                // Score text is converted to decimal through Func.ConvertToDecimal before it is
                // stored in the entity.
                exam.TotalScore = Func.ConvertToDecimal(drc[0]["TotalScore"].ToString().Trim());
                exam.PassScore = Func.ConvertToDecimal(drc[0]["PassScore"].ToString().Trim());
                exam.Notice = (drc[0]["Notice"].ToString().Trim());
                
            }
            try
            {
                DlgExamInfo dlg = new DlgExamInfo(exam);
                dlg.Text = "编辑考试";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    InitialExamTimeTree();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the sitting dialog with the parent exam's timing fields and the selected sitting's
        /// start and end times. The dialog's result is not checked here, so the tree tooltips are
        /// not refreshed afterwards.
        /// </summary>
        private void EditExamTime()
        {
            string strExamTime = tvExam.SelectedNode.Tag.ToString().Trim();
            Lorririx.NetExam.BLL.ExamEntity exam = new Lorririx.NetExam.BLL.ExamEntity();
            DataRow[] drcExam = dsExam.Tables["Exam_List"].Select("ExamId='"+ExamId+"'");
            if (drcExam.Length > 0)
            {
                exam.ExamID = drcExam[0]["ExamId"].ToString().Trim();
                exam.ExamName = drcExam[0]["ExamName"].ToString().Trim();
                exam.ExamStartTime = drcExam[0]["StartDate"].ToString().Trim();
                exam.ExamStopTime = drcExam[0]["EndDate"].ToString().Trim();
                exam.ExamTimeLength = drcExam[0]["TimeSpan"].ToString().Trim();
                exam.Master= drcExam[0]["Master"].ToString().Trim();
                exam.Option = drcExam[0]["Option"].ToString().Trim();
            }
            ExamTimeEntity examTime = new ExamTimeEntity();
            // 各考试的考次号各自从 1 编起，须连同 ExamId 查找
            DataRow[] drcTime = dsExam.Tables["Exam_Time"].Select("ExamId='"+ExamId+"' and ExamTimeId='"+strExamTime+"'");
            if (drcTime.Length > 0)
            {
                examTime.ExamID = drcTime[0]["ExamId"].ToString().Trim();
                examTime.ExamTimeId = Func.ConvertToInt32(drcTime[0]["ExamTimeId"].ToString().Trim());
                examTime.StartTime = drcTime[0]["StartTime"].ToString().Trim();
                examTime.StopTime = drcTime[0]["EndTime"].ToString().Trim();
            }
            try
            {
                DlgExamTime dlg = new DlgExamTime(exam,examTime);
                dlg.ShowDialog();
             

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //节点选择改变，更改选择的考次信息
        private void tvExam_AfterSelect(object sender, TreeViewEventArgs e)
        {
          
            // Each branch sets the shared selection fields, the candidate filter and which toolbar
            // buttons and menu items are enabled. Any exception, such as dv still being null, is
            // caught without a message.
            try
            {                
                //如果选择的是根节点
                if (e.Node.Level == 0)
                {
                    ExamId = "";
                    ExamName = "";
                    ExamTime = "";
                    // An always-true filter on ExamId shows every loaded candidate when the root
                    // is selected.
                    strFilterKey = "ExamId<>''";
                    dv.RowFilter = strFilterKey;
                    tBtnOutport.Enabled = tBtnEdit.Enabled = tBtnDel.Enabled = false;
                    mniDelTime.Enabled = mniClearExamTime.Enabled = mniEditTime.Enabled = mniExamSwitch.Enabled = false;
                }
                else if (e.Node.Level == 1)
                {
                    // Candidates are reloaded only when the exam actually changes; moving between
                    // sittings of one exam just changes the filter.
                    if (ExamId != e.Node.Tag.ToString().Trim())
                    {
                        ExamId = e.Node.Tag.ToString().Trim();
                        ExamName = e.Node.Text.ToString().Trim();
                        BindStudentData(ExamId);
                    }
                    ExamTime = "";
                    strFilterKey = "ExamId='" + ExamId + "'";
                    // The filter is set again here because BindStudentData, when it ran just
                    // above, applied the previous strFilterKey.
                    dv.RowFilter = strFilterKey;
                    tbbPrintCert.Enabled = btnOpen.Enabled = tbbReset.Enabled = tbbStop.Enabled = btnWarning.Enabled = btnDelStudent.Enabled = dv.Count > 0;
                    tBtnDel.Enabled = tBtnOutport.Enabled = tBtnEdit.Enabled = true;
                    mniDelTime.Enabled = mniClearExamTime.Enabled = mniEditTime.Enabled = mniExamSwitch.Enabled = true;
                }
                else if (e.Node.Level == 2)
                {
                    if (ExamId != e.Node.Parent.Tag.ToString().Trim())
                    {
                        ExamId = e.Node.Parent.Tag.ToString().Trim();
                        ExamName = e.Node.Parent.Text.ToString().Trim();
                        BindStudentData(ExamId);
                    }
                    ExamTime = e.Node.Tag.ToString().Trim();
                    strFilterKey = "ExamId='" + ExamId + "' and ExamTimeId='" + ExamTime + "'";
                    dv.RowFilter = strFilterKey;
                    tbbPrintCert.Enabled = btnOpen.Enabled = tbbReset.Enabled = tbbStop.Enabled = btnWarning.Enabled = btnDelStudent.Enabled = dv.Count > 0;
                    tBtnDel.Enabled = tBtnEdit.Enabled = true;
                    // Export and clearing work on a whole exam, so they are turned off while a
                    // single sitting is selected.
                    tBtnOutport.Enabled = false;
                    mniDelTime.Enabled = mniEditTime.Enabled = true;
                    mniClearExamTime.Enabled = mniExamSwitch.Enabled = false;
                }
      
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Double-clicking a sitting opens the sitting editor, and double-clicking an exam opens
        /// the exam editor; the root node does nothing.
        /// </summary>
        private void tvExam_DoubleClick(object sender, EventArgs e)
        {
            if (tvExam.SelectedNode != null && tvExam.SelectedNode.Level == 2)//打开编辑考次
            {
                EditExamTime();
            }
            else if (tvExam.SelectedNode != null && tvExam.SelectedNode.Level == 1)
            {
                EditExam();
            }
        }
        /// <summary>
        /// 打开“编排考次”窗口
        /// </summary>
        private void tBtnTimeArrange_Click(object sender, EventArgs e)
        {
            // ExamId may be empty here, for example with the root selected; it is passed to the
            // dialog unchanged. After OK the tree is rebuilt and the candidates are reloaded.
            DlgExamTimeArrange dlg = new DlgExamTimeArrange(ExamId);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                InitialExamTimeTree();
                BindStudentData(ExamId);
            }
        }

        //编辑考试
        private void tBtnEditTime_Click(object sender, EventArgs e)
        {
            EditExam();
        }

        /// <summary>
        /// 删除考试考次信息
        /// </summary>
        private void tBtnDelTime_Click(object sender, EventArgs e)
        {
            DelExamTime();
        }

      

        //考场设置
        private void tBtnRoom_Click(object sender, EventArgs e)
        {
            DlgRoomSet dlg = new DlgRoomSet();
            dlg.ShowDialog();
        }

     
        //添加行号
        private void dgvStudent_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The header cell rectangle is narrowed by 4 pixels so the number does not touch the
            // grid line. The number is drawn right-aligned and centred vertically.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvStudent.RowHeadersWidth - 4, e.RowBounds.Height);
            // Numbers are one-based by grid position, so row index 0 shows "1"; they follow the
            // current sort and filter, not any stored value.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvStudent.RowHeadersDefaultCellStyle.Font, rectangle, dgvStudent.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void tbbRefresh_Click(object sender, EventArgs e)
        {
            // Refreshing does nothing until an exam has been selected.
            if (ExamId != string.Empty)
            {
                BindStudentData(ExamId);
            }
        }

        //重考
        private void tbbReset_Click(object sender, EventArgs e)
        {
            // Each chosen candidate is set back to the not-started state and gains one retry,
            // first in the bound rows and then in the store. The local edits are kept only when
            // the store reports at least one updated candidate.
            if (MessageBox.Show("您确定要将所选考生设为重新考试吗？这将给考生增加一次考试机会。", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<string> lstSID = new List<string>();
                if (dgvStudent.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                    {
                        // Grid row indexes map straight onto dv because the grid is bound to that
                        // view. If no whole row is selected, the current row is used instead.
                        DataRow dr1 = dv[dr.Index].Row;
                        dr1["OnlineState"] = "未开始";
                        // RETRYTIMES text is converted to an integer and increased by one; for
                        // example, 2 becomes 3.
                        dr1["RETRYTIMES"] = Func.ConvertToInt32(dr1["RETRYTIMES"].ToString().Trim()) + 1;
                        lstSID.Add(dr1["StudentId"].ToString().Trim());
                    }
                }
                else
                {
                    DataRow dr = dv[dgvStudent.CurrentRow.Index].Row;
                    dr["OnlineState"] = "未开始";
                    dr["RETRYTIMES"] = Func.ConvertToInt32(dr["RETRYTIMES"].ToString().Trim()) + 1;
                    lstSID.Add(dr["StudentId"].ToString().Trim());
                }
                int ret = ExamTimeLogic.ResetExam(lstSID, ExamId);
                if (ret > 0)
                    dv.Table.AcceptChanges();
                else
                    dv.Table.RejectChanges();
                MessageBox.Show(ret.ToString() + " 个考生设置重考成功!");
            }
        }

        //强制交卷
        private void tbbStop_Click(object sender, EventArgs e)
        {
            // Marks the chosen candidates closed. It asks for confirmation first if any of them is
            // in the in-exam state; declining undoes all pending row edits and stops before the
            // store is called.
            bool bHaveOnline = false;
            List<string> lstSID = new List<string>();
            if (dgvStudent.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                {
                    DataRow dr1 = dv[dr.Index].Row;
                    if (dr1["OnlineState"].ToString() == "考试中")
                        bHaveOnline = true;
                    dr1["OnlineState"] = "已关闭";
                    lstSID.Add(dr1["StudentId"].ToString().Trim());
                }
            }
            else
            {
                DataRow dr = dv[dgvStudent.CurrentRow.Index].Row;
                if (dr["OnlineState"].ToString() == "考试中")
                    bHaveOnline = true;
                dr["OnlineState"] = "已关闭";
                lstSID.Add(dr["StudentId"].ToString().Trim());
            }
            if (bHaveOnline)
            {
                if (MessageBox.Show("所选考生有的正在考试中，此操作将取消他的本次考试及成绩！\n您确定要取消他（们）的考试吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    dv.Table.RejectChanges();
                    return;
                }
            }
            // Only the text "OK" counts as success. Any other return undoes the local state
            // changes, but the message still reports every chosen candidate.
            string strResult = ExamTimeLogic.CloseEaxam(ExamId, lstSID);
            if (strResult == "OK")
                dv.Table.AcceptChanges();
            else
                dv.Table.RejectChanges();
            MessageBox.Show(lstSID.Count.ToString() + " 个考生的考试被取消!");
          

        }

        //打印准考证
        private void tbbPrintCert_Click(object sender, EventArgs e)
        {
            // ExamTime is empty when a whole exam is selected; the grid itself is passed so the
            // dialog works on the rows shown.
            if (ExamId != string.Empty)
            {
                DlgPrintCert dlg = new DlgPrintCert(ExamId,ExamTime,ExamName,dgvStudent);
                dlg.ShowDialog();
            }
            else
                MessageBox.Show("请先选择考试！");
        }
        //弹出考试右键菜单
        private void tvExam_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click does not select a tree node by itself, so the node under the pointer
            // is selected first. That raises AfterSelect, which sets the menu enabling before the
            // context menu opens.
            TreeViewHitTestInfo info = tvExam.HitTest(e.X, e.Y);
            if (info.Node != null)
            {
                tvExam.SelectedNode = info.Node;
                // The switch item reads "open exam" for a gray, closed exam and "close exam"
                // otherwise.
                if (info.Node.ForeColor == Color.Gray)
                    mniExamSwitch.Text = "开启考试";
                else
                    mniExamSwitch.Text = "关闭考试";
            }
        }

        private void tBtnNewExam_Click(object sender, EventArgs e)
        {
            DlgExamInfo dlg = new DlgExamInfo();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                InitialExamTimeTree();
            }
        }

        private void btnClearExamTime_Click(object sender, EventArgs e)
        {
            ClearExamTime();
        }

        /// <summary>
        /// Toggles the exam between closed (state "0", gray, image 4) and open (state "1", black,
        /// image 1). The node colour is the only thing used to tell which state applies.
        /// </summary>
        private void tBtnOpen_Click(object sender, EventArgs e)
        {
            if (tvExam.SelectedNode.ForeColor == Color.Gray)
            {
                ExamLogic.UpdateExamState(ExamId, "1");
                tvExam.SelectedNode.ForeColor = Color.Black;
                tvExam.SelectedNode.ImageIndex = 1;
                tvExam.SelectedNode.SelectedImageIndex = 1;
              
            }
            else
            {
                ExamLogic.UpdateExamState(ExamId, "0");
                tvExam.SelectedNode.ForeColor = Color.Gray;
                tvExam.SelectedNode.ImageIndex = 4;
                tvExam.SelectedNode.SelectedImageIndex = 4;
               
            }
        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // In the table view the exam comes from the list's current row; otherwise it comes
            // from the selected tree node's Text and Tag.
            saveFileDialog1.Filter = "芒果考试数据包(*.exm)|*.exm";
            // 表格视图导出列表中的当前考试，树形视图导出树上选定的考试
            DataRow listed = tabControl1.SelectedTab == tabPage2 ? dvExam[dgvExamList.CurrentRow.Index].Row : null;
            saveFileDialog1.FileName =  listed != null ? listed["ExamName"].ToString() : tvExam.SelectedNode.Text;
            saveFileDialog1.Title = "导出内容包括：考试信息、考试试卷、考试题目";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The form is disabled during export, and DoEvents lets the wait cursor and
                // disabled state repaint before the blocking call. The finally block restores both
                // even if the export throws.
                this.Cursor = Cursors.WaitCursor;
                this.Enabled = false;
                Application.DoEvents();
                try
                {
                    BLL.ExamLogic.ExportExam(listed != null ? listed["ExamId"].ToString().Trim() : tvExam.SelectedNode.Tag.ToString(), saveFileDialog1.FileName);
                    MessageBox.Show("考试导出成功。");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "导出失败");
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    this.Enabled = true;
                }
            }
        }

        private void tBtnImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "考试数据包(*.exm)|*.exm";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                this.Enabled = false;
                try
                {
                    // A positive return means the package was imported, after which both views are
                    // rebuilt; zero or less is reported as not imported.
                    int iRet = BLL.ExamLogic.ImportExam(openFileDialog1.FileName);
                    if (iRet > 0)
                    {
                        MessageBox.Show("考试导入成功！", "提示");
                        InitialExamTimeTree();
                    }
                    else
                    {
                        MessageBox.Show("考试未导入，可能是已经存在。", "提示");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "导出失败");
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    this.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Handling this event without doing anything stops the grid from showing its default error
        /// dialog for cell value problems.
        /// </summary>
        private void dgvStudent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { }

        /// <summary>
        /// Removes the chosen candidates from the current exam and then reloads from the store.
        /// Because of that reload, no local row edits or rollback are needed.
        /// </summary>
        private void btnDelStudent_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要删除所选考生吗？这些考生将退出该考试！", "请注意！", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                List<string> lstSID = new List<string>();
                if (dgvStudent.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                    {
                        DataRow dr1 = dv[dr.Index].Row;
                        lstSID.Add(dr1["StudentId"].ToString().Trim());
                    }
                }
                else
                {
                    DataRow dr = dv[dgvStudent.CurrentRow.Index].Row;
                    lstSID.Add(dr["StudentId"].ToString().Trim());
                }
                int ret = ExamTimeLogic.DeleteStudentFromExam(lstSID, ExamId);
                
                MessageBox.Show(ret.ToString() + " 个考生退出考试!");
                BindStudentData(ExamId);
            }

        }

        /// <summary>
        /// Only candidates in the closed state are reopened; others in the selection are skipped.
        /// The store is not called if none qualify.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            List<string> lstSID = new List<string>();
            if (dgvStudent.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                {
                    DataRow dr1 = dv[dr.Index].Row;
                    if (dr1["OnlineState"].ToString() == "已关闭")
                    {
                        dr1["OnlineState"] = "已开启";
                        lstSID.Add(dr1["StudentId"].ToString().Trim());
                    }
                }
            }
            else
            {
                DataRow dr = dv[dgvStudent.CurrentRow.Index].Row;
                if (dr["OnlineState"].ToString() == "已关闭")
                {
                    dr["OnlineState"] = "已开启";
                    lstSID.Add(dr["StudentId"].ToString().Trim());
                }
            }
            if (lstSID.Count > 0)
            {
                int iret = ExamTimeLogic.OpenExam(lstSID, ExamId);
                // A positive count from the store keeps the local state changes; otherwise they
                // are rolled back.
                if (iret > 0)
                    dv.Table.AcceptChanges();
                else
                    dv.Table.RejectChanges();
                MessageBox.Show(iret.ToString() + " 个考生开启成功!");
            }
        }

        /// <summary>
        /// Colours each row by its state: white for not started, pink for closed, light green for
        /// in exam and yellow for interrupted. Other states keep the default style.
        /// </summary>
        private void dgvStudent_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The grid rows are read through dv by index, which matches because the grid is bound
            // to that view.
            foreach (DataGridViewRow dr in dgvStudent.Rows)
            {
                if (dv[dr.Index]["OnlineState"].ToString().Trim() == "未开始")
                    dr.DefaultCellStyle.BackColor = Color.White;
                else if (dv[dr.Index]["OnlineState"].ToString().Trim() == "已关闭")
                    dr.DefaultCellStyle.BackColor = Color.Pink;
                else if (dv[dr.Index]["OnlineState"].ToString().Trim() == "考试中")
                    dr.DefaultCellStyle.BackColor = Color.LightGreen;
                else if (dv[dr.Index]["OnlineState"].ToString().Trim() == "异常中断")
                    dr.DefaultCellStyle.BackColor = Color.Yellow ;
            }
        }

        private void btnMonitor_Click(object sender, EventArgs e)
        {
            FmMonitor monitor = new FmMonitor(ExamId);
            monitor.ShowDialog();
        }

        /// <summary>
        /// Warnings go only to candidates in the in-exam state and are addressed by their
        /// ComputeName value. When none qualify, a notice is shown instead.
        /// </summary>
        private void btnWarning_Click(object sender, EventArgs e)
        {
            List<string> lstMID = new List<string>();
            if (dgvStudent.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                {
                    DataRow dr1 = dv[dr.Index].Row;
                    if (dr1["OnlineState"].ToString() == "考试中")
                    {
                        lstMID.Add(dr1["ComputeName"].ToString().Trim());
                    }
                }
            }
            else
            {
                DataRow dr = dv[dgvStudent.CurrentRow.Index].Row;
                if (dr["OnlineState"].ToString() == "考试中")
                {
                    lstMID.Add(dr["ComputeName"].ToString().Trim());
                }
            }
            if (lstMID.Count > 0)
            {
                // Only the text "OK" counts as success; any other text is appended to the failure
                // message.
                string strReturn = ExamTimeLogic.SendWarning(lstMID);
                if (strReturn == "OK")
                    MessageBox.Show("警告发送成功！");
                else
                    MessageBox.Show("警告发送失败，" + strReturn);
            }
            else
                MessageBox.Show("无法向不在线的考生发送警告！");
        }

        /// <summary>
        /// Mirrors the exam-level branch of tvExam_AfterSelect for the table view. It runs only
        /// while that tab is shown and only when the current row names a different exam, which
        /// avoids reloading on repeated events. The null check covers events raised before dvExam
        /// exists.
        /// </summary>
        private void dgvExamList_SelectionChanged(object sender, EventArgs e)
        {
            if (dvExam != null && tabControl1.SelectedTab == tabPage2 && dgvExamList.CurrentRow != null && ExamId != dvExam[dgvExamList.CurrentRow.Index].Row["ExamId"].ToString().Trim())
            {
                ExamId = dvExam[dgvExamList.CurrentRow.Index].Row["ExamId"].ToString().Trim();
                ExamName = dvExam[dgvExamList.CurrentRow.Index].Row["ExamName"].ToString();
                BindStudentData(ExamId);
                // The view shows exams only, so the sitting is cleared, and the filter is
                // reapplied after BindStudentData just as in the tree branch.
                ExamTime = "";
                strFilterKey = "ExamId='" + ExamId + "'";
                dv.RowFilter = strFilterKey;
                tbbPrintCert.Enabled = btnOpen.Enabled = tbbReset.Enabled = tbbStop.Enabled = btnWarning.Enabled = btnDelStudent.Enabled = dv.Count > 0;
                tBtnDel.Enabled = tBtnEdit.Enabled = tBtnOutport.Enabled = true;
                mniDelTime.Enabled = mniClearExamTime.Enabled = mniEditTime.Enabled = mniExamSwitch.Enabled = true;
            }
        }
    }
}
