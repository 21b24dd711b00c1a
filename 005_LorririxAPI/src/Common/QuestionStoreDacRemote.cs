/*
 * Forwards question-store operations to the server. Each call wraps its SQL, parameters or table
 * names in a MessageBody, stamps it with the store id given to the constructor, and sends it
 * through SocketClient under a command word such as EXEQUERY, EXESCAL or EXECOMM. Calls that carry
 * only ids build a colon-separated command string instead. The store management calls (create,
 * attach, delete, copy, backup, restore) do not read the stored id, so they work from an instance
 * made with the parameterless constructor.
 */
using System;
using System.Data;
using System.IO;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 远程题库访问：把题库的命令经 SocketClient 交给服务器的 QuestionStoreDac 执行。
    /// </summary>
    public class QuestionStoreDacRemote
    {
        /// <summary>
        /// Null until the one-argument constructor sets it. Message copies it into every
        /// MessageBody, and the colon commands embed it in their text, where a null id concatenates
        /// as an empty string.
        /// </summary>
        private string storeId = null;

        /// <summary>
        /// 不指定题库（题库的建立、附加、删除与复制）
        /// </summary>
        public QuestionStoreDacRemote()
        {
        }

        /// <summary>
        /// 访问指定的题库
        /// </summary>
        /// <param name="storeId">题库编号，或题库数据文件（库名）</param>
        public QuestionStoreDacRemote(string storeId)
        {
            this.storeId = storeId;
        }

        /// <summary>
        /// Sets StoreId on the message and returns the same object, so it can wrap a new
        /// MessageBody inline. The server uses this id to pick which store runs the command.
        /// </summary>
        private MessageBody Message(MessageBody mb)
        {
            mb.StoreId = storeId;
            return mb;
        }

        /// <summary>
        /// 根据SQL语句查询题库数据
        /// </summary>
        public DataSet ExecuteQuery(string commtext, string TableName)
        {
            return SocketClient.CallRemoteDataSet("EXEQUERY", Message(new MessageBody(commtext, TableName)));
        }

        /// <summary>
        /// 执行一组查询，结果按对应的表名放入同一个 DataSet
        /// </summary>
        public DataSet ExecuteQuery(string[] commtexts, string[] TableNames)
        {
            return SocketClient.CallRemoteDataSet("EXEQUERY", Message(new MessageBody(commtexts, TableNames)));
        }

        /// <summary>
        /// 在指定的服务器上查询题库数据
        /// </summary>
        public DataSet ExecuteQuery(string serverIP, int iPort, string[] commtexts, string[] TableNames)
        {
            // Sends the same EXEQUERY request to the given address and port rather than to
            // SocketClient's default server.
            return SocketClient.CallRemoteDataSet(serverIP, iPort, "EXEQUERY", Message(new MessageBody(commtexts, TableNames)));
        }

        /// <summary>
        /// 查询单个的值，没有查询到时返回string.Empty
        /// </summary>
        public string ExecuteScalar(string commtext)
        {
            return SocketClient.CallRemoteService("EXESCAL", Message(new MessageBody(commtext)));
        }

        /// <summary>
        /// 参数化查询单个的值
        /// </summary>
        public string ExecuteScalar(string commtext, SerialParameter[] prams)
        {
            return SocketClient.CallRemoteService("EXESCAL", Message(new MessageBody(commtext, prams)));
        }

        /// <summary>
        /// 执行增删改，返回受影响行数
        /// </summary>
        public int ExecCommand(string commtext)
        {
            // The server replies with text, and Func.ConvertToInt32 turns that text into the row
            // count returned here.
            return Func.ConvertToInt32(SocketClient.CallRemoteService("EXECOMM", Message(new MessageBody(commtext))));
        }

        /// <summary>
        /// 执行一组语句（多于一条时在一个事务中执行）
        /// </summary>
        public int ExecCommand(string[] commtexts)
        {
            return Func.ConvertToInt32(SocketClient.CallRemoteService("EXECOMM", Message(new MessageBody(commtexts))));
        }

        /// <summary>
        /// 参数化执行sql语句
        /// </summary>
        public int ExecCommand(string commtext, SerialParameter[] prams)
        {
            return Func.ConvertToInt32(SocketClient.CallRemoteService("EXECOMM", Message(new MessageBody(commtext, prams))));
        }

        /// <summary>
        /// 随机取出满足条件的若干试题
        /// </summary>
        public DataSet getRndSubjects(int count, string conditionStr)
        {
            // The count travels as the single command text and the condition as the single table
            // name, so both fit the MessageBody(string[], string[]) shape. For example, count 5
            // with condition QuesType='1' sends {"5"} and {"QuesType='1'"}.
            return SocketClient.CallRemoteDataSet("RNDSUBJ",
                Message(new MessageBody(new string[] { count.ToString() }, new string[] { conditionStr })));
        }

        /// <summary>
        /// 随机取出试卷模板的一份试卷编号
        /// </summary>
        public string getRandomPaperId(string modeId)
        {
            // With store 3 and template M1 the request text is "RNDPAPER:3:M1".
            return SocketClient.CallRemoteService("RNDPAPER:" + storeId + ":" + modeId);
        }

        /// <summary>
        /// 关闭服务器上的题库连接
        /// </summary>
        public void Close()
        {
            SocketClient.CallRemoteService("CLOSESTORE:" + storeId);
        }

        /// <summary>
        /// 创建系统题库（编号 1，数据存于系统数据库）及其素材目录
        /// </summary>
        public string CreateSystemStore()
        {
            // The system store row uses id 1 and today's date as yyyy-MM-dd. The date is passed as
            // a parameter through RemoteUniDac, not through this store's message channel.
            int rut = RemoteUniDac.ExecCommand("insert into Store_List(StoreId,StoreName,CreateDate,FileName) values('1','系统题库',?,'')",
                new SerialParameter[] { new SerialParameter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd")) });
            // The material folder is created only when the insert affected a row, but the method
            // returns OK either way.
            if (rut > 0)
                SocketClient.CallRemoteService(@"MKDIR:Material\store_1");
            return "OK";
        }

        /// <summary>
        /// 新建题库，成功返回 OK，否则为出错信息
        /// </summary>
        public string CreateNewStore(string userId)
        {
            return SocketClient.CallRemoteService("CREATSTORE:" + userId);
        }

        /// <summary>
        /// 附加题库：登记到题库列表，再把本地的题库文件上传为服务器的 data\store_编号.db
        /// </summary>
        /// <returns>新题库编号，失败时为空</returns>
        public string AttachStore(string storeName, string storeFileName)
        {
            string newId = SocketClient.CallRemoteService("ATTACHSTORE:" + storeName);
            // An empty reply means registration failed, so nothing is uploaded. A relative
            // storeFileName leaves the store registered but sends no file.
            if (newId != "" && Path.IsPathRooted(storeFileName))
                SocketClient.CallSendFileService(storeFileName, @"data\store_" + newId + ".db");
            return newId;
        }

        /// <summary>
        /// 备份题库：把服务器上的题库数据文件下载为本地的备份文件
        /// </summary>
        public void BackupStore(string storeId, string storeFile, string backFile)
        {
            if (!RemoteUniDac.BackupDataBase(backFile, storeFile))
                throw new Exception("题库备份失败！");
        }

        /// <summary>
        /// 还原题库：用本地的备份文件覆盖服务器上的题库数据文件
        /// </summary>
        public void ReStore(string storeId, string backFile, string storeFile)
        {
            string ret = RemoteUniDac.RestoreDataBase(backFile, storeFile);
            if (ret != "OK")
                throw new Exception(ret);
        }

        /// <summary>
        /// 删除题库记录与数据文件，成功返回 OK，否则为原因
        /// </summary>
        public string DeleteStore(string storeId, string storeFileName)
        {
            // Colons in the file name become '>' so they cannot be read as field separators: store
            // 5 with D:\x.db sends "DELSTORE:5:D>\x.db".
            return SocketClient.CallRemoteService("DELSTORE:" + storeId + ":" + storeFileName.Replace(":", ">"));
        }

        /// <summary>
        /// 把一个题库的试题复制到另一个题库，成功返回 OK
        /// </summary>
        public string CopyStore(string sourceStoreId, string targetStoreId)
        {
            return SocketClient.CallRemoteService("COPYSTORE:" + sourceStoreId + ":" + targetStoreId);
        }
    }
}
