/*
 * Builds mappings between question table column names and their Chinese display labels. Each call
 * creates a new collection, so a caller can change the one it gets without affecting other
 * callers. The two dictionaries are exact inverses of each other, with fourteen entries each. The
 * list holds the same pairs in the same order, except that it leaves out QuesId, giving thirteen
 * items.
 */
using System.Collections.Generic;

namespace Lorririx.API.Common
{
    /// <summary>
    /// Holds no state; all of its members are static.
    /// </summary>
    public class QuestionFieldBinder
    {
        /// <summary>
        /// 获取试题的数据库字段与中文名称的映射词典
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> getQuestionFieldDictionary()
        {
            // Dictionary.Add throws on a repeated key, so each column name must appear only once.
            // Adding a column means updating this method, its reverse below and the list.
            Dictionary<string, string> dicQuestionField = new Dictionary<string, string>();
            dicQuestionField.Add("QuesId", "题号");
            dicQuestionField.Add("QuesType", "题型");
            dicQuestionField.Add("Descript", "题目内容");
            dicQuestionField.Add("Content", "题目RTF");
            dicQuestionField.Add("Option1", "选项A");
            dicQuestionField.Add("Option2", "选项B");
            dicQuestionField.Add("Option3", "选项C");
            dicQuestionField.Add("Option4", "选项D");
            dicQuestionField.Add("Option5", "选项E");
            dicQuestionField.Add("Option6", "选项F");
            dicQuestionField.Add("KnowRange", "知识点");
            dicQuestionField.Add("EasyLevel", "难易度");
            dicQuestionField.Add("QuesKey", "答案");
            dicQuestionField.Add("Analytic", "答案解析");
            // Example: looking up Option1 gives 选项A.
            return dicQuestionField;
        }

        /// <summary>
        /// 获取试题的中文名称与数据库字段的映射词典
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> getQuestionColumnDictionary()
        {
            // Keyed by label, so the labels must be unique too, or the Add for the second one
            // throws. Looking up 选项A gives Option1.
            Dictionary<string, string> dicQuestionField = new Dictionary<string, string>();
            dicQuestionField.Add("题号", "QuesId");
            dicQuestionField.Add("题型", "QuesType");
            dicQuestionField.Add("题目内容", "Descript");
            dicQuestionField.Add("题目RTF", "Content");
            dicQuestionField.Add("选项A", "Option1");
            dicQuestionField.Add("选项B", "Option2");
            dicQuestionField.Add("选项C", "Option3");
            dicQuestionField.Add("选项D", "Option4");
            dicQuestionField.Add("选项E", "Option5");
            dicQuestionField.Add("选项F", "Option6");
            dicQuestionField.Add("知识点", "KnowRange");
            dicQuestionField.Add("难易度", "EasyLevel");
            dicQuestionField.Add("答案", "QuesKey");
            dicQuestionField.Add("答案解析", "Analytic");
            return dicQuestionField;
        }

        /// <summary>
        /// 获取试题的数据库字段与中文名称的映射列表
        /// </summary>
        /// <returns></returns>
        public static List<MyListItem> getQuestionFieldList()
        {
            // Unlike the dictionaries, this keeps insertion order and leaves out QuesId. Each item
            // gets the label first and the column name second.
            List<MyListItem> dicQuestionField = new List<MyListItem>();
            dicQuestionField.Add(new MyListItem("题型", "QuesType"));
            dicQuestionField.Add(new MyListItem("题目内容", "Descript"));
            dicQuestionField.Add(new MyListItem("题目RTF", "Content"));
            dicQuestionField.Add(new MyListItem("选项A", "Option1"));
            dicQuestionField.Add(new MyListItem("选项B", "Option2"));
            dicQuestionField.Add(new MyListItem("选项C", "Option3"));
            dicQuestionField.Add(new MyListItem("选项D", "Option4"));
            dicQuestionField.Add(new MyListItem("选项E", "Option5"));
            dicQuestionField.Add(new MyListItem("选项F", "Option6"));
            dicQuestionField.Add(new MyListItem("知识点", "KnowRange"));
            dicQuestionField.Add(new MyListItem("难易度", "EasyLevel"));
            dicQuestionField.Add(new MyListItem("答案", "QuesKey"));
            dicQuestionField.Add(new MyListItem("答案解析", "Analytic"));
            return dicQuestionField;
        }
    }
}
