/*
 * Schedules exams into rooms and time slots and manages the students' per-exam records, by
 * building SQL text and sending it through RemoteUniDac, plus two socket calls through
 * SocketClient. Every caller-supplied string that goes inside a quoted SQL literal passes through
 * EscapeSql first. GenExamTime uses GetMaxExamTime, GetNonArrageStudents and InsertNewExamTime to
 * batch one slot row per room-full of unassigned students, and the student reads later filter on
 * ExamTimeId > 0 to pick up those assigned rows. DeleteExamTime checks IsUsing before any delete
 * is sent.
 */
namespace Lorririx.NetExam.BLL
{
    using Lorririx.API.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public class ExamTimeLogic
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the tables Exam_List and Exam_Time in that order. Role empty, "1" or "2" sees
        /// every exam; any other role sees only exams whose Master equals SysEnv.UserId, and only
        /// the time slots of those exams.
        /// </summary>
        public static DataSet ReadExamTimeInfo()
        {
            string[] strSqls;
            string[] strTblNames = new string[] { "Exam_List", "Exam_Time" };
            if (((SysEnv.UserRole == string.Empty) || (SysEnv.UserRole == "1")) || (SysEnv.UserRole == "2"))
            {
                strSqls = new string[] { "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId order by StoreId,StartDate", "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time order by ExamTimeId" };
            }
            else
            {
                strSqls = new string[] { "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId where a.Master = '" + EscapeSql(SysEnv.UserId) + "' order by StoreId,StartDate", "select ExamId,RoomId,ExamTimeId,StartTime,EndTime from Exam_Time where ExamId in (select ExamId from Exam_List where Master = '" + EscapeSql(SysEnv.UserId) + "') order by ExamTimeId" };
            }
            return RemoteUniDac.ExecuteQuery(strSqls, strTblNames);
        }

        /// <summary>
        /// ExamTimeId &gt; 0 keeps only students placed in a slot; the left join swaps the numeric
        /// OnlineState for its Name from Code_OnlineState under the same column name.
        /// </summary>
        public static DataSet ReadExamStudentInfo(string examId)
        {
            string strSql = "select a.StudentId,a.Name,a.Sex,a.GroupId,b.ExamId,b.RoomId,b.ComputeName,b.ExamTimeId,b.SeatNo,c.Name as OnlineState,b.RetryTimes  from ((Stdnt_BaseInfo as a inner join Stdnt_ExamInfo as b on a.StudentId = b.StudentId) left join Code_OnlineState as c on b.OnlineState = c.ID) " + " where b.ExamID = '" + EscapeSql(examId) + "' and " + "  b.ExamTimeId > 0";
            return RemoteUniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo");
        }

        /// <summary>
        /// Same student filter as ReadExamStudentInfo, but returns Photo and the raw OnlineState
        /// code.
        /// </summary>
        public static DataSet getMonitorStudentInfo(string examId)
        {
            string strSql = "select a.StudentId,a.Name,a.Photo,b.ComputeName,b.SeatNo,b.OnlineState from (Stdnt_BaseInfo as a inner join Stdnt_ExamInfo as b on a.StudentId = b.StudentId) " + " where b.ExamID = '" + EscapeSql(examId) + "' and " + "  b.ExamTimeId > 0";
            return RemoteUniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo");
        }

        /// <summary>
        /// Returns only StudentId and OnlineState, for the same assigned students as
        /// getMonitorStudentInfo.
        /// </summary>
        public static DataSet getMonitorStudentState(string examId)
        {
            string strSql = "select StudentId,OnlineState from Stdnt_ExamInfo where ExamID = '" + EscapeSql(examId) + "' and ExamTimeId > 0";
            return RemoteUniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo");
        }

        /// <summary>
        /// Not filtered by role: returns all exams, all rooms with their Capacity, and all student
        /// groups as three named tables.
        /// </summary>
        public static DataSet ReadExamBaseInfo()
        {
            string[] strSqls = new string[] { "select a.*,b.ModeName from Exam_List as a left join Mode_List as b on a.ModeId=b.ModeId  order by ExamId", "select RoomId,RoomName,[Capacity] from Schl_Place order by RoomId", "select GroupId,GroupName from Stdnt_Group order by GroupId" };
            string[] strTblNames = new string[] { "Exam_List", "Schl_Place", "Stdnt_Group" };
            return RemoteUniDac.ExecuteQuery(strSqls, strTblNames);
        }

