/*
 * Dialog that exports a grid's rows to a spreadsheet file. The constructor proposes a file in the
 * user's documents folder and lists the columns from DataGridViewPrinter.GetColumns, all checked.
 * On export, btnOK_Click copies the displayed text of each checked column in every real row into a
 * DataTable named after the title. It passes that table and the file path to ExcelHelper, and the
 * dialog closes only when that call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 导出到Excel
    /// </summary>
    public class DlgOutport : Form
    {
        private DataGridView dgv;
        private string strTitle;
        // 可导出的列，与 clbColumns 的项一一对应
        private List<DataGridViewColumn> cols;

        private Label label1;
        private TextBox txtFileName;
        private Button btnBrowser;
        private Label label2;
        private CheckedListBox clbColumns;
        private Button btnOK;
        private Button btnCancel;
        private SaveFileDialog dlgSave;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_dgv">要导出的表格</param>
        /// <param name="_strTitle">标题（默认文件名及工作表名）</param>
        public DlgOutport(DataGridView _dgv, string _strTitle)
        {
            InitializeComponent();

            dgv = _dgv;
            strTitle = _strTitle;
            // A title of "Students" gives Students.xls in the Personal folder.
            txtFileName.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), strTitle + ".xls");

            cols = DataGridViewPrinter.GetColumns(dgv);
            foreach (DataGridViewColumn col in cols)
                clbColumns.Items.Add(col.HeaderText, true);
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
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.clbColumns = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "保存到：";
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(71, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(215, 21);
            this.txtFileName.TabIndex = 0;
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(292, 11);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(56, 23);
            this.btnBrowser.TabIndex = 1;
            this.btnBrowser.Text = "浏览...";
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Text = "导出的列：";
            // 
            // clbColumns
            // 
            this.clbColumns.CheckOnClick = true;
            this.clbColumns.Location = new System.Drawing.Point(14, 62);
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.Size = new System.Drawing.Size(334, 148);
            this.clbColumns.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(210, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "导出";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(282, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // dlgSave
            // 
            this.dlgSave.DefaultExt = "xls";
            this.dlgSave.Filter = "Excel文件|*.xls";
            // 
            // DlgOutport
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 257);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clbColumns);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOutport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出到Excel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 选择保存的文件
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // Only the file name part is passed, so the save dialog opens in its own default
            // folder with that name filled in.
            dlgSave.FileName = Path.GetFileName(txtFileName.Text.Trim());
            if (dlgSave.ShowDialog() == DialogResult.OK)
                txtFileName.Text = dlgSave.FileName;
        }

        // 按所选列导出表格中显示的内容（组别等下拉列导出显示的名称）
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtFileName.Text.Trim() == "" || clbColumns.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请指定文件名并至少选择一列。");
                return;
            }

            DataTable tbl = new DataTable(strTitle);
            List<DataGridViewColumn> selected = new List<DataGridViewColumn>();
            // CheckedIndices come in ascending order, so the exported columns keep the grid's
            // display order and selected[i] lines up with table column i.
            foreach (int i in clbColumns.CheckedIndices)
            {
                selected.Add(cols[i]);
                tbl.Columns.Add(cols[i].HeaderText.Trim());
            }
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow)
                    continue;
                DataRow dr = tbl.NewRow();
                for (int i = 0; i < selected.Count; i++)
                    dr[i] = Convert.ToString(row.Cells[selected[i].Index].FormattedValue);
                tbl.Rows.Add(dr);
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                new ExcelHelper(txtFileName.Text.Trim()).ImportFromDataTable(tbl);
                MessageBox.Show("导出成功。");
                // Setting DialogResult closes the modal dialog; after a failure the dialog stays
                // open so the path or the columns can be changed.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "导出失败");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
