/*
 * A multi-step wizard dialog that reads rows from an Excel, Access, FoxPro or XML file, or from
 * SQL Server or MySQL, lets the user map the source columns onto the columns of a target grid,
 * previews the result and hands it to DataImport for saving into the target table. iStep drives
 * PerformStep. Step 0 picks the source. Step 1 loads tblData through OpenDataFile and builds the
 * tblField mapping. Step 2 checks the mapping in FieldChecked and renames tblData columns in
 * BrowserData. Step 3 checks the rows in CheckData and saves them in DoImport, and step 4 closes
 * the dialog. A step that fails moves iStep back, so the next click retries it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 数据导入向导
    /// </summary>
    public class DlgImport : Form
    {
        #region gloadal var
        // providing import function
        private DataImport dataImport = new DataImport();
        // field
        private DataTable tblField = new DataTable();
        // source data
        private DataTable tblData = new DataTable();
        // target fields
        DataTable tblGroup = null;
        // 目标表名
        private string strTableName;
        // 目标表主键字段
        private string strKeyField;
        // 目标表名称字段（表格 ColName 列的字段：考生为 Name，考点为 SchoolName）
        private string strNameField;

        /// <summary>
        /// One MyListItem per target grid column, with the header text as TextField and
        /// DataPropertyName as ValueField. It feeds the colTargetField drop-down and is the lookup
        /// that OpenDataFile and FieldChecked use to match and translate field names.
        /// </summary>
        ArrayList al = new ArrayList();
        // import step
        private int iStep = 0;


        #endregion

        #region self design code
        /// <summary>
        /// 数据导入向导构造函数
        /// </summary>
        /// <param name="_dgv">目标表的表格（其列供用户选择）</param>
        /// <param name="_strTableName">目标表名称</param>
        /// <param name="_strKeyField">目标表主键字段名称</param>
        public DlgImport(DataGridView _dgv, string _strTableName, string _strKeyField)
        {
            // The designer controls must exist before InitialUI binds colTargetField and
            // dgvSelectedFields, so this call has to come first.
            InitializeComponent();

            // The steps run in order inside one try. If the ColName or ColGroup lookup throws, the
            // fields assigned after it keep their defaults (strNameField null, tblGroup null) and
            // the dialog still opens. getGroupIdByName copes with a null tblGroup by returning the
            // name unchanged.
            try
            {
                // 初始化目标字段表
                InitialUI(_dgv);
                // 目标表名赋值：保存时使用
                strTableName = _strTableName;

                // The key field is the one FieldChecked insists is mapped and CheckData requires
                // to be non-empty in every kept row.
                strKeyField = _strKeyField;
                // CheckData reads each row's name under this property name. It matches a tblData
                // column only after BrowserData has renamed the mapped source columns to their
                // target names.
                strNameField = _dgv.Columns["ColName"].DataPropertyName;

                // 分组信息
                tblGroup = (DataTable)((DataGridViewComboBoxColumn)_dgv.Columns["ColGroup"]).DataSource;
            }
            catch
            { }
        }

        /// <summary>
        /// 初始化字段列表
        /// </summary>
        /// <param name="dgv"></param>
        private void InitialUI(DataGridView dgv)
        {
            // Every column of the target grid becomes a choice, including any column with an empty
            // DataPropertyName. Header text and property name are both trimmed, because
            // OpenDataFile compares them with trimmed source names.
            foreach (DataGridViewColumn dc in dgv.Columns)
            {
                MyListItem mli = new MyListItem();
                mli.TextField = dc.HeaderText.Trim();
                mli.ValueField = dc.DataPropertyName.Trim();
                al.Add(mli);
            }

            // DisplayMember and ValueMember are set before DataSource, so the cells store
            // ValueField and show TextField.
            colTargetField.DisplayMember = "TextField";
            colTargetField.ValueMember = "ValueField";
            colTargetField.DataSource = al;

            // These columns take the default string type. The check box therefore writes the
            // TrueValue/FalseValue strings "1"/"0", and the Select filters in FieldChecked compare
            // against '1'.
            tblField.Columns.AddRange(new DataColumn[] { 
                new DataColumn("Selected"), 
                new DataColumn("SourceField"), 
                new DataColumn("TargetField") });

            // Binding here means the rows OpenDataFile later adds to tblField appear as grid rows,
            // and edits in the grid flow back into tblField.
            dgvSelectedFields.DataSource = tblField;

            // Moving from the initial -1 to 0 raises cmbFileType_SelectedIndexChanged, which sets
            // the Excel filter on dlgOpen before the first Browse.
            cmbFileType.SelectedIndex = 0;
        }

        /// <summary>
        /// 按钮方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 浏览打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // The chosen extension decides how txtTableName is filled. Only all-lower or all-upper
            // extensions match a branch. For a mixed-case name such as .Xls, the table list keeps
            // whatever it held before.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = dlgOpen.FileName;

                if (txtFilePath.Text.EndsWith("xls") || txtFilePath.Text.EndsWith("XLS"))
                {
                    // The table list uses a DropDownList style, so binding a non-empty list
                    // selects its first entry and gives txtTableName.Text a value.
                    txtTableName.DataSource = dataImport.GetExcelTables(txtFilePath.Text.Trim());
                }
                else if (txtFilePath.Text.EndsWith("mdb") || txtFilePath.Text.EndsWith("MDB"))
                {
                    txtTableName.DataSource = dataImport.GetAccessTables(txtFilePath.Text.Trim());
                }
                else if (txtFilePath.Text.EndsWith("dbf") || txtFilePath.Text.EndsWith("DBF"))
                {
                    // A FoxPro table is the file itself, so the path doubles as the table name.
                    // 表名框是下拉列表，名字放进列表才选得上
                    txtTableName.DataSource = new string[] { txtFilePath.Text.Trim() };
                }
                else if (txtFilePath.Text.EndsWith("xml") || txtFilePath.Text.EndsWith("XML"))
                {
                    txtTableName.DataSource = dataImport.GetXMLTables(txtFilePath.Text.Trim());
                }

                // Setting txtFilePath.Text above fired TextChanged before the table list was
                // filled. Running the check again now lets Next be enabled once both the path and
                // a table name exist.
                txtFilePath_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// 下一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Perform operationn for step
            iStep++;
            // PerformStep sees the incremented value. Each failure branch there decrements it
            // again, so iStep always matches the panel on screen.
            PerformStep();
        }

        /// <summary>
        /// 上一个
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Perform operationn for step
            iStep--;
            // 如果是标准文件，跳过字段对应
            if (rdbStandard.Checked && iStep == 1)
                iStep--;

            // 小心出界
            if (iStep < 0)
                iStep = 0;

            // Perform operationn for step
            PerformStep();
        }

        /// <summary>
        /// 步骤处理
        /// </summary>
        private void PerformStep()
        {
            // iStep runs from 0 to 4: choose source, map fields, preview, import, close. The Prev
            // and Next handlers keep it inside that range before calling here.
            switch (iStep)
            {
                case 0:
                    // Step 0 shows only the source panel and enables Next under the same rule as
                    // txtFilePath_TextChanged.
                    btnNext.Text = "下一步";
                    pnlStep1.Visible = true;
                    pnlStep2.Visible = pnlStep3.Visible = false;

                    // check
                    if (txtFilePath.Text.Trim() == "" || txtTableName.Text == "")
                        btnNext.Enabled = false;
                    else
                        btnNext.Enabled = true;
                    break;
                case 1:
                    btnNext.Text = "下一步";
                    // From here on Prev is available. btnPrev_Click skips back over step 1 in
                    // standard mode.
                    btnPrev.Enabled = true;

                    try
                    {
                        // 得到字段集合tblField
                        OpenDataFile();

                        // In standard format there is no mapping panel. iStep is advanced to 2 so
                        // it names the preview step, and case 2 runs immediately with the
                        // auto-matched mapping.
                        if (rdbStandard.Checked)
                        {
                            iStep++;
                            goto case 2;
                        }
                        else
                        {
                            pnlStep2.Visible = true;
                            pnlStep1.Visible = pnlStep3.Visible = false;
                        }
                    }
                    catch (Exception ee)
                    {
                        // Undo the increment so the source panel stays current and the next click
                        // reloads the source.
                        iStep--;
                        MessageBox.Show(ee.Message, "文件打开失败");
                    }
                    break;
                case 2:
                    // Perform operationn for step-2
                    // 检查列对应
                    if (FieldChecked())
                    {
                        // BrowserData renames tblData columns. A throw part-way leaves some
                        // columns renamed, but returning to step 1 reloads tblData through
                        // OpenDataFile.
                        try
                        {
                            // 填充数据显示表dgvData
                            BrowserData();

                            pnlStep3.Visible = true;
                            pnlStep1.Visible = pnlStep2.Visible = false;

                            btnPrev.Enabled = true;
                            btnNext.Text = "完成";
                        }
                        catch (Exception ee)
                        {
                            iStep--;
                            MessageBox.Show(ee.Message, "文件打开失败");
                        }
                    }
                    else
                    {
                        // FieldChecked has already shown its message. In custom mode the mapping
                        // panel stays visible. In standard mode the source panel is still shown,
                        // and the next click goes straight back to case 2 without reloading the
                        // file.
                        iStep--;
                    }

                    break;
                case 3:
                    // While the import runs, Cancel is hidden and both navigation buttons are
                    // locked. Whatever the outcome, the buttons are re-enabled before the step
                    // ends.
                    btnCancel.Visible = false;
                    btnPrev.Enabled = false;
                    btnNext.Enabled = false;
                    lblImportMsg.Text = "正在导入...";

                    // Perform operationn for step-3
                    if (CheckData())
                        try
                        {
                            // CheckData has already marked empty rows for deletion. DoImport
                            // commits those deletions before counting and saving.
                            DoImport();
                            // end
                            MessageBox.Show("导入成功。");
                            btnNext.Text = "关闭";
                            lblImportMsg.Text = "导入完毕";
                            // On a form shown with ShowDialog, setting DialogResult hides it, and
                            // the caller can read OK as success.
                            DialogResult = DialogResult.OK;
                        }
                        catch (Exception ee)
                        {
                            // Back to step 2, so clicking 完成 again repeats the row checks and the
                            // import.
                            iStep--;
                            MessageBox.Show(ee.Message, "导入失败");
                        }
                    else
                    {
                        // A row failed validation. CheckData has already reported which one and
                        // scrolled the preview to it.
                        iStep--;
                        lblImportMsg.Text = "请点击[完成]按钮开始导入";
                    }

                    // After a success iStep stays at 3, so the next click (now labelled 关闭)
                    // reaches case 4.
                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                    break;
                case 4:
                    Close();
                    break;
            }
        }


        /// <summary>
        /// 打开数据源文件
        /// </summary>
        private void OpenDataFile()
        {
            if (!rdbStandard.Checked)// 自定义格式
            {
                // The cases follow the order of cmbFileType's items. For SQL Server and MySQL,
                // txtFilePath holds a connection string built by the panel handlers, and the table
                // name comes from cmbSqlTable or txtMySqlTable.
                switch (cmbFileType.SelectedIndex)
                {
                    case 0:
                        tblData = dataImport.ImportFromExcel(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 1:
                        tblData = dataImport.ImportFromAccess(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 2:
                        tblData = dataImport.ImportFromFoxpro(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                        break;
                    case 3:
                        tblData = dataImport.ImportFromSqlServer(txtFilePath.Text.Trim(), cmbSqlTable.Text.Trim());
                        break;
                    case 4:
                        tblData = dataImport.ImportFromMySql(txtFilePath.Text.Trim(), txtMySqlTable.Text.Trim());
                        break;
                    case 5:
                        tblData = dataImport.ImportFromXml(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
                      break;
                }
            }
            else// 标准格式
            {
                // Standard format always means an Excel workbook, whatever file type the combo
                // shows, because the combo is disabled and reset to 0 in that mode.
                tblData = dataImport.ImportFromExcel(txtFilePath.Text.Trim(), txtTableName.Text.Trim());
            }

            // 初始化字段列表
            tblField.Clear();
            // Each source column becomes one mapping row, with its target defaulting to the
            // source's own name. Selected is left empty, so the column starts unticked unless the
            // auto-match below ticks it.
            foreach (DataColumn dc in tblData.Columns)
            {
                DataRow dr = tblField.NewRow();
                dr["SourceField"] = dc.ColumnName;// 源表字段
                dr["TargetField"] = dc.ColumnName;//目标表字段（默认与源表相同）
                tblField.Rows.Add(dr);
            }
            // Committing leaves later grid edits as the only changes on these rows.
            tblField.AcceptChanges();

            // 字段对应：自动对应相同名称的字段
            foreach (DataGridViewRow dgvr in dgvSelectedFields.Rows)
            {
                // The first target item whose header text or property name equals the trimmed
                // source name wins. For example, a source column whose name equals a grid header
                // resolves to that grid column's DataPropertyName. Unmatched rows keep their own
                // name as target and stay unticked.
                for (int i = 0; i < al.Count; i++)
                {
                    MyListItem mli = al[i] as MyListItem;

                    if (dgvr.Cells["colSourceField"].Value.ToString().Trim() == mli.TextField ||
                        dgvr.Cells["colSourceField"].Value.ToString().Trim() == mli.ValueField)
                    {
                        dgvr.Cells["colTargetField"].Value = mli.ValueField;
                        dgvr.Cells["colCheck"].Value = "1";
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 检查列是否选择
        /// </summary>
        /// <returns></returns>
        private bool FieldChecked()
        {
            // Commits the pending grid edits before the values are read and rewritten below.
            tblField.AcceptChanges();
            // Mono 的 DataGridViewComboBoxCell 把下拉中选定的显示文字存为值，手工勾选的 DataGridViewCheckBoxCell 存为“True”，换回字段名和“1”
            foreach (DataRow dr in tblField.Rows)
            {
                // Rows never ticked keep an empty Selected value and count as unselected in the
                // filters below.
                if (dr["Selected"].ToString() == "True") dr["Selected"] = "1";
                foreach (MyListItem mli in al)
                    if (dr["TargetField"].ToString() == mli.TextField) dr["TargetField"] = mli.ValueField;
            }

            // 检查【准考证号】对应
            DataRow[] drs = tblField.Select("TargetField='" + strKeyField + "'");
            // The first row mapped to the key field is ticked by force. The key column is always
            // imported, even when the user left its box empty.
            if (drs.Length > 0)
            {
                // DataTable column lookup ignores case when there is no exact match, so "selected"
                // resolves to the Selected column.
                drs[0]["selected"] = "1";
            }
            else
            {
                MessageBox.Show("必须指定【考号】字段。");
                return false;
            }

            // A target may be chosen by at most one ticked row. For example, two ticked source
            // columns both mapped to Name make Select return 2, and the step stops. Ticking
            // another column onto the key field trips this too, because the key row is always
            // ticked.
            foreach (DataGridViewRow dgvr in dgvSelectedFields.Rows)
            {
                if (dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim() != "")
                {
                    if (tblField.Select("Selected='1' and TargetField='" + dgvr.Cells["colTargetField"].Value.ToString().Trim() + "'").Length > 1)
                    {
                        MessageBox.Show("字段【" + dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim() + "】重复！");
                        return false;
                    }
                }
                else
                {
                    // Rows whose target shows no text are unticked, so BrowserData neither renames
                    // nor displays them.
                    dgvr.Cells["colCheck"].Value = "";
                }
            }

            return true;
        }


        /// <summary>
        /// 检查数据（数据源）
        /// </summary>
        private bool CheckData()
        {
            // iCount is the 1-based number of the row being checked, counting only rows kept so
            // far. It is used both in the message and as the preview row to scroll to.
            int iCount = 0;
            // BrowserData committed all rows, so Delete only marks a row as Deleted and leaves it
            // in the collection. The loop can go on, and DoImport's AcceptChanges removes the
            // marked rows.
            foreach (DataRow dr in tblData.Rows)
            {
                iCount++;
                // 没有对应姓名列时按姓名为空处理
                string name = tblData.Columns.Contains(strNameField) ? dr[strNameField].ToString().Trim() : "";
                // 最后一个空记录--flase
                if (dr[strKeyField].ToString().Trim() == "" && name == "")
                {
                    // A row with both the key and the name empty is treated as padding and
                    // dropped. The count steps back so the numbering matches the preview, whose
                    // default view hides deleted rows. For example, with a blank first row and a
                    // second row lacking a name, the message says 记录1 and scrolls to grid row 0.
                    dr.Delete();
                    iCount--;
                    continue;
                }
                else if (dr[strKeyField].ToString().Trim() == "" || name == "")
                {
                    // A row with only one of the two values filled stops the check. Rows before it
                    // keep any GroupId already translated, and getGroupIdByName returns unmatched
                    // values unchanged, so a retry passes most ids through as they are.
                    MessageBox.Show("记录" + iCount.ToString() + "：考号或姓名 不允许为空。");
                    dgvData.FirstDisplayedScrollingRowIndex = iCount - 1;
                    return false;
                }

                // GroupId arrives as a group name and is replaced by its id from tblGroup before
                // the import.
                if (tblData.Columns.Contains("GroupId"))
                    dr["GroupId"] = getGroupIdByName(dr["GroupId"].ToString().Trim());
            }

            return true;
        }


        /// <summary>
        /// 求值数据显示表
        /// </summary>
        private void BrowserData()
        {
            // 清除列
            dgvData.Columns.Clear();

            // Only the mapped columns added below are shown. Unticked source columns stay in
            // tblData under their source names but get no grid column.
            dgvData.AutoGenerateColumns = false;

            // title
            DataGridViewImageColumn ix = new DataGridViewImageColumn();
            // A narrow frozen, unsortable leading column showing image index 2 of imageList1 in
            // every row.
            ix.Width = 30;
            ix.Image = imageList1.Images[2];
            ix.SortMode = DataGridViewColumnSortMode.NotSortable;
            ix.Frozen = true;
            dgvData.Columns.Add(ix);

            // 添加列
            foreach (DataGridViewRow dgvr in dgvSelectedFields.Rows)
            {
                // Renaming the tblData column to the target's property name is what lets the
                // import see target field names. The grid column below binds to that new name.
                if (dgvr.Cells["colCheck"].Value.ToString().Trim() == "1" && dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim() != "")
                {
                    // Data
                    tblData.Columns[dgvr.Cells["colSourceField"].Value.ToString().Trim()].ColumnName
                        = dgvr.Cells["colTargetField"].Value.ToString().Trim();

                    // DataShow
                    DataGridViewTextBoxColumn tbc = new DataGridViewTextBoxColumn();
                    // The header shows the target's display text, while DataPropertyName and Name
                    // use its field name.
                    tbc.HeaderText = dgvr.Cells["colTargetField"].FormattedValue.ToString().Trim();
                    tbc.DataPropertyName = dgvr.Cells["colTargetField"].Value.ToString().Trim();
                    tbc.Name = dgvr.Cells["colTargetField"].Value.ToString().Trim();
                    tbc.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgvData.Columns.Add(tbc);
                }
            }

            // Leaves every row Unchanged, so CheckData's Delete marks rows instead of removing
            // them outright.
            tblData.AcceptChanges();
            dgvData.DataSource = tblData;

            // The count includes any empty rows that CheckData later drops.
            lblCount.Text = "共[" + tblData.Rows.Count.ToString() + "]条记录";
        }

        /// <summary>
        /// 执行数据导入
        /// </summary>
        private void DoImport()
        {
            // Removes the rows CheckData marked as deleted, so iCount counts only the rows that
            // will be saved.
            tblData.AcceptChanges();
            int iCount = tblData.Rows.Count;
            // 如果没注册，控制数据条数

            if (!SysEnv.IsReg && dataImport.getStudentCount() + iCount > 5)
            {
                // 由 PerformStep 报告“导入失败”，不再接着报告导入成功
                throw new Exception("对不起，试用版最多只能录入5个考生。");
            }
            else
            {
                // The whole table, with its renamed columns, goes to the target table named in the
                // constructor.
                dataImport.ExecuteImport(tblData, strTableName);
            }
        }
        #endregion

        #region not code(auto make)


        /// <summary>
        /// 字段对应表的数据错误（忽略）
        /// </summary>
        private void dgvSelectedFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// 数据源格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbStandard_CheckedChanged(object sender, EventArgs e)
        {
            // Both format radio buttons use this handler. Forcing Excel and step 0 runs
            // cmbFileType_SelectedIndexChanged when the index changes, and the file type can be
            // chosen only in custom format.
            cmbFileType.SelectedIndex = 0;
            iStep = 0;
            // After the switch the two buttons are in opposite states, so running this handler
            // twice, once per button, gives the same result.
            cmbFileType.Enabled = rdbSelfDefine.Checked;
        }

        /// <summary>
        /// 数据源类型改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the path raises txtFilePath_TextChanged, which disables Next until a new
            // source is chosen.
            txtFilePath.Clear();
            // Both connection panels sit at the same spot over the file and table fields. Hiding
            // both first means at most one is visible.
            pnlSourceSqlServer.Visible = pnlMySql.Visible = false;

            switch (cmbFileType.SelectedIndex)
            {
                case 0:
                    // Each file type gets its own OpenFileDialog filter. The SQL Server and MySQL
                    // cases leave the previous filter, since their panels cover the Browse button.
                    dlgOpen.Filter = "Excel电子表格(*.xls)|*.xls";
                    break;
                case 1:
                    dlgOpen.Filter = "Aeccess数据库(*.mdb)|*.mdb";
                    break;
                case 2:
                    dlgOpen.Filter = "Foxpro文件(*.dbf)|*.dbf";
                    break;
                case 3:
                    // The SQL Server panel builds its own connection string into txtFilePath once
                    // a database is chosen.
                    pnlSourceSqlServer.Visible = true;
                    break;
                case 4:
                    pnlMySql.Visible = true;
                    // 面板最后加入，位于文件名框之后，显示时提到最前
                    pnlMySql.BringToFront();
                    break;
                case 5:
                    dlgOpen.Filter = "XML文件(*.xml)|*.xml";
                    break;
            }
        }

        /// <summary>
        /// 文件变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {
            // Next needs both a source and a table name. For SQL Server, txtTableName is never
            // filled, so cmbSqlTable_SelectedIndexChanged re-enables Next.
            if (txtFilePath.Text.Trim() == "" || txtTableName.Text == "")
                btnNext.Enabled = false;
            else
                btnNext.Enabled = true;
        }

        /// <summary>
        /// 显示错误行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFailureOnly_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps the hidden progress bar by one. ProgressBar throws when Value would pass Maximum
        /// (100 by default).
        /// </summary>
        private void PerformProgress()
        {
            progressBar1.Value += 1;
        }

        /// <summary>
        /// Same single step as PerformProgress.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            progressBar1.Value += 1;
        }

        /// <summary>
        /// SQL Server选择验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbSqlModeWindows_CheckedChanged(object sender, EventArgs e)
        {
            // Both authentication radio buttons use this handler. The user and password boxes are
            // editable only with SQL Server authentication.
            txtSqlUserId.Enabled = txtSqlPwd.Enabled = rdbSqlModeServer.Checked;
        }

        /// <summary>
        /// 得到数据库信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSqlDataBase_DropDown(object sender, EventArgs e)
        {
            // The database list is fetched only while the combo is empty, so later drop-downs
            // reuse the first result.
            if (cmbSqlDataBase.Items.Count == 0)
            {
                // With Windows authentication the user id is passed as empty, while the password
                // text is passed either way.
                DataTable tbl = dataImport.GetSqlDataBases(txtServer.Text.Trim(), rdbSqlModeServer.Checked ? txtSqlUserId.Text.Trim() : "", txtSqlPwd.Text.Trim());

                // The handler treats a null result as a failed connection and reports it.
                if (tbl != null)
                {
                    // DisplayMember "name" must match a column of the table that GetSqlDataBases
                    // returns.
                    cmbSqlDataBase.DisplayMember = "name";
                    cmbSqlDataBase.DataSource = tbl;
                }
                else
                { 
                    MessageBox.Show("无法连接sql server 数据库！");
                }
            }
        }

        /// <summary>
        /// 得到数据表信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSqlDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs after the list is bound and on every later pick. The table list is fetched with
            // the same credentials rule as the database list.
            if (cmbSqlDataBase.SelectedIndex >= 0)
            {
                DataTable tbl = dataImport.GetSqlTables(txtServer.Text.Trim(), rdbSqlModeServer.Checked ? txtSqlUserId.Text.Trim() : "", txtSqlPwd.Text.Trim(), cmbSqlDataBase.Text);

                if (tbl != null)
                {
                    // This connection string is what OpenDataFile passes as the "path" for SQL
                    // Server. It is set before the table list, because its TextChanged disables
                    // btnNext and choosing a table is what enables it again.
                    txtFilePath.Text = DataImport.SqlConnString(txtServer.Text.Trim(), rdbSqlModeServer.Checked ? txtSqlUserId.Text.Trim() : "", txtSqlPwd.Text.Trim(), cmbSqlDataBase.Text);

                    // Binding the table list selects its first entry, which raises
                    // cmbSqlTable_SelectedIndexChanged and enables Next.
                    cmbSqlTable.DisplayMember = "name";
                    cmbSqlTable.DataSource = tbl;
                }
                else
                { 
                    MessageBox.Show("无法连接sql server 数据库！");
                }
            }
        }

        /// <summary>
        /// 得到数据表改变时,并设置连接字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSqlTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Next follows whether a SQL Server table is selected.
            if (cmbSqlTable.SelectedIndex >= 0)
            {
                btnNext.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// 信息设定之后连接字符串
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMySqlServer_TextChanged(object sender, EventArgs e)
        {
            // All five MySQL boxes share this handler, and the connection is built only when every
            // box, including the password, is non-empty.
            if (txtMySqlServer.Text.Trim() != "" && txtMySqlDb.Text.Trim() != ""
                && txtMySqlUid.Text.Trim() != "" && txtMySqlPwd.Text.Trim() != "" && txtMySqlTable.Text.Trim() != "")
            {
                // The one-item table list is set before the path. When TextChanged fires on
                // txtFilePath, txtTableName already has text and Next is enabled.
                txtTableName.DataSource = new string[] { txtMySqlTable.Text };
                // For example, server s, database d and user root produce "DRIVER={MySQL ODBC 3.51
                // Driver};SERVER = s;DATABASE = d;UID = root;PASSWORD= " followed by the password
                // and ";OPTION=3". OpenDataFile passes this string as the path.
                txtFilePath.Text = "DRIVER={MySQL ODBC 3.51 Driver};SERVER = " + txtMySqlServer.Text.Trim()
                    + ";DATABASE = " + txtMySqlDb.Text.Trim() + ";UID = " + txtMySqlUid.Text.Trim()
                    + ";PASSWORD= " + txtMySqlPwd.Text.Trim() + ";" + "OPTION=3";
            }
            else
            {
                // Emptying the path disables Next. txtTableName keeps its last one-item list.
                txtFilePath.Text = "";
            }
        }


        /// <summary>
        /// 根据组名称得到ID(main=>classid)
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private string getGroupIdByName(string groupName)
        {
            // With no group table every value passes through unchanged.
            if (tblGroup != null)
            {
                // Single quotes are doubled for the filter syntax. For example, A'B becomes
                // GroupName = 'A''B'.
                DataRow[] drs = tblGroup.Select("GroupName = '" + groupName.Replace("'", "''") + "'");
                // When several groups share a name, the first one's id is used.
                if (drs.Length > 0)
                    return drs[0]["GroupId"].ToString().Trim();
            }

            // An unknown name is returned as given. An id that is already translated therefore
            // survives a second pass unless it equals some group's name.
            return groupName;
        }
        #endregion

        #region auto creat form code
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container (error provider and image list) is disposed here.
            // base.Dispose handles the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImport));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.dgvSelectedFields = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSourceField = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTargetField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnlSourceSqlServer = new System.Windows.Forms.Panel();
            this.cmbSqlTable = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbSqlDataBase = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSqlPwd = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSqlUserId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rdbSqlModeServer = new System.Windows.Forms.RadioButton();
            this.rdbSqlModeWindows = new System.Windows.Forms.RadioButton();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlMySql = new System.Windows.Forms.Panel();
            this.txtMySqlTable = new System.Windows.Forms.TextBox();
            this.txtMySqlDb = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMySqlPwd = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtMySqlUid = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtMySqlServer = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtTableName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbSelfDefine = new System.Windows.Forms.RadioButton();
            this.rdbStandard = new System.Windows.Forms.RadioButton();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.pnlStep3 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblImportMsg = new System.Windows.Forms.Label();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlNotice = new System.Windows.Forms.Panel();
            this.lblNotice = new System.Windows.Forms.Label();
            this.pnlStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).BeginInit();
            this.pnlStep1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlSourceSqlServer.SuspendLayout();
            this.pnlMySql.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pnlNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(22, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(293, 332);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 3;
            this.btnPrev.Text = "上一步";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(386, 332);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // pnlStep2
            // 
            this.pnlStep2.Controls.Add(this.dgvSelectedFields);
            this.pnlStep2.Controls.Add(this.label2);
            this.pnlStep2.Location = new System.Drawing.Point(3, 42);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(467, 273);
            this.pnlStep2.TabIndex = 5;
            // 
            // dgvSelectedFields
            // 
            this.dgvSelectedFields.AllowUserToAddRows = false;
            this.dgvSelectedFields.AllowUserToDeleteRows = false;
            this.dgvSelectedFields.BackgroundColor = System.Drawing.Color.White;
            this.dgvSelectedFields.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSelectedFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSelectedFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colSourceField,
            this.colTargetField});
            this.dgvSelectedFields.Location = new System.Drawing.Point(19, 25);
            this.dgvSelectedFields.Name = "dgvSelectedFields";
            this.dgvSelectedFields.RowHeadersVisible = false;
            this.dgvSelectedFields.RowTemplate.Height = 23;
            this.dgvSelectedFields.Size = new System.Drawing.Size(429, 245);
            this.dgvSelectedFields.TabIndex = 11;
            this.dgvSelectedFields.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvSelectedFields_DataError);
            // 
            // colCheck
            // 
            this.colCheck.DataPropertyName = "Selected";
            this.colCheck.FalseValue = "0";
            this.colCheck.HeaderText = "是否导入";
            this.colCheck.Name = "colCheck";
            this.colCheck.TrueValue = "1";
            this.colCheck.Width = 60;
            // 
            // colSourceField
            // 
            this.colSourceField.DataPropertyName = "SourceField";
            this.colSourceField.HeaderText = "源表字段";
            this.colSourceField.Name = "colSourceField";
            this.colSourceField.ReadOnly = true;
            this.colSourceField.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSourceField.Width = 120;
            // 
            // colTargetField
            // 
            this.colTargetField.DataPropertyName = "TargetField";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LemonChiffon;
            this.colTargetField.DefaultCellStyle = dataGridViewCellStyle2;
            this.colTargetField.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colTargetField.HeaderText = "对应含义";
            this.colTargetField.Name = "colTargetField";
            this.colTargetField.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTargetField.Width = 180;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "请对应源表中字段的含义：";
            // 
            // pnlStep1
            // 
            this.pnlStep1.Controls.Add(this.groupBox3);
            this.pnlStep1.Controls.Add(this.groupBox2);
            this.pnlStep1.Location = new System.Drawing.Point(3, 42);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(467, 273);
            this.pnlStep1.TabIndex = 7;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pnlSourceSqlServer);
            this.groupBox3.Controls.Add(this.txtTableName);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmbFileType);
            this.groupBox3.Controls.Add(this.txtFilePath);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.btnBrowser);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.pnlMySql);
            this.groupBox3.Location = new System.Drawing.Point(29, 94);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(408, 165);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "选择数据源";
            // 
            // pnlSourceSqlServer
            // 
            this.pnlSourceSqlServer.Controls.Add(this.cmbSqlTable);
            this.pnlSourceSqlServer.Controls.Add(this.label13);
            this.pnlSourceSqlServer.Controls.Add(this.cmbSqlDataBase);
            this.pnlSourceSqlServer.Controls.Add(this.label12);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlPwd);
            this.pnlSourceSqlServer.Controls.Add(this.label9);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlUserId);
            this.pnlSourceSqlServer.Controls.Add(this.label5);
            this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeServer);
            this.pnlSourceSqlServer.Controls.Add(this.rdbSqlModeWindows);
            this.pnlSourceSqlServer.Controls.Add(this.txtServer);
            this.pnlSourceSqlServer.Controls.Add(this.label1);
            this.pnlSourceSqlServer.Location = new System.Drawing.Point(18, 39);
            this.pnlSourceSqlServer.Name = "pnlSourceSqlServer";
            this.pnlSourceSqlServer.Size = new System.Drawing.Size(384, 119);
            this.pnlSourceSqlServer.TabIndex = 23;
            this.pnlSourceSqlServer.Visible = false;
            // 
            // cmbSqlTable
            // 
            this.cmbSqlTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSqlTable.FormattingEnabled = true;
            this.cmbSqlTable.Location = new System.Drawing.Point(245, 90);
            this.cmbSqlTable.Name = "cmbSqlTable";
            this.cmbSqlTable.Size = new System.Drawing.Size(127, 20);
            this.cmbSqlTable.TabIndex = 11;
            this.cmbSqlTable.SelectedIndexChanged += new System.EventHandler(this.cmbSqlTable_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(196, 93);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 10;
            this.label13.Text = "数据表：";
            // 
            // cmbSqlDataBase
            // 
            this.cmbSqlDataBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSqlDataBase.FormattingEnabled = true;
            this.cmbSqlDataBase.Location = new System.Drawing.Point(58, 90);
            this.cmbSqlDataBase.Name = "cmbSqlDataBase";
            this.cmbSqlDataBase.Size = new System.Drawing.Size(127, 20);
            this.cmbSqlDataBase.TabIndex = 9;
            this.cmbSqlDataBase.DropDown += new System.EventHandler(this.cmbSqlDataBase_DropDown);
            this.cmbSqlDataBase.SelectedIndexChanged += new System.EventHandler(this.cmbSqlDataBase_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "数据库：";
            // 
            // txtSqlPwd
            // 
            this.txtSqlPwd.Enabled = false;
            this.txtSqlPwd.Location = new System.Drawing.Point(245, 63);
            this.txtSqlPwd.Name = "txtSqlPwd";
            this.txtSqlPwd.Size = new System.Drawing.Size(127, 21);
            this.txtSqlPwd.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(208, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 6;
            this.label9.Text = "密码：";
            // 
            // txtSqlUserId
            // 
            this.txtSqlUserId.Enabled = false;
            this.txtSqlUserId.Location = new System.Drawing.Point(58, 63);
            this.txtSqlUserId.Name = "txtSqlUserId";
            this.txtSqlUserId.Size = new System.Drawing.Size(125, 21);
            this.txtSqlUserId.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "用户名：";
            // 
            // rdbSqlModeServer
            // 
            this.rdbSqlModeServer.AutoSize = true;
            this.rdbSqlModeServer.Location = new System.Drawing.Point(208, 37);
            this.rdbSqlModeServer.Name = "rdbSqlModeServer";
            this.rdbSqlModeServer.Size = new System.Drawing.Size(173, 16);
            this.rdbSqlModeServer.TabIndex = 3;
            this.rdbSqlModeServer.TabStop = true;
            this.rdbSqlModeServer.Text = "使用Sql Server身份验证(&Q)";
            this.rdbSqlModeServer.UseVisualStyleBackColor = true;
            this.rdbSqlModeServer.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
            // 
            // rdbSqlModeWindows
            // 
            this.rdbSqlModeWindows.AutoSize = true;
            this.rdbSqlModeWindows.Checked = true;
            this.rdbSqlModeWindows.Location = new System.Drawing.Point(12, 37);
            this.rdbSqlModeWindows.Name = "rdbSqlModeWindows";
            this.rdbSqlModeWindows.Size = new System.Drawing.Size(155, 16);
            this.rdbSqlModeWindows.TabIndex = 2;
            this.rdbSqlModeWindows.TabStop = true;
            this.rdbSqlModeWindows.Text = "使用Windows身份验证(&W)";
            this.rdbSqlModeWindows.UseVisualStyleBackColor = true;
            this.rdbSqlModeWindows.CheckedChanged += new System.EventHandler(this.rdbSqlModeWindows_CheckedChanged);
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(58, 9);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(127, 21);
            this.txtServer.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "服务器：";
            // 
            // pnlMySql
            // 
            this.pnlMySql.Controls.Add(this.txtMySqlTable);
            this.pnlMySql.Controls.Add(this.txtMySqlDb);
            this.pnlMySql.Controls.Add(this.label16);
            this.pnlMySql.Controls.Add(this.label17);
            this.pnlMySql.Controls.Add(this.txtMySqlPwd);
            this.pnlMySql.Controls.Add(this.label18);
            this.pnlMySql.Controls.Add(this.txtMySqlUid);
            this.pnlMySql.Controls.Add(this.label19);
            this.pnlMySql.Controls.Add(this.txtMySqlServer);
            this.pnlMySql.Controls.Add(this.label20);
            this.pnlMySql.Location = new System.Drawing.Point(18, 39);
            this.pnlMySql.Name = "pnlMySql";
            this.pnlMySql.Size = new System.Drawing.Size(384, 119);
            this.pnlMySql.TabIndex = 24;
            this.pnlMySql.Visible = false;
            // 
            // txtMySqlTable
            // 
            this.txtMySqlTable.Location = new System.Drawing.Point(244, 61);
            this.txtMySqlTable.Name = "txtMySqlTable";
            this.txtMySqlTable.Size = new System.Drawing.Size(127, 21);
            this.txtMySqlTable.TabIndex = 12;
            this.txtMySqlTable.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // txtMySqlDb
            // 
            this.txtMySqlDb.Location = new System.Drawing.Point(58, 60);
            this.txtMySqlDb.Name = "txtMySqlDb";
            this.txtMySqlDb.Size = new System.Drawing.Size(127, 21);
            this.txtMySqlDb.TabIndex = 11;
            this.txtMySqlDb.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(196, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 10;
            this.label16.Text = "数据表：";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 65);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 8;
            this.label17.Text = "数据库：";
            // 
            // txtMySqlPwd
            // 
            this.txtMySqlPwd.Location = new System.Drawing.Point(244, 35);
            this.txtMySqlPwd.Name = "txtMySqlPwd";
            this.txtMySqlPwd.Size = new System.Drawing.Size(127, 21);
            this.txtMySqlPwd.TabIndex = 7;
            this.txtMySqlPwd.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(208, 38);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(41, 12);
            this.label18.TabIndex = 6;
            this.label18.Text = "密码：";
            // 
            // txtMySqlUid
            // 
            this.txtMySqlUid.Location = new System.Drawing.Point(58, 35);
            this.txtMySqlUid.Name = "txtMySqlUid";
            this.txtMySqlUid.Size = new System.Drawing.Size(127, 21);
            this.txtMySqlUid.TabIndex = 5;
            this.txtMySqlUid.Text = "root";
            this.txtMySqlUid.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(10, 38);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 4;
            this.label19.Text = "用户名：";
            // 
            // txtMySqlServer
            // 
            this.txtMySqlServer.Location = new System.Drawing.Point(58, 9);
            this.txtMySqlServer.Name = "txtMySqlServer";
            this.txtMySqlServer.Size = new System.Drawing.Size(127, 21);
            this.txtMySqlServer.TabIndex = 1;
            this.txtMySqlServer.TextChanged += new System.EventHandler(this.txtMySqlServer_TextChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 13);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 0;
            this.label20.Text = "服务器：";
            // 
            // txtTableName
            // 
            this.txtTableName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtTableName.FormattingEnabled = true;
            this.txtTableName.Location = new System.Drawing.Point(76, 67);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(136, 20);
            this.txtTableName.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "文 件 名:";
            // 
            // cmbFileType
            // 
            this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFileType.Enabled = false;
            this.cmbFileType.Items.AddRange(new object[] {
            "Excel电子表格 (*.xls)",
            "Access数据库 (*.mdb)",
            "Foxpro文件 (*.dbf)",
            "Sql Server",
            "My Sql",
            "XML文件 (*.xml)"});
            this.cmbFileType.Location = new System.Drawing.Point(76, 16);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(316, 20);
            this.cmbFileType.TabIndex = 21;
            this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.SystemColors.Control;
            this.txtFilePath.Location = new System.Drawing.Point(76, 41);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(270, 21);
            this.txtFilePath.TabIndex = 1;
            this.txtFilePath.TextChanged += new System.EventHandler(this.txtFilePath_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "数 据 源:";
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(347, 40);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(45, 23);
            this.btnBrowser.TabIndex = 2;
            this.btnBrowser.Text = "浏览";
            this.btnBrowser.UseVisualStyleBackColor = true;
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "数据表名:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbSelfDefine);
            this.groupBox2.Controls.Add(this.rdbStandard);
            this.groupBox2.Location = new System.Drawing.Point(29, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(408, 70);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "数据源格式";
            // 
            // rdbSelfDefine
            // 
            this.rdbSelfDefine.AutoSize = true;
            this.rdbSelfDefine.Location = new System.Drawing.Point(29, 46);
            this.rdbSelfDefine.Name = "rdbSelfDefine";
            this.rdbSelfDefine.Size = new System.Drawing.Size(83, 16);
            this.rdbSelfDefine.TabIndex = 14;
            this.rdbSelfDefine.Text = "自定义格式";
            this.rdbSelfDefine.UseVisualStyleBackColor = true;
            this.rdbSelfDefine.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // rdbStandard
            // 
            this.rdbStandard.AutoSize = true;
            this.rdbStandard.Checked = true;
            this.rdbStandard.Location = new System.Drawing.Point(29, 22);
            this.rdbStandard.Name = "rdbStandard";
            this.rdbStandard.Size = new System.Drawing.Size(221, 16);
            this.rdbStandard.TabIndex = 17;
            this.rdbStandard.TabStop = true;
            this.rdbStandard.Text = "标准格式　(使用本软件导出的Excel)";
            this.rdbStandard.UseVisualStyleBackColor = true;
            this.rdbStandard.CheckedChanged += new System.EventHandler(this.rdbStandard_CheckedChanged);
            // 
            // pnlStep3
            // 
            this.pnlStep3.Controls.Add(this.progressBar1);
            this.pnlStep3.Controls.Add(this.lblCount);
            this.pnlStep3.Controls.Add(this.lblImportMsg);
            this.pnlStep3.Controls.Add(this.dgvData);
            this.pnlStep3.Location = new System.Drawing.Point(3, 42);
            this.pnlStep3.Name = "pnlStep3";
            this.pnlStep3.Size = new System.Drawing.Size(467, 273);
            this.pnlStep3.TabIndex = 8;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(171, 5);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(168, 17);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(348, 5);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(109, 17);
            this.lblCount.TabIndex = 2;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblImportMsg
            // 
            this.lblImportMsg.AutoSize = true;
            this.lblImportMsg.Location = new System.Drawing.Point(15, 9);
            this.lblImportMsg.Name = "lblImportMsg";
            this.lblImportMsg.Size = new System.Drawing.Size(149, 12);
            this.lblImportMsg.TabIndex = 1;
            this.lblImportMsg.Text = "请点击[完成]按钮开始导入";
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Location = new System.Drawing.Point(9, 25);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvData.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.Size = new System.Drawing.Size(449, 245);
            this.dgvData.TabIndex = 0;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "error1.png");
            this.imageList1.Images.SetKeyName(1, "OK.bmp");
            this.imageList1.Images.SetKeyName(2, "white.bmp");
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(12, 321);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(451, 2);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // pnlNotice
            // 
            this.pnlNotice.BackColor = System.Drawing.Color.White;
            this.pnlNotice.Controls.Add(this.lblNotice);
            this.pnlNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotice.Location = new System.Drawing.Point(0, 0);
            this.pnlNotice.Name = "pnlNotice";
            this.pnlNotice.Size = new System.Drawing.Size(472, 38);
            this.pnlNotice.TabIndex = 33;
            // 
            // lblNotice
            // 
            this.lblNotice.AutoSize = true;
            this.lblNotice.Location = new System.Drawing.Point(35, 13);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(317, 12);
            this.lblNotice.TabIndex = 0;
            this.lblNotice.Text = "强大的导入功能，支持多种数据源，不受原字段格式限制。";
            // 
            // DlgImport
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 369);
            this.Controls.Add(this.pnlNotice);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入向导";
            this.pnlStep2.ResumeLayout(false);
            this.pnlStep2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedFields)).EndInit();
            this.pnlStep1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pnlSourceSqlServer.ResumeLayout(false);
            this.pnlSourceSqlServer.PerformLayout();
            this.pnlMySql.ResumeLayout(false);
            this.pnlMySql.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlStep3.ResumeLayout(false);
            this.pnlStep3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlNotice.ResumeLayout(false);
            this.pnlNotice.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrev;
        /// <summary>
        /// Serves as Next, 完成 and 关闭 depending on the step, and is also the form's AcceptButton.
        /// </summary>
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel pnlStep2;
        /// <summary>
        /// Bound to tblField. The check box, source and target columns edit Selected, SourceField
        /// and TargetField.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSelectedFields;
        private System.Windows.Forms.Panel pnlStep1;
        private System.Windows.Forms.Button btnBrowser;
        /// <summary>
        /// Read-only. It holds either the chosen file path or a connection string built by the SQL
        /// Server or MySQL handlers.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbSelfDefine;
        private System.Windows.Forms.RadioButton rdbStandard;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// The item order (Excel, Access, FoxPro, SQL Server, MySQL, XML) is the index every switch
        /// on SelectedIndex depends on.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbFileType;
        private System.Windows.Forms.Panel pnlStep3;
        private System.Windows.Forms.Label lblImportMsg;
        /// <summary>
        /// Bound to tblData in BrowserData, and shows only the mapped columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvData;
        /// <summary>
        /// A DropDownList ComboBox whose Text is the source table name passed to the file and MySQL
        /// imports.
        /// </summary>
        private System.Windows.Forms.ComboBox txtTableName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Image index 2 is the one BrowserData puts in the frozen leading column.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlSourceSqlServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdbSqlModeWindows;
        private System.Windows.Forms.RadioButton rdbSqlModeServer;
        private System.Windows.Forms.TextBox txtSqlPwd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtSqlUserId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbSqlTable;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbSqlDataBase;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel pnlMySql;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMySqlPwd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtMySqlUid;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtMySqlServer;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtMySqlTable;
        private System.Windows.Forms.TextBox txtMySqlDb;
        private System.Windows.Forms.Panel pnlNotice;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblNotice;
        /// <summary>
        /// TrueValue "1" and FalseValue "0" are the strings that the Select filters in FieldChecked
        /// compare against.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSourceField;
        /// <summary>
        /// Bound to al in InitialUI. It stores ValueField and shows TextField.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn colTargetField;
        #endregion
        #endregion
    }
}