        /// <summary>
        /// Range "_ALL_" counts across all groups, any other value is matched as a GroupId; a
        /// student counts when it has no Stdnt_ExamInfo row for this exam.
        /// </summary>
        public static int GetNonArrageStudentCount(string Range, string ExamId)
        {
            string strCmdText;
            if (Range == "_ALL_")
            {
                strCmdText = "select count(*) from Stdnt_BaseInfo where StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')";
            }
            else
            {
                strCmdText = "select count(*) from Stdnt_BaseInfo where GroupId = '" + EscapeSql(Range) + "' and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')";
            }
            string iCount = RemoteUniDac.ExecuteScalar(strCmdText);
            return Func.ConvertToInt32(iCount);
        }

        /// <summary>
        /// Same selection as GetNonArrageStudentCount, returning the StudentId rows of the first
        /// table.
        /// </summary>
        public static DataTable GetNonArrageStudents(string Range, string ExamId)
        {
            string strSql;
            if (Range == "_ALL_")
            {
                strSql = "select StudentId from Stdnt_BaseInfo where StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')";
            }
            else
            {
                strSql = "select StudentId from Stdnt_BaseInfo where GroupId = '" + EscapeSql(Range) + "' and StudentId not in(select StudentId from Stdnt_ExamInfo where ExamId = '" + EscapeSql(ExamId) + "')";
            }
            return RemoteUniDac.ExecuteQuery(strSql, "Stdnt_ExamInfo").Tables[0];
        }

        /// <summary>
        /// Builds every insert first and sends them all in one ExecCommand call. Slot ids are the
        /// room id followed by a running number. Example: RoomId "12", existing max slot 125,
        /// capacity 30, 65 students: slot 126 gets seats 1-30, 127 gets 1-30, 128 gets 1-5. With no
        /// students one empty slot is still inserted.
        /// </summary>
        public static void GenExamTime(string Range, string ExamId, string RoomId, string RoomName, int iRoomCapacity, string BeginTime, string EndTime, int iRtyTimes)
        {
            UniqueID id = new UniqueID();
            List<string> lstSql = new List<string>();
            // Continues numbering after the room's highest existing slot so new ids do not repeat
            // existing ones.
            int iMaxTimes = GetMaxExamTime(RoomId);
            int iExamTimes = 1;
            int i = 0;
            int iSeatNo = 1;
            int iExamTimeId = Func.ConvertToInt32(RoomId + Convert.ToString(iMaxTimes + iExamTimes));
            lstSql.Add(InsertNewExamTime(ExamId, RoomId, iExamTimeId, BeginTime, EndTime));
            DataTable dt = GetNonArrageStudents(Range, ExamId);
            foreach (DataRow r in dt.Rows)
            {
                object[] args = new object[] { EscapeSql(r["StudentId"].ToString()), EscapeSql(ExamId), EscapeSql(RoomId), EscapeSql(RoomName), iExamTimeId, iSeatNo, iRtyTimes };
                lstSql.Add(string.Format("insert into Stdnt_ExamInfo(StudentId,ExamId,RoomId,RoomName,ExamTimeId,SeatNo,IsJudge,ExamType,UsedTime,RETRYTIMES,OnlineState) values('{0}','{1}','{2}','{3}',{4},{5},'0','0',0,{6},0)", args));
                i++;
                iSeatNo++;
                // The i < Rows.Count test stops an empty slot from being opened after the last
                // student fills a room exactly, e.g. 60 students in a 30-seat room give two slots,
                // not three.
                if ((iSeatNo > iRoomCapacity) && (i < dt.Rows.Count))
                {
                    iExamTimes++;
                    iExamTimeId = Func.ConvertToInt32(RoomId + Convert.ToString(iMaxTimes + iExamTimes));
                    lstSql.Add(InsertNewExamTime(ExamId, RoomId, iExamTimeId, BeginTime, EndTime));
                    iSeatNo = 1;
                }
            }
            RemoteUniDac.ExecCommand(lstSql.ToArray());
        }

        private static int[] GetRoomSeat(string RoomId)
        {
            int[] iRowCol = new int[3];
            string strSql = "select [Capacity] from Schl_Place where RoomId='" + EscapeSql(RoomId) + "'";
            DataSet ds = RemoteUniDac.ExecuteQuery(strSql, "Schl_Place");
            if (ds.Tables[0].Rows.Count > 0)
            {
                iRowCol[0] = Func.ConvertToInt32(ds.Tables[0].Rows[0]["Rows"].ToString().Trim());
                iRowCol[1] = Func.ConvertToInt32(ds.Tables[0].Rows[0]["Cols"].ToString().Trim());
                iRowCol[2] = Func.ConvertToInt32(ds.Tables[0].Rows[0]["Capacity"].ToString().Trim());
            }
            return iRowCol;
        }

