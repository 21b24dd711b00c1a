/*
 * Builds the SQLite system database at the file named by SysEnv.ConnString. It first lays down the
 * full question-store schema through SQLiteStore.CreateNewStore, then runs the system tables and
 * seed rows in SystemTables. UniDac calls it when that file is missing, so a new installation gets
 * a ready database on its first query. System store 1 lives in this same file, which is why the
 * store tables are part of it.
 */
using System;

namespace Lorririx.API.Common
{
    /// <summary>
    /// SQLite 系统数据库
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// 系统数据库在题库各表（系统题库存于系统数据库）之外的表，及程序读取的初始数据
        /// </summary>
        internal static readonly string[] SystemTables = {
            "create table Stdnt_BaseInfo(StudentId text,Name text,Sex text,GroupId text,SchoolId text,ExamneeId text,Photo blob)",
            "create table Stdnt_ExamInfo(StudentId text,ExamId text,ExamneeId text,Name text,Sex text,GroupId text,SchoolId text,Photo blob,RoomId int,RoomName text,ExamTimeId int,SeatNo text,ComputeName text,LoginTime text,LeaveTime text,OnlineState text,RetryTimes int,UsedTime int,IsJudge text,ExamType text)",
            "create table Stdnt_Group(GroupId text,GroupName text,SchoolId text)",
            "create table Schl_BaseInfo(Id integer primary key autoincrement,SchoolId text,SchoolName text,ZoneCode text,Executer text,Address text,Telephone text,Port text)",
            "create table Schl_Msg(Id integer primary key autoincrement,Msg text)",
            "create table Schl_Place(RoomId int,RoomName text,Rows int,Cols int,Capacity int)",
            "create table Exam_Time(ExamId text,RoomId int,ExamTimeId int,StartTime text,EndTime text,TimeSpan int)",
            "create table Exam_School(ExamId text,SchoolId text)",
            "create table Rslt_List(ID integer primary key autoincrement,StudentId text,Name text,SchoolId text,ExamId text,ExamName text,JudgeDate text,Single float,Multi float,Calking float,Judge float,Oprate float,Apply float,TotalScore float,Level text)",
            "create table Rslt_Level(ID integer primary key autoincrement,Level text,Score float)",
            "create table Sys_Param(ParaName text,ParaValue text)",
            "create table Sys_User(UserId text,UserName text,Role text,Pwd text)",
            "create table Sys_Role(RoleId text,RoleName text)",
            "create table Store_QuestionType(DM text,MC text)",
            "create table Code_Zone(DM text,MC text,SJDM text)",
            "create table Code_Subject(DM text,MC text)",
            "create table Code_ExamType(ID text,Name text)",
            "create table Code_OnlineState(ID text,Name text)",
            "insert into Store_QuestionType(DM,MC) values('1','单选题')",
            "insert into Store_QuestionType(DM,MC) values('2','多选题')",
            "insert into Store_QuestionType(DM,MC) values('3','判断题')",
            "insert into Store_QuestionType(DM,MC) values('4','填空题')",
            "insert into Store_QuestionType(DM,MC) values('5','操作题')",
            "insert into Store_QuestionType(DM,MC) values('6','简答题')",
            "insert into Store_QuestionType(DM,MC) values('7','文字录入题')",
            "insert into Store_List(StoreId,StoreName,CreateDate,FileName) values('1','系统题库','','')",
            "insert into Sys_Param(ParaName,ParaValue) values('RegistOpenFlag','0')",
            "insert into Code_OnlineState(ID,Name) values('0','未开始')",
            "insert into Code_OnlineState(ID,Name) values('1','考试中')",
            "insert into Code_OnlineState(ID,Name) values('3','已关闭')",
            "insert into Code_OnlineState(ID,Name) values('4','异常中断')",
            "insert into Code_OnlineState(ID,Name) values('9','已交卷')",
            "insert into Code_ExamType(ID,Name) values('0','正常考试')",
            "insert into Code_ExamType(ID,Name) values('1','继续考试')",
            "insert into Code_ExamType(ID,Name) values('2','重新考试')"
        };

        /// <summary>
        /// 在 SysEnv.ConnString 指定的位置建立 SQLite 系统数据库
        /// </summary>
        public static void CreateDataBase()
        {
            // Opens the file through SQLiteStore directly, so creation does not go back through
            // UniDac's Run, which is the caller while the file is missing.
            SQLiteStore db = new SQLiteStore(SysEnv.ConnString);
            // This must run first. It creates the directory and the store tables, including
            // Store_List, which the seed insert for system store 1 in SystemTables writes into.
            db.CreateNewStore();
            // All statements are joined with ';' and sent as one command over one connection.
            // UniDac.Exec checks for DDL only at the start of the text, so this returns -1, and
            // the result is not used. The seed rows give question types 1 to 7, online states 0,
            // 1, 3, 4 and 9, exam types 0 to 2, and RegistOpenFlag set to 0.
            db.Run(c => UniDac.Exec(c, string.Join(";", SystemTables), null));
        }
    }
}
