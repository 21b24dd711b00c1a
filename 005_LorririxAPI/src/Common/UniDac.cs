/*
 * Runs system-database work for every caller through one Run method that picks the connection from
 * SysEnv.DataSourse. SQL Server and Access share one cached OleDbConnection held under a static
 * lock. Any other value goes to a SQLiteStore on the file in SysEnv.ConnString, which is created
 * on first use. The public methods only choose an internal helper (Exec, Scalar, Query or Import).
 * Those helpers accept any DbConnection, so SQLiteStore reuses them for store files.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 系统数据库访问（服务端）。数据源由 SysEnv.DataSourse 与 SysEnv.ConnString 决定：
    /// SQLSERVER、ACCESS 经 OLE DB 访问，其余为 SQLite（ConnString 即 .db 文件路径）。
    /// 所有客户端线程共用，各操作互斥执行。
    /// </summary>
    public static class UniDac
    {
        /// <summary>
        /// Created on the first OLE DB call and kept open between calls; only Close disposes it.
        /// </summary>
        private static OleDbConnection oleConn = null;
        private static readonly object locker = new object();

        /// <summary>
        /// 当前系统数据源是否经 OLE DB 访问（SQL Server 或 Access）
        /// </summary>
        internal static bool IsOleDb
        {
            get
            {
                // ToUpper makes the comparison case-insensitive, so "SqlServer" also selects OLE
                // DB.
                string source = SysEnv.DataSourse.ToUpper();
                return source == "SQLSERVER" || source == "ACCESS";
            }
        }

        private static T Run<T>(Func<DbConnection, T> work)
        {
            if (!IsOleDb)
            {
                //新机器上首次启动时建立系统数据库
                lock (locker)
                {
                    // The existence check and the creation share the lock, so two threads cannot
                    // both build the file. The work itself then runs under SQLiteStore's per-file
                    // lock.
                    if (!File.Exists(SysEnv.ConnString)) SQLiteHelper.CreateDataBase();
                }
                return new SQLiteStore(SysEnv.ConnString).Run(work);
            }
            lock (locker)
            {
                if (oleConn == null) oleConn = new OleDbConnection(SysEnv.ConnString);
                // Reopens a connection found closed. The whole call, including work, holds the
                // lock, so no two callers use the connection at once.
                if (oleConn.State == ConnectionState.Closed) oleConn.Open();
                return work(oleConn);
            }
        }

        /// <summary>
        /// 关闭缓存的数据库连接，数据源设置改变后调用
        /// </summary>
        public static void Close()
        {
            // Taking the lock waits for any running OLE DB call before disposing. The next Run
            // then builds a new connection from the current ConnString.
            lock (locker)
            {
                if (oleConn != null)
                {
                    oleConn.Close();
                    oleConn.Dispose();
                    oleConn = null;
                }
            }
        }

        /// <summary>
        /// 执行增删改，DDL 语句返回 -1
        /// </summary>
        public static int ExecCommand(string commtext)
        {
            return ExecCommand(commtext, null);
        }

        /// <summary>
        /// 在一个事务中执行一组语句，成功返回语句数，失败回滚并返回 -1
        /// </summary>
        public static int ExecCommand(string[] commtexts)
        {
            return Run(c => Exec(c, commtexts));
        }

        /// <summary>
        /// 参数化执行sql语句，prams 可为 null
        /// </summary>
        public static int ExecCommand(string commtext, SerialParameter[] prams)
        {
            return Run(c => Exec(c, commtext, prams));
        }

        /// <summary>
        /// 查询单个的值，无结果时为 null
        /// </summary>
        public static object ExecuteScalar(string commtext)
        {
            return ExecuteScalar(commtext, null);
        }

        /// <summary>
        /// 参数化查询单个的值
        /// </summary>
        public static object ExecuteScalar(string commtext, SerialParameter[] prams)
        {
            return Run(c => Scalar(c, commtext, prams));
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        public static DataSet ExecuteQuery(string commtext, string TableName)
        {
            return ExecuteQuery(new string[] { commtext }, new string[] { TableName });
        }

        /// <summary>
        /// 执行一组查询，结果按对应的表名放入同一个 DataSet
        /// </summary>
        public static DataSet ExecuteQuery(string[] commtexts, string[] TableNames)
        {
            return Run(c => Query(c, commtexts, TableNames));
        }

        /// <summary>
        /// 把数据表的各行插入指定表，不能插入的行（如主键重复）跳过，返回插入行数
        /// </summary>
        public static int ImportInto(DataTable tbl, string tblName)
        {
            return Run(c => Import(c, tbl, tblName));
        }

        #region 各数据源共用的执行方法
        /// <summary>
        /// Parameters are added in array order with their names as given. For the positional ?
        /// markers used in Import, this order is what matches values to columns.
        /// </summary>
        internal static DbCommand Command(DbConnection c, string sql, SerialParameter[] prams, DbTransaction tran)
        {
            DbCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = tran;
            if (prams != null)
            {
                foreach (SerialParameter p in prams)
                {
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = p.ParameterName;
                    // A null value is sent as DBNull.Value so it becomes SQL NULL.
                    dp.Value = p.Value ?? DBNull.Value;
                    cmd.Parameters.Add(dp);
                }
            }
            return cmd;
        }

        internal static int Exec(DbConnection c, string sql, SerialParameter[] prams)
        {
            using (DbCommand cmd = Command(c, sql, prams, null))
            {
                int rows = cmd.ExecuteNonQuery();
                //SQLite 驱动对 DDL 返回上一语句的行数，这里与 OLE DB 一样返回 -1
                if (c is SqliteConnection && Regex.IsMatch(sql, @"^\s*(create|alter|drop)\s", RegexOptions.IgnoreCase))
                    rows = -1;
                // For example, "  CREATE TABLE t(x)" matches despite leading spaces and any letter
                // case, and yields -1, while an insert keeps its real count.
                return rows;
            }
        }

        internal static int Exec(DbConnection c, string[] sqls)
        {
            // All statements share one transaction, so they commit together or not at all.
            DbTransaction tran = c.BeginTransaction();
            try
            {
                foreach (string sql in sqls)
                {
                    using (DbCommand cmd = Command(c, sql, null, tran))
                        cmd.ExecuteNonQuery();
                }
                tran.Commit();
                // Returns the number of statements, not affected rows. An empty array commits
                // nothing and returns 0.
                return sqls.Length;
            }
            catch (Exception)
            {
                // Any exception, not only a database error, rolls back and is reported only as -1;
                // the cause is not passed on.
                tran.Rollback();
                return -1;
            }
        }

        internal static object Scalar(DbConnection c, string sql, SerialParameter[] prams)
        {
            using (DbCommand cmd = Command(c, sql, prams, null))
                return cmd.ExecuteScalar();
        }

        internal static DataSet Query(DbConnection c, string[] sqls, string[] tables)
        {
            DataSet ds = new DataSet();
            for (int i = 0; i < sqls.Length; i++)
            {
                using (DbCommand cmd = Command(c, sqls[i], null, null))
                {
                    // The adapter type follows the connection type, and commands from a
                    // SqliteConnection are SqliteCommands, so the casts match.
                    DbDataAdapter da = c is OleDbConnection
                        ? (DbDataAdapter)new OleDbDataAdapter((OleDbCommand)cmd)
                        : new SqliteDataAdapter((SqliteCommand)cmd);
                    // tables[i] names the result of sqls[i], so tables must be at least as long as
                    // sqls. A repeated name fills the same DataTable.
                    da.Fill(ds, tables[i]);
                }
            }
            return ds;
        }

        internal static int Import(DbConnection c, DataTable tbl, string tblName)
        {
            string cols = "", marks = "";
            foreach (DataColumn col in tbl.Columns)
            {
                cols += ",[" + col.ColumnName + "]";
                marks += ",?";
            }
            // For columns Id and Name into table Stu, the text is "insert into [Stu]([Id],[Name])
            // values(?,?)". Substring(1) drops the leading comma, and a table with no columns
            // throws at this point.
            string sql = "insert into [" + tblName + "](" + cols.Substring(1) + ") values(" + marks.Substring(1) + ")";
            int rows = 0;
            using (DbTransaction tran = c.BeginTransaction())
            {
                foreach (DataRow row in tbl.Rows)
                {
                    SerialParameter[] prams = new SerialParameter[tbl.Columns.Count];
                    for (int i = 0; i < prams.Length; i++)
                        prams[i] = new SerialParameter("@p" + i, row[i]);
                    try
                    {
                        using (DbCommand cmd = Command(c, sql, prams, tran))
                            rows += cmd.ExecuteNonQuery();
                    }
                    catch (DbException)
                    {
                        //与 OleDbStore.ImportIntoNoTrans 一样跳过不能插入的行
                    }
                }
                // Commits the rows that succeeded, even when some were skipped.
                tran.Commit();
            }
            // The sum of the ExecuteNonQuery results, so skipped rows are not counted.
            return rows;
        }
        #endregion
    }
}
