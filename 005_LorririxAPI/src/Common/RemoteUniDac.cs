/*
 * Forwards SQL statements to a remote service over SocketClient instead of running them locally.
 * Each method wraps its input in a MessageBody, or serializes it, and sends it with a command
 * code: EXECOMM for statements, EXESCAL for single values, EXEQUERY for result sets, IMPORT:: plus
 * a table name for bulk loads, and BACKUPDB or RESTOREDB for file transfers. Where a count is
 * expected, the reply text is parsed with Func.ConvertToInt32. Overloads that take serverIP and
 * iPort name the server directly; the rest leave the choice of target to SocketClient. The class
 * keeps no state.
 */
using System;
using System.Data;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 远程数据库访问，在这个方法里所有的commands都是sql的语句。
    /// </summary>
    public class RemoteUniDac
    {
        /// <summary>
        /// 执行增删改
        /// </summary>
        /// <param name="commtext">sql语句</param>
        /// <returns>
        /// 受影响行数
        /// </returns>
        public static int ExecCommand(string commtext)
        {
            // A single statement, a batch and a parameterized statement all go under the same
            // EXECOMM code; only the contents of the MessageBody differ. The reply text is parsed
            // as the count.
            MessageBody mb = new MessageBody(commtext);
            string reutrnText = SocketClient.CallRemoteService("EXECOMM", mb);
            return Func.ConvertToInt32(reutrnText);
        }

        /// <summary>
        /// 执行事务
        /// </summary>
        /// <param name="commtexts">sql语句</param>
        /// <returns>
        /// 实际执行条数
        /// </returns>
        public static int ExecCommand(string[] commtexts)
        {
            // The whole batch travels in one message, so the service receives every statement in a
            // single call.
            MessageBody mb = new MessageBody(commtexts);
            string reutrnText = SocketClient.CallRemoteService("EXECOMM", mb);
            return Func.ConvertToInt32(reutrnText);
        }

        /// <summary>
        /// 参数化执行sql语句
        /// </summary>
        /// <param name="commtext"></param>
        /// <param name="prams"></param>
        /// <returns>
        /// 受影响行数
        /// </returns>
        public static int ExecCommand(string commtext, SerialParameter[] prams)
        {
            // The parameters travel as SerialParameter values inside the same message as the
            // statement.
            MessageBody mb = new MessageBody(commtext, prams);
            string reutrnText = SocketClient.CallRemoteService("EXECOMM", mb);
            return Func.ConvertToInt32(reutrnText);
        }

        /// <summary>
        ///  查询单个的值
        /// </summary>
        /// <param name="commtext"></param>
        /// <returns>
        /// 如果没有查询到就返回string.Empty
        /// </returns>
        public static string ExecuteScalar(string commtext)
        {
            MessageBody mb = new MessageBody(commtext);
            // The reply is returned as text, without parsing.
            return SocketClient.CallRemoteService("EXESCAL", mb);
        }

        public static string ExecuteScalar(string commtext, SerialParameter[] prams)
        {
            MessageBody mb = new MessageBody(commtext, prams);
            return SocketClient.CallRemoteService("EXESCAL", mb);
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        /// <param name="commtext">SQL语句</param>
        /// <param name="TableName">tablename</param>
        /// <returns>DataSet</returns>
        public static DataSet ExecuteQuery(string commtext, string TableName)
        {
            // The table name travels with the query in the message, and CallRemoteDataSet reads
            // the reply as a DataSet.
            MessageBody mb = new MessageBody(commtext, TableName);
            return SocketClient.CallRemoteDataSet("EXEQUERY", mb);
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        /// <param name="commtext">SQL语句</param>
        /// <param name="TableName">tablename</param>
        /// <returns>DataSet</returns>
        public static DataSet ExecuteQuery(string serverIP, int iPort, string commtext, string TableName)
        {
            MessageBody mb = new MessageBody(commtext, TableName);
            return SocketClient.CallRemoteDataSet(serverIP, iPort, "EXEQUERY", mb);
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        /// <param name="commtexts">SQL语句</param>
        /// <param name="TableNames">tableNames</param>
        /// <returns>DataSet</returns>
        public static DataSet ExecuteQuery(string[] commtexts, string[] TableNames)
        {
            // The arrays of statements and table names go in one message, so a single round trip
            // serves several queries.
            MessageBody mb = new MessageBody(commtexts, TableNames);
            return SocketClient.CallRemoteDataSet("EXEQUERY", mb);
        }

        /// <summary>
        /// 根据SQL语句查询数据
        /// </summary>
        /// <param name="commtexts">SQL语句</param>
        /// <param name="TableNames">tableNames</param>
        /// <returns>DataSet</returns>
        public static DataSet ExecuteQuery(string serverIP, int iPort, string[] commtexts, string[] TableNames)
        {
            MessageBody mb = new MessageBody(commtexts, TableNames);
            return SocketClient.CallRemoteDataSet(serverIP, iPort, "EXEQUERY", mb);
        }

		public static int ImportInto(DataTable tbl, string tblName)
		{
			// The table is serialized with Serializer.ObjectToBytes rather than wrapped in a
			// MessageBody, and the target name rides in the command code: a tblName of Question
			// gives IMPORT::Question.
			string returnText = SocketClient.CallRemoteService(
				"IMPORT::"+tblName, Serializer.ObjectToBytes(tbl));
			return Func.ConvertToInt32(returnText);
		}
		public static int ImportInto(string serverIP, int iPort, DataTable tbl, string tblName)
		{
			string returnText = SocketClient.CallRemoteService(serverIP,iPort,
				"IMPORT::"+tblName, Serializer.ObjectToBytes(tbl));
			return Func.ConvertToInt32(returnText);
		}

        /// <summary>
        /// Downloads the remote file remoteFileName to the local path backFileName. The result is
        /// whatever SocketClient reports.
        /// </summary>
        public static bool BackupDataBase(string backFileName, string remoteFileName)
        {
            return SocketClient.CallDownFileService("BACKUPDB", remoteFileName, backFileName);
        }

        public static string RestoreDataBase(string backFileName, string remoteFile)
        {
            // Uploads the local file backFileName to remoteFile. Here the local path comes before
            // the remote one, the reverse of the order passed in BackupDataBase.
            return SocketClient.CallSendFileService("RESTOREDB", backFileName, remoteFile);
        }
    }
}
