/*
 * Starts a fresh ExamService.exe under mono in its own temporary directory, points SysEnv at it
 * and waits until SocketClient.TestConnect succeeds; Dispose stops the process and deletes the
 * directory. ServerCollection has xUnit share one ServerFixture across every class marked
 * [Collection("Server")], so those classes talk to the same server and see each other's data.
 * Sql.Params turns name/value pairs into SerialParameter arrays for RemoteUniDac calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Lorririx.API.Common;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 在临时目录中启动真实的考试服务器（mono ExamService.exe，需要 X 显示），
    /// 并像管理端那样经 SysEnv 和 SocketClient.TestConnect 设定服务器地址
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly string ServerDir;
        private readonly Process server;

        public ServerFixture()
        {
            // The GUID in "N" form gives each run its own directory.
            ServerDir = Path.Combine(Path.GetTempPath(), "examserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ServerDir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // These files are copied from the test output directory, so the build must place them
            // there; File.Copy throws if one is missing.
            foreach (string file in new string[] { "ExamService.exe", "LorririxAPI.dll", "Stubs.dll" })
                File.Copy(Path.Combine(bin, file), Path.Combine(ServerDir, file));

            ProcessStartInfo psi = new ProcessStartInfo("mono", "ExamService.exe");
            psi.WorkingDirectory = ServerDir;
            psi.UseShellExecute = false;
            server = Process.Start(psi);

            // The address comes from resolving this machine's host name, so the client reaches the
            // locally started server on port 1002.
            SysEnv.RemoteServerIP = SocketClient.getIP(Dns.GetHostName()).ToString();
            SysEnv.RemoteServerPort = 1002;
            // Polls up to 120 times at 500 ms, about one minute; the HasExited check fails at once
            // on a crashed server instead of waiting it out.
            for (int i = 0; i < 120 && !SocketClient.TestConnect(); i++)
            {
                Assert.False(server.HasExited, "服务器进程已退出");
                Thread.Sleep(500);
            }
            Assert.True(SocketClient.TestConnect(), "连接不上服务器");
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            // Waits at most 10 seconds so the process can release its files before the directory
            // is removed; delete errors are ignored so teardown cannot fail.
            server.WaitForExit(10000);
            try { Directory.Delete(ServerDir, true); } catch { }
        }
    }

    /// <summary>
    /// 测试中的 SQL 按参数传值
    /// </summary>
    public static class Sql
    {
        /// <summary>
        /// 参数：名字与值成对给出，如 Params("@e", examId, "@s", studentId)
        /// </summary>
        public static SerialParameter[] Params(params string[] pairs)
        {
            // Integer division pairs items in order; with an odd count the last name is dropped,
            // e.g. 5 items give 2 parameters.
            SerialParameter[] prams = new SerialParameter[pairs.Length / 2];
            for (int i = 0; i < prams.Length; i++)
                prams[i] = new SerialParameter(pairs[2 * i], pairs[2 * i + 1]);
            return prams;
        }

        /// <summary>
        /// 查询系统数据库中单个的值，参数同 Params
        /// </summary>
        public static string Scalar(string sql, params string[] pairs)
        {
            return RemoteUniDac.ExecuteScalar(sql, Params(pairs));
        }
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
