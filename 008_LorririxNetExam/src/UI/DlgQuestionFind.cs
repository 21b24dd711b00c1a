/*
 * Turns a keyword and a search field into a DataView.RowFilter expression and passes it to Find
 * subscribers before closing with OK. The combo's index picks the column or columns searched.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 查找题目：按题干、答案、选项或解析中的关键字生成过滤条件，由Find事件交给题目列表
    /// </summary>
    public class DlgQuestionFind : Form
    {
        /// <summary>
        /// 查找时的委托
        /// </summary>
        /// <param name="filter">过滤条件（DataView.RowFilter的写法）</param>
        public delegate void FindHandler(string filter);
        /// <summary>
        /// 按“查找”时发生
        /// </summary>
        public event FindHandler Find;

        private Label label1;
        private ComboBox cmbRange;
        private Label label2;
        private TextBox txtKey;
        private Button btnFind;
        private Button btnCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgQuestionFind()
        {
            InitializeComponent();
            // Preselecting index 0 searches the question text by default.
            cmbRange.SelectedIndex = 0;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Single quotes are doubled so that a keyword such as it's becomes '%it''s%' inside
            // the literal. An empty keyword still produces a filter, '%%'.
            string like = " like '%" + txtKey.Text.Trim().Replace("'", "''") + "%'";
            string filter;
            switch (cmbRange.SelectedIndex)
            {
                case 1: filter = "QuesKey" + like; break;
                // The six option LIKE tests are joined with or and wrapped in one pair of
                // parentheses, so the filter stays a single term if it is combined with other
                // conditions.
                case 2:
                    filter = "(Option1" + like + " or Option2" + like + " or Option3" + like
                        + " or Option4" + like + " or Option5" + like + " or Option6" + like + ")";
                    break;
                case 3: filter = "Analytic" + like; break;
                // Covers index 0 (question text) and any index outside 1 to 3.
                default: filter = "Descript" + like; break;
            }
            if (Find != null)
                Find(filter);
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 20);
            this.label1.Name = "label1";
            this.label1.Text = "查找范围：";
            // 
            // cmbRange
            // 
            this.cmbRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRange.Items.AddRange(new object[] {
            "题干",
            "答案",
            "选项",
            "解析"});
            this.cmbRange.Location = new System.Drawing.Point(86, 16);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new System.Drawing.Size(170, 20);
            this.cmbRange.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 50);
            this.label2.Name = "label2";
            this.label2.Text = "包含文字：";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(86, 46);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(170, 21);
            this.txtKey.TabIndex = 1;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(110, 82);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(70, 23);
            this.btnFind.TabIndex = 2;
            this.btnFind.Text = "查找";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // DlgQuestionFind
            // 
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 119);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbRange);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgQuestionFind";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查找题目";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
