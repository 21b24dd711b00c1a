/*
 * Describes one section of a paper mode: which question type to draw, optional difficulty and
 * knowledge-point filters, the section's total score and its question count. XmlSerializer writes
 * and reads it under a ParaCollection root, with each property as an element of the same name.
 */
using System;
using System.Xml.Serialization;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 试卷模式参数：题型、难度、知识点、分数及题量
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("ParaCollection")]
    public class PaperModeParaEntity
    {
        /// <summary>
        /// The string fields have no initializer, so they stay null until set or deserialized.
        /// </summary>
        private string modeId;
        /// <summary>
        /// 模式ID
        /// </summary>
        [System.Xml.Serialization.XmlElement("ModeId")]
        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        private string questionType;
        /// <summary>
        ///题型代码
        /// </summary>
        [System.Xml.Serialization.XmlElement("QuestionType")]
        public string QuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }

        private string questionTypeName;
        /// <summary>
        /// 题型名称
        /// </summary>
        [System.Xml.Serialization.XmlElement("QuestionTypeName")]
        public string QuestionTypeName
        {
            get { return questionTypeName; }
            set { questionTypeName = value; }
        }

        /// <summary>
        /// When empty, CreatePaper applies no difficulty filter; otherwise it matches this text
        /// exactly.
        /// </summary>
        private string easyLevel;
        /// <summary>
        /// 难度级别
        /// </summary>
        [System.Xml.Serialization.XmlElement("EasyLevel")]
        public string EasyLevel
        {
            get { return easyLevel; }
            set { easyLevel = value; }
        }

        /// <summary>
        /// Knowledge-point names. When empty the filter is skipped; otherwise the value goes
        /// through Func.AddFormat into an IN list.
        /// </summary>
        private string kownPoint;
        /// <summary>
        /// 知识点
        /// </summary>
        [System.Xml.Serialization.XmlElement("KownPoint")]
        public string KownPoint
        {
            get { return kownPoint; }
            set { kownPoint = value; }
        }

        /// <summary>
        /// The total for the whole section, not per question. CreatePaper divides it by
        /// QuestionCount, so 12 over 4 gives 3 per question.
        /// </summary>
        private decimal score;
        /// <summary>
        /// 总分
        /// </summary>
        [System.Xml.Serialization.XmlElement("Score")]
        public decimal Score
        {
            get { return score; }
            set { score = value; }
        }

        private int questionCount;
        /// <summary>
        /// 题量
        /// </summary>
        [System.Xml.Serialization.XmlElement("QuestionCount")]
        public int QuestionCount
        {
            get { return questionCount; }
            set { questionCount = value; }
        }


    }
}
