/*
 * Wraps one SQLite file. Each Run opens a fresh connection, hands it to a UniDac helper, and
 * closes it in finally, so the file is not held between calls. Instances for the same full path
 * share one lock object from a static table, so work on that file runs one call at a time across
 * all instances. CreateNewStore builds the file with the StoreTables schema, and the query and
 * import calls delegate to UniDac.Query and UniDac.Import.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace Lorririx.API.Common
{
    /// <summary>
    /// SQLite 数据库文件（题库、考试包 ExamInfo.db，也用于系统数据库）。
    /// 每次操作打开连接、结束即关闭，不占用文件；同一文件的操作互斥执行。
    /// </summary>
    public class SQLiteStore
    {
        /// <summary>
        /// 题库的表：试题、操作步骤、知识点、试卷、答题记录，以及考试包带的考试、试卷模板与题库信息
        /// </summary>
        internal static readonly string[] StoreTables = {
            "create table Store_Questions(QuesId integer primary key autoincrement,Descript text,Content text,Option1 text,Option2 text,Option3 text,Option4 text,Option5 text,Option6 text,QuesType text,KnowRange text,EasyLevel text,imagePath text,QuesKey text,Analytic text)",
            "create table Store_OprateStep(Id integer primary key autoincrement,QuesId int,StepDescript text,OprateCode int,Param1 text,Param2 text,Param3 text,Param4 text,Param5 text,Param6 text,Param7 text,Param8 text,HasScore int)",
            "create table Store_KownPoint(DM text primary key,MC text)",
            "create table Paper_List(PaperId integer primary key autoincrement,PaperName text,ModeId text,StoreId text,KownRange text,TotalScore int)",
            "create table Paper_Questions(ID integer primary key autoincrement,PaperId int,QuesType text,OrderId int,QuesId int,Score int)",
            "create table Rslt_Questions(ExamId text,StudentId text,QuesId int,Answer text,Score int,ErrTimes int)",
            "create unique index uidx_Rslt_Questions on Rslt_Questions(ExamId,StudentId,QuesId)",
            "create table Exam_List(ExamId text primary key,ExamName text,StartDate text,EndDate text,TimeSpan int,PaperGiveType text,ModeId text,StoreId text,TotalScore float,PassScore float,State text,TrainMode text,Master text,[Option] text,Notice text)",
            "create table Mode_List(ModeId text primary key,ModeName text,StoreId text,TotalScore int,KnowRange text,Master text,SubjectId text,PaperTypeId text)",
            "create table Mode_Param(ModeId text,QuesType text,EasyLevel text,KnowRange text,Amount int,Score int)",
            "create table Store_List(StoreId text,StoreName text,CreateDate text,FileName text,Discript text,SubjectId text,passwords text)"
        };

        /// <summary>
        /// Maps each full file path to its lock object. The table is itself locked while a path is
        /// looked up, and entries are never removed.
        /// </summary>
        private static readonly Hashtable fileLocks = new Hashtable();
        private string dbFile;
        private object fileLock;
        /// <summary>
        /// Holds a connection only for the duration of a Run call; Close resets it to null.
        /// </summary>
        private SqliteConnection conn = null;

        /// <summary>
        /// 指定数据文件，文件不存在时由 CreateNewStore 建立
        /// </summary>
        public SQLiteStore(string dbFile)
        {
            this.dbFile = dbFile;
            // Keying by full path means different spellings of the same file, such as a relative
            // and an absolute path, share one lock.
            string key = Path.GetFullPath(dbFile);
            lock (fileLocks)
            {
                fileLock = fileLocks[key];
                // The first instance for a path creates the lock, and later instances reuse it.
                if (fileLock == null) fileLocks[key] = fileLock = new object();
            }
        }

        internal T Run<T>(Func<DbConnection, T> work)
        {
            // Serializes all work on this file across instances and threads.
            lock (fileLock)
            {
                try
                {
                    // dbFile goes into the connection string as given. SQLite creates a missing
                    // file on open, and CreateNewStore relies on that.
                    conn = new SqliteConnection("Data Source=" + dbFile);
                    conn.Open();
                    return work(conn);
                }
                finally
                {
                    // Runs after work returns or throws, so the connection is released even when a
                    // command fails.
                    Close();
                }
            }
        }

        /// <summary>
        /// 关闭数据库连接，释放数据文件
        /// </summary>
        public void Close()
        {
            if (conn != null)
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// 新建题库数据文件及其全部表（文件所在目录不存在时一并建立）
        /// </summary>
        public void CreateNewStore()
        {
            // Builds the folder first, because SQLite does not create missing directories.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dbFile)));
            // All table statements run as one ';'-joined command over a single connection.
            Run(c => UniDac.Exec(c, string.Join(";", StoreTables), null));
        }

        /// <summary>
        /// 执行一组查询，结果按对应的表名放入同一个 DataSet
        /// </summary>
        public DataSet ExecuteQuery(string[] sqlCmds, string[] TableNames)
        {
            return Run(c => UniDac.Query(c, sqlCmds, TableNames));
        }

        /// <summary>
        /// 把数据表的各行插入指定表，不能插入的行跳过，返回插入行数
        /// </summary>
        public int ImportInto(DataTable tbl, string tblName)
        {
            return Run(c => UniDac.Import(c, tbl, tblName));
        }
    }
}
