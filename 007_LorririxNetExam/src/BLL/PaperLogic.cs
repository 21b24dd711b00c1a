/*
 * Builds and reads exam papers against one question store. A caller creates PaperLogic with a
 * store id, and the QuestionStoreDac made then serves every query except the three-argument
 * ReadPaper, which opens its own. AutoCreatePaper walks a paper mode's sections. For each section
 * it asks the store for random questions filtered by type, difficulty and knowledge point, and
 * maps each row to a PaperQuestionEntity. ReadPaper and ReadPaperByQuesId rebuild those entities
 * from saved paper rows or from a list of question ids, and SQL is built as text with mode, type,
 * difficulty and id values passed through SqlValue, SqlId or SqlIdList first.
 */
using System;
using System.Data;
using System.Globalization;
using Lorririx.API;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    public class PaperLogic
    {
        /// <summary>
        /// Created in the constructor and used by every instance method except the three-argument
        /// ReadPaper.
        /// </summary>
        QuestionStoreDac store = null;

        /// <summary>
        /// storeId goes straight to QuestionStoreDac, and nothing here checks it.
        /// </summary>
        public PaperLogic(string storeId)
        {
            store = new QuestionStoreDac(storeId);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal; for example
        /// O'Neil becomes O''Neil. Null is returned as null, and when it is concatenated later it
        /// becomes an empty literal ''.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Only validates. The trimmed text must parse as a long (invariant culture, optional
        /// sign), or ArgumentException is thrown. The original untrimmed string is returned, and
        /// callers splice the raw paperId into unquoted SQL, so ' 42 ' passes the check and is used
        /// with its spaces.
        /// </summary>
        private static string SqlId(string value)
        {
            long number;
            if (value == null || !long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                throw new ArgumentException("Invalid id: " + value);
            }
            return value;
        }

        /// <summary>
        /// Checks a comma-separated id list such as 12,15 or '12','15'. Each item is trimmed, one
        /// pair of surrounding single quotes is removed, and the rest must pass SqlId. Any bad item
        /// throws, and so does an empty string, because Split yields one empty item. The input is
        /// returned unchanged, quotes included.
        /// </summary>
        private static string SqlIdList(string values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            foreach (string part in values.Split(','))
            {
                string item = part.Trim();
                if (item.Length >= 2 && item[0] == '\'' && item[item.Length - 1] == '\'')
                {
                    item = item.Substring(1, item.Length - 2);
                }
                SqlId(item);
            }
            return values;
        }

        /// <summary>
        /// 获取试卷模板列表
        /// </summary>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public DataTable ReadPaperList(string ModeId)
        {
            // Returns only the PaperId and paperName columns of the single result table. ModeId is
            // quoted and escaped with SqlValue.
            string sql = "select PaperId,paperName from Paper_List where ModeId = '" + SqlValue(ModeId) + "'";
            return store.ExecuteQuery(sql, "Paper_List").Tables[0];
        }

        /// <summary>
        /// Hands ModeId as given to the store object created in the constructor.
        /// </summary>
        public string getRandomPaperId(string ModeId)
        {
            return store.getRandomPaperId(ModeId);
        }

        /// <summary>
        /// 读取试题存储库
        /// </summary>
        public DataSet ReadQuestionStore()
        {
            // Loads every row of both store tables in one call. The tables array names the results
            // by position, so the first query becomes question and the second becomes
            // oprateQuestion.
            string[] sqls = new string[]{
                "select * from Store_Questions",
                "select * from Store_OprateStep"
            };
            string[] tables = new string[]{
                "question",
                "oprateQuestion"
            };
            return store.ExecuteQuery(sqls, tables);
        }

        /// <summary>
        /// 自动组卷
        /// </summary>
        public PaperEntity AutoCreatePaper(PaperModeEntity mode,string paperName)
        {
            // Template form: there is no student or training mode, and the paper carries the given
            // name.
            return CreatePaper(mode, "", "", paperName);
        }

        public PaperEntity AutoCreatePaper(PaperModeEntity mode, string studentId,string trainMode)
        {
            // Per-student form: the paper name stays empty, and studentId and trainMode go on to
            // CreatePaper.
            return CreatePaper(mode, studentId, trainMode, "");
        }

        /// <summary>
        /// Copies header fields from the mode, then processes mode.ParaCollection in order. For
        /// each section it builds a WHERE fragment and asks the store for para.QuestionCount random
        /// rows. Each picked id is appended to queion_Other, so later sections cannot draw a
        /// question already on the paper. For example, after picking 12 and 15 the next filter ends
        /// with ' and QuesId&lt;&gt;12 and QuesId&lt;&gt;15'. All rows are mapped the same way,
        /// with no special case for type 5.
        /// </summary>
        private PaperEntity CreatePaper(PaperModeEntity mode, string studentId,string trainMode,string paperName)
        {
            PaperEntity paper = new PaperEntity();

            paper.PaperName = paperName;
            paper.ModeId = mode.ModeId;
            paper.StoreId = mode.SourseStoreId;
            paper.TotalScore = mode.TotalScore;
            string queion_Other = "";
            string qusetionInPaper = "";
            foreach (PaperModeParaEntity para in mode.ParaCollection)
            {
                // An empty EasyLevel means no difficulty filter. Null is not treated as empty and
                // produces EasyLevel = ''.
                string easyLevel = para.EasyLevel == "" ? "" : " and EasyLevel = '" + SqlValue(para.EasyLevel) + "' ";
                // Knowledge points are given by name (MC) and turned into codes (DM) through
                // Store_KownPoint. An empty KownPoint skips this filter.
                string Kownpoint = para.KownPoint == "" ? "" : " and KnowRange in (select DM from Store_KownPoint where MC in (" + Func.AddFormat(para.KownPoint) + ")) ";
                // Splits the section score evenly; for example, Score 10 over QuestionCount 4
                // gives 2.5 per question. A QuestionCount of 0 does not throw: double division
                // gives Infinity, or NaN when Score is also 0.
                double sigleScore = (double)para.Score / (double)para.QuestionCount;
                // The filter is the type test followed by the optional fragments and the exclusion
                // list. Each fragment begins with ' and ', so they join in any order.
                DataSet ds = store.getRndSubjects(para.QuestionCount, "QuesType='" + SqlValue(para.QuestionType) + "'" + easyLevel + Kownpoint+queion_Other+qusetionInPaper);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    PaperQuestionEntity question = new PaperQuestionEntity();
                    //头部数据
                    question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                    question.QuestionImagePath =dr["imagePath"].ToString().Trim();
                    question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                    // Stored through double.ToString(), so the decimal separator follows the
                    // current culture (2.5 or 2,5).
                    question.QuestionMark = sigleScore.ToString().Trim();
                    question.QuestionDescript = dr["Descript"].ToString().Trim();
                    // Uses Content when it is not empty; otherwise the description is passed
                    // through Func.TextToRtf.
                    question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                    question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                    question.QuestionType =dr["QuesType"].ToString().Trim();

                    //以下需各个题型分别处理
                    question.QuestionXX1 = dr["Option1"].ToString().Trim();
                    question.QuestionXX2 = dr["Option2"].ToString().Trim();
                    question.QuestionXX3 = dr["Option3"].ToString().Trim();
                    question.QuestionXX4 = dr["Option4"].ToString().Trim();
                    question.QuestionXX5 = dr["Option5"].ToString().Trim();
                    question.QuestionXX6 = dr["Option6"].ToString().Trim();
                    question.QuestionKey = dr["QuesKey"].ToString().Trim();
                    question.Analytic = dr["Analytic"].ToString().Trim();

                    // The id is appended without quotes, as a numeric literal.
                    queion_Other = queion_Other + " and QuesId<>"+question.GroupQuestionID;
                    paper.QuestionCollection.Add(question);
                }
            }
            return paper;
        }

        /// <summary>
        /// A variant that treats operation questions (QuesType 5) apart from the rest. All
        /// operation steps are loaded once before the loop and filtered in memory for each
        /// question, instead of one query per question. Sections, random picking, the score split
        /// and the exclusion list work as in the four-argument overload. Only type 5 rows get
        /// Params and a MaterialFile.
        /// </summary>
        private PaperEntity CreatePaper(PaperModeEntity mode,  string paperName)
        {
            PaperEntity paper = new PaperEntity();

            paper.PaperName = paperName;
            paper.ModeId = mode.ModeId;
            paper.StoreId = mode.SourseStoreId;
            paper.TotalScore = mode.TotalScore;
            string queion_Other = "";
            // Reads the whole Store_OprateStep table once, before the section loop;
            // DataTable.Select searches it below.
            DataTable oprateStepDt = readOprateStep();
            foreach (PaperModeParaEntity para in mode.ParaCollection)
            {
                string easyLevel = para.EasyLevel == "" ? "" : " and EasyLevel = '" + SqlValue(para.EasyLevel) + "' ";
                string Kownpoint = para.KownPoint == "" ? "" : " and KnowRange in (select DM from Store_KownPoint where MC in (" + Func.AddFormat(para.KownPoint) + ")) ";
                double sigleScore = (double)para.Score / (double)para.QuestionCount;
                DataSet ds = store.getRndSubjects(para.QuestionCount, "QuesType='" + SqlValue(para.QuestionType) + "'" + easyLevel + Kownpoint + queion_Other );
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Any type code other than 5, including an empty one, takes the ordinary path
                    // with six options and a key.
                    if (dr["QuesType"].ToString().Trim() != "5")
                    {
                        #region 普通题型
                        PaperQuestionEntity question = new PaperQuestionEntity();
                        //头部数据
                        question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                        question.QuestionImagePath = dr["imagePath"].ToString().Trim();
                        question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                        question.QuestionMark = sigleScore.ToString().Trim();
                        question.QuestionDescript = dr["Descript"].ToString().Trim();
                        question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                        question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                        question.QuestionType = dr["QuesType"].ToString().Trim();

                        //以下需各个题型分别处理
                        question.QuestionXX1 = dr["Option1"].ToString().Trim();
                        question.QuestionXX2 = dr["Option2"].ToString().Trim();
                        question.QuestionXX3 = dr["Option3"].ToString().Trim();
                        question.QuestionXX4 = dr["Option4"].ToString().Trim();
                        question.QuestionXX5 = dr["Option5"].ToString().Trim();
                        question.QuestionXX6 = dr["Option6"].ToString().Trim();
                        question.QuestionKey = dr["QuesKey"].ToString().Trim();
                        question.Analytic = dr["Analytic"].ToString().Trim();

                        queion_Other = queion_Other + " and QuesId<>" + question.GroupQuestionID;
                        paper.QuestionCollection.Add(question);
                        #endregion
                    }
                    else
                    {
                        #region 实操题型
                        PaperQuestionEntity question = new PaperQuestionEntity();
                        //头部数据
                        question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                        question.PageQuestionID = "";
                        question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                        question.QuestionMark = sigleScore.ToString().Trim();
                        question.QuestionDescript = dr["Descript"].ToString().Trim();
                        question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                        question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                        question.QuestionType = dr["QuesType"].ToString().Trim();
                        question.Analytic = dr["Analytic"].ToString().Trim();

                        //以下需各个题型分别处理
                        DataRow[] drs = oprateStepDt.Select("QuesId='"+question.GroupQuestionID.Trim()+"'","OprateCode");
                        // The first step's Param1 becomes the material file. With no steps it
                        // stays empty.
                        question.MaterialFile = drs.Length > 0 ? drs[0]["Param1"].ToString().Trim() : "";
                        // KnowRange sets the Params layout. Code 6 packs four step columns into
                        // each entry; other codes keep only the step description, and code 0 also
                        // keeps Option1.
                        if (question.QuestionKnowpoint.Trim() != "6")
                        {
                            string[] Params = new string[drs.Length];
                            for (int i = 0; i < drs.Length; i++)
                            {
                                Params[i] = drs[i]["StepDescript"].ToString().Trim();
                            }
                            if (question.QuestionKnowpoint.Trim() == "0")
                            {
                                question.QuestionXX1 = dr["Option1"].ToString().Trim();
                            }
                            question.Params =Params;
                        }
                        else
                        {
                            string[] Params = new string[drs.Length];
                            for (int i = 0; i < drs.Length; i++)
                            {
                                // Joins the four columns with '$'; for example, StepDescript
                                // 'Open', OprateCode '3', Param1 'a.doc' and an empty Param2 give
                                // 'Open$3$a.doc$'.
                                Params[i] = drs[i]["StepDescript"].ToString().Trim() + "$" + drs[i]["OprateCode"].ToString().Trim()
                                    + "$" + drs[i]["Param1"].ToString().Trim() + "$" + drs[i]["Param2"].ToString().Trim();
                            }

                            question.Params = Params;
                        }

                        // Operation questions join the exclusion list too, so later sections skip
                        // them.
                        queion_Other = queion_Other + " and QuesId<>" + question.GroupQuestionID;
                        paper.QuestionCollection.Add(question);
                        #endregion
                        
                        
                    }

                }
            }
            return paper;
        }

        /// <summary>
        /// Loads every operation step row. The type-5 branch of CreatePaper uses it once per call.
        /// </summary>
        private DataTable readOprateStep()
        {
            string sql = "select * from Store_OprateStep";
            DataSet ds = store.ExecuteQuery(sql, "Store_OprateStep");
            return ds.Tables[0];
        }

        /// <summary>
        /// 显示试卷
        /// </summary>
        public DataSet ReadPaper(string paperId,string storeId,string modeId)
        {
            // Reads the mode's section settings (type, score, amount). They are returned with the
            // paper as a third table named mode.
            string sql1 = "select QuesType,Score,Amount from Mode_Param where ModeId = '" + SqlValue(modeId) + "'";
            // Runs before paperId is spliced unquoted into both queries below, so an invalid id
            // throws ArgumentException before any query runs.
            SqlId(paperId);
            // The first query takes order and score from the paper's own rows and every column
            // from the store question. The second returns only id and description of the steps,
            // unsorted.
            string[] sqls = new string[]{
                "select a.OrderId,a.Score,b.* from Paper_Questions as a inner join "+
                " Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = "+paperId,
                "select QuesId,StepDescript from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = "+paperId+")"
            };
            string[] tables = new string[]{
                "question",
                "oprateQuestion"
            };

            // A new store for storeId hides the field, so this overload can read a store other
            // than the one given to the constructor.
            QuestionStoreDac store = new QuestionStoreDac(storeId);
            DataSet ds1 = store.ExecuteQuery(sql1, "mode");
            DataSet ds2 = store.ExecuteQuery(sqls, tables);
            // Copy() is needed because a DataTable that already belongs to ds1 cannot be added to
            // another DataSet; Tables.Add would throw.
            ds2.Tables.Add(ds1.Tables["mode"].Copy());
            return ds2;
        }

        /// <summary>
        /// 显示试卷
        /// </summary>
        public PaperEntity ReadPaper(string paperId)
        {

            // Rebuilds a saved paper from the constructor's store. Unlike CreatePaper, each
            // QuestionMark comes from the Score saved with the paper row, and PaperName,
            // TotalScore and MaterialFile keep their defaults.
            PaperEntity paper = new PaperEntity();
            SqlId(paperId);
            string[] sqls = new string[]{
                "select a.OrderId,a.Score,b.* from Paper_Questions as a inner join "+
                " Store_Questions as b on a.QuesId = b.QuesId where a.PaperId = "+paperId,
                "select * from Store_OprateStep where QuesId in (select QuesId from Paper_Questions where PaperId = "+paperId+")"
            };
            string[] tables = new string[]{
                "question",
                "oprateQuestion"
            };

            // Returns tables named question and oprateQuestion. Neither query sorts, so questions
            // come in whatever order the database returns them.
            DataSet ds2 = store.ExecuteQuery(sqls, tables);
            foreach (DataRow dr in ds2.Tables["question"].Rows)
            {
                if (dr["QuesType"].ToString().Trim() != "5")
                {
                    #region 普通题型
                    PaperQuestionEntity question = new PaperQuestionEntity();
                    //头部数据
                    question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                    question.QuestionImagePath =dr["imagePath"].ToString().Trim();
                    question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                    question.QuestionMark = dr["Score"].ToString().Trim();
                    question.QuestionDescript = dr["Descript"].ToString().Trim();
                    question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                    question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                    question.QuestionType =dr["QuesType"].ToString().Trim();

                    //以下需各个题型分别处理
                    question.QuestionXX1 = dr["Option1"].ToString().Trim();
                    question.QuestionXX2 = dr["Option2"].ToString().Trim();
                    question.QuestionXX3 = dr["Option3"].ToString().Trim();
                    question.QuestionXX4 = dr["Option4"].ToString().Trim();
                    question.QuestionXX5 = dr["Option5"].ToString().Trim();
                    question.QuestionXX6 = dr["Option6"].ToString().Trim();
                    question.QuestionKey = dr["QuesKey"].ToString().Trim();
                    question.Analytic = dr["Analytic"].ToString().Trim();

                    paper.QuestionCollection.Add(question);
                    #endregion
                }
                else
                {
                    #region 实操题型
                    PaperQuestionEntity question = new PaperQuestionEntity();
                    //头部数据
                    question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                    question.PageQuestionID = "";
                    question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                    question.QuestionMark = dr["Score"].ToString().Trim();
                    question.QuestionDescript = dr["Descript"].ToString().Trim();
                    question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                    question.QuestionStraitGrade =dr["EasyLevel"].ToString().Trim();
                    question.QuestionType = dr["QuesType"].ToString().Trim();
                    question.Analytic = dr["Analytic"].ToString().Trim();

                    //以下需各个题型分别处理
                    DataRow[] drs = ds2.Tables["oprateQuestion"].Select("QuesId='"+question.GroupQuestionID.Trim()+"'");
                    if (question.QuestionKnowpoint.Trim() != "6")
                    {
                        string[] Params = new string[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            Params[i] = drs[i]["StepDescript"].ToString().Trim();
                        }
                        if (question.QuestionKnowpoint.Trim() == "0")
                        {
                            question.QuestionXX1 = dr["Option1"].ToString().Trim();
                        }
                        question.Params = Params;
                    }
                    else
                    {
                        string[] Params = new string[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            // The same '$'-joined layout as in CreatePaper. The select * query
                            // supplies OprateCode, Param1 and Param2.
                            Params[i] = drs[i]["StepDescript"].ToString().Trim()+"$"+drs[i]["OprateCode"].ToString().Trim()
                                +"$"+drs[i]["Param1"].ToString().Trim()+"$"+drs[i]["Param2"].ToString().Trim();
                        }

                        question.Params = Params;
                    }

                    paper.QuestionCollection.Add(question);
                    #endregion
                }
            }
            return paper;
        }
        /// <summary>
        /// 根据试卷获取试题题干
        /// </summary>
        public PaperEntity ReadPaperByQuesId(string quesIds)
        {

            // Loads questions by id with no paper around them: each QuestionMark is "0" and the
            // header fields stay empty.
            PaperEntity paper = new PaperEntity();
            // Throws before any query if an item is not numeric. After that the list is inserted
            // as given, so the quoted and unquoted forms both end up inside IN (...).
            SqlIdList(quesIds);
            string[] sqls = new string[]{
                "select * from Store_Questions where QuesId in ("+quesIds+")",
                "select * from Store_OprateStep where QuesId in ("+quesIds+")"
            };
            string[] tables = new string[]{
                "question",
                "oprateQuestion"
            };

            DataSet ds2 = store.ExecuteQuery(sqls, tables);
            // Rows come back in database order, not in the order of quesIds, and an id not found
            // in the store yields no entry.
            foreach (DataRow dr in ds2.Tables["question"].Rows)
            {
                if (dr["QuesType"].ToString().Trim() != "5")
                {
                    #region 普通题型
                    PaperQuestionEntity question = new PaperQuestionEntity();
                    //头部数据
                    question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                    question.QuestionImagePath = dr["imagePath"].ToString().Trim();
                    question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                    question.QuestionMark = "0";
                    question.QuestionDescript = dr["Descript"].ToString().Trim();
                    question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                    question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                    question.QuestionType = dr["QuesType"].ToString().Trim();

                    //以下需各个题型分别处理
                    question.QuestionXX1 = dr["Option1"].ToString().Trim();
                    question.QuestionXX2 = dr["Option2"].ToString().Trim();
                    question.QuestionXX3 = dr["Option3"].ToString().Trim();
                    question.QuestionXX4 = dr["Option4"].ToString().Trim();
                    question.QuestionXX5 = dr["Option5"].ToString().Trim();
                    question.QuestionXX6 = dr["Option6"].ToString().Trim();
                    question.QuestionKey = dr["QuesKey"].ToString().Trim();
                    question.Analytic = dr["Analytic"].ToString().Trim();

                    paper.QuestionCollection.Add(question);
                    #endregion
                }
                else
                {
                    #region 实操题型
                    PaperQuestionEntity question = new PaperQuestionEntity();
                    //头部数据
                    question.GroupQuestionID = dr["QuesId"].ToString().Trim();
                    question.PageQuestionID = "";
                    question.QuestionKnowpoint = dr["KnowRange"].ToString().Trim();
                    question.QuestionMark = "0";
                    question.QuestionDescript = dr["Descript"].ToString().Trim();
                    question.QuestionContent = dr["Content"].ToString().Trim() != string.Empty ? dr["Content"].ToString().Trim() : Func.TextToRtf(dr["Descript"].ToString().Trim());
                    question.QuestionStraitGrade = dr["EasyLevel"].ToString().Trim();
                    question.QuestionType = dr["QuesType"].ToString().Trim();
                    question.Analytic = dr["Analytic"].ToString().Trim();

                    //以下需各个题型分别处理
                    DataRow[] drs = ds2.Tables["oprateQuestion"].Select("QuesId='" + question.GroupQuestionID.Trim() + "'");
                    if (question.QuestionKnowpoint.Trim() != "6")
                    {
                        string[] Params = new string[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            Params[i] = drs[i]["StepDescript"].ToString().Trim();
                        }
                        if (question.QuestionKnowpoint.Trim() == "0")
                        {
                            question.QuestionXX1 = dr["Option1"].ToString().Trim();
                        }
                        question.Params = Params;
                    }
                    else
                    {
                        string[] Params = new string[drs.Length];
                        for (int i = 0; i < drs.Length; i++)
                        {
                            Params[i] = drs[i]["StepDescript"].ToString().Trim() + "$" + drs[i]["OprateCode"].ToString().Trim()
                                + "$" + drs[i]["Param1"].ToString().Trim() + "$" + drs[i]["Param2"].ToString().Trim();
                        }

                        question.Params = Params;
                    }

                    paper.QuestionCollection.Add(question);
                    #endregion
                }
            }
            return paper;
        }
    }
}
