using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using ExcelDataReader;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 数据导入：从 Excel、Word、Access、FoxPro、SQL Server、MySQL、XML 读取数据，并导入考生表
    /// </summary>
    public class DataImport
    {
        #region Excel / Word
        /// <summary>
        /// 取得 Excel 文件的工作表列表
        /// </summary>
        /// <param name="xlsPath">Excel 文件路径</param>
        /// <returns>工作表名称列表；不是工作簿的文件为 null</returns>
        public List<string> GetExcelTables(string xlsPath)
        {
            List<string> lst = new List<string>();
            try
            {
                using (FileStream fs = File.Open(xlsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
                {
                    do
                    {
                        lst.Add(reader.Name);
                    } while (reader.NextResult());
                }
            }
            catch
            {
                return null;
            }
            return lst;
        }

        /// <summary>
        /// 读取 Excel 文件的第一个工作表
        /// </summary>
        /// <param name="xlsPath">Excel 文件路径</param>
        /// <returns>第一行为列名的数据表</returns>
        public DataTable ImportFromExcel(string xlsPath)
        {
            return ImportFromExcel(xlsPath, "");
        }

        /// <summary>
        /// 读取 Excel 文件的指定工作表（第一行为列名，所有值按文本读取）
        /// </summary>
        /// <param name="xlsPath">Excel 文件路径</param>
        /// <param name="sheet">工作表名称，空则取第一个</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromExcel(string xlsPath, string sheet)
        {
            using (FileStream fs = File.Open(xlsPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
            {
                do
                {
                    if (sheet == "" || reader.Name == sheet)
                    {
                        DataTable tbl = new DataTable(reader.Name);
                        if (!reader.Read())
                            return tbl;
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = Convert.ToString(reader.GetValue(i)).Trim();
                            tbl.Columns.Add(name == "" ? "Column" + i : name, typeof(string));
                        }
                        while (reader.Read())
                        {
                            DataRow dr = tbl.NewRow();
                            for (int i = 0; i < tbl.Columns.Count; i++)
                                dr[i] = Convert.ToString(reader.GetValue(i));
                            tbl.Rows.Add(dr);
                        }
                        return tbl;
                    }
                } while (reader.NextResult());
            }
            throw new Exception("工作表【" + sheet + "】不存在。");
        }

        /// <summary>
        /// 读取 Word 文档中的试题
        /// </summary>
        /// <param name="docPath">Word 文档路径</param>
        /// <returns>试题数据表</returns>
        public DataTable ImportFromWord(string docPath)
        {
            WordHelper word = new WordHelper();
            word.Open(docPath, true);
            // getDataFromWord 读完后关闭 Word
            return word.getDataFromWord();
        }

        /// <summary>
        /// 按扩展名读取 Word 文档（.doc/.docx）或 Excel 文件的第一个工作表
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromExcelOrWord(string path)
        {
            string ext = Path.GetExtension(path).ToLower();
            if (ext == ".doc" || ext == ".docx")
                return ImportFromWord(path);
            return ImportFromExcel(path);
        }
        #endregion

        #region Access / FoxPro / XML
        /// <summary>
        /// 取得 Access 数据库的表列表
        /// </summary>
        /// <param name="mdbPath">mdb 文件路径</param>
        /// <returns>表名列表</returns>
        public List<string> GetAccessTables(string mdbPath)
        {
            List<string> lst = new List<string>();
            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath))
            {
                conn.Open();
                DataTable schema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow dr in schema.Rows)
                    lst.Add(dr["TABLE_NAME"].ToString());
            }
            return lst;
        }

        /// <summary>
        /// 读取 Access 数据库中的表
        /// </summary>
        /// <param name="mdbPath">mdb 文件路径</param>
        /// <param name="table">表名</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromAccess(string mdbPath, string table)
        {
            return Fill(new OleDbDataAdapter("select * from [" + table + "]",
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath), table);
        }

        /// <summary>
        /// 读取 FoxPro 表（dbf 文件）
        /// </summary>
        /// <param name="dbfPath">dbf 文件路径</param>
        /// <param name="table">表（即 dbf 文件路径）</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromFoxpro(string dbfPath, string table)
        {
            string name = Path.GetFileNameWithoutExtension(table);
            return Fill(new OleDbDataAdapter("select * from [" + name + "]",
                "Provider=VFPOLEDB.1;Data Source=" + Path.GetDirectoryName(dbfPath)), name);
        }

        /// <summary>
        /// 取得 XML 文件中的表列表
        /// </summary>
        /// <param name="xmlPath">XML 文件路径</param>
        /// <returns>表名列表</returns>
        public List<string> GetXMLTables(string xmlPath)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            List<string> lst = new List<string>();
            foreach (DataTable tbl in ds.Tables)
                lst.Add(tbl.TableName);
            return lst;
        }

        /// <summary>
        /// 读取 XML 文件中的表
        /// </summary>
        /// <param name="xmlPath">XML 文件路径</param>
        /// <param name="table">表名</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromXml(string xmlPath, string table)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlPath);
            return ds.Tables[table];
        }
        #endregion

        #region SQL Server / MySQL
        /// <summary>
        /// 取得 SQL Server 的数据库列表
        /// </summary>
        /// <returns>含 name 列的表；无法连接时为 null</returns>
        public DataTable GetSqlDataBases(string server, string uid, string pwd)
        {
            return GetSqlDataBases(SqlConnString(server, uid, pwd, "master"));
        }

        /// <summary>
        /// 取得 SQL Server 的数据库列表
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <returns>含 name 列的表；无法连接时为 null</returns>
        public DataTable GetSqlDataBases(string connString)
        {
            try
            {
                return Fill(new SqlDataAdapter("select name from master..sysdatabases order by name", connString), "DataBases");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 取得 SQL Server 数据库的用户表列表
        /// </summary>
        /// <returns>含 name 列的表；无法连接时为 null</returns>
        public DataTable GetSqlTables(string server, string uid, string pwd, string db)
        {
            return GetSqlTables(SqlConnString(server, uid, pwd, db));
        }

        /// <summary>
        /// 取得 SQL Server 数据库的用户表列表
        /// </summary>
        /// <param name="connString">连接字符串（含 initial catalog）</param>
        /// <returns>含 name 列的表；无法连接时为 null</returns>
        public DataTable GetSqlTables(string connString)
        {
            try
            {
                return Fill(new SqlDataAdapter("select name from sysobjects where xtype='U' order by name", connString), "Tables");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 读取 SQL Server 中的表
        /// </summary>
        /// <param name="connString">连接字符串</param>
        /// <param name="table">表名</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromSqlServer(string connString, string table)
        {
            return Fill(new SqlDataAdapter("select * from [" + table + "]", connString), table);
        }

        /// <summary>
        /// 通过 ODBC 读取 MySQL 中的表
        /// </summary>
        /// <param name="odbcConnString">ODBC 连接字符串</param>
        /// <param name="table">表名</param>
        /// <returns>数据表</returns>
        public DataTable ImportFromMySql(string odbcConnString, string table)
        {
            return Fill(new OdbcDataAdapter("select * from `" + table + "`", odbcConnString), table);
        }

        // 用户名为空时（Windows 身份验证）用集成安全性登录
        internal static string SqlConnString(string server, string uid, string pwd, string db)
        {
            return "server=" + server + (uid != "" ? ";user id=" + uid + ";pwd=" + pwd : ";integrated security=SSPI")
                + ";persist security info=False;initial catalog=" + db;
        }
        #endregion

        #region 导入考生
        /// <summary>
        /// 服务器上的考生人数
        /// </summary>
        /// <returns>Stdnt_BaseInfo 的记录数</returns>
        public int getStudentCount()
        {
            return Func.ConvertToInt32(RemoteUniDac.ExecuteScalar("select count(*) from Stdnt_BaseInfo"));
        }

        /// <summary>
        /// 将数据表导入服务器的考生表 Stdnt_BaseInfo（只发送考生表中有的列）
        /// </summary>
        /// <param name="tbl">列名已对应为考生表字段的数据</param>
        /// <returns>导入的记录数</returns>
        public int ExecuteImport(DataTable tbl)
        {
            return ExecuteImport(tbl, "Stdnt_BaseInfo");
        }

        /// <summary>
        /// 将数据表导入服务器的指定表（只发送该表中有的列，未对应的源列不发送）
        /// </summary>
        /// <param name="tbl">列名已对应为目标表字段的数据</param>
        /// <param name="tblName">目标表（考生表 Stdnt_BaseInfo、考点表 Schl_BaseInfo）</param>
        /// <returns>导入的记录数</returns>
        public int ExecuteImport(DataTable tbl, string tblName)
        {
            DataColumnCollection fields = RemoteUniDac.ExecuteQuery("select * from " + tblName + " where 1=0", tblName).Tables[0].Columns;
            DataTable data = tbl.Copy();
            data.TableName = tblName;
            for (int i = data.Columns.Count - 1; i >= 0; i--)
            {
                if (!fields.Contains(data.Columns[i].ColumnName))
                    data.Columns.RemoveAt(i);
            }
            return RemoteUniDac.ImportInto(data, tblName);
        }

        /// <summary>
        /// 根据组名称得到组号
        /// </summary>
        /// <param name="tblGroup">分组表（GroupId、GroupName）</param>
        /// <param name="groupName">组名称</param>
        /// <returns>组号；找不到时原样返回</returns>
        public string getGroupIdByName(DataTable tblGroup, string groupName)
        {
            if (tblGroup != null)
            {
                DataRow[] drs = tblGroup.Select("GroupName = '" + groupName.Replace("'", "''") + "'");
                if (drs.Length > 0)
                    return drs[0]["GroupId"].ToString().Trim();
            }
            return groupName;
        }
        #endregion

        private static DataTable Fill(System.Data.Common.DbDataAdapter da, string table)
        {
            DataTable tbl = new DataTable(table);
            da.Fill(tbl);
            return tbl;
        }
    }
}
