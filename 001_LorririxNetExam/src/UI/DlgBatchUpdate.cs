/*
 * Dialog that writes one value into one column of every row currently in a DataView. The
 * constructor collects the grid's editable bound columns into cols, in step with the items of
 * cmbField. Choosing a field swaps between a text box and a drop-down that copies the grid
 * column's choices. OK takes a snapshot of the view's rows and assigns the value to each of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 批量修改：把列表中当前显示的所有记录的某一列设为同一个值（保存前只改内存数据）
    /// </summary>
    public class DlgBatchUpdate : Form
    {
        private DataView dv;
        // 可修改的列，与 cmbField 的项一一对应
        private List<DataGridViewColumn> cols = new List<DataGridViewColumn>();

        private Label label1;
        private ComboBox cmbField;
        private Label label2;
        private TextBox txtValue;
        private ComboBox cmbValue;
        private Label lblInfo;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_dgv">表格（其可编辑的列供选择）</param>
        /// <param name="_dv">表格显示的视图（修改其中的所有记录）</param>
        public DlgBatchUpdate(DataGridView _dgv, DataView _dv)
        {
            InitializeComponent();

            dv = _dv;
            foreach (DataGridViewColumn col in _dgv.Columns)
            {
                // A column qualifies only if it is shown, editable, bound to a data field and not
                // an image column; its DataPropertyName is the field that btnOK_Click writes.
                if (col.Visible && !col.ReadOnly && col.DataPropertyName != "" && !(col is DataGridViewImageColumn))
                {
                    cols.Add(col);
                    cmbField.Items.Add(col.HeaderText);
                }
            }
            lblInfo.Text = "将修改当前列表中的 " + dv.Count.ToString() + " 条记录。";
            if (cmbField.Items.Count > 0)
                cmbField.SelectedIndex = 0;
            else
                btnOK.Enabled = false;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbField = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.cmbValue = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Text = "修改字段：";
            // 
            // cmbField
            // 
            this.cmbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbField.Location = new System.Drawing.Point(85, 15);
            this.cmbField.Name = "cmbField";
            this.cmbField.Size = new System.Drawing.Size(170, 20);
            this.cmbField.TabIndex = 0;
            this.cmbField.SelectedIndexChanged += new System.EventHandler(this.cmbField_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 50);
            this.label2.Name = "label2";
            this.label2.Text = "修改为：";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(85, 47);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(170, 21);
            this.txtValue.TabIndex = 1;
            // 
            // cmbValue
            // 
            this.cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValue.Location = new System.Drawing.Point(85, 47);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(170, 20);
            this.cmbValue.TabIndex = 1;
            this.cmbValue.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(14, 82);
            this.lblInfo.Name = "lblInfo";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(117, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(189, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // DlgBatchUpdate
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 147);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbField);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgBatchUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量修改";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 下拉列（如性别、组别）用下拉框选值，其余列直接输入
        private void cmbField_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridViewComboBoxColumn combo = cols[cmbField.SelectedIndex] as DataGridViewComboBoxColumn;
            cmbValue.Visible = combo != null;
            txtValue.Visible = combo == null;
            if (combo == null)
                return;

            // DataSource is cleared first because Items cannot be changed while the box is bound.
            cmbValue.DataSource = null;
            cmbValue.Items.Clear();
            if (combo.DataSource != null)
            {
                cmbValue.DisplayMember = combo.DisplayMember;
                // With a bound source, the box shows DisplayMember while SelectedValue yields the
                // stored value, such as a group number.
                cmbValue.ValueMember = combo.ValueMember;
                cmbValue.DataSource = combo.DataSource;
            }
            else
            {
                foreach (object item in combo.Items)
                    cmbValue.Items.Add(item);
            }
        }

        // 修改视图中的所有记录
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataGridViewColumn col = cols[cmbField.SelectedIndex];
            object value;
            if (col is DataGridViewComboBoxColumn)
                value = ((DataGridViewComboBoxColumn)col).DataSource != null ? cmbValue.SelectedValue : cmbValue.SelectedItem;
            else
                value = txtValue.Text.Trim();

            // 先取出行：修改后行可能不再满足视图的过滤条件而移出视图
            DataRow[] rows = new DataRow[dv.Count];
            // Example: a view filtered to group 1 holds three rows. Changing the first row to
            // group 2 drops it from the view, so indexing dv while writing would shift the rows
            // and skip one.
            for (int i = 0; i < dv.Count; i++)
                rows[i] = dv[i].Row;
            foreach (DataRow dr in rows)
                dr[col.DataPropertyName] = value ?? DBNull.Value;

            DialogResult = DialogResult.OK;
        }
    }
}
