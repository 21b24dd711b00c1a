namespace Lorririx.NetExam.BLL
{
    public class PaperModeParaEntity
    {
        private string modeId;
        private string questionType;
        private string questionTypeName;
        private string easyLevel;
        private string kownPoint;
        private decimal score;
        private int questionCount;

        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        public string QuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }

        public string QuestionTypeName
        {
            get { return questionTypeName; }
            set { questionTypeName = value; }
        }

        public string EasyLevel
        {
            get { return easyLevel; }
            set { easyLevel = value; }
        }

        public string KownPoint
        {
            get { return kownPoint; }
            set { kownPoint = value; }
        }

        public decimal Score
        {
            get { return score; }
            set { score = value; }
        }

        public int QuestionCount
        {
            get { return questionCount; }
            set { questionCount = value; }
        }
    }
}
