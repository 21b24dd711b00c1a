/*
 * Drives a running server through the client classes: RemoteUniDac for the system database,
 * QuestionStoreDacRemote for a question bank's own database, and SocketClient for raw text
 * commands, file transfer and the licence check. The fixture supplies the server's directory, so
 * the tests can check on disk what the server wrote. Two tests point the static SysEnv address or
 * port somewhere else and call TestConnect to rebuild the connection. Each restores the value and
 * reconnects in finally, so later tests reach the real server again. All test classes share the
 * "Server" collection, so xUnit does not run them in parallel while these static settings change.
 */
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Lorririx.API.Common;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 经管理端的 RemoteUniDac、QuestionStoreDacRemote 和 SocketClient 访问运行中的服务器
    /// </summary>
    [Collection("Server")]
    public class ServerTests
    {
        /// <summary>
        /// Used only for ServerDir, to find the files and folders the server creates.
        /// </summary>
        private readonly ServerFixture server;

        public ServerTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void DataCommandsReachTheSystemDatabase()
        {
            // With parameters, ExecCommand returns the number of rows affected, so one insert
            // gives 1; ExecuteScalar returns the value as a string.
            int n = RemoteUniDac.ExecCommand("insert into Stdnt_Group(GroupId,GroupName) values(@GroupId,@GroupName)",
                new SerialParameter[] { new SerialParameter("@GroupId", "G01"), new SerialParameter("@GroupName", "一班") });
            Assert.Equal(1, n);
            Assert.Equal("一班", RemoteUniDac.ExecuteScalar("select GroupName from Stdnt_Group where GroupId='G01'"));

            DataTable tbl = new DataTable("Stdnt_Group");
            tbl.Columns.Add("GroupId");
            tbl.Columns.Add("GroupName");
            tbl.Rows.Add("G02", "二班");
            tbl.Rows.Add("G03", "三班");
            // ImportInto returns the number of rows written: here the two rows added to the table.
            Assert.Equal(2, RemoteUniDac.ImportInto(tbl, "Stdnt_Group"));

            // The second argument names the table inside the returned DataSet, and order by fixes
            // the row positions that are read back below.
            DataSet ds = RemoteUniDac.ExecuteQuery("select GroupId,GroupName from Stdnt_Group order by GroupId", "Stdnt_Group");
            Assert.Equal(new object[] { "G01", "G02", "G03" }, new object[] {
                ds.Tables["Stdnt_Group"].Rows[0]["GroupId"], ds.Tables["Stdnt_Group"].Rows[1]["GroupId"], ds.Tables["Stdnt_Group"].Rows[2]["GroupId"] });
        }

        [Fact]
        public void BatchRollsBackAndBadSqlIsReported()
        {
            // The array overload runs the statements as one batch: the second one fails, the call
            // returns -1, and the count of "0" shows the first insert was undone.
            int n = RemoteUniDac.ExecCommand(new string[] {
                "insert into Sys_Param(ParaName,ParaValue) values('BatchTest','1')",
                "insert into NoSuchTable values(1)" });
            Assert.Equal(-1, n);
            Assert.Equal("0", RemoteUniDac.ExecuteScalar("select count(*) from Sys_Param where ParaName='BatchTest'"));
            // A failing query does not throw; ExecuteScalar returns the error as text that starts
            // with "BAD:".
            Assert.StartsWith("BAD:", RemoteUniDac.ExecuteScalar("select NoSuchColumn from Stdnt_Group"));
        }

        [Fact]
        public void UnknownBankIdIsAnErrorAndTheServerGoesOn()
        {
            // The bank id is the second colon-separated field; RNDPAPER prefixes its error with
            // "BAD:" while COPYSTORE answers with the bare message, and the final "select 1" shows
            // the server still answers after all three errors.
            Assert.Equal("BAD:题库不存在", SocketClient.CallRemoteService("RNDPAPER:99999:x"));
            Assert.Equal("题库不存在", SocketClient.CallRemoteService("COPYSTORE:99999:n"));
            Assert.StartsWith("BAD:", new QuestionStoreDacRemote("99999").ExecuteScalar("select 1"));
            Assert.Equal("1", RemoteUniDac.ExecuteScalar("select 1"));
        }

        [Fact]
        public void DataCommandsReachABankDatabase()
        {
            Assert.Equal("OK", new QuestionStoreDacRemote().CreateNewStore("admin"));
            // StoreId is cast to INTEGER so the maximum is numeric, e.g. 10 beats 9 where a text
            // comparison would give "9".
            string storeId = RemoteUniDac.ExecuteScalar("select max(cast(StoreId as INTEGER)) from Store_List");
            // Each bank gets its own database file, data/QuestionStore_<id>.db.
            Assert.True(File.Exists(Path.Combine(server.ServerDir, "data", "QuestionStore_" + storeId + ".db")));

            QuestionStoreDacRemote store = new QuestionStoreDacRemote(storeId);
            Assert.Equal(1, store.ExecCommand("insert into Store_KownPoint(DM,MC) values(@DM,@MC)",
                new SerialParameter[] { new SerialParameter("@DM", "01"), new SerialParameter("@MC", "文字处理") }));
            DataTable tbl = new DataTable("Store_KownPoint");
            tbl.Columns.Add("DM");
            tbl.Columns.Add("MC");
            tbl.Rows.Add("02", "电子表格");
            // IMPORT takes the bank id and table name in the command and the serialized table as
            // payload, and answers with the imported row count as text; one row came from
            // ExecCommand and one from here, hence the count of "2".
            Assert.Equal("1", SocketClient.CallRemoteService("IMPORT:" + storeId + ":Store_KownPoint", Serializer.ObjectToBytes(tbl)));
            Assert.Equal("2", store.ExecuteScalar("select count(*) from Store_KownPoint"));
            Assert.Equal("电子表格", store.ExecuteQuery("select MC from Store_KownPoint where DM='02'", "k").Tables["k"].Rows[0]["MC"]);
            // 系统数据库中没有这些知识点
            Assert.Equal("0", RemoteUniDac.ExecuteScalar("select count(*) from Store_KownPoint"));
        }

        [Fact]
        public void FilesGoUpAndComeBack()
        {
            // The command uses a backslash path, and the check on disk expects the folders
            // Material/upload.
            Assert.Equal("OK", SocketClient.CallRemoteService(@"MKDIR:Material\upload"));
            Assert.True(Directory.Exists(Path.Combine(server.ServerDir, "Material", "upload")));

            string local = Path.GetTempFileName();
            // The content includes 250 and 0, so a transfer that alters high or zero bytes fails
            // the byte comparison.
            File.WriteAllBytes(local, new byte[] { 1, 2, 3, 250, 0, 7 });
            SocketClient.CallSendFileService(local, @"Material\upload\a.bin");
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(Path.Combine(server.ServerDir, "Material", "upload", "a.bin")));

            string back = Path.GetTempFileName();
            Assert.True(SocketClient.CallDownFileService(@"Material\upload\a.bin", back));
            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(back));
        }

        [Fact]
        public void ADownloadCutShortIsNotReportedAsDone()
        {
            // 声明 10 字节、只发 3 字节就断开的服务器
            TcpListener cut = new TcpListener(IPAddress.Parse(SysEnv.RemoteServerIP), 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint
            // below.
            cut.Start();
            Thread answer = new Thread(delegate ()
            {
                // A connection that closes without sending a line is skipped without counting, so
                // exactly two requests get an answer, one per download call.
                for (int calls = 0; calls < 2;)
                    using (TcpClient c = cut.AcceptTcpClient())
                    {
                        NetworkStream ns = c.GetStream();
                        StreamReader r = new StreamReader(ns);
                        if (r.ReadLine() == null) continue;
                        // The header promises 10 bytes; after the client's reply line only 3 are
                        // sent, and disposing the client closes the connection early.
                        byte[] head = Encoding.ASCII.GetBytes("RECFILE:a.bin:10\r\n");
                        ns.Write(head, 0, head.Length);
                        r.ReadLine();
                        ns.Write(new byte[] { 1, 2, 3 }, 0, 3);
                        calls++;
                    }
            });
            // A background thread does not keep the process alive if it is still blocked in
            // AcceptTcpClient.
            answer.IsBackground = true;
            answer.Start();
            int port = SysEnv.RemoteServerPort;
            // The port must be changed before TestConnect, which connects again using the new
            // value.
            SysEnv.RemoteServerPort = ((IPEndPoint)cut.LocalEndpoint).Port;
            SocketClient.TestConnect();
            try
            {
                string local = Path.GetTempFileName();
                // Both overloads, with and without the BACKUPDB argument, must return false for a
                // transfer that ends at 3 of 10 bytes.
                Assert.False(SocketClient.CallDownFileService("a.bin", local));
                Assert.False(SocketClient.CallDownFileService("BACKUPDB", "a.bin", local));
            }
            finally
            {
                // Restoring the port and reconnecting lets later tests reach the real server.
                SysEnv.RemoteServerPort = port;
                SocketClient.TestConnect();
                cut.Stop();
            }
        }

        [Fact]
        public void AnAddressThatCannotBeUsedIsNotConnectedAlsoBeforeAnyConnection()
        {
            // 程序启动时还没有建过连接，设置文件中的服务器地址又无法解析
            FieldInfo socket = typeof(SocketClient).GetField("clientSocket", BindingFlags.NonPublic | BindingFlags.Static);
            // The private static clientSocket is cleared by reflection, so each TestConnect call
            // starts as if no connection had ever been made.
            string ip = SysEnv.RemoteServerIP;
            try
            {
                socket.SetValue(null, null);
                SysEnv.RemoteServerIP = "";
                Assert.False(SocketClient.TestConnect());
                socket.SetValue(null, null);
                // It is cleared again so this call also starts with no connection; the
                // explicit-address overload must return false.
                Assert.False(SocketClient.TestConnect("::1", SysEnv.RemoteServerPort));
            }
            finally
            {
                SysEnv.RemoteServerIP = ip;
                SocketClient.TestConnect();
            }
        }

        [Fact]
        public void WithoutLicenceTheServerAnswersUnregistered()
        {
            // CHKLIC answers with a RegInfo object; without a licence IsReg is false and RegCode
            // is an empty string.
            RegInfo reg = (RegInfo)SocketClient.CallRemoteLicence("CHKLIC");
            Assert.False(reg.IsReg);
            Assert.Equal("", reg.RegCode);
        }
    }
}
