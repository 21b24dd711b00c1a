/*
 * Grades students' exam papers against a question store and records the scores. ReadQuestionStore
 * loads the store's questions and operation steps once per call. JudgeExamPaperOfStudent then
 * reads each paper's XML through crypt and scores every Subject node by its QuesType, writing the
 * mark into the node's Result attribute. It records each question's outcome through the per-paper
 * store, saves the subtotals to Rslt_List, and writes the updated paper to a new file. The store
 * field is reassigned for each paper before WriteResultHistory uses it, so history rows go to that
 * paper's store.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    public class PaperJudger
    {
        /// <summary>
        /// Reads papers into XmlDocument and writes graded papers back; created by both
        /// constructors.
        /// </summary>
        private CryptoFile crypt = null;
        /// <summary>
        /// Store access for the paper being judged; set in JudgeExamPaperOfStudent and used by
        /// WriteResultHistory.
        /// </summary>
        private QuestionStoreDac store = null;

    /// <summary>
    /// 评卷器类
    /// </summary>
        public PaperJudger()
        {
            crypt = new CryptoFile();
        }

        /// <summary>
        /// 评卷器类
        /// </summary>
        /// <param name="conString">数据库连接字符串</param>
        public PaperJudger(string conString)
        {
            // Sets SysEnv.ConnString before crypt is built, ahead of the database calls made while
            // judging.
            SysEnv.ConnString = conString;
            crypt = new CryptoFile();
        }
                
        /// <summary>
        /// 批量评卷方法
        /// </summary>
        /// <param name="ExamId">考试批次号</param>
        /// <param name="paperFile">试卷文件</param>
        public void ExecuteBatchJudge(string ExamId, string[] paperFile)
        {
            // Paper names are resolved under the executing assembly's directory, in
            // ExamPage\<ExamId>\.
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\ExamPage\\" + ExamId + "\\";

            // Loaded once and shared by every paper in the batch. Names of missing files are
            // skipped silently, as are all papers when no tables came back.
            DataSet dsQues = ReadQuestionStore(ExamId);
            foreach (string strFile in paperFile)
            {
                if (File.Exists(filePath + strFile) && dsQues.Tables.Count > 0)
                    JudgeExamPaperOfStudent(filePath + strFile, dsQues);
            }
        }

        /// <summary>
        /// 即时评卷方法
        /// </summary>
        /// <param name="ExamId">考试批次</param>
        /// <param name="ExamneeId">学生准考证id</param>
        /// <param name="paperFile">考生试卷文件</param>
        public void ExecuteSingleJudge(string ExamId, string ExamneeId, string paperFile)
        {
            // Unlike the batch method, paperFile is used as given, and ExamneeId is not read. The
            // examinee comes from the paper's own root attribute.
            DataSet dsQues = ReadQuestionStore(ExamId);
            if (File.Exists(paperFile) && dsQues.Tables.Count > 0)
            {
                JudgeExamPaperOfStudent(paperFile, dsQues);
            }
        }

        private void JudgeExamPaperOfStudent(string paperFile, DataSet dsQues)
        {
            double scoreSingle = 0, scoreMany = 0, scoreJudge = 0, scoreBlank = 0, scoreOprate = 0, scoreApply = 0;
            string paperPath = Path.GetDirectoryName(paperFile);
            // examId and examneeId are taken from the paper's root element, not from the caller.
            // The store is then chosen from that exam.
            XmlDocument xmlDoc = crypt.ReadPaper(paperFile);

            XmlNamespaceManager nsmg = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmg.AddNamespace("mxh", "");

            XmlNodeList noteList = xmlDoc.SelectNodes("//Subject");
            string examId = xmlDoc.DocumentElement.Attributes["ExamId"].Value;
            string examneeId = xmlDoc.DocumentElement.Attributes["ExamneeId"].Value;
            string storeId = getStoreIdByExamId(examId);
            store = new QuestionStoreDac(storeId);
            foreach (XmlNode node in noteList)
            {
                // The answer is converted with ToDBC as well, so both sides compare in half-width
                // form.
                string strKey = Func.ToDBC(node.Attributes["Key"].Value); //全角转半角
                string strAnswer = Func.ToDBC(node.Attributes["Answer"].Value);
                string quesId = node.Attributes["QuesId"].Value;
                string score = node.Attributes["Score"].Value;
                string type = node.Attributes["QuesType"].Value.Trim();

                DataRow[] rowSingle = dsQues.Tables[0].Select("QuesId=" + quesId);
                // When the question exists in the store, the stored key replaces both the local
                // key and the paper's Key attribute. The saved paper therefore carries the store's
                // key rather than the one it arrived with.
                if (rowSingle.Length > 0) { node.Attributes["Key"].Value = strKey = rowSingle[0]["QuesKey"].ToString().Trim(); }

                if (type == "1") //计算单选题分数 
                {
                    // Case-insensitive exact match earns the full Score string, otherwise "0".
                    // Type 6 below uses the same rule.
                    node.Attributes["Result"].Value = (strAnswer.ToUpper() == strKey.ToUpper()) ? score : "0";
                    scoreSingle += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "2") //计算多选题分数
                {
                    node.Attributes["Result"].Value = "0";
                    if (strKey.ToUpper() == strAnswer.ToUpper())
                    {
                        node.Attributes["Result"].Value = score;
                    }
                    //强加部分分规则
                    else if (strAnswer.Length > 0 && strAnswer.Length <= strKey.Length)
                    {
                        if (CompareMultSelectAnswer(strAnswer, strKey))
                        {
                            double sc = (double)strAnswer.Length / (double)strKey.Length * Func.ConvertToDouble(score);
                            node.Attributes["Result"].Value = sc.ToString("f2");
                        }
                    }
                    scoreMany += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "3") //计算判断题分数
                {
                    // The key symbols are mapped to the words 对/错. The answer is normalised by
                    // ConvertJudgeResult, so the two are compared as words.
                    if (strKey == "×") strKey = "错";
                    else if (strKey == "√") strKey = "对";
                    node.Attributes["Result"].Value = "0";

                    if ((strKey == Func.ConvertJudgeResult(strAnswer)))
                    {
                        node.Attributes["Result"].Value = score;
                    }
                    scoreJudge += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "4") //计算填空题分数
                {
                    // Option1 of the stored question selects the blank mode: "0" means unordered,
                    // anything else ordered.
                    node.Attributes["Result"].Value = JudgeBlank(strKey, strAnswer, score,rowSingle[0]["Option1"].ToString().Trim()).ToString("f2");
                    scoreBlank += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "5") //计算操作题分数
                {
                    // The operation file path is <paper folder>\<QuesId>\<ImagePath>. The assist
                    // class called inside OprateStepJudge is expected to set the node's Result,
                    // which is read back on the next line.
                    OprateStepJudge(node, rowSingle[0]["Option1"].ToString().Trim(), paperPath + "\\" + quesId + "\\" + rowSingle[0]["ImagePath"].ToString().Trim(), dsQues.Tables["oprateQuestion"]);
                    scoreOprate += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "6") //计算改错题分数
                {
                    node.Attributes["Result"].Value = (strAnswer.ToUpper() == strKey.ToUpper()) ? score : "0";
                    scoreApply += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                else if (type == "7") //计算应用题分数
                {
                    InputJudge(node);
                    // The application-question mark is added to the operation subtotal.
                    scoreOprate += Func.ConvertToDouble(node.Attributes["Result"].Value);
                }
                // Every question gets a history row, including types that matched no branch. Those
                // pass through whatever Result the paper already held.
                this.WriteResultHistory(examId, examneeId, quesId, strAnswer, score, node.Attributes["Result"].Value);
            }

            // The timestamp is recovered from the "(...)" part of the input file name so
            // re-judging keeps the same stamp. Otherwise the current time is used, with hyphens in
            // place of colons because it becomes part of a file name.
            string timeStamp = getTimeStamp(Path.GetFileName(paperFile));
            if (timeStamp == string.Empty)
                timeStamp = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            // scoreBlank is passed in the scoreCalking position, so fill-in totals land in the
            // Calking column. scoreJudge goes to Judge.
            SaveResult(examneeId, examId, timeStamp, scoreSingle, scoreMany, scoreBlank, scoreJudge, scoreOprate, scoreApply);
            // Writes Paper_<examneeId>(<timeStamp>).epp beside the input. A paper that already had
            // that name is overwritten.
            crypt.Write(ref xmlDoc, paperPath + "\\Paper_" + examneeId + "(" + timeStamp + ").epp");
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b. Null passes through.
            return value == null ? null : value.Replace("'", "''");
        }

        private string getStoreIdByExamId(string ExmaId)
        {
            string sql = string.Format("select b.StoreId from Exam_List as a inner join Mode_List as b on a.ModeId = b.ModeId where a.ExamId ='{0}'",
                EscapeSql(ExmaId));
            object storeId = UniDac.ExecuteScalar(sql);
            // Returns an empty string when the exam has no matching mode row.
            return storeId != null ? storeId.ToString().Trim() : "";
        }

        /// <summary>
        /// 获取指定库的试题文件
        /// </summary>
        /// <param name="ExamId">考试批次号</param>
        /// <returns>返回一个数据集</returns>
        private DataSet ReadQuestionStore(string ExamId)
        {
            string storeId = getStoreIdByExamId(ExamId);
            QuestionStoreDac qsdac = new QuestionStoreDac(storeId);
            // The two queries fill tables "question" (read as Tables[0] while judging) and
            // "oprateQuestion" (the operation steps), in that order.
            string[] sqls = new string[] { "select * from Store_Questions", "select * from Store_OprateStep" };
            string[] tableNames = new string[] { "question", "oprateQuestion" };
            DataSet ds = qsdac.ExecuteQuery(sqls, tableNames);
            return ds;
        }

        #region 对比多选题答案
        private bool CompareMultSelectAnswer(string strAnswer, string strKey)
        {
            int wrongNum = 0;
            strAnswer = strAnswer.ToUpper();
            strKey = strKey.ToUpper();
            char[] charAnswer = strAnswer.ToCharArray();
            foreach (char x in charAnswer)
            {
                // Any answer letter absent from the key adds 25. One wrong letter already reaches
                // the threshold, so the method returns true only when every chosen letter is in
                // the key. Letter order and repeats are not checked.
                if (strKey.IndexOf(x)<0)
                {
                    wrongNum += 25;//选中一个错误选项则不得分
                }
            }
            return wrongNum >= 25?false:true;
        }
        #endregion

        #region 判断填空题
        private double JudgeBlank(string strKey, string strAnswer, string strScore, string orderOption)
        {
            double totalScore = 0;
            string[] strAnswerAry = strAnswer.Split('|');
            string[] strKeyAry = strKey.Split('|');
            // The fraction's denominator is the number of key blanks, not the number of answers
            // given. Extra answers cannot raise the count past what the compare methods find.
            int countAnswer = strKeyAry.Length;
            int rightNum = 0;
            ArrayList markedList = new ArrayList(); //记录已判定的答案
                if (strAnswerAry.Length > 0)
                {
                    if (orderOption == "0") 
                        CompareBlankAnswerUnordered(strAnswerAry, strKeyAry, ref markedList, ref rightNum);
                    else
                        CompareBlankAnswerOrdered(strAnswerAry, strKeyAry, ref rightNum);
                    if (rightNum > 0)
                    {
                        if (countAnswer == 0)
                            countAnswer = 1;
                        //Func.ConvertToDouble(strScore) 某问题答案总分
                        totalScore = (double)rightNum / (double)countAnswer * Func.ConvertToDouble(strScore);
                        //(double)rightNum / (double)countAnswer --->答对题目比例
                    }
                }
            return totalScore;
        }
        /// <summary>
        /// 填空题无序判定，已匹配的标准答案不再重复计数
        /// </summary>
        /// <param name="answerUnorderedList">考生写入的填空答案集合</param>
        /// <param name="answerKeysArryay">标准正确的答案集</param>
        /// <param name="rightMarkedArrayList">已经匹配的标准答案集合</param>
        /// <param name="Output">正确计数</param>
        private void CompareBlankAnswerUnordered(string[] answerUnorderedList, string[] answerKeysArryay, ref ArrayList rightMarkedArrayList, ref int Output)
        {
            for (int i = 0; i < answerUnorderedList.Length; i++)
            {
                if (answerUnorderedList[i] != null && answerUnorderedList[i] != string.Empty)
                {
                    foreach (string keyAnswerCache in answerKeysArryay)
                    {
                        // The first key that matches and is not yet used is taken, then the search
                        // stops. With keys "a|b" and answers "a|a", only the first "a" counts.
                        // Contains compares string values.
                        if (CompareFillAnswer(answerUnorderedList[i], keyAnswerCache) > 0 && !rightMarkedArrayList.Contains(keyAnswerCache))
                        {
                            rightMarkedArrayList.Add(keyAnswerCache);
                            Output++;
                            break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// 填空题有序题判定
        /// 按位置逐个比较考生答案与标准答案，正确则计数
        /// </summary>
        /// <param name="answerOrdered">考生填写的答案(数组保存)</param>
        /// <param name="answerKeysArryay">标准的答案(数组保存)</param>
        /// <param name="Output">正确计数</param>
        private void CompareBlankAnswerOrdered(string[] answerOrdered, string[] answerKeysArryay, ref int Output)
        {
            for (int i = 0; i < answerOrdered.Length; i++)
            {
                if (answerOrdered[i] != null && answerOrdered[i] != string.Empty)
                {
                        // Answer i is compared only with key i. Empty or null answers are skipped
                        // and count as wrong.
                        Output+=  CompareFillAnswer(answerOrdered[i], answerKeysArryay[i]);
                }
            }
        }
        /// <summary>
        /// 判定一个填空中的答案是否正确
        /// </summary>
        /// <param name="AnswerSingle">考生的一个答案</param>
        /// <param name="AnswerSigngleForKey">正确的一个答案，多个可接受的答案用/分割</param>
        /// <returns>正确返回1，否则返回0</returns>
        private int CompareFillAnswer(string AnswerSingle, string AnswerSigngleForKey)
        {
            string[] AnswerSingleCache = AnswerSigngleForKey.Split('/');
            foreach (string s in AnswerSingleCache)
            {
                // Both sides are trimmed and upper-cased. Key "3/three" accepts " THREE " and "3",
                // each returning 1.
                if (AnswerSingle.Trim().ToUpper() == s.Trim().ToUpper())
                {
                    return 1;
                }
            }
            return 0;
        }

        #endregion

        #region 判定操作题
        public void OprateStepJudge(XmlNode node, string opratePoint, string strFile, DataTable tblOpr)
        {
            string quesId = node.Attributes["QuesId"].Value;
            string[] opCodeAry = null;
            string[] arrParamName = new string[] { "Param1", "Param2", "Param3", "Param4", "Param5", "Param6", "Param7", "Param8" };
            string[,] arrParamValue = null;

            // Steps are matched by QuesId as a quoted string. The order of the returned rows is
            // the step order handed to the assist class.
            DataRow[] rows = tblOpr.Select("QuesId='" + quesId.Trim() + "'");
            if (rows.Length > 0)
            {
                // One row per step, and one column for each of Param1..Param8 in that order.
                // arrParamValue[i, j] is parameter j+1 of step i.
                arrParamValue = new string[rows.Length, arrParamName.Length];
                opCodeAry = new string[rows.Length];

                for (int i = 0; i < rows.Length; i++)
                {
                    opCodeAry[i] = rows[i]["OprateCode"].ToString();
                    for (int j = 0; j < arrParamName.Length; j++)
                        arrParamValue[i, j] = rows[i][arrParamName[j].ToString()].ToString();
                }

                // Option1 codes: "1" Windows, "2" Word, "3" Excel, "4" PowerPoint, "5" Access, "6"
                // Internet. Any other code, or no step rows, leaves the node's Result unchanged.
                if (opratePoint.Equals("1"))   //操作系统 如果为Windows系统
                {
                    WindowsAssist winAssist = new WindowsAssist();
                    winAssist.OperationWindows(node, arrParamValue, opCodeAry, strFile);
                }
                else if (opratePoint.Equals("2"))    //Word
                {
                    WordAssist wordAssist = new WordAssist();
                    wordAssist.OprationWord(node, arrParamValue, opCodeAry, strFile);
                }
                else if (opratePoint.Equals("3"))    //excel
                {
                    ExcelAssist excelAssist = new ExcelAssist();
                    excelAssist.OperationExcel(node, arrParamValue, opCodeAry, strFile);
                }
                else if (opratePoint.Equals("5"))    //access
                {
                    AccessAssist accessAssist = new AccessAssist();
                    accessAssist.OperationAccess(node, arrParamValue, opCodeAry, strFile);
                }
                else if (opratePoint.Equals("4"))    //ppt
                {
                    PowerPointAssist pptAssist = new PowerPointAssist();
                    pptAssist.OperationPPT(node, arrParamValue, opCodeAry, strFile);
                }
                else if (opratePoint.Equals("6"))    //internet
                {
                    InternetAssist iAssist = new InternetAssist();
                    iAssist.OperationInternet(node, arrParamValue, opCodeAry, strFile);
                }
            }
        }
        #endregion

        #region 评判应用题
        public void InputJudge(XmlNode node)
        {
            try
            {
                int count = 0;
                // The student's text is the Descript child converted from RTF to plain text. The
                // key is the node's Answer attribute.
                string answer = Func.RtfToText(node.SelectSingleNode("Descript").InnerText);
                string keys = node.Attributes["Answer"].Value.ToString().Trim();
                // Characters are compared position by position up to the shorter of the two
                // strings.
                for (int i = 0; i < keys.Length && i < answer.Length; i++)
                {
                    if (answer[i].ToString().Trim() == keys[i].ToString().Trim())
                        count++;
                }
                // Example: text "abcd", key "abxd", Score 10 gives 3 matches, so 3/4*10 = "7.50".
                // Any exception, such as a missing node or an empty text, sets Result to "0".
                decimal result = (decimal)count / (decimal)answer.Length * Func.ConvertToDecimal(node.Attributes["Score"].Value);
                node.Attributes["Result"].Value = result.ToString("f2");
            }
            catch { node.Attributes["Result"].Value = "0"; }
        }
        #endregion

        #region 最后保存考试结果
        private void SaveResult(string studentId, string examId, string timestamp, double scoreSingle, double scoreMany,
            double scoreCalking, double scoreJudge, double scoreOprate, double scoreApply)
        {
            // The total is the plain sum of the six subtotals, and each value is stored with two
            // decimals.
            double scoreTotal = scoreSingle + scoreMany + scoreCalking + scoreJudge + scoreOprate + scoreApply;
            SerialParameter[] sp = {
                                       new SerialParameter("@p1", studentId),
                                       new SerialParameter("@p2", examId),
                                       new SerialParameter("@date", timestamp),
                                       new SerialParameter("@p3", scoreSingle.ToString("f2")),
                                       new SerialParameter("@p4", scoreMany.ToString("f2")),
                                       new SerialParameter("@p5", scoreCalking.ToString("f2")),
                                       new SerialParameter("@p6", scoreJudge.ToString("f2")),
                                       new SerialParameter("@p7", scoreOprate.ToString("f2")),
                                       new SerialParameter("@p8", scoreApply.ToString("f2")),
                                       new SerialParameter("@p9", scoreTotal.ToString("f2"))
                                   };

            // Name and ExamName are looked up by subselect inside the insert, from Stdnt_BaseInfo
            // and Exam_List.
            string sqlCommand = "insert into Rslt_List(StudentId,Name,ExamId,ExamName,JudgeDate,Single,Multi,Calking,Judge,Oprate,Apply,TotalScore)  " +
                         "values(@p1,(select Name from Stdnt_BaseInfo where StudentId = @p1),@p2,(select ExamName from Exam_List where ExamId = @p2),@date,@p3,@p4,@p5,@p6,@p7,@p8,@p9)";
            SerialParameter[] spRemove = {
                                       new SerialParameter("@p1", examId),
                                       new SerialParameter("@p2", studentId),
                                       new SerialParameter("@date", timestamp)
                                   };
            string sqlRemove = "delete from Rslt_List where ExamId = @p1 and StudentId = @p2 and JudgeDate = @date";
            // The delete runs first so re-judging the same paper with the same timestamp replaces
            // its Rslt_List row instead of adding a second one. Rows for other timestamps are
            // kept.
            UniDac.ExecCommand(sqlRemove, spRemove);
            UniDac.ExecCommand(sqlCommand, sp);
        }
        #endregion

        #region 保存成绩总集(Rslt_Questions)
        private void WriteResultHistory(string examId, string studentId, string quesId,
            string answer, string total, string score)
        {
            // quesId must parse as an integer, or long.Parse throws before any query runs. It is
            // inlined unquoted, while the text values go through EscapeSql.
            string sqlCheck = string.Format("select count(*) from Rslt_Questions where ExamId = '{0}' and StudentId = '{1}' and QuesId = {2}",
                EscapeSql(examId), EscapeSql(studentId), long.Parse(quesId.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            object objCheck = store.ExecuteScalar(sqlCheck);
            string sCheck = (objCheck == null) ? "0" : objCheck.ToString();
            string sqlCommand;
            SerialParameter[] sp;
            // Only a mark equal to the full question score counts as correct. Partial credit
            // follows the wrong branch.
            if (Func.ConvertToDecimal(score)==Func.ConvertToDecimal(total))
            {//正确
                if (sCheck == "0")
                {
                    // On a first correct answer the row starts with Score 1 and ErrTimes 0. Later
                    // correct answers only add 1 to Score.
                    sqlCommand = "insert into Rslt_Questions(ExamId,StudentId,QuesId,Answer,Score,ErrTimes) values(@p1,@p2,@p3,@p4,1,0)";
                    sp = new SerialParameter[] {
                        new SerialParameter("@p1", examId),
                        new SerialParameter("@p2", studentId),
                        new SerialParameter("@p3", quesId),
                        new SerialParameter("@p4", answer)
                    };
                }
                else
                {
                    sqlCommand = "update Rslt_Questions set Score = Score+1 where ExamId = @p1 and StudentId = @p2 and QuesId = @p3 ";
                    sp = new SerialParameter[] {
                        new SerialParameter("@p1", examId),
                        new SerialParameter("@p2", studentId),
                        new SerialParameter("@p3", quesId)
                    };
                }
                store.ExecCommand(sqlCommand, sp);
            }
            else
            {//错误
                if (sCheck == "0")
                {
                    // A wrong answer sets Score to -2 and increments ErrTimes, starting at 1 for a
                    // new row. An existing row also has its stored Answer replaced with the latest
                    // one.
                    sqlCommand = "insert into Rslt_Questions(ExamId,StudentId,QuesId,Answer,Score,ErrTimes) values(@p1,@p2,@p3,@p4,-2,1)";
                    sp = new SerialParameter[] {
                        new SerialParameter("@p1", examId),
                        new SerialParameter("@p2", studentId),
                        new SerialParameter("@p3", quesId),
                        new SerialParameter("@p4", answer)
                    };
                }
                else
                {
                    sqlCommand = "update Rslt_Questions set Answer = @p1,Score = -2,ErrTimes = ErrTimes+1 where ExamId = @p2 and StudentId = @p3 and QuesId = @p4 ";
                    sp = new SerialParameter[] {
                        new SerialParameter("@p1", answer),
                        new SerialParameter("@p2", examId),
                        new SerialParameter("@p3", studentId),
                        new SerialParameter("@p4", quesId)
                    };
                }
                store.ExecCommand(sqlCommand, sp);
            }


        }
        #endregion

        private string getTimeStamp(string fileName)
        {
            int startIndex = fileName.IndexOf("(");
            int stopIndex = fileName.IndexOf(")");
            // Uses the first "(" and the first ")". "Paper_7(ts).epp" yields "ts". A name without
            // parentheses gives -1 for both, so the test fails and an empty string comes back, as
            // it does when ")" precedes "(".
            if (stopIndex > startIndex)
                return fileName.Substring(startIndex + 1, stopIndex - startIndex - 1);
            else return "";
        }
    }
}
