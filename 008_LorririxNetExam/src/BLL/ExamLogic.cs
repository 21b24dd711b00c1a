/*
 * Data access for exam management: it builds SQL text from caller values and runs it through
 * RemoteUniDac, returning DataSets, scalar counts or nothing. Every quoted value first passes
 * through SqlText, and numeric parts are formatted or converted to int. The readers supply lookup
 * lists, exam rows and seat assignments. The writers create, reschedule, update and delete exams,
 * splitting students into numbered time batches. ExportExam and ImportExam share one archive
 * layout: an ExamInfo.db SQLite file plus a Material folder, compressed into a .exm file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using Lorririx.API.Common;
namespace Lorririx.NetExam.BLL
{
    public class ExamLogic
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal. A null value
        /// returns null, which string concatenation then inserts as nothing.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        #region 基础信

        /// <summary>
        /// Returns two tables named Mode_List and Stdnt_Group, in that order. The query that fills
        /// Mode_List depends on the current role held in SysEnv.
        /// </summary>
        public static DataSet getInitizeData()
        {
            string[] strSQL;
            // An empty role, "1" or "2" sees every paper mode. Any other role sees only the modes
            // whose Master column equals SysEnv.UserId.
            if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2")
            {
                strSQL = new string[2] { "select * from Mode_List", "select GroupId,GroupName from Stdnt_Group order by GroupId" };
            }
            else
            {
                strSQL = new string[2] { "select * from Mode_List where Master = '" + SqlText(SysEnv.UserId) + "'", "select GroupId,GroupName from Stdnt_Group order by GroupId" };
            }
            string[] strTaleName = new string[2] { "Mode_List", "Stdnt_Group" };
            return RemoteUniDac.ExecuteQuery(strSQL, strTaleName);
        }

        #endregion

        #region 考试信息
        public static DataSet ReadExamInfo()
        {
            string strSQL = "select * from Exam_List";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Exam_List");
            return ds;
        }
        /// <summary>
        /// Filters on the State column. State '1' is the value AddExamInfo writes and
        /// ReadExamBaseInfo lists.
        /// </summary>
        public static DataSet ReadExamInfo(string strType)
        {
            string strSQL = "select * from Exam_List where State='" + SqlText(strType) + "'";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Exam_List");
            return ds;
        }

        public static DataTable ReadSchoolList()
        {
            string strSQL = "select SchoolId,SchoolName from Schl_BaseInfo";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Schl_BaseInfo");
            return ds.Tables[0];
        }

        /// <summary>
        /// Returns one SchoolId per Exam_School row linked to the exam. An exam with no schools
        /// gives an empty table, not null.
        /// </summary>
        public static DataTable ReadExamSchoolList(string examId)
        {
            string strSQL = string.Format("select SchoolId from Exam_School where ExamId = '{0}'", SqlText(examId));
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Exam_School");
            return ds.Tables[0];
        }
        #endregion

        #region 班级列表信息
        public static DataSet getGroupInfo()
        {
            string strSQL = "select GroupId,GroupName from Stdnt_Group order by GroupId";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Stdnt_Group");
            return ds;
        }
        #endregion

        #region 试卷模式信息
        public static DataSet ReadPaperModeInfo()
        {
            string strSQL = "select * from Mode_List";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "Mode_List");
            return ds;
        }

        /// <summary>
        /// Builds the mode entity from two queries run together. It returns null when the DataSet
        /// is null or empty, or when no Mode_List row matches.
        /// </summary>
        public static PaperModeEntity GetPaperMode(string ModeId)
        {
            PaperModeEntity model = null;
            // The second query sums Amount over the mode's Mode_Param rows. That total becomes
            // SubjectNumber.
            string[] SQL = new string[2] { "select * from Mode_List where ModeId= '" + SqlText(ModeId) + "'",
                "select sum(Amount) from Mode_Param where ModeId ='"+SqlText(ModeId)+"'"};
            string[] tableName = new string[2] { "Mode_List", "Mode_Param" };

            DataSet ds = RemoteUniDac.ExecuteQuery(SQL, tableName);
            if (ds != null && ds.Tables.Count > 0
                && ds.Tables["Mode_List"].Rows.Count > 0)
            {
                model = new PaperModeEntity();
                // Tables[0] is Mode_List because the table-name array lists it first.
                DataRow dr = ds.Tables[0].Rows[0];
                model.ModeId = ModeId;
                model.ModeName = dr["ModeName"].ToString().Trim();
                model.SourseStoreId = dr["StoreId"].ToString();
                model.TotalScore = Func.ConvertToInt32(dr["TotalScore"].ToString().Trim());
                model.SubjectNumber = Func.ConvertToInt32(ds.Tables["Mode_Param"].Rows[0][0].ToString());
                // The paper count comes from PaperLogic bound to the mode's store, so the store id
                // must be read before this call.
                PaperLogic pl = new PaperLogic(model.SourseStoreId);
                model.PaperNumber = pl.getPaperCount(ModeId);
            }
            return model;
        }
        #endregion

        #region 考试基础信息
        /// <summary>
        /// Reads four tables in one call. Callers must use the names in tableName, not the source
        /// table names. "ExamTimeId" holds the rooms from Schl_Place, "ks" holds exams with State
        /// '1' plus their mode name, "bj" holds the groups and "Times" holds the Exam_Time batches.
        /// </summary>
        public static DataSet ReadExamBaseInfo()
        {
            DataSet ds = new DataSet();
            string[] SQL = new string[4] { "select RoomId,RoomName,Rows,Cols,Capacity from Schl_Place order by RoomId",
                "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId where State='1' order by ExamId",
                "select GroupId,GroupName from Stdnt_Group order by GroupId",
                "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time order by ExamTimeId"};
            string[] tableName = new string[4] { "ExamTimeId", "ks", "bj", "Times" };
            try
            {
                ds = RemoteUniDac.ExecuteQuery(SQL,tableName);
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
        /// <summary>
        /// Returns the start date, end date and TimeSpan of a single exam in a table named "KSXX".
        /// </summary>
        public static DataSet ReadExamBaseInfo(string str)
        {
            string strSQL = "select StartDate,EndDate,TimeSpan from Exam_List where ExamId='" + SqlText(str) + "'";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "KSXX");
            return ds;
        }
        #endregion

        #region 卡场设置开始结束时间
        public static DataSet ReadExamTimesInfo()
        {
            string strSQL = "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time order by ExamTimeId";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSQL, "kcsj");
            return ds;
        }
        /// <summary>
        /// Reads the start and end times of one exam in one room. strKCH must parse as an integer,
        /// or Convert.ToInt32 throws a FormatException before any query is sent.
        /// </summary>
        public static DataSet ReadExamTimesInfo(string strKSH, string strKCH, string strKSSJ)
        {
            string strSQL = "";
            int roomId = Convert.ToInt32(strKCH);
            // With no date given, it keeps only rows that have a TimeSpan. With a date, it keeps
            // rows whose TimeSpan differs from that value.
            if (strKSSJ == string.Empty)
            {
                strSQL = "select StartTime,EndTime from Exam_Time where ExamId='" + SqlText(strKSH) + "' and RoomId=" + roomId + " and TimeSpan is not null";
            }
            else
            {
                DateTime parsedTime;
                // The date text is placed raw between # delimiters, not through SqlText. It is
                // checked with DateTime.TryParse first, and a FormatException carrying the text is
                // thrown if parsing fails.
                if (!DateTime.TryParse(strKSSJ, out parsedTime))
                {
                    throw new FormatException(strKSSJ);
                }
                strSQL = "select StartTime,EndTime from Exam_Time where ExamId='" + SqlText(strKSH) + "' and RoomId=" + roomId + " and TimeSpan<>#" + strKSSJ + "#";
            }
            return RemoteUniDac.ExecuteQuery(strSQL, "ExamTimeId");
        }
        #endregion

        #region 读取考场信息
        /// <summary>
        /// Lists every exam assignment with the exam-type and online-state codes joined to their
        /// names. The constant column ok = 0 lets CreateExamTimesAndSeatNo mark rows as taken in
        /// memory.
        /// </summary>
        public static DataSet ReadExamTimeInfo()
        {
            string strSQL = "select s.StudentId,s.ExamneeId,s.Name,s.Sex,s.GroupId,s.ExamId,s.RoomId,s.RoomName,s.ExamTimeId,s.SeatNo,c.Name as ExamType,d.Name as OnlineState,s.IsJudge,0 as ok " +
                "from ((Stdnt_ExamInfo as  s " +
                "left join Code_ExamType as c on s.ExamType = c.ID) " +
                "left join Code_OnlineState as d on s.OnlineState = d.ID) ";
            DataSet KCi = RemoteUniDac.ExecuteQuery(strSQL, "KCI");
            return KCi;
        }

        #endregion

        #region 创建考试批次信息和学生座位号
        /// <summary>
        /// Writes a seat for at most one student per call. The seat number is stored as the text
        /// "i,j", so i=3 and j=5 give SeatNo '3,5'. No update runs when m already equals Capacity.
        /// The ok flag is set only on the in-memory row read fresh at the start of this call.
        /// </summary>
        public static void CreateExamTimesAndSeatNo(int m, int Capacity, int i, int j, ComboBox cbb, string ExamId, string RoomId, int ExamTimes, string ClassNo, DataRow dr)
        {
            DataSet dtKcI = new DataSet();
            dtKcI = ExamLogic.ReadExamTimeInfo();
            DataRow[] drKCh;
            // The combo text selects between every row with ok '0' and the rows of the group named
            // by ClassNo.
            if (cbb.Text == "所有考生")
            {
                drKCh = dtKcI.Tables["KCI"].Select("ok='0'");
                for (int n = 0; n < drKCh.Length; n++)
                {
                    DataRow KcI = drKCh[n];
                    if (m == Capacity)
                    {
                        break;
                    }
                    KcI["ok"] = 1;
                    string strregKsh = "update Stdnt_ExamInfo set ExamId='"
                        + SqlText(ExamId) + "',RoomId=" + Convert.ToInt32(RoomId) + ",ExamTimeId=" + ExamTimes + ",SeatNo='" + i + "," + j
                        + "' where StudentId='" + SqlText(KcI["StudentId"].ToString().Trim()) + "'";
                    // Each update is sent alone. The break right after it means the loop body runs
                    // at most once.
                    RemoteUniDac.ExecCommand(strregKsh);
                    m++;
                    break;
                }
            }
            else
            {
                drKCh = dtKcI.Tables["KCI"].Select("GroupId='" + SqlText(ClassNo) + "' and ok='0'");
                for (int n = 0; n < drKCh.Length; n++)
                {
                    DataRow KcI = drKCh[n];
                    if (m == Capacity)
                    {
                        break;
                    }
                    KcI["ok"] = 1;
                    string strregKsh = "update Stdnt_ExamInfo set ExamId='" + SqlText(ExamId) + "',RoomId=" + Convert.ToInt32(RoomId) + ",ExamTimeId=" + ExamTimes + ",SeatNo='" + i + "," + j
                        + "' where StudentId='" + SqlText(KcI["StudentId"].ToString().Trim()) + "'";
                    RemoteUniDac.ExecCommand(strregKsh);
                    m++;
                    break;
                }
            }
        }

        #endregion

        #region 考试数据导出
        /// <summary>
        /// Strips the extension from targetFile to get a working folder; for example,
        /// D:\out\exam.exm gives D:\out\exam. The database and materials are built there,
        /// compressed to that folder name plus ".exm", and the folder is then deleted.
        /// </summary>
        public static void ExportExam(string examId, string targetFile)
        {
            string file = targetFile;
            string path = Path.ChangeExtension(file, null);
            // Removes an older archive at the target path before building the new one.
            if (File.Exists(targetFile)) File.Delete(targetFile);
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            DataSet dsExamInfo;
            DataSet dsStoreinfo;
            // All four queries are keyed by the exam through joins. Exam_List leads to Mode_List
            // and Mode_Param by ModeId, and Mode_List leads to Store_List by StoreId. An exam
            // whose store row no longer exists exports an empty Store_List.
            string[] sql = new string[] 
            {
                string.Format("select * from Exam_List where ExamId = '{0}'", SqlText(examId)),
                string.Format("select a.* from Mode_List as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",SqlText(examId)),
                string.Format("select a.* from Mode_Param as a inner join Exam_List as b on a.ModeId = b.ModeId  where b.ExamId = '{0}'",SqlText(examId)),
                string.Format("select a.* from Store_List as a inner join Mode_List as b on a.StoreId = b.StoreId inner join Exam_List as e on b.ModeId = e.ModeId  where e.ExamId = '{0}'",SqlText(examId))
            };
            string[] tables = new string[] { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
            dsExamInfo = RemoteUniDac.ExecuteQuery(sql, tables);

            // The paper and question tables are read whole, with no filter on exam or mode.
            sql = new string[] 
            {
                "select * from Paper_List",
                "select * from Paper_Questions",
                "select * from Store_Questions",
                "select * from Store_OprateStep"
            };
            tables = new string[] { "Paper_List", "Paper_Questions", "Store_Questions", "Store_OprateStep" };
            string store = "";
            string fileName = "";
            // The store id and store file name come from the first Store_List row, if there is
            // one. Otherwise both stay empty.
            if (dsExamInfo.Tables["Store_List"].Rows.Count > 0)
            {
                fileName = dsExamInfo.Tables["Store_List"].Rows[0]["FileName"].ToString().Trim();
                store = dsExamInfo.Tables["Store_List"].Rows[0]["StoreId"].ToString().Trim();
            }
            // A non-empty FileName means the questions live in a separate store, read through
            // QuestionStoreDacRemote. Without one, the same tables are read from the main
            // database.
            if (fileName != "")
            {
                QuestionStoreDacRemote qdal = new QuestionStoreDacRemote(store);
                dsStoreinfo = qdal.ExecuteQuery(sql, tables);
            }
            else
            {
                dsStoreinfo = RemoteUniDac.ExecuteQuery(sql, tables);
            }
            // Creates ExamInfo.db in the working folder. Each table from both DataSets is written
            // into it under its DataSet table name, which ImportExam later queries by name.
            SQLiteStore sqlite = new SQLiteStore(path + "\\ExamInfo.db");
            sqlite.CreateNewStore();
            foreach (DataTable dt in dsExamInfo.Tables)
            {
                sqlite.ImportInto(dt, dt.TableName);
            }
            foreach (DataTable dt in dsStoreinfo.Tables)
            {
                sqlite.ImportInto(dt, dt.TableName);
            }
            // Copies the material folder for this store from the application's Material\store_<id>
            // directory into the archive's Material folder.
            FileSystemHelper.CopyDirectory(Application.StartupPath + "\\Material\\store_" + store, path + "\\Material");
            FileSystemHelper.Compress(path + "\\", path + ".exm");
            FileSystemHelper.DelTree(path);
        }
        #endregion

        #region 考试数据导入
        /// <summary>
        /// Unpacks the archive, reads the exam tables from its ExamInfo.db and writes them into the
        /// main database. Each step depends on the one before it. Mode rows are imported only if
        /// the exam row import counted above zero, and the store is attached only if the mode
        /// import did too. It returns the Exam_List import count, 0 meaning nothing was imported.
        /// </summary>
        public static int ImportExam(string fileName)
        {
            FileInfo file = new FileInfo(fileName);
            // The temporary folder is named after the file between the last backslash and the last
            // dot. For example, C:\in\exam1.exm unpacks into StartupPath\TEMP\exam1.
            string tempdir = Application.StartupPath + "\\TEMP\\" + fileName.Substring(fileName.LastIndexOf('\\') + 1, fileName.LastIndexOf('.') - fileName.LastIndexOf('\\') - 1);

            FileSystemHelper.DeCompress(fileName, tempdir);
            SQLiteStore sqlite = new SQLiteStore(tempdir + "\\ExamInfo.db");
            string[] sql = new string[] { "select * from Exam_List", "select * from Mode_List", "select * from Mode_Param", "select * from Store_List" };
            string[] tables = new string[] { "Exam_List", "Mode_List", "Mode_Param", "Store_List" };
            DataSet dsExamInfo = sqlite.ExecuteQuery(sql, tables);
            // The SQLite file is closed before the imports and before the temporary folder is
            // deleted at the end.
            sqlite.Close();
            int count = RemoteUniDac.ImportInto(dsExamInfo.Tables["Exam_List"], "Exam_List");
            if (count > 0)
            {
                if (RemoteUniDac.ImportInto(dsExamInfo.Tables["Mode_List"], "Mode_List") > 0)
                {
                    RemoteUniDac.ImportInto(dsExamInfo.Tables["Mode_Param"], "Mode_Param");

                    QuestionStoreBll qbll = new QuestionStoreBll();
                    string examId = dsExamInfo.Tables["Exam_List"].Rows[0]["ExamId"].ToString().Trim();
                    string modeId = dsExamInfo.Tables["Mode_List"].Rows[0]["ModeId"].ToString().Trim();

                    // 题库已彻底删除的考试导出时不带题库信息，不挂接题库
                    DataTable stores = dsExamInfo.Tables["Store_List"];
                    // AttachStore receives the store name and the unpacked database file. It
                    // returns the store id now in use, and that id replaces StoreId on both the
                    // imported mode and the imported exam.
                    string storeId = stores.Rows.Count > 0 ? qbll.AttachStore(stores.Rows[0]["StoreName"].ToString().Trim(), tempdir + "\\ExamInfo.db") : "";
                    if (storeId.Trim() != string.Empty)
                    {
                        sql = new string[]{
                        "update Mode_List set StoreId='" + SqlText(storeId) + "' where ModeId = '" + SqlText(modeId) + "'",
                        "update Exam_List set StoreId='" + SqlText(storeId) + "' where ExamId = '" + SqlText(examId) + "'"};
                        RemoteUniDac.ExecCommand(sql);
                    }
                }
            }
            FileSystemHelper.DelTree(tempdir);
            return count;
        }
        #endregion

        #region 考试下载

        /// <summary>
        /// Sends the command text "DOWNEXAM:&lt;serverIP&gt;:&lt;examID&gt;" through SocketClient
        /// and returns the reply text unchanged.
        /// </summary>
        public static string DownLoadExam(string serverIP, string examID)
        {
            string mes = SocketClient.CallRemoteService(string.Format("DOWNEXAM:{0}:{1}", serverIP, examID));
            return mes;
        }
        #endregion

        /// <summary>
        /// Counts students who could still be placed. The value "_ALL_" in Range means every group;
        /// any other value is a GroupId. With an empty ExamId, the count covers the chosen students
        /// regardless of any exam. With an ExamId, it leaves out students who already have a
        /// Stdnt_ExamInfo row for that exam.
        /// </summary>
        public static int GetNonArrageStudentCount(string Range,string ExamId) {
            string strSQL = "select count(*) from Stdnt_BaseInfo";
            if (ExamId == string.Empty)
            {
                if (Range != "_ALL_")
                    strSQL = "select count(*) from Stdnt_BaseInfo where GroupId = '" + SqlText(Range) + "'";
            }
            else {
                if (Range == "_ALL_")
                    strSQL = "select count(*) from Stdnt_BaseInfo where StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '" + SqlText(ExamId) + "')";
                else
                    strSQL = "select count(*) from Stdnt_BaseInfo where GroupId = '"+SqlText(Range)
                        + "' and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '" + SqlText(ExamId) + "')";
            }
            // The scalar arrives as text and is converted with Func.ConvertToInt32.
            string strCount = RemoteUniDac.ExecuteScalar(strSQL);
            return Func.ConvertToInt32(strCount);
        }

        #region 考试安排相关方法
        /// <summary>
        /// Inserts a single Exam_List row with State fixed to '1'. ExamTimeLength and TotalScore
        /// are written without quotes, as numbers.
        /// </summary>
        public static void AddExamInfo(ExamEntity ee)
        {
            string sql = string.Format("insert into Exam_List(ExamId,ExamName,StartDate,EndDate,TimeSpan,PaperGiveType,"
                + "ModeId,StoreId,TotalScore,State,TrainMode,Master,Option,Notice) "
                + "values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}',{8},'1','{9}','{10}','{11}','{12}')", SqlText(ee.ExamID), SqlText(ee.ExamName)
                , SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(ee.ExamQuestionStore)
                , ee.TotalScore, SqlText(ee.TrainMode), SqlText(ee.Master), SqlText(ee.Option), SqlText(ee.Notice));
            RemoteUniDac.ExecCommand(sql);
        }
        /// <summary>
        /// Returns two tables. "Stdnt_BaseInfo" holds the students in Range not yet placed in the
        /// exam. "Stdnt_ExamInfo" holds the highest ExamTimeId used by the exam and the largest
        /// SeatNo within it. RedistributeExam reads that second table to continue seating where the
        /// last batch stopped.
        /// </summary>
        public static DataSet GetNonArrageStudents(string Range, string ExamId)
        {
            string[] strSQL;
            if(Range == "_ALL_")
                strSQL = new string[2] { "select StudentId from Stdnt_BaseInfo where StudentId not in (select StudentId from Stdnt_ExamInfo where ExamId = '" + SqlText(ExamId) + "')",
                "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '"+SqlText(ExamId)+"' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '"+SqlText(ExamId)+"')" }; 
            else
                strSQL = new string[2] { "select StudentId from Stdnt_BaseInfo where GroupId = '"+SqlText(Range)
                    +"' and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '"+SqlText(ExamId)+"')",
                "select ExamTimeId,max(SeatNo) as SeatNo from Stdnt_ExamInfo where ExamId = '"+SqlText(ExamId)+"' and ExamTimeId = (select max(ExamTimeId) from Stdnt_ExamInfo where ExamId = '"+SqlText(ExamId)+"')" };
            string[] tablenames = new string[] { "Stdnt_BaseInfo", "Stdnt_ExamInfo" };            
            return RemoteUniDac.ExecuteQuery(strSQL, tablenames);
        }
        /// <summary>
        /// Creates the exam and its first time batch, then seats every unplaced student in Range.
        /// All statements collect in one list and go to a single ExecCommand call at the end.
        /// RoomId is always written as 1; the batch number in ExamTimeId is what changes as batches
        /// fill.
        /// </summary>
        public static void DistributeExam(ExamEntity ee,string Range,int iRoomCapacity,int iRtyTimes) {
            UniqueID cui = new UniqueID();
            List<string> sql = new List<string>();
            int ExamTimeId = 0;
            int iCurrRoom = 1;
            int nTimeSpan = 0;
            int iCurrSeat = 1;
            int iTimeId = ExamTimeId + iCurrRoom;
            sql.Add(string.Format("insert into Exam_List(ExamId,ExamName,StartDate,EndDate,TimeSpan,PaperGiveType,"
                + "ModeId,StoreId,TotalScore,State,TrainMode,Master,Option,Notice) "
                + "values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}',{8},'1','{9}','{10}','{11}','{12}')", SqlText(ee.ExamID), SqlText(ee.ExamName)
                , SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(ee.ExamQuestionStore)
                , ee.TotalScore, SqlText(ee.TrainMode), SqlText(ee.Master),SqlText(ee.Option),SqlText(ee.Notice)));
            sql.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) "
                + "values('{0}','{1}',{2},'{3}','{4}')", SqlText(ee.ExamID), "1", iTimeId, SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime)));
            DataSet ds = GetNonArrageStudents(Range,ee.ExamID);
            foreach (DataRow dr in ds.Tables["Stdnt_BaseInfo"].Rows)
            {
                sql.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,RoomName,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RETRYTIMES,OnlineState) "
                    + "values('{0}','{1}',{2},'{3}',{4},{5},'0','0',0,{6},0)", SqlText(dr["StudentId"].ToString()), SqlText(ee.ExamID), "1", "", iTimeId, iCurrSeat, iRtyTimes));
                nTimeSpan++;
                iCurrSeat++;
                // A new batch opens only when the current one is full and students remain. With
                // capacity 2 and 5 students, students 1 and 2 go to batch 1, 3 and 4 to batch 2,
                // and 5 to batch 3. After student 5, the count 5 is not below 5, so no empty
                // fourth batch is added.
                if (iCurrSeat > iRoomCapacity && nTimeSpan < ds.Tables["Stdnt_BaseInfo"].Rows.Count)
                {
                    iCurrRoom++;
                    iTimeId = ExamTimeId + iCurrRoom;
                    sql.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) "
                + "values('{0}','{1}',{2},'{3}','{4}')", SqlText(ee.ExamID), "1", iTimeId, SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime)));
                    iCurrSeat = 1;
                }
            }
            RemoteUniDac.ExecCommand(sql.ToArray());
        }
        /// <summary>
        /// Rewrites the exam row, including PassScore, and moves the times of all its batches. It
        /// then appends any students not yet placed, continuing the existing seating. Everything
        /// runs in one ExecCommand call.
        /// </summary>
        public static void RedistributeExam(ExamEntity ee, string Range, int iRoomCapacity, int iRtyTimes)
        {
            UniqueID cui = new UniqueID();
            List<string> sql = new List<string>();
            int ExamTimeId = 0;
            int iCurrRoom = 1;
            int nTimeSpan = 0;
            int iCurrSeat = 1;
            int iTimeId = ExamTimeId + iCurrRoom;
            sql.Add(string.Format("update Exam_List set ExamName='{0}',StartDate='{1}',EndDate='{2}',TimeSpan={3},PaperGiveType='{4}',"
                    + "ModeId='{5}',StoreId='{6}',TotalScore={7},PassScore = {8},TrainMode = '{9}',Option = '{10}',Notice = '{11}' where ExamId = '{12}'", SqlText(ee.ExamName)
                    , SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(ee.ExamQuestionStore)
                    , ee.TotalScore,ee.PassScore, SqlText(ee.TrainMode), SqlText(ee.Option),SqlText(ee.Notice), SqlText(ee.ExamID)));
            // This updates every Exam_Time row of the exam, so all batches share the new start and
            // end times.
            sql.Add(string.Format("update Exam_Time set StartTime='{0}',EndTime='{1}' where ExamId = '{2}'",SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), SqlText(ee.ExamID)));
            DataSet ds = GetNonArrageStudents(Range, ee.ExamID);
            if (ds.Tables["Stdnt_BaseInfo"].Rows.Count > 0) {
                if (ds.Tables["Stdnt_ExamInfo"].Rows.Count > 0)
                {
                    // 接着最后一个考次排：从它的下一个座位开始，坐满后才新开考次（尚无人排座时这一行为空，从第 1 考次第 1 座开始）
                    ExamTimeId = Math.Max(0, Func.ConvertToInt32(ds.Tables["Stdnt_ExamInfo"].Rows[0]["ExamTimeId"].ToString()) - 1);
                    iCurrSeat = Func.ConvertToInt32(ds.Tables["Stdnt_ExamInfo"].Rows[0]["SeatNo"].ToString()) + 1;
                    iTimeId = ExamTimeId + iCurrRoom;
                }
                foreach (DataRow dr in ds.Tables["Stdnt_BaseInfo"].Rows)
                {
                    // The fullness check comes before the insert because seating may resume in a
                    // batch that is already full. The second condition always holds here, since
                    // nTimeSpan is raised only after the check. With capacity 5 and resume seat 5,
                    // the first student takes seat 5 of batch 3. The next student opens batch 4 at
                    // seat 1.
                    if (iCurrSeat > iRoomCapacity && nTimeSpan < ds.Tables["Stdnt_BaseInfo"].Rows.Count)
                    {
                        iCurrRoom++;
                        iTimeId = ExamTimeId + iCurrRoom;
                        sql.Add(string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) "
                    + "values('{0}','{1}',{2},'{3}','{4}')", SqlText(ee.ExamID), "1", iTimeId, SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime)));
                        iCurrSeat = 1;
                    }
                    sql.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,RoomName,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RETRYTIMES,OnlineState) "
                        + "values('{0}','{1}',{2},'{3}',{4},{5},'0','0',0,{6},0)", SqlText(dr["StudentId"].ToString()), SqlText(ee.ExamID), "1", "", iTimeId, iCurrSeat, iRtyTimes));
                    nTimeSpan++;
                    iCurrSeat++;
                }
            }
            RemoteUniDac.ExecCommand(sql.ToArray());
        }
        /// <summary>
        /// Updates the exam row and the start and end times of all its batches together. It leaves
        /// PassScore, Master and State unchanged, and writes TotalScore as a quoted value.
        /// </summary>
        public static void UpdateExamInfo(ExamEntity ee)
        {
            string[] sql;
            sql = new string[2] { string.Format("update Exam_List set ExamName='{0}',StartDate='{1}',EndDate='{2}',TimeSpan={3},PaperGiveType='{4}',"
                    + "ModeId='{5}',StoreId='{6}',TotalScore='{7}',TrainMode = '{8}',Option = '{9}',Notice='{10}' where ExamId = '{11}'", SqlText(ee.ExamName)
                    , SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), ee.ExamTimeLength, SqlText(ee.ExamPageType), SqlText(ee.ExamModeID), SqlText(ee.ExamQuestionStore)
                    , SqlText(ee.TotalScore), SqlText(ee.TrainMode), SqlText(ee.Option),SqlText(ee.Notice), SqlText(ee.ExamID)),
                    string.Format("update Exam_Time set StartTime='{0}',EndTime='{1}' where ExamId = '{2}'",SqlText(ee.ExamStartTime), SqlText(ee.ExamStopTime), SqlText(ee.ExamID))};
            RemoteUniDac.ExecCommand(sql);
        }
        #endregion

        #region 删除考试信息
        /// <summary>
        /// Removes the exam row, its time batches and its student assignments, sent together in one
        /// ExecCommand call.
        /// </summary>
        public static void DelExamInfo(string ExamId)
        {
            string[] delSQL = new string[3]{"delete from Exam_List where ExamId='"+SqlText(ExamId)+"'",
            "delete from Exam_Time where ExamId='"+SqlText(ExamId)+"'",
            "delete from Stdnt_ExamInfo  where ExamId='"+SqlText(ExamId)+"'"};
            RemoteUniDac.ExecCommand(delSQL);
        }
        /// <summary>
        /// Builds three deletes per id and sends them all in one call. A repeated id only repeats
        /// the same deletes.
        /// </summary>
        public static void DelExamInfo(List<string> lstExamId)
        {
            List<string> delSQL = new List<string>();
            foreach (string str in lstExamId)
            {
                delSQL.Add("delete from Exam_List where ExamId='" + SqlText(str) + "'");
                delSQL.Add("delete from Exam_Time where ExamId='" + SqlText(str) + "'");
                delSQL.Add("delete from Stdnt_ExamInfo where ExamId='" + SqlText(str) + "'");
            }
            RemoteUniDac.ExecCommand(delSQL.ToArray());
        }
        #endregion

        #region 修改
        /// <summary>
        /// Sets State as given. The value '1' makes the exam appear in the State-filtered reads
        /// above.
        /// </summary>
        public static void UpdateExamState(string ExamId, string state)
        {
            string strsql = "update Exam_List set State = '" + SqlText(state) + "' where ExamId='" + SqlText(ExamId) + "'";
            RemoteUniDac.ExecCommand(strsql);
        }
        #endregion
    }
}
