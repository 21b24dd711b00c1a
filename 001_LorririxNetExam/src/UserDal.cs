/*
 * Reads and writes user and role rows in the Sys_User and Sys_Role tables through static methods,
 * each of which builds one SQL statement and hands it to RemoteUniDac. Caller values travel as
 * SerialParameter name/value pairs bound to @-placeholders rather than being pasted into the SQL
 * text. No state is kept between calls. Only setPassword calls another method here: it asks
 * IsUserIdExist whether to update or insert. Boolean results come from a row count, or from the
 * affected-row number being above zero.
 */
using System;
using System.Data;

using Lorririx.API.Common;

namespace Lorririx.NetExam
{
    /// <summary>
    /// <B>功能描述：登陆用户的数据访问</B>
    /// <para>-----------------------------------------------------</para>
    /// <para>日期：2010年4月7日</para>
    /// </summary>
    public class UserDal
    {
        public UserDal()
        { }

        /// <summary>
        /// <b>功能描述：读取角色信息。</b>
        /// <para>-----------------------------------------------------</para>
        /// <para>日期：2010年5月12日 11:23:50</para>
        /// </summary>
        /// <returns></returns>
        public static DataTable ReadRoleInfo()
        {
            string strQry = "select * from Sys_Role";
            DataSet dst = RemoteUniDac.ExecuteQuery(strQry, "Sys_Role");
            // The query result is wrapped in a DataSet whose table is named Sys_Role, so the first
            // table holds the role rows.
            return dst.Tables[0];
        }

        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="strUid"></param>
        /// <param name="strPwd"></param>
        /// <returns></returns>
        public static bool Login(string strUid, string strPwd)
        {
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",strUid),
                    new SerialParameter("@pwd",strPwd)};

            string strQry = "select count(*) from SYS_USER where UserID=@uid and Pwd=@pwd";
            // The count comes back as a string, so it is converted before the comparison. For
            // example, "1" becomes 1, and 1 > 0 gives true. "0" gives false.
            string strReturn = RemoteUniDac.ExecuteScalar(strQry, _paraArray);
            return Func.ConvertToInt32(strReturn) > 0;
        }



        /// <summary>
        /// 获取员工信息。
        /// </summary>
        /// <returns>true表示有数据，false表示无数据</returns>
        public static bool getUser()
        {
            string strSql = string.Format("select count(*) from Sys_User");
            string iCount = RemoteUniDac.ExecuteScalar(strSql);
            // Trim is called inside the try, so any exception from trimming or parsing is replaced
            // by the generic exception below, and the original error is dropped.
            try
            {
                return int.Parse(iCount.Trim()) > 0;
            }
            catch
            {
                throw new Exception("获取验证信息失败！");
            }
        }
       

