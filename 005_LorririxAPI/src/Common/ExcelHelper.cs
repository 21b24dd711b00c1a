/*
 * Reads and writes Excel workbooks in two ways: through one OLE DB connection to the file, and
 * through Excel automation for multi-sheet export. The OLE DB write path deletes any existing
 * file, creates Sheet1 with one varchar column per field, then runs a parameterized insert once
 * per row. Each step opens and closes the shared connection itself. The read methods open the
 * connection, list or query sheets by name, fill a DataSet and close again. A failed open resets
 * the connection to null, so the next attempt builds a fresh connection string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace Lorririx.API.Common
{
	/// <summary>
	/// 操作Excell的类。
	/// </summary>
	public class ExcelHelper
	{
		/// <summary>
		/// Created lazily by OpenJet or OpenACE and kept after Close, so a later Open reopens it
		/// with the same provider and connection string.
		/// </summary>
		private OleDbConnection Conn;
		private string connString;
		/// <summary>
		/// Used both as the OLE DB Data Source and as the automation save path; the parameterless
		/// constructor leaves it null.
		/// </summary>
		private string FileName;

		#region 构造函数

		public ExcelHelper()
		{ 
		}
		/// <summary>
		/// E操作Excell的类构造函数
		/// </summary>
		/// <param name="_FileName">文件名</param>
		public ExcelHelper(string _FileName)
		{
			this.FileName = _FileName;
		}

		#endregion

		#region "连接数据库"
		/// <summary>
		/// 连接数据库
		/// </summary>
		/// <returns>是否连接</returns>
		private bool Open()
		{
			// The short-circuit means ACE is tried only when Jet throws, and by then Jet has reset
			// Conn to null, so ACE builds its own connection instead of reopening the failed one.
			return OpenJet() || OpenACE();
		}

		private bool OpenJet()
		{
			try
			{
				if (Conn == null)
				{
					connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.FileName + ";Extended Properties='Excel 8.0;';";
					Conn = new OleDbConnection(connString);
					Conn.Open();
				}
				else if (Conn.State == ConnectionState.Closed)
					Conn.Open();

				return true;
			}
			catch {
				// Clearing the field is what lets the fallback provider start fresh.
				Conn = null;
				return false;
			}
		}

		private bool OpenACE()
		{

			try
			{
				if (Conn == null)
				{
					connString = "Provider=Microsoft.ACE.Oledb.12.0;Data Source=" + this.FileName + ";"
						+ "Extended Properties= 'Excel 12.0;HDR=Yes;IMEX=1;';";
					Conn = new OleDbConnection(connString);
					Conn.Open();
				}
				else if (Conn.State == ConnectionState.Closed)
					Conn.Open();

				return true;
			}
			catch
			{
				Conn = null;
				return false;
			}
		}
		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		public void Close()
		{
			// Conn is only closed, not cleared, so the provider that succeeded is reused on the
			// next open.
			if (Conn != null)
				Conn.Close();
		}
		#endregion

		/// <summary>
		/// 导入DataTable类型的数据
		/// </summary>
		/// <param name="OutTable">DataTable类型的数据</param>
		public void ImportData(DataTable OutTable)
		{
			//创建Excel工作表的连接
			CreateExcelHeader(OutTable);
			//插入数据
			InsertData(OutTable);
		}

		/// <summary>
		/// 导入Dataview类型的数据
		/// </summary>
		/// <param name="dv"></param>
		public void ImportDataFromDataView(DataView dv)
		{
			//创建Excel工作表的连接
			CreateExcelHeader(dv.Table);
			// The header uses every column of the underlying table, but the rows come from the
			// view, so the view's filter and sort apply to the data only.
			InsertFromDataView(dv);
		}

		/// <summary>
		/// 创建对应的Excell
		/// </summary>
		/// <param name="OutTable">输出的表名</param>
		private void CreateExcelHeader(DataTable OutTable)
		{
			StringBuilder strSql = new StringBuilder();
			// The file is removed so that create table starts a new workbook; any earlier contents
			// are lost.
			if (File.Exists(this.FileName))
			{
				File.Delete(this.FileName);//判断并删除文件
			}

			//创建Excel工作表的表头
			strSql.Append("create table Sheet1(");
			foreach (DataColumn col in OutTable.Columns)
			{
				// Column names go in verbatim; for example, columns Id and Name give "create table
				// Sheet1(Id varchar,Name varchar)" once the trailing comma is trimmed.
				strSql.Append(col.ColumnName + " varchar,");
			}
			strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(")");

			#region "读写EXCEL数据"
			Open();
			OleDbCommand OleCmd = new OleDbCommand();
			OleCmd.Connection = Conn;
			OleCmd.CommandText = strSql.ToString();
			OleCmd.ExecuteNonQuery();
			Close();
			#endregion
		}
		/// <summary>
		/// 创建对应的Excell
		/// </summary>
		/// <param name="arrFields">输出的表名</param>
		private void CreateExcelHeader(string[] arrFields)
		{
			StringBuilder strSql = new StringBuilder();
			if (File.Exists(this.FileName))
			{
				File.Delete(this.FileName);//判断并删除文件
			}
			//创建Excel工作表的表头
			strSql.Append("create table Sheet1(");
			foreach (string colField in arrFields)
			{
				strSql.Append(colField + " varchar,");
			}
			strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(")");

			#region "读写EXCEL数据"
			Open();
			OleDbCommand OleCmd = new OleDbCommand();
			OleCmd.Connection = Conn;
			OleCmd.CommandText = strSql.ToString();
			OleCmd.ExecuteNonQuery();
			Close();
			#endregion
		}
		/// <summary>
		/// 向Excel中插入数据
		/// </summary>
		/// <param name="OutTable">插入的数据</param>
		private void InsertData(DataTable OutTable)
		{
			OleDbCommand OleCmd = new OleDbCommand();
			OleDbParameter[] paras = new OleDbParameter[OutTable.Columns.Count];
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into Sheet1 values(");
			for (int i = 0; i < OutTable.Columns.Count; i++)
			{
				// Placeholders and parameters are added in the same column order. OLE DB binds
				// parameters by position, so changing one order without the other would misplace
				// values.
				paras[i] = new OleDbParameter("@P" + OutTable.Columns[i].ColumnName, OleDbType.Variant);
				strSql.Append("@P" + OutTable.Columns[i].ColumnName + ",");
				OleCmd.Parameters.Add(paras[i]);
			}
			strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(")");
			#region "读写EXCEL数据"
			Open();
			OleCmd.Connection = Conn;
			OleCmd.CommandText = strSql.ToString();
			//对数据库的数据进行遍历并插入到Excel工作表中
			foreach (DataRow row in OutTable.Rows)
			{
				for (int i = 0; i < OutTable.Columns.Count; i++)
				{
					// Every value is sent as a trimmed string; a DBNull becomes an empty string.
					paras[i].Value = row[OutTable.Columns[i].ColumnName].ToString().Trim();
				}
				// One insert per row, reusing the same command and parameter objects with new
				// values.
				OleCmd.ExecuteNonQuery();
			}
			Close();
			#endregion
		}

		private void InsertFromDataView(DataView dv)
		{
			OleDbCommand OleCmd = new OleDbCommand();
			OleDbParameter[] paras = new OleDbParameter[dv.Table.Columns.Count];
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into Sheet1 values(");
			for (int i = 0; i < dv.Table.Columns.Count; i++)
			{
				// Same as InsertData, except that parameters are typed VarChar instead of Variant.
				paras[i] = new OleDbParameter("@P" + dv.Table.Columns[i].ColumnName, OleDbType.VarChar);
				strSql.Append("@P" + dv.Table.Columns[i].ColumnName + ",");
				OleCmd.Parameters.Add(paras[i]);
			}
			strSql.Remove(strSql.Length - 1, 1);
			strSql.Append(")");
			#region "读写EXCEL数据"
			Open();
			OleCmd.Connection = Conn;
			OleCmd.CommandText = strSql.ToString();
			//对数据库的数据进行遍历并插入到Excel工作表中
			for (int i = 0; i < dv.Count; i++)
			{
				for (int j = 0; j < dv.Table.Columns.Count; j++)
				{
					paras[j].Value = dv[i].Row[dv.Table.Columns[j].ColumnName].ToString().Trim();
				}
				OleCmd.ExecuteNonQuery();
			}
			Close();
			#endregion
		}

		/// <summary>
		/// 导出DataTable到文件
		/// </summary>
		/// <param name="dt">DataTable</param>
		public void ImportFromDataTable(params DataTable[] dt)
		{			
			// Starts an Excel instance over COM, adds a workbook and writes into the sheets of
			// that first workbook.
			Excel.Application excel = new Excel.ApplicationClass();
			excel.Workbooks.Add(Type.Missing);
			Excel.Sheets sheets = (Excel.Sheets)excel.Workbooks[1].Worksheets;
			Excel.Worksheet sheet = null;

			for (int k = 0; k < dt.Length; k++)
			{
				// Table k goes to sheet k+1, because Excel's sheet collection is 1-based.
				sheet = (Excel.Worksheet)sheets[k + 1];
				int rowNum = 1;
				int i = 0;
				// Each pass adds another workbook, but the writes still target the sheets of
				// workbook 1.
				excel.Application.Workbooks.Add(true);
				DataTable fillDataTable = new DataTable();
				fillDataTable = dt[k].Copy();
				foreach (DataColumn column in fillDataTable.Columns)
				{
					// Column names fill row 1, with columns numbered from 1.
					i++;
					((Excel.Worksheet)sheets[k + 1]).Cells[1, i] = column.ColumnName;
				}
				foreach (DataRow row in fillDataTable.Rows)
				{
					// Data rows start at row 2, just under the header.
					rowNum++;
					i = 0;
					foreach (DataColumn column in fillDataTable.Columns)
					{
						// The leading apostrophe makes Excel store the value as text, so "007"
						// keeps its zeros.
						i++;
						((Excel.Worksheet)sheets[k + 1]).Cells[rowNum, i] = "'" + row[column.ColumnName].ToString();
					}
				}
			}
			// Saves through the last sheet written, which writes workbook 1 to FileName.
			sheet._SaveAs(this.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			excel.Quit();
			excel = null;
			// Quit, dropping the reference and a forced collection let the COM objects be released
			// so the Excel process can exit.
			GC.Collect();
		}
		/// <summary>
		/// 数据集转化为Excel
		/// </summary>
		/// <param name="ds">要转换的数据集</param>
		public void ImportFromDataTable(DataSet ds)
		{
			// Same steps as the params overload, taking each table of the DataSet in order.
			Excel.Application excel = new Excel.ApplicationClass();
			excel.Workbooks.Add(Type.Missing);
			Excel.Sheets sheets = (Excel.Sheets)excel.Workbooks[1].Worksheets;
			Excel.Worksheet sheet = null;
			for (int k = 0; k < ds.Tables.Count; k++)
			{
				sheet = (Excel.Worksheet)sheets[k + 1];
				int rowNum = 1;
				int i = 0;
				excel.Application.Workbooks.Add(true);
				DataTable fillDataTable = new DataTable();
				fillDataTable = ds.Tables[k].Copy();
				foreach (DataColumn column in fillDataTable.Columns)
				{
					i++;
					((Excel.Worksheet)sheets[k + 1]).Cells[1, i] = column.ColumnName;
				}
				foreach (DataRow row in fillDataTable.Rows)
				{
					rowNum++;
					i = 0;
					foreach (DataColumn column in fillDataTable.Columns)
					{
						i++;
						((Excel.Worksheet)sheets[k + 1]).Cells[rowNum, i] = "'" + row[column.ColumnName].ToString();
					}
				}
			}
			sheet._SaveAs(this.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			excel.Quit();
			excel = null;
			GC.Collect();
		}

		/// <summary>
		/// 读取Excel文件到DataSet
		/// </summary>
		/// <returns></returns>
		public DataSet ReadData()
		{
			DataTable SheetNames = new DataTable();
			DataSet GetExcelDs = new DataSet();
			string strsql;
			this.Open();
			// The restriction keeps only TABLE entries. Column 2 of each schema row is the table
			// name, read on the next lines.
			SheetNames = this.Conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });      
			foreach (DataRow dr in SheetNames.Rows)
			{
				strsql = dr[2].ToString().Trim();
				// Keeps worksheet names ending in "$" and drops any name containing "Print" or an
				// underscore; for example, "Sheet1$" is kept and "Sheet1$Print_Area" is not.
				if (strsql.Contains("Print") == false && strsql.Trim().LastIndexOf("_") < 0 && strsql.EndsWith("$"))
				{
					OleDbDataAdapter System_Data_OleDb_OleDbDataAdapter = new OleDbDataAdapter("select * from [" + strsql + "]", Conn);
					// Each sheet becomes a DataTable named after the sheet, "$" included.
					System_Data_OleDb_OleDbDataAdapter.Fill(GetExcelDs, strsql);//填充数据集
				}
			}
			Close();
			return GetExcelDs;
		}
		/// <summary>
		/// 读取Excel文件到DataTalbe
		/// </summary>
		/// <param name="tblName">Excel中表名</param>
		/// <returns></returns>
		public DataTable ReadData(string tblName)
		{
			DataSet GetExcelDs = new DataSet();
			this.Open();
			// The name is used as given, so a worksheet must be passed with its "$", for example
			// "Sheet1$"; the returned table is the one just filled.
			OleDbDataAdapter System_Data_OleDb_OleDbDataAdapter = new OleDbDataAdapter("select * from [" + tblName + "]", Conn);
			System_Data_OleDb_OleDbDataAdapter.Fill(GetExcelDs, tblName);//填充数据集
			Close();
			return GetExcelDs.Tables[0];
		}

		/// <summary>
		/// 获取Excel的Schema表
		/// </summary>
		/// <returns>Excel的Schema表</returns>
		public DataTable GetSchemaTable()
		{
			DataTable Dt = new DataTable();
			// Tries the providers in the same order as Open; when both fail, the empty table is
			// returned.
			if (this.OpenJet() || this.OpenACE())
			{
				//得到架构信息
				Dt = Conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			}
			Close();
			return Dt;
		}
		/// <summary>
		/// 导出数据集到Excel
		/// </summary>
		/// <param name="sheets">表名集合</param>
		/// <returns>导出的数据集</returns>
		public DataSet ExportToDataSet(params string[] sheets)
		{
			DataSet ds = new DataSet();
			Open();
			for (int i = 0; i < sheets.Length; i++)
			{
				// Unlike ReadData, "$" is appended here, so callers pass "Sheet1" and the filled
				// table is named without the "$".
				OleDbDataAdapter odda = new OleDbDataAdapter("select * from [" + sheets[i] + "$]", Conn);
				odda.Fill(ds, sheets[i]);
			}
			Close();
			return ds;
		}

		/// <summary>
		/// 从Excel文件中返回工作簿列表
		/// </summary>
		/// <returns>工作簿列表</returns>
		public List<string> GetSheetList()
		{
			DataTable Dt = new DataTable();
			List<string> lstSheet = new List<string>();
			//记录数
			int iRowTotal;
			//Sheet
			string strTableName;
			if (this.OpenJet() || this.OpenACE())
			{
				//得到架构信息
				Dt = Conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
				iRowTotal = Dt.Rows.Count;
				for (int k = 0; k < iRowTotal; k++)
				{
					strTableName = Dt.Rows[k][2].ToString().Trim();
					// Same filter as ReadData, so the returned names still end in "$".
					if (strTableName.EndsWith("$") && !strTableName.Contains("Print") && strTableName.Trim().LastIndexOf("_") < 0) lstSheet.Add(strTableName);
				}
			}
			Close();
			return lstSheet;
		}
	}
}
