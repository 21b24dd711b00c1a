/*
 * A plain data holder for one exam's settings: id and name, schedule, paper type, mode and
 * question store, login and training modes, scores, option, state and a Master value. It has no
 * behaviour and no validation. Each property just reads and writes its backing field, and times,
 * lengths and codes are all kept as strings.
 */
namespace Lorririx.NetExam
{
    public class ExamEntity
    {
        #region 字段

        /// <summary>
        /// The string fields have no initializer, so they read as null until set, unlike the BLL
        /// entities, which start from empty strings.
        /// </summary>
        string _ExamID;
        string _ExamName;
        /// <summary>
        /// Start, stop and length are plain strings. Nothing here parses them or checks that the
        /// stop time follows the start time.
        /// </summary>
        string _ExamStartTime;
        string _ExamStopTime;
        string _ExamTimeLength;
        string _ExamPageType;
        /// <summary>
        /// The mode and store ids are plain strings, and nothing in this class looks them up.
        /// </summary>
        string _ExamModeID;
        string _ExamQuestionStore;
        string _ExamLoginType;
        /// <summary>
        /// Both decimals start at 0 rather than unset, and PassScore is not compared with
        /// TotalScore here.
        /// </summary>
        decimal _TotalScore = 0;
        decimal _PassScore = 0;
        string _TrainMode;
        string _Option;
        string _ExamState;
        string _Master;
        #endregion

        #region 属性

        /// <summary>
        /// ExamID(无默认值)
        /// </summary>
        public string ExamID
        {
            get { return _ExamID; }
            set { _ExamID = value; }
        }
        /// <summary>
        /// ExamName(无默认值)
        /// </summary>
        public string ExamName
        {
            get { return _ExamName; }
            set { _ExamName = value; }
        }
        /// <summary>
        /// ExamStartTime(无默认值)
        /// </summary>
        public string ExamStartTime
        {
            get { return _ExamStartTime; }
            set { _ExamStartTime = value; }
        }
        /// <summary>
        /// ExamStopTime(无默认值)
        /// </summary>
        public string ExamStopTime
        {
            get { return _ExamStopTime; }
            set { _ExamStopTime = value; }
        }
        /// <summary>
        /// ExamTimeLength(无默认值)
        /// </summary>
        public string ExamTimeLength
        {
            get { return _ExamTimeLength; }
            set { _ExamTimeLength = value; }
        }
        /// <summary>
        /// ExamPageType(无默认值)
        /// </summary>
        public string ExamPageType
        {
            get { return _ExamPageType; }
            set { _ExamPageType = value; }
        }
        /// <summary>
        /// ExamModeID(无默认值)
        /// </summary>
        public string ExamModeID
        {
            get { return _ExamModeID; }
            set { _ExamModeID = value; }
        }
        /// <summary>
        /// ExamQuestionStore(无默认值)
        /// </summary>
        public string ExamQuestionStore
        {
            get { return _ExamQuestionStore; }
            set { _ExamQuestionStore = value; }
        }
        /// <summary>
        /// ExamLoginType(无默认值)
        /// </summary>
        public string ExamLoginType
        {
            get { return _ExamLoginType; }
            set { _ExamLoginType = value; }
        }
        /// <summary>
        /// TotalScore(无默认值)
        /// </summary>
        public decimal TotalScore
        {
            get { return _TotalScore; }
            set { _TotalScore = value; }
        }
        /// <summary>
        /// PassScore(无默认值)
        /// </summary>
        public decimal PassScore
        {
            get { return _PassScore; }
            set { _PassScore = value; }
        }
        /// <summary>
        /// TrainMode(无默认值)
        /// </summary>
        public string TrainMode
        {
            get { return _TrainMode; }
            set { _TrainMode = value; }
        }
        /// <summary>
        /// Option(无默认值)
        /// </summary>
        public string Option
        {
            get { return _Option; }
            set { _Option = value; }
        }
        /// <summary>
        /// ExamState(无默认值)
        /// </summary>
        public string ExamState
        {
            get { return _ExamState; }
            set { _ExamState = value; }
        }
        /// <summary>
        /// Master(无默认值)
        /// </summary>
        public string Master
        {
            get { return _Master; }
            set { _Master = value; }
        }
        #endregion

    }
}
