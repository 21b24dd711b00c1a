/*
 * Scores an Access operation question by checking, through the Jet OLE DB driver, the database the
 * candidate built in the question folder. OperationAccess hands each step to JudgeAccess, which
 * adds one feedback segment and returns whether the step passed; the count of passes goes to
 * WindowsAssist.WriteResult. Steps share state: step 0 opens the connection that steps 1 to 3
 * query, and step 1 sets the table name that steps 2 and 3 read, so a missing or failed earlier
 * step makes the later ones fail.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
	/// Access 操作题评分辅助类：通过 Jet OLE DB 检查考生创建的数据库。
	/// 步骤码（去掉首位 4 后）：0 创建数据库（参数1 文件名），1 创建表（参数1 表名），
	/// 2 创建字段（参数1 字段名，参数2 类型），3 录入数据（参数1 “字段=值,” 串）；字段与数据都在上一步创建的表中。
	/// </summary>
	public class AccessAssist
	{
		/// <summary>
		/// Opened only by step 0 and closed at the end of OperationAccess; while it is null, steps
		/// 1 to 3 fail with openError.
		/// </summary>
		private OleDbConnection conn = null;
		private string openError = "没有创建数据库"; //数据库打不开的原因
		private string tableName = ""; //创建表步骤所建的表
		private string strResult = null; //返回操作结果
		private int i_right = 0; //操作的正确个数
		private string strPath = ""; //本题文件夹

		/// <summary>
		/// 判定Access操作题，把得分写入Result，各步反馈写入Answer
		/// </summary>
		/// <param name="nodeQues">试卷中的题目节点</param>
		/// <param name="strParamValue">各步的参数（每步8个）</param>
		/// <param name="strOprateCode">各步的操作码</param>
		/// <param name="strFile">本题文件夹</param>
		public void OperationAccess(XmlNode nodeQues, string[,] strParamValue, string[] strOprateCode, string strFile)
		{
			strResult = null;
			i_right = 0;
			strPath = WindowsAssist.QuestionFolder(strFile);
			for (int n = 0; n < strOprateCode.Length; n++)
			{
				try
				{
					// Drops the leading category digit, so "42" is judged as "2"; only the first
					// two parameters of each step are used.
					if (JudgeAccess(strOprateCode[n].Substring(1).Trim(), strParamValue[n, 0].Trim(), strParamValue[n, 1].Trim()))
						i_right++;
				}
				catch (Exception ex) { strResult += "错误：第" + (n + 1) + "步无法判定（" + ex.Message + "）|"; }
			}
			WindowsAssist.WriteResult(nodeQues, i_right, strOprateCode.Length, strResult);
			if (conn != null) conn.Close();
			conn = null;
		}

		/// <summary>
		/// 判定一步操作，正确返回true，并记下反馈
		/// </summary>
		private bool JudgeAccess(string opCode, string para1, string para2)
		{
			bool isRight = false;
			string err = "";
			if (opCode == "0")//创建数据库，并打开它供后面的步骤检查
			{
				string dbFile = Path.Combine(strPath, WindowsAssist.RelPath(para1));
				isRight = File.Exists(dbFile);
				err = "没有创建数据库" + para1;
				// If the file exists but cannot be opened, this step still counts as right; the
				// reason goes into openError and is reported by the later steps.
				if (isRight) Open(dbFile, para1);
			}
			else if (conn == null)
				err = openError;
			else if (opCode == "1")//创建表
			{
				// Recorded even when the table is missing, so later steps still query this name.
				tableName = para1;
				// The restrictions are catalog, schema, table name and table type; "TABLE" limits
				// the match to user tables.
				isRight = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, para1, "TABLE" }).Rows.Count > 0;
				err = "没有创建表" + para1;
			}
			else if (opCode == "2")//创建字段
			{
				DataTable cols = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, para1 });
				// Only the first matching column's DATA_TYPE is compared with the required type
				// name.
				isRight = cols.Rows.Count > 0 && TypeMatches(para2, Convert.ToInt32(cols.Rows[0]["DATA_TYPE"]));
				err = "表" + tableName + "中没有" + para2 + "类型的字段" + para1;
			}
			else if (opCode == "3")//录入数据
			{
				DataTable tbl = new DataTable();
				new OleDbDataAdapter("select * from [" + tableName + "]", conn).Fill(tbl);
				foreach (DataRow row in tbl.Rows)
					if (RowMatches(row, para1)) { isRight = true; break; }
				err = "表" + tableName + "中没有录入数据" + para1.TrimEnd(',');
			}
			else
				err = "无法判定的操作";
			strResult += isRight ? "操作正确|" : "错误：" + err + "|";
			return isRight;
		}

		/// <summary>
		/// 用 Jet OLE DB 打开数据库，打不开时记下原因
		/// </summary>
		private void Open(string dbFile, string name)
		{
			try
			{
				//先查驱动是否已安装，没有时不建连接（Mono 上建连接失败后，其终结器会使进程退出）
				if (new OleDbEnumerator().GetElements().Select("SOURCES_NAME='Microsoft.Jet.OLEDB.4.0'").Length == 0)
					throw new Exception("本机没有安装该驱动");
				conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbFile);
				conn.Open();
			}
			catch (Exception ex)
			{
				conn = null;
				openError = "无法用 Jet OLE DB 驱动打开数据库" + name + "（" + ex.Message + "）";
			}
		}

		/// <summary>
		/// 行中各字段的值是否与 “字段=值,” 串相同
		/// </summary>
		private static bool RowMatches(DataRow row, string pairs)
		{
			// Example: "姓名=张三,年龄=18," splits into two pairs, and a row passes only if both columns
			// hold those values after trimming. An empty string has no pairs and matches any row.
			// A pair without '=' makes Substring throw, so that step is reported as not judgeable.
			foreach (string pair in pairs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int i = pair.IndexOf('=');
				string col = pair.Substring(0, i).Trim();
				if (!row.Table.Columns.Contains(col) || row[col].ToString().Trim() != pair.Substring(i + 1).Trim())
					return false;
			}
			return true;
		}

		/// <summary>
		/// Access 类型名与 OLE DB 的 DATA_TYPE 是否相符（未列出的类型只检查字段存在）
		/// </summary>
		private static bool TypeMatches(string typeName, int dataType)
		{
			switch (typeName)
			{
				case "文本": case "备注": case "超级链接": return dataType == 130; //WChar
				// Any of the listed DATA_TYPE codes counts as a number.
				case "数字": return Array.IndexOf(new int[] { 2, 3, 4, 5, 17, 72, 131 }, dataType) >= 0;
				case "自动编号": return dataType == 3 || dataType == 72;
				case "日期/时间": return dataType == 7;
				case "货币": return dataType == 6;
				case "是/否": return dataType == 11;
				case "OLE 对象": return dataType == 128;
				default: return true;
			}
		}
	}
}
