/*
 * Main window of the management client. Each menu item's click handler creates a new page form and
 * passes it to ShowPage. ShowPage closes the current page held in the page field and embeds the
 * new one inside pnlBody, filling it. Each page therefore starts fresh on every visit, and only
 * one is open at a time.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 管理端主窗口：菜单每项对应一个页面，选中的页面显示在窗口主体中
    /// </summary>
    public class FmMain : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mniSite;
        private ToolStripMenuItem mniStudentRegistry;
        private ToolStripMenuItem mniStudentManage;
        private ToolStripMenuItem mniExamArrange;
        private ToolStripMenuItem mniResult;
        private ToolStripMenuItem mniResultSum;
        private ToolStripMenuItem mniQuestionStore;
        private ToolStripMenuItem mniPaperMode;
        private Panel pnlBody;
        private Form page = null;

        public FmMain()
        {
            InitializeComponent();
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// pnlBody is added before menuStrip1, so when docking the menu takes the top strip and the
        /// filled panel takes the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mniSite = new System.Windows.Forms.ToolStripMenuItem();
            this.mniStudentRegistry = new System.Windows.Forms.ToolStripMenuItem();
            this.mniStudentManage = new System.Windows.Forms.ToolStripMenuItem();
            this.mniExamArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.mniResult = new System.Windows.Forms.ToolStripMenuItem();
            this.mniResultSum = new System.Windows.Forms.ToolStripMenuItem();
            this.mniQuestionStore = new System.Windows.Forms.ToolStripMenuItem();
            this.mniPaperMode = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniSite,
            this.mniStudentRegistry,
            this.mniStudentManage,
            this.mniExamArrange,
            this.mniResult,
            this.mniResultSum,
            this.mniQuestionStore,
            this.mniPaperMode});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1024, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // mniSite
            // 
            this.mniSite.Name = "mniSite";
            this.mniSite.Text = "考点管理";
            this.mniSite.Click += new System.EventHandler(this.mniSite_Click);
            // 
            // mniStudentRegistry
            // 
            this.mniStudentRegistry.Name = "mniStudentRegistry";
            this.mniStudentRegistry.Text = "考生报名";
            this.mniStudentRegistry.Click += new System.EventHandler(this.mniStudentRegistry_Click);
            // 
            // mniStudentManage
            // 
            this.mniStudentManage.Name = "mniStudentManage";
            this.mniStudentManage.Text = "考生管理";
            this.mniStudentManage.Click += new System.EventHandler(this.mniStudentManage_Click);
            // 
            // mniExamArrange
            // 
            this.mniExamArrange.Name = "mniExamArrange";
            this.mniExamArrange.Text = "考试安排";
            this.mniExamArrange.Click += new System.EventHandler(this.mniExamArrange_Click);
            // 
            // mniResult
            // 
            this.mniResult.Name = "mniResult";
            this.mniResult.Text = "成绩管理";
            this.mniResult.Click += new System.EventHandler(this.mniResult_Click);
            // 
            // mniResultSum
            // 
            this.mniResultSum.Name = "mniResultSum";
            this.mniResultSum.Text = "成绩汇总";
            this.mniResultSum.Click += new System.EventHandler(this.mniResultSum_Click);
            // 
            // mniQuestionStore
            // 
            this.mniQuestionStore.Name = "mniQuestionStore";
            this.mniQuestionStore.Text = "题库管理";
            this.mniQuestionStore.Click += new System.EventHandler(this.mniQuestionStore_Click);
            // 
            // mniPaperMode
            // 
            this.mniPaperMode.Name = "mniPaperMode";
            this.mniPaperMode.Text = "试卷模板";
            this.mniPaperMode.Click += new System.EventHandler(this.mniPaperMode_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 24);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(1024, 720);
            this.pnlBody.TabIndex = 1;
            // 
            // FmMain
            // 
            this.ClientSize = new System.Drawing.Size(1024, 744);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网络考试管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// 在窗口主体中显示页面，关闭原来的页面
        /// </summary>
        private void ShowPage(Form newPage)
        {
            // Close on a form opened with Show disposes it, which also takes it out of pnlBody.
            if (page != null) page.Close();
            page = newPage;
            // A form must stop being top-level before it can be added to another control's
            // Controls; otherwise Add throws.
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            pnlBody.Controls.Add(page);
            page.Show();
        }

        private void mniSite_Click(object sender, EventArgs e)
        {
            ShowPage(new FmSiteManage());
        }

        private void mniStudentRegistry_Click(object sender, EventArgs e)
        {
            ShowPage(new FmStudentRegistry());
        }

        private void mniStudentManage_Click(object sender, EventArgs e)
        {
            ShowPage(new FmStudentManage());
        }

        private void mniExamArrange_Click(object sender, EventArgs e)
        {
            ShowPage(new FmExamArrange());
        }

        private void mniResult_Click(object sender, EventArgs e)
        {
            ShowPage(new FmResult());
        }

        private void mniResultSum_Click(object sender, EventArgs e)
        {
            ShowPage(new FmResultSum());
        }

        private void mniQuestionStore_Click(object sender, EventArgs e)
        {
            ShowPage(new FmQuestionStore());
        }

        private void mniPaperMode_Click(object sender, EventArgs e)
        {
            ShowPage(new FmPaperMode());
        }
    }
}