        /// <summary>
        /// 设置登录密码
        /// </summary>
        /// <param name="UserId">登录名</param>
        /// <param name="Pwd">要设置的密码</param>
        /// <returns>true表示设置成功，false表示失败</returns>
        public static bool setPassword(string UserId, string Pwd)
        {
            string strSql;
            // An empty id makes this method create a fresh super-user row under a ShortGuid id,
            // with role '1', instead of changing an existing row.
            if (UserId == string.Empty)
            {
                UserId = Func.ShortGuid();
                strSql = "insert into SYS_USER(UserID,UserName,Role,Pwd) " +
                                        "values(@uid,'超级用户','1',@pwd)";
            }

            else
            {
                // This check sends an existing id to an update that changes only Pwd. A missing id
                // goes to the same super-user insert as the empty case. For example,
                // setPassword("admin", "x") updates admin's row if it exists and inserts an admin
                // row with role '1' if it does not.
                if (IsUserIdExist(UserId))
                {
                    strSql = "update SYS_USER set Pwd=@pwd where UserID = @uid";
                }

                else
                {
                    strSql = "insert into SYS_USER(UserID,UserName,Role,Pwd) " +
                                            "values(@uid,'超级用户','1',@pwd)";
                }
            }

            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",UserId),
                    new SerialParameter("@pwd",Pwd)};
            // The result is true only when the statement changed at least one row. An update whose
            // id was removed after the existence check therefore returns false.
            return RemoteUniDac.ExecCommand(strSql, _paraArray) > 0;
        }

        /// <summary>
        /// 管理员是否存在
        /// </summary>
        /// <returns></returns>
        public static bool IsAdminExist()
        {
            string strQry = "select 1 from Sys_User where Role = '1'";
            string iRowCount = RemoteUniDac.ExecuteScalar(strQry);
            // A match returns the constant 1, so any result that is not an empty string counts as
            // an existing role-'1' user. Several admins give the same result as one.
            return iRowCount != string.Empty;
        }

        /// <summary>
        /// UserId是否存在
        /// </summary>
        /// <param name="UserId">用户Id</param>
        /// <returns></returns>
        public static bool IsUserIdExist(string UserId)
        {
            string strQry = "select 1 from Sys_User where UserId = @uid";
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",UserId)};
            string iRowCount = RemoteUniDac.ExecuteScalar(strQry, _paraArray);
            // Same test as IsAdminExist, applied to a single id.
            return iRowCount != string.Empty;
        }

        /// <summary>
        /// UserName是否存在
        /// </summary>
        /// <param name="UserName">员工姓名</param>
        /// <returns></returns>
        public static bool IsUserNameExist(string UserName)
        {
            string strQry = "select 1 from Sys_User where UserName = @uname";
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uname",UserName)};
            string iRowCount = RemoteUniDac.ExecuteScalar(strQry, _paraArray);
            // Matches on the display name, so two users sharing a name both satisfy it.
            return iRowCount != string.Empty;
        }

        /// <summary>
        /// 获取员工注册列表
        /// </summary>
        /// <returns>DataSet</returns>
        public static DataSet getUserList()
        {
            // The left join keeps users whose Role has no matching RoleId. For those rows RoleName
            // comes back as a database null.
            string strQry = "select a.*,b.RoleName from Sys_User as a"
                      + " left join Sys_Role as b"
                      + " on a.Role = b.RoleId";
            return RemoteUniDac.ExecuteQuery(strQry, "Sys_User");
        }

        /// <summary>
        /// 根据UserId删除用户。
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <returns>返回布尔值</returns>
        public static bool DelUser(string userId)
        {
            string strSql = "delete from Sys_User where userid = @uid";
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",userId)};
            // An unknown id deletes nothing and yields false.
            return RemoteUniDac.ExecCommand(strSql, _paraArray) > 0;
        }

       /// <summary>
       /// 添加用户,UserId既是用户Id，也是用户名。
       /// </summary>
       /// <param name="userId">用户Id</param>
       /// <param name="userName">用户名</param>
       /// <param name="roleId">角色Id</param>
       /// <param name="pwd">密码</param>
       /// <returns>返回bool 值</returns>
        public static bool AddUser(string userId, string userName, string roleId, string pwd)
        {
            // There is no existence check before this insert. What happens on a duplicate UserId
            // depends on the table's constraints and on how RemoteUniDac reports the failure.
            string strSql = "insert into SYS_USER(UserId,UserName,Role,Pwd) "
                                            + "Values(@uid,@uname,@role,@pwd)";
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",userId),
                    new SerialParameter("@uname",userName),
                    new SerialParameter("@role",roleId),
                    new SerialParameter("@pwd",pwd),
                   };
            return RemoteUniDac.ExecCommand(strSql,_paraArray) > 0;           
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="userName">用户名</param>
        /// <param name="roleId">角色Id</param>
        /// <returns>返回bool 值</returns>
        public static bool UpdateUser(string userId, string userName, string roleId)
        {
            // Pwd is left unchanged here. Passwords change only through setPassword. If no row has
            // this UserId, nothing is updated and the method returns false.
            string strSql = "update SYS_USER set UserName=@uname, Role=@role where UserId = @uid";
            SerialParameter[] _paraArray = new SerialParameter[]{
                    new SerialParameter("@uid",userId),
                    new SerialParameter("@uname",userName),
                    new SerialParameter("@role",roleId)
                   };
            return RemoteUniDac.ExecCommand(strSql, _paraArray) > 0;
        }
    }
}
