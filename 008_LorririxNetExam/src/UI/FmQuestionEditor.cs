/*
 * Shows the questions of one store in a read-only grid, one tab per question type, and lets the
 * user add, edit, delete, copy, cut, import, export and filter them. The constructor reads the
 * store's DataSet through QuestionStoreBll, wraps its "Store_Questions" table in a DataView bound
 * to the grid, and binds the knowledge-point and difficulty lookups. The one grid control moves
 * onto whichever tab is selected, and each filter change rebuilds the view's RowFilter from
 * questionType, KownFilter and EasyFilter. Each selection change rebuilds the shared question
 * field, which the edit dialog receives and which the dialog's refresh and move events feed back
 * into the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using Lorririx.API.Common;
using Lorririx.NetExam;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    public class FmQuestionEditor : Form
    {
        /// <summary>
        /// Business-layer object used for the reads, deletes, adds and exports of this form; the
        /// drag-drop import creates its own instance instead.
        /// </summary>
        private QuestionStoreBll store;
        /// <summary>
        /// Entity for the current grid row, rebuilt on each selection change and handed to the edit
        /// dialog; LocalMemoryUpdate replaces it with the dialog's result, and copy and cut reuse
        /// it as a scratch object.
        /// </summary>
        private QuestionEntity question = null;

        /// <summary>
        /// Store id from the constructor; it keys every read and write, while copy and cut write to
        /// the store id their dialog returns.
        /// </summary>
        private string StoreId;
        /// <summary>
        /// Replaced on each LoadData; the code uses its "Store_Questions", "Store_KownPoint" and
        /// "Store_OprateStep" tables.
        /// </summary>
        private DataSet dsQuestion;
        /// <summary>
        /// The grid's data source; grid row indexes are view indexes, not table indexes, so rows
        /// are always found through dvQuestion[index].Row.
        /// </summary>
        private DataView dvQuestion;
        /// <summary>
        /// Type code of the selected tab, "1" to "7"; it starts at "1" because the designer shows
        /// tplSingle first, and it leads every RowFilter.
        /// </summary>
        private string questionType = "1";
        /// <summary>
        /// Either empty or a clause such as " and KnowRange = '03'", appended after the type
        /// clause.
        /// </summary>
        private string KownFilter = "";
        /// <summary>
        /// Either empty, an EasyLevel clause, or the ErrTimes clause chosen when the difficulty
        /// combo's value is "9".
        /// </summary>
        private string EasyFilter = "";

        /// <summary>
        /// Last editor dialog opened; kept so dgvQuestion_SelectionChanged can push the newly
        /// selected question into it while it is visible.
        /// </summary>
        private DlgQuesEditor dlgEditor = null;
        /// <summary>
        /// Knowledge-point table; after BindKownPoint it carries an extra placeholder row at index
        /// 0 that only the toolbar combo uses.
        /// </summary>
        private DataTable tblKown = null;
      
        /// <summary>
        /// BindKownPoint reads tblKown, which only LoadData sets, so LoadData must run first.
        /// </summary>
        public FmQuestionEditor(string _storeId)
        {
            InitializeComponent();
            store = new QuestionStoreBll();
            StoreId = _storeId;

            LoadData();
            BindKownPoint();
            BindEasyLevel();
        }

        /// <summary>
        /// Rereads the whole store, replaces the dataset and view, and reapplies the current
        /// filters, so a reload keeps the tab, knowledge-point and difficulty filters but not a
        /// search-text or find filter. If the read throws, the message box shows the error and
        /// dsQuestion keeps its earlier value.
        /// </summary>
        private void LoadData()
        {
            try
            {
                dsQuestion = store.ReadQuestionList(StoreId);
                this.dvQuestion = new DataView(dsQuestion.Tables["Store_Questions"]);
                // With questionType "2", KownFilter " and KnowRange = '03'" and no difficulty
                // filter, this gives "QuesType = '2' and KnowRange = '03'".
                dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;
                dgvQuestion.AutoGenerateColumns = false;
                dgvQuestion.DataSource = dvQuestion;
                // Marking every row Unchanged means a later Delete marks a row Deleted, which the
                // view's default row-state filter hides from the grid.
                dvQuestion.Table.AcceptChanges();
                this.tblKown = dsQuestion.Tables["Store_KownPoint"];
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "题目加载失败");
            }
           
        }

        /// <summary>
        /// Fills the toolbar knowledge-point combo and the grid's knowledge-point column from
        /// tblKown. The grid column gets a copy taken before the placeholder is inserted, so it
        /// holds only real points, while the combo also shows "(知识点)" with an empty code first.
        /// btnSetKown_Click calls this again with a freshly read table, so the placeholder appears
        /// once per table.
        /// </summary>
        private void BindKownPoint()
        {
            DataTable t = tblKown.Copy();
            DataRow newRow = tblKown.NewRow();
            newRow["DM"] = "";
            newRow["MC"] = "(知识点)";
            // The placeholder must stay at index 0: cmbKownPoints_SelectedIndexChanged treats
            // index 0 as "no knowledge-point filter".
            tblKown.Rows.InsertAt(newRow,0);
            tblKown.AcceptChanges();

            this.cmbKownPoints.ComboBox.DisplayMember = "MC";
            this.cmbKownPoints.ComboBox.ValueMember = "DM";
            this.cmbKownPoints.ComboBox.DataSource = this.tblKown ;

            this.colKown.DisplayMember = "MC";
            this.colKown.ValueMember = "DM";
            this.colKown.DataSource = t;
        
        }

        /// <summary>
        /// Binds the grid's difficulty column and the toolbar difficulty combo to two lists from
        /// Func.getEasyLevel that differ only in the flag. cmbEasy_SelectedIndexChanged treats the
        /// combo's index 0 as "no filter" and its value "9" as the error-count filter.
        /// </summary>
        private void BindEasyLevel()
        {
            colLevel.DisplayMember = "TextField";
            colLevel.ValueMember = "ValueField";
            colLevel.DataSource = Func.getEasyLevel(false);

            cmbEasy.ComboBox.DisplayMember = "TextField";
            cmbEasy.ComboBox.ValueMember = "ValueField";
            cmbEasy.ComboBox.DataSource = Func.getEasyLevel(true);
        }

        /// <summary>
        /// Maps the selected tab to its type code, moves the shared grid onto that page, rebuilds
        /// the filter and relabels the columns. A tab that matches none of the branches leaves
        /// questionType as it was.
        /// </summary>
        private void tabQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabQuestion.SelectedTab == tplSingle)
            {
                questionType = "1";
                // Adding the grid to another page's Controls takes it off the page it was on, so
                // only one grid ever exists.
                tplSingle.Controls.Add(dgvQuestion);
            }
            else if (this.tabQuestion.SelectedTab == tplMany)
            {
                questionType = "2";
                tplMany.Controls.Add(dgvQuestion);
            }
            else if (this.tabQuestion.SelectedTab == tplJudge)
            {
                questionType = "3";
                tplJudge.Controls.Add(dgvQuestion);
            }
            else if (this.tabQuestion.SelectedTab == tplCalking)
            {
                questionType = "4";
                tplCalking.Controls.Add(dgvQuestion);
            }
            else if (this.tabQuestion.SelectedTab == tplOprateStep)
            {
                this.tplOprateStep.Controls.Add(dgvQuestion);
                questionType = "5";
            }
            else if (this.tabQuestion.SelectedTab == tpApply)
            {
                questionType = "6";
                tpApply.Controls.Add(this.dgvQuestion);
            }
            else if (this.tabQuestion.SelectedTab == tpInput)
            {
                questionType = "7";
                tpInput.Controls.Add(this.dgvQuestion);
            }

            // Rebuilt from the type and the two combo filters only, so switching tabs drops any
            // search-text or find filter.
            this.dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;

            LayoutGriedViewColumnText();
        }

        /// <summary>
        /// 根据题目类型，动态更新列标题
        /// </summary>
        private void LayoutGriedViewColumnText()
        {
            // Cases "4" and "7" rename ColX1 and case "7" hides the answer and knowledge-point
            // columns. These lines restore them before the switch so those changes do not leak
            // into other types.
            ColAnswer.Visible = colKown.Visible = true;
            // "选项A" is the designer's header for Option1; cases "4" and "7" replace it.
            ColX1.HeaderText = "选项A";     

            // Cases "1" and "2" show all six options and the file column. "3" shows only the file
            // column of these. "5" shows five options. "6" shows five options and leaves ColFile
            // as the previous tab set it.
            switch (questionType)
            {
                case "1":
                    ColFile.Visible = ColX6.Visible = ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = true;
                    break;
                case "2":
                    ColFile.Visible = ColX6.Visible = ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible =  ColX1.Visible = true;
                    break;
                // Judgement questions use no option columns, so all six are hidden.
                case "3":
                    ColFile.Visible = true;
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = false;
                    break;
                // For this type the Option1 column holds an ordering requirement rather than an
                // option, hence the new header.
                case "4":
                    ColX1.HeaderText = "顺序要求";
                    ColFile.Visible = ColX1.Visible = true;
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = false;
                    break;
                case "5":
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = true;
                    ColFile.Visible = true;
                    break;
                // ColFile is not set here, so after tab "7" it stays hidden and after any other
                // tab it stays visible.
                case "6" :
                    ColX6.Visible = false;
                    ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = ColX1.Visible = true;
                    break;
                // For this type Option1 holds a time requirement; the answer, knowledge-point,
                // file and other option columns are hidden.
                case "7":
                    ColX1.HeaderText = "时间要求";
                    ColX1.Visible = true;
                    ColX6.Visible = ColX5.Visible = ColX4.Visible = ColX3.Visible = ColX2.Visible = colKown.Visible = false;
                    ColFile.Visible = false;
                    ColAnswer.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Draws a 1-based row number in the row header, right-aligned and vertically centred;
        /// subtracting 4 keeps the text off the header's right edge. Row index 0 draws "1", and
        /// since the numbers come from view positions they restart from 1 after each filter change.
        /// </summary>
        private void dgvQuestion_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgvQuestion.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgvQuestion.RowHeadersDefaultCellStyle.Font, rectangle, dgvQuestion.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);

        }

        #region 功能菜单

        /// <summary>
        /// Opens the editor for a new question of the current tab's type and wires its refresh and
        /// move events to this form; when the dialog returns OK the whole list is reloaded from the
        /// store.
        /// </summary>
        private void tBtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                dlgEditor = new DlgQuesEditor(StoreId, questionType);
                dlgEditor.doRefresh += new DlgQuesEditor.QuestionRefreshHandler(LocalMemoryUpdate);
                dlgEditor.doMoveNext += new DlgQuesEditor.MoveNextHandler(dlgEditor_doMoveNext);
                dlgEditor.doMovePrev += new DlgQuesEditor.MovePrevHandler(dlgEditor_doMovePrev);
                if (dlgEditor.ShowDialog() == DialogResult.OK) LoadData();
                dlgEditor.Dispose();
            }
            catch (Exception Ex)
            {
                string s = Ex.StackTrace;
            }
        }

        /// <summary>
        /// After a successful import the list is reloaded. Convert.ToString turns a null
        /// SelectedValue into an empty string.
        /// </summary>
        private void tBtnImport_Click(object sender, EventArgs e)
        {
            // The codes selected in the two filter combos are handed to the import dialog as defaults.
            DlgImportQuestion dlg = new DlgImportQuestion(this.StoreId, Convert.ToString(cmbKownPoints.ComboBox.SelectedValue), Convert.ToString(cmbEasy.ComboBox.SelectedValue));
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.LoadData();
            }
        }

        /// <summary>
        /// Deletes the selected questions after a Yes confirmation, one store call per row.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (this.dgvQuestion.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("您确定要删除选中的题目吗？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int lost = 0;
                    foreach (DataGridViewRow Row in this.dgvQuestion.SelectedRows)
                    {
                        // Grid indexes equal view indexes because the grid is bound to dvQuestion.
                        DataRow r = dvQuestion[Row.Index].Row;
                        // A positive count means the store removed the question; only then is the
                        // local row deleted, which hides it from the view.
                        int num = store.DelQuestion(StoreId, r["QuesId"].ToString().Trim());
                        if (num > 0)
                            r.Delete();
                        else
                            lost++;
                    }

                    // For five selected rows of which two return 0, the message reports 2
                    // failures; successful rows are already gone from the grid.
                    if (lost > 0)
                        MessageBox.Show("抱歉，由于系统原因，共有 " + lost.ToString() + " 条删除失败。","失败");          
                }
            
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// Opens the editor on the question built by the last selection change. The dialog stays
        /// referenced in dlgEditor, so its move-next and move-prev events change the grid's current
        /// row and the selection handler rebinds the still-open dialog.
        /// </summary>
        private void tBtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                dlgEditor = new DlgQuesEditor(StoreId, question);
                dlgEditor.doRefresh += new DlgQuesEditor.QuestionRefreshHandler(LocalMemoryUpdate);
                dlgEditor.doMoveNext += new DlgQuesEditor.MoveNextHandler(dlgEditor_doMoveNext);
                dlgEditor.doMovePrev += new DlgQuesEditor.MovePrevHandler(dlgEditor_doMovePrev);
                dlgEditor.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// Asks for a target store through DlgQuestionCopy, passing the selected count as text and
        /// the "复制" label; the dialog's QuestionCopy event delivers the chosen store id to
        /// QuestionCopy.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            int sdgvs = this.dgvQuestion.SelectedRows.Count;
            if (sdgvs > 0)
            {
                DlgQuestionCopy dlg = new DlgQuestionCopy(StoreId , sdgvs.ToString(),"复制");
                dlg.QuestionCopy += new DlgQuestionCopy.QuestionCopyHandler(QuestionCopy);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// Copies each selected row into the target store. For each row the one shared entity is
        /// filled from the row's columns, given the row's operation steps from "Store_OprateStep",
        /// and passed to AddQuestion. Local data is untouched, and the completion message appears
        /// whatever happened per row.
        /// </summary>
        private void QuestionCopy(string selectedStoreId)
        {
            question = new QuestionEntity();
            foreach (DataGridViewRow Row in this.dgvQuestion.SelectedRows)
            {
                DataRow tempRow = dvQuestion[Row.Index].Row;

                question.questionID = tempRow["QuesId"].ToString();
                question.questionType = tempRow["QuesType"].ToString().Trim();
                question.questionDescript = tempRow["Descript"].ToString().Trim();
                question.questionContent = tempRow["Content"].ToString().Trim();
                question.imageFile = tempRow["imagePath"].ToString().Trim();
                question.easyLevel = tempRow["EasyLevel"].ToString().Trim();
                question.knowPoint = tempRow["KnowRange"].ToString().Trim();
                question.optionA = tempRow["Option1"].ToString().Trim();
                question.optionB = tempRow["Option2"].ToString().Trim();
                question.optionC = tempRow["Option3"].ToString().Trim();
                question.optionD = tempRow["Option4"].ToString().Trim();
                question.optionE = tempRow["Option5"].ToString().Trim();
                question.optionF = tempRow["Option6"].ToString().Trim();
                question.answer = tempRow["QuesKey"].ToString().Trim();
                question.Analytic = tempRow["Analytic"].ToString().Trim();
                // The id goes into the Select expression without quotes, so it is read as a
                // numeric literal; a matching id "12" gives "QuesId = 12".
                question.AddOprateStep(this.dsQuestion.Tables["Store_OprateStep"].Select("QuesId = " + question.questionID));

                // Each add has its own try, so one failing row does not stop the rest of the
                // selection.
                try
                {
                    store.AddQuestion(selectedStoreId, question);
                }
                catch
                {
                }
            }


            MessageBox.Show("复制完成!", "提示");
        }

        /// <summary>
        /// Moves each selected row to the target store: it fills the shared entity the same way as
        /// QuestionCopy, adds it to the target, then deletes it from this store and hides the local
        /// row.
        /// </summary>
        private void QuestionCut(string selectedStoreId)
        {
            question = new QuestionEntity();
            foreach (DataGridViewRow Row in this.dgvQuestion.SelectedRows)
            {
                DataRow tempRow = dvQuestion[Row.Index].Row;

                question.questionID = tempRow["QuesId"].ToString();
                question.questionType = tempRow["QuesType"].ToString().Trim();
                question.questionDescript = tempRow["Descript"].ToString().Trim();
                question.questionContent = tempRow["Content"].ToString().Trim();
                question.imageFile = tempRow["imagePath"].ToString().Trim();
                question.easyLevel = tempRow["EasyLevel"].ToString().Trim();
                question.knowPoint = tempRow["KnowRange"].ToString().Trim();
                question.optionA = tempRow["Option1"].ToString().Trim();
                question.optionB = tempRow["Option2"].ToString().Trim();
                question.optionC = tempRow["Option3"].ToString().Trim();
                question.optionD = tempRow["Option4"].ToString().Trim();
                question.optionE = tempRow["Option5"].ToString().Trim();
                question.optionF = tempRow["Option6"].ToString().Trim();
                question.answer = tempRow["QuesKey"].ToString().Trim();
                question.Analytic = tempRow["Analytic"].ToString().Trim();
                question.AddOprateStep(this.dsQuestion.Tables["Store_OprateStep"].Select("QuesId = " + question.questionID));

                // If AddQuestion throws, the delete and the local removal are skipped for that
                // row, so it stays in this store.
                try
                {
                    store.AddQuestion(selectedStoreId, question);
                    // The returned count is not inspected here; the local row is deleted whenever
                    // this call does not throw.
                    store.DelQuestion(StoreId, tempRow["QuesId"].ToString().Trim());
                    tempRow.Delete();
                }
                catch
                {
                }
            }
            MessageBox.Show("剪切完成!", "提示");
        }

        /// <summary>
        /// Same flow as btnCopy_Click, but the dialog is labelled "剪切" and its event is routed to
        /// QuestionCut.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            int sdgvs = this.dgvQuestion.SelectedRows.Count;
            if (sdgvs > 0)
            {
                DlgQuestionCopy dlg = new DlgQuestionCopy(StoreId, this.dgvQuestion.SelectedRows.Count.ToString(), "剪切");
                dlg.QuestionCopy += new DlgQuestionCopy.QuestionCopyHandler(QuestionCut);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("请选择题目。");
            }
        }

        /// <summary>
        /// The find dialog raises Find with a filter expression that dlgFind_Find applies.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            DlgQuestionFind dlg = new DlgQuestionFind();
            dlg.Find += new DlgQuestionFind.FindHandler(dlgFind_Find);
            dlg.ShowDialog();
        }

        /// <summary>
        /// Replaces the whole filter with the type clause plus the dialog's expression, so the
        /// knowledge-point and difficulty filters are dropped; the expression must be valid
        /// DataView syntax or setting RowFilter throws.
        /// </summary>
        private void dlgFind_Find(string filter)
        {
            dvQuestion.RowFilter = "QuesType='" + questionType + "' and  " + filter;
        }

        #region 在编辑器切换试题

        /// <summary>
        /// Moves the grid one row down and calls the selection handler directly so the open editor
        /// receives that row; on the last row nothing changes. Any exception, such as no current
        /// row, is caught and ignored.
        /// </summary>
        void dlgEditor_doMoveNext()
        {
            try
            {
                int i = dgvQuestion.CurrentRow.Index;
                if (i < dgvQuestion.Rows.Count - 1)
                {
                    i++;
                    this.dgvQuestion.CurrentCell = this.dgvQuestion[0, i];
                    dgvQuestion_SelectionChanged(dgvQuestion, new EventArgs());
                }
            }
            catch{}
        }

        /// <summary>
        /// Mirror of dlgEditor_doMoveNext: moves one row up and stops at row 0.
        /// </summary>
        void dlgEditor_doMovePrev()
        {
            try
            {
                int i = dgvQuestion.CurrentRow.Index;
                if (i > 0)
                {
                    i--;
                    this.dgvQuestion.CurrentCell = this.dgvQuestion[0, i];
                    dgvQuestion_SelectionChanged(dgvQuestion, new EventArgs());
                }
            }
            catch { }
        }

        #endregion

        #endregion

        #region 载入编辑框及格子编辑处理逻辑

        /// <summary>
        /// Rebuilds question from the current view row, including its operation steps, and pushes
        /// it into the editor when that dialog is open. With no current row the lookup throws, the
        /// catch ends the handler, and question is left as the fresh empty entity.
        /// </summary>
        private void dgvQuestion_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                question = new QuestionEntity();
                //打开资料库的protGuestion
                DataRow Row = dvQuestion[this.dgvQuestion.CurrentRow.Index].Row;
                //对资料库的数据进行赋值
                question.questionID = Row["QuesId"].ToString().Trim();
                question.questionType = Row["QuesType"].ToString().Trim();
                question.questionDescript = Row["Descript"].ToString().Trim();
                question.questionContent = Row["Content"].ToString().Trim();
                question.imageFile = Row["imagePath"].ToString().Trim();
                question.easyLevel = Row["EasyLevel"].ToString().Trim();
                question.knowPoint = Row["KnowRange"].ToString().Trim();
                question.optionA = Row["Option1"].ToString().Trim();
                question.optionB = Row["Option2"].ToString().Trim();
                question.optionC = Row["Option3"].ToString().Trim();
                question.optionD = Row["Option4"].ToString().Trim();
                question.optionE = Row["Option5"].ToString().Trim();
                question.optionF = Row["Option6"].ToString().Trim();
                question.answer = Row["QuesKey"].ToString().Trim();
                question.Analytic = Row["Analytic"].ToString().Trim();
                // Operation steps live in a separate table and are matched by QuesId, inserted
                // unquoted into the Select expression.
                question.AddOprateStep(this.dsQuestion.Tables["Store_OprateStep"].Select("QuesId = " +Row["QuesId"].ToString().Trim() ));

                // Rebinding only while the dialog is visible keeps a closed editor from being
                // updated.
                if (dlgEditor != null && dlgEditor.Visible) dlgEditor.BindQuestion(question);

            }
            catch { }
        }

        /// <summary>
        /// Handler for the editor's doRefresh event: writes the saved entity into the dataset so
        /// the grid shows it without a reload. An entity without an id becomes a new row appended
        /// to the table, which the view shows if it matches the filter; otherwise the row at the
        /// grid's current cell is overwritten. QuesId and the operation steps are not written into
        /// the dataset here.
        /// </summary>
        private void LocalMemoryUpdate(QuestionEntity q)
        {
            try
            {
                question = q;
                DataRow Row = null;

                // A null or empty id marks a question that was just added through the editor.
                if (question.questionID == null || question.questionID == "")
                {
                    Row = this.dsQuestion.Tables["Store_Questions"].NewRow();
                    this.dsQuestion.Tables["Store_Questions"].Rows.Add(Row);
                }
                else
                {
                    // Relies on the grid's current row still being the edited question; the move
                    // handlers keep the two aligned by rebinding the dialog whenever they change
                    // the row.
                    Row = dvQuestion[this.dgvQuestion.CurrentCell.RowIndex].Row;
                }

                Row["QuesType"] = question.questionType;
                Row["Descript"] = question.questionDescript;
                Row["Content"] = question.questionContent;
                Row["KnowRange"] = question.knowPoint;
                Row["EasyLevel"] = question.easyLevel;
                Row["QuesKey"] = question.answer;
                Row["Analytic"] = question.Analytic;
                Row["imagePath"] = question.imageFile;
                Row["Option1"] = question.optionA;
                Row["Option2"] = question.optionB;
                Row["Option3"] = question.optionC;
                Row["Option4"] = question.optionD;
                Row["Option5"] = question.optionE;
                Row["Option6"] = question.optionF;

                // AcceptChanges leaves the row Unchanged, so these local edits are not kept as
                // pending changes in the dataset.
                Row.AcceptChanges();
            }
            catch { }
        }

        /// <summary>
        /// The selection handler has already rebuilt question for the clicked row, so editing opens
        /// on it.
        /// </summary>
        private void dgvQuestion_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.tBtnEdit_Click(sender, new EventArgs());
        }
        #endregion

        /// <summary>
        /// Delete, cut and copy are enabled only when at least one row is selected; find and the
        /// batch items stay enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            int sdgvs = this.dgvQuestion.SelectedRows.Count;
            mniDelete.Enabled = mniCut.Enabled = mniCopy.Enabled = sdgvs > 0;
        }

        /// <summary>
        /// Having a handler at all stops the grid's default error dialog, for example when a
        /// KnowRange code has no match in the knowledge-point column's list.
        /// </summary>
        private void dgvQuestion_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        //将WORD或EXCEL文件拖至表格中，实现快速导入
        private void dgvQuestion_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is imported. It is turned into a DataTable, template
            // column names are mapped to the store's names, type names become codes, missing
            // defaults come from the active filters, and the table goes to ImportQuestions
            // followed by a full reload. Any exception shows one generic message.
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
            DataTable dt = null;
            Lorririx.API.Common.DataImport dsDataImport = new Lorririx.API.Common.DataImport();
            // A separate business object; it hides the field of the same name inside this handler.
            QuestionStoreBll store = new QuestionStoreBll();
            try
            {
                dt = dsDataImport.ImportFromExcelOrWord(s[0]);

                //对模板存在的差异进行调整
                Dictionary<string, string> columnDic = Lorririx.API.Common.QuestionFieldBinder.getQuestionColumnDictionary();
                foreach (string key in columnDic.Keys)
                {
                    // Each template column found in the file is renamed to the dictionary's target
                    // name; absent keys are skipped.
                    if (dt.Columns.Contains(key)) dt.Columns[key].ColumnName = columnDic[key];
                }
                dt.AcceptChanges();
                //如果存在QuesType和Descript字段，则认为是题目的集合数据表
                if (dt != null && dt.Columns.Contains("QuesType") && dt.Columns.Contains("Descript"))
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Type text from the file is converted to a code; "(未知)" or an empty
                        // result falls back to the current tab's type, so untyped rows land in the
                        // tab being viewed.
                        row["QuesType"] = Lorririx.API.Common.Func.GetQuestionTypeCode(row["QuesType"].ToString().Trim());
                        if (row["QuesType"].ToString().Trim() == "(未知)" || row["QuesType"].ToString().Trim() == "")
                        {
                            row["QuesType"] = this.questionType;
                        }
                    }

                    //如刚添加了新字段，筛选重绑一次默认值
                    if (this.KownFilter != string.Empty && !dt.Columns.Contains("KnowRange"))
                    {
                        // Only when a knowledge-point filter is active and the file has no such
                        // column, every row gets the combo's code, so imported rows show under the
                        // current filter after reload.
                        dt.Columns.Add("KnowRange");
                        foreach (DataRow row in dt.Rows)
                        {
                            row["KnowRange"] = cmbKownPoints.ComboBox.SelectedValue;
                        }
                    }

                    // Same rule for difficulty: the active difficulty code is applied only when
                    // the file has no EasyLevel column.
                    if (this.EasyFilter != string.Empty && !dt.Columns.Contains("EasyLevel"))
                    {
                        dt.Columns.Add("EasyLevel");
                        foreach (DataRow row in dt.Rows)
                        {
                            row["EasyLevel"] = cmbEasy.ComboBox.SelectedValue;
                        }
                    }

                    dt.AcceptChanges();

                    // The whole prepared table is handed to the store, then LoadData reloads so
                    // the grid shows what the store now holds.
                    store.ImportQuestions(StoreId, dt);
                    this.LoadData();                   
                }
                else
                {
                    MessageBox.Show("抱歉，文件格式不符合要求，无法导入。");
                }
            }
            catch
            {
                MessageBox.Show("导入过程中出现异常，可能是文件格式非法。"); 
            }
        }

        /// <summary>
        /// Shows the copy cursor only when the first dropped file name ends in "doc" or "xls",
        /// compared in lower case: "a.DOC" is accepted and "a.docx" is not. Data that is not a file
        /// drop leaves Effect unchanged.
        /// </summary>
        private void dgvQuestion_DragEnter(object sender, DragEventArgs e)
        {
            //如果拖的是doc文档或者xls文档
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (s[0].ToLower().EndsWith("doc") || s[0].ToLower().EndsWith("xls"))
                    e.Effect = DragDropEffects.Copy;
                else e.Effect = DragDropEffects.None;
            }
        }

        //将题库中的题目导出至EXCEL报表
        private void tBtnExport_Click(object sender, EventArgs e)
        {
            // Exports the store to an Excel file in a chosen folder, named from the form's Tag
            // text plus "题目.xls": a Tag of "Math" gives "Math题目.xls", a null Tag gives just
            // "题目.xls". After success the user may open the folder.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The form is disabled while ExportQuestions runs on the UI thread and re-enabled
                // once the export and the optional folder opening are done.
                this.Enabled = false;
                bool isSuccessed = false;
                try
                {
                    string strTmp = this.Tag != null ? this.Tag.ToString() : "";
                    string FilePath = dlg.SelectedPath + @"\" + strTmp + "题目.xls";
                    store.ExportQuestions(StoreId, FilePath);
                    isSuccessed = true;
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "操作失败");
                }

                if (isSuccessed && MessageBox.Show("导出成功，是否打开文件夹？", "成功", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    try
                    {
                        // Passing a folder path to Process.Start opens it in the shell.
                        System.Diagnostics.Process.Start(dlg.SelectedPath);
                    }
                    catch (Exception Ex)
                    {
                        MessageBox.Show(Ex.Message, "操作失败");
                    }
                }
                this.Enabled = true;
            }
        }

        //按条件查找
        private void cmbSearchKey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                dvQuestion.RowFilter = "QuesType='" + questionType + "' and  Descript like '%" + cmbSearchKey.Text.Replace("'", "''") + "%'";
            }
            catch { }
        }

        //按知识点过滤显示，不会更新内存数据集，仅过滤显示
        private void cmbKownPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbKownPoints.SelectedIndex > 0)
            {
                KownFilter = " and KnowRange = '" + cmbKownPoints.ComboBox.SelectedValue.ToString() + "'"; 
            }
            else
            {
                KownFilter = "";
            }
            dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter;
            
        }

        //按难易度过滤显示
        private void cmbEasy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbEasy.SelectedIndex > 0)
                {
                    if (cmbEasy.ComboBox.SelectedValue.ToString().Trim() == "9")
                        EasyFilter = " and (ErrTimes is not null and ErrTimes > 0)";
                    else
                        EasyFilter = " and EasyLevel = '" + cmbEasy.ComboBox.SelectedValue.ToString() + "'"; 
                }
                else
                {
                    EasyFilter = "";
                }
                dvQuestion.RowFilter = "QuesType = '" + questionType + "'" + KownFilter + EasyFilter; 
            }
            catch
            {
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the batch dialog with the store id, the grid, the view and tblKown, which still
        /// holds the placeholder row at index 0.
        /// </summary>
        private void mniSetKown_Click(object sender, EventArgs e)
        {
            DlgBatchApply dlg = new DlgBatchApply(this.StoreId,this.dgvQuestion,this.dvQuestion,tblKown);
            dlg.ShowDialog();
        }

        private void mniSetEasy_Click(object sender, EventArgs e)
        {
            // Same dialog through the overload without a knowledge-point table.
            DlgBatchApply dlg = new DlgBatchApply(this.StoreId, this.dgvQuestion, this.dvQuestion);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 手工编辑知识点
        /// </summary>
        private void btnSetKown_Click(object sender, EventArgs e)
        {
            // After OK the knowledge points are reread from the store and rebound; BindKownPoint
            // adds one placeholder to the new table and gives the grid column a fresh copy.
            DlgKownPointSet dlg = new DlgKownPointSet(StoreId);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tblKown = store.ReadStoreKownPoint(StoreId);
                BindKownPoint();
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Container for the designer-created components that need disposal, such as the tooltip
        /// and context menu.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form's controls. The grid starts on tplSingle, matching questionType "1"; it
        /// is read-only with full-row selection and accepts drops for the drag import. The tabs are
        /// added in the order single, multiple, judgement, fill-in, short answer, operation,
        /// typing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmQuestionEditor));
            this.tplCalking = new System.Windows.Forms.TabPage();
            this.tplMany = new System.Windows.Forms.TabPage();
            this.tplOprateStep = new System.Windows.Forms.TabPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tplJudge = new System.Windows.Forms.TabPage();
            this.tabQuestion = new System.Windows.Forms.TabControl();
            this.tplSingle = new System.Windows.Forms.TabPage();
            this.dgvQuestion = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mniCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniSetKown = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSetEasy = new System.Windows.Forms.ToolStripMenuItem();
            this.tpApply = new System.Windows.Forms.TabPage();
            this.tpInput = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.panel13 = new System.Windows.Forms.Panel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.tBtnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnEdit = new System.Windows.Forms.ToolStripButton();
            this.tBtnDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tBtnCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tBtnExport = new System.Windows.Forms.ToolStripButton();
            this.cmbSearchKey = new System.Windows.Forms.ToolStripComboBox();
            this.cmbEasy = new System.Windows.Forms.ToolStripComboBox();
            this.btnSetKown = new System.Windows.Forms.ToolStripButton();
            this.cmbKownPoints = new System.Windows.Forms.ToolStripComboBox();
            this.xiaozuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDiscript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColX6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnswer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAnalytic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKown = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabQuestion.SuspendLayout();
            this.tplSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplCalking
            // 
            this.tplCalking.Location = new System.Drawing.Point(4, 22);
            this.tplCalking.Name = "tplCalking";
            this.tplCalking.Size = new System.Drawing.Size(736, 505);
            this.tplCalking.TabIndex = 3;
            this.tplCalking.Text = " 填   空   题";
            this.tplCalking.UseVisualStyleBackColor = true;
            // 
            // tplMany
            // 
            this.tplMany.Location = new System.Drawing.Point(4, 22);
            this.tplMany.Name = "tplMany";
            this.tplMany.Size = new System.Drawing.Size(736, 505);
            this.tplMany.TabIndex = 1;
            this.tplMany.Text = "多  选  题 ";
            this.tplMany.UseVisualStyleBackColor = true;
            // 
            // tplOprateStep
            // 
            this.tplOprateStep.Location = new System.Drawing.Point(4, 22);
            this.tplOprateStep.Name = "tplOprateStep";
            this.tplOprateStep.Size = new System.Drawing.Size(736, 505);
            this.tplOprateStep.TabIndex = 4;
            this.tplOprateStep.Text = " 操   作   题 ";
            this.tplOprateStep.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 20;
            this.toolTip1.ReshowDelay = 20;
            // 
            // tplJudge
            // 
            this.tplJudge.Location = new System.Drawing.Point(4, 22);
            this.tplJudge.Name = "tplJudge";
            this.tplJudge.Size = new System.Drawing.Size(736, 505);
            this.tplJudge.TabIndex = 2;
            this.tplJudge.Text = " 判   断   题";
            this.tplJudge.UseVisualStyleBackColor = true;
            // 
            // tabQuestion
            // 
            this.tabQuestion.Controls.Add(this.tplSingle);
            this.tabQuestion.Controls.Add(this.tplMany);
            this.tabQuestion.Controls.Add(this.tplJudge);
            this.tabQuestion.Controls.Add(this.tplCalking);
            this.tabQuestion.Controls.Add(this.tpApply);
            this.tabQuestion.Controls.Add(this.tplOprateStep);
            this.tabQuestion.Controls.Add(this.tpInput);
            this.tabQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabQuestion.Location = new System.Drawing.Point(0, 41);
            this.tabQuestion.Multiline = true;
            this.tabQuestion.Name = "tabQuestion";
            this.tabQuestion.SelectedIndex = 0;
            this.tabQuestion.Size = new System.Drawing.Size(744, 531);
            this.tabQuestion.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabQuestion.TabIndex = 7;
            this.tabQuestion.SelectedIndexChanged += new System.EventHandler(this.tabQuestion_SelectedIndexChanged);
            // 
            // tplSingle
            // 
            this.tplSingle.Controls.Add(this.dgvQuestion);
            this.tplSingle.Location = new System.Drawing.Point(4, 22);
            this.tplSingle.Name = "tplSingle";
            this.tplSingle.Size = new System.Drawing.Size(736, 505);
            this.tplSingle.TabIndex = 0;
            this.tplSingle.Text = "单  选   题 ";
            this.tplSingle.UseVisualStyleBackColor = true;
            // 
            // dgvQuestion
            // 
            this.dgvQuestion.AllowDrop = true;
            this.dgvQuestion.AllowUserToAddRows = false;
            this.dgvQuestion.AllowUserToDeleteRows = false;
            this.dgvQuestion.BackgroundColor = System.Drawing.Color.White;
            this.dgvQuestion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColID,
            this.ColDiscript,
            this.ColX1,
            this.ColX2,
            this.ColX3,
            this.ColX4,
            this.ColX5,
            this.ColX6,
            this.ColAnswer,
            this.ColAnalytic,
            this.colKown,
            this.colLevel,
            this.ColFile});
            this.dgvQuestion.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQuestion.Location = new System.Drawing.Point(0, 0);
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.ReadOnly = true;
            this.dgvQuestion.RowTemplate.Height = 23;
            this.dgvQuestion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestion.Size = new System.Drawing.Size(736, 505);
            this.dgvQuestion.TabIndex = 29;
            this.dgvQuestion.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuestion_CellDoubleClick);
            this.dgvQuestion.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvQuestion_DataError);
            this.dgvQuestion.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvQuestion_RowPostPaint);
            this.dgvQuestion.SelectionChanged += new System.EventHandler(this.dgvQuestion_SelectionChanged);
            this.dgvQuestion.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvQuestion_DragDrop);
            this.dgvQuestion.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvQuestion_DragEnter);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniFind,
            this.toolStripMenuItem2,
            this.mniDelete,
            this.toolStripMenuItem1,
            this.mniCopy,
            this.mniCut,
            this.toolStripMenuItem3,
            this.mniSetKown,
            this.mniSetEasy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 154);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mniFind
            // 
            this.mniFind.Name = "mniFind";
            this.mniFind.Size = new System.Drawing.Size(136, 22);
            this.mniFind.Text = "查找";
            this.mniFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
            // 
            // mniDelete
            // 
            this.mniDelete.Name = "mniDelete";
            this.mniDelete.Size = new System.Drawing.Size(136, 22);
            this.mniDelete.Text = "删除";
            this.mniDelete.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
            // 
            // mniCopy
            // 
            this.mniCopy.Name = "mniCopy";
            this.mniCopy.Size = new System.Drawing.Size(136, 22);
            this.mniCopy.Text = "复制";
            this.mniCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // mniCut
            // 
            this.mniCut.Name = "mniCut";
            this.mniCut.Size = new System.Drawing.Size(136, 22);
            this.mniCut.Text = "剪切";
            this.mniCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(133, 6);
            // 
            // mniSetKown
            // 
            this.mniSetKown.Name = "mniSetKown";
            this.mniSetKown.Size = new System.Drawing.Size(136, 22);
            this.mniSetKown.Text = "设置知识点";
            this.mniSetKown.Click += new System.EventHandler(this.mniSetKown_Click);
            // 
            // mniSetEasy
            // 
            this.mniSetEasy.Name = "mniSetEasy";
            this.mniSetEasy.Size = new System.Drawing.Size(136, 22);
            this.mniSetEasy.Text = "设置难易度";
            this.mniSetEasy.Click += new System.EventHandler(this.mniSetEasy_Click);
            // 
            // tpApply
            // 
            this.tpApply.Location = new System.Drawing.Point(4, 22);
            this.tpApply.Name = "tpApply";
            this.tpApply.Size = new System.Drawing.Size(736, 505);
            this.tpApply.TabIndex = 5;
            this.tpApply.Text = "简   答   题";
            this.tpApply.UseVisualStyleBackColor = true;
            // 
            // tpInput
            // 
            this.tpInput.Location = new System.Drawing.Point(4, 22);
            this.tpInput.Name = "tpInput";
            this.tpInput.Size = new System.Drawing.Size(736, 505);
            this.tpInput.TabIndex = 6;
            this.tpInput.Text = "文字录入题";
            this.tpInput.UseVisualStyleBackColor = true;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.richTextBox1);
            this.panel7.Controls.Add(this.tableLayoutPanel2);
            this.panel7.Controls.Add(this.tableLayoutPanel3);
            this.panel7.Controls.Add(this.button1);
            this.panel7.Controls.Add(this.textBox5);
            this.panel7.Controls.Add(this.label8);
            this.panel7.Controls.Add(this.label9);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(5, 5);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(644, 250);
            this.panel7.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(65, 5);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(576, 62);
            this.richTextBox1.TabIndex = 41;
            this.richTextBox1.Text = "";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel10, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(65, 99);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(375, 148);
            this.tableLayoutPanel2.TabIndex = 40;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.checkBox1);
            this.panel9.Controls.Add(this.label2);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(4, 4);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(367, 14);
            this.panel9.TabIndex = 2;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(257, -1);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(108, 16);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "答案有顺序要求";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "标准答案";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.radioButton1);
            this.panel10.Controls.Add(this.textBox1);
            this.panel10.Controls.Add(this.radioButton2);
            this.panel10.Controls.Add(this.textBox2);
            this.panel10.Controls.Add(this.radioButton3);
            this.panel10.Controls.Add(this.textBox3);
            this.panel10.Controls.Add(this.radioButton4);
            this.panel10.Controls.Add(this.textBox4);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(4, 25);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(367, 119);
            this.panel10.TabIndex = 0;
            // 
            // radioButton1
            // 
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(13, 90);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(28, 20);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.Text = "D";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(47, 12);
            this.textBox1.MaxLength = 200;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(312, 21);
            this.textBox1.TabIndex = 24;
            // 
            // radioButton2
            // 
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(13, 63);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(28, 20);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.Text = "C";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(47, 64);
            this.textBox2.MaxLength = 200;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(312, 21);
            this.textBox2.TabIndex = 26;
            // 
            // radioButton3
            // 
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton3.Location = new System.Drawing.Point(13, 37);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(28, 20);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Text = "B";
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox3.Enabled = false;
            this.textBox3.Location = new System.Drawing.Point(47, 90);
            this.textBox3.MaxLength = 200;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(312, 21);
            this.textBox3.TabIndex = 27;
            // 
            // radioButton4
            // 
            this.radioButton4.Checked = true;
            this.radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton4.Location = new System.Drawing.Point(13, 11);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(28, 20);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "A";
            // 
            // textBox4
            // 
            this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox4.Enabled = false;
            this.textBox4.Location = new System.Drawing.Point(47, 38);
            this.textBox4.MaxLength = 200;
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(312, 21);
            this.textBox4.TabIndex = 25;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel11, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel12, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panel13, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel14, 0, 3);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(446, 69);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(195, 178);
            this.tableLayoutPanel3.TabIndex = 39;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.checkBox2);
            this.panel11.Controls.Add(this.label3);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(4, 129);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(187, 14);
            this.panel11.TabIndex = 2;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(137, -1);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 16);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "筛选";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "难易度";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.radioButton5);
            this.panel12.Controls.Add(this.radioButton6);
            this.panel12.Controls.Add(this.radioButton7);
            this.panel12.Controls.Add(this.radioButton8);
            this.panel12.Controls.Add(this.radioButton9);
            this.panel12.Controls.Add(this.radioButton10);
            this.panel12.Controls.Add(this.radioButton11);
            this.panel12.Controls.Add(this.radioButton12);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(4, 25);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(187, 97);
            this.panel12.TabIndex = 0;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton5.Location = new System.Drawing.Point(101, 10);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(70, 16);
            this.radioButton5.TabIndex = 18;
            this.radioButton5.Text = "基础知识";
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Checked = true;
            this.radioButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton6.Location = new System.Drawing.Point(13, 10);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(58, 16);
            this.radioButton6.TabIndex = 17;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "不指定";
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton7.Location = new System.Drawing.Point(101, 73);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(70, 16);
            this.radioButton7.TabIndex = 5;
            this.radioButton7.Text = "Internet";
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton8.Location = new System.Drawing.Point(13, 32);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(64, 16);
            this.radioButton8.TabIndex = 0;
            this.radioButton8.Text = "Windows";
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton9.Location = new System.Drawing.Point(13, 73);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(58, 16);
            this.radioButton9.TabIndex = 4;
            this.radioButton9.Text = "Access";
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton10.Location = new System.Drawing.Point(101, 32);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(46, 16);
            this.radioButton10.TabIndex = 1;
            this.radioButton10.Text = "Word";
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton11.Location = new System.Drawing.Point(13, 53);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(52, 16);
            this.radioButton11.TabIndex = 3;
            this.radioButton11.Text = "Excel";
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton12.Location = new System.Drawing.Point(101, 53);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(82, 16);
            this.radioButton12.TabIndex = 2;
            this.radioButton12.Text = "Powerpoint";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.checkBox3);
            this.panel13.Controls.Add(this.label7);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel13.Location = new System.Drawing.Point(4, 4);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(187, 14);
            this.panel13.TabIndex = 1;
            // 
            // checkBox3
            // 
            this.checkBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(139, -1);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(48, 16);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "筛选";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 1);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "所属知识点";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.radioButton13);
            this.panel14.Controls.Add(this.radioButton14);
            this.panel14.Controls.Add(this.radioButton15);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(4, 150);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(187, 24);
            this.panel14.TabIndex = 3;
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton13.Location = new System.Drawing.Point(128, 4);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(34, 16);
            this.radioButton13.TabIndex = 2;
            this.radioButton13.Text = "易";
            // 
            // radioButton14
            // 
            this.radioButton14.AutoSize = true;
            this.radioButton14.Checked = true;
            this.radioButton14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton14.Location = new System.Drawing.Point(80, 4);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(34, 16);
            this.radioButton14.TabIndex = 1;
            this.radioButton14.TabStop = true;
            this.radioButton14.Text = "中";
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton15.Location = new System.Drawing.Point(25, 4);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(34, 16);
            this.radioButton15.TabIndex = 0;
            this.radioButton15.Text = "难";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(412, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 22);
            this.button1.TabIndex = 38;
            this.button1.Text = "浏";
            // 
            // textBox5
            // 
            this.textBox5.BackColor = System.Drawing.Color.White;
            this.textBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox5.Location = new System.Drawing.Point(65, 70);
            this.textBox5.MaxLength = 200;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(341, 21);
            this.textBox5.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 5);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "题目正文：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 73);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.TabIndex = 37;
            this.label9.Text = "附加图片：";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnAdd,
            this.tBtnImport,
            this.toolStripSeparator1,
            this.tBtnEdit,
            this.tBtnDel,
            this.toolStripSeparator3,
            this.tBtnCopy,
            this.tBtnCut,
            this.toolStripSeparator4,
            this.tBtnExport,
            this.cmbSearchKey,
            this.cmbEasy,
            this.btnSetKown,
            this.cmbKownPoints,
            this.xiaozuToolStripMenuItem,
            this.toolStripLabel3});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(744, 41);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tBtnAdd
            // 
            this.tBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("tBtnAdd.Image")));
            this.tBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnAdd.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnAdd.Name = "tBtnAdd";
            this.tBtnAdd.Size = new System.Drawing.Size(36, 37);
            this.tBtnAdd.Text = "添加";
            this.tBtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnAdd.Click += new System.EventHandler(this.tBtnAdd_Click);
            // 
            // tBtnImport
            // 
            this.tBtnImport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnImport.Image")));
            this.tBtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnImport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnImport.Name = "tBtnImport";
            this.tBtnImport.Size = new System.Drawing.Size(36, 37);
            this.tBtnImport.Text = "导入";
            this.tBtnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnImport.ToolTipText = "导入现有电子数据";
            this.tBtnImport.Click += new System.EventHandler(this.tBtnImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnEdit
            // 
            this.tBtnEdit.Image = ((System.Drawing.Image)(resources.GetObject("tBtnEdit.Image")));
            this.tBtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnEdit.Name = "tBtnEdit";
            this.tBtnEdit.Size = new System.Drawing.Size(36, 37);
            this.tBtnEdit.Text = "编辑";
            this.tBtnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnEdit.Click += new System.EventHandler(this.tBtnEdit_Click);
            // 
            // tBtnDel
            // 
            this.tBtnDel.Image = ((System.Drawing.Image)(resources.GetObject("tBtnDel.Image")));
            this.tBtnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnDel.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnDel.Name = "tBtnDel";
            this.tBtnDel.Size = new System.Drawing.Size(36, 37);
            this.tBtnDel.Text = "删除";
            this.tBtnDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnCopy
            // 
            this.tBtnCopy.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCopy.Image")));
            this.tBtnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnCopy.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnCopy.Name = "tBtnCopy";
            this.tBtnCopy.Size = new System.Drawing.Size(36, 37);
            this.tBtnCopy.Text = "复制";
            this.tBtnCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnCopy.ToolTipText = "撤消";
            this.tBtnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // tBtnCut
            // 
            this.tBtnCut.Image = ((System.Drawing.Image)(resources.GetObject("tBtnCut.Image")));
            this.tBtnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnCut.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnCut.Name = "tBtnCut";
            this.tBtnCut.Size = new System.Drawing.Size(36, 37);
            this.tBtnCut.Text = "剪切";
            this.tBtnCut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnCut.ToolTipText = "批量修改";
            this.tBtnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
            // 
            // tBtnExport
            // 
            this.tBtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tBtnExport.Image")));
            this.tBtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tBtnExport.Margin = new System.Windows.Forms.Padding(2);
            this.tBtnExport.Name = "tBtnExport";
            this.tBtnExport.Size = new System.Drawing.Size(36, 37);
            this.tBtnExport.Text = "导出";
            this.tBtnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tBtnExport.ToolTipText = "导出到Excel";
            this.tBtnExport.Click += new System.EventHandler(this.tBtnExport_Click);
            // 
            // cmbSearchKey
            // 
            this.cmbSearchKey.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbSearchKey.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSearchKey.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.cmbSearchKey.DropDownWidth = 121;
            this.cmbSearchKey.ForeColor = System.Drawing.Color.Gray;
            this.cmbSearchKey.Name = "cmbSearchKey";
            this.cmbSearchKey.Size = new System.Drawing.Size(121, 41);
            this.cmbSearchKey.Text = "(题干关键字)";
            this.cmbSearchKey.TextChanged += new System.EventHandler(this.cmbSearchKey_TextChanged);
            // 
            // cmbEasy
            // 
            this.cmbEasy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbEasy.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
            this.cmbEasy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEasy.DropDownWidth = 121;
            this.cmbEasy.ForeColor = System.Drawing.Color.Gray;
            this.cmbEasy.Name = "cmbEasy";
            this.cmbEasy.Size = new System.Drawing.Size(75, 41);
            this.cmbEasy.SelectedIndexChanged += new System.EventHandler(this.cmbEasy_SelectedIndexChanged);
            // 
            // btnSetKown
            // 
            this.btnSetKown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSetKown.Image = ((System.Drawing.Image)(resources.GetObject("btnSetKown.Image")));
            this.btnSetKown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetKown.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetKown.Name = "btnSetKown";
            this.btnSetKown.Size = new System.Drawing.Size(23, 37);
            this.btnSetKown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetKown.ToolTipText = "编辑知识点";
            this.btnSetKown.Click += new System.EventHandler(this.btnSetKown_Click);
            // 
            // cmbKownPoints
            // 
            this.cmbKownPoints.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmbKownPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKownPoints.DropDownWidth = 121;
            this.cmbKownPoints.ForeColor = System.Drawing.Color.Gray;
            this.cmbKownPoints.Name = "cmbKownPoints";
            this.cmbKownPoints.Size = new System.Drawing.Size(121, 41);
            this.cmbKownPoints.SelectedIndexChanged += new System.EventHandler(this.cmbKownPoints_SelectedIndexChanged);
            // 
            // xiaozuToolStripMenuItem
            // 
            this.xiaozuToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.xiaozuToolStripMenuItem.Name = "xiaozuToolStripMenuItem";
            this.xiaozuToolStripMenuItem.Size = new System.Drawing.Size(47, 41);
            this.xiaozuToolStripMenuItem.Text = "筛选:";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(307, 38);
            this.toolStripLabel3.Text = "（快捷导入：可将word或excel文件直接拖放至题库中）";
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "QuesId";
            this.ColID.HeaderText = "题号";
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Visible = false;
            this.ColID.Width = 60;
            // 
            // ColDiscript
            // 
            this.ColDiscript.DataPropertyName = "Descript";
            this.ColDiscript.HeaderText = "题目正文";
            this.ColDiscript.Name = "ColDiscript";
            this.ColDiscript.ReadOnly = true;
            this.ColDiscript.Width = 400;
            // 
            // ColX1
            // 
            this.ColX1.DataPropertyName = "Option1";
            this.ColX1.HeaderText = "选项A";
            this.ColX1.Name = "ColX1";
            this.ColX1.ReadOnly = true;
            // 
            // ColX2
            // 
            this.ColX2.DataPropertyName = "Option2";
            this.ColX2.HeaderText = "选项B";
            this.ColX2.Name = "ColX2";
            this.ColX2.ReadOnly = true;
            // 
            // ColX3
            // 
            this.ColX3.DataPropertyName = "Option3";
            this.ColX3.HeaderText = "选项C";
            this.ColX3.Name = "ColX3";
            this.ColX3.ReadOnly = true;
            // 
            // ColX4
            // 
            this.ColX4.DataPropertyName = "Option4";
            this.ColX4.HeaderText = "选项D";
            this.ColX4.Name = "ColX4";
            this.ColX4.ReadOnly = true;
            // 
            // ColX5
            // 
            this.ColX5.DataPropertyName = "Option5";
            this.ColX5.HeaderText = "选项E";
            this.ColX5.Name = "ColX5";
            this.ColX5.ReadOnly = true;
            // 
            // ColX6
            // 
            this.ColX6.DataPropertyName = "Option6";
            this.ColX6.HeaderText = "选项F";
            this.ColX6.Name = "ColX6";
            this.ColX6.ReadOnly = true;
            // 
            // ColAnswer
            // 
            this.ColAnswer.DataPropertyName = "QuesKey";
            this.ColAnswer.HeaderText = "答案";
            this.ColAnswer.Name = "ColAnswer";
            this.ColAnswer.ReadOnly = true;
            // 
            // ColAnalytic
            // 
            this.ColAnalytic.DataPropertyName = "Analytic";
            this.ColAnalytic.HeaderText = "答案解析";
            this.ColAnalytic.Name = "ColAnalytic";
            this.ColAnalytic.ReadOnly = true;
            this.ColAnalytic.Width = 150;
            // 
            // colKown
            // 
            this.colKown.DataPropertyName = "KnowRange";
            this.colKown.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colKown.HeaderText = "知识点";
            this.colKown.Name = "colKown";
            this.colKown.ReadOnly = true;
            // 
            // colLevel
            // 
            this.colLevel.DataPropertyName = "EasyLevel";
            this.colLevel.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colLevel.HeaderText = "难易度";
            this.colLevel.Items.AddRange(new object[] {
            "易",
            "中",
            "难"});
            this.colLevel.Name = "colLevel";
            this.colLevel.ReadOnly = true;
            this.colLevel.Width = 60;
            // 
            // ColFile
            // 
            this.ColFile.DataPropertyName = "ImageFile";
            this.ColFile.HeaderText = "素材文件";
            this.ColFile.Name = "ColFile";
            this.ColFile.ReadOnly = true;
            // 
            // FmQuestionEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 572);
            this.Controls.Add(this.tabQuestion);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FmQuestionEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tabQuestion.ResumeLayout(false);
            this.tplSingle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabPage tplCalking;
        private System.Windows.Forms.TabPage tplMany;
        private System.Windows.Forms.TabPage tplOprateStep;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tplJudge;
        private System.Windows.Forms.TabControl tabQuestion;
        private System.Windows.Forms.TabPage tplSingle;
        /// <summary>
        /// The single grid shared by all seven tabs; tabQuestion_SelectedIndexChanged moves it to
        /// the selected page.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvQuestion;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mniFind;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mniDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mniCopy;
        private System.Windows.Forms.ToolStripMenuItem mniCut;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.RadioButton radioButton14;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tpApply;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton tBtnAdd;
        private System.Windows.Forms.ToolStripButton tBtnImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tBtnEdit;
        private System.Windows.Forms.ToolStripButton tBtnCopy;
        private System.Windows.Forms.ToolStripButton tBtnDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tBtnCut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tBtnExport;
        private System.Windows.Forms.ToolStripComboBox cmbSearchKey;
        private System.Windows.Forms.ToolStripMenuItem xiaozuToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox cmbEasy;
        private System.Windows.Forms.ToolStripComboBox cmbKownPoints;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mniSetKown;
        private System.Windows.Forms.ToolStripMenuItem mniSetEasy;
        private System.Windows.Forms.ToolStripButton btnSetKown;
        private System.Windows.Forms.TabPage tpInput;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDiscript;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX5;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColX6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAnswer;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAnalytic;
        /// <summary>
        /// Its display list is set in BindKownPoint from a copy of the knowledge-point table
        /// without the placeholder row.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn colKown;
        /// <summary>
        /// Its display list is replaced in BindEasyLevel by the list from Func.getEasyLevel(false).
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn colLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFile;

        #endregion
    }
}
