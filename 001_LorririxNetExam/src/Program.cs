/*
 * Startup for the management client: it resolves the server address from the config file, checks
 * the connection, and stores licence details in SysEnv before the main window opens.
 */
using System;
using System.Configuration;
using System.Net;
using System.Windows.Forms;
using Lorririx.API.Common;
using Lorririx.NetExam.UI;

namespace Lorririx.NetExam
{
    static class Program
    {
        /// <summary>
        /// 管理端入口：从设置文件取服务器地址和端口，连接服务器，取得许可状态，打开主窗口
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // 服务器地址为空时连接本机
            string server = ConfigurationManager.AppSettings["ServerIP"];
            try
            {
                // Any exception while resolving is ignored here; the connection test below decides
                // whether startup goes on.
                SysEnv.RemoteServerIP = SocketClient.getIP(string.IsNullOrEmpty(server) ? Dns.GetHostName() : server).ToString();
            }
            catch
            {
            }
            SysEnv.RemoteServerPort = Func.ConvertToInt32(ConfigurationManager.AppSettings["ServerPort"]);
            if (!SocketClient.TestConnect())
            {
                MessageBox.Show("无法连接考试服务器（" + SysEnv.RemoteServerIP + ":" + SysEnv.RemoteServerPort + "），请检查设置文件中的服务器地址和端口，并确认服务器已经启动。", "连接失败");
                // Returning leaves Main before the message loop starts, so the program ends.
                return;
            }

            RegInfo reg = (RegInfo)SocketClient.CallRemoteLicence("CHKLIC");
            SysEnv.IsReg = reg.IsReg;
            SysEnv.RegCode = reg.RegCode;
            SysEnv.ProdID = reg.ProdID;
            SysEnv.Customer = reg.Customer;

            Application.Run(new FmMain());
        }
    }
}
