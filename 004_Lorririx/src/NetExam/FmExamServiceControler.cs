/*
 * Runs a hidden tray-icon form that hosts a TCP service. Main allows only one instance through a
 * named mutex, checks a downloaded version string, and may hand off to an updater instead of
 * opening the form. The constructor reads the connection string, creates the working folders and
 * picks the first local address that passes Func.IsValidIP. On Load, the form registers itself to
 * run at startup, starts the listener thread t, logs the start and applies schema changes. The
 * listener gives each accepted client its own background thread running
 * SocketClientResponse.ClientResponse, and the tray menu suspends, resumes or aborts t.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using Lorririx.API.Common;
namespace Lorririx.NetExam
{
	public class FmExamServiceControler : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set in the Load handler. The menu handlers and Dispose check it for null before use,
		/// because Load may fail before assigning it.
		/// </summary>
		public Thread t=null;
		/// <summary>
		/// If no host address passes Func.IsValidIP this stays null, and creating the TcpListener
		/// in ThreadListen then fails into that method's catch.
		/// </summary>
		private IPAddress LocalIP;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem miStart;
		private System.Windows.Forms.ToolStripMenuItem miStop;
		private System.Windows.Forms.ToolStripMenuItem miQuit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mniSetDataSource;
		private System.ComponentModel.IContainer components;

        ExamEvrEventLog logHelper = new ExamEvrEventLog();

		public FmExamServiceControler()
		{
			// Windows 窗体设计器支持所必需的
			InitializeComponent();

            try
            {
                // An exception here skips the folder creation and the address lookup below and
                // goes straight to the catch.
                ConfigHelper.getConnectionString();
                // 程序使用的目录：试卷、题库素材、临时文件、数据
                foreach (string dir in new string[] { "ExamPage", "Material", "TEMP", "data" })
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Application.StartupPath, dir));
                // get ip
                IPAddress[] aryLocalAddr = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                // The order of AddressList decides the result: the first address that passes the
                // check wins.
                foreach (IPAddress ip in aryLocalAddr)
                {
                    if (Func.IsValidIP(ip.ToString()))
                    {
                        this.LocalIP = ip;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("服务初始化失败,异常消息为:{0}",ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);

                // The form is still built after this error, so Application.Run goes on with
                // whatever state was set before the failure.
                MessageBox.Show(ex.Message);
            }
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

            // Aborting the listener ends its blocking AcceptTcpClient call; threads already
            // serving clients are not touched here.
            if (t != null) t.Abort();

            System.GC.Collect();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmExamServiceControler));
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miStart = new System.Windows.Forms.ToolStripMenuItem();
            this.miStop = new System.Windows.Forms.ToolStripMenuItem();
            this.mniSetDataSource = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(192, 57);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Disconnect.ico");
            this.imageList1.Images.SetKeyName(1, "servers.ico");
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "青禾远程考试服务 (运行中)";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miStart,
            this.miStop,
            this.mniSetDataSource,
            this.toolStripSeparator1,
            this.miQuit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 120);
            // 
            // miStart
            // 
            this.miStart.Name = "miStart";
            this.miStart.Size = new System.Drawing.Size(152, 22);
            this.miStart.Text = "启动服务";
            this.miStart.Click += new System.EventHandler(this.miStart_Click);
            // 
            // miStop
            // 
            this.miStop.Name = "miStop";
            this.miStop.Size = new System.Drawing.Size(152, 22);
            this.miStop.Text = "停止服务";
            this.miStop.Click += new System.EventHandler(this.miStop_Click);
            // 
            // mniSetDataSource
            // 
            this.mniSetDataSource.Enabled = false;
            this.mniSetDataSource.Name = "mniSetDataSource";
            this.mniSetDataSource.Size = new System.Drawing.Size(152, 22);
            this.mniSetDataSource.Text = "更改数据源";
            this.mniSetDataSource.Visible = false;
            this.mniSetDataSource.Click += new System.EventHandler(this.mniSetDataSource_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // miQuit
            // 
            this.miQuit.Name = "miQuit";
            this.miQuit.Size = new System.Drawing.Size(152, 22);
            this.miQuit.Text = "退出服务";
            this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
            // 
            // FmExamServiceControler
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(192, 57);
            this.Controls.Add(this.richTextBox1);
            this.Enabled = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FmExamServiceControler";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "青禾远程考试服务";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FmSocketTest_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main()
		{
            try
            {
                #region 保证只有一个实例程序
                // Set to true only when this call created the mutex, which means no other process
                // already holds the name "ExamService".
                bool ret;
                //产生互斥对象,防止程序两次启动

                Mutex MyIsHaveRun = new Mutex(true, "ExamService", out ret);   //名称必须唯一
                //互斥对象产生成功,提示这是第一次运行程序
                if (ret)
                {
                    // When the updater has been launched, the form is never created, so the new
                    // version can replace this one.
                    if(CheckUpdateVersion())
                    {
                        Application.Exit();
                        return;
                    }

                    Application.Run(new FmExamServiceControler());

                }
                else
                {
                    MessageBox.Show("服务已经运行！");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only exceptions raised on the UI thread reach this point; they are logged and
                // the process ends quietly.
                ExamEvrEventLog logHelper = new ExamEvrEventLog();
                string msg = string.Format("服务运行出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);
            }
		}

        /// <summary>
        /// 检查服务器版本
        /// </summary>
        /// <returns>True:服务端已经更新,False:不需要更新</returns>
        private static bool CheckUpdateVersion()
        {
            //分析程序版本
            System.Net.WebClient wclient = new System.Net.WebClient();
            // Both start at "0" and are reset to "0" on any failure, so a download error leaves
            // the two values equal.
            string cur = "0", svr = "0";
            try
            {
                //取得当前程序版本
                cur = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                //下载服务器端程序版本
                svr = wclient.DownloadString("http://updates.example/update/ExamClient/Version.ini");

            }
            catch
            {
                cur = "0";
                svr = "0";
            }

            // An empty reply, or one starting with "<", is not treated as a version string and the
            // update step is skipped.
            if (svr != string.Empty && !svr.StartsWith("<"))
            {
                if (Func.CompareVersion(cur, svr))
                {
                    try
                    {
                        //尝试运行自动升级程序
                        System.Windows.Forms.Application.Exit();

                        // If Process.Start throws, the empty catch falls through to return false
                        // and the form still starts.
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\ServerAutoUpdater.exe");

                        return true;
                    }
                    catch
                    {
                    }
                }
            }

            // The client is disposed only on the path that returns false.
            wclient.Dispose();

            return false;
        }

        private void FmSocketTest_Load(object sender, EventArgs e)
        {
           
            try
            { 
                // Failures inside, such as missing registry rights, are swallowed, so startup goes
                // on.
                SetAutoRunRegistry();

                t = new Thread(new ThreadStart(ThreadListen));
                // Being a background thread, the listener does not keep the process alive once the
                // message loop ends.
                t.IsBackground = true;
                t.Start();

                this.miStart.Enabled = false;

                //在日志进行记录信息
                string msg = string.Format("服务于 {0} 成功启动。",DateTime.Now.ToString());
                logHelper.WriteLog(msg, EventLogEntryType.Information);

                // Runs last, after the listener is already started, so a schema failure cannot
                // stop the service.
                UpdateDB();
            }
            catch (Exception ex)
            {
                string msg = string.Format("服务加载失败,异常消息为:{0}",ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }
        }

        private void ThreadListen()
        {
            TcpListener listener;
            // 没有可用的本机地址或端口已被占用时，记下并告知，不让后台线程的异常结束整个程序
            try
            {
                // Fixed port 1002 on the single address chosen in the constructor.
                listener = new TcpListener(this.LocalIP, 1002);
                // Mono 上端口仍有 TIME_WAIT 连接时，不设此项则重启服务无法绑定端口
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
            }
            catch (Exception ex)
            {
                string msg = string.Format("服务加载失败,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
                return;
            }
            // Set from the listener thread once binding succeeded, so the tray text shows the
            // address actually in use.
            this.notifyIcon1.Text = "青禾远程考试服务(" + this.LocalIP.ToString() + " - 运行中)";

            // The loop has no exit: it ends only through Abort or the end of the process, and it
            // blocks in AcceptTcpClient between clients.
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                SocketClientResponse p = new SocketClientResponse(client);

                // Each connection gets its own background thread, and the number of threads is not
                // limited.
                Thread thread = new Thread(new ThreadStart(p.ClientResponse));
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// 将本程序设置为开机自动启动
        /// </summary>
        private void SetAutoRunRegistry()
        {
            try
            {
                Microsoft.Win32.RegistryKey lm = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey run = lm.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                // The stored path assumes the executable is named ExamService.exe in the startup
                // folder.
                run.SetValue("SelvaVioExamService", Application.StartupPath + "\\ExamService.exe");
                lm.Close();
            }
            catch
            {
            }

        }

        #region 菜单事件
        private void miStart_Click(object sender, System.EventArgs e)
		{
			this.miStart.Enabled=false;
			try 
			{
                if (t != null && t.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    t.Start();
                }

                // Resumes the listener that miStop suspended. Any exception goes to the catch,
                // which re-enables miStart so the user can try again.
                if(t!=null)
                    t.Resume();

                this.notifyIcon1.Text="青禾远程考试服务(" + this.LocalIP.ToString() + " - 运行中)";
				miStop.Enabled=true;
                // The data-source item can be used only while the service is stopped.
                // InitializeComponent also hides it.
                this.mniSetDataSource.Enabled = false;
			}
            catch (Exception ex)
            {
                miStart.Enabled = true;
                string msg = string.Format("服务启动失败,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);
            }
		}

        private void miStop_Click(object sender, System.EventArgs e)
        {
            this.miStop.Enabled = false;
            try
            {
                if (t != null)
                {
                    // Only the listener is frozen; client threads it has already started keep
                    // running.
                    t.Suspend();
                }
                this.notifyIcon1.Text = "青禾远程考试服务(" + this.LocalIP.ToString() + " - 已停止)";
                miStart.Enabled = true;

                this.mniSetDataSource.Enabled = true;
            }
            catch (Exception ex)
            {
                miStop.Enabled = true;
                string msg = string.Format("服务停止失败,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(msg, EventLogEntryType.Error);
            }
        }
        //退出
        private void miQuit_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("您确定要退出服务吗？", "退出确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    if (t != null && t.ThreadState != System.Threading.ThreadState.Stopped)
                    {
                        // A suspended thread is resumed first so that Abort can act on it.
                        if ((t.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.SuspendRequested)) != 0)
                        {
                            t.Resume();
                        }
                        t.Abort();
                    }

                    // ExitThread ends this thread's message loop and Exit closes the remaining
                    // forms, which lets Main return.
                    Application.ExitThread();
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("服务停止失败,异常消息为:{0}", ex.Message);
                    logHelper.WriteLog(msg, EventLogEntryType.Error);
                    MessageBox.Show("暂时无法退出服务。");
                }
            }
        }
        #endregion

        private void mniSetDataSource_Click(object sender, EventArgs e)
        {
            // Shown modally; the dialog result is ignored.
            DlgSetConn ctl = new DlgSetConn();
            ctl.ShowDialog();
        }

        private void UpdateDB()
        {
            // Runs on every load. Errors are swallowed, so statements that fail because the index
            // or column already exists do not stop startup.
            string[] sqlText = {@"CREATE UNIQUE INDEX uidx_Rslt_Questions ON  rslt_Questions(examid,studentid,quesid)",
                                  "alter table Exam_List add Notice varchar(500)"};
            try
            {
                UniDac.ExecCommand(sqlText);
            }
            catch
            {
            }

        }

    }
}
