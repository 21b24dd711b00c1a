/*
 * A user control for typing rows into a DataTable. Assigning TblData builds one label and one text
 * box per column in pnlInput, and adds a matching list view column for each. The Add button reads
 * the boxes in panel order into a new DataRow and shows it as a ListViewItem tagged with that row.
 * The Remove button uses those tags to delete the selected rows from both views. TblData must be
 * set before Add does anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access操作题第四个要点：录入数据。输入框是第三个要点创建的字段，每录入一行成为一个步骤（步骤43）
    /// </summary>
    public class AccessStep4 : UserControl
    {
        private FlowLayoutPanel pnlInput;
        private Button btnAdd;
        private Button btnRemove;
        private ListView lvData;
        private DataTable tblData;

        private void InitializeComponent()
        {
            this.pnlInput = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lvData = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // pnlInput
            // 
            this.pnlInput.AutoScroll = true;
            this.pnlInput.Location = new System.Drawing.Point(4, 4);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(400, 52);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(412, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(48, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(462, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(48, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "删除";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lvData
            // 
            this.lvData.FullRowSelect = true;
            this.lvData.HideSelection = false;
            this.lvData.Location = new System.Drawing.Point(4, 60);
            this.lvData.Name = "lvData";
            this.lvData.Size = new System.Drawing.Size(506, 86);
            this.lvData.TabIndex = 3;
            this.lvData.View = System.Windows.Forms.View.Details;
            // 
            // AccessStep4
            // 
            this.Controls.Add(this.pnlInput);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lvData);
            this.Name = "AccessStep4";
            this.Size = new System.Drawing.Size(514, 150);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">要点编码（"53"），保存在Text中</param>
        public AccessStep4(string id)
        {
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            this.BringToFront();
        }

        /// <summary>
        /// 录入的数据。设置时按它的列生成输入框（原有的录入清空）
        /// </summary>
        public DataTable TblData
        {
            get { return tblData; }
            set
            {
                tblData = value;
                // Old boxes and list columns are dropped so only the new table's columns are
                // shown; ListView.Clear removes both items and columns.
                pnlInput.Controls.Clear();
                lvData.Clear();
                foreach (DataColumn col in value.Columns)
                {
                    Label lb = new Label();
                    lb.AutoSize = true;
                    lb.Margin = new Padding(3, 6, 0, 0);
                    lb.Text = col.ColumnName + "：";
                    TextBox txt = new TextBox();
                    txt.Width = 70;
                    // The tag lets btnAdd_Click find the target column of each box without relying
                    // on its position.
                    txt.Tag = col;
                    pnlInput.Controls.Add(lb);
                    pnlInput.Controls.Add(txt);
                    lvData.Columns.Add(col.ColumnName, 100);
                }
            }
        }

        /// <summary>
        /// 把输入的值作为一行加入数据（数字字段的值须为整数）
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With no table, or a table without columns, the click does nothing.
            if (tblData == null || tblData.Columns.Count == 0) return;
            DataRow row = tblData.NewRow();
            ListViewItem item = new ListViewItem();
            foreach (Control c in pnlInput.Controls)
            {
                if (!(c is TextBox)) continue;
                DataColumn col = (DataColumn)c.Tag;
                try
                {
                    // Blank input becomes DBNull; other text is stored as a string, and the
                    // DataColumn converts it to its own type.
                    row[col] = c.Text.Trim() == "" ? (object)DBNull.Value : c.Text.Trim();
                }
                catch (ArgumentException)
                {
                    // A conversion failure raises ArgumentException; the unfinished row is
                    // dropped, so the table is left unchanged.
                    MessageBox.Show("“" + col.ColumnName + "”须填整数。", "提示");
                    c.Focus();
                    return;
                }
                // Ordinal 0 fills the item's own text and later columns become sub-items; this
                // lines up because the setter added the boxes in column order.
                if (col.Ordinal == 0) item.Text = c.Text.Trim(); else item.SubItems.Add(c.Text.Trim());
            }
            // The row is added only after every box has converted.
            tblData.Rows.Add(row);
            item.Tag = row;
            lvData.Items.Add(item);
            foreach (Control c in pnlInput.Controls)
                if (c is TextBox) c.Text = "";
        }

        /// <summary>
        /// 删除选中的行
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvData.SelectedItems)
            {
                // Each item's Tag holds the DataRow it was created with, so the table row and the
                // list line are removed together.
                tblData.Rows.Remove((DataRow)item.Tag);
                item.Remove();
            }
        }
    }
}
