/*
 * Reads and writes student and group rows in the Stdnt_BaseInfo and Stdnt_Group tables through
 * RemoteUniDac, and returns query results as DataSets with named tables. Most changes come in two
 * forms. One method runs the change at once, mostly with SerialParameter values. A get…Sql method
 * only returns literal SQL text with quotes doubled by SqlText, so a caller can gather several
 * statements and send them together through CommitSql. Add, AddGroup and UpdateGroup first run a
 * count query and throw when a duplicate exists. Group renames and deletes also rewrite the
 * GroupId held on student rows so both tables stay in step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorririx.API.Common;
using System.IO;

namespace Lorririx.NetExam.BLL
{
    public class StudentLogic
    {
        #region 公共方法


        public static DataSet getInitialData()
        {
            // Queries and table names pair by position: the first result fills a table named
            // Stdnt_Group and the second fills Stdnt_BaseInfo, both in one DataSet. The left join
            // keeps students whose GroupId matches no group, with a null GroupName.
            string[] querys = new string[] { "select GroupId,GroupName,SchoolId from Stdnt_Group", "select j.StudentId,j.SchoolId,j.Name,j.Sex,j.GroupId,b.GroupName,j.Photo,j.ExamneeId from (Stdnt_BaseInfo j left join Stdnt_Group b on j.GroupId=b.GroupId) order by j.StudentId asc" };
            string[] tables = new string[] { "Stdnt_Group", "Stdnt_BaseInfo" };
            return RemoteUniDac.ExecuteQuery(querys, tables);
        }        
        /// <summary>
        /// 取得学生列表信息
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadStudents()
        {
            // Same student query as the second one in getInitialData, returned alone in a table
            // named Stdnt_BaseInfo.
            string sql = "select j.StudentId,j.SchoolId,j.Name,j.Sex,j.GroupId,b.GroupName,j.Photo,j.ExamneeId from (Stdnt_BaseInfo j left join Stdnt_Group b on j.GroupId=b.GroupId) order by j.StudentId asc";
            return RemoteUniDac.ExecuteQuery(sql, "Stdnt_BaseInfo");
        }      
        /// <summary>
        /// 检索数据库中是否存在传进的学号。
        /// 不存在则保存传进来的数据，
        /// 否则抛出异常
        /// </summary>
        /// <param name="student"></param>
        public static void Add(StudentEntity student)
        {
            // 考号 is looked up first; when a row with that StudentId already exists, nothing is
            // inserted and the exception below is thrown.
            if (!StudentIsExist(student.考号))
            {
                string sql = "insert into Stdnt_BaseInfo(StudentId,Name,Sex,GroupId,SchoolId,ExamneeId) values(@StudentId,@Name,@Sex,@GroupId,@SchoolId,@ExamneeId)";
                // Null fields are stored as empty strings, not database nulls, and 密码 is written
                // to the ExamneeId column.
                SerialParameter[] sql_paras = new SerialParameter[] {
                    new SerialParameter("@StudentId", student.考号 ?? ""),
                    new SerialParameter("@Name", student.姓名 ?? ""),
                    new SerialParameter("@Sex", student.性别 ?? ""),
                    new SerialParameter("@GroupId", student.组别 ?? ""),
                    new SerialParameter("@SchoolId", student.SchoolId ?? ""),
                    new SerialParameter("@ExamneeId", student.密码 ?? "") };

                RemoteUniDac.ExecCommand(sql, sql_paras);
            }
            else
            {
                throw new Exception("考号重复！");
            }
        }
        /// <summary>
        /// Builds the same insert as Add as plain text for batching with CommitSql, but runs no
        /// duplicate check of its own. Each value passes through SqlText, so null becomes '' and a
        /// name like O'Neil is written as 'O''Neil'.
        /// </summary>
        public static string  getInsertSql(StudentEntity student)
        {
            return "insert into Stdnt_BaseInfo(StudentId,Name,Sex,GroupId,SchoolId,ExamneeId) values('"
               + SqlText(student.考号) + "','"
               + SqlText(student.姓名) + "','" + SqlText(student.性别) + "','" + SqlText(student.组别)
               + "','" + SqlText(student.SchoolId) + "','" + SqlText(student.密码) + "')";
        }
        /// <summary>
        /// 更新学员信息
        /// </summary>
        /// <param name="student">要保存的学员信息</param>
        /// <param name="oldId">要修改的学号</param>
        public static void Update(StudentEntity student, string oldId)
        {
            // OldId locates the row, so the StudentId itself can be changed. SchoolId is not in
            // the SET list and keeps its stored value.
            string sql = "update Stdnt_BaseInfo set StudentId = @StudentId, Name=@Name,Sex=@Sex,GroupId=@GroupId,ExamneeId = @ExamneeId where StudentId=@OldId";
            SerialParameter[] sql_paras = new SerialParameter[] {
                new SerialParameter("@StudentId", student.考号 ?? ""),
                new SerialParameter("@Name", student.姓名 ?? ""),
                new SerialParameter("@Sex", student.性别 ?? ""),
                new SerialParameter("@GroupId", student.组别 ?? ""),
                new SerialParameter("@ExamneeId", student.密码 ?? ""),
                new SerialParameter("@OldId", oldId ?? "") };
            RemoteUniDac.ExecCommand(sql, sql_paras);

        }

        /// <summary>
        /// Text form of Update for CommitSql batches, with the same columns and the same OldId
        /// lookup.
        /// </summary>
        public static string getUpdateSql(StudentEntity student, string oldId)
        {
            return "update Stdnt_BaseInfo set StudentId = '" + SqlText(student.考号)
                        + "', Name='" + SqlText(student.姓名) + "',Sex='" + SqlText(student.性别)
                        + "',GroupId='" + SqlText(student.组别) + "',ExamneeId = '" + SqlText(student.密码)
                        + "' where StudentId='" + SqlText(oldId) + "'";
        }
        /// <summary>
        /// Passes the statements to RemoteUniDac and returns its integer result; DlgGroupSet treats
        /// a value above zero as success.
        /// </summary>
        public static int CommitSql(string[] sqls)   
        {
            return RemoteUniDac.ExecCommand(sqls);
        }
       
        public static void UpdatePhoto(string FileName, string StudentID)
        {
            // The whole file is read into one array sized to the file length, which is then stored
            // as the Photo value for the given StudentId.
            FileStream fs = File.OpenRead(FileName);
            byte[] content = new byte[fs.Length];
            fs.Read(content, 0, content.Length);
            fs.Close();

            SerialParameter[] sql_paras = new SerialParameter[] { new SerialParameter("@pic", content), new SerialParameter("@id", StudentID ?? "") };
            string sql = "update Stdnt_BaseInfo set Photo=@pic where StudentId=@id";
            RemoteUniDac.ExecCommand(sql, sql_paras);
        }
        /// <summary>
        /// 更新学生照片
        /// </summary>
        /// <param name="content"></param>
        /// <param name="StudentID"></param>
        /// <returns></returns>
        public static bool UpdatePhoto(byte[] content, string StudentID)
        {
            SerialParameter[] sql_paras = new SerialParameter[] { new SerialParameter("@pic", content), new SerialParameter("@id", StudentID ?? "") };
            string sql = "update Stdnt_BaseInfo set Photo=@pic where StudentId=@id";
            // Returns true only when ExecCommand's result is above zero.
            return (RemoteUniDac.ExecCommand(sql, sql_paras) > 0);
        }
        /// <summary>
        ///  取得考生信息表
        /// </summary>
        /// <returns></returns>
        public static DataSet ReadStudentsExamInfo()
        {
            string sql = "select a.StudentId,a.SchoolId,a.Name,a.Sex,a.GroupId,a.ExamneeId from Stdnt_BaseInfo a  order by a.StudentId asc";
            // The result table is named ExamneeId, not Stdnt_BaseInfo, so callers must look it up
            // under that name. Unlike ReadStudents, it has no Photo or GroupName column.
            return RemoteUniDac.ExecuteQuery(sql, "ExamneeId");
        }
        /// <summary>
        ///  删除学生信息
        /// </summary>
        /// <returns></returns>
        public static bool DelStudentInfo(string  strStudentID)
        {
           // strStudentID goes into the IN list unchanged, so the caller must pass a ready list of
           // quoted ids, e.g. '1001','1002'.
           string sql = "delete from Stdnt_BaseInfo where StudentId in (" + strStudentID + ")";

           return RemoteUniDac.ExecCommand(sql) > 0;
        }
        /// <summary>
        /// 检索数据库中是否存在当前学号。
        /// </summary>
        /// <param name="strStudentID"></param>
        /// <returns></returns>
        private static bool StudentIsExist(string strStudentID)
        {
            // Any count above zero means the id is already taken.
            string sql = "select count(*) from Stdnt_BaseInfo where StudentId='" + SqlText(strStudentID) + "'";
            string res = RemoteUniDac.ExecuteScalar(sql);
            return (Func.ConvertToInt32(res) > 0);
        }
        /// <summary>
        /// 批量设置为某个组
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="StudentId"></param>
        public static void SetToGroup(string GroupId, string StudentId)
        {
            // Moves one student per call, so a batch needs one call per StudentId.
            string sql = "update Stdnt_BaseInfo set GroupId = @GroupId where StudentId=@StudentId";
            SerialParameter[] sql_paras = new SerialParameter[] { new SerialParameter("@GroupId", GroupId ?? ""), new SerialParameter("@StudentId", StudentId ?? "") };
            RemoteUniDac.ExecCommand(sql, sql_paras);
        }
        public static DataSet ReadGroupInfo()
        {
            string sql = "select GroupId,GroupName,SchoolId from Stdnt_Group";
            return RemoteUniDac.ExecuteQuery(sql, "Stdnt_Group");
        }
        /// <summary>
        /// Rejects the new group when either its GroupId or its GroupName already exists. The
        /// insert does not write SchoolId.
        /// </summary>
        public static  void AddGroup(string GroupId,string GroupName)
        {
            if (GroupIdIsExist(GroupId,GroupName))
            {                
                throw new Exception("信息重复！");  
            }
            else
            {
                string sql = "insert into Stdnt_Group(GroupId,GroupName) values(@GroupId,@GroupName)";
                SerialParameter[] sql_paras = new SerialParameter[] { new SerialParameter("@GroupId", GroupId ?? ""), new SerialParameter("@GroupName", GroupName ?? "") };
                RemoteUniDac.ExecCommand(sql, sql_paras);
            }
        }
        public static string getInsertGroupSql(string GroupId, string GroupName)
        {
            return "insert into Stdnt_Group(GroupId,GroupName) values('"
                      + SqlText(GroupId) + "','" + SqlText(GroupName) + "')";
        }
        public static  void DelGroup(string GroupId)
        {
            // The second statement blanks GroupId on the group's students so that none keep
            // pointing at the deleted group. Both statements go through the array overload of
            // ExecCommand.
            string[] sqls = new string[]{
            "delete from Stdnt_Group where GroupId='" + SqlText(GroupId) + "'",
            "update Stdnt_BaseInfo set GroupId='' where GroupId='"+SqlText(GroupId)+"'"
            };
            RemoteUniDac.ExecCommand(sqls);
        }
        public static  void UpdateGroup(string  oldGroupId,string newGroupId,string GroupName)
        {
            // Counts other groups (those whose GroupId is not the old one) that already use the
            // new id or the name. Example: renaming group 01 to 02 while a group 02 exists gives 1
            // and throws. Keeping 01 with its own name gives 0, since its own row is excluded.
            string checkSql = "select count(*) from Stdnt_Group where  (GroupId <> '"
                + SqlText(oldGroupId)
                + "' and GroupId='" + SqlText(newGroupId) + "') or (GroupId <> '"
                + SqlText(oldGroupId)
                + "' and  GroupName = '" + SqlText(GroupName) + "') ";
            string res = RemoteUniDac.ExecuteScalar(checkSql);
            if (Func.ConvertToInt32(res) > 0)
            {
                throw new Exception("信息重复！");
            }

            // Student rows follow the group's new id, so renaming 01 to 03 also moves every
            // student in 01 to 03.
            string[] sqls = new string[]{
            "update Stdnt_Group set GroupId = '" + SqlText(newGroupId)
            + "', GroupName = '" + SqlText(GroupName)
            + "' where GroupId='" + SqlText(oldGroupId) + "'",
            "update Stdnt_BaseInfo set GroupId='"+SqlText(newGroupId) +"' where GroupId='"+SqlText(oldGroupId)+"'"
            };

            RemoteUniDac.ExecCommand(sqls);
        }

        /// <summary>
        /// Returns both statements in one string joined by a semicolon, so CommitSql receives them
        /// as a single entry. Unlike UpdateGroup, it runs no duplicate check.
        /// </summary>
        public static string getUpdateGroupSql(string  oldGroupId, string  newGroupId, string GroupName)
        {
            return "update Stdnt_Group set GroupId = '" + SqlText(newGroupId)+ "', GroupName = '" + SqlText(GroupName)+ "' where GroupId='" + SqlText(oldGroupId) + "';"
            + "update Stdnt_BaseInfo set GroupId='" + SqlText(newGroupId) + "' where GroupId='" + SqlText(oldGroupId) + "'";
        }
        /// <summary>
        /// 检索数据库中当前组是否存在。
        /// </summary>
        /// <param name="GroupId"></param>
        /// <param name="GroupName"></param>
        /// <returns></returns>
        private static bool GroupIdIsExist(string GroupId,string GroupName)
        {
            // A match on either the id or the name is enough to count, so no two groups can share
            // either value.
            string sql = "select count(*) from Stdnt_Group where GroupId='" + SqlText(GroupId) + "' or GroupName = '" + SqlText(GroupName) + "'";
            string res = RemoteUniDac.ExecuteScalar(sql);
            return (Func.ConvertToInt32(res) > 0);
        }
        /// <summary>
        /// 删除学生图片
        /// </summary>
        /// <param name="studentID"></param>
        public static void ClearPhoto(string studentID)
        {
            // Sets Photo to a database null rather than to an empty array.
            string sql = "update Stdnt_BaseInfo set Photo=null where StudentId = @id";
            SerialParameter[] sql_paras = new SerialParameter[] { new SerialParameter("@id", studentID ?? "") };
            RemoteUniDac.ExecCommand(sql, sql_paras);
        }

        /// <summary>
        /// 学生总人数
        /// </summary>
        /// <returns></returns>
        public static int getStudentCount()
        {
            // count(StudentId) skips rows whose StudentId is null.
            string sql = "select count(StudentId) from Stdnt_BaseInfo";
            string res = RemoteUniDac.ExecuteScalar(sql);
            return Func.ConvertToInt32(res);
        }

        private static string SqlText(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal, e.g. ab'c
            // becomes ab''c; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        
        #endregion
    }
}