        /// <summary>
        /// Strips the room id prefix from the largest ExamTimeId, e.g. room "12" with max 1210
        /// gives 10. A blank scalar result, meaning the room has no slots yet, gives 0.
        /// </summary>
        private static int GetMaxExamTime(string RoomId)
        {
            string strSql = "select max(ExamTimeId) from Exam_Time where RoomId='" + EscapeSql(RoomId) + "'";
            string iExamId = RemoteUniDac.ExecuteScalar(strSql);
            if (iExamId.ToString().Trim() != string.Empty)
            {
                return Func.ConvertToInt32(Func.ConvertToInt32(iExamId.ToString()).ToString().Substring(RoomId.Length));
            }
            return 0;
        }

        /// <summary>
        /// Returns the insert text only; GenExamTime collects it and sends it with the student
        /// inserts.
        /// </summary>
        private static string InsertNewExamTime(string strExamID, string RoomId, int ExamTimes, string strBeginTime, string strEndTime)
        {
            object[] objArray2 = new object[] { EscapeSql(strExamID), EscapeSql(RoomId), ExamTimes, EscapeSql(strBeginTime), EscapeSql(strEndTime) };
            return string.Format("insert into Exam_Time(ExamId,RoomId,ExamTimeId,StartTime,EndTime) values('{0}','{1}',{2},'{3}','{4}')", objArray2);
        }

        /// <summary>
        /// ExamTimes is the full ExamTimeId, not the running number within a room.
        /// </summary>
        public static void UpdateExamTime(string strExamID, int ExamTimes, string strBeginTime, string strEndTime)
        {
            string strCmdText = "update Exam_Time set StartTime='" + EscapeSql(strBeginTime) + "',EndTime='" + EscapeSql(strEndTime) + "' where ExamId='" + EscapeSql(strExamID) + "' and ExamTimeId=" + ExamTimes.ToString();
            RemoteUniDac.ExecCommand(strCmdText);
        }

        /// <summary>
        /// Deletes the exam's slots and student assignments for one room, making both unassigned
        /// for the next GenExamTime run.
        /// </summary>
        public static void ResetExamTime(string strExamID, string RoomId)
        {
            string[] strCmdTexts = new string[] { "delete from Exam_Time where ExamId='" + EscapeSql(strExamID) + "' and RoomId='" + EscapeSql(RoomId) + "'", "delete from Stdnt_ExamInfo where ExamId='" + EscapeSql(strExamID) + "' and RoomId='" + EscapeSql(RoomId) + "'" };
            RemoteUniDac.ExecCommand(strCmdTexts);
        }

        /// <summary>
        /// Throws before sending anything when a student in that slot has OnlineState 1 or 4;
        /// otherwise removes the slot and its students together.
        /// </summary>
        public static void DeleteExamTime(string ExamID, string Times)
        {
            if (IsUsing(ExamID, Times))
            {
                throw new Exception("该考次正在考试中，不允许删除！");
            }
            string[] strCmdTexts = new string[] { "delete from Exam_Time where ExamId='" + EscapeSql(ExamID) + "'and ExamTimeId=" + Times, "delete from Stdnt_ExamInfo where ExamId='" + EscapeSql(ExamID) + "' and ExamTimeId=" + Times };
            RemoteUniDac.ExecCommand(strCmdTexts);
        }

        /// <summary>
        /// Same as the overload above, but checks and deletes across all slots of the exam.
        /// </summary>
        public static void DeleteExamTime(string ExamID)
        {
            if (IsUsing(ExamID))
            {
                throw new Exception("该考试正在考试中，不允许删除考次！");
            }
            string[] strCmdTexts = new string[] { "delete from Exam_Time where ExamId='" + EscapeSql(ExamID) + "'", "delete from Stdnt_ExamInfo where ExamId='" + EscapeSql(ExamID) + "'" };
            RemoteUniDac.ExecCommand(strCmdTexts);
        }

        /// <summary>
        /// True when at least one student in the slot has OnlineState '1' or '4'.
        /// </summary>
        private static bool IsUsing(string ExamID, string Times)
        {
            string strQuery = "select count(*) from Stdnt_ExamInfo where ExamId='" + EscapeSql(ExamID) + "' and ExamTimeId =" + Times + " and (OnlineState='1' or OnlineState='4')";
            string iCount = RemoteUniDac.ExecuteScalar(strQuery);
            return (Func.ConvertToInt32(iCount) > 0);
        }

        private static bool IsUsing(string ExamID)
        {
            string strQuery = "select count(*) from Stdnt_ExamInfo where ExamId='" + EscapeSql(ExamID) + "' and (OnlineState = '1' or OnlineState = '4')";
            string iCount = RemoteUniDac.ExecuteScalar(strQuery);
            return (Func.ConvertToInt32(iCount) > 0);
        }

