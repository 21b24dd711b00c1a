/*
 * Carries one question as placed on a paper: ids, mark, text, options, key, analysis and, for
 * operation questions, step parameters and a material file. Each string field starts empty, except
 * Params, which is null until set.
 */
using System;

namespace Lorririx.NetExam.BLL
{
    public class PaperQuestionEntity
    {
        private string []pr;

        /// <summary>
        /// The setter copies the array and trims each element, so later edits to the caller's array
        /// are not seen. The getter returns the stored array itself, and a null array or element
        /// makes the setter throw NullReferenceException.
        /// </summary>
        public string []Params
        {
            get { return pr; }
            set {
                pr = new string[value.Length];
                for (int i = 0; i < pr.Length; i++)
                {
                    pr[i] = value[i].Trim();
                }
            }
        }

        public string QuestionType = "";

        public string PageQuestionID ="";

        public string GroupQuestionID = "";

        public string QuestionMark = "";

        public string QuestionDescript = "";

        public string QuestionContent = "";

        public string QuestionKnowpoint = "";

        public string QuestionXX1 = "";

        public string QuestionXX2 = "";

        public string QuestionXX3 = "";

        public string QuestionXX4 = "";

        public string QuestionXX5 = "";

        public string QuestionXX6 = "";

        public string QuestionStraitGrade = "";

        public string QuestionImagePath = "";

        public string MaterialFile = "";

        public string QuestionKey = "";

        public string Analytic = "";


    }
}
