/*
 * Dialog that attaches an existing question store to the system under a chosen name. On
 * construction it picks the source control from SysEnv.DataSourse: a SQL Server database list or a
 * file path box. The OK handler then reads whichever control is visible, validates that value with
 * QuestionStoreBll and attaches it.
 */
using System;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam.UI
{
    public partial class DlgAttachStore : Form
    {
        public DlgAttachStore()
        {
            InitializeComponent();
            InitialStorList();
        }

        private void InitialStorList()
        {
            // The setting is upper-cased first, so any letter case of SqlServer selects the
            // database-list mode.
            if (SysEnv.DataSourse.ToUpper() == "SQLSERVER")
            {
                txtStoreFile.Visible = btnOpenFile.Visible = false;
                cmbStoreList.Visible = true;
                string[] para = SysEnv.getSqlDatabaseParam();
                cmbStoreList.DisplayMember = "name";
                cmbStoreList.ValueMember = "name";
                // Values at indices 0, 2 and 3 of the parameter array are passed on. Both
                // DisplayMember and ValueMember use the name column, so the combo's Text holds the
                // database name.
                cmbStoreList.DataSource = ConfigHelper.GetSqlDataBaseList(para[0], para[2], para[3]);
            }
            else
            {
                txtStoreFile.Visible = btnOpenFile.Visible = true;
                cmbStoreList.Visible = false;
            }
        }

        /// <summary>
        /// Wired to TextChanged of both the name box and the file box. OK is enabled only when the
        /// name is non-empty and either Func.PathIsValidate accepts the path or a database is
        /// selected.
        /// </summary>
        private void txtStoreName_TextChanged(object sender, EventArgs e)
        {
            if (txtStoreName.Text != "" && (Func.PathIsValidate(txtStoreFile.Text) || cmbStoreList.SelectedIndex > -1))
            {
                btnOK.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
            }
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtStoreFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtDocmentFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            QuestionStoreBll bll = new QuestionStoreBll();
            try
            {
                // The visibility set in InitialStorList decides the source, and an empty value
                // makes the click do nothing.
                string storeFile = cmbStoreList.Visible ? cmbStoreList.Text : txtStoreFile.Text.Trim();
                if (storeFile != "")
                {
                    if (bll.IsValidateStoreFile(storeFile))
                    {
                        string storeId = bll.AttachStore(txtStoreName.Text, storeFile);
                        if (storeId.Trim() != string.Empty)
                        {
                            MessageBox.Show("附加成功！");
                            // Setting DialogResult closes the modal dialog and returns OK to the
                            // caller; a blank returned id leaves it open.
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            MessageBox.Show("抱歉，附加失败，请重试。");
                        }
                    }
                    else
                    {
                        MessageBox.Show("非法的题库文件，不能附加", "附加失败");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "附加失败");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
