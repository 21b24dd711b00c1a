/*
 * Carries one question from a question store: its text, up to six options, answer, knowledge
 * point, difficulty, image file, analysis, raw content bytes and an ordered list of operation
 * steps. The constructor sets every string field to an empty string except the question ID, which
 * stays null, and it leaves the byte content null. Steps enter either one at a time through
 * AddOprateStep(OprateStepEntity), which refuses a description already present, or in bulk from
 * data rows, which replaces the whole list. Throughout, a step is identified by its StepDescript
 * string, compared exactly.
 */
using System.Data;
using System.Collections.Generic;
using Lorririx.NetExam.BLL.QuestionStore;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 题目实体类
    /// </summary>
    public class QuestionEntity
    {
        /// <summary>
        /// Private fields use Pascal-case names while the public properties use camel case, the
        /// reverse of the usual pattern; for example, the field QuestionID is exposed as
        /// questionID.
        /// </summary>
        private string storeId;
        private string storeFile;
        private string QuestionID;
        private string QuestionType;
        private string QuestionDescript;
        private string QuestionContent;
        private string OptionA;
        private string OptionB;
        private string OptionC;
        private string OptionD;
        private string OptionE;
        private string OptionF;
        private string Knowpoint;
        private string EasyLevel;
        private string ImageFile;
        private string Answer;
        private string analytic;    //题目解析
        private byte[] bitContent;
        /// <summary>
        /// 操作步聚集
        /// </summary>
        public List<OprateStepEntity> OprateStepCollection;
        /// <summary>
        ///  构造函数
        /// </summary>
        public QuestionEntity()
        {
            // QuestionID is the one string field not set here, so questionID returns null on a
            // fresh instance while every other string property returns "".
            storeId = "";
            storeFile = "";
            QuestionDescript = "";
            QuestionContent = "";
            OptionA = "";
            OptionB = "";
            OptionC = "";
            OptionD="";
            OptionE = "";
            OptionF="";
            QuestionType = "";
            Knowpoint = "";
            EasyLevel = "";
            Answer = "";
            ImageFile = "";
            analytic = "";
            // A fresh empty list lets both step methods, and any caller, iterate
            // OprateStepCollection right away.
            OprateStepCollection = new List<OprateStepEntity>();
        }
        /// <summary>
        /// 题库ID
        /// </summary>
        public string StoreId
        {
            get { return this.storeId; }
            set { this.storeId = value; }
        }
        /// <summary>
        /// 题库文件
        /// </summary>
        public string StoreFile
        {
            get { return this.storeFile; }
            set { this.storeFile = value; }
        }
        /// <summary>
        /// 题目ID
        /// </summary>
        public string questionID
        {
            get { return this.QuestionID; }
            set { this.QuestionID = value; }
        }
        /// <summary>
        /// 题目描述
        /// </summary>
        public  string questionDescript
        {
            get { return this.QuestionDescript; }
            set { this.QuestionDescript = value; }
        }
        /// <summary>
        /// 题目内容
        /// </summary>
        public string questionContent
        {
            get { return this.QuestionContent; }
            set { this.QuestionContent = value; }
        }
        /// <summary>
        /// OptionA
        /// </summary>
        public string optionA
        {
            get { return this.OptionA; }
            set { this.OptionA = value; }
        }
        /// <summary>
        /// OptionB
        /// </summary>
        public string optionB
        {
            get { return this.OptionB; }
            set { this.OptionB = value; }
        }
        /// <summary>
        /// OptionC
        /// </summary>
        public string optionC
        {
            get { return this.OptionC; }
            set { this.OptionC = value; }
        }
        /// <summary>
        /// OptionD
        /// </summary>
        public string optionD
        {
            get { return this.OptionD; }
            set { this.OptionD = value; }
        }
        /// <summary>
        /// OptionE
        /// </summary>
        public string optionE
        {
            get { return this.OptionE; }
            set { this.OptionE = value; }
        }
        /// <summary>
        /// OptionF
        /// </summary>
        public string optionF
        {
            get { return this.OptionF; }
            set { this.OptionF = value; }
        }
        /// <summary>
        /// 题目类型
        /// </summary>
        public string questionType
        {
            get { return this.QuestionType; }
            set { this.QuestionType = value; }
        }
        /// <summary>
        /// 知识点
        /// </summary>
        public string knowPoint
        {
            get { return this.Knowpoint; }
            set { this.Knowpoint = value; }
        }
        /// <summary>
        /// 难易度
        /// </summary>
        public string easyLevel
        {
            get { return this.EasyLevel; }
            set { this.EasyLevel = value; }
        }
        /// <summary>
        /// 使用图片文件
        /// </summary>
        public string imageFile
        {
            get { return this.ImageFile; }
            set { this.ImageFile = value; }
        }
        /// <summary>
        ///题目答案
        /// </summary>
        public string answer
        {
            get { return this.Answer; }
            set { this.Answer = value; }
        }
        /// <summary>
        /// 题目内容
        /// </summary>
        public byte[] Content
        {
            // The getter hands back the same array instance it holds, so changes made to the
            // returned bytes show up in this entity.
            get { return this.bitContent; }
            set { bitContent = value; }
        }
        /// <summary>
        /// 题目解析
        /// </summary>
        public string Analytic
        {
            get { return this.analytic; }
            set { this.analytic = value; }
        }
        /// <summary>
        /// 操作步骤是否存在
        /// </summary>
        /// <param name="stepDescript"></param>
        /// <returns></returns>
        public bool IsOprateStepExists(string stepDescript)
        {
          
            // Linear scan in list order; == on strings is ordinal and case-sensitive, so "Click
            // OK" and "click ok" count as different steps. An empty list returns false.
            foreach (OprateStepEntity se in OprateStepCollection)
            {

                if (se.StepDescript == stepDescript)
                    return true;
               
            }

            return false;
        }
        /// <summary>
        /// 添加操作步骤
        /// </summary>
        /// <param name="se">操作步骤描述</param>
        /// <returns>添加成功返回true,否则返回Flase</returns>
        public bool AddOprateStep(OprateStepEntity se)
        {
            // Same test as IsOprateStepExists: the first step with a matching description ends the
            // method with false and leaves the list unchanged. For example, with "Open" and "Save"
            // held, adding another "Save" returns false, while adding "Close" appends it as the
            // third step and returns true.
            foreach (OprateStepEntity se1 in OprateStepCollection)
            {

                if (se1.StepDescript == se.StepDescript)
                    return false;
               
            }

            // Appended at the end, so the list keeps the order in which steps were accepted.
            OprateStepCollection.Add(se);
            
            return true;
        }
        /// <summary>
        /// 输出数据行到OprateStepCollection
        /// </summary>
        /// <param name="drs">数据源</param>
        public void AddOprateStep(System.Data.DataRow[] drs)
        {
                // Clearing first makes the rows the complete new step list rather than an
                // addition. Unlike the single-step overload, no duplicate check is made, so two
                // rows with the same StepDescript both become entries.
                OprateStepCollection.Clear();
                // A null array throws as soon as the loop starts, after the list has already been
                // cleared; an empty array leaves the list empty.
                foreach (DataRow dr in drs)
                {
                    OprateStepEntity se = new OprateStepEntity();
                    // Each named column must exist in the row's table or the indexer throws,
                    // leaving the list with only the rows converted so far. A DBNull cell becomes
                    // an empty string through ToString. Column OprateCode feeds OprateStepID, and
                    // Param1 to Param8 feed Para1 to Para8.
                    se.StepDescript = dr["StepDescript"].ToString();
                    se.OprateStepID = dr["OprateCode"].ToString();
                    se.Para1 = dr["Param1"].ToString();
                    se.Para2 = dr["Param2"].ToString();
                    se.Para3 = dr["Param3"].ToString();
                    se.Para4 = dr["Param4"].ToString();
                    se.Para5 = dr["Param5"].ToString();
                    se.Para6 = dr["Param6"].ToString();
                    se.Para7 = dr["Param7"].ToString();
                    se.Para8 = dr["Param8"].ToString();
                    // HasScore is copied as text, whatever type the column holds it in.
                    se.HasScore = dr["HasScore"].ToString();
                    OprateStepCollection.Add(se);
                }
        }
    }
}
