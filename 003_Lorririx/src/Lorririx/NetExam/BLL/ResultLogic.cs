/*
 * Reads, summarises and changes exam results in a remote database, and forwards paper and judging
 * requests to a socket service. Most queries are built as SQL text: text values pass through
 * SqlText and numeric values through SqlNumber before they are placed in the command. The text
 * then goes to RemoteUniDac, which returns DataSets or affected counts. The only shared state read
 * here is SysEnv: the user role and id limit which exams are listed, and the data source name
 * picks the dialect used for statistics. Judged scores are written back with named parameters
 * instead of built text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;

using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own, so calls may come in any order.
    /// </summary>
    public class ResultLogic
    {
        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a single-quoted SQL literal without
        /// ending it early; for example O'Neil becomes O''Neil. Null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns caller text into a plain numeric literal for SQL, or throws FormatException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            double number;
            // Float style allows surrounding spaces, a sign, a decimal point and an exponent, but
            // no thousands separator. So " 85.5 " parses, "1e2" parses as 100, and "1,5" is
            // rejected. NaN and infinity are rejected because they would not print as numbers.
            if (value == null || !double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number) || double.IsNaN(number) || double.IsInfinity(number))
            {
                throw new FormatException();
            }
            // The round-trip format with the invariant culture always uses a dot as the decimal
            // mark, so 85.5 is written as 85.5 whatever the machine's locale.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the zone and school tables in one DataSet; each result table is named after its
        /// source table.
        /// </summary>
        public static DataSet ReadZoneTreeData(string zoneCode)
        {
            string eZone = zoneCode.TrimEnd('0');

            string[] CmdTextArray = new string[] { "select * from Code_Zone", "select * from Schl_BaseInfo" };
            string[] TablesArray = new string[] { "Code_Zone", "Schl_BaseInfo" };

            // Both statements run in one call, and each result lands in the table whose name has
            // the same index in TablesArray.
            DataSet dsData = RemoteUniDac.ExecuteQuery(CmdTextArray, TablesArray);

            return dsData;
        }

        /// <summary>
        /// Returns the SchoolName from the first row ExecuteScalar yields, or an empty string when
        /// the query returns null.
        /// </summary>
        public static string getSchoolName()
        {
            string sqlStr = "select SchoolName from Schl_BaseInfo";
            object objSchoolName = RemoteUniDac.ExecuteScalar(sqlStr);
            return objSchoolName == null ? "" : objSchoolName.ToString();
        }

        /// <summary>
        /// Lists exams for the current user.
        /// </summary>
        public static DataSet ReadExamInfo()
        {
            string sqlStr = "select ExamId,ExamName,TrainMode from Exam_List";
            // An empty role or roles "1", "2", "4" and "0" see every exam; any other role sees
            // only exams whose Master equals the current user id.
            if (!(SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1" || SysEnv.UserRole == "2" || SysEnv.UserRole == "4" || SysEnv.UserRole == "0"))
            {
                sqlStr = "select ExamId,ExamName,TrainMode from Exam_List where Master = '" + SqlText(SysEnv.UserId) + "'";
            }
            return RemoteUniDac.ExecuteQuery(sqlStr, "Exam_List");
        }

        /// <summary>
        /// Asks the given server and port directly, and returns only exams whose State is '1'.
        /// </summary>
        public static DataSet ReadExamInfo(string serverIP, int iPort)
        {
            string sqlStr = "select * from Exam_List where State = '1'";
            return RemoteUniDac.ExecuteQuery(serverIP, iPort, sqlStr, "Exam_List");
        }

        /// <summary>
        /// Lists every result of one exam with the student's name, lowest TotalScore first. Results
        /// whose student has no Stdnt_BaseInfo row are dropped by the inner join.
        /// </summary>
        public static DataSet ReadResult(string examId)
        {
            examId = SqlText(examId);
            string sqlStr = "select a.ID,a.ExamId,a.StudentId,x.Name,a.JudgeDate,a.Single,a.Multi,a.Calking,a.Judge,a.Oprate,a.TotalScore,a.Level from (Rslt_List as a inner join Stdnt_BaseInfo as x on a.StudentId = x.StudentId) where a.ExamId = '" + examId + "' order by a.TotalScore asc";
            return RemoteUniDac.ExecuteQuery(sqlStr, "Rslt_List");
        }

        /// <summary>
        /// Gives one row per student registered for the exam in Stdnt_ExamInfo, joined to that
        /// student's best result.
        /// </summary>
        public static DataSet ReadTopResult(string examId)
        {
            examId = SqlText(examId);
            // The subquery keeps a result only when no other result for the same student and exam
            // has a higher TotalScore, so two attempts tied at the top both survive and the
            // student appears twice. Students with no result get a fixed placeholder text in
            // JudgeDate and nulls in the score columns.
            string sqlStr = string.Format("select a.StudentId,a.Name,b.ExamId,(case when t.JudgeDate is null then '(缺交)' else t.JudgeDate end) as JudgeDate,t.Single,t.Multi,t.Calking,t.Judge,t.Oprate,t.Apply,t.TotalScore,t.Level from Stdnt_BaseInfo as a inner join Stdnt_ExamInfo as b on a.StudentId = b.StudentId left join (select * from Rslt_List as r where r.ExamId = '{0}' and  not exists(select * from Rslt_List where r.TotalScore<TotalScore and r.ExamId=ExamId and r.StudentId = StudentId)) as t on b.StudentId = t.StudentId and b.ExamId = t.ExamId where b.ExamId = '{0}'", examId);
            return RemoteUniDac.ExecuteQuery(sqlStr, "Rslt_List");
        }

        /// <summary>
        /// Returns two tables for one exam and school: the results list, lowest total first, and a
        /// score-band summary named stactis.
        /// </summary>
        public static DataSet getResult(string ExamId, string SchoolId)
        {
            ExamId = SqlText(ExamId);
            SchoolId = SqlText(SchoolId);
            string[] sqlStr = new string[2];
            sqlStr[0] = "select  a.ID,a.ExamId,a.StudentId,x.Name,a.Single,a.Multi,a.Calking,a.Judge,a.Oprate,a.TotalScore,a.Level  from (Rslt_List as a inner join Stdnt_BaseInfo as x on a.StudentId = x.StudentId) where a.ExamId = '" + ExamId + "' and a.SchoolId = '" + SchoolId + "' order by a.TotalScore asc";
            // The inner query groups by exact totalscore and puts each group's count into the
            // column for its band, leaving the other columns null. The outer SUM adds them up. For
            // scores 55, 55 and 72 the first band gets 2 and the third gets 1, while bands with no
            // scores come back null rather than 0. Totals above 100 fall in no band.
            sqlStr[1] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from Rslt_List where ExamId = '" + ExamId + "' and SchoolId = '" + SchoolId + "' group by totalscore) t ";
            string[] TablesArray = new string[] { "Rslt_List","stactis" };

            return RemoteUniDac.ExecuteQuery(sqlStr, TablesArray);
        }

        public static DataSet getStudentResult(string examId, string studentId)
        {
            examId = SqlText(examId);
            studentId = SqlText(studentId);
            string sqlStr = "select a.ID,a.ExamId,a.StudentId,x.Name,a.JudgeDate,e.ExamName,a.Single,a.Multi,a.Calking,a.Judge,a.Oprate,a.Apply,a.TotalScore,a.Level  from ((Rslt_List as a inner join Exam_List as e on a.ExamId=e.ExamId) inner join Stdnt_BaseInfo as x on a.StudentId = x.StudentId)  where a.StudentId = '" + studentId + "' and a.ExamId = '" + examId + "'";
            return RemoteUniDac.ExecuteQuery(sqlStr, "Rslt_List");
        }

        /// <summary>
        /// Only question types "4" and "6" are summed. Type 4 goes to Calking and type 6 to Apply,
        /// each rounded to two places. A Subject with no Result attribute counts as 0, and one with
        /// no QuesType attribute throws NullReferenceException.
        /// </summary>
        public static int SaveJudgeResults(XmlDocument xmlPaper, string studentId, string examId, string judgDate)
        {
            double dbApp = 0;
            double dbCal = 0;
            double dbDis = 0;
            double dbEstimate = 0;
            double dbAnalyze = 0;

            XmlNodeList xlNodes = xmlPaper.SelectNodes("//Subject");
            foreach (XmlNode xmlEls in xlNodes)
            {
                string strType = xmlEls.Attributes["QuesType"].Value.ToString().Trim();
                string strScore = xmlEls.Attributes["Result"] == null ? "0" : xmlEls.Attributes["Result"].Value.Trim();

                switch (strType)
                {
                    case "4":
                        dbEstimate += Func.ConvertToDouble(strScore);
                        break;
                    case "6":
                        dbAnalyze += Func.ConvertToDouble(strScore);
                        break;
                }
            }

            // studentId, examId and judgDate are bound as parameters rather than spliced into
            // text, so they need no SqlText.
            SerialParameter[] serParas = new SerialParameter[5];
            serParas[0] = new SerialParameter("@p1", studentId);
            serParas[1] = new SerialParameter("@p2", examId);
            serParas[2] = new SerialParameter("@p7", Math.Round(dbEstimate, 2));
            serParas[3] = new SerialParameter("@p8", Math.Round(dbAnalyze, 2));
            serParas[4] = new SerialParameter("@p3", judgDate);

            // TotalScore is rebuilt from the stored Single, Multi, Judge and Oprate plus the two
            // new parts. Matching on JudgeDate updates only the
            // attempt judged on that date. Returns the affected row count.
            string sqlUpdateResult = "update Rslt_List set Calking = @p7,Apply = @p8,TotalScore = Single+Multi+Judge+Oprate+@p7+@p8 where StudentId = @p1 and ExamId = @p2 and JudgeDate = @p3";
            return RemoteUniDac.ExecCommand(sqlUpdateResult, serParas);
        }

        /// <summary>
        /// Any data source name other than exactly "SQLite" takes the OLE DB form of the statistics
        /// queries.
        /// </summary>
        public static DataSet getTotal(string ExamId, string prodId)
        {
            if (SysEnv.DataSourse == "SQLite")
            {
                return getSqliteTotal(ExamId, prodId);
            }
            else
            {
                return getOledbTotal(ExamId, prodId);
            }
        }

        /// <summary>
        /// Builds four queries whose grouping depends on the zone code in prodId. They give
        /// per-group maximum, minimum and average with a placeholder Passing of 0, a per-group
        /// count of totals at least 60, a per-group count of all totals, and the score-band table.
        /// Afterwards, Passing is turned into a percentage. A null prodId throws
        /// NullReferenceException at EndsWith.
        /// </summary>
        private static DataSet getSqliteTotal(string ExamId, string prodId)
        {
            ExamId = SqlText(ExamId);
            prodId = SqlText(prodId);
            string[] sqlStr = new string[4];

            // Codes ending in "0000" group results by Code_Zone rows that match the start of a
            // school's ZoneCode through LIKE. Codes ending only in "00" group by exact ZoneCode
            // equal to DM. Any other code groups by school. For example, 310000 takes the first
            // branch, 310100 the second and 310101 the third.
            if (prodId.EndsWith("0000"))
            {
                sqlStr[0] = "select a.ExamId,d.DM,d.MC, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId inner join Code_Zone as d on b.ZoneCode like substr(d.DM,0,4)||'%' where a.ExamId = '" + ExamId + "'  group by d.DM,d.MC order by d.DM";
                sqlStr[1] = "select d.DM, count(a.totalScore) as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId inner join Code_Zone as d on b.ZoneCode like substr(d.DM,0,4)||'%' where a.ExamId = '" + ExamId + "'   and a.totalScore>=60 group by d.DM order by d.DM";
                sqlStr[2] = "select d.DM, count(a.totalScore) as totalCount from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) inner join Code_Zone as d on b.ZoneCode like substr(d.DM,0,4)||'%' where a.ExamId = '" + ExamId + "'  group by d.DM order by d.DM";
                // Only this band query is narrowed to the zone prefix from SchoolLogic.ZonePrefix.
                // The first three queries cover every zone that has results for the exam.
                sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "' and b.ZoneCode like '" + SchoolLogic.ZonePrefix(prodId) + "%' group by a.totalscore) t ";
            }
            else
            {
                if (prodId.EndsWith("00"))
                {
                    sqlStr[0] = "select a.ExamId,d.DM,d.MC, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from  Rslt_List as a  inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId inner join Code_Zone as d on b.ZoneCode = d.DM where a.ExamId = '" + ExamId + "'  group by d.DM,d.MC order by d.DM";
                    sqlStr[1] = "select d.DM, count(a.totalScore) as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId inner join Code_Zone as d on b.ZoneCode = d.DM where a.ExamId = '" + ExamId + "'   and a.totalScore>=60 group by d.DM order by d.DM";
                    sqlStr[2] = "select d.DM, count(a.totalScore) as totalCount from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId inner join Code_Zone as d on b.ZoneCode = d.DM where a.ExamId = '" + ExamId + "'  group by d.DM order by d.DM";
                    sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "' and b.ZoneCode like '" + SchoolLogic.ZonePrefix(prodId) + "%' group by a.totalscore) t ";
                }
                else
                {
                    // In the school-level branch, SchoolId is aliased as DM and SchoolName as MC,
                    // so the merge loop below and callers read the same columns as in the zone
                    // branches.
                    sqlStr[0] = "select a.ExamId,b.SchoolId as DM,b.SchoolName as MC, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId where a.ExamId = '" + ExamId + "'  group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[1] = "select b.SchoolId as DM, count(a.totalScore) as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId  where a.ExamId = '" + ExamId + "'  and a.totalScore>=60 group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[2] = "select b.SchoolId as DM, count(a.totalScore) as totalCount from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId  where a.ExamId = '" + ExamId + "'  group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "'  group by a.totalscore) t ";
                }
            }
            string[] tablesArray = new string[] { "Rslt_List", "Passing", "All", "stactis" };
            // The table names are matched by index to sqlStr, so Passing and All must stay second
            // and third for the lookups below.
            DataSet dataSet = RemoteUniDac.ExecuteQuery(sqlStr, tablesArray);

            // For each group row, the pass rate is the passing count over the total count, times
            // 100, rounded to two places. For example, 45 passing out of 60 gives 75. A group with
            // no passing row keeps the 0 the query put in Passing.
            foreach (DataRow row in dataSet.Tables["Rslt_List"].Rows)
            {
                double percent = 0;
                string schoolID = row["DM"].ToString();

                DataRow[] rows = dataSet.Tables["Passing"].Select("DM = '" + schoolID + "'");
                DataRow[] rows1 = dataSet.Tables["All"].Select("DM = '" + schoolID + "'");

                if (rows1.Length > 0 && rows.Length > 0)
                {
                    double passing = Func.ConvertToInt32(rows[0]["Passing"].ToString().Trim());
                    double total = Func.ConvertToInt32(rows1[0]["totalCount"].ToString().Trim());

                    // The total > 0 check keeps a zero count from producing a division result. The
                    // rate then stays 0.
                    if (total > 0) percent = Math.Round(passing * 100 / total, 2);
                    row["Passing"] = percent;
                }
            }
            // The helper tables are dropped once their counts are folded into Rslt_List, so
            // callers get only Rslt_List and stactis.
            dataSet.Tables.Remove("Passing");
            dataSet.Tables.Remove("All");
            // AcceptChanges marks the Passing edits as unchanged, so the returned set carries no
            // pending row changes.
            dataSet.AcceptChanges();

            return dataSet;
        }

        /// <summary>
        /// Does the same as the SQLite version in the OLE DB dialect: it joins strings with + and
        /// uses substring instead of || and substr. It also adds a Person column with the row count
        /// per group. The merge loop and the removal of the helper tables are identical.
        /// </summary>
        private static DataSet getOledbTotal(string ExamId, string prodId)
        {
            ExamId = SqlText(ExamId);
            prodId = SqlText(prodId);
            string[] sqlStr = new string[4];

            if (prodId.EndsWith("0000"))
            {
                // Code_Zone is right-joined here. The WHERE test on a.ExamId still needs a result
                // row, so zones without results for the exam do not appear.
                sqlStr[0] = "select a.ExamId,d.DM,d.MC,count(*) as Person, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from ((Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) right join Code_Zone as d on b.ZoneCode like substring(d.DM,0,4)+'%') where a.ExamId = '" + ExamId + "'  group by d.DM,d.MC order by d.DM";
                sqlStr[1] = "select d.DM, count(a.totalScore) as Passing from ((Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) inner join Code_Zone as d on b.ZoneCode like substring(d.DM,0,4)+'%') where a.ExamId = '" + ExamId + "'   and a.totalScore>=60 group by d.DM order by d.DM";
                sqlStr[2] = "select d.DM, count(a.totalScore) as totalCount from ((Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) inner join Code_Zone as d on b.ZoneCode like substring(d.DM,0,4)+'%') where a.ExamId = '" + ExamId + "'  group by d.DM order by d.DM";
                sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "' and b.ZoneCode like '" + SchoolLogic.ZonePrefix(prodId) + "%' group by a.totalscore) t ";
            }
            else
            {
                if (prodId.EndsWith("00"))
                {
                    sqlStr[0] = "select a.ExamId,d.DM,d.MC,count(*) as Person, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from  ((Rslt_List as a  inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) right join Code_Zone as d on b.ZoneCode = d.DM) where a.ExamId = '" + ExamId + "'  group by d.DM,d.MC order by d.DM";
                    sqlStr[1] = "select d.DM, count(a.totalScore) as Passing from ((Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) inner join Code_Zone as d on b.ZoneCode = d.DM) where a.ExamId = '" + ExamId + "'   and a.totalScore>=60 group by d.DM order by d.DM";
                    sqlStr[2] = "select d.DM, count(a.totalScore) as totalCount from ((Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) inner join Code_Zone as d on b.ZoneCode = d.DM) where a.ExamId = '" + ExamId + "'  group by d.DM order by d.DM";
                    sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "' and b.ZoneCode like '" + SchoolLogic.ZonePrefix(prodId) + "%' group by a.totalscore) t ";
                }
                else
                {
                    sqlStr[0] = "select a.ExamId,b.SchoolId as DM,b.SchoolName as MC,count(*) as Person, max(a.TotalScore) as maxScore,min(a.TotalScore) as minScore,round(avg(a.TotalScore),2) as avgScore,0 as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId where a.ExamId = '" + ExamId + "'  group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[1] = "select b.SchoolId as DM, count(a.totalScore) as Passing from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId  where a.ExamId = '" + ExamId + "'  and a.totalScore>=60 group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[2] = "select b.SchoolId as DM, count(a.totalScore) as totalCount from Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId  where a.ExamId = '" + ExamId + "'  group by b.SchoolId,b.SchoolName order by b.SchoolId";
                    sqlStr[3] = "select sum(不及格) as 不及格,sum(六十至七十) as 六十至七十,sum(七十至八十) as 七十至八十,sum(八十至九十) as 八十至九十,sum(九十以上) as 九十以上 from (select (case when totalscore < 60 then sum(1) end ) as '不及格',(case when totalscore >= 60 and totalscore < 70 then sum(1)  end ) as '六十至七十',(case when totalscore >= 70 and totalscore < 80 then sum(1)  end ) as '七十至八十',(case when totalscore >= 80 and totalscore < 90 then sum(1)  end ) as '八十至九十',(case when totalscore >= 90 and totalscore <= 100 then sum(1)  end ) as '九十以上' from (Rslt_List as a inner join Schl_BaseInfo as b on a.SchoolId = b.SchoolId) where a.ExamId = '" + ExamId + "'  group by a.totalscore) t ";
                }
            }
            string[] tablesArray = new string[] { "Rslt_List", "Passing", "All", "stactis" };
            DataSet dataSet = RemoteUniDac.ExecuteQuery(sqlStr, tablesArray);

            foreach (DataRow row in dataSet.Tables["Rslt_List"].Rows)
            {
                double percent = 0;
                string schoolID = row["DM"].ToString();

                DataRow[] rows = dataSet.Tables["Passing"].Select("DM = '" + schoolID + "'");
                DataRow[] rows1 = dataSet.Tables["All"].Select("DM = '" + schoolID + "'");

                if (rows1.Length > 0 && rows.Length > 0)
                {
                    double passing = Func.ConvertToInt32(rows[0]["Passing"].ToString().Trim());
                    double total = Func.ConvertToInt32(rows1[0]["totalCount"].ToString().Trim());

                    if (total > 0) percent = Math.Round(passing * 100 / total, 2);
                    row["Passing"] = percent;
                }
            }
            dataSet.Tables.Remove("Passing");
            dataSet.Tables.Remove("All");
            dataSet.AcceptChanges();

            return dataSet;
        }

        /// <summary>
        /// Writes every school and the results of one exam to fileName through CryptoFile, with the
        /// tables named Schl_BaseInfo and Rslt_List.
        /// </summary>
        public static void ExportResult(string ExamId, string fileName)
        {
            string[] CmdTextArray = new string[] { "select * from Schl_BaseInfo", "select * from Rslt_List where ExamId = '" + SqlText(ExamId) + "'" };
            string[] TablesArray = new string[] { "Schl_BaseInfo", "Rslt_List" };

            DataSet dsData = RemoteUniDac.ExecuteQuery(CmdTextArray, TablesArray);

            CryptoFile crypto = new CryptoFile();
            crypto.WriteXml(dsData, fileName);
        }

        /// <summary>
        /// Reads a file written by ExportResult and hands each table to RemoteUniDac.ImportInto
        /// under its own name, in the DataSet's table order. For an exported file that order is
        /// schools first, then results.
        /// </summary>
        public static void ImportResult(string fileName)
        {
            CryptoFile crypto = new CryptoFile();
            DataSet recvSet = crypto.ReadXml(fileName);

            foreach (DataTable dataTb in recvSet.Tables)
            {
                RemoteUniDac.ImportInto(dataTb, dataTb.TableName);
            }
        }

        /// <summary>
        /// SqlNumber runs before any command is sent, so a non-numeric recId throws FormatException
        /// and nothing is deleted.
        /// </summary>
        public static void Del(string recId)
        {
            string cmdStr = "delete from Rslt_List where ID=" + SqlNumber(recId);
            RemoteUniDac.ExecCommand(cmdStr);
        }

        /// <summary>
        /// Deletes every row of Rslt_List for all exams, with no filter.
        /// </summary>
        public static void Clear()
        {
            string cmdStr = "delete from Rslt_List";
            RemoteUniDac.ExecCommand(cmdStr);
        }

        /// <summary>
        /// Returns the level rules, highest Score first.
        /// </summary>
        public static DataSet ReadLevelRule()
        {
            string queryStr = "select * from Rslt_Level order by Score desc";
            return RemoteUniDac.ExecuteQuery(queryStr, "Rslt_Level");
        }

        /// <summary>
        /// Adds a level rule. The name is quoted as text and the score goes in as a bare number, so
        /// a score that will not parse throws FormatException before the insert.
        /// </summary>
        public static void AddLevelItem(string levelName, string score)
        {
            string cmdStr = string.Format("insert into Rslt_Level(Level,Score) values('{0}',{1})", SqlText(levelName), SqlNumber(score));
            RemoteUniDac.ExecCommand(cmdStr);
        }

        public static void DelLevelItem(string id)
        {
            string sqlDel = string.Format("delete from Rslt_Level where ID = {0}", SqlNumber(id));
            RemoteUniDac.ExecCommand(sqlDel);
        }

        /// <summary>
        /// Both score and id must parse as numbers, or FormatException is thrown and no update is
        /// sent.
        /// </summary>
        public static void UpdateLevelItem(string id,string levelName,string score)
        {
            string cmdStr = string.Format("update Rslt_Level set Level = '{0}',Score = {1} where  ID = {2}", SqlText(levelName), SqlNumber(score), SqlNumber(id));
            RemoteUniDac.ExecCommand(cmdStr);
        }

        /// <summary>
        /// Runs per-question error statistics for one exam against the question store linked to
        /// that exam. It gives one table of per-question totals joined to the question text and
        /// key, and one table of the wrong answers.
        /// </summary>
        public static DataSet getResultQuestion(string examId)
        {
            // When the exam has no linked mode or store, this is an empty string, and that empty
            // id is what QuestionStoreDacRemote receives.
            string storeId = getStoreIdByExamId(examId);
           
            QuestionStoreDacRemote questionDac = new QuestionStoreDacRemote(storeId);

            string[] sqlText = new string[2];

            // For each question, shutTimes counts answer rows, ErrTimes adds up the errors, and
            // ErrPer is the percentage of rows with any error. With 4 rows and 1 wrong, ErrPer is
            // 1.00 / 4.00 * 100 = 25. If no row has an error, the CASE yields only nulls and
            // ErrPer is null. The 1.00 literals keep the division from being integer division.
            sqlText[0] = "select a.quesType,a.Descript,a.QuesKey,b.* from Store_Questions as a inner join (select QuesId,sum(1) as shutTimes,sum(ErrTimes) as ErrTimes,sum(case when ErrTimes>0 then 1.00 end)/sum(1.00)*100 as ErrPer from Rslt_Questions where ExamId = '" + SqlText(examId) + "' group by QuesId) as b on a.QuesId = b.QuesId ";
            sqlText[1] = "select StudentId,QuesId,Answer from Rslt_Questions where ExamId = '" + SqlText(examId) + "' and ErrTimes > 0";

            // The second result table is named Stdnt_BaseInfo, although its rows come from
            // Rslt_Questions.
            string[] tables = new string[2] { "Rslt_Questions", "Stdnt_BaseInfo" };

            return questionDac.ExecuteQuery(sqlText, tables);
        }

        /// <summary>
        /// Follows the exam's ModeId to Mode_List and returns its StoreId trimmed, or an empty
        /// string when the query returns null.
        /// </summary>
        private static string getStoreIdByExamId(string ExmaId)
        {
            string strComm = string.Format("select b.StoreId from Exam_List as a inner join Mode_List as b on a.ModeId = b.ModeId where a.ExamId ='{0}'", SqlText(ExmaId) );

            object objStoreId = RemoteUniDac.ExecuteScalar(strComm);

            return objStoreId == null ? "" : objStoreId.ToString().Trim();
        }

        /// <summary>
        /// Fetches one student's paper from the socket service using the key examId, a backslash
        /// and sid, plus the date. LoadXml throws XmlException if the returned text is not
        /// well-formed XML.
        /// </summary>
        public static XmlDocument getPaperDocument(string sid,string examId,string strDate)
        {
            string strXml = SocketClient.CallRemotePaper(examId+"\\"+sid,strDate);

            XmlDocument docXml = new XmlDocument();
            docXml.LoadXml(strXml);

            return docXml;
        }

        /// <summary>
        /// Sends the JUDGEPAPER command with the exam id in the StoreId field and the papers in
        /// SqlStringCollection, and returns the service's reply text unchanged.
        /// </summary>
        public static string JudgePaper(string examId, List<string> lstPapers)
        {
            MessageBody msgBody = new MessageBody();
            msgBody.StoreId = examId;
            msgBody.SqlStringCollection = lstPapers.ToArray();

            string retResult = SocketClient.CallRemoteService("JUDGEPAPER", msgBody);

            return retResult;
        }

        /// <summary>
        /// Lists each distinct exam id and name pair found in the results, under the table name
        /// Exam_List.
        /// </summary>
        public static DataSet getHistoryExamList()
        {
            string cmdText = "select distinct ExamId,ExamName from Rslt_List";
            return RemoteUniDac.ExecuteQuery(cmdText, "Exam_List");
        }

        public static DataSet getHistoryResult(string examId)
        {
            string cmdText = string.Format("select * from Rslt_List where ExamId = '{0}'", SqlText(examId));
            return RemoteUniDac.ExecuteQuery(cmdText, "Rslt_List");
        }

        /// <summary>
        /// Sends one colon-separated command of the form UPRESULT:serverIP:examID and returns the
        /// service's reply.
        /// </summary>
        public static string UploadResult(string serverIP, string examID)
            {
            return SocketClient.CallRemoteService("UPRESULT:" + serverIP + ":" + examID);
        }

    } 
}
