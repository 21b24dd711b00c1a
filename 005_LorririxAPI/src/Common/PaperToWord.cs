/*
 * Turns an exam paper into a document file in three ways. OutPaperToWord reads section rows and
 * question rows from a DataSet, and OutPaperToWordByXml reads the Subject elements of a graded
 * paper from XML. Each of these two first builds a FontEntityCollection holding the title, the
 * name line, the section headings and one entry per question, then writes the entries in order
 * through a WordHelper that is opened, filled, saved and quit. ExportPaperToWordByXml walks the
 * same XML but formats text directly in an in-memory RichTextBox, adding each question's RTF
 * description, options and answers, plus the ErrFlag picture for questions that lost points, and
 * then saves the box to the file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using RTF=System.Windows.Forms.RichTextBox;
using System.Drawing;

namespace Lorririx.API.Common
{
    /// <summary>
    /// Has only static methods. The two private Get…Text helpers append to the list they are given
    /// and return that same list, and ErrFlag supplies a fixed RTF fragment.
    /// </summary>
    public class PaperToWord
    {
        /// <summary>
        /// 将试卷导出到Word
        /// </summary>
        /// <param name="file">Word文件名</param>
        /// <param name="ds">保存了Mode和Question结果的试卷DataSet</param>
        public static void OutPaperToWord(string file, DataSet ds)
        {
            // Entries are written to the document in the order they are added: the title, the name
            // and score line, then each section heading followed by its questions.
            FontEntityCollection pageTextList = new FontEntityCollection();

            FontEntity pageHeader = new FontEntity();//页眉信息
            // The title is the file name with no folder and no extension: "C:\p\Test.doc" gives
            // "Test". Both "\" and "/" count as folder separators, so Mono's "/p/Test.doc" does too.
            pageHeader.strTextContent = Path.GetFileNameWithoutExtension(file.Replace('\\', '/')) + "\n\n";
            pageHeader.fontName = "黑体";
            pageHeader.fontSize = 24;
            pageHeader.fontColor = "黑";
            pageHeader.alignment = "Center";
            pageTextList.Add(pageHeader);

            FontEntity pageHeaderNext = new FontEntity();//页眉信息
            // These are blank lines for the candidate to fill in by hand; this export carries no
            // student data.
            pageHeaderNext.strTextContent = "姓名：_________________________     评分：___________________________\n";
            pageHeaderNext.fontName = "宋体";
            pageHeaderNext.fontSize = 16;
            pageHeaderNext.fontColor = "黑";
            pageHeaderNext.alignment = "Right";
            pageTextList.Add(pageHeaderNext);

            // Appends to pageTextList in place, so the returned reference, which is the same list,
            // is not needed here.
            GetPaperText(ds, pageTextList);
         
            WordHelper wd = new WordHelper();
            // Quit sits in finally so that it is called whether Open, an insert or SaveAs succeeds
            // or throws.
            try
            {
                wd.Open();
                for (int i = 0; i < pageTextList.Count; i++)
                {
                    // An entry whose trimmed text starts with "[" is taken as a bracketed image
                    // path. A title from a file named "[a].doc" is "[a]", so it is handled this
                    // way too.
                    if(pageTextList[i].strTextContent.Trim().Length>0&&pageTextList[i].strTextContent.Trim().Substring(0,1)=="[")
                    {
                        //判断是否为图片文件
                        string strpath=pageTextList[i].strTextContent.Trim();
                        // Drops the first and last characters: "[C:\img\q1.png]" becomes
                        // "C:\img\q1.png". The last character is dropped whatever it is.
                        strpath=strpath.Substring(1,strpath.Length-2);
                        // A path that does not exist writes a placeholder line instead of stopping
                        // the export.
                        if (System.IO.File.Exists(strpath))
                        {
                            wd.InsertImage(strpath);
                            wd.InsertText("\n");
                        }
                        else
                            wd.InsertText("[未找到图片]\n");
                    }
                    else
                    {
                        wd.InsertText(pageTextList[i].strTextContent);
                    }
                }
                // SaveAs runs only after every entry is inserted. An exception from any insert
                // skips it and goes straight to Quit.
                wd.SaveAs(file);
            }
            finally
            {
                wd.Quit();
            }
        }
        /// <summary>
        /// 生成试卷文字信息
        /// </summary>
        /// <param name="dsQuestion"></param>
        /// <param name="textList"></param>
        /// <returns></returns>
        private static FontEntityCollection GetPaperText(DataSet dsQuestion, FontEntityCollection textList)
        {
            FontEntity fetEntity = null;
            // One builder is reused for every question and emptied after each entry, so each entry
            // holds only its own question.
            StringBuilder sbQues = new StringBuilder();
            string quesType;
            DataRow[] drQues;
            // Needs tables named "mode" and "question". Each mode row is one section, in row
            // order. Its QuesType, Amount and Score give the heading, and the question rows of
            // that type follow it.
            foreach (DataRow dr in dsQuestion.Tables["mode"].Rows)
            {
                quesType = dr["QuesType"].ToString().Trim();
                fetEntity = new FontEntity();
                // Amount and Score are copied as text, not counted. A type "1" row with Amount 10
                // and Score 20 reads "（共 10 题  20 分）" after the type name from
                // Func.GetQuestionTypeName.
                fetEntity.strTextContent = "\n\n" + Func.GetQuestionTypeName(quesType) + " （共 " + dr["Amount"].ToString().Trim() + " 题  " + dr["Score"].ToString().Trim() + " 分）";
                fetEntity.fontName = "黑体";
                fetEntity.fontSize = 14;
                fetEntity.fontColor = "黑";
                fetEntity.alignment = "left";
                textList.Add(fetEntity);

                // Single quotes are doubled so the value stays inside the quoted filter literal:
                // type a'b gives QuesType= 'a''b'. OrderId is printed as the question number but
                // is not used to sort here.
                drQues = dsQuestion.Tables["question"].Select("QuesType= '" + quesType.Replace("'", "''") + "'");
                foreach (DataRow drDetail in drQues)
                {
                    fetEntity = new FontEntity();
                    // Each question reads "OrderId、 Descript(Score)" plus a newline. For example,
                    // OrderId 3, Descript "2+2=?" and Score 2 give "3、 2+2=?(2)".
                    sbQues.Append("\n\n" + drDetail["OrderId"].ToString().Trim() + "、 ");
                    sbQues.Append(drDetail["Descript"].ToString().Trim()+"("+drDetail["Score"].ToString().Trim()+")\n");
                    // Types "1" and "2" list options, type "3" adds a true/false prompt, and any
                    // other type gets only the stem.
                    switch (dr["QuesType"].ToString().Trim())
                    {
                        case "1": 
                        case "2": 
                            // Options A and B are always written, even when blank. C to F appear
                            // only when their trimmed text is non-empty, so a four-option question
                            // ends at D.
                            sbQues.Append("\n     A "+ drDetail["Option1"].ToString());
                            sbQues.Append("\n     B "+ drDetail["Option2"].ToString());
                            if (drDetail["Option3"].ToString().Trim() != string.Empty) sbQues.Append("\n     C " + drDetail["Option3"].ToString());
                            if (drDetail["Option4"].ToString().Trim() != string.Empty) sbQues.Append("\n     D " + drDetail["Option4"].ToString());
                            if (drDetail["Option5"].ToString().Trim() != string.Empty) sbQues.Append("\n     E " + drDetail["Option5"].ToString());
                            if (drDetail["Option6"].ToString().Trim() != string.Empty) sbQues.Append("\n     F " + drDetail["Option6"].ToString());
                            break;
                        case "3":
                            sbQues.Append("    (对 / 错)\n");
                            break;
                    }

                    fetEntity.strTextContent = sbQues.ToString();
                    textList.Add(fetEntity);
                    sbQues.Remove(0, sbQues.Length);
                }
            }
            return textList;
        }

        //=====根据Xml获取试题文件====
        /// <summary>
        /// 将试卷导出到Word
        /// </summary>
        /// <param name="xDoc">用于生成试卷的XMl</param>
        /// <param name="file">Word文件名</param>
        public static void OutPaperToWordByXml(XmlDocument xDoc, string file, string strExamName, string strStudentName,string score)
        {
            // Has the same header layout as OutPaperToWord, but the title, student name and total
            // score come from the arguments, so this produces a filled-in, graded paper.
            FontEntityCollection pageTextList = new FontEntityCollection();

            FontEntity pageHeader = new FontEntity();//页眉信息
            pageHeader.strTextContent = strExamName;
            pageHeader.fontName = "楷体";
            pageHeader.fontSize = 20;
            pageHeader.fontColor = "黑";
            pageHeader.alignment = "Center";
            pageTextList.Add(pageHeader);

            FontEntity pageHeaderNext = new FontEntity();//页眉信息
            pageHeaderNext.strTextContent = "\n\n 姓名："+strStudentName+"   总分："+score+"\n";
            pageHeaderNext.fontName = "宋体";
            pageHeaderNext.fontSize = 12;
            pageHeaderNext.fontColor = "黑";
            pageHeaderNext.alignment = "Right";
            pageTextList.Add(pageHeaderNext);

            GetPaperTextByXml(xDoc, pageTextList);

            WordHelper wd = new WordHelper();
            try
            {
                wd.Open();
                for (int i = 0; i < pageTextList.Count; i++)
                {
                    // Passes each entity whole, through the FontEntity overload of InsertText. No
                    // entry is checked for a bracketed image path here.
                    wd.InsertText(pageTextList[i]);
                }
                wd.SaveAs(file);
            }
            finally
            {
                wd.Quit();
            }
        }
        /// <summary>
        /// 生成试卷文字信息
        /// </summary>
        /// <param name="xmlPaper"></param>
        /// <param name="textList"></param>
        /// <returns></returns>
        private static FontEntityCollection GetPaperTextByXml(XmlDocument xmlPaper, FontEntityCollection textList)
        {
            FontEntity fetEntity = null;
            // One builder is reused for all questions and cleared after each entry is added.
            StringBuilder sbQues = new StringBuilder();
            XmlNode xmlNode;
            XmlNode xCutNode;
            // Types are visited in the fixed order 1 to 6, so sections follow type order no matter
            // where the Subject elements sit in the XML, and any other QuesType value is left out.
            // The XPath compares @QuesType with a number, so an attribute value such as "01" also
            // matches type 1.
            for (int i = 1; i < 7; i++)
            {
                XmlNodeList xmlNodeList = xmlPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (xmlNodeList.Count > 0)
                {
                    // The section total is the sum of each Subject's Result, which is the points
                    // scored: Results "2.5" and "3" give 5.5. A Result that does not parse adds 0,
                    // because TryParse leaves dScore at 0. A Subject without a Result attribute
                    // throws.
                    double Score = 0;
                    foreach (XmlNode xn in xmlNodeList)
                    {
                        xmlNode = (XmlNode)xn;
                        double dScore = 0;
                        double.TryParse(xmlNode.Attributes["Result"].Value, out dScore);
                        Score += dScore;
                    }
                    fetEntity = new FontEntity();
                    // The section numeral comes from the type number i itself, so a paper with
                    // only types 2 and 4 numbers its sections with 2 and 4. ExportPaperToWordByXml
                    // counts the sections that are present instead.
                    fetEntity.strTextContent = "\n" + Func.numberToUpper(i) + "、" + Func.GetQuestionTypeName(i.ToString()) + " （共 " + xmlNodeList.Count.ToString().Trim() + " 题  " + Score.ToString().Trim() + " 分）";
                    fetEntity.fontName = "黑体";
                    fetEntity.fontColor = "黑";
                    fetEntity.alignment = "left";
                    textList.Add(fetEntity);

                    foreach (XmlNode xn in xmlNodeList)
                    {
                        xmlNode = (XmlNode)xn;
                        fetEntity = new FontEntity();
                        sbQues.Append("\n" + xmlNode.Attributes["OrderNo"].Value.Trim() + "、 ");
                        // The score in brackets is Result with ".00" removed: "5.00" becomes "5",
                        // while "5.50" stays as it is.
                        sbQues.Append(Func.RtfToText(xmlNode.SelectSingleNode("Descript").InnerText) + "(" + xmlNode.Attributes["Result"].Value.Trim().Replace(".00", "") + ")");


                        // Type 5 has no case here, so its entries carry only the number,
                        // description and score.
                        switch (i.ToString())
                        {
                            // Option letters come from 65 + j, so items 0, 1 and 2 get A, B and C.
                            // Each option is on its own indented line, followed by the Key and
                            // Answer attributes as stored.
                            case "1":xCutNode=xmlNode.SelectSingleNode("Items");
                                for (int j = 0; j < xCutNode.ChildNodes.Count; j++)
                                {
                                    sbQues.Append("\n   " + (char)(65 + j) + "、" + xCutNode.ChildNodes[j].InnerText);
                                }
                                sbQues.Append("\n 正确答案：" + xmlNode.Attributes["Key"].Value);
                                sbQues.Append("\n  考生答案：" + xmlNode.Attributes["Answer"].Value);
                                break;
                            // Type 2 is formatted exactly like type 1.
                            case "2":
                                xCutNode=xmlNode.SelectSingleNode("Items");
                                for (int j = 0; j < xCutNode.ChildNodes.Count; j++)
                                {
                                    sbQues.Append("\n   " + (char)(65 + j) + "、" + xCutNode.ChildNodes[j].InnerText);
                                }
                                sbQues.Append("\n 正确答案：" + xmlNode.Attributes["Key"].Value);
                                sbQues.Append("\n  考生答案：" + xmlNode.Attributes["Answer"].Value);
                                break;
                            case "3":
                                xCutNode=xmlNode.SelectSingleNode("Items");
                                // Judge questions list no options. Key and Answer go through
                                // Func.ConvertJudgeResult before they are printed.
                                sbQues.Append("\n 正确答案：" + Func.ConvertJudgeResult(xmlNode.Attributes["Key"].Value));
                                sbQues.Append("\n  考生答案：" + Func.ConvertJudgeResult(xmlNode.Attributes["Answer"].Value));
                                break;
                            // Type 4 shows Key and Answer with no option list.
                            case "4":
                                sbQues.Append("\n 正确答案：" + xmlNode.Attributes["Key"].Value);
                                sbQues.Append("\n  考生答案：" + xmlNode.Attributes["Answer"].Value);
                                break;
                            case "6":
                                xCutNode = xmlNode.SelectSingleNode("Items");
                                sbQues.Append("\n 正确答案：" + xmlNode.Attributes["Key"].Value);
                                sbQues.Append("\n  考生答案：");
                                // The student answer is the Answer attribute of the first child of
                                // Items. When Items has no children, the child has no attributes,
                                // or Answer is missing, the line ends after the label.
                                if (xCutNode.ChildNodes.Count > 0 &&xCutNode.ChildNodes[0].Attributes.Count > 0)
                                {
                                    sbQues.Append(xCutNode.ChildNodes[0].Attributes["Answer"]!=null?xCutNode.ChildNodes[0].Attributes["Answer"].Value:"");
                                }
                                
                                break;
                        }
                        
                        fetEntity.strTextContent = sbQues.ToString();
                        textList.Add(fetEntity);
                        sbQues.Remove(0, sbQues.Length);
                    }


                }
            }
            return textList;
        }

        //====使用RTF生成Word文件====
        public static void ExportPaperToWordByXml(XmlDocument xmlPaper, string file, string strExamName, string strStudentName, string score)
        {
            // The box is never shown; it serves only as an RTF builder. Formatting set while the
            // caret is at the end applies to the text appended next, so each SelectionFont or
            // SelectionAlignment change is made just before the text it styles.
            RTF rtfPaper = new RTF();
            rtfPaper.SelectionFont = new Font("楷体", 20);
            rtfPaper.SelectionAlignment = HorizontalAlignment.Center;
            rtfPaper.AppendText(strExamName + "\n");
            rtfPaper.SelectionFont = new Font("宋体", 12);
            rtfPaper.SelectionAlignment = HorizontalAlignment.Right;
            rtfPaper.AppendText("姓名：" + strStudentName + "   总分：" + score);
            
            // Counts only the sections that have questions, so headings are numbered without gaps.
            // For example, a paper with types 2 and 4 numbers them 1 and 2 through
            // Func.numberToUpper.
            int iQues = 0;
            rtfPaper.SelectionAlignment = HorizontalAlignment.Left;
            XmlNode xmlNode;
            for (int i = 1; i < 7; i++)
            {
                XmlNodeList xmlNodeList = xmlPaper.SelectNodes("//Subject[@QuesType=" + i.ToString() + "]");
                if (xmlNodeList.Count > 0)
                {
                    iQues++;
                    // Headings are bold and give the question count but no points. The font is
                    // reset to regular before the questions.
                    rtfPaper.SelectionFont = new Font("宋体", 12, FontStyle.Bold);
                    rtfPaper.AppendText("\n\n" + Func.numberToUpper(iQues) + "、" + Func.GetQuestionTypeName(i.ToString()) + " （共 " + xmlNodeList.Count.ToString() + " 题 ）");

                    rtfPaper.SelectionFont = new Font("宋体", 12);
                    foreach (XmlNode xn in xmlNodeList)
                    {
                        rtfPaper.AppendText("\n\n" + xn.Attributes["OrderNo"].Value.Trim() + "、 ");
                        // Descript is inserted as RTF at the caret, so its text must hold RTF
                        // markup rather than plain text.
                        rtfPaper.SelectedRtf = xn.SelectSingleNode("Descript").InnerText;
                        // Selects from the last character to the end and replaces it with the
                        // score, so the score follows the description in place of that final
                        // character. For example, Result "5.00" gives "  (5分)".
                        rtfPaper.SelectionStart = rtfPaper.TextLength - 1;
                        rtfPaper.SelectionLength = 2;
                        rtfPaper.SelectedText = "  (" + xn.Attributes["Result"].Value.Trim().Replace(".00", "") + "分)";
                        
                        //处理不同试题类型的情况
                        System.Text.StringBuilder sbText = new StringBuilder();
                        String ExAmsg = "";
                        sbText.Append("\n");
                        switch (i.ToString())
                        {
                            case "1":
                                xmlNode = xn.SelectSingleNode("Items");
                                for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                                {
                                    // Options share one line: each is prefixed with five spaces
                                    // and its letter (65 + j gives A, B, C…), with no newline
                                    // between them.
                                    sbText.Append("     " + (char)(65 + j) + "、" + xmlNode.ChildNodes[j].InnerText);
                                }
                                // A question lost points when Score, its full value, exceeds
                                // Result. Score 5 and Result 3 show the flag, the key, the student
                                // answer and the Analytic text, while Score 5 and Result 5 show
                                // only the key.
                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf =ErrFlag();
                                    ExAmsg = "\n\n  正确答案：" + xn.Attributes["Key"].Value + "\n  考生答案：" + xn.Attributes["Answer"].Value;
                                   ExAmsg+="\n  答案解析："+xn.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    ExAmsg ="\n\n  正确答案：" + xn.Attributes["Key"].Value;
                                }
                                break;
                            // Type 2 repeats the type 1 layout, including the flag rule.
                            case "2":
                                xmlNode = xn.SelectSingleNode("Items");
                                for (int j = 0; j < xmlNode.ChildNodes.Count; j++)
                                {
                                    sbText.Append("     " + (char)(65 + j) + "、" + xmlNode.ChildNodes[j].InnerText);
                                }
                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf = ErrFlag();
                                    ExAmsg = "\n\n  正确答案：" + xn.Attributes["Key"].Value + "\n  考生答案：" + xn.Attributes["Answer"].Value;
                                    ExAmsg += "\n  答案解析：" + xn.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    ExAmsg = "\n\n  正确答案：" + xn.Attributes["Key"].Value ;
                                }
                                break;
                            // Judge questions list no options. When points were lost, Key and
                            // Answer share one line.
                            case "3":
                                xmlNode = xn.SelectSingleNode("Items");
                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf = ErrFlag();
                                    ExAmsg = "\n  正确答案：" + xn.Attributes["Key"].Value + "  考生答案：" + xn.Attributes["Answer"].Value;
                                    ExAmsg += "\n  答案解析：" + xn.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    ExAmsg = "\n  正确答案：" + xn.Attributes["Key"].Value;
                                }
                                break;
                            // Type 4 has no option list; only the answer block depends on lost
                            // points.
                            case "4":
                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf = ErrFlag();
                                    ExAmsg = "\n  正确答案：" + xn.Attributes["Key"].Value + "\n  考生答案：" + xn.Attributes["Answer"].Value;
                                    ExAmsg += "\n  答案解析：" + xn.Attributes["Analytic"].Value;
                                }
                                else
                                {
                                    ExAmsg = "\n  正确答案：" + xn.Attributes["Key"].Value;
                                }
                                break;
                            // Unlike the other types, type 6 always shows both the key and the
                            // student answer. Only the flag and the analysis depend on lost
                            // points.
                            case "6":
                                ExAmsg = "\n  正确答案：" + xn.Attributes["Key"].Value;
                                ExAmsg += "\n  考生答案：" + xn.Attributes["Answer"].Value;

                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf = ErrFlag();
                                    ExAmsg += "\n  答案解析：" + xn.Attributes["Analytic"].Value;
                                }
                                break;
                            // The subjective type splits the description on "[br]" and the Answer
                            // attribute on newlines, pairing part k with answer k. Descript
                            // "open[br]save[br]done" gives the parts open, save and done, and the
                            // loop stops before the last part, so done is not printed. Answer
                            // "x\n\n" trims to one answer, so open gets 【x】 and save gets no
                            // bracket. An empty answer within range shows 【未操作】. No key is
                            // printed.
                            case "5":
                                string[] aStem = null;//主观
                                string[] aAnswer = null;
                                aStem = xn.SelectSingleNode("Descript").InnerText.Replace("[br]", "|").Trim('|').Split('|');
                                aAnswer = xn.Attributes["Answer"].Value.Replace("\n", "|").TrimEnd('|').Split('|');
                                for (int k = 0; k < aStem.Length - 1; k++)
                                {
                                    sbText.Append("\n" + aStem[k]);
                                    if(k<aAnswer.Length)sbText.Append("   【" + (aAnswer[k] == "" ? "未操作" : aAnswer[k]) + "】");
                                }
                                if (Func.ConvertToDecimal(xn.Attributes["Score"].Value) > Func.ConvertToDecimal(xn.Attributes["Result"].Value))
                                {
                                    rtfPaper.SelectedRtf = ErrFlag();
                                }
                                break;
                        }
                        
                        // The options or stem lines go in first, then the answer block, both in
                        // the regular font set before the questions.
                        rtfPaper.AppendText(sbText.ToString());
                        rtfPaper.AppendText(ExAmsg.ToString());
                    }

                }
            }
            // SaveFile with no type argument writes RTF, whatever extension the file name has.
            // Mono writes a name not ending in .rtf as ASCII text and cannot write Chinese in RTF,
            // so there the text is saved as Unicode text (with its byte order mark).
            if (Type.GetType("Mono.Runtime") == null) rtfPaper.SaveFile(file); else File.WriteAllText(file, rtfPaper.Text, Encoding.Unicode);
        }
        /// <summary>
        /// 错误的RTF内容
        /// </summary>
        private static string ErrFlag()
        {
            // Returns the same complete RTF document on every call, holding a single picture
            // group. Assigning it to SelectedRtf places that picture at the caret as the mark for
            // a question that lost points.
            return "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}{\\f1\\fswiss\\fcharset0 Arial;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs24{\\pict\\wmetafile8\\picw687\\pich687\\picwgoal389\\pichgoal389 \r\n010009000003480400000000320400000000050000000b0200000000050000000c02af02af0232\r\n040000430f2000cc0000001a001a0000000000af02af0200000000280000001a0000001a000000\r\n010018000000000020080000c40e0000c40e000000000000000000000503ff0000fc0600ff0103\r\nfc0001feeef1fffffff8fffdfffffffffffffffffffffffffffffffffffffffffffffffffffffc\r\nfffffff5fffdfffffefff2fefeeef2ff0400ff0300fe0301ff0301ff00000001fc0003fc0302fa\r\n0000fc0801fc0400fff0f2fcffffffffffffffffffffffffffffffffffffffffffffffffffffff\r\nfbfefffffffbfdfbfffffffaf9f1ff0201fb0000fd0002fb0301ff0301ff00006b6cfc0400ff00\r\n01fc0400fa0a03fe0000fb1203f9daecfffff8fff8fffff6fff7fffefffffcfffefbfff6ffffff\r\nfafdfdfefcfffff7fafdffdeedff1b0cf70000f70006fa0800fd0000fd0003ff0000f5fff7726e\r\nfd0800ff0000fd0106f50000fb0b00ff0e06fbdff7fdfefbfffff3fff8fff3fffff8f8fffffff9\r\nf5f8fffffffff7fefffde6f7f31000ff0000fa0a05fb0301ff0504fe0702f8706afd0000fffbff\r\nf1f3fd7875fa0502ff0000f40c0eff0000fa0000fb1100f5e4f6f5fffff1fff7fff3fffffff7ff\r\nfdfffefff8fffafdffe5f6f21100fc0006ff0000f70409fe0600f50002f07170fcfdfffe0000fa\r\nfffdfffff1f5fefb7474fe0604ff0000f70008f60402fc0a04fd0800fde8ebfff6fdfafff7fff4\r\nfffcfbfff7fffff7deedff1000ff0005ff0004f50002f50002ff0907fa6e6cfff8fffffffdff00\r\n00fafff5f9fafefffff7effbfd7272fc0a06ff0000fd0600f70000fd0403f90004fbf1fafff8fa\r\nfafffff2f1faffe5f0ff1c0df80000fa0000f50001f40a08ff0701ff6567fff5f8fffffcfdfaff\r\nff0000fff5fffdfbfffafcfffefff5f1faf77a77fc0e00ff0000f80000fe0008fd0000f50200fe\r\ne8eefbfffffee8e9ff0c06f50000f80b06fc0409fe0002fd0600ff6768fefafffbfffffbfdfffb\r\nfbfdfd0000fffff1faf4f9fffafffcfbfffffff1f0f9ff7672ff0d02ff0200fb0003ff0009fe00\r\n01ff1305f7bbb9ff1702fe0002f60006fa0402ff0600f50907fa6466fffafffbfffff6fffef7f8\r\nfdfffffeff0000edfffffffff1fff3fffdfff5f3fefbfdfdffeffff66768f80d08f30101ff0000\r\nfa0401fe0606f40000fa000bff0000fd0700fc0403fd0003f1706efff5f8fffffffbfffdf6fbfe\r\nfffffefffffffc0000fffff1fff7fffffffff7fcfafffffbfffbfbfffdfff6ffff6966ff1107ff\r\n0000fa0000fc000bee0000fd0000fe0b00f60000fb0006ff5e70f9f6fcfffdfefafafefff8fff9\r\nfcf6ffffffffffffff0000fff7fffdfff5f5fdfff9fefffef8fdfffdfffffffef9fcfff4ffff6c\r\n6bf70904f90606ff0000f80608ff0000fd0404fc0009f1746bf8fdf9fffbfdfffff8fffffff5fd\r\nfcf2fffdfdffffffffffff0000fffffff5fdffeef7fffbfbffffffeefffffffaf6fffffff9fff8\r\nffd7f2fc1307f30500fe0a00ff0600fb0204fc0003fb0002ffe3eefcfffff7fffbfdfafff8fffe\r\nfdfcfefffffff6ffffffffffff0000f7fcfaf9fefffbfbfffffffbfaf6fffdfff4faf9fbfffff9\r\ndfeeff2001f00602fc0000f3080bf60500f90300fd0108f90101f91508f0e5ecf5fffafffffff8\r\nedfffffbfaffffffffffffffffffff0000fffffbfff9feffffeefbf7fffffff9fffdfefdfaffe3\r\ne6ff1307f90302f80000fd0003ff0004ff0402ff0604ff0000fb0000fd0002ff0d02ffedfafff5\r\nfdfdfcfdfbf9fffdfffdffffffffffffff0000fffafafffdfffffffffcfff3fffdfefff8ffdef6\r\nf41b07f30000f90005ff0006ff0000f50100fb1003ff0600fa000af10002f50006f90100fd0900\r\nfbeffcfefffefdfffff5fcfbf7ffffffffffff0000fffdfffffffefcf8fffefdfffdfaffddf5f3\r\n1400f90003ff000aef0000fc0901ff1603fe726fffdfffff6b62ff0f02f20003f60a02fb0005f4\r\n0000fe1b06fde9f9fff6f1fffffff9ffffffffffff0000f4fdfff9fcfffffff8fffff9e2e5ff18\r\n04f00001fe0003fd0004fd0400fd1200fd7370fbf3fffffffef6f4ffff7168ff0602fc0004ff00\r\n00fc0001ff0000fa0c09efe6f7fffffff5ffffffffffff0000fefffdfffff7fbfeffdcebff1e0f\r\nfa0000f60008fc0800fd0007ff0300f78474fff2f9fcfbfffbf9fbfffcfefefffeff5c67ff1601\r\nfe0503ff0601f70202fa0003ff0908f8ddf5fffffefffffffe0000fffff7fcfdfbe6f7f30d00fd\r\n0000fb0803f90402ff0302fc0400f7777affeaf0fffffffffcfdfbfbfffffbfbfffffafffafffb\r\n0400fb0a07f70000f80004ff0000fa1200ee0f09eaf7fdfcfffffb0000fbfeffe6f7f31400ff00\r\n06ff0002fa0409fe0800f70104f28675ffebf3fffffff2fff7fdfffffbfdfffcfffbfffffffaff\r\nf7fff0fcfc0100fd0202ff0002fe1002ff0800ff0002ff0100fcf4f9ff0000dcebff0d00fd0006\r\nff0001f20002f50000fb0806f96d6bfff3f8fffffffcfff8fafffbfefffff9fbfefcfffcffffff\r\nf7fefdfffffffbf3f1ff0202fa0a02f70000f70004ff0000fc0801fc0005ff00001e0ffa0000fb\r\n0003f90002f50d0bff0600ff6769fff6f9fffbfff7fcfbfffffffefffff9fdfcfefcfdfffffffc\r\nfffefbfffffcfef6fffffefff9faf80202ff0409ff0006f80003f80000fc0101ff00000000f608\r\n03f90409fe0000fa0600ff6364fafafffbfffffbf8fbfffbfdfffafef9fbfff9fcfbfffdfcffff\r\nfffcfffffefff9fffafff8fff9fefffbfff1f3ff0602fc0800f90105fe0502ff0200fa00000007\r\nfb0402ff0800f70806f96769fffafffbfffff7fffef7fdfefffbfbfffffefffffefefffffffffe\r\nfff2f7f6fafffefafff9fffcf7fdfffcfffafffffff7f7fcff0700fe0700fc0002fb0202ff0000\r\n0800fd0302fc0104f26d6bfff6f9fffffffbfffef7fafdfffffefffffefffffffefffffbfffff6\r\nfffffbfafffff1fbffebf7fffffff0fff2fffffefff6fbfefffcffe9fbfa0007f80001fc0200fe\r\n0000030000000000}}";
        }
    }
}
