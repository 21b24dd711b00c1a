/*
 * Builds, stores, reads and edits exam papers by composing SQL text and running it through the
 * question-store accessor held in storeFile. CreatePaper draws random questions for each parameter
 * row of a paper mode, then AddPaper writes the paper header and its question rows, taking the new
 * PaperId as the table's maximum id. Read, exchange and scoring methods then work on those
 * Paper_List and Paper_Questions rows by paper id or paper-question ID. Every method that queries
 * goes through storeFile, so only an instance built with a storeId can run them.
 */
using System;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using Lorririx.API.Common;
namespace Lorririx.NetExam.BLL
{
    public class PaperLogic
    {
        private PaperModeLogic modeBll = new PaperModeLogic();

        /// <summary>
        /// 当前题库
        /// </summary>
        private QuestionStoreDacRemote storeFile = null;

        public PaperLogic()
        {

        }

        public PaperLogic(string storeId)
        {
            storeFile = new QuestionStoreDacRemote(storeId);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 校验数值参数，非数值时返回NULL
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value.Trim();
            }
            return "NULL";
        }

        /// <summary>
        /// 读取试卷列表
        /// </summary>
        /// <param name="ModeId"></param>
        public DataTable ReadPaperList(string ModeId)
        {

            string sql = "select PaperId,paperName from Paper_List where ModeId = '" + SqlText(ModeId) + "'";
            DataSet table = storeFile.ExecuteQuery(sql, "Paper_List");
            // A null result from the store yields null; otherwise only the first table is
            // returned.
            if (table == null)
            {
                return null;
            }
            return table.Tables[0];
        }

        /// <summary>
        /// 读取试卷数量
        /// </summary>
        public int getPaperCount(string ModeId)
        {
            string sql = "select count(*) from Paper_List where ModeId = '" + SqlText(ModeId) + "'";
            string count = storeFile.ExecuteScalar(sql);
            return Func.ConvertToInt32(count);
        }

        /// <summary>
        /// 读取一张试卷ID
        /// </summary>
        public string getRandomPaperId(string ModeId)
        {
            return storeFile.getRandomPaperId(ModeId);
        }

        /// <summary>
        /// 获取自动生成的最大的试卷名称
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public int GetMaxPaperName(PaperModeEntity mode)
        {
            string result = "";

            string sql = "select paperName from Paper_List where PaperId in (select max(PaperId) from Paper_List where ModeId = '" + SqlText(mode.ModeId) + "')";
            string paperName = storeFile.ExecuteScalar(sql);

            if (paperName == null || paperName == "0" || paperName == string.Empty)
            {
                return 1;
            }
            else
            {
                result = paperName.Replace(mode.ModeName, "");
                if (result == "") return 1;

                return Func.ConvertToInt32(result) + 1;

            }


        }

