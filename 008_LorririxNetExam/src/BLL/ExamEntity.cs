/*
 * Holds one exam's settings as plain properties, each reading and writing its own private field
 * with no checks or conversion. Times, duration, paper type, mode, question store, login type,
 * option, notice, state and master are kept as strings, so nothing here parses or validates them;
 * only the two scores are decimals. No constructor runs any set-up, so each string reads as null
 * and each score as 0 until it is assigned.
 */
using System.Windows.Forms;


namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考试实体类
    /// </summary>
    public class ExamEntity
    {
        private string examId;

        public string ExamID
        {
            get { return examId; }
            set { examId = value; }
        }
        private string examName;

        public string ExamName
        {
            get { return examName; }
            set { examName = value; }
        }
        private string examStartTime;

        public string ExamStartTime
        {
            get { return examStartTime; }
            set { examStartTime = value; }
        }
        private string examStopTime;

        public string ExamStopTime
        {
            get { return examStopTime; }
            set { examStopTime = value; }
        }
        /// <summary>
        /// ExamTimeLength is a string too, so a value such as "90" is not checked to be a number
        /// and has no computed link to the start and stop times.
        /// </summary>
        private string examTimeLength;

        public string ExamTimeLength
        {
            get { return examTimeLength; }
            set { examTimeLength = value; }
        }
        private string examPageType;

        public string ExamPageType
        {
            get { return examPageType; }
            set { examPageType = value; }
        }
        private string examMode;

        /// <summary>
        /// ExamModeID reads and writes the field examMode, so a search for either name alone will
        /// miss the other.
        /// </summary>
        public string ExamModeID
        {
            get { return examMode; }
            set { examMode = value; }
        }
        private string examQuestionStore;

        public string ExamQuestionStore
        {
            get { return examQuestionStore; }
            set { examQuestionStore = value; }
        }
        private string examLoginType;

        public string ExamLoginType
        {
            get { return examLoginType; }
            set { examLoginType = value; }
        }
        /// <summary>
        /// Any decimal is accepted for TotalScore and PassScore, and nothing here relates the two,
        /// so a pass mark above the total is stored as given.
        /// </summary>
        private decimal totalScore;

        public decimal TotalScore
        {
            get { return totalScore; }
            set { totalScore = value; }
        }
        private decimal passScore;

        public decimal PassScore
        {
            get { return passScore; }
            set { passScore = value; }
        }
        private string trainMode;

        public string TrainMode
        {
            get { return trainMode; }
            set { trainMode = value; }
        }

        private string option;

        public string Option
        {
            get { return option; }
            set { option = value; }
        }
        private string notice;

        public string Notice
        {
            get { return notice; }
            set { notice = value; }
        }
        private string examState;

        public string ExamState
        {
            get { return examState; }
            set { examState = value; }
        }
        
        private string master;

        public string Master
        {
            get { return master; }
            set { master = value; }
        }
    }
}
