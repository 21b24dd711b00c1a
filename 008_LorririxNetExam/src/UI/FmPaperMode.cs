/*
 * Lets the user manage paper templates: list them by question store, edit each one's store,
 * knowledge range and question-type rows, save them, delete them, import and export them as XML
 * files, and open paper generation or exam publishing for them. InitializeLoad pulls the
 * Store_List, Mode_List and Store_QuestionType tables from PaperModeLogic into ds. It then builds
 * a three-level tree (root, store, template) and a grid view over Mode_List. Selecting a template
 * in either view loads its detail into pme and fills the editor. Adding, changing or deleting
 * parameter rows recomputes the total, marks the tree node as unsaved and sets IsDuty. Saving
 * builds a fresh entity from the controls, passes it to UpdateMode and rebuilds the template's
 * tree node; Dispose calls CheckSave, so unsaved edits are offered for saving when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Lorririx.NetExam.UI
{
    public partial class FmPaperMode : Form
    {
        /// <summary>
        /// Business-logic object that every load, add, update, delete and count in this form goes
        /// through.
        /// </summary>
        PaperModeLogic pml = new PaperModeLogic();
        /// <summary>
        /// Template currently shown in the editor. It is replaced on tree or grid selection, on New
        /// and on import, and read by generate, publish, export, copy and delete.
        /// </summary>
        PaperModeEntity pme;

        /// <summary>
        /// Holds the Store_List, Mode_List and Store_QuestionType tables. TreeViewAddNode and
        /// TreeViewRemoveNode keep Mode_List in step with the tree.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// View over Mode_List bound to the grid; dgvModeList_SelectionChanged indexes it with the
        /// grid's current row index.
        /// </summary>
        DataView dv;

        /// <summary>
        /// Set by every parameter add, update or delete and cleared on selection and save;
        /// CheckSave asks to save only while it is true.
        /// </summary>
        bool IsDuty = false;

        /// <summary>
        /// Any exception during layout or the first data load is shown in a message box, and the
        /// form is still created, possibly with empty lists.
        /// </summary>
        public FmPaperMode()
        {
            
            try
            {
                // The controls must exist before the handler below is attached and before
                // InitializeLoad fills them.
                InitializeComponent();
 
                // Subscribed before InitializeLoad so that knowledge points checked while data is
                // bound are mirrored into clbKnowPoint.
                ucKownPoint1.ItemChecked += new ucKownPoint.ItemCheckedHandler(ucKownPoint1_ItemChecked);

                InitializeLoad();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "数据加载发生异常");
            }
        }

        /// <summary>
        /// Rebuilds both template views and the combo boxes from a fresh DataSet; tBtnImport_Click
        /// calls it again after an import so the new template appears.
        /// </summary>
        private void InitializeLoad( )
        {
            ds = pml.InitializeLoad();

            //树形列表初始化
            tvModeList.BeginUpdate();
            tvModeList.Nodes.Clear();
            TreeNode iNode = new TreeNode();
            // Level 0 of the tree. Store nodes are level 1 with a StoreId tag, and template nodes
            // are level 2 with a ModeId tag; handlers throughout the form test Level == 2 to mean
            // that a template is selected.
            iNode.Tag = "_root";
            iNode.Text = "试卷模板列表";
            iNode.ImageIndex = 6;
            iNode.SelectedImageIndex = 6;
            tvModeList.Nodes.Add(iNode);

            //数据表状态初始化
            this.ColStore.DisplayMember = "StoreName";
            this.ColStore.ValueMember = "StoreId";
            // The lookup source for the combo column is set up before the grid is bound, so each
            // StoreId cell shows the matching StoreName.
            this.ColStore.DataSource = ds.Tables["Store_List"];
            // Only the columns defined in the designer are shown; each one is mapped through its
            // DataPropertyName.
            dgvModeList.AutoGenerateColumns = false;
            dv = new DataView(ds.Tables["Mode_List"]);
            dgvModeList.DataSource = dv;
    
            foreach (DataRow dr1 in ds.Tables["Store_List"].Rows)
            {
                // Finds this store's templates with a DataTable.Select filter built from the
                // trimmed StoreId.
                DataRow[] drs = ds.Tables["Mode_List"].Select("StoreId = '" + dr1["StoreId"].ToString().Trim() + "'");
                TreeNode node1 = new TreeNode();
                node1.Text = dr1["StoreName"].ToString();
                node1.Tag = dr1["StoreId"].ToString();
                node1.ImageIndex = 5;
                node1.SelectedImageIndex = 5;
                iNode.Nodes.Add(node1);

                foreach (DataRow dr2 in drs)
                {
                    TreeNode node2 = new TreeNode();
                    node2.Tag = dr2["ModeId"].ToString();
                    node2.Text = dr2["ModeName"].ToString().Trim() ;
                    node2.ImageIndex = 3;
                    node2.SelectedImageIndex = 4;
                    node1.Nodes.Add(node2);
                }
            }
            tvModeList.ExpandAll();
            tvModeList.EndUpdate();

            Func.ComboBoxBinder(cmbSourceStore, ds.Tables["Store_List"], "StoreName", "StoreId");

            Func.ComboBoxBinder(cmbQuestionType, ds.Tables["Store_QuestionType"],"MC","DM");

            cmbEasyLevel.DisplayMember = "TextField";
            cmbEasyLevel.ValueMember = "ValueField";
            // The false argument is passed on to Func.getEasyLevel; the items it returns are bound
            // through TextField and ValueField.
            cmbEasyLevel.DataSource = Func.getEasyLevel(false);
        }

        /// <summary>
        /// Loads a template when a level-2 node is selected; any other node clears and disables the
        /// editor. Exceptions are swallowed here, so a failed detail load leaves the editor as it
        /// was.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
             try
             {             
                // A fresh selection discards the unsaved flag without asking.
                IsDuty = false;

                if (e.Node != null && e.Node.Level == 2)
                {
                    pme = pml.GetModeDetail(e.Node.Tag.ToString().Trim());
                    // The store is set before SetKownpointShow. If the store changes,
                    // cmbSourceStore_SelectedIndexChanged first reloads ucKownPoint1 with that
                    // store's knowledge points, so the template's points can then be checked.
                    cmbSourceStore.SelectedValue = pme.SourseStoreId;
                    numTotalScore.Value = pme.TotalScore;
                    ucKownPoint1.SetKownpointShow(pme.KnowPoint);
                    ShowModeParams(pme.ModeId);

                    errorProvider1.SetError(this.numQuetionNum, "");

                    //界面端状态更新
                    txtModeName.Text = pme.ModeName;
                    // The tag keeps the template id being edited. Save, and the unsaved-marker
                    // checks, compare the selected node's tag against it.
                    txtModeName.Tag = pme.ModeId;
                    this.tBtnOutport.Enabled = this.tBtnGenPaper.Enabled = this.tBtnNewExam.Enabled = this.tBtnDel.Enabled = true;
                    this.tableLayoutPanel1.Enabled = true;
                }
                else
                { 
                    ResetAll();
                    //界面端状态更新
                    this.tBtnOutport.Enabled = this.tBtnGenPaper.Enabled = this.tBtnNewExam.Enabled = this.tBtnDel.Enabled = false;
                    this.tableLayoutPanel1.Enabled =  false;
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Clears all per-row knowledge point checks. It also restores the placeholder text that
        /// GetQuestionKnowleadge reads as "use the global range".
        /// </summary>
        private void ResetQuestionKnowleadge()
        {
            for (int i = 0; i < clbKnowPoint.Items.Count; i++) clbKnowPoint.SetItemChecked(i, false);
            txtKnowPoint.Text = "(同全局设置)";
        }

        /// <summary>
        /// Mirrors each global knowledge point checkbox into clbKnowPoint, so a row can only narrow
        /// its range to points that are checked globally. The available count is recomputed only
        /// when the current row follows the global setting.
        /// </summary>
        private void ucKownPoint1_ItemChecked(object sender, EventArgs e)
        {
            CheckBox ck = sender as CheckBox;
            if (ck.Checked)
            {
                clbKnowPoint.Items.Add(ck.Text);
            }
            else
            {
                clbKnowPoint.Items.Remove(ck.Text);
            }
            if (txtKnowPoint.Text == "(同全局设置)")
            {
                GetCurrentEnableQuestionCount();
            }
        }

        /// <summary>
        /// 计算模板总分
        /// </summary>
        private void TotalScore()
        {
            // Column 2 already holds count times per-question score, so summing it gives the paper
            // total. For example, rows of 25.00 and 20.00 give 45.
            decimal iTotalScore = 0;
            foreach (ListViewItem lvi in lvParam.Items)
            {
                iTotalScore += Func.ConvertToDecimal(lvi.SubItems[2].Text.Trim());
            }
            numTotalScore.Value = iTotalScore;
        }

        /// <summary>
        /// 重置为样表
        /// </summary>
        private void ResetAll()
        {
            // Returns every editor control to its empty state and disables the three parameter
            // buttons; it does not touch pme or the tree.
            txtModeName.Clear();
            numTotalScore.Value = 0;
            ucKownPoint1.ResetCheckState();
            ResetQuestionKnowleadge();

            lvParam.Items.Clear();
            this.numQuetionNum.Value = 0;
            this.numMiScore.Value = 0;
            this.txtEnableCount.Text = "";

            errorProvider1.SetError(this.numQuetionNum, "");

            this.btnParamAdd.Enabled = this.btnParamDel.Enabled =  btnParaUpdate.Enabled = false;
        }

        /// <summary>
        /// Fills the parameter list from pme.ParaCollection. Each row's Tag holds the question type
        /// code that tBtnSave_Click writes back, and the total is re-summed while rows are added.
        /// </summary>
        private void ShowModeParams(string ModeId)
        {
            lvParam.Items.Clear();
            numTotalScore.Value = 0;
            foreach (PaperModeParaEntity mpe in pme.ParaCollection)
            {
                string[] items = new string[] { mpe.QuestionTypeName, mpe.QuestionCount.ToString(),mpe.Score.ToString().Trim(), Func.getEasyLevelName(mpe.EasyLevel), mpe.KownPoint };
                ListViewItem li = new ListViewItem(items);
                li.Tag = mpe.QuestionType;
                lvParam.Items.Add(li);
                numTotalScore.Value += mpe.Score;
            }
        }

        /// <summary>
        /// Appends a parameter row from the editor controls. It then recomputes the total, moves
        /// the type selector on one step and marks the template as unsaved; any exception is
        /// swallowed.
        /// </summary>
        private void btnParamAdd_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem li;
                // The score column stores the row total, not the per-question score. For example,
                // 10 questions at 2.50 are stored as "25.00".
                string[] items = new string[] { cmbQuestionType.Text, numQuetionNum.Value.ToString(), Convert.ToString(numQuetionNum.Value * numMiScore.Value), cmbEasyLevel.Text, GetQuestionKnowleadge() };

                li = new ListViewItem(items);
                // Keeps the question type code, because column 0 only holds the display name.
                li.Tag = cmbQuestionType.SelectedValue.ToString();

                //设置验证状态
                if (Func.ConvertToInt32(txtEnableCount.Text) < numQuetionNum.Value) li.ImageIndex = 1;
                // Image 1 flags a row asking for more questions than txtEnableCount reports as
                // available in the store.
                lvParam.Items.Add(li);

                TotalScore();

                ResetQuestionKnowleadge();
                // Moves to the next question type for quick entry, clamped at the last item. With
                // five types and index 4 selected, it stays at 4.
                cmbQuestionType.SelectedIndex = Math.Min( cmbQuestionType.SelectedIndex+1, cmbQuestionType.Items.Count-1);
                btnParamDel.Enabled = btnParaUpdate.Enabled = false;

                tBtnSave.Enabled = txtModeName.Text.Trim() != "";

                // The red "(未保存)" suffix is only applied when the selected tree node is the
                // template loaded in the editor, which is checked by comparing its tag with
                // txtModeName.Tag.
                if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Level == 2 && tvModeList.SelectedNode.Tag.ToString().Trim() == Convert.ToString(txtModeName.Tag).Trim())
                {
                    tvModeList.SelectedNode.ForeColor = Color.Red;
                    tvModeList.SelectedNode.Text = txtModeName.Text.Trim() + "(未保存)";
                }
                IsDuty = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Rewrites the selected row in place with the same column rules as Add. It also resets the
        /// image to 0 when enough questions are available, so a row flagged earlier loses its
        /// warning.
        /// </summary>
        private void btnParaUpdate_Click(object sender, EventArgs e)
        {
            if (lvParam.SelectedItems.Count > 0)
            {
                ListViewItem li = lvParam.SelectedItems[0];
                li.Tag = cmbQuestionType.SelectedValue.ToString();
                li.SubItems[0].Text = cmbQuestionType.Text;
                li.SubItems[1].Text = numQuetionNum.Value.ToString();
                li.SubItems[2].Text = Convert.ToString(numQuetionNum.Value * numMiScore.Value);
                li.SubItems[3].Text = cmbEasyLevel.Text;
                li.SubItems[4].Text = GetQuestionKnowleadge();

                //设置验证状态
                if (Func.ConvertToInt32(txtEnableCount.Text) < numQuetionNum.Value) li.ImageIndex = 1; else li.ImageIndex = 0;


                tBtnSave.Enabled = txtModeName.Text.Trim() != "";

                TotalScore();//重算


                if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Level == 2 && tvModeList.SelectedNode.Tag.ToString().Trim() == Convert.ToString(txtModeName.Tag).Trim())
                {
                    tvModeList.SelectedNode.ForeColor = Color.Red;
                    tvModeList.SelectedNode.Text =  txtModeName.Text.Trim()+"(未保存)";
                }
                IsDuty = true;
            }
        }

        /// <summary>
        /// Removes every selected row. Save stays enabled only while at least one row remains and
        /// the name is not blank.
        /// </summary>
        private void btnParamDel_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem li in lvParam.SelectedItems)
            {
                li.Remove();
            }
            TotalScore();

            if (lvParam.Items.Count > 0) tBtnSave.Enabled = txtModeName.Text.Trim() != ""; else tBtnSave.Enabled = false;

            if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Level == 2 && tvModeList.SelectedNode.Tag.ToString().Trim() == Convert.ToString(txtModeName.Tag).Trim())
            {
                tvModeList.SelectedNode.ForeColor = Color.Red;
                tvModeList.SelectedNode.Text = txtModeName.Text.Trim() + "(未保存)";
            }
            IsDuty = true;
        }

        /// <summary>
        /// The placeholder text "(同全局设置)" acts as a flag. While it is shown, the row uses the
        /// global range from ucKownPoint1; otherwise the checked per-row items are joined with
        /// commas, for example "A" and "B" become "A,B".
        /// </summary>
        private string GetQuestionKnowleadge()
        {
            string str = "";
  
            if (txtKnowPoint.Text == "(同全局设置)")
            {
                str = ucKownPoint1.GetKnowpointString();             
            }
            else
            {
                foreach (object o in clbKnowPoint.CheckedItems)
                {
                    str += o.ToString() + ",";
                }
                str = str.TrimEnd(new char[] { ',' });
            }
         


            return str;
        }

        /// <summary>
        /// Splits a stored comma list and checks each matching item. Items not in clbKnowPoint are
        /// ignored, and if nothing matches the placeholder stays, so the row falls back to the
        /// global range.
        /// </summary>
        private void SetQuestionKnowleadge(string s)
        {
            try
            {
                ResetQuestionKnowleadge();
                string[] strs = s.Split(new char[] { ',' });
                foreach (string str in strs)
                {
                    for (int i = 0; i < clbKnowPoint.Items.Count; i++)
                    {
                        if (clbKnowPoint.Items[i].ToString() == str) clbKnowPoint.SetItemChecked(i, true);
                    }
                }
                // Any text other than the placeholder switches GetQuestionKnowleadge to the
                // per-row list.
                if (clbKnowPoint.CheckedItems.Count > 0) txtKnowPoint.Text = "···";
            }
            catch
            { }
        }

        /// <summary>
        /// Counts template nodes in all stores whose text contains "新试卷" and appends the count plus
        /// one. With "新试卷1" and "新试卷2" present, n becomes 3 and the result is "新试卷3".
        /// </summary>
        private string GenNewModeName()
        {
            string NewModeName = "新试卷";
            int n = 1;
            foreach (TreeNode node in tvModeList.Nodes[0].Nodes)
            {
                foreach (TreeNode node1 in node.Nodes)
                {
                    if (node1.Text.Contains(NewModeName)) n++;
                }
            }

            return NewModeName + n.ToString();
        }

        /// <summary>
        /// Returns true when no row has the same type name and difficulty text. It drives Add's
        /// enabled state, so Add cannot create a second row for a pair that is already listed.
        /// </summary>
        private bool ParamNotExist(string questionType,string easyLevel)
        {
            bool ismatched = true;
            foreach (ListViewItem li in lvParam.Items)
            {
                if (li.SubItems[0].Text == questionType && li.SubItems[3].Text == easyLevel)
                {
                    ismatched = false;
                    break;
                }
            }
            return ismatched;
        }

        private void cmbKownPoint_Click(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = !clbKnowPoint.Visible;
        }

        /// <summary>
        /// Also wired to MouseLeave. Closing the list sets the flag text from whether anything is
        /// checked, and that decides between the per-row range and the global range.
        /// </summary>
        private void clbKnowPoint_Leave(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = false;
            if (clbKnowPoint.CheckedItems.Count > 0) txtKnowPoint.Text = "···"; else txtKnowPoint.Text = "(同全局设置)";
        }

        private void txtModeName_TextChanged(object sender, EventArgs e)
        {
            tBtnSave.Enabled = txtModeName.Text.Trim() != "";
        }



        /// <summary>
        /// Also handles tree double-click and the context menu item. It opens the viewer with pme,
        /// which is the last loaded or created template, and does nothing when there is none.
        /// </summary>
        private void tBtnGenPaper_Click(object sender, EventArgs e)
        {
            if (pme != null)
            {
                try
                {
                    FmPaperViewer fm = new FmPaperViewer(pme);
                    fm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the template in the store first and then drops it from Mode_List and the tree.
        /// If the delete throws, the views are left as they were.
        /// </summary>
        private void tBtnDel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("您确定要删除当前模板吗?", "请确认", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    pml.DelMode(pme.ModeId);
                    TreeViewRemoveNode(pme);

                    //界面端状态更新
                    this.tBtnDel.Enabled = this.tBtnOutport.Enabled = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void tBtnImport_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Deserializes a whole PaperModeEntity from the chosen .pme file.
                XmlSerializer s = new XmlSerializer(typeof(PaperModeEntity));                
                FileStream fs = null;
                XmlReader reader = null;
                try
                {
                    fs = new FileStream(openFileDialog1.FileName, FileMode.Open);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // The reader rejects DTDs and resolves no external resources, so the file is
                    // read as plain XML.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    reader = XmlReader.Create(fs, settings);
                    pme = (PaperModeEntity)s.Deserialize(reader);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // On a read failure nothing is added, and pme may still hold the previously
                    // loaded template.
                    return;
                }
                finally
                {
                    if (reader != null) reader.Close();
                    if (fs != null) fs.Close();
                }

                // Imports are refused when the file's ModeId already exists; they are never
                // merged. A successful import reloads the whole tree.
                if (!pml.ModeIsExist(pme.ModeId))
                {
                    pml.AddMode(pme);
                    InitializeLoad();
                }
                else
                {
                    MessageBox.Show("抱歉，模板已存在，无法导入。");
                }
	        }
        }

        /// <summary>
        /// Writes the pme object as XML under the chosen name; the file name defaults to the
        /// selected node's text.
        /// </summary>
        private void tBtnOutport_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = tvModeList.SelectedNode.Text;
            saveFileDialog1.Filter = "试卷模板文件(*.pme)|*.pme";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer s = new XmlSerializer(typeof(PaperModeEntity));
                FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                s.Serialize(fs, pme);
                fs.Close();
            }
        }

        /// <summary>
        /// A count of zero disables both Add and Update. Otherwise Add is enabled only for a new
        /// type/difficulty pair, and Update only while a row is selected.
        /// </summary>
        private void numQuetionNum_ValueChanged(object sender, EventArgs e)
        {
            if (numQuetionNum.Value > 0)
            {
                btnParamAdd.Enabled = ParamNotExist(cmbQuestionType.Text.Trim(), cmbEasyLevel.Text.Trim());
                btnParaUpdate.Enabled = lvParam.SelectedItems.Count > 0;
            }
            else
            {
                btnParamAdd.Enabled = btnParaUpdate.Enabled = false;
            }

            // Compares the count against the available-question figure shown in txtEnableCount and
            // sets or clears the shortage warning.
            if (numQuetionNum.Value > Func.ConvertToDecimal(txtEnableCount.Text)) errorProvider1.SetError(this.numQuetionNum, "题库中可用题目不足"); else errorProvider1.SetError(this.numQuetionNum, "");

        }

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = true;
        }

        private void comboBox1_DropDownClosed(object sender, EventArgs e)
        {
            clbKnowPoint.Visible = false;
        }

        /// <summary>
        /// If a store node is selected, its store becomes the source. The new template is then
        /// stored through AddMode right away, before any editing, with total 100, an empty
        /// knowledge range and no parameter rows.
        /// </summary>
        private void tBtnNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Level == 1)
                {
                    cmbSourceStore.SelectedValue = tvModeList.SelectedNode.Tag.ToString();
                }


                if (cmbSourceStore.SelectedValue != null)
                {
                    ResetAll();
                    //初始化参数，试题来源 知识点范围为空
                    pme = new PaperModeEntity();
                    pme.ModeId = pml.GenNewModeId();
                    pme.ModeName = GenNewModeName(); 
                    pme.TotalScore = 100;
                    pme.SourseStoreId = cmbSourceStore.SelectedValue.ToString().Trim();
                    pme.KnowPoint = "";
                    // The owner falls back to SysEnv.ProdID when no user id is set.
                    pme.Master = SysEnv.UserId == string.Empty ? SysEnv.ProdID : SysEnv.UserId;
                    pme.PaperTypeId = cmbPaperType.SelectedValue != null ? cmbPaperType.SelectedValue.ToString() : "";
                    //加入到数据表中
                    pml.AddMode(pme);
                    numTotalScore.Value = 100;
                    txtModeName.Tag = pme.ModeId;
                    txtModeName.Text = pme.ModeName;
                    // Adding the node selects it, and AfterSelect then reloads the template's
                    // detail from storage into the editor.
                    TreeViewAddNode(pme);
                    GetCurrentEnableQuestionCount();
                    txtModeName.SelectAll();
                    txtModeName.Focus();
                }
                else
                {
                    MessageBox.Show("当前未选择任何题库，无法新建模板。", "操作失败");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"操作失败");
            }
        }

        /// <summary>
        /// Adds the entity to Mode_List for the grid and under its store's node in the tree.
        /// AcceptChanges leaves the new row in the unchanged state. If no store node has the
        /// entity's store id, only the table row is added.
        /// </summary>
        private void TreeViewAddNode( PaperModeEntity entity)
        {
            DataRow newDr = ds.Tables["Mode_List"].NewRow();
            newDr["ModeId"] = entity.ModeId;
            newDr["ModeName"] = entity.ModeName;
            newDr["StoreId"] = entity.SourseStoreId;
            newDr["SubjectId"] = entity.SubjectId;
            newDr["KnowRange"] = entity.KnowPoint;
            newDr["TotalScore"] = entity.TotalScore;
            ds.Tables["Mode_List"].Rows.Add(newDr);
            ds.Tables["Mode_List"].AcceptChanges();
            TreeNode tn;

            foreach (TreeNode n in tvModeList.Nodes[0].Nodes)
            {
                if (n.Tag.ToString() == entity.SourseStoreId)
                {
                    tn = new TreeNode();
                    tn.Tag = entity.ModeId;
                    tn.Text = entity.ModeName;
                    tn.ImageIndex = 3;
                    tn.SelectedImageIndex = 4;
                    n.Nodes.Add(tn);
                    //主节点展开并重新选择当前节点
                    n.ExpandAll();
                    // Selecting the new node raises AfterSelect, which loads that template into
                    // the editor.
                    tvModeList.SelectedNode = tn;
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first Mode_List row with a matching trimmed ModeId, then the matching node
        /// under the entity's store. Delete followed by AcceptChanges removes the row from the
        /// table for good.
        /// </summary>
        private void TreeViewRemoveNode(PaperModeEntity entity)
        {
            foreach (DataRow dr in ds.Tables["Mode_List"].Rows)
            {
                if (dr["ModeId"].ToString().Trim() == entity.ModeId)
                {
                    dr.Delete();
                    break;
                }
            }
            ds.Tables["Mode_List"].AcceptChanges();

            foreach (TreeNode n in tvModeList.Nodes[0].Nodes)
            {
                if (n.Tag.ToString() == entity.SourseStoreId)
                {
                    foreach (TreeNode nn in n.Nodes)
                    {
                        if (nn.Tag.ToString().Trim() == entity.ModeId)
                        {
                            nn.Remove();
                            break;
                        }
                    }
                    break;
                }
            }          
        }

        /// <summary>
        /// Requires a non-blank name that ModeNameIsExist does not report as taken for this
        /// template id. It then rebuilds the whole entity, including every parameter row, from the
        /// controls and passes it to UpdateMode.
        /// </summary>
        private void tBtnSave_Click(object sender, EventArgs e)
        {
            if (txtModeName.Text.Trim() != string.Empty && !pml.ModeNameIsExist(txtModeName.Tag.ToString().Trim(), txtModeName.Text.Trim()))
            {
                //保存参数模式
                try
                {
                    PaperModeEntity entity = new PaperModeEntity();
                    entity.ModeId = txtModeName.Tag.ToString().Trim();
                    entity.ModeName = txtModeName.Text.Trim();
                    // The total is cast to int, so a fractional total is truncated; 99.50 is saved
                    // as 99.
                    entity.TotalScore = (int)numTotalScore.Value;
                    entity.SourseStoreId = cmbSourceStore.SelectedValue.ToString().Trim();
                    // The saved template range always comes from the global control; per-row
                    // ranges are saved in each row's KownPoint.
                    entity.KnowPoint = ucKownPoint1.GetKnowpointString();                  
                    entity.Master = SysEnv.UserId;
                    entity.PaperTypeId = cmbPaperType.SelectedValue != null ? cmbPaperType.SelectedValue.ToString() : pme.PaperTypeId;
                    PaperModeParaEntity para;
                    foreach (ListViewItem li in lvParam.Items)
                    {
                        para = new PaperModeParaEntity();
                        para.ModeId = entity.ModeId;
                        // Each row's type code comes from its Tag. Difficulty text is turned back
                        // into a code, and count and row-total score are parsed from their
                        // columns.
                        para.QuestionType = li.Tag.ToString().Trim();
                        para.QuestionTypeName = li.Text;
                        para.EasyLevel = Func.getEasyLevelCode(li.SubItems[3].Text);
                        para.KownPoint = li.SubItems[4].Text;
                        para.QuestionCount = Func.ConvertToInt32(li.SubItems[1].Text);
                        para.Score = Func.ConvertToDecimal(li.SubItems[2].Text);
                        entity.ParaCollection.Add(para);
                    }
                    pml.UpdateMode(entity);
                    //修改树型列表
                    TreeViewRemoveNode(pme);
                    TreeViewAddNode(entity);
                    IsDuty = false;
                    tBtnSave.Enabled = false;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("试卷模板名称为空 或已存在！请重新命名。");
            }
        }

        /// <summary>
        /// Loads the selected row back into the editors. Add is disabled because the row's
        /// type/difficulty pair is already listed, and exceptions are swallowed.
        /// </summary>
        private void lvParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lvParam.SelectedItems.Count > 0)
                {
                    cmbQuestionType.Text = lvParam.SelectedItems[0].SubItems[0].Text;
                    numQuetionNum.Value = Func.ConvertToDecimal(lvParam.SelectedItems[0].SubItems[1].Text.Trim());
                    // Turns the stored row total back into a per-question score, for example 25.00
                    // / 10 = 2.5. It is skipped when the count is zero, which avoids dividing by
                    // zero.
                    if (numQuetionNum.Value > 0) numMiScore.Value = Func.ConvertToDecimal(lvParam.SelectedItems[0].SubItems[2].Text.Trim()) / numQuetionNum.Value;

                    SetQuestionKnowleadge(lvParam.SelectedItems[0].SubItems[4].Text);
                    cmbEasyLevel.Text = lvParam.SelectedItems[0].SubItems[3].Text;
                    // Recounted after the type, knowledge range and difficulty are restored, so
                    // the figure matches the selected row.
                    GetCurrentEnableQuestionCount();

                    btnParamDel.Enabled = btnParaUpdate.Enabled = true;
                    btnParamAdd.Enabled = false;
                }
                else
                {
                    btnParamDel.Enabled = btnParaUpdate.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Also wired to difficulty commits and per-row knowledge point changes, so any of these
        /// refreshes the available count and the state of Add.
        /// </summary>
        private void cmbQuestionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For question type value "4", the score label reads per blank ("每空分数") instead of per
            // question.
            if (cmbQuestionType.SelectedValue.ToString() == "4")
            {
                lblScoreTitle.Text = "每空分数：";
            }
            else
            {
                lblScoreTitle.Text = "每题分数：";
            }
            GetCurrentEnableQuestionCount();   

            //如果不存在题型/难易度组合，则新增选项变为可用
           if (numQuetionNum.Value > 0)
            {
                btnParamAdd.Enabled = ParamNotExist(cmbQuestionType.Text.Trim(), cmbEasyLevel.Text.Trim());
            }
        }

        /// <summary>
        /// 获取当前试卷符合规定的可用题目数量
        /// </summary>
        private void GetCurrentEnableQuestionCount()
        {
            // Nothing is queried until both a question type and a source store are selected.
            if (cmbQuestionType.SelectedValue != null)
            {
                // Despite its name, storeId holds the selected question type's value. The store
                // itself comes from cmbSourceStore.
                string storeId = cmbQuestionType.SelectedValue.ToString().Trim();
                string knowPoint = GetQuestionKnowleadge();
                // An empty string is passed when no difficulty is selected.
                string easyLevel = cmbEasyLevel.SelectedValue != null ? cmbEasyLevel.SelectedValue.ToString() : "";

                if (this.cmbSourceStore.SelectedValue != null)
                {
                    int iCount = pml.GetEnableQuestionCount(this.cmbSourceStore.SelectedValue.ToString().Trim(), storeId, knowPoint, easyLevel);

                    txtEnableCount.Text = iCount.ToString();

                    // Refreshes the shortage warning against the new count, the same way
                    // numQuetionNum_ValueChanged does.
                    if (iCount < numQuetionNum.Value) errorProvider1.SetError(this.numQuetionNum, "题库中可用题目不足"); else errorProvider1.SetError(this.numQuetionNum, "");
                }
            }
        }

        /// <summary>
        /// Reloads ucKownPoint1 with the chosen store's knowledge points, shown by MC and keyed by
        /// DM. When the lookup returns null, the previous list stays.
        /// </summary>
        private void cmbSourceStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbSourceStore.SelectedValue != null)
            {
                DataTable dt = pml.ReadKownpoint(cmbSourceStore.SelectedValue.ToString());
                ucKownPoint1.DisplayMemeber = "MC";
                ucKownPoint1.ValueMemBer = "DM";
                if (dt != null) ucKownPoint1.DataSourse = dt;
                tBtnSave.Enabled = true;
            }

            GetCurrentEnableQuestionCount();
        }

        /// <summary>
        /// Reuses the current pme with a new id and the name entered in the dialog, and stores it
        /// as an additional template. Adding the node then selects it, as in New.
        /// </summary>
        private void mniCopyTo_Click(object sender, EventArgs e)
        {
            DlgNewModeName dm = new DlgNewModeName();
            if (dm.ShowDialog() == DialogResult.OK)
            {
                this.pme.ModeId = pml.GenNewModeId();
                this.pme.ModeName = dm.ModeName;
                //加入到数据表中
                pml.AddMode(pme);
                numTotalScore.Value = 100;
                txtModeName.Tag = pme.ModeId;
                // Assigning SelectedText replaces only the selected part of the box's text.
                txtModeName.SelectedText = pme.ModeName;
                TreeViewAddNode(pme);
            }
        }

        /// <summary>
        /// Template-only actions are enabled on template nodes, and New only on root or store
        /// nodes. With no node selected, the items keep their previous state.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (tvModeList.SelectedNode != null && tvModeList.SelectedNode.Level == 2)
            {
                mniCopyTo.Enabled = mniDel.Enabled = mniExport.Enabled = mniGenPaper.Enabled = mniDistribExam.Enabled = true;
                mniNew.Enabled = false;
            }
            else if (tvModeList.SelectedNode != null)
            {
                mniCopyTo.Enabled = mniDel.Enabled = mniExport.Enabled = mniGenPaper.Enabled = mniDistribExam.Enabled = false;
                mniNew.Enabled = true;
            }
        }

        /// <summary>
        /// Selects the node under the pointer on any button press, so the context menu acts on the
        /// node that was clicked. Pressing on empty space clears the editor and the selection.
        /// </summary>
        private void tvModeList_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo tvhi = tvModeList.HitTest(e.X, e.Y);
            if (tvhi.Node != null)
            {
                tvModeList.SelectedNode = tvhi.Node;
            }
            else
            {
                ResetAll();
                //界面端状态更新
                this.tBtnOutport.Enabled = this.tBtnGenPaper.Enabled = this.tBtnNewExam.Enabled = this.tBtnDel.Enabled = false;
                tvModeList.SelectedNode = null;
            }
        }

        /// <summary>
        /// Called from Dispose. Unsaved changes are saved by calling the Save handler directly,
        /// with the same name checks as a toolbar save.
        /// </summary>
        private void CheckSave()
        {
            if (IsDuty)
            {
                if (MessageBox.Show("是否保存当前更改?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    tBtnSave_Click(new object(), new EventArgs());
                }
            }
        }

        /// <summary>
        /// Opens the publish dialog for pme's id and name; this needs a template to have been
        /// loaded.
        /// </summary>
        private void tBtnNewExam_Click(object sender, EventArgs e)
        {
            DlgExamInfo fm = new DlgExamInfo(pme.ModeId, pme.ModeName);
            fm.ShowDialog();
        }

        private void cmbPaperType_SelectedIndexChanged(object sender, EventArgs e)
        {
            tBtnSave.Enabled = true;
        }

        /// <summary>
        /// Acts only while the grid tab is visible, and only when the current row's ModeId differs
        /// from pme. Without this check, rebinding or tree-driven changes would reload the same
        /// template again.
        /// </summary>
        private void dgvModeList_SelectionChanged(object sender, EventArgs e)
        {
            // dv is indexed with the grid's current row index, so the lookup reads the same view
            // that the grid is bound to.
            if (dv != null && dv.Count >0 && tabControl1.SelectedTab == tabPage2 && (pme == null || pme.ModeId.Trim()!= dv[dgvModeList.CurrentRow.Index].Row["ModeId"].ToString().Trim()))
            {
                // Performs the same load and control enabling as the tree's AfterSelect, but it
                // does not reset IsDuty and catches no exceptions.
                pme = pml.GetModeDetail(dgvModeList.CurrentRow.Cells["ColModeId"].Value.ToString());
                cmbSourceStore.SelectedValue = pme.SourseStoreId;
                numTotalScore.Value = pme.TotalScore;
                ucKownPoint1.SetKownpointShow(pme.KnowPoint);
                ShowModeParams(pme.ModeId);
                errorProvider1.SetError(this.numQuetionNum, "");
                txtModeName.Text = pme.ModeName;
                txtModeName.Tag = pme.ModeId;
                tBtnOutport.Enabled = tBtnGenPaper.Enabled = tBtnNewExam.Enabled = tBtnDel.Enabled = true;
                tableLayoutPanel1.Enabled = true;
            }
        }
    }
}
