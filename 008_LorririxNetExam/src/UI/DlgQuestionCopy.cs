/*
 * Shows a modal list of every question store other than the current one, loaded through
 * QuestionStoreBll.ReadOtherStoreList, and lets the user pick a target. The one-argument
 * constructor sets the whole-store prompt. The three-argument constructor runs it first, then
 * rewrites the prompt, caption and OK button text with the selected count and operation name.
 * Confirming raises QuestionCopy with the chosen store id, and the caller does the copy or cut.
 */
using System;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 选择目标题库：列出当前题库以外的题库，选定后由QuestionCopy事件交给调用者复制或剪切
    /// </summary>
    public class DlgQuestionCopy : Form
    {
        /// <summary>
        /// 选定目标题库时的委托
        /// </summary>
        /// <param name="selectedStoreId">目标题库代号</param>
        public delegate void QuestionCopyHandler(string selectedStoreId);
        /// <summary>
        /// 选定目标题库并确定时发生
        /// </summary>
        public event QuestionCopyHandler QuestionCopy;

        private Label lblInfo;
        private ListBox lstStore;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 复制整个题库的题目
        /// </summary>
        /// <param name="storeId">当前题库代号</param>
        public DlgQuestionCopy(string storeId)
        {
            InitializeComponent();
            lblInfo.Text = "将本题库的全部题目复制到：";
            // DisplayMember and ValueMember are set before DataSource, so the binding shows
            // StoreName and returns StoreId from SelectedValue.
            lstStore.DisplayMember = "StoreName";
            lstStore.ValueMember = "StoreId";
            lstStore.DataSource = new QuestionStoreBll().ReadOtherStoreList(storeId);
        }

        /// <summary>
        /// 复制或剪切选中的题目
        /// </summary>
        /// <param name="storeId">当前题库代号</param>
        /// <param name="selectedCount">选中的题目数</param>
        /// <param name="opName">操作名称（“复制”或“剪切”）</param>
        public DlgQuestionCopy(string storeId, string selectedCount, string opName)
            : this(storeId)
        {
            lblInfo.Text = "将选中的 " + selectedCount + " 道题目" + opName + "到：";
            this.Text = btnOK.Text = opName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection, for example when no other store exists and the list is empty,
            // SelectedValue is null and the dialog stays open.
            if (lstStore.SelectedValue == null)
            {
                MessageBox.Show("请选择目标题库。", "提示");
                return;
            }
            if (QuestionCopy != null)
                QuestionCopy(lstStore.SelectedValue.ToString().Trim());
            // Subscribers run before this line, so the caller's copy finishes before the modal
            // dialog closes.
            this.DialogResult = DialogResult.OK;
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lstStore = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            // 
            // lstStore
            // 
            this.lstStore.ItemHeight = 12;
            this.lstStore.Location = new System.Drawing.Point(14, 32);
            this.lstStore.Name = "lstStore";
            this.lstStore.Size = new System.Drawing.Size(262, 160);
            this.lstStore.TabIndex = 0;
            this.lstStore.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(130, 204);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "复制";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(206, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // DlgQuestionCopy
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 240);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lstStore);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgQuestionCopy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "复制";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
