/*
 * Drives one Word application through COM automation. The constructor starts the instance and
 * records its version string. Open or Open() then loads or creates the document held in oDoc, and
 * the other methods edit, format, query or save through the application's current Selection or
 * ActiveDocument. Because most calls act on the Selection, their results depend on where earlier
 * calls left the cursor. getDataFromWord walks the paragraphs as a small state machine, turning
 * question headings, stems, options, answers and explanations into rows of a DataTable whose
 * columns come from QuestionFieldBinder, and its finally block quits the application.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using System.Data;

namespace Lorririx.API.Common {
    /// <summary>
    /// Word文档辅助类
    /// </summary>
    public class WordHelper {
        /// <summary>
        /// The COM application instance started by the constructor; every Selection, ActiveDocument
        /// and Quit call in the class goes through it.
        /// </summary>
        private Word.ApplicationClass oWordApplic;
        /// <summary>
        /// Document returned by the last Open call; Save, SaveAs and SaveAsHtml act on it, so one
        /// of the Open overloads must run before them.
        /// </summary>
        private Word.Document oDoc;
        /// <summary>
        /// Trimmed version string of the running application, compared as an exact string by Open,
        /// SaveAs and SaveAsHtml to pick which overload and argument list to call.
        /// </summary>
        private string Ver = "";

        /// <summary>
        /// Each helper starts its own application instance. Quit is the only method here that
        /// closes it, and getDataFromWord calls Quit itself.
        /// </summary>
        public WordHelper() {
            oWordApplic = new Word.ApplicationClass();
            Ver = oWordApplic.Version.Trim();
        }

        /// <summary>
        /// Picks the Documents.Open overload by Ver: "9.0" uses Open2000 with 12 arguments, and
        /// every other value uses the 16-argument Open. Any version string not listed falls into
        /// the last branch. Missing.Value leaves an optional COM argument at its default.
        /// </summary>
        public void Open(string strFileName, bool isReadOnly) {
            object Path = strFileName;
            object ReadOnly = isReadOnly;
            object Revert = false;   //不提交(去掉编辑中状态）
            object oMissing = System.Reflection.Missing.Value;
            object Visible = true;//显示word软件
            // The "12.0" branch passes Missing for the Visible slot, while the "11.0" and final
            // branches pass Visible = true.
            if (Ver == "9.0") {
                //2000             
                oDoc = oWordApplic.Documents.Open2000(ref Path,
                                ref oMissing,
                                  ref ReadOnly,  //是否只读 
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref Visible
                                );
            } else if (Ver == "11.0") {
                //2003
                oDoc = oWordApplic.Documents.Open(ref Path,
                                 ref  oMissing,
                                  ref ReadOnly,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref Visible,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing
                               );
            } else if (Ver == "12.0") {
                //2007
                oDoc = oWordApplic.Documents.Open(ref Path,
                     ref oMissing,
                     ref ReadOnly,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing
                   );
            } else {
                //2010
                oDoc = oWordApplic.Documents.Open(ref Path,
                     ref oMissing,
                     ref ReadOnly,
                     ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref Visible,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing,
                        ref oMissing
                   );
            }
            // Activating makes oDoc the ActiveDocument, which getDocText and getSelectionRtf read
            // through oWordApplic rather than through oDoc.
            oDoc.Activate();
        }

        /// <summary>
        /// Creates a blank document from the default template and makes it active.
        /// </summary>
        public void Open() {
            // If Add or Activate throws, the exception is discarded and oDoc keeps whatever it
            // held before the call.
            try {
                object oMissing = System.Reflection.Missing.Value;
                oDoc = oWordApplic.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                oDoc.Activate();
            } catch {

            }
        }

        /// <summary>
        /// Quits the whole application, not just oDoc. The fields are not reset, so no other method
        /// of this instance can be used afterwards.
        /// </summary>
        public void Quit() {
            object Missing = System.Reflection.Missing.Value;
            oWordApplic.Application.Quit(ref Missing, ref Missing, ref Missing);
        }

        /// <summary>
        /// Saves oDoc to the file it was opened from, so it depends on a prior Open.
        /// </summary>
        public void Save() {
            oDoc.Save();
        }


        /// <summary>
        /// For "9.0" the call uses SaveAs2000 with 11 arguments; otherwise it uses 16. Leaving
        /// FileFormat as Missing lets Word pick its default format.
        /// </summary>
        public void SaveAs(string strFileName) {
            object oMissing = System.Reflection.Missing.Value;
            object FileName = strFileName;
            // The "11.0" and final branches pass identical arguments; only the "9.0" branch
            // differs.
            if (Ver == "9.0") {
                //9.0
                oDoc.SaveAs2000(ref FileName,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            } else if (Ver == "11.0") {
                //11.0
                oDoc.SaveAs(ref FileName,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            } else {
                //12.0
                oDoc.SaveAs(ref FileName,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            }
        }


        /// <summary>
        /// Same branching as SaveAs, except the second positional argument is FileFormat, set to
        /// wdFormatHTML.
        /// </summary>
        public void SaveAsHtml(string strFileName) {
            object oMissing = System.Reflection.Missing.Value;
            object FileName = strFileName;
            // Boxed into an object because COM ref parameters take object.
            object FileFormat = Word.WdSaveFormat.wdFormatHTML;
            if (Ver == "9.0") {
                //9.0
                oDoc.SaveAs2000(ref FileName,
                                    ref FileFormat,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            } else if (Ver == "11.0") {
                //11.0
                oDoc.SaveAs(ref FileName,
                                    ref FileFormat,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            } else {
                //12.0
                oDoc.SaveAs(ref FileName,
                                    ref FileFormat,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing,
                                    ref oMissing);
            }
        }

        /// <summary>
        /// Types at the cursor in the default style. TypeText leaves the selection as an insertion
        /// point after the text, so the font and alignment set below govern what is typed next, not
        /// this text.
        /// </summary>
        public void InsertText(string strText) {
            oWordApplic.Selection.TypeText(strText);
            oWordApplic.Selection.Font.Name = "Times New Roman";
            oWordApplic.Selection.Font.Size = (float)10.5;
            oWordApplic.Selection.Font.Color = Word.WdColor.wdColorBlack; //颜色
            oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft; //对齐
        }

        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="Path"></param>
        public void InsertImage(string Path) {
            // Only the file name is given, so the picture is inserted inline at the selection with
            // default link and save options.
            object oMissing = Missing.Value;
            oWordApplic.Selection.InlineShapes.AddPicture(Path, ref oMissing, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// Passes the FontEntity fields, in order, to the five-argument overload.
        /// </summary>
        public void InsertText(FontEntity tfe) {
            InsertText(tfe.strTextContent,
                        tfe.fontSize,
                        tfe.fontName,
                        tfe.fontColor,
                        tfe.alignment);
        }

        /// <summary>
        /// 插入自定义文本类型
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontName"></param>
        /// <param name="Color"></param>
        /// <param name="Alegnment"></param>
        public void InsertText(string strText,
                                   float fontSize,
                                   string fontName,
                                   string Color,
                                   string Alegnment) {
            Word.Font Font = new Word.Font();  //Word.Font提供字体格式化功能       
            Font.Size = fontSize;
            Font.Name = fontName;
            // Only the five literal colour names (red, green, blue, yellow, black) are recognised.
            // Any other string, including null, leaves the current selection colour unchanged.
            switch (Color) {
                case "红":
                    oWordApplic.Selection.Font.Color = Word.WdColor.wdColorRed; break;
                case "绿":
                    oWordApplic.Selection.Font.Color = Word.WdColor.wdColorGreen; break;
                case "蓝":
                    oWordApplic.Selection.Font.Color = Word.WdColor.wdColorBlue; break;
                case "黄":
                    oWordApplic.Selection.Font.Color = Word.WdColor.wdColorYellow; break;//颜色
                case "黑":
                    oWordApplic.Selection.Font.Color = Word.WdColor.wdColorBlack; break;
            }
            // An unrecognised alignment string also leaves the current alignment as it is.
            SetAlignment(Alegnment);
            oWordApplic.Selection.Font.Size = fontSize;
            oWordApplic.Selection.Font.Name = fontName;
            // Appending "\n" ends the paragraph, so the next inserted text starts on a new line.
            oWordApplic.Selection.TypeText(strText + "\n");
            // Restores Times New Roman, 10.5 pt, black and left alignment, so the custom
            // formatting applies only to this one text.
            oWordApplic.Selection.Font.Name = "Times New Roman";
            oWordApplic.Selection.Font.Size = (float)10.5;
            oWordApplic.Selection.Font.Color = Word.WdColor.wdColorBlack; //颜色
            oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft; //对齐
        }

        /// <summary>
        /// 插入回车1次
        /// </summary>
        public void InsertLineBreak() {
            // Each call starts one new paragraph at the cursor.
            oWordApplic.Selection.TypeParagraph();
        }

        /// <summary>
        /// 插入多次回车到文档中
        /// </summary>
        public void InsertLineBreak(int nline) {
            // A count of zero or less adds nothing.
            for (int i = 0; i < nline; i++)
                oWordApplic.Selection.TypeParagraph();
        }

        /// <summary>
        /// 设置选中内容的对齐方式
        /// </summary>
        /// <param name="strType"></param>
        public void SetAlignment(string strType) {
            // Matching is exact and case-sensitive; for example, "center" falls through to default
            // and changes nothing.
            switch (strType) {
                //居中
                case "Center":
                    oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
                    break;
                //左对齐
                case "Left":
                    oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                    break;
                //右对齐
                case "Right":
                    oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphRight;
                    break;
                //分散
                case "Justify":
                    oWordApplic.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphJustify;
                    break;
                // Unknown strings are ignored rather than reported.
                default:
                    break;
            }
        }

        /// <summary>
        /// //设置选中文字样式
        /// </summary>
        /// <param name="strType"></param>
        public void SetFontStyle(string strType) {
            // This method can only switch a style on; SetFont is the way to switch bold, italic
            // and underline off together.
            switch (strType) {
                //粗体风格
                case "Bold":
                    oWordApplic.Selection.Font.Bold = 1;
                    break;
                //斜体风格
                case "Italic":
                    oWordApplic.Selection.Font.Italic = 1;
                    break;
                //下划线风格
                case "Underlined":
                    oWordApplic.Selection.Font.Underline = Word.WdUnderline.wdUnderlineSingle;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears bold, italic and underline on the selection; font name, size and colour are left
        /// as they are.
        /// </summary>
        public void SetFont() {
            //将字体风格设成正常
            oWordApplic.Selection.Font.Bold = 0;
            oWordApplic.Selection.Font.Italic = 0;
            oWordApplic.Selection.Font.Underline = Word.WdUnderline.wdUnderlineNone;
        }

        /// <summary>
        /// 设置字体名称
        /// </summary>
        /// <param name="strType"></param>
        public void SetFontName(string strType) {
            // The name is passed straight to Word without any check.
            oWordApplic.Selection.Font.Name = strType;
        }

        /// <summary>
        /// 设置字体大小
        /// </summary>
        /// <param name="nSize"></param>
        public void SetFontSize(int nSize) {
            // Takes an int, so half sizes such as the 10.5 used by InsertText cannot be set
            // through this method.
            oWordApplic.Selection.Font.Size = (float)nSize;
        }

        /// <summary>
        /// 获取光标所在单词的属性
        /// </summary>
        /// <returns></returns>
        public string getFontInfo() {
            // Samples a fixed spot rather than the word under the cursor. The first move shifts
            // the insertion point 4 characters right without selecting anything.
            object Unit = Word.WdUnits.wdCharacter;  //移动单位：字符
            object Count = 4; //向右移动4个字符
            object Extend = Word.WdMovementType.wdMove;
            //光标向右移动4个字符
            oWordApplic.Selection.MoveRight(ref Unit, ref Count, ref Extend);

            //向右选择两个字符
            Count = 2;
            // The second move extends the selection by 2, so the report covers the 5th and 6th
            // characters after the starting point. The cursor stays there afterwards.
            Extend = Word.WdMovementType.wdExtend;
            //选择2个字符(从刚才光标移动到的位置开始)
            oWordApplic.Selection.MoveRight(ref Unit, ref Count, ref Extend);

            // Builds one label/value line per property: bold, italic, underline, font name, size
            // and colour.
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            strb.Append("粗体: ");
            // Any nonzero Bold value reads as YES, including a value Word returns for mixed
            // formatting across the two characters. The same applies to italic.
            strb.Append(oWordApplic.Selection.Font.Bold == 0 ? "NO" : "YES");
            strb.Append("\n");
            strb.Append("斜体: ");
            strb.Append(oWordApplic.Selection.Font.Italic == 0 ? "NO" : "YES");
            strb.Append("\n");
            strb.Append("下划线: ");
            strb.Append(oWordApplic.Selection.Font.Underline == Word.WdUnderline.wdUnderlineNone ? "NO" : "YES");
            strb.Append("\n");
            strb.Append("字体名称：");
            strb.Append(oWordApplic.Selection.Font.Name);
            strb.Append("\n");
            strb.Append("字体大小：");
            strb.Append(oWordApplic.Selection.Font.Size);
            strb.Append("\n");
            strb.Append("字体颜色：");
            strb.Append(oWordApplic.Selection.Font.Color);
            return strb.ToString();
        }

        /// <summary>
        /// 获取文档中指定部分文字的属性
        /// </summary>
        /// <returns></returns>
        public string getPartFontInfo(string str) {
            // Produces one report block for each match of str.
            System.Text.StringBuilder strb = new System.Text.StringBuilder();
            oWordApplic.Selection.Find.ClearFormatting();
            object findText = str;
            object replaceWith = true;
            object replace = false;
            object matchCase = false;
            object matchwholeword = false;
            object matchwildcards = false;
            object matchsoundslike = true;
            object nmatchallwordforms = Word.WdFindWrap.wdFindStop;
            object forward = false;
            object format = "";
            object oFind = Word.WdReplace.wdReplaceNone;
            object objReplace = false;
            object objWrap = false;
            object objM = false;
            object objTop = false;
            object Unit = Word.WdUnits.wdCharacter;
            object Count = 1;
            object Extend = Word.WdMovementType.wdMove;
            // Each successful Execute selects the match, so the properties below describe that
            // occurrence and the next Execute searches on from it. The loop ends when Execute
            // returns false. The values are passed by position into Execute's optional parameters.
            while (oWordApplic.Selection.Find.Execute(
                            ref findText,
                            ref replaceWith,
                            ref replace,
                            ref matchCase,
                            ref matchwholeword,
                            ref matchwildcards,
                            ref matchsoundslike,
                            ref nmatchallwordforms,
                            ref forward,
                            ref format,
                            ref oFind,
                            ref objReplace,
                            ref objWrap,
                            ref objM,
                            ref objTop)) {
                strb.Append(str);
                strb.Append(" ---- ");
                strb.Append("粗体: ");
                strb.Append(oWordApplic.Selection.Font.Bold == 0 ? "NO " : "YES");
                strb.Append(" | ");
                strb.Append("斜体: ");
                strb.Append(oWordApplic.Selection.Font.Italic == 0 ? "NO " : "YES");
                strb.Append(" | ");
                strb.Append("下划线: ");
                strb.Append(oWordApplic.Selection.Font.Underline == Word.WdUnderline.wdUnderlineNone ? "NO " : "YES");
                strb.Append(" | ");
                strb.Append("字体名称：");
                strb.Append(oWordApplic.Selection.Font.Name);
                strb.Append(" | ");
                strb.Append("字体大小：");
                strb.Append(oWordApplic.Selection.Font.Size);
                strb.Append(" | ");
                strb.Append("字体颜色：");
                strb.Append(oWordApplic.Selection.Font.Color);
                //利用反射获取相关颜色
                Type t = typeof(Microsoft.Office.Interop.Word.WdColor);
                // Reflection over WdColor gives its public fields. Their count and every name are
                // appended after each match, regardless of the match's actual colour.
                MemberInfo[] mInfo = t.GetFields();
                strb.Append(" | ");
                strb.Append("高亮颜色：");
                // The highlight index and the alignment are appended as raw enum values, not
                // mapped to labels.
                strb.Append(oWordApplic.Selection.Range.HighlightColorIndex);
                strb.Append(" | ");
                strb.Append("对齐方式：");
                strb.Append(oWordApplic.Selection.ParagraphFormat.Alignment);
                strb.Append(" | ");
                strb.Append("是否阴影：");
                strb.Append(oWordApplic.Selection.Font.Shadow == 0 ? "NO " : "YES");
                strb.Append(" | ");
                strb.Append("字间距：");
                strb.Append(oWordApplic.Selection.Font.Spacing);
                strb.Append("文字效果：");
                strb.Append(oWordApplic.Selection.FormattedText.Borders);
                strb.Append("\n");
                strb.Append(mInfo.Length.ToString());
                strb.Append("\n");
                for (int i = 0; i < mInfo.Length; i++) {
                    strb.Append(mInfo[i].Name + "   ");
                }
                strb.Append("\n\n");
            }
            return strb.ToString();
        }

        /// <summary>
        /// 获取文档中内容
        /// </summary>
        /// <returns></returns>
        public string getDocData() {
            //全选
            oWordApplic.Selection.WholeStory();
            // The selection is left covering the whole document, so a later typing call would
            // replace all of it.
            return oWordApplic.Selection.Text;
        }

        /// <summary>
        /// 获取文档中内容，富文本格式
        /// </summary>
        /// <returns></returns>
        public string getDocRtf() {
            //全选
            oWordApplic.Selection.WholeStory();
            // Copy replaces the system clipboard, and RTF is read back from it.
            // System.Windows.Forms.Clipboard calls need an STA thread.
            oWordApplic.Selection.Copy();
            return System.Windows.Forms.Clipboard.GetDataObject().GetData(System.Windows.Forms.DataFormats.Rtf).ToString();
        }

        /// <summary>
        /// 获取第几段的内容
        /// </summary>
        /// <param name="iParagraph"></param>
        /// <returns></returns>
        public string getDocText(int iParagraph) {
            // Word's Paragraphs collection is 1-based, so getDocText(1) returns the first
            // paragraph. The returned text includes the paragraph mark.
            return oWordApplic.ActiveDocument.Paragraphs[iParagraph].Range.Text;
        }

        /// <summary>
        /// 插入分页符
        /// </summary>
        public void InsertPagebreak() {
            object breakType = 7; //值为7为分页符
            oWordApplic.Selection.InsertBreak(ref breakType);
        }

        /// <summary>
        /// Jumps the selection to the bookmark with the given name; the type and position arguments
        /// are left at their defaults.
        /// </summary>
        public void GotoBookMark(string strBookMarkName) {
            object oMissing = System.Reflection.Missing.Value;
            object what = Word.WdGoToItem.wdGoToBookmark;
            object name = strBookMarkName;
            oWordApplic.Selection.GoTo(ref what, ref oMissing, ref oMissing, ref name);
        }

        /// <summary>
        /// 光标转到末尾
        /// </summary>
        public void GoToTheEnd() {
            // With the wdStory unit, EndKey moves the insertion point to the end of the main text.
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdStory;
            oWordApplic.Selection.EndKey(ref Unit, ref oMissing);
        }

        /// <summary>
        /// 光标转到开头
        /// </summary>
        public void GoToTheBeginning() {
            // HomeKey with wdStory moves the insertion point to the start of the text.
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdStory;
            oWordApplic.Selection.HomeKey(ref Unit, ref oMissing);
        }

        /// <summary>
        /// 光标转到表格开头
        /// </summary>
        public void GoToTheTable(int ntable) {
            // wdGoToFirst with count 1 always targets the first table in the document.
            object oMissing = System.Reflection.Missing.Value;
            object Target = Word.WdGoToItem.wdGoToTable;
            object Position = Word.WdGoToDirection.wdGoToFirst;
            object Count = 1;
            oWordApplic.Selection.GoTo(ref Target, ref Position, ref Count, ref oMissing);

            //去空格
            oWordApplic.Selection.Find.ClearFormatting();
            // Assigning an empty string deletes whatever the selection covers after the jump.
            oWordApplic.Selection.Text = "";
        }

        /// <summary>
        /// With no count given, the move goes one cell to the right.
        /// </summary>
        public void GoToRightCell() {
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdCell;
            oWordApplic.Selection.MoveRight(ref Unit, ref oMissing, ref oMissing);
        }

        public void GoToLeftCell() {
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdCell;
            oWordApplic.Selection.MoveLeft(ref Unit, ref oMissing, ref oMissing);
        }
        /// <summary>
        /// Moves by lines rather than by cells, so a cell that wraps over several lines takes more
        /// than one call to leave.
        /// </summary>
        public void GoToDownCell() {
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdLine;
            oWordApplic.Selection.MoveDown(ref Unit, ref oMissing, ref oMissing);
        }
        /// <summary>
        /// Moves one line up by default, mirroring GoToDownCell.
        /// </summary>
        public void GoToUpCell() {
            object oMissing = System.Reflection.Missing.Value;
            object Unit = Word.WdUnits.wdLine;
            oWordApplic.Selection.MoveUp(ref Unit, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// 获取文档信息
        /// </summary>
        /// <returns></returns>
        public DataTable getDataFromWord() {
            // Every row written below must use column names that exist in this schema. An unknown
            // name makes the DataRow indexer throw, and the catch below then turns that into the
            // generic failure.
            System.Data.DataTable dtRet = CreateDataTableSchema();
            // State -1 has no switch case, so paragraphs before the first question-type heading
            // are skipped. 0 means expecting a new stem, 1 means collecting the stem, and 2 means
            // collecting options.
            int CurState = -1;
            int iBuf = 0;
            int iOffset = 0;
            string strGroupType = "";
            string strBuf = "";
            System.Data.DataRow drNew = null;
            try {
                // The bound is read again on each pass. From the second pass on it counts the
                // whole document, because WholeStory has already run.
                for (int i = 1; i < oWordApplic.Selection.Paragraphs.Count + 1; i++) {
                    // WholeStory makes Selection.Paragraphs index the document's paragraphs.
                    // getSelectionRtf relies on the same indexing.
                    oWordApplic.Selection.WholeStory();
                    string strSegment = oWordApplic.Selection.Paragraphs[i].Range.Text.Trim();

                    // 空行跳过
                    if (strSegment == string.Empty) continue;
                    // The trimmed text goes through Func.ToDBC before any matching, so every
                    // prefix check below sees the converted form.
                    strSegment = Func.ToDBC(strSegment);

                    // 题型判断
                    string qt = Func.GetQuesTypeByName(strSegment);
                    // A heading line only sets the group type and resets the state; it never
                    // becomes part of a row.
                    if (qt != "(未知)") {
                        strGroupType = qt;
                        CurState = 0;
                        continue;
                    }

                    switch (CurState) {
                        // Starts a new row for each question. The number prefix is stripped from
                        // the stem text, and the paragraph index is remembered for the RTF copy.
                        case 0:   // 开始新一轮循环
                            drNew = dtRet.NewRow();
                            drNew["QuesType"] = strGroupType;
                            strBuf = RemoveQuesIdHeader(strSegment, "．.、");
                            iBuf = i;
                            // iOffset counts the prefix characters removed. Example: "12.Abc" (6
                            // characters) becomes "Abc" (3), so iOffset is 3 and the RTF copy
                            // starts after "12.".
                            iOffset = strSegment.Length - strBuf.Length;
                            CurState = 1;
                            break;
                        case 1:   // 收集试题内容部分，并检查题型
                            // Only group types "1" and "2" take options. A line starting with A
                            // plus a separator ends the stem here and starts the option buffer.
                            if ((strGroupType == "1" || strGroupType == "2") && IsOptionSegment(strSegment)) {
                                drNew["Descript"] = strBuf;
                                // Copies paragraphs iBuf through i-1 as RTF; the current option
                                // line is excluded.
                                drNew["Content"] = getSelectionRtf(iBuf, i, iOffset);
                                strBuf = strSegment;
                                CurState = 2;
                                iBuf = i;
                            } else if (IsKeySegment(strSegment)) {
                                drNew["Descript"] = strBuf;
                                drNew["Content"] = getSelectionRtf(iBuf, i, iOffset);
                                // For type "4", answers separated by 、 become a |-joined key.
                                // Example: "答案：甲、乙" gives "甲|乙". Option1 is then set to the fixed
                                // "1".
                                if (strGroupType == "4") {
                                    strSegment = RemoveKeyHeader(strSegment, "：:");
                                    drNew["QuesKey"] = strSegment.Replace("、", "|");    // 每个答案用|区分
                                    drNew["Option1"] = "1";                              // Option1 固定为1
                                } else {
                                    drNew["QuesKey"] = RemoveKeyHeader(strSegment, "：:");
                                }
                                // The row is added only when an answer line is seen. A question
                                // still open when the document ends is dropped.
                                dtRet.Rows.Add(drNew);
                                CurState = 0;
                                strBuf = "";
                            } else if (IsAnalyticSegment(strSegment)) {
                                // An explanation is stored only when it comes before the answer
                                // line. After the answer the state is 0, so an explanation line
                                // there would open a new question.
                                drNew["Analytic"] = RemoveKeyHeader(strSegment, "：:");
                            } else {
                                // Extra stem lines are joined with "\n".
                                strBuf = strBuf + "\n" + strSegment;
                            }
                            break;
                        case 2:   // 收集选项部分，并检查答案
                            // The answer closes a choice question and triggers the split of the
                            // buffered option text into Option1 to Option6.
                            if (IsKeySegment(strSegment)) {
                                drNew["QuesKey"] = RemoveKeyHeader(strSegment, "：:");
                                // The split happens at 、 . or : when the preceding character is
                                // A–F. Example: "A、苹果B、香蕉" splits into "A", "苹果B", "香蕉". Index 0,
                                // the leading letter, is skipped.
                                string[] aryBuf = System.Text.RegularExpressions.Regex.Split(strBuf, "(?<=[A-Fa-f])[、.:]");
                                for (int j = 1; j < aryBuf.Length; j++) {
                                    // Each piece ends with the next option's letter, which TrimEnd
                                    // strips. In the example, "苹果B" becomes "苹果". Option6 has no
                                    // following letter to strip, and pieces after the sixth are
                                    // ignored.
                                    if (j == 1)
                                        drNew["Option1"] = aryBuf[j].TrimEnd("Bb".ToCharArray());
                                    else if (j == 2)
                                        drNew["Option2"] = aryBuf[j].TrimEnd("Cc".ToCharArray());
                                    else if (j == 3)
                                        drNew["Option3"] = aryBuf[j].TrimEnd("Dd".ToCharArray());
                                    else if (j == 4)
                                        drNew["Option4"] = aryBuf[j].TrimEnd("Ee".ToCharArray());
                                    else if (j == 5)
                                        drNew["Option5"] = aryBuf[j].TrimEnd("Ff".ToCharArray());
                                    else if (j == 6)
                                        drNew["Option6"] = aryBuf[j];
                                }
                                // Adds the finished row and resets the state, so the next
                                // paragraph starts a new question.
                                dtRet.Rows.Add(drNew);
                                CurState = 0;
                                strBuf = "";
                            } else if (IsAnalyticSegment(strSegment)) {
                                drNew["Analytic"] = RemoveKeyHeader(strSegment, "：:");
                            } else {
                                // Option lines are joined without any separator, which is why the
                                // split above depends on the option letters.
                                strBuf = strBuf + strSegment;
                            }
                            break;
                    }
                }
                // Marks every added row as unchanged before returning.
                dtRet.AcceptChanges();
            } catch {
                // Any failure, including a missing column or a COM error, is replaced by this one
                // message, and the original exception is not kept.
                throw new Exception("word文档打开失败！");
            } finally {
                // Runs on success and on failure, so the application is always closed and this
                // helper cannot be reused afterwards.
                Quit();
            }
            return dtRet;
        }

        /// <summary>
        /// 从Paragraphs中获取选中行,并转换为rtf
        /// </summary>
        /// <param name="iStart">开始段落</param>
        /// <param name="iEnd">结束段落</param>
        /// <returns>复制的内容</returns>
        private string getSelectionRtf(int iStart, int iEnd) {
            // Spans from the start of paragraph iStart to the end of paragraph iEnd-1, then
            // returns that range as RTF via the clipboard.
            object objStart = oWordApplic.Selection.Paragraphs[iStart].Range.Start;
            object objEnd = oWordApplic.Selection.Paragraphs[iEnd - 1].Range.End;
            Word.Range range = oWordApplic.ActiveDocument.Range(ref objStart, ref objEnd);
            range.Copy();
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            string str = iData.GetData(System.Windows.Forms.DataFormats.Rtf).ToString();
            return str;
        }
        private string getSelectionRtf(int iStart, int iEnd, int iOffset) {
            // Same as the two-argument form, except that the start is moved iOffset characters
            // into paragraph iStart to skip the question number.
            object objStart = oWordApplic.Selection.Paragraphs[iStart].Range.Start + iOffset;
            object objEnd = oWordApplic.Selection.Paragraphs[iEnd - 1].Range.End;
            Word.Range range = oWordApplic.ActiveDocument.Range(ref objStart, ref objEnd);
            range.Copy();
            // Reads back the RTF that range.Copy just placed on the clipboard, so nothing may
            // change the clipboard between the two calls.
            System.Windows.Forms.IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
            string str = iData.GetData(System.Windows.Forms.DataFormats.Rtf).ToString();
            return str;
        }

        /// <summary>
        /// Builds an empty table with one untyped column per field item. Nothing else is added to
        /// the schema.
        /// </summary>
        private System.Data.DataTable CreateDataTableSchema() {
            System.Data.DataTable dtRet = new System.Data.DataTable();
            System.Collections.Generic.List<MyListItem> systemcolums;
            // The column names come from each item's ValueField, in list order.
            systemcolums = QuestionFieldBinder.getQuestionFieldList();
            for (int i = 0; i < systemcolums.Count; i++) {
                MyListItem tItem = systemcolums[i];
                System.Data.DataColumn dc = new System.Data.DataColumn(tItem.ValueField);
                dtRet.Columns.Add(dc);
            }
            dtRet.AcceptChanges();
            return dtRet;
        }

        //去掉文本前部 题序
        private string RemoveQuesIdHeader(string s, string splitors) {
            // Tries each separator in order and stops at the first one whose text before its first
            // occurrence passes Func.IsNumber.
            int iOffset = -1;
            char[] splitor;
            foreach (char c in splitors) {
                splitor = new char[1];
                splitor[0] = c;
                string[] aryBuf = s.Split(splitor);
                if (aryBuf.Length > 1) {
                    // A non-numeric head, as in "A.b", means that separator is rejected and the
                    // next one is tried.
                    if (Func.IsNumber(aryBuf[0])) {
                        iOffset = aryBuf[0].Length;
                        break;
                    }
                }
            }
            if (iOffset == -1) {
                return s;
            } else {
                // Returns the text after the separator, trimmed. If no separator qualifies, the
                // input is returned unchanged, and the caller then computes an offset of 0.
                return s.Substring(iOffset + 1, s.Length - iOffset - 1).Trim();
            }
        }

        //去掉文本前部 KEY：
        private string RemoveKeyHeader(string s, string splitors) {
            // Like RemoveQuesIdHeader, but with no numeric check on the header text.
            int iOffset = -1;
            char[] splitor;
            foreach (char c in splitors) {
                splitor = new char[1];
                splitor[0] = c;
                string[] aryBuf = s.Split(splitor);
                if (aryBuf.Length > 1) {
                    // The first separator in splitors that appears anywhere wins, and the cut is
                    // made at its first occurrence. Example: "答案：B" gives "B".
                    iOffset = aryBuf[0].Length;
                    break;
                }
            }
            if (iOffset == -1) {
                return s;
            } else {
                return s.Substring(iOffset + 1, s.Length - iOffset - 1).Trim();
            }
        }

        //是否选项段/答案段/解析段
        private bool IsOptionSegment(string s) {
            s = s.Trim();
            // Only an A prefix counts as an option line. B and later options are gathered in state
            // 2 without this check.
            return s.StartsWith("A、") || s.StartsWith("A.") || s.StartsWith("A:") ? true : false;
        }
        private bool IsKeySegment(string s) {
            s = s.Trim();
            // "答案解析" also starts with "答案", so it is excluded here and read as an explanation
            // line instead.
            return (s.StartsWith("答案") && !s.StartsWith("答案解析")) || s.StartsWith("正确答案") || s.StartsWith("标准答案") || s.StartsWith("参考答案") ? true : false;
        }
        private bool IsAnalyticSegment(string s) {
            s = s.Trim();
            // Checked after IsKeySegment in getDataFromWord, so a line starting "答案解析" reaches
            // this method only because IsKeySegment excludes it.
            return s.StartsWith("解析") || s.StartsWith("答案解析") ? true : false;
        }
    }
}
