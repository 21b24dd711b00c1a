/*
 * Lets the user pick one difficulty level or knowledge point and apply it to many question rows at
 * once, either every row visible in the DataView or only the rows selected in the grid. The
 * constructor that is called sets strField, which decides both the column written in the local
 * rows and which QuestionStoreBll batch method saves the change. On Apply, the dialog first edits
 * the in-memory rows, then calls the store, and commits or rolls back the table's pending changes
 * depending on the count the store returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.UI
{
    public class DlgBatchApply : Form
    {
        private Button btnCancel;
        private Button btnOk;
        private ComboBox cmbKownEasy;
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgv;
        private DataView dv;
        private Label label1;
        private Label label3;
        private RadioButton rdbAll;
        private RadioButton rdbSelected;
        private Lorririx.NetExam.BLL.QuestionStoreBll store;
        private string StoreId;
        /// <summary>
        /// Column name written in each row and the switch for the save call, either "EasyLevel" or
        /// "KnowRange".
        /// </summary>
        private string strField;

        /// <summary>
        /// 批量设置难易度
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="_dgv"></param>
        /// <param name="_dv"></param>
        public DlgBatchApply(string storeId, DataGridView _dgv, DataView _dv)
        {
            this.InitializeComponent();
            this.store = new Lorririx.NetExam.BLL.QuestionStoreBll();
            this.StoreId = storeId;
            // Each item pairs display text with a stored value; for example choosing "难" writes
            // "2" into EasyLevel and sends "2" to BatchUpdateEasyLevel.
            List<MyListItem> lstCourse = new List<MyListItem>();

            lstCourse.Add(new MyListItem("(无)", ""));
            lstCourse.Add(new MyListItem("难", "2"));
            lstCourse.Add(new MyListItem("中", "1"));
            lstCourse.Add(new MyListItem("易", "0"));
            cmbKownEasy.DisplayMember = "TextField";
            cmbKownEasy.ValueMember = "ValueField";
            cmbKownEasy.DataSource = lstCourse;
            this.strField = "EasyLevel";
            this.Text = "设置难易度";
            this.dgv = _dgv;
            this.dv = _dv;
        }
      
        /// <summary>
        /// 批量设置知识点
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="_dgv"></param>
        /// <param name="_dv"></param>
        /// <param name="tblKown"></param>
        public DlgBatchApply(string storeId, DataGridView _dgv, DataView _dv, DataTable tblKown)
        {
            this.InitializeComponent();
            this.store = new Lorririx.NetExam.BLL.QuestionStoreBll();
            this.StoreId = storeId;
            // The caller's table must supply MC (shown text) and DM (stored value) columns.
            this.cmbKownEasy.DisplayMember = "MC";
            this.cmbKownEasy.ValueMember = "DM";
            this.cmbKownEasy.DataSource = tblKown;
            this.strField = "KnowRange";
            this.Text = "设置知识点";
            this.dgv = _dgv;
            this.dv = _dv;
        }
      
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 应用批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // QuesId of every row edited locally, passed to the store so it updates the same
                // questions.
                List<string> strQuesIds = new List<string>();
                int iRet = 0;
                // 处理所有可见记录
                if (rdbAll.Checked == true)
                {
                    // Iterates the view, not the table, so rows hidden by the view's filter are
                    // left unchanged.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        dv[i].Row[this.strField] = cmbKownEasy.SelectedValue.ToString();
                        strQuesIds.Add(dv[i].Row["QuesId"].ToString());
                    }
                }
                else
                {
                    // rdbSelected is checked by default, so this branch runs unless the user picks
                    // all visible records.
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        // Looks up the view row by grid row index, which holds only while the grid
                        // shows rows in the DataView's order.
                        dv[row.Index].Row[this.strField] = cmbKownEasy.SelectedValue.ToString();
                        strQuesIds.Add(dv[row.Index].Row["QuesId"].ToString());
                    }
                }

                if (strQuesIds.Count > 0)
                {
                    if (this.strField == "KnowRange")
                    {
                        iRet = store.BatchUpdateKownPoint(StoreId, strQuesIds, cmbKownEasy.SelectedValue.ToString());
                    }
                    else
                    {
                        iRet = store.BatchUpdateEasyLevel(StoreId, strQuesIds, cmbKownEasy.SelectedValue.ToString());
                    }
                    // A count above zero counts as success, and AcceptChanges then makes the local
                    // edits the rows' current values.
                    if (iRet > 0)
                    {
                        dv.Table.AcceptChanges();
                        MessageBox.Show("设置成功。");
                    }
                    else
                    {
                        MessageBox.Show("设置失败。");
                        // RejectChanges acts on the whole table, discarding every pending edit in
                        // it, not only the rows changed here.
                        dv.Table.RejectChanges();
                    }
                }
                else
                {
                    MessageBox.Show("您未选择任何记录。选择方法：在记录行首点击或拖动");
                }
            }
            catch (Exception ex)
            {
                // Also reached when the combo box has no selection, since SelectedValue is then
                // null and ToString throws; any edits made before the throw are rolled back.
                dv.Table.RejectChanges();
                MessageBox.Show(ex.Message,"设置失败");
            }
        }
      
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbKownEasy = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rdbSelected = new System.Windows.Forms.RadioButton();
            this.rdbAll = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(174, 123);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(92, 123);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "应用";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "难易度:";
            // 
            // cmbKownEasy
            // 
            this.cmbKownEasy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKownEasy.FormattingEnabled = true;
            this.cmbKownEasy.Location = new System.Drawing.Point(93, 69);
            this.cmbKownEasy.Name = "cmbKownEasy";
            this.cmbKownEasy.Size = new System.Drawing.Size(170, 20);
            this.cmbKownEasy.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(50, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "范围:";
            // 
            // rdbSelected
            // 
            this.rdbSelected.AutoSize = true;
            this.rdbSelected.Checked = true;
            this.rdbSelected.Location = new System.Drawing.Point(192, 33);
            this.rdbSelected.Name = "rdbSelected";
            this.rdbSelected.Size = new System.Drawing.Size(71, 16);
            this.rdbSelected.TabIndex = 15;
            this.rdbSelected.TabStop = true;
            this.rdbSelected.Text = "所选记录";
            this.rdbSelected.UseVisualStyleBackColor = true;
            // 
            // rdbAll
            // 
            this.rdbAll.AutoSize = true;
            this.rdbAll.Location = new System.Drawing.Point(93, 33);
            this.rdbAll.Name = "rdbAll";
            this.rdbAll.Size = new System.Drawing.Size(95, 16);
            this.rdbAll.TabIndex = 14;
            this.rdbAll.Text = "所有可见记录";
            this.rdbAll.UseVisualStyleBackColor = true;
            // 
            // DlgBatchApply
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 180);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdbSelected);
            this.Controls.Add(this.rdbAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbKownEasy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DlgBatchApply";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置难易度";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
