/*
 * Runs the exam-server side of an examination system. It registers examinees, tracks each
 * student's online state per exam in Stdnt_ExamInfo, and lists a student's open exams with the
 * remaining time adjusted. It grades answer papers, either from an XML summary or from an
 * encrypted paper file read through the shared CryptoFile. Grading sums per-question results by
 * question type into a new Rslt_List row and records wrong-answer history in the exam's
 * question-store database through QuestionStoreDac. The remaining members render a graded paper as
 * RTF and copy exam and result data to or from a remote server. Grading methods set the student
 * offline, and once a paper is processed its file is renamed to
 * Paper_<studentId>(<timestamp>).epp, so later calls that use the original path no longer find it.
 */
namespace Lorririx.NetExam
{
    using System;
    using System.IO;
    using System.Data;
    using System.Diagnostics;
    using System.Xml;
    using System.Text;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using Lorririx.API.Common;
    using Lorririx.NetExam.BLL;

    #region class ExamService
    /// <summary>
    /// Ordinary queries go through the static UniDac helper. Per-store question data goes through a
    /// QuestionStoreDac built for each store id. Most public methods hand back status values, empty
    /// strings or false instead of throwing, and log exceptions through logHelper.
    /// </summary>
    public class ExamService
    {
        /// <summary>
        /// Root folder passed to PaperProductor when AcceptResult has to rebuild a paper because
        /// the paper file cannot be read.
        /// </summary>
        private string WorkPath;
        /// <summary>
        /// Recreated for the loaded paper on every call to SavePaperAnswer and CommitPaper.
        /// </summary>
        private XmlNamespaceManager nm;
        /// <summary>
        /// Receives error messages from the catch blocks of the grading and saving methods.
        /// </summary>
        private Lorririx.API.Common.ExamEvrEventLog logHelper;
        /// <summary>
        /// Reads and writes the encrypted paper files as XmlDocument. It is shared by both
        /// AcceptResult(XmlDocument, string), SavePaperAnswer and CommitPaper.
        /// </summary>
        private Lorririx.API.Common.CryptoFile crypt = new Lorririx.API.Common.CryptoFile();

        public ExamService(string _path)
        {
            // The path is only stored here; nothing touches the file system until a grading call
            // needs it.
            this.WorkPath = _path;
            this.logHelper = new ExamEvrEventLog();
        }

        #region 系统版本相关
        /// <summary>
        /// 检查版本是否更新
        /// </summary>
        /// <returns></returns>
        public bool CheckVersionUpdated(string clientVersion)
        {
            string serverVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string[] version1Arr = clientVersion.Split('.');
            string[] version2Arr = serverVersion.Split('.');

            for (int i = 0; i < version1Arr.Length; i++)
            {
                // v1 holds the server part and v2 the client part, which is the reverse of the
                // array names.
                int v1 = Func.ConvertToInt32(version2Arr[i]);
                int v2 = Func.ConvertToInt32(version1Arr[i]);
                if (v1 > v2)
                    return true;
                if (v1 < v2)
                    return false;
            }
            return false;
        }
        #endregion

        #region 考生信息相关
        #region 注册考生
        /// <summary>
        /// 注册考生
        /// </summary>
        /// <returns></returns>
        public int StudentRegist(string sid, string name, string sex, string groupId,string pwd)
        {
            // The pwd argument is stored in the ExamneeId column. LoginCheck and LoadSutdentInfo
            // later read that column back. The method returns the affected row count reported by
            // ExecCommand.
            string strSql = "insert into Stdnt_BaseInfo(StudentId,Name,Sex,GroupId,ExamneeId) values(@p1,@p2,@p3,@p4,@p5)";
            SerialParameter[] parms =
            {
                new SerialParameter("@p1",sid),
                new SerialParameter("@p2",name),
                new SerialParameter("@p3",sex),
                new SerialParameter("@p4",groupId),
                new SerialParameter("@p5",pwd)
            };
            return UniDac.ExecCommand(strSql, parms);
        }
        #endregion

        #region 设置不公开的考生密码
        /// <summary>
        /// 设置不公开的考生密码
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public int SetStudentPwd(string sid, string pwd)
        {
            // A value containing a single quote or a percent sign is refused with -1 before any
            // database call. That keeps a refusal distinct from 0, which means no row with that
            // StudentId was updated.
            if (pwd.Contains("'") || pwd.Contains("%"))
            {
                return -1;
            }
            else
            {
                string strSql = "update Stdnt_BaseInfo set ExamneeId = @pwd where StudentId = @sid";
                SerialParameter[] parms =
                {
                    new SerialParameter("@pwd",pwd),
                    new SerialParameter("@sid",sid)
                };
                return UniDac.ExecCommand(strSql, parms);
            }
        }
        #endregion

        /// <summary>
        /// 验证考生令牌
        /// </summary>
        /// <param name="StudentId"></param>
        /// <returns></returns>
        public Object LoginCheck(string StudentId)
        {
            // Returns the stored ExamneeId for the student, so the caller can compare it with what
            // the client supplied. The id is embedded in a quoted literal after SqlText doubles
            // its quotes.
            string strSql = "select ExamneeId from Stdnt_BaseInfo where StudentId ='" + SqlText(StudentId) + "'";
            return UniDac.ExecuteScalar(strSql);
        }

        /// <summary>
        /// 加载考生信息
        /// </summary>
        /// <param name="studentId"></param>
        /// <returns></returns>
        public DataSet LoadSutdentInfo(string studentId)
        {
            // The result table is named Stdnt_ExamInfo even though the rows come from
            // Stdnt_BaseInfo.
            string strSql = "select StudentId,ExamneeId,Name,Sex,Photo from Stdnt_BaseInfo where StudentId = '" + SqlText(studentId) + "'";
            DataSet ret = UniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo");
            return ret;
        }
        #endregion

        #region 监控相关
        #region 考生上线状态
        /// <summary>
        /// 已上线的考生
        /// </summary>
        /// <returns></returns>
        public DataTable getOnlineStudents()
        {
            // Lists distinct student ids whose state is '1' in any exam, with no exam filter.
            string strSql = "select distinct StudentId from Stdnt_ExamInfo where OnlineState = '1'";
            return UniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo").Tables[0];
        }

        public DataTable getOnlineStudents(string examId, string[] studentIds)
        {
            // Func.AddFormat turns the id array into the IN list. The ComputeName column returned
            // here is the client address that UpdateStudentLineState stored at login.
            string strSql = string.Format("select StudentId, ComputeName from Stdnt_ExamInfo where ExamId = '{0}' and  OnlineState = '1' and StudentId in ({1})", SqlText(examId), Func.AddFormat(studentIds));
            return UniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo").Tables[0];
        }

