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
        private Panel pnlBody;
        private Form page = null;

        public FmMain()
        {
            InitializeComponent();
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mniSite = new System.Windows.Forms.ToolStripMenuItem();
            this.mniStudentRegistry = new System.Windows.Forms.ToolStripMenuItem();
            this.mniStudentManage = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniSite,
            this.mniStudentRegistry,
            this.mniStudentManage});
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
            if (page != null) page.Close();
            page = newPage;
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
    }
}
