/*
 * Supplies the panel for the create-fields point. The user enters a name and picks a type and
 * size, and Add appends them as a row to lvCol, which is public so the code reading the panel can
 * see it. Remove deletes the selected rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorririx.NetExam.UC.AccessPanel
{
    /// <summary>
    /// Access操作题第三个要点：在表中创建字段。每个字段是lvCol中的一项，子项依次为字段名称、数据类型、字段大小（步骤42）
    /// </summary>
    public class AccessStep3 : UserControl
    {
        /// <summary>
        /// 要创建的字段
        /// </summary>
        public ListView lvCol;
        private Label lbName;
        private TextBox txtName;
        private Label lbType;
        private ComboBox cmbType;
        private Label lbSize;
        private TextBox txtSize;
        private Button btnAdd;
        private Button btnRemove;

        private void InitializeComponent()
        {
            this.lvCol = new System.Windows.Forms.ListView();
            this.lbName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbType = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lbSize = new System.Windows.Forms.Label();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(4, 11);
            this.lbName.Name = "lbName";
            this.lbName.Text = "字段名称：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(66, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(80, 21);
            this.txtName.TabIndex = 0;
            // 
            // lbType
            // 
            this.lbType.AutoSize = true;
            this.lbType.Location = new System.Drawing.Point(150, 11);
            this.lbType.Name = "lbType";
            this.lbType.Text = "数据类型：";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
            "文本",
            "备注",
            "数字",
            "日期/时间",
            "货币",
            "自动编号",
            "是/否",
            "OLE 对象",
            "超级链接"});
            this.cmbType.Location = new System.Drawing.Point(212, 7);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(85, 20);
            this.cmbType.TabIndex = 1;
            // 
            // lbSize
            // 
            this.lbSize.AutoSize = true;
            this.lbSize.Location = new System.Drawing.Point(301, 11);
            this.lbSize.Name = "lbSize";
            this.lbSize.Text = "字段大小：";
            // 
            // txtSize
            // 
            this.txtSize.Location = new System.Drawing.Point(363, 7);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(45, 21);
            this.txtSize.TabIndex = 2;
            this.txtSize.Text = "50";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(412, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(48, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(462, 6);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(48, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "删除";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lvCol
            // 
            this.lvCol.Columns.Add("字段名称", 150);
            this.lvCol.Columns.Add("数据类型", 150);
            this.lvCol.Columns.Add("字段大小", 150);
            this.lvCol.FullRowSelect = true;
            this.lvCol.HideSelection = false;
            this.lvCol.Location = new System.Drawing.Point(4, 34);
            this.lvCol.Name = "lvCol";
            this.lvCol.Size = new System.Drawing.Size(506, 112);
            this.lvCol.TabIndex = 5;
            this.lvCol.View = System.Windows.Forms.View.Details;
            // 
            // AccessStep3
            // 
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lbSize);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lvCol);
            this.Name = "AccessStep3";
            this.Size = new System.Drawing.Size(514, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">要点编码（"52"），保存在Text中</param>
        public AccessStep3(string id)
        {
            this.Text = id;
            this.Location = new Point(10, 15);
            InitializeComponent();
            // Selecting the first type ("文本") keeps the type text from being empty when a field is
            // added.
            this.cmbType.SelectedIndex = 0;
            this.BringToFront();
        }

        /// <summary>
        /// 把输入的字段加入列表。字段名是录入数据时的列名，不能为空或重复；
        /// 步骤参数以“,”分隔、录入的数据以“字段=值,”保存，所以名称和大小里不能有“,”和“=”
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // The size is checked before trimming but stored trimmed; a name "a=b" or a size "5,0"
            // is rejected.
            bool bad = name == "" || (name + txtSize.Text).IndexOfAny(new char[] { ',', '=' }) >= 0;
            foreach (ListViewItem item in lvCol.Items)
            {
                // Names are compared exactly with the first column, so names that differ only in
                // case count as distinct.
                if (item.Text == name) bad = true;
            }
            if (bad)
            {
                MessageBox.Show("字段名称不能为空或重复，名称和大小中不能有“,”和“=”。", "提示");
                return;
            }
            lvCol.Items.Add(new ListViewItem(new string[] { name, cmbType.Text, txtSize.Text.Trim() }));
            txtName.Clear();
            txtName.Focus();
        }

        /// <summary>
        /// 从列表中删除选中的字段
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvCol.SelectedItems)
            {
                item.Remove();
            }
        }
    }
}
