/*
 * A modal dialog for managing one question store's knowledge points, read through QuestionStoreBll
 * and keyed by code DM and name MC. After every successful add, update or delete, LoadKownPoint
 * refills the list and resets the boxes. The changed flag records that something was saved, and
 * FormClosing turns it into the dialog result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 知识点设置：添加、修改、删除题库的知识点（Store_KownPoint 的编码DM与名称MC）；有改动时返回OK
    /// </summary>
    public class DlgKownPointSet : Form
    {
        private string storeId;
        private QuestionStoreBll store = new QuestionStoreBll();
        /// <summary>
        /// Set after any successful add, update or delete; it is never reset while the dialog is
        /// open.
        /// </summary>
        private bool changed = false;

        private ListView lvKown;
        private Label label1;
        private TextBox txtCode;
        private Label label2;
        private TextBox txtName;
        private Button btnAdd;
        private Button btnUpdate;
        private Button btnDel;
        private Button btnClose;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_storeId">题库代号</param>
        public DlgKownPointSet(string _storeId)
        {
            InitializeComponent();
            storeId = _storeId;
            LoadKownPoint();
        }

        /// <summary>
        /// 读出知识点列表，编码框填入下一个编号以便添加
        /// </summary>
        private void LoadKownPoint()
        {
            // Starting at 0 makes an empty store suggest code 1.
            int max = 0;
            lvKown.Items.Clear();
            foreach (DataRow r in store.ReadStoreKownPoint(storeId).Rows)
            {
                string code = r["DM"].ToString().Trim();
                lvKown.Items.Add(new ListViewItem(new string[] { code, r["MC"].ToString().Trim() }));
                // For example, if ConvertToInt32 gives 1, 2 and 5 for the codes, max ends at 5 and
                // the code box shows 6.
                max = Math.Max(max, Func.ConvertToInt32(code));
            }
            txtCode.Text = (max + 1).ToString();
            txtName.Clear();
        }

        /// <summary>
        /// Copying the selection into the boxes prepares it for editing; if Add is clicked next,
        /// that code and name already exist and are rejected.
        /// </summary>
        private void lvKown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvKown.SelectedItems.Count > 0)
            {
                txtCode.Text = lvKown.SelectedItems[0].Text;
                txtName.Text = lvKown.SelectedItems[0].SubItems[1].Text;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim(), name = txtName.Text.Trim();
            if (code == "" || name == "")
            {
                MessageBox.Show("请输入知识点的编码和名称。", "提示");
                return;
            }
            // Codes and names in the list were trimmed when loaded, so the trimmed input is
            // compared exactly; a match on either one blocks the add.
            foreach (ListViewItem item in lvKown.Items)
            {
                if (item.Text == code || item.SubItems[1].Text == name)
                {
                    MessageBox.Show("编码或名称已经存在。", "提示");
                    return;
                }
            }
            try
            {
                store.AddKownPoint(storeId, code, name);
                changed = true;
                // The reload clears the name box and suggests the next code for the following add.
                LoadKownPoint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "添加失败");
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (lvKown.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要修改的知识点。", "提示");
                return;
            }
            if (txtCode.Text.Trim() == "" || txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入知识点的编码和名称。", "提示");
                return;
            }
            try
            {
                // 题目中的知识点编码随之修改
                store.UpdateKownPoint(storeId, lvKown.SelectedItems[0].Text, txtCode.Text.Trim(), txtName.Text.Trim());
                changed = true;
                LoadKownPoint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "修改失败");
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (lvKown.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择要删除的知识点。", "提示");
                return;
            }
            if (MessageBox.Show("删除后，属于这些知识点的题目将没有知识点。确定删除吗？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // Each selected code is deleted in turn. changed is set only after every call
                // returns without an exception.
                foreach (ListViewItem item in lvKown.SelectedItems)
                    store.DelKownPoint(storeId, item.Text);
                changed = true;
                LoadKownPoint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "删除失败");
            }
        }

        private void DlgKownPointSet_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 有改动时返回OK，调用者据此重新读取知识点
            this.DialogResult = changed ? DialogResult.OK : DialogResult.Cancel;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.lvKown = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvKown
            // 
            this.lvKown.Columns.Add("编码", 60);
            this.lvKown.Columns.Add("知识点名称", 180);
            this.lvKown.FullRowSelect = true;
            this.lvKown.HideSelection = false;
            this.lvKown.Location = new System.Drawing.Point(12, 12);
            this.lvKown.Name = "lvKown";
            this.lvKown.Size = new System.Drawing.Size(260, 250);
            this.lvKown.TabIndex = 0;
            this.lvKown.View = System.Windows.Forms.View.Details;
            this.lvKown.SelectedIndexChanged += new System.EventHandler(this.lvKown_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(284, 14);
            this.label1.Name = "label1";
            this.label1.Text = "编码：";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(286, 32);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(140, 21);
            this.txtCode.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(284, 62);
            this.label2.Name = "label2";
            this.label2.Text = "名称：";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(286, 80);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(140, 21);
            this.txtName.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(286, 116);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(140, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(286, 146);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(140, 23);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(286, 176);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(140, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(286, 239);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(140, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "关闭";
            // 
            // DlgKownPointSet
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(440, 276);
            this.Controls.Add(this.lvKown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgKownPointSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "知识点设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgKownPointSet_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
