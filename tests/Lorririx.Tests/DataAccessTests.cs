using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;
using Xunit;

/// <summary>
/// 数据访问层：临时目录中的 SQLite 系统数据库与题库（设置静态的 SysEnv，与其他改它的测试同属一个集合、不并行）
/// </summary>
[Collection("SysEnv")]
public class DataAccessTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "lorririx-dal-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// The database path lies under a directory that does not exist yet. UniDac creates both the
    /// directory and the database on first use.
    /// </summary>
    public DataAccessTests()
    {
        SysEnv.DataSourse = "SQLite";
        SysEnv.ConnString = Path.Combine(Path.Combine(dir, "Data"), "MogoExam.db");
    }

    public void Dispose()
    {
        // UniDac is closed first so the directory is not deleted under an open connection.
        UniDac.Close();
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
    }

    [Fact]
    public void UniDacCreatesSystemDbOnFirstUseAndBindsParameters()
    {
        // The first query creates the system database, in which RegistOpenFlag starts at "0".
        Assert.Equal("0", UniDac.ExecuteScalar("select ParaValue from Sys_Param where ParaName = 'RegistOpenFlag'"));

        SerialParameter[] prams = {
            new SerialParameter("@sid", "1001"), new SerialParameter("@name", "张三"), new SerialParameter("@photo", new byte[] { 1, 2, 3 }) };
        // A byte[] parameter is stored as a blob and comes back as byte[].
        Assert.Equal(1, UniDac.ExecCommand("insert into Stdnt_BaseInfo(StudentId,Name,Photo) values(@sid,@name,@photo)", prams));

        DataSet ds = UniDac.ExecuteQuery("select Name,Photo from Stdnt_BaseInfo where StudentId = '1001'", "Stdnt_BaseInfo");
        Assert.Equal("张三", ds.Tables["Stdnt_BaseInfo"].Rows[0]["Name"]);
        Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])ds.Tables["Stdnt_BaseInfo"].Rows[0]["Photo"]);
    }

    [Fact]
    public void UniDacImportIntoSkipsRowsThatCannotBeInserted()
    {
        // This row has the same ExamId, StudentId and QuesId as the first imported row, so that
        // import fails.
        UniDac.ExecCommand("insert into Rslt_Questions(ExamId,StudentId,QuesId,Score) values('E1','1001',1,1)");
        DataTable tbl = new DataTable();
        tbl.Columns.Add("ExamId");
        tbl.Columns.Add("StudentId");
        tbl.Columns.Add("QuesId", typeof(int));
        tbl.Rows.Add("E1", "1001", 1);
        tbl.Rows.Add("E1", "1001", 2);

        // ImportInto counts only the rows inserted and goes on after a failed one: 1 of 2.
        Assert.Equal(1, UniDac.ImportInto(tbl, "Rslt_Questions"));
        // SQLite returns count(*) as a long. The 2 rows are the one inserted above plus QuesId 2.
        Assert.Equal(2L, UniDac.ExecuteScalar("select count(*) from Rslt_Questions"));
    }

    [Fact]
    public void QuestionStoreDacDrawsRandomQuestionsFromBank()
    {
        // The bank has its own file, and the Store_List row points QuestionStoreDac("2") at it.
        string bankFile = Path.Combine(Path.Combine(dir, "data"), "QuestionStore_2.db");
        new SQLiteStore(bankFile).CreateNewStore();
        UniDac.ExecCommand("insert into Store_List(StoreId,StoreName,FileName) values('2','题库',@file)",
            new SerialParameter[] { new SerialParameter("@file", bankFile) });
        QuestionStoreDac store = new QuestionStoreDac("2");
        for (int i = 0; i < 10; i++)
        {
            store.ExecCommand("insert into Store_Questions(Descript,QuesType) values(@d,@t)",
                new SerialParameter[] { new SerialParameter("@d", "题" + i), new SerialParameter("@t", i < 6 ? "1" : "2") });
        }

        // Six questions have type "1" and four have type "2".
        DataTable drawn = store.getRndSubjects(4, "QuesType='1'").Tables[0];
        Assert.Equal(4, drawn.Rows.Count);
        Assert.All(drawn.Select(), r => Assert.Equal("1", r["QuesType"]));
        // Asking for 9 questions of type "2" returns only the 4 that exist.
        Assert.Equal(4, store.getRndSubjects(9, "QuesType='2'").Tables[0].Rows.Count);
        // The questions went into the bank file, not the system database.
        Assert.Equal(0L, UniDac.ExecuteScalar("select count(*) from Store_Questions"));
    }

    [Fact]
    public void QuestionStoreDacWithoutFileUsesSystemDb()
    {
        // An empty FileName makes the store use the system database.
        UniDac.ExecCommand("insert into Store_List(StoreId,StoreName,FileName) values('1','系统题库','')");
        UniDac.ExecCommand("insert into Paper_List(PaperName,ModeId) values('卷一','M1')");

        QuestionStoreDac store = new QuestionStoreDac("1");

        Assert.Equal(UniDac.ExecuteScalar("select PaperId from Paper_List").ToString(), store.getRandomPaperId("M1"));
        // A mode with no paper gives "", not null.
        Assert.Equal("", store.getRandomPaperId("M2"));
    }
}
