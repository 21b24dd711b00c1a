/*
 * Builds one candidate's exam paper and returns it as an XML document, also saving it to disk. The
 * public ExamPageIssue overloads read the exam row and its paper mode from the database, then have
 * PaperLogic either assemble a paper from the question store or pick a stored paper.
 * GreatePaperBySummary instead rebuilds a paper from the question IDs listed in an existing
 * summary document. Every path ends in ProductPaper, which writes the paper file under
 * WorkPath\ExamPage\{examId}\{studentId} and then copies each material question's folder beside
 * it. CreateXml must run before CopyFile, because it fills in the PageQuestionID values that
 * CopyFile uses as folder names.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;

namespace Lorririx.NetExam
{
    /// <summary>
    /// 目标：创建面向试题库的试卷
    /// </summary>
    public class PaperProductor
    {
        #region 公共方法

        /// <summary>
        /// 创建一个试卷
        /// </summary>
        /// <param name="conString">数据库连接字符串</param>
        /// <param name="WorkPath">工作路径</param>
        /// <param name="studentId">考生ID</param>
        /// <param name="examId">考试ID</param>
        public static XmlDocument ExamPageIssue(string conString, string WorkPath, string studentId, string examId)
        {
            // SysEnv.ConnString is static state, so this assignment stays in force for every later
            // call in the process, including calls to the overload below, which does not set it.
            SysEnv.ConnString = conString;

            // getExamById never returns null; it returns an empty ExamEntity when no row matches,
            // and ProductExamPaper then decides from ExamModeID whether a paper can be built.
            ExamEntity exam = getExamById(examId);
            PaperEntity examPage = ProductExamPaper(exam, studentId);
            // When no paper is produced, nothing is written to disk and the caller gets null.
            // Otherwise the folder is built as WorkPath\ExamPage and then extended by
            // ExportExamPaper. For example, WorkPath "D:\W", examId "E1" and studentId "S9" give
            // the file D:\W\ExamPage\E1\S9\Paper_S9.epp.
            return examPage != null ? ExportExamPaper(examPage, WorkPath + "\\ExamPage", WorkPath, examId, studentId) : null;
        }

        /// <summary>
        /// 创建一个试卷
        /// </summary>
        /// <param name="WorkPath">工作路径</param>
        /// <param name="studentId">考生ID</param>
        /// <param name="examId">考试ID</param>
        public static XmlDocument ExamPageIssue(string WorkPath, string studentId, string examId)
        {
            // This overload leaves SysEnv.ConnString untouched, so it relies on whatever value an
            // earlier call left there.
            ExamEntity exam = getExamById(examId);
            PaperEntity examPage = ProductExamPaper(exam, studentId);
            return examPage != null ? ExportExamPaper(examPage, WorkPath + "\\ExamPage", WorkPath, examId, studentId) : null;
        }

        /// <summary>
        /// 根据提分小结报告单生成一份试卷
        /// </summary>
        /// <param name="WorkPath">当前试题库路径</param>
        /// <param name="xdocSummary">提分小结报告文档</param>
        /// <returns>返回一份新的试卷</returns>
        public static XmlDocument GreatePaperBySummary(string WorkPath, XmlDocument xdocSummary)
        {
            // The summary's root carries the same ExamId, ExamneeId and StoreId attributes that
            // CreateXml writes on a paper's root. If any of them is missing, the indexer returns
            // null and reading .Value throws a NullReferenceException.
            string strQuesIdList = "";
            //获取试题ID集合
            XmlNodeList Subjects = xdocSummary.SelectNodes("//Subject");
            string ExamId = xdocSummary.DocumentElement.Attributes["ExamId"].Value;
            string CerID = xdocSummary.DocumentElement.Attributes["ExamneeId"].Value;
            string StoreId = xdocSummary.DocumentElement.Attributes["StoreId"].Value;

            // "//Subject" matches Subject elements at any depth, in document order, so the rebuilt
            // paper asks for questions in the order the summary lists them.
            foreach (XmlNode node in Subjects)
            {
                // Each QuesId is followed by a comma. For Subjects Q1, Q2 and Q3 the loop produces
                // "Q1,Q2,Q3,", and the TrimEnd below turns that into "Q1,Q2,Q3". A Subject without
                // a QuesId attribute throws here.
                strQuesIdList += node.Attributes["QuesId"].Value + ",";
            }
            // With no Subject elements, the list stays an empty string and is passed to
            // ReadPaperByQuesId as it is.
            strQuesIdList = strQuesIdList.TrimEnd(',');
            // The question store is taken from the summary's StoreId and not from the exam row, so
            // the rebuilt paper reads from the same store as the summary.
            PaperLogic pageLogic = new PaperLogic(StoreId);
            PaperEntity paper = pageLogic.ReadPaperByQuesId(strQuesIdList);
            // The exam and candidate IDs from the summary decide the output folder and file name,
            // so this overwrites the candidate's paper file for that exam.
            return ExportExamPaper(paper, WorkPath + "\\ExamPage", WorkPath, ExamId, CerID);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Returns null when there is no exam or its mode ID is empty, and otherwise returns a
        /// paper tagged with the mode's source store.
        /// </summary>
        private static PaperEntity ProductExamPaper(ExamEntity exam, string studentId)
        {
            PaperEntity examPage = null;
            if (exam != null && exam.ExamModeID != "")
            {
                //根据试卷模式生成一张试卷
                PaperModeEntity paperMode = GetModeDetail(exam.ExamModeID);
                // The paper logic is bound to the store named by the mode, not to the exam's own
                // StoreId column. PaperGiveType "0" assembles a new paper for this student from
                // the mode's rules and the exam's TrainMode. Any other value reads a whole paper
                // chosen by getRandomPaperId for the mode.
                PaperLogic pageLogic = new PaperLogic(paperMode.SourseStoreId);

                //判断试卷的来源是否是题库
                if (exam.ExamPageType == "0")
                    examPage = pageLogic.AutoCreatePaper(paperMode, studentId, exam.TrainMode);
                else
                    examPage = pageLogic.ReadPaper(pageLogic.getRandomPaperId(paperMode.ModeId));
                // StoreId is set after either branch because CreateXml writes it on the root and
                // CopyFile uses it to find the material folder store_{StoreId}.
                examPage.StoreId = paperMode.SourseStoreId;
            }
            return examPage;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside the '...' string literals of the
        /// SQL below, for example O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private static ExamEntity getExamByStudentId(string StudentId)
        {
            ExamEntity exam = new ExamEntity();
            string strSql = "select * from Exam_List where ExamId in (select ExamId from Stdnt_ExamInfo where StudentId='" + SqlQuote(StudentId) + "')";
            DataSet ds = UniDac.ExecuteQuery(strSql, "Exam_List");
            if (ds.Tables.Count > 0 && ds.Tables["Exam_List"].Rows.Count > 0)
            {
                DataRow dr = ds.Tables["Exam_List"].Rows[0];
                exam.ExamID = dr["ExamId"].ToString().Trim();
                exam.ExamName = dr["ExamName"].ToString().Trim();
                exam.ExamModeID = dr["ModeId"].ToString().Trim();
                exam.ExamPageType = dr["PaperGiveType"].ToString().Trim();
                exam.ExamStartTime = dr["StartDate"].ToString().Trim();
                exam.ExamStopTime = dr["EndDate"].ToString().Trim();
                exam.ExamState = dr["State"].ToString().Trim();
                exam.ExamTimeLength = dr["TimeSpan"].ToString().Trim();
                exam.TotalScore = Lorririx.API.Common.Func.ConvertToDecimal(dr["TotalScore"].ToString().Trim());
                exam.PassScore = Lorririx.API.Common.Func.ConvertToDecimal(dr["PassScore"].ToString().Trim());
                exam.ExamQuestionStore = dr["StoreId"].ToString().Trim();
                exam.TrainMode = dr["TrainMode"].ToString().Trim();
                exam.Option = dr["Option"].ToString().Trim();
            }
            return exam;
        }

        /// <summary>
        /// Reads one exam row and copies its columns, trimmed, into a new ExamEntity. When several
        /// rows match, only the first is used. When none match, the entity is returned with its
        /// default field values.
        /// </summary>
        private static ExamEntity getExamById(string examId)
        {
            ExamEntity exam = new ExamEntity();
            // examId is placed inside a quoted SQL literal after SqlQuote doubles any single
            // quotes.
            string strSql = "select * from Exam_List where ExamId = '" + SqlQuote(examId) + "'";
            DataSet ds = UniDac.ExecuteQuery(strSql, "Exam_List");
            // The table is looked up by the name "Exam_List" that was passed to ExecuteQuery, so
            // these two names must stay in step.
            if (ds.Tables.Count > 0 && ds.Tables["Exam_List"].Rows.Count > 0)
            {
                DataRow dr = ds.Tables["Exam_List"].Rows[0];
                exam.ExamID = dr["ExamId"].ToString().Trim();
                exam.ExamName = dr["ExamName"].ToString().Trim();
                exam.ExamModeID = dr["ModeId"].ToString().Trim();
                exam.ExamPageType = dr["PaperGiveType"].ToString().Trim();
                exam.ExamStartTime = dr["StartDate"].ToString().Trim();
                exam.ExamStopTime = dr["EndDate"].ToString().Trim();
                exam.ExamState = dr["State"].ToString().Trim();
                exam.ExamTimeLength = dr["TimeSpan"].ToString().Trim();
                exam.TotalScore = Lorririx.API.Common.Func.ConvertToDecimal(dr["TotalScore"].ToString().Trim());
                exam.PassScore = Lorririx.API.Common.Func.ConvertToDecimal(dr["PassScore"].ToString().Trim());
                exam.ExamQuestionStore = dr["StoreId"].ToString().Trim();
                exam.TrainMode = dr["TrainMode"].ToString().Trim();
                exam.Option = dr["Option"].ToString().Trim();

            }
            return exam;
        }

        /// <summary>
        /// 获取一个试卷模式的详细内容
        /// </summary>
        /// <param name="ModeId">模式ID</param>
        /// <returns>返回一个试卷模式的详细内容</returns>
        private static PaperModeEntity GetModeDetail(string ModeId)
        {
            // Fills a PaperModeEntity from Mode_List, the mode header, and from one
            // PaperModeParaEntity per Mode_Param row, which says how many questions of which type,
            // difficulty and knowledge range to draw and at what score.
            PaperModeEntity model = new PaperModeEntity();
            // Both queries go through one ExecuteQuery call. The second joins Mode_Param to
            // Store_QuestionType on QuesType = DM so that each row also carries the type's name in
            // column MC.
            string[] strSql ={ "select * from Mode_List where ModeId = '" + SqlQuote(ModeId) + "'", 
                               "select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId='" + SqlQuote(ModeId) + "'"  };
            string[] strTableName ={ "Mode_List", "Mode_Param" };

            // The names in strTableName pair by position with the queries in strSql, and the loops
            // below read the tables by those names.
            DataSet ds = UniDac.ExecuteQuery(strSql, strTableName);
            // If Mode_List returns several rows, each one overwrites the previous, so the last row
            // wins. If it returns none, the header fields keep their defaults, and the paper store
            // read in ProductExamPaper comes from that default.
            foreach (DataRow dr in ds.Tables["Mode_List"].Rows)
            {
                model.ModeId = ModeId;
                model.ModeName = dr["ModeName"].ToString().Trim();
                model.SourseStoreId = dr["StoreId"].ToString().Trim();
                // An empty TotalScore is replaced with "0" before conversion, so a blank column
                // gives a total of 0.
                model.TotalScore = Lorririx.API.Common.Func.ConvertToInt32(dr["TotalScore"].ToString().Trim() == "" ? "0" : dr["TotalScore"].ToString().Trim());
                model.KnowPoint = dr["KnowRange"].ToString().Trim();
            }
            // Rows are added in the order the database returns them; no ORDER BY is given.
            foreach (DataRow dr in ds.Tables["Mode_Param"].Rows)
            {
                PaperModeParaEntity paraModel = new PaperModeParaEntity();
                paraModel.ModeId = ModeId;
                paraModel.QuestionType = dr["QuesType"].ToString().Trim();
                // MC is the type name from the joined Store_QuestionType table. A Mode_Param row
                // whose QuesType has no match there is dropped by the inner join.
                paraModel.QuestionTypeName = dr["MC"].ToString().Trim();
                paraModel.EasyLevel = dr["EasyLevel"].ToString().Trim();
                paraModel.KownPoint = dr["KnowRange"].ToString().Trim();
                paraModel.QuestionCount = Lorririx.API.Common.Func.ConvertToInt32(dr["Amount"].ToString().Trim());
                // Score is parsed with decimal.Parse under the current culture, which throws on an
                // empty or non-numeric value. TotalScore above has a "0" fallback for empty, but
                // Score does not.
                paraModel.Score = decimal.Parse(dr["Score"].ToString().Trim());

                // ParaCollection is assumed to exist already on a new PaperModeEntity; the code
                // never creates it here.
                model.ParaCollection.Add(paraModel);
            }
            return model;
        }

        /// <summary>
        /// 导出试卷
        /// </summary>
        /// <param name="paper">试卷</param>
        /// <param name="path">试卷存放路径</param>
        /// <param name="storePath">试题库路径</param>
        /// <param name="examId">考试ID</param>
        /// <param name="studentId">考生ID</param>
        private static XmlDocument ExportExamPaper(PaperEntity paper, string path, string storePath, string examId, string studentId)
        {
            // Appends \{examId}\{studentId} to the given root. ProductPaper then uses studentId
            // again in the file name, so each candidate gets a folder of their own per exam.
            return ProductPaper(path + "\\" + examId + "\\" + studentId, paper, storePath.Trim(), examId, studentId);
        }

        /// <summary>
        /// 自动生成一份试卷
        /// </summary>
        /// <param name="PagePath">生成试卷路径</param>
        /// <param name="Page">试卷文件</param>
        /// <param name="QuestionGroupPath">试题组存放的路径</param>
        /// <param name="ExamID">考试ID</param>
        /// <param name="CerID">考生准考证ID</param>
        public static XmlDocument ProductPaper(string PagePath, PaperEntity Page, string QuestionGroupPath, string ExamID, string CerID)
        {
            // The file is always named Paper_{trimmed CerID}.epp inside PagePath. For CerID " S9 "
            // that gives Paper_S9.epp.
            string strPagePath = PagePath + "\\" + "Paper_" + CerID.Trim() + ".epp";
            // The folder has to exist before CreateXml opens the file for writing.
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(PagePath))
                Directory.CreateDirectory(PagePath);
            // CreateXml gives an order number to every handled question that arrives without a
            // PageQuestionID. It must run first, because CopyFile names its folders after those
            // numbers.
            XmlDocument xdocPaper = CreateXml(ExamID, CerID, strPagePath, ref Page);
            // Material is copied after the paper file is written, so a copy failure leaves the
            // .epp file in place.
            CopyFile(QuestionGroupPath, PagePath, ref Page);
            return xdocPaper;
        }

        /// <summary>
        /// 试题内包含的材料（图片和QuestionAll文件）
        /// </summary>
        /// <param name="QuestionPath">试题路径</param>
        /// <param name="PagePath">试卷路径</param>
        private static void CopyFile(string QuestionPath, string PagePath, ref PaperEntity Page)
        {
            // Material for a question is taken from Material\store_{StoreId}\{GroupQuestionID}
            // under the question path.
            string QuesDir = QuestionPath + "\\Material\\store_" + Page.StoreId;
            // Only material questions (type "5") are handled. For each one, the trimmed
            // QuestionKnowpoint decides whether a folder is copied or only created; other values
            // leave the disk as it is.
            for (int i = 0; i < Page.QuestionCollection.Count; i++)
            {
                // QuestionType is trimmed before comparing, so " 5" also counts, as it does in
                // CreateXml.
                if (Page.QuestionCollection[i].QuestionType.Trim() == "5")
                {
                    #region 文章和材料里都包含的复制范围
                    // For knowledge ranges "1", "2" and "3", the question's own folder is copied.
                    // For example, StoreId "3", GroupQuestionID "G7" and PageQuestionID "4" copy
                    // {QuestionPath}\Material\store_3\G7 to {PagePath}\4.
                    if ((Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "2" || Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "3" ||
                        Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "1"))
                    {
                        // The source is keyed by the store-wide question ID, while the target is
                        // keyed by the question's number on this paper, so two papers can use the
                        // same material under different folder names.
                        string strSourFile = QuesDir + "\\" + Page.QuestionCollection[i].GroupQuestionID;
                        string strDesFile = PagePath + "\\" + Page.QuestionCollection[i].PageQuestionID;
                        // A missing source folder is skipped without error, and no target folder
                        // is made in that case.
                        if (Directory.Exists(strSourFile))
                            CopyDirectory(strSourFile, strDesFile);
                    }
                    // For knowledge ranges "4", "5" and "6" nothing is copied. An empty folder
                    // named after the paper question ID is created so that the folder exists for
                    // that question.
                    if ((Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "4" ||
                        Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "5"
                        || Page.QuestionCollection[i].QuestionKnowpoint.Trim() == "6"))
                    {
                        // The ranges here do not overlap with the previous check, so at most one
                        // of the two branches runs for a question.
                        string strDesFile = PagePath + "\\" + Page.QuestionCollection[i].PageQuestionID;
                        if (!Directory.Exists(strDesFile))
                            Directory.CreateDirectory(strDesFile);
                    }
                    #endregion
                }

            }
        }

        /// <summary>
        /// 创建试卷
        /// </summary>
        /// <param name="ExamID">考试ID</param>
        /// <param name="CerID">考生CerID</param>
        /// <param name="FilePath">文件存放路径</param>
        private static XmlDocument CreateXml(string ExamID, string CerID, string FilePath, ref PaperEntity ExamPage)
        {
            // The writer emits no XML declaration because WriteStartDocument is never called. That
            // is what makes doc.ChildNodes[0] below the Rslt_List root element.
            XmlTextWriter writer = new XmlTextWriter(FilePath, Encoding.GetEncoding("GB2312"));//创建基本的XML文档，这时创建的文档只有最基本的头部  
            writer.WriteStartElement("Rslt_List");
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();

            // The skeleton is reloaded from disk to get a DOM to fill in. The filled document is
            // written back to the same path at the end.
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);

            // PaperId and the IDs are trimmed, but StoreId is copied as it stands.
            // GreatePaperBySummary reads ExamneeId, ExamId and StoreId from a document with this
            // same root layout.
            XmlAttribute PaperId = doc.CreateAttribute("PaperId");
            PaperId.Value = ExamPage.PaperId.Trim();

            XmlAttribute ExamneedId = doc.CreateAttribute("ExamneeId");
            ExamneedId.Value = CerID.Trim();

            XmlAttribute ExamId = doc.CreateAttribute("ExamId");
            ExamId.Value = ExamID.Trim();

            XmlAttribute StoreId = doc.CreateAttribute("StoreId");
            StoreId.Value = ExamPage.StoreId;

            // Root attributes are appended in this order: PaperId, ExamneeId, ExamId, StoreId.
            doc.DocumentElement.Attributes.Append(PaperId);
            doc.DocumentElement.Attributes.Append(ExamneedId);
            doc.DocumentElement.Attributes.Append(ExamId);
            doc.DocumentElement.Attributes.Append(StoreId);

            // order counts only questions that arrive with an empty PageQuestionID; questions that
            // already have one keep it and do not advance the counter. For IDs "", "5", "" the
            // paper gets OrderNo 1, 5 and 2.
            int order = 0;
            for (int i = 0; i < ExamPage.QuestionCollection.Count; i++)
            {
                // Each handled type adds one Subject element under the root. A QuestionType
                // outside "1" to "7" gets no Subject and no PageQuestionID.
                if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "1")
                {
                    #region 单选题
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    // The generated number is written back into the question, so CopyFile and the
                    // caller's PaperEntity see the same number that the XML shows.
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }

                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    // Key and Analytic are copied without trimming, unlike the other attributes.
                    // Result starts at "0" and Answer starts empty for each question.
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    // Six option slots are read, and only those that are non-empty after trimming
                    // become Item elements. Options "A", "", "C" give two Items, and the gap
                    // closes up.
                    XmlElement Items = doc.CreateElement("Items");
                    XmlElement Item1 = doc.CreateElement("Item");
                    Item1.InnerText = ExamPage.QuestionCollection[i].QuestionXX1.Trim();
                    XmlElement Item2 = doc.CreateElement("Item");
                    Item2.InnerText = ExamPage.QuestionCollection[i].QuestionXX2.Trim();
                    XmlElement Item3 = doc.CreateElement("Item");
                    Item3.InnerText = ExamPage.QuestionCollection[i].QuestionXX3.Trim();
                    XmlElement Item4 = doc.CreateElement("Item");
                    Item4.InnerText = ExamPage.QuestionCollection[i].QuestionXX4.Trim();
                    XmlElement Item5 = doc.CreateElement("Item");
                    Item5.InnerText = ExamPage.QuestionCollection[i].QuestionXX5.Trim();
                    XmlElement Item6 = doc.CreateElement("Item");
                    Item6.InnerText = ExamPage.QuestionCollection[i].QuestionXX6.Trim();

                    // Empty options are dropped before the Items are added, so their order follows
                    // the slot order QuestionXX1 to QuestionXX6.
                    if (Item1.InnerText != string.Empty) { Items.AppendChild(Item1); }
                    if (Item2.InnerText != string.Empty) { Items.AppendChild(Item2); }
                    if (Item3.InnerText != string.Empty) { Items.AppendChild(Item3); }
                    if (Item4.InnerText != string.Empty) { Items.AppendChild(Item4); }
                    if (Item5.InnerText != string.Empty) { Items.AppendChild(Item5); }
                    if (Item6.InnerText != string.Empty) { Items.AppendChild(Item6); }

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    // The Subject gets its Descript first and then its Items, and Subjects keep
                    // the order of QuestionCollection.
                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
                else if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "2")
                {
                    #region 多选题
                    // Type "2" builds the same Subject as type "1": the same attributes and the
                    // same rule that drops empty options.
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }

                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    XmlElement Items = doc.CreateElement("Items");
                    XmlElement Item1 = doc.CreateElement("Item");
                    Item1.InnerText = ExamPage.QuestionCollection[i].QuestionXX1.Trim();
                    XmlElement Item2 = doc.CreateElement("Item");
                    Item2.InnerText = ExamPage.QuestionCollection[i].QuestionXX2.Trim();
                    XmlElement Item3 = doc.CreateElement("Item");
                    Item3.InnerText = ExamPage.QuestionCollection[i].QuestionXX3.Trim();
                    XmlElement Item4 = doc.CreateElement("Item");
                    Item4.InnerText = ExamPage.QuestionCollection[i].QuestionXX4.Trim();
                    XmlElement Item5 = doc.CreateElement("Item");
                    Item5.InnerText = ExamPage.QuestionCollection[i].QuestionXX5.Trim();
                    XmlElement Item6 = doc.CreateElement("Item");
                    Item6.InnerText = ExamPage.QuestionCollection[i].QuestionXX6.Trim();

                    if (Item1.InnerText != string.Empty) { Items.AppendChild(Item1); }
                    if (Item2.InnerText != string.Empty) { Items.AppendChild(Item2); }
                    if (Item3.InnerText != string.Empty) { Items.AppendChild(Item3); }
                    if (Item4.InnerText != string.Empty) { Items.AppendChild(Item4); }
                    if (Item5.InnerText != string.Empty) { Items.AppendChild(Item5); }
                    if (Item6.InnerText != string.Empty) { Items.AppendChild(Item6); }

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
                else if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "3")
                {
                    #region 判断题
                    // Type "3" ignores the option fields and always writes exactly two Items with
                    // fixed texts.
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }

                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    XmlElement Items = doc.CreateElement("Items");
                    XmlElement Item1 = doc.CreateElement("Item");
                    // The two fixed texts are the right and wrong choices, in that order.
                    Item1.InnerText = "对";
                    XmlElement Item2 = doc.CreateElement("Item");
                    Item2.InnerText = "错";

                    Items.AppendChild(Item1);
                    Items.AppendChild(Item2);

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
                else if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "4")
                {
                    #region 填空题
                    // Type "4" adds a Param attribute after Answer, taken from the trimmed
                    // QuestionXX1, and writes one empty Item per answer blank.
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }
                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";
                    // Param is appended last, so this is the only Subject with ten attributes.
                    XmlAttribute Param = doc.CreateAttribute("Param");
                    Param.Value = ExamPage.QuestionCollection[i].QuestionXX1.Trim();

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);
                    Sub.Attributes.Append(Param);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    XmlElement Items = doc.CreateElement("Items");
                    // The number of blanks is the number of '|'-separated parts of QuestionKey.
                    // "a|b|c" gives three Items, and an empty key still gives one. A null key
                    // throws here.
                    for (int k = 0; k < ExamPage.QuestionCollection[i].QuestionKey.Split('|').Length; k++)
                    {
                        XmlElement Item1 = doc.CreateElement("Item");
                        Items.AppendChild(Item1);
                    }

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
                else if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "6" || ExamPage.QuestionCollection[i].QuestionType.Trim() == "7")
                {
                    #region 生成表格
                    // Types "6" and "7" share this branch. Their only Item holds the trimmed
                    // QuestionXX1 text.
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }

                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    // Exactly one Item is written even when QuestionXX1 is empty.
                    XmlElement Items = doc.CreateElement("Items");
                    XmlElement Item1 = doc.CreateElement("Item");
                    Item1.InnerText = ExamPage.QuestionCollection[i].QuestionXX1.Trim();
                    Items.AppendChild(Item1);

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
                else if (ExamPage.QuestionCollection[i].QuestionType.Trim() == "5")
                {
                    #region 材料题
                    // Type "5" writes a single empty Item. Its files are placed later by CopyFile
                    // under the PageQuestionID set here.
                    XmlElement Sub = doc.CreateElement("Subject");
                    XmlAttribute QuesId = doc.CreateAttribute("QuesId");
                    QuesId.Value = ExamPage.QuestionCollection[i].GroupQuestionID.Trim();
                    XmlAttribute OrderNo = doc.CreateAttribute("OrderNo");
                    if (ExamPage.QuestionCollection[i].PageQuestionID.Trim() != "")
                        OrderNo.Value = ExamPage.QuestionCollection[i].PageQuestionID.Trim();
                    else
                    {
                        order++;
                        ExamPage.QuestionCollection[i].PageQuestionID = order.ToString().Trim();
                        OrderNo.Value = order.ToString();
                    }

                    XmlAttribute Type = doc.CreateAttribute("QuesType");
                    Type.Value = ExamPage.QuestionCollection[i].QuestionType.Trim();
                    XmlAttribute KnowRange = doc.CreateAttribute("KnowRange");
                    KnowRange.Value = ExamPage.QuestionCollection[i].QuestionKnowpoint.Trim();
                    XmlAttribute Score = doc.CreateAttribute("Score");
                    Score.Value = ExamPage.QuestionCollection[i].QuestionMark.Trim();
                    XmlAttribute Result = doc.CreateAttribute("Result");
                    Result.Value = "0";
                    XmlAttribute Key = doc.CreateAttribute("Key");
                    Key.Value = ExamPage.QuestionCollection[i].QuestionKey;
                    XmlAttribute AnalySis = doc.CreateAttribute("Analytic");
                    AnalySis.Value = ExamPage.QuestionCollection[i].Analytic;
                    XmlAttribute Selected = doc.CreateAttribute("Answer");
                    Selected.Value = "";

                    Sub.Attributes.Append(QuesId);
                    Sub.Attributes.Append(OrderNo);
                    Sub.Attributes.Append(Type);
                    Sub.Attributes.Append(KnowRange);
                    Sub.Attributes.Append(Score);
                    Sub.Attributes.Append(Result);
                    Sub.Attributes.Append(Key);
                    Sub.Attributes.Append(AnalySis);
                    Sub.Attributes.Append(Selected);

                    XmlElement Content = doc.CreateElement("Descript");
                    XmlAttribute Image = doc.CreateAttribute("Image");
                    Content.InnerText = ExamPage.QuestionCollection[i].QuestionContent.Trim();
                    Image.Value = ExamPage.QuestionCollection[i].QuestionImagePath.Trim();
                    Content.Attributes.Append(Image);

                    // The empty Item keeps the same Descript-then-Items shape that the other types
                    // have.
                    XmlElement Items = doc.CreateElement("Items");
                    XmlElement Item1 = doc.CreateElement("Item");
                    Items.AppendChild(Item1);

                    Sub.AppendChild(Content);
                    Sub.AppendChild(Items);

                    doc.ChildNodes[0].AppendChild(Sub);
                    #endregion
                }
            }

            // 保存文档内容
            CryptoFile doctoFile = new CryptoFile();
            // The finished DOM goes through CryptoFile.Write to the same FilePath that held the
            // skeleton. The doc is passed by ref, so the returned object is whatever the variable
            // holds after that call.
            doctoFile.Write(ref doc, FilePath);

            // The caller gets the in-memory document, including the PageQuestionID numbers just
            // assigned.
            return doc;
        }

        /// <summary>
        /// 递归复制文件夹以及文件夹下的所有文件
        /// </summary>
        /// <param name="sousePath">源目的录</param>
        /// <param name="disPath">目的目录</param>
        private static void CopyDirectory(string sousePath, string disPath)
        {
            // Only the source path is trimmed; the destination is used as given. A missing source
            // folder throws when GetFiles is called.
            DirectoryInfo souseDir = new DirectoryInfo(sousePath.Trim());

            FileInfo[] fileArray = souseDir.GetFiles();
            // CreateDirectory does nothing if the folder already exists, so copying into an
            // existing folder merges into it.
            Directory.CreateDirectory(disPath);
            for (int i = 0; i < fileArray.Length; i++)
            {
                // Files with the same name in the destination are overwritten because overwrite is
                // true. Files already in the destination that are not in the source stay.
                fileArray[i].CopyTo(disPath + "\\" + fileArray[i].Name, true);
            }

            // Subfolders are copied after this level's files, each through a recursive call that
            // rebuilds the same relative layout under disPath.
            DirectoryInfo[] dirArray = souseDir.GetDirectories();
            for (int i = 0; i < dirArray.Length; i++)
            {
                CopyDirectory(dirArray[i].FullName, disPath + "\\" + dirArray[i].Name);
            }
        }
        #endregion
    }
}
