/*
 * Opens one question store and forwards every query, command and import to exactly one backend, an
 * OleDbStore or a SQLiteStore, chosen in the constructor. Each method checks oleStore first and
 * otherwise uses liteStore. SQLite work is passed as a lambda to liteStore.Run, which supplies the
 * connection c used with the UniDac helpers. SerialParameter arrays are converted to
 * OleDbParameter for the OLE DB side and passed unchanged to UniDac on the SQLite side.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 一个题库的数据访问（服务端）。SQLite 数据源的题库文件与 .db 文件用 SQLite，OLE DB 数据源的 Access 文件与 SQL Server 题库库经 OleDbStore 访问；
    /// 数据文件为空的题库（系统题库）存于系统数据库。
    /// </summary>
    public class QuestionStoreDac
    {
        private OleDbStore oleStore = null;
        private SQLiteStore liteStore = null;

        /// <summary>
        /// 打开题库
        /// </summary>
        /// <param name="store">题库编号（按 Store_List.FileName 找数据文件）、数据文件的完整路径（路径中的 : 可写作 &gt;）或 SQL Server 题库库名</param>
        public QuestionStoreDac(string store)
        {
            // After ':' is restored and a store id is resolved, the backend is chosen in this
            // order. A .db file always opens with SQLite. Under SQLite, any other non-empty file
            // also opens with SQLite. Under OLE DB, a non-empty name opens an OleDbStore. An empty
            // name opens the system database: OleDbStore("") under OLE DB, or the
            // SysEnv.ConnString file under SQLite.
            string file = store.Replace('>', ':');
            // A non-rooted argument is treated as a store id and looked up in Store_List, and its
            // trimmed FileName replaces the argument. With no row found, an OLE DB source keeps
            // the argument as a database name, while a SQLite source throws.
            if (!Path.IsPathRooted(file))
            {
                object fileName = UniDac.ExecuteScalar("select FileName from Store_List where StoreId = ?",
                    new SerialParameter[] { new SerialParameter("@StoreId", store) });
                if (fileName != null) file = fileName.ToString().Trim();
                // SQLite 数据源的题库都登记在 Store_List 中
                else if (!UniDac.IsOleDb) throw new Exception("题库不存在");
            }
            // SQLite 数据源的题库文件不论文件名都用 SQLite 打开
            if (file.EndsWith(".db", StringComparison.OrdinalIgnoreCase) || !UniDac.IsOleDb && file != "")
                liteStore = new SQLiteStore(file);
            else if (file != "")
                oleStore = new OleDbStore(file);
            else if (UniDac.IsOleDb)
                oleStore = new OleDbStore("");
            else
                liteStore = new SQLiteStore(SysEnv.ConnString);
        }

        private static OleDbParameter[] ToOleDb(SerialParameter[] prams)
        {
            // A null array stays null, and each null Value becomes DBNull.Value so the provider
            // sends SQL NULL rather than an unset parameter.
            if (prams == null) return null;
            OleDbParameter[] ret = new OleDbParameter[prams.Length];
            for (int i = 0; i < prams.Length; i++)
                ret[i] = new OleDbParameter(prams[i].ParameterName, prams[i].Value ?? DBNull.Value);
            return ret;
        }

        /// <summary>
        /// 关闭题库连接
        /// </summary>
        public void Close()
        {
            if (oleStore != null) oleStore.Close();
            else liteStore.Close();
        }

        /// <summary>
        /// 执行增删改
        /// </summary>
        public int ExecCommand(string commtext)
        {
            return ExecCommand(commtext, null);
        }

        /// <summary>
        /// 在一个事务中执行一组语句，成功返回语句数，失败回滚并返回 -1
        /// </summary>
        public int ExecCommand(string[] commtexts)
        {
            if (oleStore != null) return oleStore.ExecCommand(commtexts);
            return liteStore.Run(c => UniDac.Exec(c, commtexts));
        }

        /// <summary>
        /// 参数化执行sql语句，prams 可为 null
        /// </summary>
        public int ExecCommand(string commtext, SerialParameter[] prams)
        {
            if (oleStore != null) return oleStore.ExecCommand(commtext, ToOleDb(prams));
            return liteStore.Run(c => UniDac.Exec(c, commtext, prams));
        }

        /// <summary>
        /// 查询单个的值
        /// </summary>
        public object ExecuteScalar(string CommText)
        {
            return ExecuteScalar(CommText, null);
        }

        /// <summary>
        /// 参数化查询单个的值，prams 可为 null
        /// </summary>
        public object ExecuteScalar(string CommText, SerialParameter[] prams)
        {
            // An empty or null parameter array uses the unparameterised OleDbStore overload.
            if (oleStore != null)
                return prams == null || prams.Length == 0 ? oleStore.ExecuteScalar(CommText) : oleStore.ExecuteScalar(CommText, ToOleDb(prams));
            return liteStore.Run(c => UniDac.Scalar(c, CommText, prams));
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        public DataSet ExecuteQuery(string CmdText, string TableName)
        {
            return ExecuteQuery(new string[] { CmdText }, new string[] { TableName });
        }

        /// <summary>
        /// 执行一组查询，结果按对应的表名放入同一个 DataSet
        /// </summary>
        public DataSet ExecuteQuery(string[] sqlCmds, string[] TableNames)
        {
            if (oleStore != null) return oleStore.ExecuteQuery(sqlCmds, TableNames);
            return liteStore.Run(c => UniDac.Query(c, sqlCmds, TableNames));
        }

        /// <summary>
        /// 导入表格：各行插入指定表，不能插入的行跳过，返回插入行数
        /// </summary>
        public int ImportInto(DataTable tbl, string tblName)
        {
            if (oleStore != null) return oleStore.ImportIntoNoTrans(tbl, tblName);
            return liteStore.Run(c => UniDac.Import(c, tbl, tblName));
        }

        /// <summary>
        /// 导入试题集：Sheet1 为试题，Sheet2 为操作题的步骤（按原 QuesId 对应到新试题）
        /// </summary>
        /// <param name="dsSubj">试题集</param>
        /// <param name="sourcefile">来源文件</param>
        /// <returns>导入试题数</returns>
        public int ImportQuestions(DataSet dsSubj, string sourcefile)
        {
            if (oleStore != null) return oleStore.ImportQuestions(dsSubj, sourcefile);
            string[] quesCols = { "Descript", "Content", "Option1", "Option2", "Option3", "Option4", "Option5", "Option6", "QuesType", "KnowRange", "EasyLevel", "imagePath", "QuesKey" };
            string[] stepCols = { "StepDescript", "OprateCode", "Param1", "Param2", "Param3", "Param4", "Param5", "Param6", "Param7", "Param8", "HasScore" };
            // One placeholder is generated per column, 13 for questions. The appended "select
            // last_insert_rowid()" makes the scalar call return the new QuesId.
            string quesSql = "insert into Store_Questions(" + string.Join(",", quesCols) + ") values("
                + string.Join(",", Array.ConvertAll(quesCols, col => "?")) + ");select last_insert_rowid()";
            // The step insert takes the new QuesId as its first placeholder, followed by the 11
            // step columns, for 12 in all, matching the order RowParameters builds.
            string stepSql = "insert into Store_OprateStep(QuesId," + string.Join(",", stepCols) + ") values(?,"
                + string.Join(",", Array.ConvertAll(stepCols, col => "?")) + ")";
            return liteStore.Run(c =>
            {
                int nsubjs = 0;
                foreach (DataRow subj in dsSubj.Tables["Sheet1"].Rows)
                {
                    object quesId = UniDac.Scalar(c, quesSql, RowParameters(subj, quesCols, null));
                    // Every Sheet2 row is scanned for each question and matched on the trimmed old
                    // QuesId, so its steps attach to the newly assigned id. Both sheets must exist
                    // in dsSubj, and each Sheet1 row counts once even when it has no steps.
                    foreach (DataRow step in dsSubj.Tables["Sheet2"].Rows)
                    {
                        if (step["QuesId"].ToString().Trim() == subj["QuesId"].ToString().Trim())
                            UniDac.Exec(c, stepSql, RowParameters(step, stepCols, quesId));
                    }
                    nsubjs++;
                }
                return nsubjs;
            });
        }

        private static SerialParameter[] RowParameters(DataRow row, string[] cols, object quesId)
        {
            // Parameters follow column order because the SQL uses positional '?' placeholders. A
            // set quesId takes slot 0, so 11 step columns give 12 parameters. Every value is sent
            // as text, with DBNull becoming an empty string.
            int first = quesId == null ? 0 : 1;
            SerialParameter[] prams = new SerialParameter[cols.Length + first];
            if (quesId != null) prams[0] = new SerialParameter("@QuesId", quesId);
            for (int i = 0; i < cols.Length; i++)
                prams[i + first] = new SerialParameter("@" + cols[i], row[cols[i]].ToString());
            return prams;
        }

        /// <summary>
        /// 随机取出满足条件的若干试题
        /// </summary>
        /// <param name="count">题数</param>
        /// <param name="conditionStr">Store_Questions 的筛选条件</param>
        public DataSet getRndSubjects(int count, string conditionStr)
        {
            if (oleStore != null) return oleStore.getRndSubjects(count, conditionStr);
            // conditionStr is inserted into the query exactly as written. Ordering by random()
            // with a limit returns at most count rows, fewer when fewer match, in a table named
            // "subject".
            return ExecuteQuery("select * from Store_Questions where " + conditionStr + " order by random() limit " + count, "subject");
        }

        /// <summary>
        /// 随机取出试卷模板的一份试卷编号，没有试卷时为空
        /// </summary>
        public string getRandomPaperId(string modeId)
        {
            if (oleStore != null) return oleStore.getRandomPaperId(modeId);
            // A null modeId is sent as an empty string, and when no paper matches, the scalar is
            // null and the method returns "".
            object ret = ExecuteScalar("select PaperId from Paper_List where ModeId = ? order by random() limit 1",
                new SerialParameter[] { new SerialParameter("@ModeId", modeId ?? "") });
            return ret != null ? ret.ToString().Trim() : "";
        }
    }
}
