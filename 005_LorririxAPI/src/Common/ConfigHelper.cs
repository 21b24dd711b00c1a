using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 数据源设置。保存在程序目录的 DataSource.ini 中，每行一项：
    /// DataSourse=数据源类型（SQLite/SQLSERVER/ACCESS），ConnString=连接字符串（SQLite 为 .db 文件路径）
    /// </summary>
    public static class ConfigHelper
    {
        private static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "DataSource.ini"); }
        }

        /// <summary>
        /// 读取数据源设置到 SysEnv；没有设置文件时使用默认的 SQLite 数据库 Data\MogoExam.db
        /// </summary>
        /// <returns>连接字符串</returns>
        public static string getConnectionString()
        {
            SysEnv.DataSourse = "SQLite";
            SysEnv.ConnString = Path.Combine(Path.Combine(Application.StartupPath, "Data"), "MogoExam.db");
            if (File.Exists(ConfigFile))
            {
                foreach (string line in File.ReadAllLines(ConfigFile, Encoding.UTF8))
                {
                    int i = line.IndexOf('=');
                    if (i < 0) continue;
                    string key = line.Substring(0, i).Trim();
                    if (key == "DataSourse") SysEnv.DataSourse = line.Substring(i + 1).Trim();
                    else if (key == "ConnString") SysEnv.ConnString = line.Substring(i + 1).Trim();
                }
            }
            return SysEnv.ConnString;
        }

        /// <summary>
        /// 保存 SysEnv 中的数据源设置
        /// </summary>
        public static void setConnectionString()
        {
            File.WriteAllLines(ConfigFile, new string[] {
                "DataSourse=" + SysEnv.DataSourse,
                "ConnString=" + SysEnv.ConnString }, Encoding.UTF8);
        }

        /// <summary>
        /// 取得 SQL Server 上的数据库列表（列 name），无法连接时返回 null
        /// </summary>
        public static DataTable GetSqlDataBaseList(string server, string uid, string pwd)
        {
            try
            {
                string connstr = string.Format(
                    "Provider=SQLOLEDB;server={0};uid={1};pwd={2};persist security info=False;database=master", server, uid, pwd);
                DataTable tbl = new DataTable();
                using (OleDbConnection conn = new OleDbConnection(connstr))
                {
                    new OleDbDataAdapter("select name from sysdatabases order by name", conn).Fill(tbl);
                }
                return tbl;
            }
            catch
            {
                return null;
            }
        }
    }
}
