/*
 * Handles the exam system's database work for schools, students, zones and system flags through
 * static methods that build SQL text and pass it to RemoteUniDac, either as one statement or as an
 * array in a single call. Reads return DataSets or DataTables, named by the table names given
 * alongside each query. Writes return the count from ExecCommand, or whether that count is above
 * zero. Text values go into the SQL after SqlText doubles their single quotes. The class holds no
 * fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    public enum VersoinType {ExamSite, ExamCenter};

    public class SchoolLogic
    {
        #region 公共方法
        public static DataSet InitializeLoad()
        {
            // Loads users with their role names, the school list and all system parameters in one
            // round trip; the results come back as tables named by the matching entries in the
            // tables array, so the two arrays must stay in the same order.
            string[] querys = new string[] { "select a.*,b.RoleName from Sys_User as a left join Sys_Role as b on a.Role = b.RoleId"
                , "select Id,schoolId,schoolName,Address,Telephone from Schl_Baseinfo"
                , "select * from Sys_Param" };
            string[] tables = new string[] { "Sys_User", "Schl_Baseinfo", "Sys_Param" };
            return RemoteUniDac.ExecuteQuery(querys, tables);
        }

        public static SchoolEntity getSchoolEntity()
        {
            SchoolEntity school = new SchoolEntity();
            string sql = "select * from Schl_Baseinfo";
            DataSet ds = RemoteUniDac.ExecuteQuery(sql, "Schl_Baseinfo");
            // Only the first row is read; when the table is missing or empty, the caller gets a
            // SchoolEntity whose fields are all left unset rather than null.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                school.ID = ds.Tables[0].Rows[0]["id"].ToString();
                school.SchoolId = ds.Tables[0].Rows[0]["schoolid"].ToString();
                school.SchoolName = ds.Tables[0].Rows[0]["schoolName"].ToString();
                school.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                school.Phone = ds.Tables[0].Rows[0]["Telephone"].ToString();
                // The port column is read here, but InitializeLoad's school query does not select
                // it.
                school.Port = ds.Tables[0].Rows[0]["port"].ToString();
            }
            return school;

        }
        /// <summary>
        /// 取得学校还有学生信息
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadSchoolInfo()
        {
            string sql = "select * from Schl_Baseinfo";
            DataSet ds = RemoteUniDac.ExecuteQuery(sql, "Schl_Baseinfo");
            return ds;
        }
        /// <summary>
        /// 取得树形菜单结构
        /// </summary>
        /// <param name="zoneCode"></param>
        /// <returns></returns>
        public static DataSet ReadZoneTreeData(string zoneCode)
        {
            // Returns every zone and every school, leaving the caller to build the tree from the
            // Code_Zone rows and the school rows.
            string[] querys = new string[] { "select * from Code_Zone", "select * from Schl_BaseInfo" };
            string[] tables = new string[] { "Code_Zone", "Schl_BaseInfo" };
            DataSet ds = RemoteUniDac.ExecuteQuery(querys, tables);

            return ds;

        }
        public static DataSet ReadSchoolAndStudentInfo(string zoneCode)
        {
            string tmp = zoneCode;
            // Trimming trailing "00" pairs turns the code into a prefix, so 420100 becomes 4201
            // and the LIKE below matches 4201xx zones. A code of all zeros trims to an empty
            // string, and the pattern then matches every zone.
            string validZoneCode = ZonePrefix(tmp);


            // The student query keeps students with no matching school (left join), so their
            // SchoolName and ZoneCode come back null. Rows are sorted by StudentId.
            string[] querys = new string[] { "select * from Code_Zone where DM like '" + SqlText(validZoneCode) + "%'", "select * from Schl_BaseInfo", "select j.StudentId,j.SchoolId,j.Name,j.Sex,j.GroupId,j.ExamneeId,j.Photo,b.SchoolName,b.ZoneCode from (Stdnt_BaseInfo j left join Schl_Baseinfo b on j.SchoolId=b.SchoolId)  order by j.StudentId asc" };
            string[] tables = new string[] { "Code_Zone", "Schl_BaseInfo", "Stdnt_BaseInfo" };
            DataSet ds = RemoteUniDac.ExecuteQuery(querys, tables);

            return ds;
        }
        /// <summary>
        /// 对学校信息录入和修改
        /// </summary>
        /// <param name="school">学校实体类对象</param>
        /// <returns></returns>
        public static bool SaveSchoolInfo(SchoolEntity school)
        {
            // 修改时更新考生的学校id和考试信息中的学校代码
            string[] sql = new string[4];
            // A null or empty ID means the school has not been stored yet, so an insert is built.
            // Any other ID is placed unquoted in the WHERE clause of an update.
            if ((school.ID == null) || (school.ID == ""))
            {
                sql[0] = string.Format("insert into Schl_Baseinfo(schoolId,schoolName,ZoneCode,Executer,address,telephone) values('{0}','{1}','{2}','{3}','{4}','{5}')",
                    SqlText(school.SchoolId),
                    SqlText(school.SchoolName),
                    SqlText(school.ZoneCode),
                    SqlText(school.Executer),
                    SqlText(school.Address),
                    SqlText(school.Phone));
            }
            else
            {
                sql[0] = string.Format("update Schl_Baseinfo set schoolId = '{0}',schoolName='{1}',ZoneCode = '{2}',Executer='{3}',address='{4}',telephone = '{5}' where id = {6}"
                    , SqlText(school.SchoolId)
                    , SqlText(school.SchoolName)
                    , SqlText(school.ZoneCode)
                    , SqlText(school.Executer)
                    , SqlText(school.Address)
                    , SqlText(school.Phone)
                    , school.ID);
            }
            // These two statements have no WHERE clause, so they set SchoolId on every student row
            // and every result row to the saved school's id.
            sql[1] = string.Format("update Stdnt_BaseInfo set SchoolId = '{0}'", SqlText(school.SchoolId));
            sql[2] = string.Format("update Rslt_List set SchoolId = '{0}'", SqlText(school.SchoolId));
            // Mode entries whose Master still holds SysEnv.ProdID are reassigned to the saved
            // school id. Entries already owned by another id are left alone.
            sql[3] = string.Format("update Mode_List set Master = '{0}' where Master = '{1}'", SqlText(school.SchoolId),SysEnv.ProdID);

            // All four statements go to ExecCommand in one call, and the method reports success
            // when the returned count is positive.
            return RemoteUniDac.ExecCommand(sql) > 0;
        } 
        /// <summary>
        /// 服务器设置
        /// </summary>
        /// <param name="school"></param>
        /// <returns></returns>
        public static bool setPort(SchoolEntity school)
        {
            string sql;
            // Only a null ID selects the insert, which creates a row holding nothing but the port.
            // An empty ID takes the update branch.
            if (school.ID == null)
                sql = string.Format("insert into Schl_Baseinfo(port) values('{0}')",  SqlText(school.Port));
            else
                sql = string.Format("update Schl_Baseinfo set port = '{0}' where id = {1}", SqlText(school.Port), school.ID);
            return RemoteUniDac.ExecCommand(sql) > 0;
        }
        /// <summary>
        /// 清空试卷信息
        /// </summary>
        /// <param name="path"></param>
        public static void EmptyPaper(string path)
        {
            try
            {
                // The ExamPage folder under the given path is deleted with its contents and then
                // recreated empty. Any exception is caught and ignored, so the caller gets no
                // signal of failure.
                Lorririx.API.Common.FileSystemHelper.DelTree(path + "\\ExamPage");
                System.IO.Directory.CreateDirectory(path + "\\ExamPage");
            }
            catch 
            {
               
            }
        } 
        public static void DataInitialize()
        {
            // Clears thirteen tables in one call. Users, roles, Sys_Param, Code_Zone and
            // Store_List are not touched.
            string[] sql = new string[]{
                 "delete from Schl_BaseInfo"
                ,"delete from Schl_Msg"
                ,"delete from Stdnt_BaseInfo"
                ,"delete from Stdnt_ExamInfo"
                ,"delete from Exam_List"
                ,"delete from Mode_List"
                ,"delete from Mode_Param"
                ,"delete from Paper_List"
                ,"delete from Paper_Questions"
                ,"delete from Rslt_List"
                ,"delete from Stdnt_Group"
                ,"delete from Schl_Place"
                ,"delete from Exam_Time"
            };

            RemoteUniDac.ExecCommand(sql);
        }
        public static void EmptyData(bool delPoint,bool delStudent, bool delResult, bool delMode, bool delExamInfo,bool delExamTime)
        {
            string sql;
            string[] sqls;
            // Each flag acts on its own, and the blocks run in this fixed order whatever the
            // combination passed in.
            if (delPoint)
            {
                sql = "delete from Schl_BaseInfo";
                RemoteUniDac.ExecCommand(sql);
            }
            if (delResult)
            {
                // Along with the results, every exam entry's IsJudge is reset to '0', so the
                // entries read as not yet judged.
                sqls = new string[] { "delete from Rslt_List", "update Stdnt_ExamInfo set IsJudge='0'" };
                RemoteUniDac.ExecCommand(sqls);
            }
            if (delExamInfo)
            {
                // This branch already clears Exam_Time, so delExamTime adds nothing when
                // delExamInfo is also true.
                sqls = new string[] { "delete from Exam_Time", "delete from Exam_List" };
                RemoteUniDac.ExecCommand(sqls);
            }
            if (delMode)
            {
                sqls = new string[] { "delete from Paper_Questions", "delete from Paper_List", "delete from Mode_List" };
                RemoteUniDac.ExecCommand(sqls);
            }
            if (delStudent)
            {
                sqls = new string[] { "delete from Stdnt_BaseInfo", "delete from Stdnt_ExamInfo" };
                RemoteUniDac.ExecCommand(sqls);
            }
            if (delExamTime)
            {
                sql="delete from Exam_Time";
                RemoteUniDac.ExecCommand(sql);
            }
        }
         public static DataTable ReadStoreListEnableDel()
        {
            // Store '1' is left out of the list, so it is never offered for deletion. Returns null
            // when no table comes back.
            string sql = "select storeId,storeName from  Store_List where storeId <> '1'";
            DataSet ds = RemoteUniDac.ExecuteQuery(sql, "Store_List");
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }
         public static bool DeleteSchool(string  SchoolIds)
         {
             // SchoolIds is placed into the IN list as given, so the caller must pass ready-made
             // list text such as '1001','1002'.
             string sql = "delete from Schl_BaseInfo where SchoolId in (" + SchoolIds + ")";
             return RemoteUniDac.ExecCommand(sql) > 0;
         }


        #region 系统控制

        public static DataTable getRegistOpenFlag()
        {
            string sql = "select * from Sys_Param";
            DataSet ds = RemoteUniDac.ExecuteQuery(sql, "Sys_Param");
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }

        public static int SaveControlFlag(List<MyListItem> lst)
        {
            List<string> sql = new List<string>();
            foreach (MyListItem item in lst)
            {
                // An empty Parent marks a parameter that is not yet stored and needs an insert.
                // Any other value, including null, updates the row with the same ParaName.
                if (item.Parent == "")
                    sql.Add("insert into Sys_Param(ParaName,ParaValue) values('" + SqlText(Convert.ToString(item.TextField)) + "','" + SqlText(Convert.ToString(item.ValueField)) + "')");
                else
                    sql.Add("update Sys_Param set ParaValue = '" + SqlText(Convert.ToString(item.ValueField)) + "' where ParaName = '" + SqlText(Convert.ToString(item.TextField)) + "'");
            }
            // Returns ExecCommand's result unchanged rather than converting it to a bool as the
            // other save methods do.
            return RemoteUniDac.ExecCommand(sql.ToArray());
        }

        /// <summary>
        /// 地区代码的前缀：去掉末尾成对的“00”，如 420100 为 4201、421000 为 4210，代码在其下的地区都以它开头
        /// </summary>
        public static string ZonePrefix(string zoneCode)
        {
            // The regex removes only whole pairs at the end, so 420000 becomes 42 while 421000
            // keeps its 10. A null argument makes Regex.Replace throw.
            return System.Text.RegularExpressions.Regex.Replace(zoneCode, "(00)+$", "");
        }

        private static string SqlText(string value)
        {
            // Doubling quotes keeps a value inside its SQL string literal, so a'b becomes a''b.
            // Null becomes an empty string, which stores '' rather than NULL.
            return value == null ? "" : value.Replace("'", "''");
        }
        public static int OpenRegistFlag()
        {
            // Registration is switched on by setting the RegistOpenFlag parameter to '1'.
            // CloseRegistFlag sets it back to '0'.
            string sql = "update Sys_Param  set ParaValue = '1'  where ParaName = 'RegistOpenFlag'";
            try
            {
                return RemoteUniDac.ExecCommand(sql);
            }
            catch 
            {
                // -1 tells the caller the command threw, as distinct from any count ExecCommand
                // returns.
                return -1; 
            }
        }

        public static int CloseRegistFlag()
        {
            string sql = "update Sys_Param  set ParaValue = '0'  where ParaName = 'RegistOpenFlag'";
            try
            {
                return RemoteUniDac.ExecCommand(sql);
            }
            catch 
            {
                // Mirrors OpenRegistFlag: the caller gets -1 when the update throws.
                return -1; 
            }
        }
        #endregion
        #endregion
    }
}
