/*
 * Renders one question-type section of a paper as a collapsible block: a title row with a toggle
 * icon above a body panel that holds one auto-sized label per question. The caller sets inputs
 * through write-only properties (type code, question rows or answer XML nodes, parent viewer,
 * paper folder), then calls ShowQuestions for a blank paper or ShowAnswers for a graded one. Each
 * label's Name carries the question ID, which SelectQuestion and RefreshQuestion match to find it
 * again, and label clicks are forwarded to the parent. Graded entries may add a link that opens an
 * examinee file, accepted only when it resolves inside the paper folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Lorririx.API.Common;
using System.Drawing;

namespace Lorririx.API.UI
{
    public partial class UcQuestionViewer : UserControl
    {
        /// <summary>
        /// Receives selection notifications; while it is null, label clicks and SelectQuestion
        /// change only highlighting here.
        /// </summary>
        private UcPaperViewer parent;
        /// <summary>
        /// Prefixed directly to each FileName attribute with no separator added, so the folder
        /// string must end the way the file names expect to be joined.
        /// </summary>
        string paperPath;
        public string PaperPath
        {
            set { paperPath = value; }
        }
        /// <summary>
        /// Read only by ShowQuestions, which expects the columns ID, OrderId, Descript, Score and
        /// Option1 to Option6.
        /// </summary>
        DataRow[] rowQuestions;
        XmlNodeList nodesAnswers;
        DataTable tblOprate;

        string questType;
        string questTypeCapacity;
        string questTypeTotalScore;
        public DataRow[] RowQuestions
        {
            set { rowQuestions = value; }
        }

        public UcPaperViewer Parent
        {
            set { parent = value; }
        }

        public XmlNodeList NodesAnswers
        {
            set
            {
                // Count and total are derived here, so QuestTypeCapacity or QuestTypeTotalScore
                // set before this setter are overwritten, and set after it they win.
                nodesAnswers = value; questTypeCapacity = nodesAnswers.Count.ToString();
                double sum = 0;
                double score;
                foreach (XmlNode node in nodesAnswers)
                {
                    score = 0;
                    // A non-numeric Result adds 0 because TryParse leaves score at 0 on failure;
                    // for Results "2", "1.5" and "x" the title shows 3 questions and 3.5 points. A
                    // node without a Result attribute throws here.
                    double.TryParse(node.Attributes["Result"].Value, out score);
                    sum += score;
                }
                questTypeTotalScore = sum.ToString();
            }
        }

        public DataTable TblOprateQuestions
        {
            set { tblOprate = value; }
        }

        public string QuestType
        {
            set { questType = value; }
        }

        public string QuestTypeCapacity
        {
            set { questTypeCapacity = value; }
        }
        public string QuestTypeTotalScore
        {
            set { questTypeTotalScore = value; }
        }

        public UcQuestionViewer()
        {
            InitializeComponent();
        }

        public void ShowQuestions()
        {
            StringBuilder sb = new StringBuilder();
            lblTitle.Text = Func.GetQuestionTypeName(questType) + " （共 " + questTypeCapacity
                + " 题  " + questTypeTotalScore + " 分）";
            // The body panel is not cleared first, so each call adds a new set of labels after any
            // already shown.
            foreach (DataRow dr in rowQuestions)
            {
                Label label = new Label();
                label.Name = dr["ID"].ToString().Trim();
                label.Tag = questType;
                label.AutoSize = true;
                label.Click += new EventHandler(lblQuestion_Click);
                label.Padding = new Padding(6);
                sb.Append(dr["OrderId"].ToString().Trim() + "、 ");
                sb.Append(dr["Descript"].ToString().Trim() + "(" + dr["Score"].ToString().Trim() + ")\n");
                // Types "1" and "2" always list options A and B and list C to F only when
                // non-blank; type "3" appends a true/false hint; any other type shows just the
                // stem and score.
                switch (questType)
                {
                    case "1":
                    case "2":
                        sb.Append("\n     A " + dr["Option1"].ToString());
                        sb.Append("\n     B " + dr["Option2"].ToString());
                        if (dr["Option3"].ToString().Trim() != string.Empty)
                            sb.Append("\n     C " + dr["Option3"].ToString());
                        if (dr["Option4"].ToString().Trim() != string.Empty)
                            sb.Append("\n     D " + dr["Option4"].ToString());
                        if (dr["Option5"].ToString().Trim() != string.Empty)
                            sb.Append("\n     E " + dr["Option5"].ToString());
                        if (dr["Option6"].ToString().Trim() != string.Empty)
                            sb.Append("\n     F " + dr["Option6"].ToString());
                        break;
                    case "3":
                        sb.Append("    (对 / 错)");
                        break;
                    default:
                        break;
                }
                label.Text = sb.ToString();
                label.Dock = DockStyle.Top;
                label.Font = new Font("宋体", 12);
                pnlBody.Controls.Add(label);
                // With Dock Top, the control at the front of the z-order docks last, so bringing
                // each new label forward places it below the earlier ones and the list reads in
                // row order.
                label.BringToFront();
                // Cleared per row so each label holds only its own question.
                sb.Remove(0, sb.Length);
            }
        }

        /// <summary>
        /// Uses attributes QuesId, OrderNo, Score, Result, Key, Answer and optional FileName, plus
        /// child elements Descript and Items, from each answer node.
        /// </summary>
        public void ShowAnswers()
        {
            StringBuilder sb = new StringBuilder();
            lblTitle.Text = Func.GetQuestionTypeName(questType) + " （共 " + questTypeCapacity
                + " 题   得 " + questTypeTotalScore + " 分）";
            foreach (XmlNode node in nodesAnswers)
            {
                Label label = new Label();
                label.Tag = questType;
                label.Name = node.Attributes["QuesId"].Value;
                label.AutoSize = true;
                label.Click += new EventHandler(lblQuestion_Click);
                label.Padding = new Padding(6);
                sb.Append(node.Attributes["OrderNo"].Value.Trim() + "、 ");
                // Any result that differs from the full score, partial credit included, turns the
                // label red. Score "5" with Result "3" shows "(错 3分)", while Result "5.00" equal
                // to Score "5" shows "(5分)" after ".00" is removed.
                if (Func.ConvertToDecimal(node.Attributes["Score"].Value) != Func.ConvertToDecimal(node.Attributes["Result"].Value))
                {
                    label.ForeColor = Color.Red;
                    sb.Append(Func.RtfToText(node.SelectSingleNode("Descript").InnerText)
                        + "  (错  " + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)\n");
                }
                else
                {
                    sb.Append(Func.RtfToText(node.SelectSingleNode("Descript").InnerText)
                        + "  (" + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)\n");
                }
                switch (questType)
                {
                    case "1":
                        // Letters come from code 65 upward, so child 0 is A and child 2 is C.
                        XmlNode items = node.SelectSingleNode("Items");
                        for (int k = 0; k < items.ChildNodes.Count; k++)
                            sb.Append("\n   " + (char)(65 + k) + "  " + items.ChildNodes[k].InnerText);
                        sb.Append("\n\n  正确答案：" + node.Attributes["Key"].Value);
                        sb.Append("\n  考生答案：" + node.Attributes["Answer"].Value);

                        break;
                    case "2":
                        XmlNode items2 = node.SelectSingleNode("Items");
                        for (int k = 0; k < items2.ChildNodes.Count; k++)
                            sb.Append("\n   " + (char)(65 + k) + "  " + items2.ChildNodes[k].InnerText);
                        sb.Append("\n\n  正确答案：" + node.Attributes["Key"].Value);
                        sb.Append("\n  考生答案：" + node.Attributes["Answer"].Value);

                        break;
                    case "3":
                        sb.Append("\n\n  正确答案：" + Func.ConvertJudgeResult(node.Attributes["Key"].Value));
                        sb.Append("\n  考生答案：" + Func.ConvertJudgeResult(node.Attributes["Answer"].Value));
                        break;
                    case "4":
                        sb.Append("\n\n  正确答案：" + node.Attributes["Key"].Value);
                        sb.Append("\n  考生答案：" + node.Attributes["Answer"].Value);
                        break;
                    case "6":
                        sb.Append("\n\n  正确答案：" + node.Attributes["Key"].Value);
                        sb.Append("\n  考生答案：" + node.Attributes["Answer"].Value);
                        break;
                    case "5":
                        // Descript segments are separated by "[br]" markers and answers by
                        // newlines; outer separators are trimmed before splitting. Descript
                        // "s1[br]s2[br]end" gives three segments and the loop shows only s1 and
                        // s2; Answer "x\n\ny" gives x, empty, y, so s1 shows x and s2 shows the
                        // placeholder for an empty answer.
                        string[] choices =
                            node.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim('|').Split('|');
                        string[] results =
                            node.Attributes["Answer"].Value.Replace("\n", "|").Trim('|').Split('|');
                        for (int i = 0; i < choices.Length - 1; i++)
                        {
                            sb.Append("\n" + choices[i]);
                            if (i < results.Length)
                                sb.Append("   【" + (results[i] == "" ? "未操作" : results[i]) + "】");
                        }
                        break;
                }
                // Wraps every line to 50 characters before display because the label auto-sizes to
                // its text.
                label.Text = formatStr(sb.ToString());
                label.Dock = DockStyle.Top;
                label.Font = new Font("宋体", 12);
                pnlBody.Controls.Add(label);
                label.BringToFront();
                // Added after the label and brought forward the same way, so the link sits
                // directly under its question; the file name rides in Tag for the click handler.
                if (node.Attributes["FileName"] != null && node.Attributes["FileName"].Value != "")
                {
                    LinkLabel link = new LinkLabel();
                    link.Tag = node.Attributes["FileName"].Value;
                    link.Text = "打开考生的素材文档";
                    link.Dock = DockStyle.Top;
                    link.Click += new EventHandler(lnkOpenFile_Click);
                    pnlBody.Controls.Add(link);
                    link.BringToFront();
                }
                sb.Remove(0, sb.Length);
            }
        }

        /// <summary>
        /// Resets every body control to white and highlights, focuses and reports to the parent
        /// each control whose Name equals the ID.
        /// </summary>
        public void SelectQuestion(string quesId)
        {
            foreach (Control control in pnlBody.Controls)
            {
                control.BackColor = Color.White;
                if (control.Name == quesId)
                {
                    control.BackColor = Color.LightBlue;
                    control.Focus();
                    if (parent != null)
                        parent.QustionSelecttionChanged(control);
                }
            }
        }

        /// <summary>
        /// Same highlighting, matched by reference instead of by Name, and without calling back
        /// into the parent.
        /// </summary>
        public void SetColor(Control lbl)
        {
            foreach (Control control in pnlBody.Controls)
            {
                control.BackColor = Color.White;
                if (control == lbl)
                {
                    control.BackColor = Color.LightBlue;
                    control.Focus();
                }
            }
        }

        /// <summary>
        /// Rebuilds the text of the first control named quesId from an updated node and stops
        /// there. Unlike ShowAnswers it leaves ForeColor as it was and adds no file link, and its
        /// answer lines use different indentation.
        /// </summary>
        public void RefreshQuestion(string quesId, XmlNode node)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Control control in pnlBody.Controls)
            {
                if (control.Name == quesId)
                {
                    sb.Append(node.Attributes["OrderNo"].Value.Trim() + "、 ");

                    sb.Append(Func.RtfToText(node.SelectSingleNode("Descript").InnerText)
                        + "  (" + node.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)\n");

                    switch (questType)
                    {
                        case "1":
                            XmlNode items = node.SelectSingleNode("Items");
                            for (int k = 0; k < items.ChildNodes.Count; k++)
                                sb.Append("\n   " + (char)(65 + k) + "  " + items.ChildNodes[k].InnerText);
                            sb.Append("\n\n 正确答案：" + node.Attributes["Key"].Value);
                            sb.Append("\n         考生答案：" + node.Attributes["Answer"].Value);
                            break;
                        case "2":
                            XmlNode items2 = node.SelectSingleNode("Items");
                            for (int k = 0; k < items2.ChildNodes.Count; k++)
                                sb.Append("\n   " + (char)(65 + k) + "  " + items2.ChildNodes[k].InnerText);
                            sb.Append("\n\n 正确答案：" + node.Attributes["Key"].Value);
                            sb.Append("\n         考生答案：" + node.Attributes["Answer"].Value);
                            break;
                        case "3":
                            XmlNode items3 = node.SelectSingleNode("Items");
                            for (int k = 0; k < items3.ChildNodes.Count; k++)
                                sb.Append("\n   " + (char)(65 + k) + "  " + items3.ChildNodes[k].InnerText);
                            sb.Append("\n\n 正确答案：" + Func.ConvertJudgeResult(node.Attributes["Key"].Value));
                            sb.Append("\n         考生答案：" + Func.ConvertJudgeResult(node.Attributes["Answer"].Value));
                            break;
                        case "4":
                            sb.Append("\n\n 正确答案：" + node.Attributes["Key"].Value);
                            sb.Append("\n         考生答案：" + node.Attributes["Answer"].Value);
                            break;
                        case "6":
                            sb.Append("\n\n 正确答案：" + node.Attributes["Key"].Value);
                            sb.Append("\n         考生答案：" + node.Attributes["Answer"].Value);
                            break;
                        case "5":
                            string[] choices =
                            node.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim('|').Split('|');
                            string[] results =
                            node.Attributes["Answer"].Value.Replace("\n", "|").Trim('|').Split('|');
                            for (int i = 0; i < choices.Length - 1; i++)
                            {
                                sb.Append("\n" + choices[i]);
                                if (i < results.Length)
                                    sb.Append("   【" + (results[i] == "" ? "未操作" : results[i]) + "】");
                            }
                            break;
                    }

                    control.Text = formatStr(sb.ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Image index 1 marks the expanded state and 0 the collapsed one, matching the designer's
        /// starting index of 1 with the body visible.
        /// </summary>
        private void btnExpand_Click(object sender, EventArgs e)
        {
            pnlBody.Visible = !pnlBody.Visible;
            if (pnlBody.Visible) btnExpand.ImageIndex = 1;
            else btnExpand.ImageIndex = 0;
        }

        /// <summary>
        /// Every exception is swallowed, so a sender that is not a Label or a failure in the parent
        /// has no visible effect.
        /// </summary>
        private void lblQuestion_Click(object sender, EventArgs e)
        {
            try
            {
                Label lbl = (Label)sender;
                if (parent != null)
                    parent.QustionSelecttionChanged(lbl);
            }
            catch
            {
            }
        }
        private void lnkOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                LinkLabel link = (LinkLabel)sender;
                // The tag is resolved to an absolute path before checking, so segments such as
                // ".." are collapsed first. With folder "C:\Papers\", tag "a.docx" passes, while
                // "..\b.exe" resolves to "C:\b.exe" and is refused.
                string fullPath = Path.GetFullPath(paperPath + link.Tag.ToString());
                if (!IsUnderFolder(paperPath, fullPath))
                {
                    MessageBox.Show("文件打开失败。");
                    return;
                }
                // Opens the file with whatever program the shell associates with it; any exception
                // gets the same message as a refused path.
                System.Diagnostics.Process.Start(fullPath);
            }
            catch
            {
                MessageBox.Show("文件打开失败。");
            }

        }

        /// <summary>
        /// An empty base folder means the current directory. The trailing separator keeps
        /// "C:\Papers" from accepting "C:\PapersOld\f"; the comparison ignores case.
        /// </summary>
        private static bool IsUnderFolder(string baseFolder, string fullPath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// 按照50的宽度换行 
        /// </summary>
        private string formatStr(string str)
        {
            string tmp = "";
            foreach (string line in str.Split('\n'))
            {
                // b counts full 50-character chunks and the loop emits b+1 pieces, the last being
                // the remainder. Length 120 gives 50, 50 and 20; length 100 gives 50, 50 and an
                // empty line; an empty line gives a single newline.
                int b = line.Length / 50;
                string tmp2 = "";
                for (int j = 0; j < b + 1; j++)
                {
                    if (j == b) tmp2 += line.Substring(j * 50) + "\n";
                    else tmp2 += line.Substring(j * 50, 50) + "\n";
                }
                // Every piece, including the last, ends with a newline, so the result always ends
                // in one.
                tmp += tmp2;
            }
            return tmp;
        }

        /// <summary>
        /// Maps codes "0" to "6" to a knowledge area name and anything else to an empty string.
        /// </summary>
        private string getOprateKnowleageName(string know)
        {
            switch (know)
            {
                case "0":
                    return "文字录入";
                case "1":
                    return "Windows";
                case "2":
                    return "Word";
                case "3":
                    return "Excel";
                case "4":
                    return "PowerPoint";
                case "5":
                    return "Access";
                case "6":
                    return "Internet";
                default:
                    return "";
            }
        }
    }
}
