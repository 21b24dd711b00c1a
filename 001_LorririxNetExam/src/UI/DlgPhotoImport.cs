/*
 * Dialog that imports photos from one folder, taking each file's name without extension as the
 * student number. btnImport_Click walks the folder's files and, when tblStudent is set, checks the
 * number against it. Each photo is resized with Func.ResizeImage, encoded as BMP bytes and sent to
 * StudentLogic.UpdatePhoto, with one result line listed per photo. iImported adds up successes
 * over all runs, and btnClose_Click turns that count into the dialog result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 批量导入照片：文件夹中以考号命名的 jpg/bmp 照片存入对应考生
    /// </summary>
    public class DlgPhotoImport : Form
    {
        // 考生表（StudentId 列）；为 null 时不预先核对考号，由服务器按考号更新
        private DataTable tblStudent;
        // 导入过照片
        private int iImported = 0;

        private Label label1;
        private TextBox txtFolder;
        private Button btnBrowser;
        private Label label2;
        private ListBox lstResult;
        private ProgressBar progressBar1;
        private Button btnImport;
        private Button btnClose;
        private FolderBrowserDialog dlgFolder;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DlgPhotoImport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_tblStudent">考生表：只导入表中有的考号</param>
        public DlgPhotoImport(DataTable _tblStudent)
            : this()
        {
            tblStudent = _tblStudent;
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
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnBrowser = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lstResult = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "照片文件夹：";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(91, 12);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(215, 21);
            this.txtFolder.TabIndex = 0;
            // 
            // btnBrowser
            // 
            this.btnBrowser.Location = new System.Drawing.Point(312, 11);
            this.btnBrowser.Name = "btnBrowser";
            this.btnBrowser.Size = new System.Drawing.Size(56, 23);
            this.btnBrowser.TabIndex = 1;
            this.btnBrowser.Text = "浏览...";
            this.btnBrowser.Click += new System.EventHandler(this.btnBrowser_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "照片须以考号命名（如 20100101.jpg），支持 jpg、bmp 格式。";
            // 
            // lstResult
            // 
            this.lstResult.Location = new System.Drawing.Point(14, 62);
            this.lstResult.Name = "lstResult";
            this.lstResult.Size = new System.Drawing.Size(354, 160);
            this.lstResult.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(14, 230);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(354, 14);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(230, 254);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(66, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(302, 254);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dlgFolder
            // 
            this.dlgFolder.Description = "请选择照片所在的文件夹";
            // 
            // DlgPhotoImport
            // 
            this.ClientSize = new System.Drawing.Size(382, 289);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnBrowser);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgPhotoImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量导入照片";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void btnBrowser_Click(object sender, EventArgs e)
        {
            if (dlgFolder.ShowDialog() == DialogResult.OK)
                txtFolder.Text = dlgFolder.SelectedPath;
        }

        // 逐个导入照片：缩放到证件照大小，按 BMP 存入考生表
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(txtFolder.Text.Trim()))
            {
                MessageBox.Show("请选择照片所在的文件夹。");
                return;
            }

            // Only files directly in the folder are read, not subfolders; the progress bar counts
            // every file, including the ones that are skipped.
            string[] files = Directory.GetFiles(txtFolder.Text.Trim());
            lstResult.Items.Clear();
            progressBar1.Maximum = files.Length;
            progressBar1.Value = 0;
            // Both buttons stay disabled during the loop because DoEvents lets clicks through;
            // they are enabled again after it.
            btnImport.Enabled = btnClose.Enabled = false;
            int iCount = 0;
            foreach (string file in files)
            {
                progressBar1.Value++;
                string ext = Path.GetExtension(file).ToLower();
                // The extension is lowercased first, so "A.JPG" is accepted like "a.jpg".
                if (ext != ".jpg" && ext != ".jpeg" && ext != ".bmp")
                    continue;

                // For example, "20100101.jpg" gives the number "20100101".
                string id = Path.GetFileNameWithoutExtension(file);
                string result;
                // Quotes are doubled for the filter expression, so a name like O'1 becomes 'O''1'.
                // Without a table this check is skipped and the server's reply decides.
                if (tblStudent != null && tblStudent.Select("StudentId = '" + id.Replace("'", "''") + "'").Length == 0)
                    result = "无此考生";
                else
                {
                    try
                    {
                        using (Bitmap bmp = new Bitmap(file))
                        using (Image img = Func.ResizeImage(bmp))
                        using (MemoryStream ms = new MemoryStream())
                        {
                            img.Save(ms, ImageFormat.Bmp);
                            // A false reply is reported as no such student and is not counted.
                            if (StudentLogic.UpdatePhoto(ms.ToArray(), id))
                            {
                                iCount++;
                                result = "导入成功";
                            }
                            else
                                result = "无此考生";
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read or converted records its message, and the
                        // loop goes on with the next file.
                        result = ex.Message;
                    }
                }
                lstResult.Items.Add(Path.GetFileName(file) + "：" + result);
                Application.DoEvents();
            }

            iImported += iCount;
            btnImport.Enabled = btnClose.Enabled = true;
            MessageBox.Show("共导入 " + iCount.ToString() + " 张照片。");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // OK tells the caller that at least one photo was stored in any import run while the
            // dialog was open; otherwise the result is Cancel.
            DialogResult = iImported > 0 ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
