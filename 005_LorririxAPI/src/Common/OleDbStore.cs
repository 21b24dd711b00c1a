/*
 * Wraps one OLE DB connection for running text SQL against either an Access file or a SQL Server
 * database, with a static settings class holding the process-wide connection string and session
 * values. The constructor gets its connection string from SysEnv.GenConnecString. Each query
 * method then opens the shared connection through Open, runs a command and returns a row count, a
 * scalar or a filled DataSet. Some methods close the connection afterwards and others leave it
 * open, so one instance can carry an open connection across calls. SysEnv.DataSourse picks the
 * random-ordering SQL used by the random selection methods.
 */
using System;
using System.Data;
using System.IO;
using System.Data.OleDb;


namespace Lorririx.API.Common
{
	public class OleDbStore
	{
		//连接数据库
		private OleDbConnection conn;
		/// <summary>
		/// Fixed by the constructor and reused whenever Open has to build a new connection after
		/// Close has dropped the old one.
		/// </summary>
		private string strConn="";
		
		public OleDbStore(string dbName)
		{
			strConn =SysEnv.GenConnecString(dbName);
		}

		/// <summary>
		/// Creates the connection on first use or after Close, and reopens it if it exists but is
		/// closed. Any exception is swallowed and reported as false, so callers that check the
		/// result return a sentinel instead of throwing.
		/// </summary>
		private bool Open()		//连接数据库
		{
			try
			{
				if(conn == null)
				{
					conn = new OleDbConnection(strConn);
					conn.Open();
				}
				else if(conn.State == ConnectionState.Closed)
					conn.Open();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Closing, disposing and nulling the field makes the next Open build a fresh connection
		/// from strConn rather than touch the disposed object.
		/// </summary>
		public void Close()
		{
			if(conn != null)
			{
				conn.Close();
				conn.Dispose();
				conn = null;
			}
		}

		/// <summary>
		/// Returns 0 when the connection cannot be opened, the same value a statement matching no
		/// rows returns; after a run the connection is closed.
		/// </summary>
		public int ExecCommand(string commtext)
		{
			if(!Open())
				return 0;

			using(OleDbCommand comm = new OleDbCommand(commtext,conn))
			{				
				comm.CommandType = CommandType.Text;
				int ret = comm.ExecuteNonQuery();
				Close();
				return ret;
			}
		}
		/// <summary>
		/// 带事务执行一组
		/// </summary>
		/// <param name="commtexts"></param>
		/// <returns></returns>
		public int ExecCommand(String[] commtexts)
		{
			// Runs every statement in one transaction and leaves the connection open. Returns -1
			// if opening fails, the array length after commit, or -1 after rollback when any
			// statement throws; with three statements where the second fails, the first is rolled
			// back and -1 comes back.
			if(!Open())
				return -1;

			OleDbTransaction tran=null;
			int rows=0;
			try
			{
				tran=conn.BeginTransaction();
				for(int i=0;i<commtexts.Length;i++)
				{
					OleDbCommand comm = new OleDbCommand(commtexts[i],conn);			
					comm.CommandType = CommandType.Text;
					comm.Transaction=tran;
					// Only the last statement's count is kept, and the success path returns the
					// array length instead, so rows matters only as the -1 of the failure path.
					rows=comm.ExecuteNonQuery();
					comm.Dispose();
				}
				tran.Commit();
				return commtexts.Length;
			}
			catch(Exception)
			{
				rows=-1;
				tran.Rollback();
			}
			return rows;
		}

		public int ExecCommand(string commtext, OleDbParameter[] prams)
		{
			// Open's result is not checked here, so a connection that cannot open shows up as an
			// exception from ExecuteNonQuery; the connection stays open afterwards.
			this.Open();					
			int i=0;
			using(OleDbCommand comm = new OleDbCommand(commtext,conn))
			{
				comm.CommandType = CommandType.Text;
				// OLE DB text commands bind parameters by position, so prams must follow the order
				// of the placeholders in commtext.
				if(prams != null)
				{
					foreach(OleDbParameter p in prams)
						comm.Parameters.Add(p);	
				}
				i = comm.ExecuteNonQuery();	
			}
			return i;
		}

		public int ExecScalar(string CommText)
		{
			this.Open();				
			OleDbCommand cmd=new OleDbCommand(CommText,conn);
			cmd.CommandType = CommandType.Text;
			object o=cmd.ExecuteScalar();

			// Null or blank gives 0, and DBNull also prints as blank, so max over an empty table
			// returns 0; otherwise text such as "42" parses to 42, and non-numeric text throws.
			if(o != null && o.ToString().Trim()!="")
				return int.Parse(o.ToString().Trim());
			else
				return 0;
		}

		public int ExecScalar(string CommText, OleDbParameter[] prams)
		{
			this.Open();				
			OleDbCommand cmd=new OleDbCommand(CommText,conn);
			cmd.CommandType = CommandType.Text;
			// prams must be non-null because its Length is read. A non-blank result is unboxed
			// straight to int, so it must already be a boxed Int32; a decimal or long result
			// throws.
			if(prams.Length>0)
			{
				foreach(OleDbParameter p in prams)
					cmd.Parameters.Add(p);	
			}
			object o=cmd.ExecuteScalar();

			if(o != null && o.ToString().Trim()!="")
				return (int)o;
			else
				return 0;
		}

		public object ExecuteScalar(string CommText)
		{
			this.Open();				
			OleDbCommand cmd=new OleDbCommand(CommText,conn);
			cmd.CommandType = CommandType.Text;			
			// Returns the provider's raw result, which may be null or DBNull.
			return cmd.ExecuteScalar();
		}
		public object ExecuteScalar(string CommText, OleDbParameter[] prams)
		{
			this.Open();				
			OleDbCommand cmd=new OleDbCommand(CommText,conn);
			cmd.CommandType = CommandType.Text;
			if(prams.Length>0)
			{
				foreach(OleDbParameter p in prams)
					cmd.Parameters.Add(p);	
			}
			object o=cmd.ExecuteScalar();
			// No row (null) becomes a boxed 0, while a DBNull result passes through unchanged.
			if(o != null )
				return o;
			else
				return 0;
		}

		public DataSet ExecuteQuery(string CmdText, string TableName)
		{
			this.Open();
			DataSet ds = new DataSet();
			OleDbDataAdapter oda = new OleDbDataAdapter(CmdText, conn);
			oda.Fill(ds, TableName);
			// The connection is closed but not nulled, so the next Open reuses this object through
			// its Closed branch.
			conn.Close();
			return ds;
		}
		
		public DataSet ExecuteQuery(string[] sqlCmds, string[] TableNames)
		{
			this.Open();	
			DataSet ds = new DataSet();
			// Each query fills the table named at the same index, so TableNames needs at least as
			// many entries as sqlCmds; the connection is left open.
			for(int i=0; i<sqlCmds.Length; i++)
			{
				OleDbDataAdapter oda = new OleDbDataAdapter(sqlCmds[i], conn);
				oda.Fill(ds, TableNames[i]);
			}
			return ds;

		}

		public DataSet getRndSubjects(int count, string conditionStr)
		{
			string sqlCmd;
			// conditionStr is pasted in as the whole WHERE predicate. Only ACCESS (any case) gets
			// rnd ordering with an extra rnd column seeded from the negated current millisecond;
			// every other source uses newid(). Count 10 returns up to ten random rows in a table
			// named subject.
			if(SysEnv.DataSourse.ToUpper() =="ACCESS" )
				sqlCmd = "select top "+count+" *,rnd("+(-System.DateTime.Now.Millisecond)+")  from  Store_Questions where  " + conditionStr +" order by rnd(QuesId)";
			else
				sqlCmd = "select top "+count+" *  from  Store_Questions where  " + conditionStr +" order by newid()";
			return this.ExecuteQuery(sqlCmd,"subject");
		}

		
		public string getRandomPaperId(string ModeId)
		{
			// Here rnd ordering is the default and only SQLSERVER switches to newid(), the reverse
			// of getRndSubjects. The ? receives ModeId by position, null becomes an empty string,
			// and no matching row returns "".
			string sqlCmd = "select top 1 PaperId from  Paper_List where  ModeId=? order by rnd(PaperId)";
			if(SysEnv.DataSourse.ToUpper() =="SQLSERVER" )
			{
				sqlCmd = "select top 1 PaperId  from  Paper_List where  ModeId=? order by  newid()";
			}
			object ret;
			this.Open();
			OleDbCommand cmd=new OleDbCommand(sqlCmd,conn);
			cmd.CommandType = CommandType.Text;
			cmd.Parameters.Add(new OleDbParameter("@ModeId", ModeId ?? ""));
			ret=cmd.ExecuteScalar();
			if(ret!=null)
			{
				return ret.ToString().Trim();
			}
			return "";			
		}

		
		public void CopySubjets(DataRow[] dra, string tblName,string strCols)
		{
			String colValues="";
			// Values are read by column index, not name, so the first N columns of each row must
			// line up with the N names in strCols. Each value is trimmed, quote-doubled and quoted
			// as text. Cols "A,B" and row ("x","it's") give insert into [T] (A,B)
			// values('x','it''s'), one ExecCommand per row.
			String[] ary= strCols.Split(',');
			for(int i=0; i<dra.Length; i++)
			{
				colValues = "";
				for(int j=0; j<ary.Length; j++)
				{
					colValues += "'"+this.StringCheck(dra[i][j].ToString().Trim())+"'," ;
				}
				colValues = colValues.TrimEnd(',');
				String strCmd = "insert into [" + tblName+"] ("+strCols+") values("+colValues+")";
				this.ExecCommand(strCmd);
			}
		}

		/// <summary>
		/// 导入试题集
		/// </summary>
		/// <param name="dsSubj">试题集</param>
		/// <param name="sourcefile">来源文件</param>
		/// <returns>导入试题数</returns>
		public int ImportQuestions(DataSet dsSubj, string sourcefile)
		{
			int nsubjs = 0;
			// Links Sheet1 questions to Sheet2 steps by QuesId without creating constraints, so
			// step rows need no matching question.
			DataRelation dr=new DataRelation("relation",dsSubj.Tables["Sheet1"].Columns["QuesId"],dsSubj.Tables["Sheet2"].Columns["QuesId"],false);
			dsSubj.Relations.Add(dr);
			//导入试题
			string subj_sql = "insert into Store_Questions(Descript,Content, Option1, Option2, Option3, Option4,Option5, Option6, QuesType, KnowRange, EasyLevel, imagePath, QuesKey) values(@_Descript,@_Content, @_Option1, @_Option2, @_Option3, @_Option4,@_Option5, @_Option6, @_QuesType, @_KnowRange, @_EasyLevel, @_ImagePath, @_QuesKey)";
			// The thirteen parameters follow the thirteen VALUES placeholders in order, which is
			// what positional binding relies on.
			OleDbParameter[] prams = new OleDbParameter[13];
			String colParam="@_Descript,@_Content, @_Option1, @_Option2, @_Option3, @_Option4,@_Option5, @_Option6, @_QuesType, @_KnowRange, @_EasyLevel, @_ImagePath, @_QuesKey";
			string[] aryParams=colParam.Split(',');
			for(int i=0;i<prams.Length;i++)
			{
				prams[i] = new OleDbParameter();	
				prams[i].ParameterName = aryParams[i] ;
			}
				for(int i=0; i<dsSubj.Tables["Sheet1"].Rows.Count; i++)
				{
					//试题数据
					for(int j=1;j<dsSubj.Tables["Sheet1"].Columns.Count && j<=prams.Length;j++)
					{//'sheet1','QuesId','Descript','Content','Option1','Option2','Option3','Option4','Option5','Option6','QuesType','KnowRange','EasyLevel','imagePath','QuesKey','DownLoad'
						// Sheet1 column j fills parameter j-1, so column 0 (the sheet's QuesId) is
						// skipped and columns past the thirteenth are ignored.
						prams[j-1].Value =(dsSubj.Tables["Sheet1"].Rows[i][j]==null ? "" : dsSubj.Tables["Sheet1"].Rows[i][j].ToString());
					}
					int ret=this.ExecCommand(subj_sql, prams);			
					// Counted for every row, whatever the insert returned.
					nsubjs++;
					//填空题
					if(dsSubj.Tables["Sheet1"].Rows[i]["QuesType"].ToString().Trim()=="5")
					{
						//获得试题id
						int qid=this.ExecScalar("select max(QuesId) from Store_Questions");
						// For type "5" questions the id just inserted is taken as max(QuesId), and
						// the related Sheet2 rows are rewritten with it so their steps point at
						// the stored id rather than the sheet's.
						DataRow[] drs=dsSubj.Tables["Sheet1"].Rows[i].GetChildRows(dsSubj.Relations["relation"]);
						//设置子表试题id
						for(int k=0; k<drs.Length; k++)
						{
							drs[k]["QuesId"]=qid;
						}
					}
				}
				// Marks the Sheet2 edits as accepted; the rewritten QuesId values stay in the
				// rows.
				dsSubj.Tables["Sheet2"].AcceptChanges();

				//导入操作步骤
				string opr_sql="insert into Store_OprateStep(QuesId, StepDescript, OprateCode, Param1, Param2, Param3, Param4, Param5, Param6, Param7, Param8, HasScore) values(@_QuesId, @_StepDescript, @_OprateCode, @_Param1, @_Param2, @_Param3, @_Param4, @_Param5, @_Param6, @_Param7, @_Param8, @_HasScore)";
				prams = new OleDbParameter[12];
				colParam="@_QuesId, @_StepDescript, @_OprateCode, @_Param1, @_Param2, @_Param3, @_Param4, @_Param5, @_Param6, @_Param7, @_Param8, @_HasScore";
				aryParams=colParam.Split(',');
				for(int i=0;i<prams.Length;i++)
				{
					prams[i] = new OleDbParameter();	
					prams[i].ParameterName = aryParams[i] ;
					// Every value starts as an empty string before any row is read.
					prams[i].Value = "";
				}
				for(int i=0; i<dsSubj.Tables["Sheet2"].Rows.Count; i++)
				{
					//操作步骤数据
					for(int j=1;j<dsSubj.Tables["Sheet2"].Columns.Count;j++)
					{//'sheet2','QuesId','StepDescript','OprateCode','Param1','Param2','Param3','Param4','Param5','Param6','Param7','Param8','HasScore'
						// Sheet2 column j fills parameter j starting from 1, so the step columns
						// must follow the insert's order; parameter 0 keeps its earlier value.
						prams[j].Value =(dsSubj.Tables["Sheet2"].Rows[i][j]==null ? "" : dsSubj.Tables["Sheet2"].Rows[i][j].ToString());
					}
					this.ExecCommand(opr_sql, prams);			
				}
			return nsubjs;
		}

		/// <summary>
		/// 导入表格
		/// </summary>
		/// <param name="tbl"></param>
		/// <param name="tblName"></param>
		/// <returns></returns>
		public int ImportIntoNoTrans(DataTable tbl, string tblName)
		{
			int nrows = 0;
			System.Text.StringBuilder prams = new System.Text.StringBuilder();
			System.Text.StringBuilder cols = new System.Text.StringBuilder();
			// Column names come from the table itself, upper-cased and bracketed, with matching @_
			// names; columns Id and Name give insert into [T]([ID],[NAME]) values(@_ID,@_NAME).
			foreach(DataColumn col in tbl.Columns)
			{
				prams.Append("["+col.ColumnName.ToUpper()+"]");
				prams.Append(",");
				cols.Append("@_"+col.ColumnName.ToUpper());
				cols.Append(",");
			}
			String inst_sql = String.Format("insert into [{0}]({1}) values({2})", tblName, prams.ToString().TrimEnd(','), cols.ToString().TrimEnd(','));
			OleDbParameter[] odbParams = new OleDbParameter[tbl.Columns.Count];
			for(int i=0; i<tbl.Rows.Count; i++)
			{
				int j=0;
				foreach(DataColumn col in tbl.Columns)
				{
					// New parameters are built for each row in column order, matching positional
					// binding; DBNull becomes an empty string through ToString.
					odbParams[j] = new OleDbParameter("@_"+col.ColumnName.ToUpper(), tbl.Rows[i][col.ColumnName]==null ? "" : tbl.Rows[i][col.ColumnName].ToString());	
					j++;
				}
				// A failing row is skipped silently so the rest still load; nrows adds counts only
				// from rows that succeed.
				try
				{
					nrows += this.ExecCommand(inst_sql, odbParams);	
				}
				catch
				{
				}
			}		

			return nrows;
		}

		/// <summary>
		/// Doubles each single quote for use inside a quoted SQL literal. "a'b" finds the quote at
		/// 1, sets i to 3 and inserts at 2, giving "a''b"; the next search starts past both quotes.
		/// Null gives "", and strings with quotes also come back trimmed.
		/// </summary>
		private string StringCheck(string s)
		{
			int i = 0;
			if(s != null)
			{
				while(s.Trim().IndexOf("'", i)>=0)
				{
					i = s.Trim().IndexOf("'", i) + 2;
					s = s.Trim().Insert(i-1, "'");
				}
				return s;
			}
			else
				return "";
		}
	}



	/// <summary>
	/// Only static settings; the empty constructor means everything is read and written through the
	/// static properties.
	/// </summary>
	public class SysEnv
	{
		public SysEnv()
		{
		}

		// <summary>
		/// 静态数据库连接字符串
		/// </summary>
		private static string _connString="";
		/// <summary>
		/// Returned as-is by GenConnecString for an empty name, and parsed by getSqlDatabaseParam
		/// and getAccessPath.
		/// </summary>
		static public string ConnString
		{
			set{ _connString = value; }
			get{ return _connString; }
		}

		/// <summary>
		/// Compared case-insensitively with ACCESS and SQLSERVER by OleDbStore's random queries.
		/// </summary>
		private static string _dataSourse = "";
		/// <summary>
		/// 数据源类型
		/// </summary>
		static public string DataSourse
		{
			set{ _dataSourse = value; }
			get{ return _dataSourse; }
		}

		// <summary>
		/// 远程题库服务器IP
		/// </summary>
		private static string _remoteServerIP="";
		static public string RemoteServerIP
		{
			set{ _remoteServerIP = value; }
			get{ return _remoteServerIP; }
		}

		// <summary>
		/// 远程题库服务器Port
		/// </summary>
		private static int _remotePort=0;
		static public int RemoteServerPort
		{
			set{ _remotePort = value; }
			get{ return _remotePort; }
		}

		// <summary>
		/// 软件是否有效
		/// </summary>
		private static bool ISREG=false;
		/// <summary>
		/// 客户ID
		/// </summary>
		private static string CUSTOMERID="";
		/// <summary>
		/// 客户名称
		/// </summary>
		private static string CUSTOMER="";
		/// <summary>
		/// 产品ID
		/// </summary>
		private static string PRODUCTID="";
		/// <summary>
		/// 注册码
		/// </summary>
		private static string REGCODE="";

		/// <summary>
		/// 客户名称
		/// </summary>
		static public string Customer
		{
			set{CUSTOMER = value; }
			get{return CUSTOMER;}
		}

		/// <summary>
		/// 产品ID
		/// </summary>
		static public string ProdID
		{
			set{PRODUCTID = value; }
			get{return PRODUCTID;}
		}

		/// <summary>
		/// 软件是否有效
		/// </summary>
		static public bool IsReg
		{
			set{ISREG = value; }
			get{return ISREG;}
		}
		/// <summary>
		/// 注册码
		/// </summary>
		static public string RegCode
		{
			set{REGCODE = value; }
			get{return REGCODE;}
		}

		/// <summary>
		/// 当前用户ID
		/// </summary>
		static private string _UserId="";
		static public string UserId
		{
			set{ _UserId = value; }
			get{ return _UserId; }
		}

		// <summary>
		/// 当前用户姓名
		/// </summary>
		static private string _UserName="";
		static public string UserName
		{
			set{ _UserName = value; }
			get{ return _UserName; }
		}


		// <summary>
		/// 当前用户角色/组
		/// </summary>
		private static string _userRole="";
		/// <summary>
		/// 当前用户角色/组
		/// </summary>
		static public string UserRole
		{
			set{ _userRole = value; }
			get{ return _userRole; }
		}

		// <summary>
		/// logo
		/// </summary>
		private static string _logo="";
		/// <summary>
		/// logo
		/// </summary>
		static public string LOGO
		{
			set{ _logo = value; }
			get{ return _logo; }
		}

        /// <summary>
        /// 获取数据库连接参数
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        public static string GenConnecString(string dbName)
        {
            // Null or empty returns ConnString. A rooted path such as C:\data\q.mdb builds a Jet
            // 4.0 string for that Access file with its database password. Any other name is taken
            // as a SQL Server database name and paired with the server, uid and pwd parsed from
            // ConnString.
            if (dbName == null || dbName == "")
            {
                return _connString;
            }
            else if (System.IO.Path.IsPathRooted(dbName))
            {
                return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbName + ";Jet OLEDB:Database Password=xxx;";
            }
            else
            {
                string[] sqlConPara = getSqlDatabaseParam();
                // The database parsed from ConnString, index 1, is replaced by dbName.
                return String.Format("Provider=SQLOLEDB;server={0};database={1};uid={2};pwd={3};persist security info=False;", sqlConPara[0], dbName, sqlConPara[2], sqlConPara[3]);
            }
        }

        /// <summary>
        /// 从连接字符串获取数据库连接参数
        /// </summary>
        /// <returns></returns>
        public static string[] getSqlDatabaseParam()
        {
            string[] sqlPara = new string[4];
            // Keys are found in a lower-cased copy but values are cut from the original, so their
            // case is kept. Each slice runs from the key to the next semicolon or the end, and is
            // used only if it splits on '=' into exactly two parts.
            // "server=db1;database=exam;uid=u1;pwd=p" gives {"db1","exam","u1","p"}. A missing key
            // makes IndexOf return -1 and the next IndexOf throw; the exception is swallowed and
            // all four entries stay "", server included.
            sqlPara[0] = sqlPara[1] = sqlPara[2] = sqlPara[3] = "";
            try
            {
                int start = 0, end = 0;
                string cs = _connString.ToLower();
                start = cs.IndexOf("server");
                end = cs.IndexOf(';', start);
                string[] server;
                if (end > start)
                    server = _connString.Substring(start, end - start).Split('=');
                else
                    server = _connString.Substring(start).Split('=');
                start = cs.IndexOf("database");
                end = cs.IndexOf(';', start);
                string[] database;
                if (end > start)
                    database = _connString.Substring(start, end - start).Split('=');
                else
                    database = _connString.Substring(start).Split('=');
                start = cs.IndexOf("uid");
                end = cs.IndexOf(';', start);
                string[] uid;
                if (end > start)
                    uid = _connString.Substring(start, end - start).Split('=');
                else
                    uid = _connString.Substring(start).Split('=');
                start = cs.IndexOf("pwd");
                end = cs.IndexOf(';', start);
                string[] pwd;
                if (end > start)
                    pwd = _connString.Substring(start, end - start).Split('=');
                else
                    pwd = _connString.Substring(start).Split('=');
                sqlPara[0] = server.Length == 2 ? server[1] : ".";
                sqlPara[1] = database.Length == 2 ? database[1] : "";
                sqlPara[2] = uid.Length == 2 ? uid[1] : "";
                sqlPara[3] = pwd.Length == 2 ? pwd[1] : "";
            }
            catch
            {
            }

            return sqlPara;
        }
        /// <summary>
        /// 连接Access时获取数据库名称
        /// </summary>
        /// <returns></returns>
        public static string getAccessPath()
        {
            string access = "";
            try
            {
                int start = 0, end = 0;
                string cs = _connString.ToLower();
                // The same slicing as getSqlDatabaseParam: ";Data Source=C:\q.mdb;" gives
                // C:\q.mdb, a value with a second '=' gives ".", and a string without data source
                // leaves "".
                start = cs.IndexOf("data source");
                end = cs.IndexOf(';', start);
                string[] db;
                if (end > start)
                    db = _connString.Substring(start, end - start).Split('=');
                else
                    db = _connString.Substring(start).Split('=');
                access = db.Length == 2 ? db[1] : ".";
            }
            catch
            {
            }

            return access;
        }
    }

}
