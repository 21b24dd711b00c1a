/*
 * Builds SQL text that reads examinee rows for certificate printing and runs it through
 * RemoteUniDac.ExecuteQuery, returning a DataSet whose table is named "Examnees". Each query
 * left-joins exam info to Exam_Time, so students without a matching time slot still appear, with
 * null start and end times. String values pass through SqlText before they are concatenated into
 * the query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorririx.API.Common;


namespace Lorririx.NetExam.BLL
{
    public class CertPrinter
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null, and concatenating null adds nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public static DataSet getStudents(string ExamId, string ExamTimeId)
        {
            string strCondition;
            // An empty ExamTimeId selects every session of the exam; null is not equal to
            // string.Empty, so it takes this branch and compares ExamTimeId with ''.
            if (ExamTimeId != string.Empty)
            {
                strCondition = "s.ExamId = '" + SqlText(ExamId) + "' and s.ExamTimeId = '" + SqlText(ExamTimeId) + "'";
            }
            else
            {
                strCondition = "s.ExamId = '" + SqlText(ExamId) + "'";
            }
            string strSQL = "select a.StudentId,a.ExamneeId,a.Name,a.Sex,a.Photo,s.RoomName,s.SeatNo,k.StartTime,k.EndTime from ((Stdnt_BaseInfo as a inner join Stdnt_ExamInfo s on a.StudentId = s.StudentId) left join Exam_Time k on s.ExamId=k.ExamId and s.ExamTimeId=k.ExamTimeId) where " + strCondition;
            return RemoteUniDac.ExecuteQuery(strSQL, "Examnees");
        }
        public static DataSet getStudents(string ExamId, List<string> lst)
        {
            string strSIds = "";
            foreach (string strId in lst)
            {
                strSIds += "'" + SqlText(strId) + "',";
            }
            // Removes the trailing comma, e.g. ["1","2"] becomes ('1','2').
            strSIds = "(" + strSIds.TrimEnd(',') + ")";

            string strSQL = "select a.StudentId,a.ExamneeId,a.Name,a.Sex,a.Photo,s.RoomName,s.SeatNo,k.StartTime,k.EndTime from ((Stdnt_BaseInfo as a inner join Stdnt_ExamInfo s on a.StudentId = s.StudentId) left join Exam_Time k on s.ExamId=k.ExamId and s.ExamTimeId=k.ExamTimeId) where s.ExamId ='" + SqlText(ExamId) + "' and  s.StudentId in " + strSIds;
            return RemoteUniDac.ExecuteQuery(strSQL, "Examnees");

        }
        public static DataSet getAllStudents(string strExamId)
        {
            // Takes name, sex and photo from Stdnt_ExamInfo itself rather than joining
            // Stdnt_BaseInfo, so no base-info row is required.
            string strSQL = "select s.StudentId,s.ExamneeId,s.Name,s.Sex,s.Photo,s.RoomName,s.SeatNo,k.StartTime,k.EndTime from (Stdnt_ExamInfo s left join Exam_Time k on s.ExamId=k.ExamId and s.ExamTimeId=k.ExamTimeId) where s.ExamId='" + SqlText(strExamId) + "'";
            return RemoteUniDac.ExecuteQuery(strSQL, "Examnees");

        }
        public static DataSet getSingleStudent(string studentId)
        {
            // Filters on StudentId alone, so a student listed under several exams yields one row
            // per exam.
            string strSQL = "select s.StudentId,s.ExamneeId,s.SchoolId,s.Name,s.Sex,s.Photo,s.RoomId,s.RoomName,s.ExamTimeId,s.SeatNo,k.StartTime,k.EndTime from(Stdnt_ExamInfo s left join Exam_Time k on s.ExamId=k.ExamId and s.ExamTimeId=k.ExamTimeId) where s.StudentId='" +  SqlText(studentId) +"'" ;
            return RemoteUniDac.ExecuteQuery(strSQL, "Examnees");
        }
    }
}
