namespace Lorririx.API.Common
{
    partial class DlgSetConn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSetConn));
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.pnlAccess = new System.Windows.Forms.Panel();
            this.btnCreateDb = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.btnFileOpen = new System.Windows.Forms.Button();
            this.txtAccessFile = new System.Windows.Forms.TextBox();
            this.pnlSourceSqlServer = new System.Windows.Forms.Panel();
            this.btnCreateDataBase = new System.Windows.Forms.Button();
            this.cmbSqlDataBaseList = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSqlPassword = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtSqlUid = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.rdbSqlUser = new System.Windows.Forms.RadioButton();
            this.rdbTrusted = new System.Windows.Forms.RadioButton();
            this.txtSqlServer = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rdbSQLite = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.rdbSql = new System.Windows.Forms.RadioButton();
            this.rdbAccess = new System.Windows.Forms.RadioButton();
            this.btnSaveConnection = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupBox8.SuspendLayout();
            this.pnlAccess.SuspendLayout();
            this.pnlSourceSqlServer.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pnlAccess);
            this.groupBox8.Controls.Add(this.pnlSourceSqlServer);
            this.groupBox8.Location = new System.Drawing.Point(94, 102);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(503, 244);
            this.groupBox8.TabIndex = 55;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "连接参数";
            // 
            // pnlAccess
            // 
            this.pnlAccess.Controls.Add(this.btnCreateDb);
            this.pnlAccess.Controls.Add(this.label27);
            this.pnlAccess.Controls.Add(this.btnFileOpen);
            this.pnlAccess.Controls.Add(this.txtAccessFile);
            this.pnlAccess.Location = new System.Drawing.Point(21, 20);
            this.pnlAccess.Name = "pnlAccess";
            this.pnlAccess.Size = new System.Drawing.Size(465, 197);
            this.pnlAccess.TabIndex = 45;
            // 
            // btnCreateDb
            // 
            this.btnCreateDb.Location = new System.Drawing.Point(389, 56);
            this.btnCreateDb.Name = "btnCreateDb";
            this.btnCreateDb.Size = new System.Drawing.Size(44, 23);
            this.btnCreateDb.TabIndex = 12;
            this.btnCreateDb.Text = "创建";
            this.btnCreateDb.UseVisualStyleBackColor = true;
            this.btnCreateDb.Click += new System.EventHandler(this.btnCreateDb_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(11, 33);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 12);
            this.label27.TabIndex = 2;
            this.label27.Text = "文件路径：";
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.Location = new System.Drawing.Point(390, 24);
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(43, 23);
            this.btnFileOpen.TabIndex = 1;
            this.btnFileOpen.Text = "浏览";
            this.btnFileOpen.UseVisualStyleBackColor = true;
            this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // txtAccessFile
            // 
            this.txtAccessFile.Location = new System.Drawing.Point(82, 25);
            this.txtAccessFile.Multiline = true;
            this.txtAccessFile.Name = "txtAccessFile";
            this.txtAccessFile.Size = new System.Drawing.Size(302, 91);
            this.txtAccessFile.TabIndex = 0;
            // 
            // pnlSourceSqlServer
            // 
            this.pnlSourceSqlServer.Controls.Add(this.btnCreateDataBase);
            this.pnlSourceSqlServer.Controls.Add(this.cmbSqlDataBaseList);
            this.pnlSourceSqlServer.Controls.Add(this.label23);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlPassword);
            this.pnlSourceSqlServer.Controls.Add(this.label24);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlUid);
            this.pnlSourceSqlServer.Controls.Add(this.label25);
            this.pnlSourceSqlServer.Controls.Add(this.rdbSqlUser);
            this.pnlSourceSqlServer.Controls.Add(this.rdbTrusted);
            this.pnlSourceSqlServer.Controls.Add(this.txtSqlServer);
            this.pnlSourceSqlServer.Controls.Add(this.label26);
            this.pnlSourceSqlServer.Location = new System.Drawing.Point(21, 20);
            this.pnlSourceSqlServer.Name = "pnlSourceSqlServer";
            this.pnlSourceSqlServer.Size = new System.Drawing.Size(465, 200);
            this.pnlSourceSqlServer.TabIndex = 43;
            this.pnlSourceSqlServer.Visible = false;
            // 
            // btnCreateDataBase
            // 
            this.btnCreateDataBase.Location = new System.Drawing.Point(251, 150);
            this.btnCreateDataBase.Name = "btnCreateDataBase";
            this.btnCreateDataBase.Size = new System.Drawing.Size(44, 20);
            this.btnCreateDataBase.TabIndex = 11;
            this.btnCreateDataBase.Text = "创建";
            this.btnCreateDataBase.UseVisualStyleBackColor = true;
            this.btnCreateDataBase.Click += new System.EventHandler(this.btnCreateDataBase_Click);
            // 
            // cmbSqlDataBaseList
            // 
            this.cmbSqlDataBaseList.FormattingEnabled = true;
            this.cmbSqlDataBaseList.Location = new System.Drawing.Point(58, 150);
            this.cmbSqlDataBaseList.Name = "cmbSqlDataBaseList";
            this.cmbSqlDataBaseList.Size = new System.Drawing.Size(192, 20);
            this.cmbSqlDataBaseList.TabIndex = 9;
            this.cmbSqlDataBaseList.DropDown += new System.EventHandler(this.cmbSqlDataBaseList_DropDown);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 153);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 8;
            this.label23.Text = "数据库：";
            // 
            // txtSqlPassword
            // 
            this.txtSqlPassword.Location = new System.Drawing.Point(58, 122);
            this.txtSqlPassword.Name = "txtSqlPassword";
            this.txtSqlPassword.Size = new System.Drawing.Size(192, 21);
            this.txtSqlPassword.TabIndex = 7;
            this.txtSqlPassword.Text = "sa";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(21, 125);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 6;
            this.label24.Text = "密码：";
            // 
            // txtSqlUid
            // 
            this.txtSqlUid.Location = new System.Drawing.Point(58, 95);
            this.txtSqlUid.Name = "txtSqlUid";
            this.txtSqlUid.Size = new System.Drawing.Size(192, 21);
            this.txtSqlUid.TabIndex = 5;
            this.txtSqlUid.Text = "sa";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 98);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 4;
            this.label25.Text = "用户名：";
            // 
            // rdbSqlUser
            // 
            this.rdbSqlUser.AutoSize = true;
            this.rdbSqlUser.Checked = true;
            this.rdbSqlUser.Location = new System.Drawing.Point(30, 70);
            this.rdbSqlUser.Name = "rdbSqlUser";
            this.rdbSqlUser.Size = new System.Drawing.Size(173, 16);
            this.rdbSqlUser.TabIndex = 3;
            this.rdbSqlUser.TabStop = true;
            this.rdbSqlUser.Text = "使用Sql Server身份验证(&Q)";
            this.rdbSqlUser.UseVisualStyleBackColor = true;
            this.rdbSqlUser.CheckedChanged += new System.EventHandler(this.rdbTrusted_CheckedChanged);
            // 
            // rdbTrusted
            // 
            this.rdbTrusted.AutoSize = true;
            this.rdbTrusted.Location = new System.Drawing.Point(30, 48);
            this.rdbTrusted.Name = "rdbTrusted";
            this.rdbTrusted.Size = new System.Drawing.Size(155, 16);
            this.rdbTrusted.TabIndex = 2;
            this.rdbTrusted.Text = "使用Windows身份验证(&W)";
            this.rdbTrusted.UseVisualStyleBackColor = true;
            this.rdbTrusted.CheckedChanged += new System.EventHandler(this.rdbTrusted_CheckedChanged);
            // 
            // txtSqlServer
            // 
            this.txtSqlServer.Location = new System.Drawing.Point(62, 8);
            this.txtSqlServer.Name = "txtSqlServer";
            this.txtSqlServer.Size = new System.Drawing.Size(192, 21);
            this.txtSqlServer.TabIndex = 1;
            this.txtSqlServer.Text = ".\\sqlserver2005";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(10, 13);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "服务器：";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rdbSQLite);
            this.groupBox7.Controls.Add(this.label17);
            this.groupBox7.Controls.Add(this.rdbSql);
            this.groupBox7.Controls.Add(this.rdbAccess);
            this.groupBox7.Location = new System.Drawing.Point(94, 30);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(503, 47);
            this.groupBox7.TabIndex = 54;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "数据源";
            // 
            // rdbSQLite
            // 
            this.rdbSQLite.AutoSize = true;
            this.rdbSQLite.Checked = true;
            this.rdbSQLite.Location = new System.Drawing.Point(115, 20);
            this.rdbSQLite.Name = "rdbSQLite";
            this.rdbSQLite.Size = new System.Drawing.Size(143, 16);
            this.rdbSQLite.TabIndex = 49;
            this.rdbSQLite.TabStop = true;
            this.rdbSQLite.Text = "系统默认数据库(*.db)";
            this.rdbSQLite.UseVisualStyleBackColor = true;
            this.rdbSQLite.CheckedChanged += new System.EventHandler(this.rdbSQLite_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(27, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 12);
            this.label17.TabIndex = 48;
            this.label17.Text = "数据源类型：";
            // 
            // rdbSql
            // 
            this.rdbSql.AutoSize = true;
            this.rdbSql.Enabled = false;
            this.rdbSql.Location = new System.Drawing.Point(276, 20);
            this.rdbSql.Name = "rdbSql";
            this.rdbSql.Size = new System.Drawing.Size(83, 16);
            this.rdbSql.TabIndex = 46;
            this.rdbSql.Text = "Sql Server";
            this.rdbSql.UseVisualStyleBackColor = true;
            this.rdbSql.CheckedChanged += new System.EventHandler(this.rdbSQLite_CheckedChanged);
            // 
            // rdbAccess
            // 
            this.rdbAccess.AutoSize = true;
            this.rdbAccess.Enabled = false;
            this.rdbAccess.Location = new System.Drawing.Point(374, 20);
            this.rdbAccess.Name = "rdbAccess";
            this.rdbAccess.Size = new System.Drawing.Size(95, 16);
            this.rdbAccess.TabIndex = 47;
            this.rdbAccess.Text = "Access数据库";
            this.rdbAccess.UseVisualStyleBackColor = true;
            this.rdbAccess.CheckedChanged += new System.EventHandler(this.rdbSQLite_CheckedChanged);
            // 
            // btnSaveConnection
            // 
            this.btnSaveConnection.Location = new System.Drawing.Point(431, 375);
            this.btnSaveConnection.Name = "btnSaveConnection";
            this.btnSaveConnection.Size = new System.Drawing.Size(75, 23);
            this.btnSaveConnection.TabIndex = 53;
            this.btnSaveConnection.Text = "确定";
            this.btnSaveConnection.UseVisualStyleBackColor = true;
            this.btnSaveConnection.Click += new System.EventHandler(this.btnSaveConnection_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(37, 35);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(36, 37);
            this.pictureBox2.TabIndex = 52;
            this.pictureBox2.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(522, 375);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 56;
            this.btnExit.Text = "取消";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // DlgSetConn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(632, 427);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.btnSaveConnection);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgSetConn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置数据源";
            this.Load += new System.EventHandler(this.DlgSetConn_Load);
            this.groupBox8.ResumeLayout(false);
            this.pnlAccess.ResumeLayout(false);
            this.pnlAccess.PerformLayout();
            this.pnlSourceSqlServer.ResumeLayout(false);
            this.pnlSourceSqlServer.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Panel pnlSourceSqlServer;
        private System.Windows.Forms.Button btnCreateDataBase;
        private System.Windows.Forms.ComboBox cmbSqlDataBaseList;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtSqlPassword;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtSqlUid;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.RadioButton rdbSqlUser;
        private System.Windows.Forms.RadioButton rdbTrusted;
        private System.Windows.Forms.TextBox txtSqlServer;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Panel pnlAccess;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button btnFileOpen;
        private System.Windows.Forms.TextBox txtAccessFile;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.RadioButton rdbSQLite;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton rdbSql;
        private System.Windows.Forms.RadioButton rdbAccess;
        private System.Windows.Forms.Button btnSaveConnection;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnCreateDb;
        private System.Windows.Forms.Button btnExit;
    }
}
