/*
 * Holds the settings of one paper mode as a plain data object that XmlSerializer can write and
 * read. Scalar settings map to named child elements under a PaperModeEntity root, and per-part
 * settings sit in ParaCollection. No member checks or derives anything, so values such as
 * TotalScore and SubjectNumber are stored exactly as set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Transactions;

namespace Lorririx.NetExam.BLL
{
    [Serializable]
    [XmlRoot("PaperModeEntity")]
    public class PaperModeEntity
    {
        private string modeId;
        private string modeName;
        /// <summary>
        /// Master and subjectId start as empty strings while the other string fields start as null.
        /// XmlSerializer leaves out null elements, so these two appear in the output unless set to
        /// null, while unset ones do not.
        /// </summary>
        private string master="";
        private string subjectId="";
        private string sourseStoreId;
        private string sourseStoreName;
        private int subjectNumber;
        private int totalScore;
        private int paperNumber;
        private string knowPoint;
        private string paperTypeId;
        /// <summary>
        /// This is a public field, not a property. It is created here so deserialization and
        /// callers can add items without a null check, and its items are wrapped in a
        /// ParaCollection element.
        /// </summary>
        [XmlArray("ParaCollection")]
        public List<PaperModeParaEntity> ParaCollection = new List<PaperModeParaEntity>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object.
        /// </summary>
        public PaperModeEntity()
        {
 
        }
        [XmlElement("ModeId")]
       public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }
        [XmlElement("ModeName")]
        public string ModeName
        {
            get { return modeName; }
            set { modeName = value; }
        }
        [XmlElement("SourseStoreId")]
        public string SourseStoreId
        {
            get { return sourseStoreId; }
            set { sourseStoreId = value; }
        }
        [XmlElement("SourseStoreName")]
        public string SourseStoreName
        {
            get { return sourseStoreName; }
            set { sourseStoreName = value; }
        }
        [XmlElement("TotalScore")]
        public int TotalScore
        {
            get { return totalScore; }
            set { totalScore = value; }
        }
        [XmlElement("KnowPoint")]
        public string KnowPoint
        {
            get { return knowPoint; }
            set { knowPoint = value; }
        }
[XmlElement("Master")]
        public string Master
        {
            get { return master; }
            set { master = value; }
        }
        [XmlElement("SubjectId")]
        public string SubjectId
        {
            get { return subjectId; }
            set { subjectId = value; }
        }
        [XmlElement("PaperTypeId")]
        public string PaperTypeId
        {
            get { return paperTypeId; }
            set { paperTypeId = value; }
        }
        [XmlElement("SubjectNumber")]
        public int SubjectNumber
        {
            get { return subjectNumber; }
            set { subjectNumber = value; }
        }
        [XmlElement("PaperNumber")]
        public int PaperNumber
        {
            get { return paperNumber; }
            set { paperNumber = value; }
        }
    }
}
