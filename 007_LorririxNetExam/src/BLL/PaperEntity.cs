/*
 * Holds one exam paper: its ids, name, total score and the questions that PaperLogic adds when it
 * builds or reads a paper. Its string fields start as empty strings, not null.
 */
using System.Collections.Generic;

namespace Lorririx.NetExam.BLL
{
    public class PaperEntity
    {
        private string paperId = "";

        public string PaperId
        {
            get { return paperId; }
            set { paperId = value; }
        }

        private string paperName = "";

        public string PaperName
        {
            get { return paperName; }
            set { paperName = value; }
        }

        private string modeId = "";

        public string ModeId
        {
            get { return modeId; }
            set { modeId = value; }
        }

        private string storeId = "";

        public string StoreId
        {
            get { return storeId; }
            set { storeId = value; }
        }

        private int score = 0;

        public int TotalScore
        {
            get { return score; }
            set { score = value; }
        }

        /// <summary>
        /// Public field that starts as an empty list. PaperLogic appends questions in the order it
        /// picks or reads them, and nothing here checks that their marks add up to TotalScore.
        /// </summary>
        public List<PaperQuestionEntity> QuestionCollection = new List<PaperQuestionEntity>();

        
    }
}