        /// <summary>
        /// 根据试卷模式生成试卷
        /// </summary>
        public PaperEntity CreatePaper(PaperModeEntity mode, string paperName)
        {
            PaperEntity paper = new PaperEntity();
            paper.PaperName = paperName;
            paper.ModeId = mode.ModeId;
            paper.StoreId = mode.SourseStoreId;
            paper.TotalScore = mode.TotalScore;
            string filter = "";

            foreach (PaperModeParaEntity para in mode.ParaCollection)
            {
                //生成一条sql参数
                string easyLevelViewState = para.EasyLevel == "" ? "" : " and EasyLevel = '" + SqlText(para.EasyLevel) + "' ";
                string kownpointViewState = para.KownPoint == "" ? "" : " and KnowRange in (select DM from Store_KownPoint where MC in (" + Func.AddFormat(para.KownPoint) + ")) ";
                // The cast makes this floating-point division, so a Score of 10 over 4 questions
                // gives 2.5 for each question rather than 2.
                double scorePer = (double)para.Score / para.QuestionCount;
                // The filter built from earlier picks is appended, so questions already chosen for
                // earlier parameters are excluded from later draws.
                DataSet ds = storeFile.getRndSubjects(para.QuestionCount, "QuesType='" + SqlText(para.QuestionType) + "'" + easyLevelViewState + kownpointViewState + filter);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    PaperQuestionEntity q = new PaperQuestionEntity();
                    q.GroupQuestionID = ds.Tables[0].Rows[i]["QuesId"].ToString().Trim();
                    q.QuestionImagePath = ds.Tables[0].Rows[i]["imagePath"].ToString().Trim();
                    q.QuestionKnowpoint = ds.Tables[0].Rows[i]["KnowRange"].ToString().Trim();
                    q.QuestionMark = scorePer.ToString().Trim();
                    q.QuestionDescript = ds.Tables[0].Rows[i]["Descript"].ToString().Trim();
                    q.QuestionContent = ds.Tables[0].Rows[i]["Content"].ToString().Trim();
                    q.QuestionStraitGrade = ds.Tables[0].Rows[i]["EasyLevel"].ToString().Trim();
                    q.QuestionType = ds.Tables[0].Rows[i]["QuesType"].ToString().Trim();
                    q.QuestionXX1 = ds.Tables[0].Rows[i]["Option1"].ToString().Trim();
                    q.QuestionXX2 = ds.Tables[0].Rows[i]["Option2"].ToString().Trim();
                    q.QuestionXX3 = ds.Tables[0].Rows[i]["Option3"].ToString().Trim();
                    q.QuestionXX4 = ds.Tables[0].Rows[i]["Option4"].ToString().Trim();
                    q.QuestionXX5 = ds.Tables[0].Rows[i]["Option5"].ToString().Trim();
                    q.QuestionXX6 = ds.Tables[0].Rows[i]["Option6"].ToString().Trim();
                    //不包含已有的题目
                    filter = filter + " and QuesId<>" + q.GroupQuestionID;
                    paper.QuestionCollection.Add(q);
                }

            }
            //保存试卷
            AddPaper(paper);
            return paper;
        }

        /// <summary>
        /// 保存一份试卷到库中
        /// </summary>
        private void AddPaper(PaperEntity paper)
        {
            // Row count drives the next step: question rows are written only when the header
            // insert reports at least one affected row.
            string sql = "insert into Paper_List(paperName,ModeId,StoreId,TotalScore) values('" + SqlText(paper.PaperName) + "','" + SqlText(paper.ModeId) + "','" + SqlText(paper.StoreId) + "'," + paper.TotalScore + ")";
            if (storeFile.ExecCommand(sql) > 0)
            {
                // The new header's id is taken as the largest PaperId in the whole table, which
                // assumes the row just inserted holds the highest id.
                paper.PaperId = GetCurrentPaperId();
                for (int i = 0; i < paper.QuestionCollection.Count; i++)
                {
                    // OrderId is the 1-based position in QuestionCollection, so the third question
                    // gets 3; QuesId and the mark are written unquoted as numbers.
                    string sql2 = "insert into Paper_Questions(PaperId,QuesType,OrderId,QuesId,Score) values(" +
                        paper.PaperId + ",'" + SqlText(paper.QuestionCollection[i].QuestionType.Trim()) + "'," + System.Convert.ToString(i + 1) + "," +
                        paper.QuestionCollection[i].GroupQuestionID.Trim() + "," + paper.QuestionCollection[i].QuestionMark.Trim() + ")";
                    storeFile.ExecCommand(sql2);
                }
            }
        }

        /// <summary>
        /// 更新试卷名字
        /// </summary>
        public void UpdatePaperName(string paperId, string paperName)
        {
            // A non-numeric paperId becomes NULL in the condition, so no row matches.
            string sql = "update Paper_List set paperName = '" + SqlText(paperName) + "' where PaperId = " + SqlNumber(paperId);
            storeFile.ExecCommand(sql);
        }

        /// <summary>
        /// 生成试卷编号
        /// </summary>
        private string GetCurrentPaperId()
        {
            // The maximum is taken over all modes, not just the paper's own mode.
            string sql = "select max(PaperId) from Paper_List";
            return storeFile.ExecuteScalar(sql).ToString();
        }

        /// <summary>
        /// 删除试卷
        /// </summary>
        public void DeletePaper(string paperId)
        {
            // Question rows are deleted before the header row, so no Paper_Questions rows are left
            // pointing at a removed paper.
            string[] sqls ={ "delete from Paper_Questions where PaperId = " + SqlNumber(paperId), "delete from Paper_List where PaperId = " + SqlNumber(paperId) };
            storeFile.ExecCommand(sqls);
        }

        /// <summary>
        /// 读取一份试卷
        /// </summary>
        /// <param name="paperId">试卷编号</param>
        public DataSet ReadPaper(string paperId, string storeId, string modeId)
        {
            //查询方式1：
            string getMode = "select QuesType,sum(Score) as Score,sum(Amount) as Amount from Mode_Param where ModeId = '" + SqlText(modeId) + "' group by QuesType";
            // The first query joins each paper slot to its stored question; the second fetches
            // operation steps for every question in the paper.
            string[] sqls = { "select a.Id,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = " + SqlNumber(paperId), "select QuesId,StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = " + SqlNumber(paperId) + ")" };
            string[] tableNames = { "question", "oprateQuestion" };

            //模式题目数量及各类题目分数 

            DataSet modeCountAndScore = RemoteUniDac.ExecuteQuery(getMode, "mode");
            //具体题目
            DataSet paper = storeFile.ExecuteQuery(sqls, tableNames);
            // A copy is added because a DataTable already owned by one DataSet cannot be added to
            // another; the result holds tables question, oprateQuestion and mode.
            paper.Tables.Add(modeCountAndScore.Tables["mode"].Copy());

            return paper;
        }
        /// <summary>
        /// 读取试卷
        /// </summary>
        public DataSet ReadPaper(string paperId)
        {

            //查询方式2：仅能查询试题及分数：不能查询模式数量和分数
            string[] sqls = { "select a.ID,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = " + SqlNumber(paperId), "select QuesId,StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = " + SqlNumber(paperId) + ")" };
            string[] tableNames = { "question", "oprateQuestion" };

            //具体题目
            DataSet paper = storeFile.ExecuteQuery(sqls, tableNames);
            return paper;
        }

        /// <summary>
        /// 读取同类题
        /// </summary>
        public DataSet readSameQuestions(string paperId, string questionType)
        {
            //读取同类题型中除试卷中的题目之外的所有题目
            string sql = string.Format("select * from Store_Questions where QuesType ='{0}' and QuesId not in (select QuesId from  Paper_Questions where PaperId ={1} and QuesType = '{2}')", SqlText(questionType), SqlNumber(paperId), SqlText(questionType));
            DataSet sameQuestions = storeFile.ExecuteQuery(sql, "Store_Questions");
            return sameQuestions;
        }

        /// <summary>
        /// 更换试题
        /// </summary>
        public DataSet ExchangeQuestion(string paperQuestionId, string storeQuestionId)
        {
            // Repoints one paper slot, chosen by its ID, to another store question while keeping
            // its OrderId and Score.
            string sql = string.Format("update Paper_Questions set QuesId ={0} where ID = {1}", SqlNumber(storeQuestionId), SqlNumber(paperQuestionId));
            if (storeFile.ExecCommand(sql) > 0)
            {
                //查询方式1：                
                string[] sqls = { "select a.ID,a.OrderId,a.Score,b.* from Paper_Questions as a inner join  Store_Questions as b on a.QuesId = b.QuesId where a.ID = " + SqlNumber(paperQuestionId), "select QuesId,StepDescript from Store_OprateStep where QuesId = " + SqlNumber(storeQuestionId) };
                string[] tableNames = { "question", "oprateQuestion" };
                DataSet newOprateQuestion = storeFile.ExecuteQuery(sqls, tableNames);
                return newOprateQuestion;
            }
            else
            {
                // Null signals that no slot was updated, for example an unknown or non-numeric
                // paperQuestionId.
                return null;
            }
        }
        /// <summary>
        /// 根据题目代码查询操作步骤
        /// </summary>
        public DataTable getOprateStepByQuestId(string QuestionId)
        {
            string sqlString = "select * from Store_OprateStep where QuesId = " + SqlNumber(QuestionId);
            // Returns the first table of the query result.
            return storeFile.ExecuteQuery(sqlString, "Store_OprateStep").Tables[0];
        }

        /// <summary>
        /// Returns the stored score of one paper slot as text, exactly as the store's scalar query
        /// gives it.
        /// </summary>
        public string getQuestionMark(string paperQuestionId)
        {
            string sql = string.Format("select Score from Paper_Questions where Id = {0}", SqlNumber(paperQuestionId));
            return storeFile.ExecuteScalar(sql);
        }


        /// <summary>
        /// Returns the affected row count; a non-numeric mark is written as NULL.
        /// </summary>
        public int setQuestionMark(string paperQuestionId, string mark)
        {
            string sql = string.Format("update Paper_Questions set Score = {0} where Id = {1}", SqlNumber(mark), SqlNumber(paperQuestionId));
            return storeFile.ExecCommand(sql);
        }
    }
}
