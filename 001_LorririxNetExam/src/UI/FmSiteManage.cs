/*
 * Lets the user edit exam sites in a grid bound to the DataView `dv`, built over the Schl_BaseInfo
 * table that `SchoolLogic.ReadZoneTreeData` returns for `SysEnv.ProdID`, and builds a zone tree
 * from that data set's Code_Zone table. The constructor must load the data before building the
 * tree, because the tree reads Code_Zone from `ds`. Selecting a tree node sets `ZoneCode` and the
 * zone filter `RowFilter`, and the search box adds a key filter on top of it. Deletes go to the
 * server at once. Save sends each added or modified row through the one shared `school` entity and
 * then reloads everything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;


namespace Lorririx.NetExam.UI
{
    public partial class FmSiteManage : Form
    {
        DataSet ds = new DataSet();
        DataSet dsGroup = new DataSet();
        /// <summary>
        /// Shared entity that both the selection handler and Save overwrite, field by field, before
        /// it is passed to SchoolLogic.
        /// </summary>
        SchoolEntity school = null;
        /// <summary>
        /// Zone part of the view filter; it is kept so a search key can be ANDed onto it and a
        /// reload can reapply it.
        /// </summary>
        string RowFilter = "";

        public FmSiteManage()
        {
            InitializeComponent();
            // Mono：从不是末行的行直接点新行时表格错乱（多出空行、键入无效或异常退出），先把当前位置移到末行
            dgvSchool.MouseDown += delegate(object s, MouseEventArgs me) { if (dgvSchool.HitTest(me.X, me.Y).RowIndex == dgvSchool.NewRowIndex && dv.Count > 0) BindingContext[dv].Position = dv.Count - 1; };
            school = new SchoolEntity();
            LoadSchoolData("");
            bindSchoolTree();
            ZoneCode = SysEnv.ProdID;
        }

        /// <summary>
        /// Replaces `ds` and `dv` wholesale, so any edits not yet saved are dropped; callers pass
        /// `RowFilter` to keep the current zone selection.
        /// </summary>
        private void LoadSchoolData(string rowfilter)
        {
            // Mono 换数据源时把编辑中的文字写入新数据的同一行，先结束编辑
            dgvSchool.CurrentCell = null;
            ds = SchoolLogic.ReadZoneTreeData(SysEnv.ProdID);
            // The view shows only current rows, so deleted rows drop out of the grid.
            // Mono 的表格在排序的视图中新增行时反复提交空行，因此不排序
            dv = new DataView(ds.Tables["Schl_Baseinfo"], rowfilter, "", DataViewRowState.CurrentRows);
            dgvSchool.AutoGenerateColumns = false;
            dgvSchool.DataSource = dv;
            // Marks every loaded row Unchanged so that GetChanges in Save later returns only what
            // the user edited.
            ds.AcceptChanges();

            // Save is not touched here; it is enabled by RowsAdded and by the delete handler.
            tBtnDel.Enabled = tBtnPrint.Enabled = tBtnOutport.Enabled = dv.Count > 0 ? true : false;
        }
        /// <summary>
        /// Single view shared by the grid, the filters, delete, save (through BindingContext) and
        /// the selection handler, so row indexes in the grid are indexes into this view.
        /// </summary>
        DataView dv;
        /// <summary>
        /// Clears any existing nodes and then adds one root, the Code_Zone row whose DM equals
        /// `SysEnv.ProdID`; if no such row exists, the tree is left empty.
        /// </summary>
        private void bindSchoolTree()
        {
            tvSchool.Nodes.Clear();
            DataRow[] dr = ds.Tables["Code_Zone"].Select("DM='" + SysEnv.ProdID + "'");
            if (dr.Length > 0)
            {
                TreeNode parentnode = new TreeNode();
                parentnode.Tag = dr[0]["DM"].ToString();
                parentnode.Text = dr[0]["MC"].ToString();
                bindChildNode(parentnode);

                tvSchool.Nodes.Add(parentnode);
                tvSchool.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Depth-first recursion: the children of a node are the rows whose SJDM matches the node's
        /// DM, and the recursion stops at a zone with no children.
        /// </summary>
        private void bindChildNode(TreeNode tnParent)
        {
            DataRow[] dr = ds.Tables["Code_Zone"].Select("SJDM = '" + tnParent.Tag.ToString().Trim() + "'");
            foreach (DataRow cld in dr)
            {
                TreeNode childnode = new TreeNode();
                childnode.Tag = cld["DM"].ToString();
                childnode.Text = cld["MC"].ToString().Trim();
                tnParent.Nodes.Add(childnode);
                bindChildNode(childnode);
            }
        }

        private void tBtnImport_Click(object sender, EventArgs e)
        {
            // The dialog receives the grid, the table name and the key column; the data is
            // reloaded only when it returns OK, so imported rows then show under the current zone
            // filter.
            DlgImport d = new DlgImport(this.dgvSchool, "Schl_BaseInfo", "SchoolId");
            if (d.ShowDialog() == DialogResult.OK)
            {
                LoadSchoolData(RowFilter);
            }
        }

        private void tBtnDel_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("您确定要删除选定的考点吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    StringBuilder sb = new StringBuilder();
                    //删除的SQL
                    foreach (DataGridViewRow dr in dgvSchool.SelectedRows)
                    {
                        // Builds a quoted, comma-separated key list with single quotes doubled;
                        // for example, the keys A1 and B'2 give "'A1','B''2'" after the trailing
                        // comma is trimmed.
                        sb.Append("'" + dv[dr.Index].Row["SchoolId"].ToString().Trim().Replace("'", "''") + "',");
                    }
                    //数据删除
                    if (SchoolLogic.DeleteSchool(sb.ToString().TrimEnd(',')))
                    {
                        foreach (DataGridViewRow dr in dgvSchool.SelectedRows)
                        {
                            // Rows are marked deleted locally only after the server delete reports
                            // success; because the view shows only current rows, they drop out of
                            // the grid, and Save skips them.
                            dv[dr.Index].Row.Delete();
                        }
                    }
                    tBtnSave.Enabled = tBtnDel.Enabled = tBtnPrint.Enabled = tBtnOutport.Enabled = dv.Count > 0 ? true : false;
                }
            }
            catch
            {
                MessageBox.Show("删除失败！");
            }
        }

        private void tBtnImportPhoto_Click(object sender, EventArgs e)
        {
            DlgPhotoImport d = new DlgPhotoImport();
            d.ShowDialog();
        }

        private void tBtnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string key = EscapeLikeValue(cmbSearchKey.Text.Trim());
                // With no zone filter and the key 12, the filter becomes "(SchoolId like '%12%' or
                // SchoolName like '%12%')"; an exception from setting the filter is swallowed and
                // the view keeps its previous filter.
                dv.RowFilter = (RowFilter == "" ? "" : "(" + RowFilter + ") and ") + "(SchoolId like '%" + key + "%' or SchoolName like '%" + key + "%')";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes user text literal inside a DataView LIKE pattern: * % [ ] are wrapped in brackets
        /// and a single quote is doubled, so a%b'c becomes a[%]b''c.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            DlgOutport dd = new DlgOutport(this.dgvSchool, "考点信息");
            dd.ShowDialog();
        }

        private void tBtnPrint_Click(object sender, EventArgs e)
        {
            DataGridViewPrinter.Print_DataGridView(dgvSchool);
        }

        /// <summary>
        /// Row index 0 is drawn as 1, right-aligned in the row header and inset 4 pixels; numbers
        /// follow grid position, so a filtered view is numbered again from 1.
        /// </summary>
        private void dgvStudent_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //在行头上画自动行号
            Rectangle rectangle = new System.Drawing.Rectangle(e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgvSchool.RowHeadersWidth - 4,
                e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                dgvSchool.RowHeadersDefaultCellStyle.Font,
                rectangle,
                dgvSchool.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
        
        private void cmbSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            tBtnSearch_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Filters on every keystroke using the same expression as the search button.
        /// </summary>
        private void cmbSearchKey_TextChanged(object sender, EventArgs e)
        {
            string key = EscapeLikeValue(cmbSearchKey.Text.Trim());
            dv.RowFilter = (RowFilter == "" ? "" : "(" + RowFilter + ") and ") + "(SchoolId like '%" + key + "%' or SchoolName like '%" + key + "%')";
            // Mono 的表格重新过滤后进入编辑并取走焦点，键入的文字会写进表格
            cmbSearchKey.Focus();
            cmbSearchKey.SelectionStart = cmbSearchKey.Text.Length;
        }

        private void tBtnSave_Click(object sender, EventArgs e)
        {
            // A zone code ending in 00 is refused; the user must pick a lower zone in the tree
            // first, which also applies right after load if `SysEnv.ProdID` ends in 00.
            if (ZoneCode.EndsWith("00"))
            {
                MessageBox.Show("请在左边行政数上选择考点所属的下级区划。");
                return;
            }
            // The result is a positive count, 0 when nothing was saved (no message is shown), or
            // -1 on failure.
            int result = Save();
            if (result > 0)
            {
                MessageBox.Show("保存成功,共保存 " + result.ToString() + " 条记录。", "成功");
                LoadSchoolData(RowFilter);
            }
            else if (result == -1)
            {
                MessageBox.Show("保存失败");
            }
        }

        /// <summary>
        /// Returns the number of rows passed to SaveSchoolInfo, 0 when the table has no changes, or
        /// -1 if any exception escapes; in that case AcceptChanges is skipped and the table's
        /// pending changes are kept.
        /// </summary>
        int Save()
        {
            //关掉对DataGridView编辑，将DataTable中的新值写入DataTable并赋给数据集  
            this.dgvSchool.CurrentCell = null;
            // Mono 结束单元格编辑时不提交正在新增的行
            this.BindingContext[dv].EndCurrentEdit();
            // GetChanges returns a separate table holding only the added, modified and deleted
            // rows, or null when nothing changed.
            DataTable dt = ds.Tables["Schl_BaseInfo"].GetChanges();
            int rows = 0;
            if (dt != null)
            {
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // 删除的考点已在服务器上删除；没有考点代号的行（如 Mono 进入新行时提交的空行）不保存
                        if (dr.RowState == DataRowState.Deleted || dr["SchoolId"].ToString().Trim() == "")
                            continue;
                        if (dr.RowState == DataRowState.Added)//新增
                        {
                            if (dr["SchoolId"].ToString().Trim() != null && dr["SchoolId"].ToString().Trim() != "")
                            {
                                try
                                {
                                    // An empty ID on the shared entity is what marks this row as
                                    // new for SaveSchoolInfo, unlike the modified branch, which
                                    // passes the row's stored ID.
                                    school.ID = "";
                                    school.SchoolId = dr["SchoolId"].ToString().Trim();
                                    school.SchoolName = dr["SchoolName"].ToString().Trim();
                                    school.Executer = dr["Executer"].ToString();
                                    school.Address = dr["Address"].ToString();
                                    school.Phone = dr["Telephone"].ToString();
                                    school.ZoneCode = ZoneCode;
                                    dr["ZoneCode"] = ZoneCode;
                                }
                                catch
                                {
                                }
                            }
                        }
                        else if (dr.RowState == DataRowState.Modified)
                        {
                            if (dr["SchoolId"].ToString().Trim() != null && dr["SchoolId"].ToString().Trim() != "")
                            {
                                try
                                {
                                    school.ID = dr["ID"].ToString().Trim();
                                    school.SchoolId = dr["SchoolId"].ToString().Trim();
                                    school.SchoolName = dr["SchoolName"].ToString().Trim();
                                    school.Executer = dr["Executer"].ToString();
                                    school.Address = dr["Address"].ToString();
                                    school.Phone = dr["Telephone"].ToString();
                                    // Modified rows are also given the currently selected zone, so
                                    // editing a site while another zone is selected assigns it to
                                    // that zone.
                                    school.ZoneCode = ZoneCode;
                                    dr["ZoneCode"] = ZoneCode;
                                }
                                catch
                                {
                                }
                            }
                        }
                        // This call runs for every added or modified row that has a site code,
                        // using the shared school entity as filled above. A blank row skipped here
                        // keeps its empty ID, so a code typed into it later is inserted.
                        SchoolLogic.SaveSchoolInfo(school);
                        rows++;
                    }
                    // Runs only after every row has been sent, so the original table's pending
                    // state is cleared in one step.
                    ds.Tables["Schl_BaseInfo"].AcceptChanges();
                }
                catch
                {
                    return -1;
                }
            }
            return rows;
        }

        /// <summary>
        /// Having a handler at all stops the grid from showing its default error dialog for bad
        /// cell values.
        /// </summary>
        private void dgvStudent_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void tBtnRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // RejectChanges returns the table to its last AcceptChanges state, removing added
                // rows and undoing edits; the grid is then bound to the view again.
                ds.Tables["Schl_BaseInfo"].RejectChanges();
                this.dgvSchool.DataSource = dv;
            }
            catch
            {
            }
        }

        private void tBtnEdit_Click(object sender, EventArgs e)
        {
            DlgBatchUpdate d = new DlgBatchUpdate(this.dgvSchool, dv);
            d.ShowDialog();
        }

        private void dgvStudent_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono 进入新行编辑时也引发本事件，此时单元格值为空
            if (e.ColumnIndex == 0 && e.RowIndex > -1 && dgvSchool.Rows[e.RowIndex].Cells[0].Value != null)
            {
                string studentno=dgvSchool.Rows[e.RowIndex].Cells[0].Value.ToString();
                // The whole table is searched, not just the filtered view, so codes in other zones
                // also count as duplicates.
                // Mono 提交未改动的单元格时也引发本事件，此时找到的是本行自己
                DataRow[] same = this.dv == null ? new DataRow[0] : this.dv.Table.Select("SchoolId='" + studentno.Replace("'", "''") + "'");
                // The edited row already holds the new value, so two matches mean a duplicate; a
                // single match is a duplicate only when it is another row, or when the edited row
                // is not yet part of the view.
                if (same.Length > 1 || same.Length == 1 && (e.RowIndex >= dv.Count || same[0] != dv[e.RowIndex].Row))
                {
                    MessageBox.Show("考点代号重复!");
                    dgvSchool.Rows[e.RowIndex].Cells[0].Selected = true;
                }
            }
        }
        /// <summary>
        /// Zone written into rows on save; it starts as `SysEnv.ProdID` and follows the selected
        /// tree node.
        /// </summary>
        string ZoneCode;
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node clears both filters; setting the filter here also drops any search key
            // typed earlier.
            if (e.Node.Level == 0)
            {
                ZoneCode = SysEnv.ProdID;
                dv.RowFilter = RowFilter = "";
            }
            else
            {
                ZoneCode = e.Node.Tag.ToString();
                // For a lower-level zone, trailing "00" pairs are stripped so the filter matches every
                // code under it. For example, "420100" becomes the prefix "4201" and "421000" the
                // prefix "4210". Rows with no ZoneCode yet, such as unsaved new rows, stay visible
                // under any zone.
                dv.RowFilter = RowFilter = "ZoneCode is null or ZoneCode like '" + SchoolLogic.ZonePrefix(ZoneCode) + "%'";
            }
        }

        /// <summary>
        /// Copies the current row into the shared entity, and with no row selected only clears its
        /// ID.
        /// </summary>
        private void dgvSchool_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvSchool.SelectedRows.Count > 0)
            {
                int row = dgvSchool.CurrentRow.Index;
                school.ID = dv[row].Row["Id"].ToString();
                school.SchoolId = dv[row].Row["SchoolId"].ToString();
                school.SchoolName = dv[row].Row["SchoolName"].ToString();
                school.Address = dv[row].Row["Address"].ToString();
                school.Phone = dv[row].Row["Telephone"].ToString();
                school.Executer = dv[row].Row["Executer"].ToString();
            }
            else
            {
                school.ID = "";
            }
        }

        private void dgvSchool_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Also fires when binding fills the grid, so loading a non-empty table enables Save
            // and Delete.
            tBtnSave.Enabled = tBtnDel.Enabled = true;
        }

    }

}