        public static int DeleteStudentFromExam(List<string> StudentIds, string ExamId)
        {
            string strCmdText = "delete from Stdnt_ExamInfo where StudentId in (" + Func.AddFormat(StudentIds) + ")  and ExamId='" + EscapeSql(ExamId) + "'";
            return RemoteUniDac.ExecCommand(strCmdText);
        }

        /// <summary>
        /// Sets ExamType '1', IsJudge '0' and OnlineState '0' for one student, leaving UsedTime and
        /// RetryTimes unchanged.
        /// </summary>
        public static void ContinueExam(string StudentId, string ExamId)
        {
            string strCmdText = "update Stdnt_ExamInfo set IsJudge='0',ExamType='1',OnlineState='0' where StudentId='" + EscapeSql(StudentId) + "' and ExamId='" + EscapeSql(ExamId) + "'";
            RemoteUniDac.ExecCommand(strCmdText);
        }

        /// <summary>
        /// Unlike ContinueExam, sets ExamType '2', zeroes UsedTime and adds one to RetryTimes;
        /// returns ExecCommand's result.
        /// </summary>
        public static int ResetExam(List<string> StudentIds, string ExamID)
        {
            string strCmdText = "update Stdnt_ExamInfo set IsJudge='0',ExamType='2',OnlineState='0',UsedTime=0,RetryTimes=RetryTimes+1 where StudentId in (" + Func.AddFormat(StudentIds) + ") and ExamId='" + EscapeSql(ExamID) + "'";
            return RemoteUniDac.ExecCommand(strCmdText);
        }

        /// <summary>
        /// Only rows currently in state '3' move to '0'; students in any other state are left as
        /// they are.
        /// </summary>
        public static int OpenExam(List<string> StudentIds, string ExamID)
        {
            string strCmdText = "update Stdnt_ExamInfo set OnlineState='0' where StudentId in (" + Func.AddFormat(StudentIds) + ")  and ExamId='" + EscapeSql(ExamID) + "' and OnlineState = '3'";
            return RemoteUniDac.ExecCommand(strCmdText);
        }

        /// <summary>
        /// Deletes the student's folder at ExamPage\&lt;ExamId&gt;\&lt;StudentId&gt; under the
        /// startup path, with the ExamId read from the student's Stdnt_ExamInfo row. Both paths are
        /// resolved with GetFullPath before the containment checks, so an id with "..\" that
        /// resolves outside its parent folder makes it return without deleting.
        /// </summary>
        public static void DeletePaper2(string strStudentId)
        {
            string maid = "select ExamId from Stdnt_ExamInfo where StudentId='" + EscapeSql(strStudentId) + "'";
            string msmid = RemoteUniDac.ExecuteScalar(maid).ToString().Trim();
            string strExamPageRoot = System.IO.Path.GetFullPath(Application.StartupPath + @"\ExamPage\");
            string strExamFolder = System.IO.Path.GetFullPath(strExamPageRoot + msmid + @"\");
            string strExamPagePath = System.IO.Path.GetFullPath(strExamFolder + strStudentId);
            // A blank ExamId resolves the exam folder to the ExamPage root itself, which fails the
            // first check, so nothing is deleted.
            if (!IsUnderFolder(strExamFolder, strExamPageRoot) || !IsUnderFolder(strExamPagePath, strExamFolder))
                return;
            if (System.IO.Directory.Exists(strExamPagePath))
                System.IO.Directory.Delete(strExamPagePath, true);
        }

        /// <summary>
        /// Appending the separator keeps a sibling like ExamPageX from matching ExamPage; trimming
        /// the path and requiring it to be longer than the root rejects the folder itself. The
        /// comparison ignores case.
        /// </summary>
        private static bool IsUnderFolder(string fullPath, string folder)
        {
            string root = folder.EndsWith(@"\") ? folder : folder + @"\";
            string path = fullPath.TrimEnd('\\');
            return path.StartsWith(root, StringComparison.OrdinalIgnoreCase) && path.Length > root.Length;
        }

        /// <summary>
        /// Sends the IP list in the SqlStringCollection field with command "WARNING" and returns
        /// the remote reply text.
        /// </summary>
        public static string SendWarning(List<string> lstIPs)
        {
            MessageBody request = new MessageBody();
            request.SqlStringCollection = lstIPs.ToArray();
            return SocketClient.CallRemoteService("WARNING", request);
        }

        /// <summary>
        /// Carries the exam id in StoreId and the list in SqlStringCollection with command
        /// "CLSEXAM", and returns the reply.
        /// </summary>
        public static string CloseEaxam(string examId,List<string> lst)
        {
            MessageBody request = new MessageBody();
            request.StoreId = examId;
            request.SqlStringCollection = lst.ToArray();
            return SocketClient.CallRemoteService("CLSEXAM",request);
        }
    }
}