        public string getStudentOnlineState(string examId, string studentId)
        {
            // Returns the machine name recorded at login while the student is online for this
            // exam, or "" when no online row matches. A non-empty result therefore both means
            // online and identifies the machine.
            string strSql = string.Format("select ComputeName from Stdnt_ExamInfo where ExamId = '{0}' and StudentId ='{1}' and  OnlineState = '1' ", SqlText(examId), SqlText(studentId));
            object o = UniDac.ExecuteScalar(strSql);
            return o != null ?o.ToString().Trim() : "";
        }

        /// <summary>
        /// 更新考生上线状态
        /// </summary>
        /// <param name="studentId"></param>
        /// <param name="examId"></param>
        /// <param name="StateCode"></param>
        /// <returns></returns>
        public void UpdateStudentLineState(string studentId, string examId, string clientIP, string StateCode)
        {
            string strSql;
            SerialParameter[] parms;
            // State codes used in this class are: '1' online, '9' left the exam, '3' closed by
            // CloseExam, and '4' set by setOffLineState. Any other code takes the default branch.
            switch (StateCode)
            {
                case "1": //上线
                    // Login stores the client IP and a LoginTime in yyyy-MM-dd HH:mm:ss form,
                    // which is the format UpdateTimeLost's SQLite strftime parses. It also spends
                    // one attempt. For example, RetryTimes 1 becomes 0, after which LoadExamInfo
                    // no longer lists the exam for this student.
                    strSql = "update Stdnt_ExamInfo set ComputeName = @ip, LoginTime=@time,OnlineState='1',RetryTimes=RetryTimes-1 where StudentId=@sid and ExamId = @eid";
                    parms = new SerialParameter[] {
                        new SerialParameter("@ip",clientIP),
                        new SerialParameter("@time",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                        new SerialParameter("@sid",studentId),
                        new SerialParameter("@eid",examId)
                    };
                    break;
                case "9": //离线
                    // Leaving clears the machine name. LeaveTime is written with
                    // DateTime.Now.ToString(), which uses the current culture's default format
                    // rather than the fixed format used for LoginTime.
                    strSql = "update Stdnt_ExamInfo set ComputeName = '',LeaveTime=@time,OnlineState='9' where StudentId=@sid and ExamId = @eid";
                    parms = new SerialParameter[] {
                        new SerialParameter("@time",System.DateTime.Now.ToString()),
                        new SerialParameter("@sid",studentId),
                        new SerialParameter("@eid",examId)
                    };
                    break;
                default :
                    // Any other code is written into OnlineState as given, for example "3" or "4",
                    // and the IP and times are left untouched.
                    strSql = "update Stdnt_ExamInfo set OnlineState=@state where StudentId=@sid and ExamId = @eid";
                    parms = new SerialParameter[] {
                        new SerialParameter("@state",StateCode),
                        new SerialParameter("@sid",studentId),
                        new SerialParameter("@eid",examId)
                    };
                    break;
            }
            // The affected row count is discarded, so a student/exam pair with no row passes
            // unnoticed.
            UniDac.ExecCommand(strSql, parms);
        }

        public void setOffLineState(string studentId)
        {
            // Moves only this student's rows that are currently '1' to '4', across all exams.
            // LoadExamInfo still subtracts used time for '4', so time already spent is kept.
            string strSql = "update Stdnt_ExamInfo set OnlineState='4' where StudentId=@sid and OnlineState = '1'";
            SerialParameter[] parms =
            {
                new SerialParameter("@sid",studentId)
            };
            UniDac.ExecCommand(strSql, parms);
        }
        #endregion


        public int CloseExam(string ExamID, string[] StudentIds)
        {
             // State '3' makes IsCanceled return true and removes the exam from LoadExamInfo's
             // open list for the listed students. The method returns the number of rows changed.
             string strSql = "update Stdnt_ExamInfo set OnlineState='3',ComputeName='' where StudentId in (" + Func.AddFormat(StudentIds) + ") and ExamId=@eid";
             SerialParameter[] parms =
             {
                 new SerialParameter("@eid",ExamID)
             };
             return UniDac.ExecCommand(strSql, parms);
        }
        #endregion

        /// <summary>
        /// 更新最近应考累计时间
        /// </summary>
        /// <param name="studentId"></param>
        /// <param name="examId"></param>
        public void UpdateTimeLost(string studentId, string examId)
        {
            // Any failure here is swallowed without logging, so a stale UsedTime leaves the
            // remaining time larger.
            try
            {
                string strSql = "";
                // SysEnv.DataSourse selects the SQL dialect for computing elapsed minutes.
                if (SysEnv.DataSourse == "SQLite")
                {
                    // Computes whole minutes since LoginTime using integer division. For example,
                    // LoginTime 09:00:00 with the current time 09:47:30 gives 2850/60 = 47. The
                    // statement also sets the state back to '1', so a '4' row becomes online
                    // again.
                    strSql = "update Stdnt_ExamInfo set OnlineState='1', UsedTime = (strftime('%s','now','localtime') - strftime('%s',LoginTime))/60 WHERE StudentId=@sid and ExamId = @eid";  
                }
                else
                {
                    // Other sources use datediff with the 'n' (minute) interval, and the current
                    // time is pasted in as a literal in the current culture's format.
                    strSql = "update Stdnt_ExamInfo set OnlineState='1', UsedTime = datediff('n',LoginTime,'" + DateTime.Now.ToString() + "') WHERE StudentId=@sid and ExamId = @eid";  
                }
                SerialParameter[] parms =
                {
                    new SerialParameter("@sid",studentId),
                    new SerialParameter("@eid",examId)
                };
                UniDac.ExecCommand(strSql, parms);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 加载考试信息
        /// </summary>
        /// <param name="studentId"></param>
        /// <returns></returns>
        public DataSet LoadExamInfo(string studentId)
        {
            CryptoFile crypt = new CryptoFile();
            // Escaped once here because all five queries below embed the same value.
            studentId = SqlText(studentId);
            int UsedTime;
            string nowDate = DateTime.Now.ToString("yyyy-MM-dd");
            // The queries pair by position with tableListName. The student row comes first. Next
            // are the exams whose date window covers now, with RetryTimes > 0 and not closed
            // ('3'). Then come the exams that already have results (table "Exam_History"), the
            // stores of the open exams, and the system parameters.
            string[] sqlItems = {
			    "select StudentId,ExamneeId,Name,Sex,Photo from Stdnt_BaseInfo where StudentId = '" + studentId + "'", 			                
		        string.Format(@"select a.examId,a.ExamName,a.StartDate,a.EndDate,a.TimeSpan,a.StoreId,a.ModeId,a.TotalScore,a.PassScore,a.TrainMode,a.Option,a.Notice, 
                c.UsedTime,c.OnlineState,c.RetryTimes from  Exam_List as a inner join Stdnt_ExamInfo as c on a.ExamId = c.ExamId 
                where a.StartDate <= datetime('now','localtime') and a.EndDate >= datetime('now','localtime') and c.StudentId = '{0}' and c.RetryTimes > 0 and c.OnlineState <> '3'
                order by a.StoreId,a.StartDate",studentId),
                string.Format("select ExamId,ExamName,StoreId,Option from Exam_List where ExamId in (select distinct ExamId from Rslt_List where StudentId = '{0}')",studentId),
		        "select StoreId,StoreName from Store_List where StoreId in (select a.storeId  from Exam_List as a inner join Stdnt_ExamInfo as b on a.ExamId = b.ExamId where a.StartDate <= datetime('now','localtime') and a.EndDate >= datetime('now','localtime') and b.StudentId = '" + studentId + "' and b.RetryTimes > 0 and b.OnlineState <> '3')",
                "select ParaName,ParaValue from Sys_Param"
		    };
            string[] tableListName =
            {
                "Stdnt_ExamInfo",
                "Exam_List",
                "Exam_History",
                "Store_List",
                "Sys_Param"
            };
            DataSet ret = UniDac.ExecuteQuery(sqlItems, tableListName);
            //校正考试时间

            foreach (DataRow r in ret.Tables["Exam_List"].Rows)
            {
                // Remaining time is TimeSpan minus UsedTime, but only for rows in state '1' or
                // '4'. For example, TimeSpan 90 with UsedTime 35 gives 55. Rows in any other
                // state, such as '9', keep the full TimeSpan.
                if (r["OnlineState"].ToString().Trim() == "1" || r["OnlineState"].ToString().Trim() == "4")
                    UsedTime = r["UsedTime"].ToString().Trim() == null ? 0 : Func.ConvertToInt32(r["UsedTime"].ToString().Trim());
                else
                    UsedTime = 0;

                r["TimeSpan"] = Func.ConvertToInt32(r["TimeSpan"].ToString().Trim()) - UsedTime;
     
            }
            // Accepting changes makes the adjusted TimeSpan values the rows' original values, so
            // the returned DataSet reports no pending edits.
            ret.AcceptChanges();
            return ret;
        }

        /// <summary>
        /// 获取模式信息
        /// </summary>
        /// <param name="examId"></param>
        /// <returns></returns>
        public DataSet getModeInfo(string examId)
        {
            // Gives, for each question type in the exam's mode, the summed question count and
            // score across all Mode_Param rows of that type.
            string strSql = string.Format("select a.QuesType,sum(a.Amount) as Amount,sum(a.Score) as Score from Mode_Param a inner join Exam_List as b on a.ModeId = b.ModeId where b.ExamId = '{0}' group by a.QuesType", SqlText(examId));
            return UniDac.ExecuteQuery(strSql, "Mode_Param");
        }

        /// <summary>
        /// 取得考生成绩
        /// </summary>
        /// <returns></returns>
        public DataSet getStudentResult(string studentId)
        {
            studentId = SqlText(studentId);
            // Each result row also carries the exam name from the join. Rows are ordered by exam
            // and then by JudgeDate.
            string[] sqlItems = {				   
			    string.Format("select a.JudgeDate,a.TotalScore,a.Single,a.Multi,a.Judge,a.Calking,a.Apply,a.ExamId,b.ExamName from Rslt_List as a inner join Exam_List as b on a.ExamId = b.ExamId where a.StudentId = '{0}' order by a.ExamId,a.JudgeDate",studentId)			                
		    };
            string[] tableListName =
            {
                "Rslt_List"
            };
            return UniDac.ExecuteQuery(sqlItems, tableListName);
        }

        #region 获取错题记录   
        /// <summary>
        ///  获取错题记录
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        public DataSet getStudentErrLog(string[] parms)
        {
            // The layout is: [1] student id, [2] exam id, optional [3] log type (default "1"),
            // optional [4] page number (default "0"). Index 0 is not read. Pages hold 20 rows, so
            // page 2 gives iStart 40 and "limit 40,20" returns rows 40–59.
            string studentId = parms[1];
            string examId =  parms[2];
            string logType = parms.Length > 3 ? parms[3] : "1";
            string startPos = parms.Length > 4 ? parms[4] : "0";
            int iStart = Func.ConvertToInt32(startPos) * 20;
            string[] sqlItems;
            // Type "1" lists questions whose history Score is below 0, meaning recent wrong
            // answers. Any other type lists questions ever answered wrong (ErrTimes > 0). The
            // count query returns a page count by integer division: 45 rows gives 45/20+1 = 3, and
            // 40 rows also gives 3.
            if (logType == "1")
            {
                sqlItems = new string[] {
                        string.Format("select count(*)/20+1 as Recs from Rslt_Questions as a inner join Store_Questions as b on a.QuesId = b.QuesId  where a.ExamId = '{0}' and a.StudentId = '{1}' and a.Score < 0 ",SqlText(examId),SqlText(studentId)),
                        string.Format("select distinct b.Descript,b.Option1,b.Option2,b.Option3,b.Option4,b.Option5,b.Option6,b.QuesKey,b.QuesType,b.Analytic,a.Answer from Rslt_Questions as a inner join Store_Questions as b on a.QuesId = b.QuesId  where a.ExamId = '{0}' and a.StudentId = '{1}' and a.Score < 0 order by b.QuesType,b.QuesId limit {2},20", SqlText(examId),SqlText(studentId),iStart)
                };
            }
            else { 
                sqlItems = new string[] {
                        string.Format("select count(*)/20+1 as Recs from Rslt_Questions as a inner join Store_Questions as b on a.QuesId = b.QuesId  where a.ExamId = '{0}' and a.StudentId = '{1}' and a.ErrTimes>0",SqlText(examId),SqlText(studentId)),
                        string.Format("select distinct b.Descript,b.Option1,b.Option2,b.Option3,b.Option4,b.Option5,b.Option6,b.QuesKey,b.QuesType,b.Analytic,a.Answer from Rslt_Questions as a inner join Store_Questions as b on a.QuesId = b.QuesId  where a.ExamId = '{0}' and a.StudentId = '{1}' and a.ErrTimes>0 order by b.QuesType,b.QuesId limit {2},20", SqlText(examId),SqlText(studentId),iStart)
                };
            }
            // Rslt_Questions and Store_Questions live in the store database that
            // WriteResultHistory writes to. That is why the queries run on a QuestionStoreDac for
            // the exam's store rather than on UniDac.
            string storeId = getStoreIdByExamId(examId);
            QuestionStoreDac dac = new QuestionStoreDac(storeId);
            // "RecCount" receives the page-count query and "Rslt_Questions" receives the page of
            // questions.
            string[] tableListName =
            {"RecCount","Rslt_Questions"};
            return dac.ExecuteQuery(sqlItems, tableListName);
        }

        #endregion
        #region 考试过程接口相关
        #region 获取考试过程相关信息

        /// <summary>
        /// 获取考生分组信息
        /// </summary>
        /// <returns></returns>
        public DataSet getGroupInfo()
        {
            string strSql = "select GroupId,GroupName from Stdnt_Group";
            return UniDac.ExecuteQuery(strSql,"Stdnt_Group");
        }

        /// <summary>
        /// 获取开放注册状态
        /// </summary>
        /// <returns></returns>
        public string getRegistOpenFlag()
        {
            // A missing parameter, an empty value or a query failure all yield "0".
            string strSql = "select ParaValue from Sys_Param where ParaName = 'RegistOpenFlag'";
            try
            {
                object o = UniDac.ExecuteScalar(strSql);
                if (o == null || o.ToString() == "")
                    return "0";
                return o.ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// 更新考生照片
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="StudentID"></param>
        public void UpdatePhoto(string FileName, string StudentID)
        {
            // Reads the image file into an array sized to its length and stores the bytes as a
            // parameter in the Photo column.
            FileStream fs = File.OpenRead(FileName);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);
            fs.Close();

            SerialParameter[] parms =
            {
                new SerialParameter("@pic",data),
                new SerialParameter("@sid",StudentID)
            };

            string strSql = "update Stdnt_BaseInfo set Photo=@pic where StudentId=@sid";
            UniDac.ExecCommand(strSql, parms);
        }

        /// <summary>
        /// 获取最近的一次应考日期
        /// </summary>
        /// <param name="RequstInfo">[examId]/[studentId]</param>
        /// <returns></returns>
        public string getRecentDate(string RequstInfo)
        {
            // Expects the exam id and the student id separated by a backslash. Any other number of
            // parts returns "".
            string[] parms = RequstInfo.Split('\\');
            if (parms.Length == 2)
            {
                // SaveResult stores JudgeDate as "yyyy-MM-dd HH-mm-ss" text, so the string maximum
                // is also the latest submission time.
                string strSql = string.Format("select max(JudgeDate) from Rslt_List where ExamId = '{0}' and StudentId = '{1}'", SqlText(parms[0]), SqlText(parms[1]));
                object o = UniDac.ExecuteScalar(strSql);
                if(o != null)
                    return o.ToString();
                else
                    return "";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 学生能否上线检查
        /// </summary>
        /// <param name="studentId"></param>
        /// <param name="examId"></param>
        /// <returns></returns>
        public bool IsCanceled(string studentId, string examId)
        {
            // Returns true only for state '3', which CloseExam sets. A missing row or any other
            // state returns false.
            string strSql = string.Format("select onlineState from Stdnt_ExamInfo where studentId = '{0}' and ExamId = '{1}'", SqlText(studentId), SqlText(examId));
            object o = UniDac.ExecuteScalar(strSql);
            if (o != null && o.ToString().Trim() == "3")
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region 结束考试接口
        /// <summary>
        /// 统一接收考生试卷的处理
        /// </summary>
        /// <param name="xdocSummary"></param>
        /// <param name="strPaperFile"></param>
        public void AcceptResult(XmlDocument xdocSummary, string strPaperFile)
        {
            // One running total per score column of Rslt_List. score collects type 6 and is passed
            // to SaveResult as the Apply value.
            decimal scoreSingle = 0;
            decimal scoreMany = 0;
            decimal scoreJudge = 0;
            decimal scoreCalking = 0;
            decimal scoreOprate = 0;
            decimal score = 0;
            decimal totalScore = 0;
            decimal result = 0;
            XmlDocument xdoc = null;
            List<string> sqlCollection = new List<string>();
            try
            {
                // The summary root carries ExamId, ExamneeId (used as the student id) and StoreId.
                // Each Subject carries QuesId, Answer, Result, Score and QuesType.
                XmlNodeList nSubjects = xdocSummary.SelectNodes("//Subject");
                string examId = xdocSummary.DocumentElement.Attributes["ExamId"].Value;
                string studentId = xdocSummary.DocumentElement.Attributes["ExamneeId"].Value;
                string storeId = xdocSummary.DocumentElement.Attributes["StoreId"].Value;
                // If the encrypted paper cannot be read, a paper is rebuilt from the summary, so
                // the loop below always has a document to update.
                xdoc = crypt.Read(strPaperFile);
                if (xdoc == null)
                {
                    xdoc = PaperProductor.GreatePaperBySummary(WorkPath, xdocSummary);
                }
                // The student is marked as having left before grading starts, so the state changes
                // even if a later step throws.
                UpdateStudentLineState(studentId, examId,"", "9");
                foreach (XmlNode nSubject in nSubjects)
                {
                    string quesId = nSubject.Attributes["QuesId"].Value;
                    string answer = nSubject.Attributes["Answer"].Value;
                    result = Func.ConvertToDecimal(nSubject.Attributes["Result"].Value);
                    totalScore = Func.ConvertToDecimal(nSubject.Attributes["Score"].Value);
                    string quesType = nSubject.Attributes["QuesType"].Value.Trim();
                    // Types 5 and 7 both add to the Oprate total here. Any type outside 1–7 adds
                    // to no total but still gets a history statement.
                    switch (quesType)
                    {
                        case "1":
                            scoreSingle += result;
                            break;
                        case "2":
                            scoreMany += result;
                            break;
                        case "3":
                            scoreJudge += result;
                            break;
                        case "4":
                            scoreCalking += result;
                            break;
                        case "5":
                        case "7":
                            scoreOprate += result;
                            break;
                        case "6":
                            score += result;
                            break;
                    }

                    // The history statements are collected and executed as one batch on the store
                    // database after the result row is saved.
                    sqlCollection.Add(genSaveResultHistorySql(examId,studentId, quesId, answer, totalScore, result));

                    // 更新缓存试卷
                    XmlNode ns = xdoc.SelectSingleNode("//Subject[@QuesId=" + quesId + "]");
                    // QuesId goes into the XPath without quotes, so the attribute is compared as a
                    // number. Questions missing from the paper leave it unchanged.
                    if (ns != null)
                    {
                        ns.Attributes["Score"].Value = totalScore.ToString();
                        ns.Attributes["Answer"].Value = answer;
                        ns.Attributes["Result"].Value = result.ToString();
                    }
                }

                // The timestamp uses hyphens in the time part so it can appear in a file name. The
                // same string becomes JudgeDate, which links the Rslt_List row to the renamed
                // paper file.
                string strDate = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
                // SaveResult's success flag is not checked. The order that follows is: result row,
                // history batch, encrypted paper write, and finally the rename.
                SaveResult(studentId, examId, strDate, scoreSingle, scoreMany, scoreJudge, scoreCalking, scoreOprate, score);
                QuestionStoreDac dac = new QuestionStoreDac(storeId);
                dac.ExecCommand(sqlCollection.ToArray());
                crypt.Write(ref xdoc, strPaperFile);
                // The paper is renamed within its folder to Paper_<studentId>(<date>).epp.
                // File.Move throws if that name already exists, which happens only for the same
                // student within the same second; the catch below then logs the error.
                File.Move(strPaperFile, Path.GetDirectoryName(strPaperFile) + "\\Paper_" + studentId + "(" + strDate + ").epp");
            }
            catch (Exception e)
            {
                string strError = string.Format("统一答卷处理逻辑错误,异常消息为:{0}", e.Message);
                logHelper.WriteLog(strError, EventLogEntryType.Error);
                return;
            }
        }

        /// <summary>
        /// 提交答案
        /// </summary>
        /// <param name="strPaperFile"></param>
        /// <param name="strAnswerXml"></param>
        /// <returns></returns>
        public bool SavePaperAnswer(string strPaperFile,string strAnswerXml, string timestamp)
        {
            // An empty answer string returns false without opening the paper file.
            if (strAnswerXml == string.Empty) return false;
            
            try
            {
                if (File.Exists(strPaperFile))
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc = crypt.Read(strPaperFile);
                    nm = new XmlNamespaceManager(xdoc.NameTable);
                    nm.AddNamespace("mxh", "");

                    XmlDocument xdocAnswer = new XmlDocument();
                    xdocAnswer.LoadXml(strAnswerXml);
                    // Writes the raw answer XML to a sibling path in which every "epp" in the path
                    // becomes "tmp". For example, Paper_7.epp becomes Paper_7.tmp.
                    xdocAnswer.Save(strPaperFile.Replace("epp","tmp"));

                    // The student id comes from the stored paper's root, not from the submitted
                    // answers.
                    string studentId = xdoc.DocumentElement.Attributes["ExamneeId"].Value;
                    XmlNodeList nSubjects = xdocAnswer.SelectNodes("//Subject");
                    // Copies only Answer and Result into matching questions. Score is left as
                    // stored, and questions absent from the paper are skipped.
                    foreach (XmlNode nSubject in nSubjects)
                    {
                        string quesId = nSubject.Attributes["QuesId"].Value;
                        XmlNode ns = xdoc.SelectSingleNode("//Subject[@QuesId=" + quesId + "]");
                        if (ns != null)
                        {
                            ns.Attributes["Answer"].Value = nSubject.Attributes["Answer"].Value;
                            ns.Attributes["Result"].Value = nSubject.Attributes["Result"].Value;
                        }
                    }
                    crypt.Write(ref xdoc, strPaperFile);
                    // A non-empty timestamp renames the paper to its final name, after which calls
                    // with the old path find no file and return false. An empty timestamp leaves
                    // the paper in place for further saves.
                    if (timestamp != "") File.Move(strPaperFile, Path.GetDirectoryName(strPaperFile) + "\\Paper_" + studentId + "(" + timestamp + ").epp");
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                string strError = string.Format("保存试卷错误,异常消息为:{0}", e.Message);
                logHelper.WriteLog(strError, EventLogEntryType.Error);
                return false;
            }
        }

        #region 设置考生答案
        /// <summary>
        /// Writes val into the node's first attribute, whatever that attribute is named. An
        /// "Answer" attribute is created only when the node has no attributes at all.
        /// </summary>
        private void setAttribValue(ref XmlDocument xdoc, XmlNode node, string val)
        {
            if (node.Attributes.Count > 0)
            {
                node.Attributes[0].Value = val;
            }
            else
            {
                XmlAttribute xmlAttrib = xdoc.CreateAttribute("Answer");
                xmlAttrib.Value = val;
                node.Attributes.Append(xmlAttrib);
            }
        }
        #endregion

        /// <summary>
        /// 提交试卷,结算成绩
        /// </summary>
        /// <param name="examId"></param>
        /// <param name="studentId"></param>
        /// <param name="strPaperFile"></param>
        /// <returns></returns>
        public bool CommitPaper(string examId, string studentId, string strPaperFile)
        {
            // There is no try block here, so read, XPath or rename failures reach the caller. Only
            // WriteResultHistory and SaveResult log their own errors.
            XmlDocument xdoc = new XmlDocument();
            xdoc = crypt.Read(strPaperFile);
            nm = new XmlNamespaceManager(xdoc.NameTable);
            nm.AddNamespace("mxh", "");            
            decimal scoreSingle = 0;
            decimal scoreMany = 0;
            decimal scoreJudge = 0;
            decimal scoreCalking = 0;
            decimal scoreOprate = 0;
            decimal score = 0;
            decimal totalScore = 0;
            decimal result = 0;    
            XmlNodeList nSubjects = xdoc.SelectNodes("//Subject");
            string storeId = xdoc.DocumentElement.Attributes["StoreId"].Value;

            foreach (XmlNode nSubject in nSubjects)
            {
                result = Func.ConvertToDecimal(nSubject.Attributes["Result"].Value);
                totalScore = Func.ConvertToDecimal(nSubject.Attributes["Score"].Value);
                // Each question's history is written at once with separate database calls, unlike
                // the batched statements in AcceptResult(XmlDocument, string).
                WriteResultHistory(storeId, examId, studentId, nSubject.Attributes["QuesId"].Value, nSubject.Attributes["Answer"].Value, totalScore, result);
                // Switches on QuesType without trimming it. Types other than 1–6, including 7, add
                // to no total here.
                switch (nSubject.Attributes["QuesType"].Value)
                {
                    case "1":
                        scoreSingle += result;
                        break;
                    case "2":
                        scoreMany += result;
                        break;
                    case "3":
                        scoreJudge += result;
                        break;
                    case "4":
                        scoreCalking += result;
                        break;
                    case "5":
                        scoreOprate += result;
                        break;
                    case "6":
                        score += result;
                        break;
                }
            }
            string strDate = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            // The paper is renamed before the result row is inserted. SaveResult's outcome is
            // ignored, and the online state is not changed.
            File.Move(strPaperFile, Path.GetDirectoryName(strPaperFile) + "\\Paper_" + studentId + "(" + strDate + ").epp");
            SaveResult(studentId, examId, strDate, scoreSingle, scoreMany, scoreJudge, scoreCalking, scoreOprate, score);
            return true;
        }

        /// <summary>
        /// 接受结果信息,保存考试成绩并做相应检查
        /// </summary>
        /// <param name="strPaperSummary"></param>
        /// <returns></returns>
        public string AcceptResult(string strPaperSummary)
        {
            // Grades from the summary string alone, with no paper file involved. On success it
            // returns the JudgeDate timestamp stored in Rslt_List, in the same form used for paper
            // file names.
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(strPaperSummary);
                decimal scoreSingle = 0;
                decimal scoreMany = 0;
                decimal scoreJudge = 0;
                decimal scoreCalking = 0;
                decimal scoreOprate = 0;
                decimal score = 0;
                decimal totalScore = 0;
                decimal result = 0;
                XmlNodeList nSubjects = xdoc.SelectNodes("//Subject");
                string examId = xdoc.DocumentElement.Attributes["ExamId"].Value;
                string studentId = xdoc.DocumentElement.Attributes["ExamneeId"].Value;
                string storeId = xdoc.DocumentElement.Attributes["StoreId"].Value;
                foreach (XmlNode nSubject in nSubjects)
                {
                    result = Func.ConvertToDecimal(nSubject.Attributes["Result"].Value);
                    totalScore = Func.ConvertToDecimal(nSubject.Attributes["Score"].Value);
                    WriteResultHistory(storeId, examId, studentId, nSubject.Attributes["QuesId"].Value,nSubject.Attributes["Answer"].Value, totalScore, result);
                    string quesType = nSubject.Attributes["QuesType"].Value.Trim();
                    switch (quesType)
                    {
                        case "1":
                            scoreSingle += result;
                            break;
                        case "2":
                            scoreMany += result;
                            break;
                        case "3":
                            scoreJudge += result;
                            break;
                        case "4":
                            scoreCalking += result;
                            break;
                        case "5":
                            scoreOprate += result;
                            break;
                        case "6":
                            score += result;
                            break;
                    }
                }
                
                string strDate = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
                // The student is set to '9' only when the result row was inserted. Otherwise "" is
                // returned and the online state is left as it was.
                if (SaveResult(studentId, examId, strDate, scoreSingle, scoreMany, scoreJudge, scoreCalking, scoreOprate, score))
                {
                    UpdateStudentLineState(studentId, examId,"", "9");
                    return strDate;
                }
                return "";
            }
            catch (Exception e)
            {
                string strError = string.Format("答卷处理错误,异常消息为:{0}", e.Message);
                logHelper.WriteLog(strError, EventLogEntryType.Error);
                return "";
            }
        }

        /// <summary>
        /// 写入成绩
        /// </summary>
        /// <param name="studentId"></param>
        /// <param name="examId"></param>
        /// <param name="scoreSingle"></param>
        /// <param name="scoreMany"></param>
        /// <param name="scoreJudge"></param>
        /// <param name="scoreCalking"></param>
        /// <param name="scoreOprate"></param>
        /// <param name="scoreApply"></param>
        private bool SaveResult(string studentId, string examId, string timestamp,
                                            decimal scoreSingle, decimal scoreMany, decimal scoreJudge,
                                            decimal scoreCalking, decimal scoreOprate, decimal scoreApply)
        {
            try
            {
                string strSql = "";
                // The total is the sum of all six columns. For example, 20 + 15 + 10 + 10 + 30 + 5
                // gives 90.
                decimal totalScore = scoreSingle + scoreMany + scoreCalking + scoreJudge + scoreOprate + scoreApply;
                // Every score is sent as text with two decimals ("f2"), so 7.5 is sent as "7.50".
                SerialParameter[] parms =
                {
                    new SerialParameter("@p1",studentId),
                    new SerialParameter("@p2",examId),
                    new SerialParameter("@date",timestamp),
                    new SerialParameter("@p3",scoreSingle.ToString("f2")),
                    new SerialParameter("@p4",scoreMany.ToString("f2")),
                    new SerialParameter("@p5",scoreCalking.ToString("f2")),
                    new SerialParameter("@p6",scoreJudge.ToString("f2")),
                    new SerialParameter("@p7",scoreOprate.ToString("f2")),
                    new SerialParameter("@p8",scoreApply.ToString("f2")),
                    new SerialParameter("@p9",totalScore.ToString("f2"))
                             
                };
                // Name and ExamName are filled by subqueries and become NULL when no matching row
                // exists. Every call inserts a new row, so repeated submissions leave several rows
                // distinguished by JudgeDate.
                strSql = "insert into Rslt_List(StudentId,Name,ExamId,ExamName,JudgeDate,Single,Multi,Calking,Judge,Oprate,Apply,TotalScore)  values(@p1,(select Name from Stdnt_BaseInfo where StudentId = @p1),@p2,((select ExamName from Exam_List where ExamId = @p2)),@date,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
                // Returns true when at least one row was inserted. Exceptions are logged and give
                // false.
                return UniDac.ExecCommand(strSql,parms) > 0;
            }
            catch (Exception e)
            {
                string strError = string.Format("保存成绩出错,异常消息为:{0}", e.Message);
                logHelper.WriteLog(strError, EventLogEntryType.Error);
                return false;
            }
        }

        #endregion
        #endregion

        #region 考生成绩考核

        #region 生成学生成绩分析报告

        /// <summary>
        /// 生成学生成绩分析报告
        /// </summary>
        /// <param name="studentId">学生ID</param>
        /// <param name="strDate">成绩日期</param>
        /// <param name="xmlPaper">学生答卷</param>
        /// <returns></returns>
        public string getPaperRTF(string studentId,string strDate, XmlDocument xmlPaper)
        {
            // The report is built in an off-screen RichTextBox and its Rtf text is returned. A
            // centered 18-point header is followed by a 12-point left-aligned body.
            RichTextBox rtf = new RichTextBox();
            rtf.SelectionFont = new Font("楷体", 18);
            rtf.SelectionAlignment = HorizontalAlignment.Center;
            rtf.AppendText("考号:" + studentId + ",考试时间：" + strDate + "\n" + "\n");
            rtf.SelectionFont = new Font("宋体", 12);
            rtf.SelectionAlignment = HorizontalAlignment.Left;

            int quesTypeNumber = 0;
            decimal quesScore = 0;
            decimal quesResult = 0;
            string errInfo = "";
            XmlNode nodeQuesItems = null;
            // Question types 1 to 6 are rendered in that order, and type 7 never appears. Sections
            // are numbered by a running count, so with only types 1, 3 and 5 present they become
            // sections 1, 2 and 3.
            for (int i = 1; i < 7; i++)
            {
                XmlNodeList nodes = xmlPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (nodes.Count > 0)
                {
                    quesTypeNumber++;
                    rtf.SelectionColor = Color.Black;
                    rtf.AppendText("\n" + "\n" + Func.numberToUpper(quesTypeNumber) + "、" + Func.GetQuestionTypeName(i.ToString()) + " （共 " + nodes.Count + " 题 ）");
                    foreach (XmlNode node in nodes)
                    {
                        rtf.SelectionColor = Color.Black;
                        rtf.AppendText("\n\n" + node.Attributes["OrderNo"].Value.Trim() + "、 ");
                        // Descript is inserted through SelectedRtf, so it must hold RTF markup
                        // rather than plain text.
                        rtf.SelectedRtf = node.SelectSingleNode("Descript").InnerText;
                        // Selects from the last character onward, so the score mark assigned to
                        // SelectedText below replaces that final character instead of following
                        // it.
                        rtf.SelectionStart = rtf.TextLength - 1;
                        rtf.SelectionLength = 2;
                        quesScore = Func.ConvertToDecimal(node.Attributes["Score"].Value);
                        quesResult = Func.ConvertToDecimal(node.Attributes["Result"].Value); ;
                        // Anything below full marks counts as wrong. For example, Score 4 with
                        // Result 2 shows the key, the student's answer and the analysis, later
                        // colored red. A full-score question shows only the key.
                        if (quesResult < quesScore)
                        {
                            // Replacing ".00" shortens whole scores, so "2.00" shows as "2", while
                            // "2.50" is left unchanged.
                            rtf.SelectedText = "  (错，  " + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)";
                            errInfo = "\n" + "\n" + "    正确答案：" + node.Attributes["Key"].Value;
                            // Type 6 gets an extra line break before the student's answer.
                            if(i.ToString() == "6") errInfo += "\n";
                            errInfo += "    您的答案：" + node.Attributes["Answer"].Value;
                            errInfo += "\n    答案解析：" + node.Attributes["Analytic"].Value;
                        }
                        else
                        {
                            rtf.SelectedText = "  (" + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)";
                            errInfo = "\n    正确答案：" + node.Attributes["Key"].Value;
                        }
                        StringBuilder sb = new StringBuilder();
                        switch (i.ToString())
                        {
                            case "1":
                            case "2":
                                nodeQuesItems = node.SelectSingleNode("Items");
                                sb.Append("\n");
                                for (int idx = 0; idx < nodeQuesItems.ChildNodes.Count; idx++)
                                {
                                    // The option letter comes from the child index with 65 being
                                    // 'A', so the first Items child is labeled A and the second B.
                                    sb.Append("    " + (char)(65 + idx) + "、" + nodeQuesItems.ChildNodes[idx].InnerText);
                                }
                                break;
                            case "5": //操作题这里显示操作题过程（关键步骤）
                                // "[br]" markers split the description into steps, and the answer
                                // is split on newlines. They are paired by index. The loop stops
                                // before the last piece, so "A[br]B[br]C" renders A and B. An
                                // empty answer step shows the not-operated marker, and steps
                                // without any answer get no marker.
                                string descript = node.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim('|');
                                string[] quesSteps  = descript.Trim('|').Split('|');
                                string[] answerSteps = node.Attributes["Answer"].Value.Replace("\n", "|").Trim('|').Split('|');
                                for (int idx = 0; idx < quesSteps.Length - 1; idx++)
                                {
                                    sb.Append("\n" + quesSteps[idx]);
                                    if(idx < answerSteps.Length)
                                       sb.Append("   【" + (answerSteps[idx] == "" ? "未操作" : answerSteps[idx]) + "】");
                                }
                                break;
                        }

                        rtf.AppendText(sb.ToString());

                        // The red color applies only to errInfo, which is appended next, so the
                        // answer block of a wrong question is red and the question text stays
                        // black.
                        if (quesResult < quesScore)
                            rtf.SelectionColor = Color.Red;

                        rtf.AppendText(errInfo.ToString());
                    }
                }
            }
            return rtf.Rtf;
        }
        #endregion
        
        #region 考生错题记录统计

        /// <summary>
        /// Writes one question's history straight to the store database. Text values are
        /// quote-doubled and the id is normalized as an integer; a non-numeric id throws and is
        /// logged here.
        /// </summary>
        private void WriteResultHistory(string storeId, string examId, string studentId, string quesId, string answer, decimal total, decimal score)
        {
            try
            {
                examId = SqlText(examId);
                studentId = SqlText(studentId);
                quesId = SqlNumber(quesId);
                answer = SqlText(answer);
                QuestionStoreDac dac = new QuestionStoreDac(storeId);
                string strSql = string.Format("select count(*) from Rslt_Questions where ExamId = '{0}' and StudentId = '{1}' and QuesId = {2}", examId, studentId, quesId);
                object o = dac.ExecuteScalar(strSql);
                string nExists = o == null ? "0" :o.ToString();
                
                // A full-score answer adds 1 to Score but inserts nothing when no row exists. A
                // wrong answer resets Score to -2 and raises ErrTimes. Tracing one question: wrong
                // gives -2/1, correct gives -1, correct again gives 0 and the question leaves
                // getStudentErrLog's Score < 0 list, and wrong again gives -2/2.
                if (score == total)
                {
                    strSql = string.Format("update Rslt_Questions set Score = Score+1 where ExamId = '{0}' and StudentId = '{1}' and QuesId = {2} ", examId, studentId, quesId);
                    dac.ExecCommand(strSql);
                }
                else
                {
                    if (nExists == "0")
                    {
                        strSql = string.Format("insert into Rslt_Questions(ExamId,StudentId,QuesId,Answer,Score,ErrTimes) values('{0}','{1}',{2},'{3}',-2,1)", examId, studentId, quesId, answer);
                    }
                    else
                    {
                        strSql = string.Format("update Rslt_Questions set Answer = '{3}',Score = -2,ErrTimes = ErrTimes+1 where ExamId = '{0}' and StudentId = '{1}' and QuesId = {2} ", examId, studentId, quesId, answer);
                    }
                    dac.ExecCommand(strSql);
                }
            }
            catch (Exception e)
            {
                string strError = string.Format("保存错题历史出错,异常消息为:{0}", e.Message);
                logHelper.WriteLog(strError, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Produces the same statements as text for AcceptResult's batch, except for wrong answers.
        /// Those use "replace into", which, if the table has a unique key on these columns,
        /// replaces the existing row, so ErrTimes restarts at 1 instead of incrementing.
        /// </summary>
        private string genSaveResultHistorySql(string examId, string studentId, string quesId, string answer, decimal total, decimal score)
        {
            string strSql = "";
            examId = SqlText(examId);
            studentId = SqlText(studentId);
            quesId = SqlNumber(quesId);
            answer = SqlText(answer);
            
            if (score == total)
            {
                strSql = string.Format("update Rslt_Questions set Score = Score+1 where ExamId = '{0}' and StudentId = '{1}' and QuesId = {2} ", examId, studentId, quesId);
            }
            else
            {
                strSql = string.Format("replace into Rslt_Questions(ExamId,StudentId,QuesId,Answer,Score,ErrTimes) values('{0}','{1}',{2},'{3}',-2,1)", examId, studentId, quesId, answer);
            }
            return strSql;
        }

        private string getStoreIdByExamId(string ExmaId)
        {
            // Resolves the store through the exam's mode in Mode_List. Returns "" when no row
            // matches.
            string strSql = string.Format(@"select b.StoreId from Exam_List as a inner join Mode_List as b on a.ModeId = b.ModeId where a.ExamId ='{0}'",SqlText(ExmaId));
            object o = UniDac.ExecuteScalar(strSql);
            return o != null ? o.ToString().Trim() : "";
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' SQL literal; for example
            // a'b becomes a''b. A null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        private static string SqlNumber(string value)
        {
            // Parses the value as a long with invariant culture and writes it back, so " 042 "
            // becomes "42". Non-integers throw FormatException and values beyond long range throw
            // OverflowException.
            return long.Parse(value.Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
        #endregion

        #region 考场系统管理
        /// <summary>
        /// 获取本机系统数据库的全备份
        /// </summary>
        /// <param name="appPath"></param>
        /// <returns></returns>
        public string backupSysDataBase(string appPath)
        {
            // Compresses the data folder into one fixed file under TEMP, so every call targets the
            // same name. Returns that path, or "" when compression reports failure.
            String srcDir = appPath + "\\data\\";
            string dstFile = appPath + "\\TEMP\\考试系统数据备份.bak";
            if (Lorririx.API.Common.FileSystemHelper.Compress(srcDir,dstFile))
                return dstFile;
            else
                return "";
        }
        #endregion
        #region 考场考试管理
        /// <summary>
        /// 试卷批量判卷
        /// </summary> 
        /// <param name="examId"></param>
        /// <param name="arrPaperFileNames"></param>
        /// <returns></returns>
        public string JudgePaper(string examId,string[] arrPaperFileNames)
        {
            try
            {
                // Delegates to PaperJudger for all listed paper files. Any exception is reduced to
                // "BAD".
                Lorririx.NetExam.BLL.PaperJudger bll = new Lorririx.NetExam.BLL.PaperJudger();
                bll.ExecuteBatchJudge(examId,arrPaperFileNames);
                return "OK";
            }
            catch
            {
                return "BAD";
            }  
        }

        /// <summary>
        /// 下载考试数据
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="iPort"></param>
        /// <param name="examId"></param>
        /// <returns></returns>
        public string DownLoadExam(string serverIP,int iPort,string examId)
        {
            // Fetches from the remote server the exam row, its mode, the mode parameters and the
            // store, all joined through the exam id.
            examId = SqlText(examId);
            string[] arrSql =
            {
                string.Format("select * from Exam_List where ExamId = '{0}'",examId),
                string.Format("select a.* from Mode_List as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",examId),
                string.Format("select a.* from Mode_Param as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",examId),
                string.Format("select a.* from Store_List as a inner join Mode_List as b on a.StoreId = b.StoreId inner join Exam_List as e on b.ModeId = e.ModeId  where e.ExamId = '{0}'",examId)
            };
            string[] tableNames =
            {
                "Exam_List",
                "Mode_List",
                "Mode_Param",
                "Store_List"
            };
            DataSet dsExamInfo = RemoteUniDac.ExecuteQuery(serverIP, iPort, arrSql, tableNames);
            string[] arrSqlRepository =
            {
                "select * from Paper_List",
                "select * from Paper_Questions",
                "select * from Store_Questions",
                "select * from Store_OprateStep"
            };
            string[] tableRepositoryNames =
            {
                "Paper_List",
                "Paper_Questions",
                "Store_Questions",
                "Store_OprateStep"
            };
            string storeId = ""; string fileName="";
            // The first Store_List row supplies the store id and file name. With no rows both stay
            // "", and the repository tables are read from the main remote database instead.
            if (dsExamInfo.Tables["Store_List"].Rows.Count > 0)
            {
                fileName = dsExamInfo.Tables["Store_List"].Rows[0]["FileName"].ToString().Trim();
                storeId = dsExamInfo.Tables["Store_List"].Rows[0]["StoreId"].ToString().Trim();
            }
            DataSet dsRepository;
            // A store with a file name is read through the store-specific remote accessor.
            // Otherwise the same four tables come from the main remote database.
            if (fileName != "")
            {
                QuestionStoreDacRemote repositoryDac = new QuestionStoreDacRemote(storeId);
                dsRepository = repositoryDac.ExecuteQuery(serverIP, iPort, arrSqlRepository, tableRepositoryNames);
            }
            else
            {
                dsRepository = RemoteUniDac.ExecuteQuery(serverIP, iPort, arrSqlRepository, tableRepositoryNames);
            }
            // Nothing else is imported unless at least one Exam_List row is imported. The result
            // is still "OK" when the Mode_List import returns 0, in which case the parameters,
            // store and repository are skipped.
            int ret = UniDac.ImportInto(dsExamInfo.Tables["Exam_List"], "Exam_List");
            if (ret > 0)
            {
                if (UniDac.ImportInto(dsExamInfo.Tables["Mode_List"], "Mode_List") > 0)  {
                    UniDac.ImportInto(dsExamInfo.Tables["Mode_Param"], "Mode_Param");
                    UniDac.ImportInto(dsExamInfo.Tables["Store_List"], "Store_List");
                    // The local store for storeId is created before the repository tables are
                    // imported into it by table name.
                    QuestionStoreService.CreateNudeStore(storeId);
                    QuestionStoreDac dac = new QuestionStoreDac(storeId);
                    foreach (DataTable t in dsRepository.Tables)
                    {
                        dac.ImportInto(t,t.TableName);
                    }
                }
                return "OK";
            }
            else
                return "BAD";
        }

        public string UploadResult(string serverIP, int iPort,string examID)
        {
            string[] arrSql =
            {
                "select * from Schl_BaseInfo",
                string.Format("select * from Rslt_List where ExamId = '{0}'",SqlText(examID))
            };
            string[] tableNames =
            {
                "Schl_BaseInfo",
                "Rslt_List"
            };
            // Reads the local school info together with the results of this one exam.
            DataSet dsResultInfo = UniDac.ExecuteQuery(arrSql, tableNames);
            if (dsResultInfo.Tables["Rslt_List"].Rows.Count > 0)
            {
                int ret = 0;
                // ret keeps only the count from the last table imported, so the final "OK" or
                // "BAD" reflects that table alone.
                foreach (DataTable t in dsResultInfo.Tables)
                {
                    ret = RemoteUniDac.ImportInto(serverIP, iPort, t, t.TableName);
                }
                return ret > 0 ? "OK" : "BAD";
            }
            else
            {
                // Without results for the exam, a message text is returned instead of "OK" or
                // "BAD", and nothing is sent.
                return "所选择的考试没有成绩数据哦~~";
            }
        }

        #endregion
    }
    #endregion
}
