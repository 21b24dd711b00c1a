using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Xunit;

namespace Lorririx.Tests
{
    /// <summary>
    /// 上级服务器：在测试进程中自己的应用程序域里运行（SysEnv 等静态量与测试进程分开），
    /// 用自己的一份服务器文件（SocketClientResponse 的 StartPath 即其所在目录）和数据目录，
    /// 像 FmExamServiceControler.ThreadListen 那样把 1103 端口的每个连接交给 SocketClientResponse
    /// </summary>
    public class UpperServer : MarshalByRefObject
    {
        /// <summary>
        /// This listener and the SysEnv values below live in the other application domain. Calls
        /// from the test reach them through a proxy.
        /// </summary>
        private TcpListener listener;

        public void Start(string db)
        {
            SysEnv.DataSourse = "SQLite";
            SysEnv.ConnString = db;
            IPAddress ip = SocketClient.getIP(Dns.GetHostName());
            listener = new TcpListener(ip, 1103);
            // ReuseAddress lets port 1103 be bound again while sockets from an earlier run are
            // still closing.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Thread accept = new Thread(delegate ()
            {
                try
                {
                    // Stop makes AcceptTcpClient throw SocketException, which ends this loop
                    // quietly.
                    while (true)
                    {
                        SocketClientResponse p = new SocketClientResponse(listener.AcceptTcpClient());
                        Thread thread = new Thread(new ThreadStart(p.ClientResponse));
                        // These are background threads, so open connections do not keep the
                        // process alive.
                        thread.IsBackground = true;
                        thread.Start();
                    }
                }
                catch (SocketException)
                {
                }
            });
            accept.IsBackground = true;
            accept.Start();
            // 本域中的管理端类都连这台上级服务器
            SysEnv.RemoteServerIP = ip.ToString();
            SysEnv.RemoteServerPort = 1103;
            SocketClient.TestConnect();
        }

        /// <summary>
        /// 在上级服务器上发布一场考试：题库存在系统数据库中（编号不与下级服务器的题库相同），两道题，一个模板
        /// </summary>
        public string Publish(string storeId, string mark)
        {
            // The empty FileName keeps the store's questions in the upper server's system
            // database. The caller's "U" prefix keeps the id apart from the lower server's stores.
            RemoteUniDac.ExecCommand("insert into Store_List(StoreId,StoreName,CreateDate,FileName) values(@id,'统考题库','2030-01-01','')",
                new SerialParameter[] { new SerialParameter("@id", storeId) });
            QuestionStoreBll bll = new QuestionStoreBll();
            for (int i = 1; i <= 2; i++)
            {
                QuestionEntity q = new QuestionEntity();
                q.questionType = "3";
                q.questionDescript = mark + " 第" + i + "题";
                q.answer = "对";
                bll.AddQuestion(storeId, q);
            }
            PaperModeLogic modes = new PaperModeLogic();
            PaperModeEntity mode = new PaperModeEntity();
            mode.ModeId = modes.GenNewModeId();
            mode.ModeName = "统考模板";
            mode.SourseStoreId = storeId;
            mode.TotalScore = 100;
            PaperModeParaEntity para = new PaperModeParaEntity();
            para.QuestionType = "3";
            para.EasyLevel = "";
            para.KownPoint = "";
            // 2 questions at 50 each give the 100 of TotalScore. The download test reads the same
            // pair back as "2|50".
            para.QuestionCount = 2;
            para.Score = 50;
            mode.ParaCollection.Add(para);
            modes.AddMode(mode);
            ExamEntity ee = new ExamEntity();
            ee.ExamID = Func.ShortGuid();
            ee.ExamName = "统考" + mark;
            // These are fixed dates, so the exam is the same whatever the day of the run.
            ee.ExamStartTime = "2030-08-01 08:00:00";
            ee.ExamStopTime = "2030-08-02 08:00:00";
            ee.ExamTimeLength = "30";
            ee.ExamModeID = mode.ModeId;
            ee.ExamQuestionStore = storeId;
            ee.ExamPageType = "0";
            ee.TotalScore = 100;
            ee.TrainMode = "0";
            ExamLogic.DistributeExam(ee, "none", 30, 1);
            return ee.ExamID;
        }

        public void Stop()
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// 从上级服务器下载考试：管理端的 ExamLogic.DownLoadExam 让服务器以 DOWNEXAM 到上级服务器的 1103 端口取考试、模板与题目
    /// </summary>
    [Collection("Server")]
    public class ExamDownloadTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit set up the "Server" collection's fixture before this test
        /// runs.
        /// </summary>
        public ExamDownloadTests(ServerFixture server) { }

        [Fact]
        public void AnExamIsDownloadedFromTheUpperServerOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "upper-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The server files are copied into the new domain's own base directory, so the upper
            // server's StartPath and data stay apart from the test's.
            foreach (string file in new[] { "ExamService.exe", "LorririxAPI.dll", "Stubs.dll", "NetExam.exe", "Lorririx.Tests.dll" })
                File.Copy(Path.Combine(bin, file), Path.Combine(dir, file));
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = dir;
            AppDomain domain = AppDomain.CreateDomain("upper", null, setup);
            // The type is loaded from the copied assembly inside the new domain. The result is a
            // proxy.
            UpperServer upper = (UpperServer)domain.CreateInstanceFromAndUnwrap(Path.Combine(dir, "Lorririx.Tests.dll"), typeof(UpperServer).FullName);
            upper.Start(Path.Combine(Path.Combine(dir, "data"), "MogoExam.db"));
            try
            {
                string store = "U" + Func.ShortGuid(), mark = Func.ShortGuid();
                string exam = upper.Publish(store, mark);
                // Start changed SysEnv only in the other domain. This is the test domain's own
                // value.
                string upperIP = SysEnv.RemoteServerIP;

                // An exam id the upper server does not know is refused.
                Assert.Equal("BAD", ExamLogic.DownLoadExam(upperIP, "no" + exam));
                Assert.Equal("OK", ExamLogic.DownLoadExam(upperIP, exam));

                // The downloaded exam keeps the upper server's store id.
                Assert.Equal("统考" + mark + "|" + store, Sql.Scalar("select ExamName||'|'||StoreId from Exam_List where ExamId=@e", "@e", exam));
                Assert.Equal("2|50", Sql.Scalar("select Amount||'|'||Score from Mode_Param where ModeId=(select ModeId from Exam_List where ExamId=@e)", "@e", exam));
                // Both questions were copied into that store. The mark prefix picks them out from
                // other runs.
                Assert.Equal("2", new QuestionStoreDacRemote(store).ExecuteScalar("select count(*) from Store_Questions where Descript like @m", Sql.Params("@m", mark + "%")));

                // A second download of the same exam is refused and leaves exactly one Exam_List
                // row.
                Assert.Equal("BAD", ExamLogic.DownLoadExam(upperIP, exam));
                Assert.Equal("1", Sql.Scalar("select count(*) from Exam_List where ExamId=@e", "@e", exam));
            }
            finally
            {
                // Stopping the listener ends the accept thread. Cleanup errors are swallowed so
                // they do not replace the test's own outcome.
                upper.Stop();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}
