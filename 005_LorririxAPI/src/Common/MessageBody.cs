/*
 * Carries one client request to the server as a serializable object. It holds one or more SQL
 * strings, optional result table names paired with them by position, optional parameters and an
 * optional store id. Constructors that take a single string wrap it in a one-element array, and
 * any field a constructor does not set stays null.
 */
using System;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 客户端发给服务器的数据请求：SQL 语句、表名、参数及题库编号（为空时操作系统数据库）
    /// </summary>
    [Serializable]
    public class MessageBody
    {
        private string _storeId = null;
        private string[] _sqlStringCollection;
        private string[] _tableNameCollection;
        /// <summary>
        /// Because the class is [Serializable], every type it references, SerialParameter included,
        /// must itself be serializable for the object to be sent.
        /// </summary>
        private SerialParameter[] _parameterList = null;

        public MessageBody()
        {
        }

        public MessageBody(string sql)
            : this(new string[] { sql })
        {
        }

        public MessageBody(string[] sqls)
        {
            _sqlStringCollection = sqls;
        }

        /// <summary>
        /// This constructor chains through the single-string constructor, so the SQL becomes a
        /// one-element array and the table names stay null.
        /// </summary>
        public MessageBody(string sql, SerialParameter[] parameters)
            : this(sql)
        {
            _parameterList = parameters;
        }

        public MessageBody(string sql, string tableName)
            : this(new string[] { sql }, new string[] { tableName })
        {
        }

        public MessageBody(string[] sqls, string[] tableNames)
        {
            _sqlStringCollection = sqls;
            _tableNameCollection = tableNames;
        }

        /// <summary>
        /// 题库编号，为空时操作系统数据库
        /// </summary>
        public string StoreId
        {
            get { return _storeId; }
            set { _storeId = value; }
        }

        /// <summary>
        /// SQL 语句集合
        /// </summary>
        public string[] SqlStringCollection
        {
            get { return _sqlStringCollection; }
            set { _sqlStringCollection = value; }
        }

        /// <summary>
        /// 查询结果的表名集合
        /// </summary>
        public string[] TableNameCollection
        {
            get { return _tableNameCollection; }
            set { _tableNameCollection = value; }
        }

        /// <summary>
        /// 命令参数
        /// </summary>
        public SerialParameter[] ParameterList
        {
            get { return _parameterList; }
            set { _parameterList = value; }
        }
    }
}
