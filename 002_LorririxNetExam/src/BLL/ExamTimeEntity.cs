/*
 * Holds one exam session as plain data: the exam it belongs to, its session number, and its start
 * and stop times. The times are stored as strings, not DateTime, so each reader must parse them
 * and each writer must format them.
 */
namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考次实体类
    /// </summary>
    public class ExamTimeEntity
    {
        private string examId;

        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamID
        {
            get { return examId; }
            set { examId = value; }
        }
        private int examTimeId;

        /// <summary>
        /// 考次号
        /// </summary>
        public int ExamTimeId
        {
            get { return examTimeId; }
            set { examTimeId = value; }
        }
        /// <summary>
        /// May be null or unparsable; DlgExamTime falls back to the current time when
        /// DateTime.TryParse fails on it.
        /// </summary>
        private string startTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        private string stopTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public string StopTime
        {
            get { return stopTime; }
            set { stopTime = value; }
        }
    }
}
