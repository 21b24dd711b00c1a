/*
 * Lets the user choose where the program keeps its data: a SQLite file, a SQL Server database
 * reached through OLE DB, or an Access file. On load the fields are filled from SysEnv, and the
 * radio handlers then show either the server panel or the file panel, which SQLite and Access
 * share. Confirming checks the input, writes SysEnv.DataSourse and SysEnv.ConnString, calls
 * ConfigHelper.setConnectionString and then UniDac.Close. The two create buttons build a new
 * database named by DEFAULT_DB_NAME; each puts a working value into SysEnv.ConnString before
 * calling a helper that takes no arguments, and puts the old value back if that helper throws.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Lorririx.API.Common
{
    public partial class DlgSetConn : Form
    {
        /// <summary>
        /// Name of the database the create buttons make: the SQL Server database name, and the base
        /// of the SQLite file name. The second constructor replaces it.
        /// </summary>
        private string DEFAULT_DB_NAME = "MogoExam";
        public DlgSetConn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same as the default constructor, but sets the name used by both create buttons.
        /// </summary>
        public DlgSetConn(string defaultDbName)
        {
            InitializeComponent();
            this.DEFAULT_DB_NAME = defaultDbName;
        }

        private void DlgSetConn_Load(object sender, EventArgs e)
        {
            // The stored source name is upper-cased before comparing, so any casing of SQLSERVER
            // or ACCESS matches. Every other value, including the SQLite written by the confirm
            // button, takes the last branch. Setting a radio's Checked raises
            // rdbSQLite_CheckedChanged, which shows the matching panel.
            if (SysEnv.DataSourse.ToUpper() == "SQLSERVER")
            {
                this.rdbSql.Checked = true;
                // The array is read by position: server, database, user id, password.
                string[] param = SysEnv.getSqlDatabaseParam();
                this.txtSqlServer.Text = param[0];
                this.cmbSqlDataBaseList.Text = param[1];
                this.txtSqlUid.Text = param[2];
                this.txtSqlPassword.Text = param[3];
            }
            else if (SysEnv.DataSourse.ToUpper() == "ACCESS")
            {
                this.rdbAccess.Checked = true;
                this.txtAccessFile.Text = SysEnv.getAccessPath();
            }
            else
            {
                this.rdbSQLite.Checked = true;
                // For SQLite the connection string is the bare file path, as stored by the confirm
                // button, so it goes straight into the path box. The designer already checks
                // rdbSQLite, so no change event fires here and the designer's starting visibility
                // stays in effect.
                this.txtAccessFile.Text = SysEnv.ConnString;
            }
        }

        /// <summary>
        /// Shared by all three source radios. Both panels sit at the same spot in groupBox8, so
        /// only one is shown at a time. Choosing Sql Server shows the server panel, hides the file
        /// panel and disables the SQLite create button. Choosing Access shows the file panel but
        /// leaves that button disabled.
        /// </summary>
        private void rdbSQLite_CheckedChanged(object sender, EventArgs e)
        {
            pnlSourceSqlServer.Visible = this.rdbSql.Checked;
            btnCreateDb.Enabled = this.rdbSQLite.Checked;
            pnlAccess.Visible = this.rdbAccess.Checked || this.rdbSQLite.Checked;
        }

        private void rdbTrusted_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both authentication radios: user id and password can be edited only while
            // Sql Server authentication is chosen.
            txtSqlUid.Enabled = txtSqlPassword.Enabled = this.rdbSqlUser.Checked;
        }

        private void cmbSqlDataBaseList_DropDown(object sender, EventArgs e)
        {
            // The list is fetched only while it is empty. Once the table is bound, Items is no
            // longer empty, so later drop-downs reuse it even after the server or credentials are
            // edited.
            if (cmbSqlDataBaseList.Items.Count == 0)
            {
                // A null table is taken as a failed connection. The bound rows are shown by their
                // name column.
                DataTable tbl = ConfigHelper.GetSqlDataBaseList(this.txtSqlServer.Text.Trim(),
                    this.txtSqlUid.Text.Trim(), this.txtSqlPassword.Text.Trim());
                if (tbl != null)
                {
                    cmbSqlDataBaseList.DisplayMember = "name";
                    cmbSqlDataBaseList.DataSource = tbl;
                }
                else
                {
                    MessageBox.Show("无法连接sql server 数据库！");
                }
            }
        }

        private void btnCreateDataBase_Click(object sender, EventArgs e)
        {
            // Kept so the global connection string can be put back if creation throws.
            string oldConnstr = SysEnv.ConnString;
            // Connects to master rather than to the new database. If this test fails, nothing is
            // changed.
            string connstr = string.Format(
                @"Provider=SQLOLEDB;server={0};uid={1};pwd={2};persist security info=False;database=master"
                , this.txtSqlServer.Text.Trim(), txtSqlUid.Text.Trim(), txtSqlPassword.Text.Trim());
            if (ConnectTest(connstr))
            {
                // The helper takes no arguments, so the master connection reaches it through
                // SysEnv.ConnString.
                SysEnv.ConnString = connstr;
                try
                {
                    OleDbHelper.CreateSqlDataBase();
                    SysEnv.DataSourse = "SQLSERVER";
                    // After creation the stored connection points at the new database, named by
                    // DEFAULT_DB_NAME, and is persisted.
                    SysEnv.ConnString = string.Format(
                        @"Provider=SQLOLEDB;server={0};uid={1};pwd={2};persist security info=False;database=" + DEFAULT_DB_NAME
                        , this.txtSqlServer.Text.Trim(), txtSqlUid.Text.Trim(), txtSqlPassword.Text.Trim());
                    ConfigHelper.setConnectionString();
                    // A combo box bound to a DataSource does not allow direct changes to Items, so
                    // the name is inserted only when the list was never loaded; otherwise only
                    // Text is set.
                    if (this.cmbSqlDataBaseList.DataSource == null)
                        this.cmbSqlDataBaseList.Items.Insert(0, DEFAULT_DB_NAME);
                    this.cmbSqlDataBaseList.Text = DEFAULT_DB_NAME;
                    UniDac.Close();
                    MessageBox.Show("创建成功！");
                    // When the dialog is shown modally, setting DialogResult closes it.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception er)
                {
                    SysEnv.ConnString = oldConnstr;
                    MessageBox.Show(er.Message, "创建失败");
                }
            }
            else
            {
                MessageBox.Show("无法连接sql server 数据库！");
                this.Enabled = true;
            }
        }

        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            // The filter follows the chosen source: only Access looks for .mdb files, and SQLite
            // looks for .db files.
            OpenFileDialog ofd = new OpenFileDialog();
            if (this.rdbAccess.Checked)
                ofd.Filter = "Access数据库(*.mdb)|*.mdb";
            else
                ofd.Filter = "db数据库(*.db)|*.db";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.txtAccessFile.Text = ofd.FileName.Trim();
            }
        }

        private void btnSaveConnection_Click(object sender, EventArgs e)
        {
            // The form stays disabled during the test and the save, and it is re-enabled at the
            // end, including after validation failures.
            this.Enabled = false;
            if (this.rdbSql.Checked)
            {
                // Sql Server path: a database name is required, and the full connection string is
                // tested by opening it before anything is saved.
                if (this.cmbSqlDataBaseList.Text.Trim() != "")
                {
                    string connstr = string.Format(
                        @"Provider=SQLOLEDB;server={0};uid={1};pwd={2};persist security info=False;database={3}"
                        , this.txtSqlServer.Text.Trim(), this.txtSqlUid.Text.Trim(), this.txtSqlPassword.Text.Trim()
                        , this.cmbSqlDataBaseList.Text);
                    if (ConnectTest(connstr))
                    {
                        SysEnv.DataSourse = "SQLSERVER";
                        SysEnv.ConnString = connstr;
                        ConfigHelper.setConnectionString();
                        UniDac.Close();
                        MessageBox.Show("设置成功！");
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("无法连接sql server 数据库！");
                        this.Enabled = true;
                    }
                }
                else
                {
                    MessageBox.Show("请选择数据库！");
                }
            }
            else
            {
                if (this.txtAccessFile.Text.Trim() != "")
                {
                    if (File.Exists(this.txtAccessFile.Text.Trim()))
                    {
                        // Only the file's existence is checked, not its content. SQLite keeps the
                        // bare path as its connection string, while Access wraps the path in a Jet
                        // OLE DB string.
                        if (rdbSQLite.Checked)
                        {
                            SysEnv.DataSourse = "SQLite";
                            SysEnv.ConnString = this.txtAccessFile.Text.Trim();
                        }
                        else
                        {
                            SysEnv.DataSourse = "ACCESS";
                            SysEnv.ConnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.txtAccessFile.Text.Trim()
                                + ";Jet OLEDB:Database Password=xxx;";
                        }
                        // Same order as the server branch: persist the new settings first, then
                        // call UniDac.Close.
                        ConfigHelper.setConnectionString();
                        UniDac.Close();
                        MessageBox.Show("设置成功！");
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("文件不存在！");
                    }
                }
                else
                {
                    MessageBox.Show("请选择数据文件！");
                }
            }
            this.Enabled = true;
        }

        private bool ConnectTest(string connStr)
        {
            // Returns true only if Open succeeds; any exception from Open gives false. The chosen
            // return value stands while finally closes the connection.
            using (OleDbConnection connection = new OleDbConnection(connStr))
            {
                try
                {
                    connection.Open();
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        private void btnCreateDb_Click(object sender, EventArgs e)
        {
            string oldConnstr = SysEnv.ConnString;
            // Example: with the default name, the file is <startup folder>\Data\MogoExam.db.
            SysEnv.ConnString = System.Windows.Forms.Application.StartupPath + "\\Data\\" + DEFAULT_DB_NAME + ".db";
            // An existing file is never overwritten; the user is only told its path.
            if (!File.Exists(SysEnv.ConnString))
            {
                this.Enabled = false;
                try
                {
                    // SysEnv.ConnString now holds the target path for this helper. Success does
                    // not persist the setting. Instead, the path is put in the path box so that
                    // the confirm button saves it.
                    SQLiteHelper.CreateDataBase();
                    SysEnv.DataSourse = "SQLite";
                    txtAccessFile.Text = SysEnv.ConnString;
                    UniDac.Close();
                    MessageBox.Show("创建成功！");
                }
                catch (Exception er)
                {
                    SysEnv.ConnString = oldConnstr;
                    MessageBox.Show(er.Message, "创建失败");
                }
                finally
                {
                    this.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("数据库文件  " + SysEnv.ConnString + "已经存在，无需创建！");
            }
        }

        /// <summary>
        /// The designer also gives this button a DialogResult of Cancel and makes it the form's
        /// CancelButton, so pressing Esc does the same.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
