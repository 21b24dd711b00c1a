/*
 * Lists exam candidates from a single DataSet, with a school tree on the left, a grid in the
 * middle and a detail pane holding a photo and a property grid on the right. LoadData fills ds and
 * a DataView dv sorted by SchoolId, and the grid binds to dv; the tree and the search box narrow
 * that view by setting its RowFilter. Selecting a row builds the shared student entity for the
 * property grid, and edits there are copied back into the row, which stays pending until Save
 * sends the Added and Modified rows through StudentLogic and accepts them. Deletions and photo
 * changes go to StudentLogic at once and are then mirrored in the local rows. Handlers find the
 * current record by indexing dv with the grid row index or through BindingContext[dv].Current, so
 * dv must stay the grid's data source.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using Lorririx.API.Common;
using Lorririx.API.Video;
using Lorririx.NetExam.BLL;
using System.Threading;
namespace Lorririx.NetExam.UI
{
    public partial class FmStudentManage : Form
    {
        public FmStudentManage()
        {
            InitializeComponent();
            // LoadData must come first: bindSchoolNode reads the Schl_BaseInfo table from the ds
            // that LoadData fills.
            LoadData("");
            bindSchoolTree();
        }
        private void FmStudentRegistry_Load(object sender, EventArgs e)
        {
        }

        DataSet ds = new DataSet();
        DataSet dsGroup = new DataSet();
        /// <summary>
        /// Rebuilt on each selection change; the property grid edits this object, and the photo and
        /// delete-photo handlers use its 考号 as the key.
        /// </summary>
        StudentEntity student = null;
       private  void LoadData(string rowfilter)
       {
           ds = SchoolLogic.ReadSchoolAndStudentInfo(SysEnv.ProdID);
           // 读入的数据标为未修改，保存、删除和撤消只处理之后的编辑
           ds.AcceptChanges();
           // The view shows current rows only, sorted by SchoolId; the tree and search handlers
           // change only its RowFilter.
           dv = new DataView(ds.Tables["Stdnt_BaseInfo"], "", "SchoolId", DataViewRowState.CurrentRows);
           // With automatic columns off, only the four columns from the designer appear, each
           // bound through its DataPropertyName.
           dgvStudent.AutoGenerateColumns = false;
           dgvStudent.DataSource = dv;
           tBtnSave.Enabled = tBtnEdit.Enabled = tBtnOutport.Enabled = tBtnPrint.Enabled = tBtnDel.Enabled = (dv.Count > 0);
       }
        #region tree view
        private void bindSchoolTree()
        {
            // Clearing removes the root node built in the designer and replaces it with one whose
            // Tag is empty; AfterSelect treats any Level 0 node as the one that clears the filter.
            tvSchool.Nodes.Clear();
            TreeNode tn = new TreeNode();
            tn.Tag = "";
            tn.Text = "所有考点";
            bindSchoolNode(tn);
            tvSchool.Nodes.Add(tn);
            tvSchool.Nodes[0].Expand();
        }
        private void bindSchoolNode(TreeNode tnParent)
        {
            // Schools are added flat under the root and named SchoolNode, which AfterSelect checks
            // to filter by exact SchoolId.
            foreach (DataRow dr in ds.Tables["Schl_BaseInfo"].Rows)
            {
                TreeNode tn = new TreeNode();
                tn.Name = "SchoolNode";
                tn.Tag = dr["SchoolId"].ToString();
                tn.Text = dr["SchoolName"].ToString().Trim();
                tnParent.Nodes.Add(tn);
            }
        }
        private void bindChildNode(TreeNode tnParent)
        {
            // Zone rows whose SJDM equals the parent's tag become child nodes; each gets the
            // schools whose ZoneCode equals its DM, and the call then recurses to build nested
            // zones. Zone nodes get no Name, so AfterSelect sends them to its prefix branch.
            DataRow[] drs = ds.Tables["Code_Zone"].Select("SJDM = '" + tnParent.Tag.ToString().Trim() + "'");
            for (int i = 0; i < drs.Length; ++i)
            {
                TreeNode tnChild = new TreeNode();
                tnChild.Tag = drs[i]["DM"].ToString();
                tnChild.Text = drs[i]["MC"].ToString().Trim();
                tnParent.Nodes.Add(tnChild);
                DataRow[] drZone = ds.Tables["Schl_BaseInfo"].Select("ZoneCode = '" + drs[i]["DM"].ToString().Trim() + "'");
                foreach (DataRow drSchool in drZone)
                {
                    TreeNode tnSchool = new TreeNode();
                    tnSchool.Name = "SchoolNode";
                    tnSchool.Tag = drSchool["SchoolId"].ToString();
                    tnSchool.Text = drSchool["SchoolName"].ToString().Trim();
                    tnChild.Nodes.Add(tnSchool);
                }
                bindChildNode(tnChild);
            }
        }
        #endregion
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            DlgImport dlg = new DlgImport(dgvStudent, "Stdnt_BaseInfo", "StudentId");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A full reload replaces ds and dv, so edits not yet saved are dropped.
                LoadData("");
            }
        }

        private void tBtnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("您确定要删除选定的考生信息吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // Builds a quoted, comma-separated id list, for example 'A1','B2', and TrimEnd
                    // drops the trailing comma.
                    StringBuilder sb = new StringBuilder();
                    foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                    {
                        sb.Append("'" + dv[dr.Index].Row["StudentId"].ToString().Trim() + "',");
                    }
                    // Local rows are removed only after the server delete reports success; on
                    // false nothing changes locally.
                    if(StudentLogic.DelStudentInfo(sb.ToString().TrimEnd(',')))
                    {
                        foreach (DataGridViewRow dr in dgvStudent.SelectedRows)
                        {
                            DataRow row = dv[dr.Index].Row;
                            row.Delete();
                            // Accepting each deletion at once keeps the row out of Save's pending
                            // changes and out of the undo button's RejectChanges.
                            row.AcceptChanges();
                        }
                    }
                    // With the view now empty, the buttons that need rows are turned off.
                    tBtnSave.Enabled = tBtnEdit.Enabled = tBtnOutport.Enabled = tBtnPrint.Enabled = tBtnDel.Enabled = (dv.Count > 0);
                }
            }
            catch
            {
                MessageBox.Show("删除失败！");
            }
        }

        private void tBtnImportPhoto_Click(object sender, EventArgs e)
        {
            // The dialog runs modally and nothing reloads afterwards, so the grid shows no
            // imported photos until the next selection change.
            DlgPhotoImport dlg = new DlgPhotoImport();
            dlg.ShowDialog();
        }


        private void tBtnSearch_Click(object sender, EventArgs e)
        {
            // Single quotes are doubled so the key stays inside the filter's string literal;
            // O'Neil becomes 'O''Neil'. The new filter replaces any filter set from the tree.
            string key = cmbSearchKey.Text.Trim().Replace("'", "''");
            dv.RowFilter = "StudentId like '%" + key + "%' or Name like '%" + key + "%'";
        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            DlgOutport dlg = new DlgOutport(dgvStudent, "考生报名册");
            dlg.ShowDialog();
        }


        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            DataGridViewPrinter.Print_DataGridView(dgvStudent);
        }

        

        private void dgvStudent_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // The box is the row header less 4 pixels, so the number sits right-aligned just
            // inside its edge.
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvStudent.RowHeadersWidth - 4, e.RowBounds.Height);  
            // Shows a 1-based position in the visible list: RowIndex 0 prints 1, whatever the
            // filter or sort.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvStudent.RowHeadersDefaultCellStyle.Font, rectangle, dgvStudent.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        /// <summary>
        /// 导入照片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportPic_Click(object sender, EventArgs e)
        {

            openFileDialog1.Filter = "JPG图片|*.jpg|BMP图片|*.bmp";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    picPhoto.Image = Image.FromFile(openFileDialog1.FileName);
                    DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                    DataRow dr = drv.Row;
                    // The chosen file is re-encoded as BMP, and those bytes are both sent to the
                    // server and stored in the row.
                    MemoryStream ms = new MemoryStream();
                    picPhoto.Image.Save(ms, ImageFormat.Bmp);
                    // The server is updated before the row, so if UpdatePhoto throws, the Photo
                    // column keeps its old value even though the new picture is already on screen.
                    StudentLogic.UpdatePhoto(ms.ToArray(), student.考号.Trim());
                    // Writing Photo also marks the row Modified, so the next Save sends that
                    // student's other fields as an update.
                    dr["Photo"] = ms.ToArray();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void btnVideoCatch_Click(object sender, EventArgs e)
        {
            VideoCamera dlgVideo = new VideoCamera();
            dlgVideo.SendMsg += new VideoCamera.DelegateOfSendMsg(dlgVideo_SendMsg);
            dlgVideo.ShowDialog();
        }

        /// <summary>
        /// Receives each captured frame as bytes, saves it for the current student, then moves the
        /// selection down one row so the next capture goes to the next student.
        /// </summary>
        void dlgVideo_SendMsg(byte[] bt)
        {
            // Once the photo is stored, later errors such as reaching the end of the list end the
            // step without a message box.
            bool saved = false;
            try
            {
                StudentLogic.UpdatePhoto(bt, student.考号);
                MemoryStream ms = new MemoryStream(bt);
                picPhoto.Image = Image.FromStream(ms);
                DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                DataRow dr = drv.Row;
                dr["Photo"] = ms.ToArray();
                saved = true;
                // DoEvents lets the new photo paint before the one-second pause that keeps it on
                // screen.
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
                // GetNextRow gives the row after the current one. On the last row it returns -1,
                // the indexing below throws, and the catch ends the step.
                // Mono 的 GetNextRow 按 None 过滤时找不到任何行，按可见行找
                int i = dgvStudent.Rows.GetNextRow(dgvStudent.CurrentRow.Index, DataGridViewElementStates.Visible);
                dgvStudent.Rows[i-1].Selected = false;
                dgvStudent.Rows[i].Selected = true;
                // Moving the current cell to column 2 of the next row is what changes
                // BindingContext[dv].Current for the next capture.
                dgvStudent.CurrentCell = dgvStudent[2, i];
                // Called directly so that student and the detail pane are rebuilt for the new row
                // before the next frame comes in.
                dgvStudent_SelectionChanged(new object(), new EventArgs());
            }
            catch (Exception ex)
            {
                if (!saved)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        private void dgvStudent_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A new entity per selection means property grid edits never carry over to a
                // different row.
                student = new StudentEntity();
                DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                DataRow dr = drv.Row;
                student.考号 = dr["StudentId"].ToString().Trim();
                student.姓名 = dr["Name"].ToString().Trim();
                student.性别 = dr["Sex"].ToString().Trim();
                // 组别取自该行，属性表改动写回时保留原组别
                student.组别 = dr["GroupId"].ToString().Trim();
                // A null Photo reads as DBNull, whose text is empty; a byte array's text is its
                // type name, so any stored photo takes the first branch.
                if (dr["Photo"].ToString().Length > 0)
                {
                    try
                    {
                        byte[] myByte = (byte[])dr["Photo"];
                        MemoryStream stream = new MemoryStream(myByte);
                        picPhoto.Image = Image.FromStream(stream);
                    }
                    catch
                    {
                    }

                }
                else
                {
                    picPhoto.Image = null;
                }
                this.propertyGrid1.SelectedObject = student;
            }
            catch
            {
            }
        }

        private void btnDelPic_Click(object sender, EventArgs e)
        {
            if (student != null)
            {
                if (MessageBox.Show("您确定要清除该考生的照片吗？", "请确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The photo is cleared on the server first; the picture and the row are
                    // cleared after it.
                    StudentLogic.ClearPhoto(student.考号);
                    picPhoto.Image = null;
                    DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                    DataRow dr = drv.Row;
                    dr["Photo"] = null;
                }
            }
        }

        private void cmbSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            tBtnSearch_Click(sender, new EventArgs());
        }

        private void cmbSearchKey_TextChanged(object sender, EventArgs e)
        {
            // The same filter as the search button, run on every text change, so the list narrows
            // as the user types.
            string key = cmbSearchKey.Text.Trim().Replace("'", "''");
            dv.RowFilter = "StudentId like '%" + key + "%' or Name like '%" + key + "%'";
        }

        private void tBtnSave_Click(object sender, EventArgs e)
        {
            int count = Save();
            // Zero means there was nothing to save and shows no message; -1 means at least one row
            // failed.
            if (count > 0)
            {
                MessageBox.Show("保存成功,共保存 " + count.ToString() + " 条记录。", "成功");
            }
            else if (count == -1)
            {
                MessageBox.Show("保存失败");
            }
           
        }

        private int Save()
        {
            // GetChanges returns null when nothing is pending, and Save then returns 0.
            DataTable dt = ds.Tables["Stdnt_BaseInfo"].GetChanges();
            int count = 0;
            bool failed = false;
            // One local entity, separate from the student field, is refilled and reused for each
            // row sent.
            StudentEntity student = new StudentEntity();
            if (dt != null)
            {
                try
                {
                    // Only Added and Modified rows are taken; deletions were already accepted when
                    // made.
                    foreach (DataRow dr in ds.Tables["Stdnt_BaseInfo"].Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
                    {
                        if (dr.RowState == DataRowState.Added)
                        {
                            // Rows with a blank StudentId are skipped and not counted. When every
                            // other row succeeds, the final AcceptChanges also clears them from
                            // the pending changes.
                            if (dr["StudentId"].ToString().Trim() != null && dr["StudentId"].ToString().Trim() != "")
                            {
                                try
                                {
                                    student.考号 = dr["StudentId"].ToString().Trim();
                                    student.姓名 = dr["Name"].ToString().Trim();
                                    student.性别 = dr["Sex"].ToString();
                                    student.组别 = dr["GroupId"].ToString();
                                    
                                    
                                    StudentLogic.Add(student);
                                    count++;
                                    dr.AcceptChanges();
                                }
                                catch
                                {
                                    failed = true;
                                }
                            }
                        }
                        else if (dr.RowState == DataRowState.Modified)
                        {
                            if (dr["StudentId"].ToString().Trim() != null && dr["StudentId"].ToString().Trim() != "")
                            {
                                try
                                {
                                    // The original StudentId is the key for the update, so a
                                    // changed id still finds the stored record.
                                    string id = dr["StudentId", DataRowVersion.Original].ToString().Trim();
                                    student.考号 = dr["StudentId"].ToString().Trim();
                                    student.姓名 = dr["Name"].ToString().Trim();
                                    student.性别 = dr["Sex"].ToString();
                                    student.组别 = dr["GroupId"].ToString();
                                    // 本页不改密码：取该行原有的密码，保存后考生仍用它登录
                                    student.密码 = dr["ExamneeId"].ToString();
                                    StudentLogic.Update(student, id);
                                    count++;
                                    dr.AcceptChanges();
                                }
                                catch
                                {
                                    failed = true;
                                }
                            }
                        }
                    }
                    // Saved rows are accepted as they go, so the next Save does not resend them.
                    // Rows whose Add or Update threw stay pending and the save reports failure.
                    if (failed)
                    {
                        return -1;
                    }
                    ds.Tables["Stdnt_BaseInfo"].AcceptChanges();
                }
                catch 
                {
                    return -1;
                }
            }
            return count;
        }

        private void dgvStudent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void propertyGrid1_PropertyValueChanged(object s1, PropertyValueChangedEventArgs el)
        {
            // Copies the edited entity back into the grid's current row; the write marks the row
            // Modified so Save will send it.
            if (dgvStudent.CurrentRow.Index>-1)
            {
                if (el.ChangedItem.ToString().IndexOf("考号") > -1)
                {
                    // The whole table is searched, not only the filtered view. If another row has
                    // the new id, for example changing A1 to B2 while B2 exists, the entity goes
                    // back to A1 before the copy below.
                    if (dv != null && dv.Table.Select("StudentId='" + (student.考号 ?? "").Replace("'", "''") + "'").Length >= 1)
                    {
                        MessageBox.Show("考号重复!");
                        student.考号 = el.OldValue.ToString();
                    }
                }
                dv[dgvStudent.CurrentRow.Index].Row["StudentId"] = student.考号;
                dv[dgvStudent.CurrentRow.Index].Row["Name"] = student.姓名;
                dv[dgvStudent.CurrentRow.Index].Row["Sex"] = student.性别;
                dv[dgvStudent.CurrentRow.Index].Row["GroupId"] = student.组别;
            }
        }

        private void tBtnRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores every row to its last accepted state. Deleted rows are accepted at
                // deletion, so they stay removed.
                ds.Tables["Stdnt_BaseInfo"].RejectChanges();
                // Setting the source again makes the grid redraw the restored values.
                this.dgvStudent.DataSource = dv;
            }
            catch
            {
            }
        }

        private void tBtnEdit_Click(object sender, EventArgs e)
        {
           
          // The dialog gets both the grid and the view, so batch changes land in the same rows
          // Save reads.
          DlgBatchUpdate dlg = new DlgBatchUpdate(dgvStudent,dv);
          dlg.ShowDialog();
        }

        private void dgvStudent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex> -1)
            {
                string id = dgvStudent.Rows[e.RowIndex].Cells[0].Value.ToString();
                // Doubled quotes keep the cell value inside the filter's string literal.
                if (dv != null && dv.Table.Select("StudentId='" + id.Replace("'", "''") + "'").Length >= 1)
                {
                    MessageBox.Show("考号重复!");
                    dgvStudent.Rows[e.RowIndex].Cells[0].Selected = true;
                }
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node clears the filter. School nodes filter by exact SchoolId. Zone nodes
            // match by prefix after trailing "00" pairs are trimmed, so the tag 320100 becomes
            // ZoneCode like '3201%' and 321000 becomes '3210%'.
            if (e.Node.Level == 0)
            {
                this.dv.RowFilter = "";
            }
            else if(e.Node.Name=="SchoolNode")
                this.dv.RowFilter = "SchoolId = '" + e.Node.Tag.ToString() + "'";
            else
                this.dv.RowFilter = "ZoneCode like '" + SchoolLogic.ZonePrefix(e.Node.Tag.ToString()) + "%'";
        }

       
      
     }
}
