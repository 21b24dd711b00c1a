using System;
using System.Data.OleDb;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 经 OLE DB 访问的 SQL Server 系统数据库
    /// </summary>
    public static class OleDbHelper
    {
        /// <summary>
        /// 系统数据库名，与 DlgSetConn 建库后保存的连接一致
        /// </summary>
        private const string DB_NAME = "MogoExam";

        /// <summary>
        /// 用 SysEnv.ConnString（master 库的连接）建立 SQL Server 系统数据库及其全部表和初始数据
        /// </summary>
        public static void CreateSqlDataBase()
        {
            using (OleDbConnection conn = new OleDbConnection(SysEnv.ConnString))
            {
                conn.Open();
                UniDac.Exec(conn, "create database " + DB_NAME, null);
                conn.ChangeDatabase(DB_NAME);
                foreach (string[] sqls in new string[][] { SQLiteStore.StoreTables, SQLiteHelper.SystemTables })
                {
                    foreach (string sql in sqls)
                    {
                        //与 SQLite 建表语句相同，只换成 SQL Server 的类型
                        UniDac.Exec(conn, sql.Replace("integer primary key autoincrement", "int identity(1,1) primary key")
                            .Replace(" text", " nvarchar(500)").Replace(" blob", " image"), null);
                    }
                }
            }
        }
    }
}
