/*
 * Carries one operation step of a question as plain string data: its ids, a description, up to
 * eight positional parameters and a score marker. It can be filled through the twelve-argument
 * constructor, or property by property after the empty constructor; neither path checks or
 * converts any value.
 */
namespace Lorririx.NetExam.BLL.QuestionStore
{
    public class OprateStepEntity
    {
        private string kownPoint;

        public string KownPoint
        {
            get { return kownPoint; }
            set { kownPoint = value; }
        }
        private string questionOprateStepID;

        public string QuestionOprateStepID
        {
            get { return questionOprateStepID; }
            set { questionOprateStepID = value; }
        }
        private string oprateStepID;

        public string OprateStepID
        {
            get { return oprateStepID; }
            set { oprateStepID = value; }
        }
        private string stepDescript;

        public string StepDescript
        {
            get { return stepDescript; }
            set { stepDescript = value; }
        }
        /// <summary>
        /// Para1 to Para8 default to empty strings, but the full constructor assigns its arguments
        /// as given, so a null argument replaces that default.
        /// </summary>
        private string para1 = "";

        public string Para1
        {
            get { return para1; }
            set { para1 = value; }
        }
        private string para2 = "";

        public string Para2
        {
            get { return para2; }
            set { para2 = value; }
        }
        private string para3 = "";

        public string Para3
        {
            get { return para3; }
            set { para3 = value; }
        }
        private string para4 = "";

        public string Para4
        {
            get { return para4; }
            set { para4 = value; }
        }
        private string para5 = "";

        public string Para5
        {
            get { return para5; }
            set { para5 = value; }
        }
        private string para6 = "";

        public string Para6
        {
            get { return para6; }
            set { para6 = value; }
        }
        private string para7 = "";

        public string Para7
        {
            get { return para7; }
            set { para7 = value; }
        }
        private string para8 = "";

        public string Para8
        {
            get { return para8; }
            set { para8 = value; }
        }
        /// <summary>
        /// HasScore is set by neither constructor, so it stays an empty string until assigned
        /// through the property.
        /// </summary>
        private string hasScore = "";

        public string HasScore
        {
            get { return hasScore; }
            set { hasScore = value; }
        }

        /// <summary>
        /// All twelve parameters are strings taken by position, so swapped arguments still compile
        /// and end up under the wrong property. The manipulationDescribing argument is stored in
        /// StepDescript.
        /// </summary>
        public OprateStepEntity(string pKownPoint,
            string questionOprateStepID,
            string oprateStepID,
            string manipulationDescribing,
            string para1,
            string para2,
            string para3,
            string para4,
            string para5,
            string para6,
            string para7,
            string para8)
        {
            this.kownPoint = pKownPoint;
            this.questionOprateStepID = questionOprateStepID;
            this.oprateStepID = oprateStepID;
            this.stepDescript = manipulationDescribing;
            this.para1 = para1;
            this.para2 = para2;
            this.para3 = para3;
            this.para4 = para4;
            this.para5 = para5;
            this.para6 = para6;
            this.para7 = para7;
            this.para8 = para8;
        }


        /// <summary>
        /// Leaves KownPoint, both ids and StepDescript null, while the Para fields and HasScore
        /// stay empty strings.
        /// </summary>
        public OprateStepEntity()
        {
       
        }


    }
}
