/*
 * Shows student records in a grid bound to a DataView over the data set's Stdnt_BaseInfo table,
 * with a property grid and a photo panel for the current row. Rows come from StudentLogic and are
 * accepted on load, so grid and property-grid edits build up as pending row changes until
 * SaveStudent turns the Added and Modified rows into SQL statements, commits them as one batch and
 * accepts them. Deleting, photo import, camera capture and photo clearing write to the store at
 * once and then accept only the rows they touched, so the pending set holds just unsaved grid
 * edits. The group combo and the search box share one filter string in strRowFilter, and the
 * student field, rebuilt on every selection change, links the current row to the property grid and
 * the photo handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using Lorririx.NetExam.BLL;
using Lorririx.API.Common;
using Lorririx.API.Video;
using System.Drawing.Imaging;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 考生信息模块
    /// </summary>
    public partial class FmStudentRegistry : Form
    {
        /// <summary>
        /// View the grid is bound to; it is replaced on every load, its RowFilter holds the group
        /// and search filter, and BindingContext[dv].Current gives the row the photo and selection
        /// handlers work on.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// Holds Stdnt_BaseInfo, and after the first load Stdnt_Group; LoadData replaces it with
        /// the result of ReadStudents.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Rebuilt from the current row on each selection change and shown in the property grid;
        /// the photo handlers use its 考号 as the store key, and it is null until the first selection
        /// change.
        /// </summary>
        private StudentEntity student = null; //考生信息对象 
        /// <summary>
        /// Last filter built by the group and search handlers; reloads after an import pass it back
        /// in so the new view keeps the same rows visible.
        /// </summary>
        private string strRowFilter = ""; //当前选中组过滤条件

        public FmStudentRegistry()
        {
            // The handlers below are attached before InitializeData binds data, so the first rows
            // painted already go through the group-name formatting.
            InitializeComponent();
            // Mono：从不是末行的行直接点新行时表格错乱（多出空行、键入无效或异常退出），先把当前位置移到末行
            dgvStudent.MouseDown += delegate(object s, MouseEventArgs me) { if (dgvStudent.HitTest(me.X, me.Y).RowIndex == dgvStudent.NewRowIndex && dv.Count > 0) BindingContext[dv].Position = dv.Count - 1; };
            // Mono 在表格中新增行时不引发 RowsAdded
            dgvStudent.UserAddedRow += delegate { tBtnSave.Enabled = true; };
            // Mono 的下拉列不按 DisplayMember/ValueMember 转换：显示时把组号换成组名，选定组名后存组号
            dgvStudent.CellFormatting += delegate(object s, DataGridViewCellFormattingEventArgs fe)
            {
                // Looks up the group row whose GroupId equals the cell value, with quotes doubled
                // so an apostrophe cannot break the Select expression; e.g. value 3 gives
                // Select("GroupId='3'") and the cell shows that row's GroupName. An empty id
                // matches the blank row BindGroup inserts and shows as an empty name.
                DataRow[] g = fe.ColumnIndex == ColGroup.Index && ColGroup.DataSource != null ? ((DataTable)ColGroup.DataSource).Select("GroupId='" + Convert.ToString(fe.Value).Replace("'", "''") + "'") : new DataRow[0];
                // With no match the value is shown unchanged.
                if (g.Length > 0) { fe.Value = g[0]["GroupName"]; fe.FormattingApplied = true; }
            };
            dgvStudent.CellValueChanged += delegate(object s, DataGridViewCellEventArgs ce)
            {
                // Only the group column and real data rows are converted; header events carry a
                // negative row index.
                if (ce.ColumnIndex != ColGroup.Index || ce.RowIndex < 0) return;
                string v = Convert.ToString(dgvStudent[ce.ColumnIndex, ce.RowIndex].Value), id = new DataImport().getGroupIdByName((DataTable)ColGroup.DataSource, v);
                // Writes back only when the lookup gives a different text, so a value that is
                // already the stored one is not assigned again.
                if (id != v) dgvStudent[ce.ColumnIndex, ce.RowIndex].Value = id;
            };
            // Runs last so the columns and the handlers above exist when the data is bound.
            InitializeData();
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void InitializeData()
        {
            try
            {
                // getInitialData supplies both the student table and the group table in one data
                // set.
                ds = StudentLogic.getInitialData();
              
                //绑定组别
                BindGroup(ds.Tables["Stdnt_Group"]);

                //显示数据
                dv = new DataView(ds.Tables["Stdnt_BaseInfo"], "", "", DataViewRowState.CurrentRows);
                dgvStudent.AutoGenerateColumns = false;
                dgvStudent.DataSource = dv;

                // The row-based buttons are enabled only when the view has at least one row; with
                // an empty view Save stays off until RowsAdded or UserAddedRow turns it on. The
                // table is then accepted so loaded rows start Unchanged and only later edits reach
                // GetChanges in SaveStudent.
                tBtnSave.Enabled = tBtnPrint.Enabled = tBtnOutport.Enabled = bbtnImportPhoto.Enabled = bbtnBatchEdit.Enabled = tBtnDel.Enabled = dv.Count > 0;
              
                //设置对象状态标记
                ds.Tables["Stdnt_BaseInfo"].AcceptChanges();
            }
            catch (System.Exception e)
            {
                // On failure the message is shown and the form stays open with whatever was bound
                // before the exception.
                MessageBox.Show(e.Message, "数据加载发生异常");
            }
        }

        //绑定组别
        private void BindGroup(DataTable tblGroup)
        {
            try
            {
                // The copy is taken before the blank row is inserted, so the filter combo gets its
                // own list with a "(组别)" entry while the grid column gets an empty entry; both
                // lists start with an empty GroupId at index 0.
                DataTable tbl = tblGroup.Copy();
                DataRow dr = tblGroup.NewRow();
                dr["GroupId"] = "";
                dr["GroupName"] = "";
                // The blank row goes into the passed table itself, so after InitializeData the
                // data set's Stdnt_Group table also starts with it.
                tblGroup.Rows.InsertAt(dr, 0);

                ColGroup.DisplayMember = "GroupName";
                ColGroup.ValueMember = "GroupId";
                // DataSource is set after DisplayMember and ValueMember so the column binds with
                // both already in place.
                ColGroup.DataSource = tblGroup;

                DataRow dr1 = tbl.NewRow();
                dr1["GroupId"] = "";
                dr1["GroupName"] = "(组别)";
                tbl.Rows.InsertAt(dr1, 0);

                cmbGroup.ComboBox.DisplayMember = "GroupName";
                cmbGroup.ComboBox.ValueMember = "GroupId";
                // Binding the combo selects its first item and can raise SelectedIndexChanged;
                // during InitializeData dv is still null, so that handler builds the filter but
                // does not apply it.
                cmbGroup.ComboBox.DataSource = tbl;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "数据加载发生异常");
            }
        }

        //更新界面数据
        private void LoadData(string rowfilter)
        {
            try
            {
                // This reloads the whole table from storage. Unsaved edits in the old data set are
                // dropped.
                // Mono 换数据源时把编辑中的文字写入新数据的同一行，先结束编辑
                dgvStudent.CurrentCell = null;
                // The dataset is re-read from the store rather than refreshed in place.
                ds = StudentLogic.ReadStudents();
               
                // The filter is applied when the view is built, so the reload shows the same
                // subset as before.
                dv = new DataView(ds.Tables["Stdnt_BaseInfo"], rowfilter, "", DataViewRowState.CurrentRows);
                dgvStudent.AutoGenerateColumns = false;
                dgvStudent.DataSource = dv;

                // Same enable rule as on first load: row buttons are usable only when the filtered
                // view has rows.
                tBtnSave.Enabled = tBtnPrint.Enabled = tBtnOutport.Enabled = bbtnImportPhoto.Enabled = bbtnBatchEdit.Enabled = tBtnDel.Enabled = dv.Count > 0;

                //设置对象状态标记
                ds.Tables["Stdnt_BaseInfo"].AcceptChanges();
            }
            catch (System.Exception e)
            {
                // Load errors show a message; the grid keeps whatever source it was last given.
                MessageBox.Show(e.Message, "数据加载发生异常");
            }
        }

        ////单个或批量导入
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Import needs both the registered flag and a non-empty registration code.
                if (SysEnv.IsReg && SysEnv.RegCode != string.Empty)
                {
                    // The dialog is given the grid, the target table name and its key column.
                    DlgImport dlg = new DlgImport(dgvStudent, "Stdnt_BaseInfo", "StudentId");
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Reloading with strRowFilter keeps the current group and search filter
                        // after the import.
                        LoadData(strRowFilter);
                    }
                }
                else
                {
                    MessageBox.Show("抱歉,该功能需要注册才能使用。");
                }
            }
            catch (System.Exception ex)
            {
                // The full exception text, stack trace included, is shown.
                MessageBox.Show(ex.ToString());
            }
        }


        //删除
        private void tBtnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("您确定要删除选定的考生信息吗？", "信息提示",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Builds a comma list of quoted ids for the store; e.g. ids A1 and O'B become
                    // 'A1','O''B' once the trailing comma is trimmed.
                    StringBuilder strIds = new StringBuilder();
                    // Selected rows are deleted when there are any; otherwise only the current row
                    // is.
                    if (dgvStudent.SelectedRows.Count > 0)
                    {
                        //收集需要删除的数据
                        foreach (DataGridViewRow dgr in dgvStudent.SelectedRows)
                        {
                            // Grid row index is used as the view position, which relies on the
                            // grid being bound to dv.
                            strIds.Append("'" + dv[dgr.Index].Row["StudentId"].ToString().Trim().Replace("'", "''") + "',");
                        }

                        //删除表现层数据
                        if (StudentLogic.DelStudentInfo(strIds.ToString().TrimEnd(',')))
                        {
                            // View rows are deleted only after the store reports success; on
                            // failure the grid is left as it was.
                            foreach (DataGridViewRow dgr in dgvStudent.SelectedRows)
                            {
                                dv[dgr.Index].Row.Delete();
                            }
                        }

                    }
                    else
                    {
                        // With no selection and no current row, CurrentRow is null and the
                        // exception ends in the generic failure message.
                        strIds.Append("'" + dv[dgvStudent.CurrentRow.Index].Row["StudentId"].ToString().Trim().Replace("'", "''") + "'");
                        //删除表现层数据
                        if (StudentLogic.DelStudentInfo(strIds.ToString()))
                        {
                            dv[dgvStudent.CurrentRow.Index].Row.Delete();
                        }
                    }
                    // Accepting the deleted rows removes them for good, so a later save or undo
                    // does not see them as pending changes; other rows keep their pending edits.
                    foreach (DataRow deleted in dv.Table.Select("", "", DataViewRowState.Deleted))
                        deleted.AcceptChanges();

                    // Button states are recomputed, so removing the last visible row disables the
                    // row-based buttons.
                    tBtnSave.Enabled = tBtnPrint.Enabled = tBtnOutport.Enabled = bbtnImportPhoto.Enabled = bbtnBatchEdit.Enabled = tBtnDel.Enabled = dv.Count > 0;
                }
            }
            catch
            {
                // Every exception here, from the store or from the grid, shows the same message.
                MessageBox.Show("删除失败！");
            }
        }

        //批量导入照片
        private void tBtnImportPhoto_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog works on the full student table, not the filtered view.
                DlgPhotoImport dlg = new DlgPhotoImport(ds.Tables["Stdnt_BaseInfo"]);
                // After OK the table is reloaded with no row filter.
                if (dlg.ShowDialog() == DialogResult.OK)
                    LoadData("");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        //搜索按钮事件
        private void tBtnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces the whole filter with a substring match on id or name; e.g. text 12
                // gives StudentId like '%12%' or Name like '%12%', with any group condition
                // dropped.
                dv.RowFilter = "StudentId like '%" + cmbSearchKey.Text.Trim().Replace("'", "''") + "%' or Name like '%" + cmbSearchKey.Text.Trim().Replace("'", "''") + "%'";
            }
            catch
            {
            }
        }

        //导出(功能)
        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            // The export dialog reads from the grid, so it sees the columns and rows the grid
            // shows.
            DlgOutport dog = new DlgOutport(dgvStudent, "考生报名册");
            dog.ShowDialog();
        }

        //打印(功能)
        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            // Printing also works from the grid as displayed.
            DataGridViewPrinter.Print_DataGridView(dgvStudent);
        }

        //动态显示行标题
        private void dgvStudent_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The rectangle covers the row header less 4 pixels, so the number sits
                // right-aligned with a small gap before the first cell.
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(e.RowBounds.Location.X,
                    e.RowBounds.Location.Y,
                    dgvStudent.RowHeadersWidth - 4, e.RowBounds.Height);

                // The number is the display position plus one, not a record id; e.g. the first
                // visible row shows 1 whatever its StudentId. Drawing errors are swallowed so
                // painting goes on.
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                    dgvStudent.RowHeadersDefaultCellStyle.Font,
                    rectangle, 
                    dgvStudent.RowHeadersDefaultCellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            }
            catch
            { }
        }

        //导入图片
        private void btnImportPic_Click(object sender, EventArgs e)
        {
            // Only JPG and BMP files are offered.
            openFileDialog1.Filter = "JPG图片|*.jpg|BMP图片|*.bmp";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //更新界面和本地数据
                try
                {
                    Bitmap bmp = new Bitmap(openFileDialog1.FileName);
                    // The picture box shows the resized image, and that resized image is what gets
                    // stored.
                    picPhoto.Image = Func.ResizeImage(bmp);
                    DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                    DataRow dr = drv.Row;
                    MemoryStream ms = new MemoryStream();
                    // The image is saved as BMP bytes, and the same bytes go to the store and to
                    // the row.
                    picPhoto.Image.Save(ms, ImageFormat.Bmp); //将图片保存到stream
                    // The store key comes from student, which the last selection change built from
                    // the current row; if student is null the exception is caught and shown.
                    StudentLogic.UpdatePhoto(ms.ToArray(), student.考号.Trim()); //单个考生的照片转换成数据流更新到数据库表
                    // The state is read before the assignment, since writing the cell turns an
                    // Unchanged row into Modified and the check below needs the earlier state.
                    DataRowState state = dr.RowState;
                    dr["Photo"] = ms.ToArray(); //单个考生的照片转换成数据流更新到数据库表
                    // The photo is already written by UpdatePhoto. Accepting an unchanged row keeps
                    // it from counting as a modified row at the next save; other edits stay pending.
                    if (state == DataRowState.Unchanged)
                        dr.AcceptChanges();
                    // The stream is only closed after ToArray has been taken for both uses.
                    ms.Close(); //关闭清理
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }

        }

        /// <summary>
        /// Each image the camera dialog captures arrives through SendMsg at dlgVideo_SendMsg while
        /// the dialog stays open.
        /// </summary>
        private void btnVideoCatch_Click(object sender, EventArgs e)
        {
            VideoCamera objVideo = new VideoCamera();
            objVideo.SendMsg += new VideoCamera.DelegateOfSendMsg(dlgVideo_SendMsg);
            objVideo.ShowDialog();
        }

        void dlgVideo_SendMsg(byte[] bt)
        {
            try
            {
                // The store is updated first; if it throws, nothing on screen or in the row
                // changes.
                StudentLogic.UpdatePhoto(bt, student.考号);

                MemoryStream stream = new MemoryStream(bt); //显示图像
                picPhoto.Image = Image.FromStream(stream);
                DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                DataRow dr = drv.Row;
                // Same rule as the file import: a row with no other edits is accepted again so the
                // photo alone is not saved a second time.
                DataRowState state = dr.RowState;
                dr["Photo"] = stream.ToArray(); //单个考生的照片转换成数据流更新到数据库表
                if (state == DataRowState.Unchanged)
                    dr.AcceptChanges();

                //跳转到下一个考生
                Application.DoEvents();
                // DoEvents lets the new photo paint, and the one-second pause keeps it on screen
                // before the cursor moves.
                Thread.Sleep(1000);
                // Moves to the next student so photos can be taken in a run. On the last row the
                // exception is caught and the cursor stays put.
                // Mono 的 GetNextRow 按 None 过滤时找不到任何行，按可见行找
                int Index = dgvStudent.Rows.GetNextRow(dgvStudent.CurrentRow.Index, DataGridViewElementStates.Visible);
                // Index - 1 is the row just left when the next visible row directly follows it.
                dgvStudent.Rows[Index - 1].Selected = false;
                dgvStudent.Rows[Index].Selected = true;
                // Column 2 of the next row becomes current, which also moves the BindingContext
                // position the next capture writes to.
                dgvStudent.CurrentCell = dgvStudent[2, Index];
                // Called directly so the student object, property grid and photo follow the new
                // row before the next capture.
                dgvStudent_SelectionChanged(new object(), new System.EventArgs());

            }
            catch
            { }
        }

        //对象与控件数据绑定
        private void dgvStudent_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The object is replaced before the row is read, so if reading fails student is a
                // blank entity rather than the previous row's.
                student = new StudentEntity();
                DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                DataRow dr = drv.Row;
                student.考号 = dr["StudentId"].ToString().Trim();
                student.姓名 = dr["Name"].ToString().Trim();
                student.性别 = dr["Sex"].ToString().Trim();
                // The group comes from the formatted cell, so it holds the group name shown by
                // CellFormatting, not the id; propertyGrid1_PropertyValueChanged converts it back.
                student.组别 = dgvStudent.CurrentRow.Cells["colGroup"].FormattedValue.ToString();
                student.密码 = dr["ExamneeId"].ToString().Trim();
                // A DBNull photo turns into an empty string while a byte array gives its type
                // name, so the length test tells whether a photo is stored.
                if (dr["Photo"].ToString().Length > 0)
                {
                    try
                    {
                        // A photo that cannot be decoded leaves the previous image in the picture
                        // box.
                        byte[] bts = (byte[])dr["Photo"];
                        MemoryStream ms = new MemoryStream(bts);
                        picPhoto.Image = Image.FromStream(ms);                        
                        ms.Close();
                        ms.Dispose();
                    }
                    catch
                    { }
                }
                else
                    picPhoto.Image = null;

                // The property grid edits this object, not the row; its changes reach the row
                // through PropertyValueChanged.
                propertyGrid1.SelectedObject = student;
            }
            catch
            {
            }
        }

        //清除图片
        private void btnDelPic_Click(object sender, System.EventArgs e)
        {
            // Nothing happens before the first selection change has built a student.
            if (student != null)
            {
                if (MessageBox.Show("您确定要清除该考生的照片吗？", "请确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The stored photo is cleared first, keyed by the selected student's id.
                    StudentLogic.ClearPhoto(student.考号);
                   
                    picPhoto.Image = null;
                    //当前行设空(不是单个删除 否则会刷新)
                    DataRowView drv = (DataRowView)this.BindingContext[dv].Current;
                    DataRow dr = drv.Row;
                    // Only this row's cell is cleared, and accepted when it had no other edit. A
                    // reload would reset the filter and lose the position.
                    DataRowState state = dr.RowState;
                    dr["Photo"] = null;
                    if (state == DataRowState.Unchanged)
                        dr.AcceptChanges();
                }
            }
        }

        //搜索框回车=搜索(附)
        private void cmbSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each key press reruns the search with the current box text.
            tBtnSearch_Click(sender, new System.EventArgs());
        }

        //选择组别
        private void cmbSearchKey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected group item the group condition is left out.
                string strGroupId = cmbGroup.ComboBox.SelectedItem != null ?
                    cmbGroup.ComboBox.SelectedValue.ToString().Trim() : "";
                // E.g. group id 3 gives GroupId = '3'.
                strRowFilter = strGroupId == "" ? "" : "GroupId = '" + strGroupId + "'";
               
                // 空文字与提示文字一样不加条件，进入搜索框时不重新过滤
                if (cmbSearchKey.Text != "(考号或姓名)" && cmbSearchKey.Text != "")
                {
                    if (strRowFilter != "")
                        strRowFilter += " and ";
                    // The text condition is wrapped in parentheses so the and applies to both
                    // alternatives; e.g. group 3 and text 12 give GroupId = '3' and (StudentId
                    // like '%12%' or Name like '%12%').
                    strRowFilter += "(StudentId like '%" + cmbSearchKey.Text.Replace("(考号或姓名)", "").Replace("'", "''") + "%'" +
                       " or Name like '%" + cmbSearchKey.Text.Replace("(考号或姓名)", "").Replace("'", "''") + "%')";
                }
                // The filter is assigned only when it changed, so turning the placeholder into
                // empty text on entry leaves the view as it is.
                if (dv != null && dv.RowFilter != strRowFilter)
                    dv.RowFilter = strRowFilter;
                // Mono 的表格重新过滤后进入编辑并取走焦点，键入的文字会写进表格
                cmbSearchKey.Focus();
                // After refocusing, the caret goes to the end so typing goes on after the existing
                // text.
                cmbSearchKey.SelectionStart = cmbSearchKey.Text.Length;
            }
            catch
            {
            }
        }

        //保存
        private void tBtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Zero means nothing was saved, either because there were no changes or because a
                // check already showed its own message.
                int i=SaveStudent();
                if (i > 0)
                {
                    MessageBox.Show("保存成功,共保存 " + i.ToString() + " 条记录。" , "成功");
                }
            }
            catch (Exception ex)
            {
                // Failures from SaveStudent, including a rejected batch, arrive here.
                MessageBox.Show(ex.Message, "操作失败");
            }
        }

        //保存数据
        private int SaveStudent()
        {
            // Clearing the current cell ends the cell edit so the typed text reaches the row
            // before GetChanges reads it.
            dgvStudent.CurrentCell = null;
            // Mono 结束单元格编辑时不提交正在新增的行
            this.BindingContext[dv].EndCurrentEdit();

            // 考号和姓名都为空的新增行（Mono 进入新行时提交的空行）不是考生：从表中去掉，以后在此键入的考生作为新增行保存。
            // 去掉时表格解除绑定，之后重新绑定，否则 Mono 的表格仍显示去掉的行；编辑框中还是空行的文字，从数据重取
            DataRow[] blanks = ds.Tables["Stdnt_BaseInfo"].Select("isnull(StudentId,'')='' and isnull(Name,'')=''", "", DataViewRowState.Added);
            if (blanks.Length > 0)
            {
                dgvStudent.DataSource = null;
                foreach (DataRow blank in blanks)
                    blank.Delete();
                dgvStudent.DataSource = dv;
                dgvStudent.RefreshEdit();
            }

            // Rows.Count counts every row of the table, not only the filtered view; e.g. six rows
            // stop the save and return 0.
            if (!SysEnv.IsReg && SysEnv.RegCode == string.Empty&&ds.Tables["Stdnt_BaseInfo"].Rows.Count>5)
            {
                MessageBox.Show("抱歉,未注册版本最多只能录入5个考生。");
                return 0;
            }

            //建立sql列表
            List<string> lstSqls = new List<string>();
            // 保存用自己的对象：选中考生的对象留给照片的导入与清除
            StudentEntity student = new StudentEntity();
            // GetChanges returns only rows changed since the last AcceptChanges, or null when
            // there are none, in which case 0 is returned.
            DataTable tbl = ds.Tables["Stdnt_BaseInfo"].GetChanges();
            int i = 0;
            if (tbl != null)
            {
                try
                {
                    // Each check stops the whole save at the first bad row, before any statement
                    // is sent.
                    foreach (DataRow row in tbl.Rows)
                    {
                        //判断合法性
                        if (row["StudentId"] == null || row["StudentId"].ToString().Trim() == "")
                        {
                            MessageBox.Show("考号不允许为空。");
                            // getCurrentRowIndex with an empty id finds the first grid row whose
                            // first cell is empty, or falls back to row 0.
                            dgvStudent.CurrentCell = dgvStudent[0, getCurrentRowIndex(row["StudentId"].ToString().Trim())];
                            return 0;
                        }

                        if (row["Name"] == null || row["Name"].ToString().Trim() == "")
                        {
                            MessageBox.Show("姓名不允许为空。");
                            dgvStudent.CurrentCell = dgvStudent[1, getCurrentRowIndex(row["StudentId"].ToString().Trim())];
                            return 0;
                        }

                        // Checks the whole table, filtered-out rows included; the row itself is
                        // one of the matches, so more than one means a duplicate, e.g. two rows
                        // with A1 give 2.
                        if (ds.Tables["Stdnt_BaseInfo"].Select("StudentId = '" + row["StudentId"].ToString().Trim().Replace("'", "''") + "'").Length > 1)
                        {
                            MessageBox.Show(row["StudentId"].ToString().Trim() + " 考号重复。");
                            dgvStudent.CurrentCell = dgvStudent[0, getCurrentRowIndex(row["StudentId"].ToString().Trim())];
                            return 0;
                        }

                        //状态标记
                        if (row.RowState == DataRowState.Added)
                        {
                            //创建数据对象
                            student.考号 = row["StudentId"].ToString().Trim();
                            student.姓名 = row["Name"].ToString().Trim();
                            student.性别 = row["Sex"].ToString();
                            student.组别 = row["GroupId"].ToString();
                            student.密码 = row["ExamneeId"].ToString();

                            //组织sql语句
                            lstSqls.Add(StudentLogic.getInsertSql(student));
                            // i counts the statements built; it becomes the number reported after
                            // a successful commit.
                            i++;
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            // The original id lets the update find the stored record even when the
                            // id itself was edited; e.g. A1 changed to A2 gives getUpdateSql with
                            // A2 and A1.
                            string strOldid = row["StudentId", DataRowVersion.Original].ToString().Trim();
                            //创建数据对象
                            student.考号 = row["StudentId"].ToString().Trim();
                            student.姓名 = row["Name"].ToString().Trim();
                            student.性别 = row["Sex"].ToString();
                            student.组别 = row["GroupId"].ToString();
                            student.密码 = row["ExamneeId"].ToString();

                            //组织sql语句
                            lstSqls.Add(StudentLogic.getUpdateSql(student, strOldid));
                            i++;
                        }
                    }
                    //修改内存数据
                    
                    // 仓库拒绝时整批回滚并返回 -1：不接受修改，报告失败
                    if (StudentLogic.CommitSql(lstSqls.ToArray()) < 0)
                        throw new Exception("保存失败！");
                    
                    // Changes are accepted only after the batch commits, so after a failure they
                    // stay pending and can be corrected and saved again.
                    ds.Tables["Stdnt_BaseInfo"].AcceptChanges();
                }
                catch
                {
                    // 保存失败交给调用者报告，不当作保存成功
                    throw;
                }
            }
            // This counts the insert and update statements that the store took.
            return i;
        }

        //获取当前考生的位置
        private int getCurrentRowIndex(string studentId)
        {
            // Returns the first grid row whose first cell, trimmed, equals the id, or 0 when none
            // matches.
            foreach (DataGridViewRow dr in dgvStudent.Rows)
            {
                if (Convert.ToString(dr.Cells[0].Value).Trim() == studentId)
                    return dr.Index;
            }
            return 0;
        }

        //撤消(功能)
        private void tBtnRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Ending the cell edit first keeps text being typed from being written after the
                // undo.
                dgvStudent.CurrentCell = null;
                // Reverts every pending edit since the last AcceptChanges: added rows are removed
                // and modified rows get their original values back. Deletions and photo changes
                // were already accepted and stay.
                ds.Tables["Stdnt_BaseInfo"].RejectChanges();
                // Assigning the view again makes the grid redraw from the reverted rows.
                dgvStudent.DataSource = dv;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "操作失败");
            }
        }

        //批量编辑
        private void tBtnEdit_Click(object sender, EventArgs e)
        {
            // The dialog gets both the grid and the filtered view.
            DlgBatchUpdate dlg = new DlgBatchUpdate(dgvStudent, dv);
            dlg.ShowDialog();
        }

        //设置分组
        private void btnSetGroup_Click(object sender, EventArgs e)
        {
            // Groups are reread and rebound only after the settings dialog returns OK.
            DlgGroupSet dlg = new DlgGroupSet();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataSet tmpDs = StudentLogic.ReadGroupInfo();
                // BindGroup inserts its blank entries into the newly read table as well.
                BindGroup(tmpDs.Tables[0]);
            }
        }

        //组别搜索
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds the combined group and search filter the same way as
            // cmbSearchKey_TextChanged, starting from the newly selected group.
            string strGroupId = cmbGroup.ComboBox.SelectedItem != null ?
                     cmbGroup.ComboBox.SelectedValue.ToString().Trim() : "";
            strRowFilter = strGroupId == "" ? "" : "GroupId = '" + strGroupId + "'";

            if (cmbSearchKey.Text != "(考号或姓名)")
            {
                if (strRowFilter != "")
                    strRowFilter += " and ";
                strRowFilter += "(StudentId like '%" + cmbSearchKey.Text.Replace("(考号或姓名)", "").Replace("'", "''") + "%'" +
                    " or Name like '%" + cmbSearchKey.Text.Replace("(考号或姓名)", "").Replace("'", "''") + "%')";
            }

            // dv is still null when BindGroup runs during the first load.
            if (dv != null)
                dv.RowFilter = strRowFilter;
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                // Copies all five student fields back to the current row, so one property edit
                // also rewrites the others with their current values.
                dv[dgvStudent.CurrentRow.Index].Row["StudentId"] = student.考号;
                dv[dgvStudent.CurrentRow.Index].Row["Name"] = student.姓名;
                dv[dgvStudent.CurrentRow.Index].Row["Sex"] = student.性别;
                // 属性表中的组别是组名，存为组号
                dv[dgvStudent.CurrentRow.Index].Row["GroupId"] = new DataImport().getGroupIdByName((DataTable)ColGroup.DataSource, student.组别);
                dv[dgvStudent.CurrentRow.Index].Row["ExamneeId"] = student.密码;
            }
            catch
            { }
        }

        //单元格类型转换错误
        private void dgvStudent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        //获得焦点
        private void cmbSearchKey_Enter(object sender, EventArgs e)
        {
            // Clearing the placeholder raises TextChanged, which treats empty text like the
            // placeholder and adds no condition.
            if (cmbSearchKey.Text == "(考号或姓名)")
            {
                cmbSearchKey.Text = "";
            }
        }

        //失去焦点
        private void cmbSearchKey_Leave(object sender, EventArgs e)
        {
            // Empty text on leaving brings the placeholder back, and its TextChanged again adds no
            // condition.
            if (cmbSearchKey.Text == "")
            {
                cmbSearchKey.Text = "(考号或姓名)";
            }
        }

        //拖放
        private void dgvStudent_DragDrop(object sender, DragEventArgs e)
        {
            // Drag import has the same registration rule as the import button.
            if (SysEnv.IsReg && SysEnv.RegCode != string.Empty)
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                DataTable tblExcel = null;
                DataImport import = new DataImport();
                try
                {
                    // Only the first dropped file is read.
                    tblExcel = import.ImportFromExcel(files[0]);
                    // A file is accepted only with both 考号 and 姓名 columns; they and any optional
                    // columns are renamed to the student table's column names.
                    if (tblExcel != null && tblExcel.Columns.Contains("考号") && tblExcel.Columns.Contains("姓名"))
                    {
                        tblExcel.Columns["考号"].ColumnName = "StudentId";
                        tblExcel.Columns["姓名"].ColumnName = "Name";

                        if (tblExcel.Columns.Contains("性别"))
                            tblExcel.Columns["性别"].ColumnName = "Sex";
                        if (tblExcel.Columns.Contains("组别"))
                            tblExcel.Columns["组别"].ColumnName = "GroupId";
                        if (tblExcel.Columns.Contains("登录密码"))
                            tblExcel.Columns["登录密码"].ColumnName = "ExamneeId";

                        foreach (DataRow row in tblExcel.Rows)
                        {
                            // Rows with neither id nor name are dropped; AcceptChanges below makes
                            // the deletions final before the import.
                            if (row["StudentId"].ToString().Trim() == "" && row["Name"].ToString().Trim() == "")
                            {
                                row.Delete();//忽略空记录
                                continue;
                            }

                            // Group names in the file are changed to ids using Stdnt_Group, which
                            // also holds the blank row BindGroup added.
                            if (tblExcel.Columns.Contains("GroupId"))
                                row["GroupId"] = import.getGroupIdByName(ds.Tables["Stdnt_Group"], row["GroupId"].ToString().Trim());
                        }
                        tblExcel.AcceptChanges();
                        import.ExecuteImport(tblExcel);


                        // Reloading with strRowFilter shows the imported rows under the current
                        // filter.
                        LoadData(strRowFilter);
                    }
                    else
                    {
                        MessageBox.Show("抱歉，文件格式不符合要求，无法导入。");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "导入过程中出现异常");
                }
            }
            else
            {
                MessageBox.Show("抱歉，此功能需要注册后才能使用!");
            }
        }

        //拖入
        private void dgvStudent_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are considered, and the copy effect is given only when the first
            // name ends in xls, case-insensitive; e.g. a.XLS is accepted and a.xlsx is not.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (files[0].ToLower().EndsWith("xls"))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        private void dgvStudent_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Also runs when binding adds rows, so a reload with rows turns Save back on.
            tBtnSave.Enabled = true;
        }

    }
}
