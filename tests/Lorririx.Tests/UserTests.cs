/*
 * Runs UserDal login, user, role and password operations against the shared server. xUnit creates
 * a new UserTests for each Fact, so the constructor resets Sys_User and Sys_Role before every
 * test.
 */
using System.Data;
using Lorririx.API.Common;
using Lorririx.NetExam;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 登录用户：UserDal 对服务器 Sys_User、Sys_Role 的登录检查、用户、角色与密码
    /// </summary>
    [Collection("Server")]
    public class UserTests
    {
        public UserTests(ServerFixture server)
        {
            // Both tables are cleared before the inserts, so role ids '1' and '2' never duplicate
            // and no user from another test remains.
            RemoteUniDac.ExecCommand(new[] { "delete from Sys_User", "delete from Sys_Role",
                "insert into Sys_Role(RoleId,RoleName) values('1','管理员')", "insert into Sys_Role(RoleId,RoleName) values('2','操作员')" });
        }

        [Fact]
        public void AdministratorPasswordIsSetThenChecked()
        {
            // With no users, both checks start out false.
            Assert.False(UserDal.getUser());
            Assert.False(UserDal.IsAdminExist());
            // 没有登录名时建立“超级用户”
            Assert.True(UserDal.setPassword("", "secret"));
            Assert.True(UserDal.IsAdminExist());
            // Rows[0] is the only user; RoleName comes joined from Sys_Role, where role '1' is
            // 管理员.
            DataRow admin = UserDal.getUserList().Tables["Sys_User"].Rows[0];
            Assert.Equal("超级用户", admin["UserName"]);
            Assert.Equal("管理员", admin["RoleName"]);
            string uid = admin["UserId"].ToString();
            Assert.NotEqual("", uid);

            Assert.True(UserDal.Login(uid, "secret"));
            Assert.False(UserDal.Login(uid, "wrong"));
            // Given an existing id, setPassword changes the password instead of adding a user,
            // which the count of 1 confirms.
            Assert.True(UserDal.setPassword(uid, "new"));
            Assert.True(UserDal.Login(uid, "new"));
            Assert.Equal("1", RemoteUniDac.ExecuteScalar("select count(*) from Sys_User"));
        }

        [Fact]
        public void UsersAreAddedChangedAndDeleted()
        {
            Assert.Equal(2, UserDal.ReadRoleInfo().Rows.Count);
            Assert.True(UserDal.AddUser("u1", "张老师", "2", "p1"));
            Assert.True(UserDal.getUser());
            Assert.True(UserDal.IsUserIdExist("u1"));
            Assert.True(UserDal.IsUserNameExist("张老师"));
            // A user with role '2' does not count as an administrator.
            Assert.False(UserDal.IsAdminExist());

            Assert.True(UserDal.UpdateUser("u1", "李老师", "1"));
            DataRow user = UserDal.getUserList().Tables["Sys_User"].Rows[0];
            Assert.Equal("李老师|管理员", user["UserName"] + "|" + user["RoleName"]);
            // UpdateUser leaves the password unchanged, so "p1" still works.
            Assert.True(UserDal.Login("u1", "p1"));

            Assert.True(UserDal.DelUser("u1"));
            Assert.False(UserDal.IsUserIdExist("u1"));
            // Deleting a user that no longer exists returns false.
            Assert.False(UserDal.DelUser("u1"));
        }
    }
}
