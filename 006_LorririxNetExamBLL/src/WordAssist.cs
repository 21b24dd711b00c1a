/*
 * Grades a Word practical exam answer by opening the submitted document in an automated Word
 * instance and checking it against a list of operations. OprationWord opens the file and passes
 * each operation code, with its row of parameters, to Judger. It counts the checks that pass,
 * writes a score and pipe-separated messages into the question's XML attributes, then calls Quit.
 * Judger reads the document through oWord's Selection and ActiveDocument, so Open must activate
 * the document first, and its text checks rely on FindText moving the selection. The helper
 * methods turn exam-side names or numbers into the strings Word reports, and Judger compares them
 * by exact string equality.
 */
using System;
using System.Xml;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
	/// Word 操作题评分辅助类。
	/// </summary>
	public class WordAssist
	{
		/// <summary>
		/// Automation instance created in the constructor. Quit quits it and sets this field to
		/// null, after which Open and Judger can no longer run, so an instance can grade only one
		/// file.
		/// </summary>
		private Microsoft.Office.Interop.Word._Application oWord;
		/// <summary>
		/// Document opened by either Open overload. Judger's header, footer and page-setup checks
		/// read it directly; its other checks go through oWord.
		/// </summary>
		private Microsoft.Office.Interop.Word.Document oDoc = null;
		/// <summary>
		/// Word's version string, trimmed and read once in the constructor. Open(string, bool)
		/// picks its Open call by comparing it with "9.0", "11.0" and "12.0".
		/// </summary>
		private string Ver = "";
		/// <summary>
		/// Messages appended by Judger, each ending in "|", one per check that reaches its message
		/// step. OprationWord resets it to null and writes it to the Answer attribute.
		/// </summary>
		private string strResult = null; //返回操作结果
		/// <summary>
		/// Number of checks in the current OprationWord call for which Judger returned true.
		/// </summary>
		private int i_right = 0;//操作的正确个数
		/// <summary>
		/// 构造函数
		/// </summary>
		public WordAssist()
		{
			//实例化自动化类，获取文档版本
			oWord = new Microsoft.Office.Interop.Word.ApplicationClass();
			// From here on the instance holds a Word automation object until Quit is called.
			Ver = oWord.Version.Trim();
		}
		/// <summary>
		/// Grades one question. strOprateCode and the rows of strParamValue are paired by index, so
		/// strParamValue needs at least as many rows as there are codes and eight columns per row.
		/// nodeQues needs Score, Result and Answer attributes. Any exception outside the
		/// per-operation try, such as a missing attribute, skips the attribute writes and goes
		/// straight to Quit.
		/// </summary>
		public void OprationWord(System.Xml.XmlNode nodeQues,
										string [,]strParamValue,string [] strOprateCode,string strFile)
		{
            try
            {
                // Both values are reset here because Judger appends to strResult and the loop
                // increments i_right.
                strResult = null;
                i_right = 0;
                //以只读方式打开文档
                Open(strFile, true);
                //调用操作
                for (int i = 0; i < strOprateCode.Length; i++)
                {
                    // Drops the first character of each code and trims the rest, so an entry whose
                    // remaining text is "12" dispatches to case "12". An empty entry throws here,
                    // outside the inner try, and ends the whole call in the outer catch.
                    string str = strOprateCode[i].Substring(1, strOprateCode[i].Length - 1).Trim();
                    try
                    {
                        // Only the first two parameters are trimmed; the other six pass through as
                        // given. An exception thrown inside Judger, for example from int.Parse on
                        // a non-numeric paragraph index, is swallowed. That operation then counts
                        // as wrong and may add no message to strResult.
                        bool Rst = Judger(str, strParamValue[i, 0].Trim(), strParamValue[i, 1].Trim(), strParamValue[i, 2], strParamValue[i, 3], strParamValue[i, 4], strParamValue[i, 5], strParamValue[i, 6], strParamValue[i, 7]);
                        if (Rst) i_right++;
                    }
                    catch { }
                }
                //返回做题结果
                if (i_right > 0)
                {
                    // Score is right answers over the operation count, times the Score
                    // attribute. With 5 operations, 3 right and Score 10: 3 / 5 * 10 = 6.00.
                    float f = (float)i_right / (float)strOprateCode.Length * Lorririx.API.Common.Func.ConvertToInt32(nodeQues.Attributes["Score"].Value);
                    nodeQues.Attributes["Result"].Value = f.ToString("f2");
                    nodeQues.Attributes["Answer"].Value = strResult;
                }
                else
                {
                    // With no passing check, Result is written as plain "0" rather than as a
                    // two-decimal value.
                    nodeQues.Attributes["Result"].Value = "0";
                    nodeQues.Attributes["Answer"].Value = strResult;
                }
                //退出
                Quit();
            }
            catch (Exception)
            {
                // The failure path also calls Quit, so Word is shut down there too. Attributes
                // already written before the exception keep their values.
                Quit();
            }
		}
		/// <summary>
		/// 从文件打开文本
		/// </summary>
		/// <param name="strFileName">文件名（绝对路径）</param>
		/// <returns>成功返回true，失败返回false</returns>
		public bool Open(string strFileName)
		{
			object missing = System.Reflection.Missing.Value;//空缺值
			try
			{
				//打开指定的文件
				object FileName = strFileName;
				// ReadOnly is false here, and only the "9.0" branch passes it; the other branch
				// leaves every option at Word's default. Any failure quits Word and returns false,
				// after which this instance cannot open another file.
				object ReadOnly = false;
				//激活文档
				if(oWord.Version.Equals("9.0"))
					oDoc = oWord.Documents.Open2000(ref FileName, ref missing, ref ReadOnly, 
						ref missing, ref missing, ref missing, ref missing, ref missing, 
						ref missing, ref missing, ref missing, ref missing);
				else 
					oDoc = oWord.Documents.Open(ref FileName, ref missing, ref missing,
						ref missing, ref missing, ref missing, ref missing, ref missing, 
						ref missing, ref missing, ref missing, ref missing, ref missing, 
						ref missing, ref missing, ref missing);
				return true;
			}
			catch(System.Exception){ 
				Quit(); 
				return false;
			}
		}

		/// <summary>
		/// 打开文件
		/// </summary>
		/// <param name="strFileName">文件路径</param>
		/// <param name="isReadOnly">是否只读没锁定,true表示只读没锁定</param>
		public void Open(string strFileName, bool isReadOnly)
		{
			// Unlike the other overload, this one lets exceptions reach the caller; OprationWord
			// catches them in its outer handler.
			object FileName = strFileName;
			object ReadOnly = isReadOnly;
			object isVisible = false;
			object missing = System.Reflection.Missing.Value;
			object notEncod = true;
			// The twelfth positional argument of both Open2000 and Open is Visible, so the "9.0"
			// and "11.0" branches pass true there. The "12.0" branch passes only ReadOnly.
			if (Ver == "9.0")
			{
				oDoc = oWord.Documents.Open2000(ref FileName, ref missing, ref ReadOnly, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref notEncod);
			}
			else if (Ver == "11.0")
			{
				oDoc = oWord.Documents.Open(ref FileName, ref missing, ref ReadOnly, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref notEncod, ref missing, ref missing, ref missing, ref missing);
			}
			else if (Ver == "12.0")
			{
				oDoc = oWord.Documents.Open(ref FileName, ref missing, ref ReadOnly, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			}
			else
			{
				// For any other version string, isReadOnly is not passed, so the document opens
				// with Word's default read-only setting.
				oDoc = oWord.Documents.Open(ref FileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			}
			// Activating makes this document Word's ActiveDocument and the owner of
			// oWord.Selection, which is what Judger and FindText read. Without this step those
			// calls could target a different open document.
			oDoc.Activate();
		}

		/// <summary>
		/// 退出Word应用程序
		/// </summary>
		public void Quit()
		{
			// Every error during shutdown is swallowed. A second call, as when Open(string) fails
			// and OprationWord's outer catch then runs, does not throw.
			try
			{
				object doNotSave = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges; //不保存待定的更改
				object missing = System.Reflection.Missing.Value;//空缺值
				if (oDoc != null)
				{
					// Closing with wdDoNotSaveChanges, like Quit below, so the student's file is
					// not changed.
					oDoc.Close(ref doNotSave, ref missing, ref missing);//关闭文档
				}

				if (oWord != null)
				{
					oWord.Application.Quit(ref doNotSave, ref missing, ref missing); //关闭对象
				}
				if (oWord != null)
				{
					// Clearing the field ends the instance's usable life; a later Open or Judger
					// call then throws a NullReferenceException.
					oWord = null;
				}
				GC.Collect();//强行销毁
			}
			catch (Exception)
			{
			}
		}

			/// <summary>
			/// 从当前文档中查找指定的字符
			/// </summary>
			/// <param name="strTarget">待查字符</param>
			/// <returns>查找到返回true，否则为false</returns>
		private bool FindText (object strTarget)
		{
			// Collapsing the selection to the start of the document makes every search begin at
			// the top. Each check therefore sees the first occurrence of its text, whatever an
			// earlier check selected.
			oWord.Selection.SetRange(0,0);//选定文本
			oWord.Options.AnimateScreenMovements = true;//选中文本将滚动到文档窗口的中央
			//查找替换字符
			bool IsFound = false;
			object FindText = null; //查找内容
			FindText = strTarget;
			object MatchCase = false; //区分大小写
			object MatchWildcards = false; //是否使用通配符
			object Direction = 9;
			try
			{
				object missing = System.Reflection.Missing.Value;//空缺值
				object Format = false;   //不区分大小写
				object MatchSoundsLike = true;  //向前查找
				// In Find.Execute's positional order, this passes the target, false for match case
				// and true for forward. On a hit, Word selects the match, and that is the range
				// Judger then inspects through oWord.Selection. A miss, or an exception from Word,
				// gives false.
				IsFound = oWord.Selection.Find.Execute(ref FindText, ref Format, ref missing, ref missing, ref missing, ref missing, ref MatchSoundsLike, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			}
			catch(System.Exception){ IsFound = false; }
			return IsFound;
		}

		/// <summary>
		/// 操作分派器
		/// </summary>
		/// <param name="strOpCode">OPCode序号</param>
		/// <param name="para1">操作参数1</param>
		/// <param name="para2">操作参数2</param>
		/// <param name="para3">操作参数3</param>
		/// <param name="para4">操作参数4</param>
		/// <param name="para5">操作参数5</param>
		/// <param name="para6">操作参数6</param>
		/// <param name="para7">操作参数7</param>
		/// <param name="para8">操作参数8</param>
		/// <returns>操作成功true，失败false</returns>
        public bool Judger (string strOpCode,object para1,object para2, string para3, string para4, 
            string para5, string para6, string para7, string para8)
		{
			bool isRight=false;//返回操作结果
			object mis = System.Reflection.Missing.Value;//空缺值
			object opt = (object)true;
			object con = (object)true;
			string strContent;
			string s1;
			string s2;
			int n1;
			int j;
            Microsoft.Office.Interop.Word.Shape oWordsShape;
            Microsoft.Office.Interop.Word.InlineShape pMyInlineShape;
			string sBorder;
			object objEffect;
			// Dispatches on the code string. A code with no case here, such as "27" or "60",
			// returns false and appends nothing to strResult.
			switch (strOpCode)
			{
                case "1"://1.查找字符并设置字体
					if (FindText(para1))
					{
						// para2 was trimmed by OprationWord and must match Word's font name
						// exactly, including case.
						if(oWord.Selection.Font.Name.ToString()==(string)para2)
							isRight = true;
					}
					if(isRight)
						strResult +="操作正确|";
					else
						strResult +="错误："+(string)para1+"字体名称不是"+(string)para2+"|";
					break;
				case "2"://2.查找字符设置字号
					if (FindText(para1))
					{
						// GetFontSize returns an empty string for any name it does not map, and
						// that never equals a size, so such a check fails. Example: "初号" maps to
						// "42", which matches a selection whose Font.Size prints as "42".
						if(oWord.Selection.Font.Size.ToString().Trim()==this.GetFontSize((string) para2))
							isRight = true;
					}
					if(isRight)
						strResult +="操作正确|";
					else
						strResult +="错误："+(string)para1+"的字号不是"+(string)para2+"|";
					break;
				case "3"://3.查找字符设置颜色
					if (FindText(para1))
					{
						// Font.Color is an enum, so ToString gives a member name such as
						// "wdColorRed" only when the colour equals a named member exactly.
						// GetColor turns the exam's colour name into that member name.
						if(oWord.Selection.Font.Color.ToString()==this.GetColor((string)para2))
							isRight = true;
					}
					if(isRight)
						strResult +="操作正确|";
					else
						strResult +="错误："+(string)para1+"的颜色不是"+(string)para2+"|";
					break;
				case "4"://4.字符格式加粗
					if(FindText(para1))
					{
						if((string)para2=="1")
						{
							// Word reports these font flags as -1 for on and 0 for off. A
							// selection with mixed formatting returns a separate undefined value
							// and fails both branches. Any para2 other than "1" is treated as the
							// off case, and the same pattern recurs in case 5 and cases 30 to 41.
							if (oWord.Selection.Font.Bold==-1)
								isRight = true;
						}
						else
						{
							if(oWord.Selection.Font.Bold==0)
								isRight = true;
						}
					}
					if(isRight)
						strResult +="操作正确|";
					else
						strResult +="错误："+(string)para1+"没有设置或取消粗体|";
					break;
				case "5"://5.字符格式斜体
					if(FindText(para1))
					{
						if(para2.ToString().Equals("1"))
						{
							if (oWord.Selection.Font.Italic==-1)
								isRight = true;
						}
						else
						{
							if(oWord.Selection.Font.Italic==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误："+(string)para1+"没有设置或取消倾斜|";
					break;
				case "6"://6.字符格式下划线
					if(FindText(para1))
					{
						if((string)para2=="1")
						{
							// Any underline style other than wdUnderlineNone counts as underlined.
							if (oWord.Selection.Font.Underline.ToString()!="wdUnderlineNone")
								isRight = true;
						}
						else
						{
							if(oWord.Selection.Font.Underline.ToString()=="wdUnderlineNone")
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误：没有加或取消下划线|";
					break;
				case "7"://7.字符格式边框
					if(FindText(para1))
					{
						// Compares the outside border colour by enum name, with the same
						// exact-member rule as case 3.
						if( oWord.Selection.Font.Borders.OutsideColor.ToString()==this.GetColor((string)para2))
						{
							isRight = true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:"+(string)para1+"边框颜色不是"+(string)para2+"|";
					break;
				case "8"://8.字符格式文字效果
					if(FindText(para1))
					{
						// GetEffect maps the effect name to a WdAnimation member name; unmapped
						// names give "" and fail.
						if(oWord.Selection.Font.Animation.ToString().Trim()==this.GetEffect((string)para2))
							isRight = true;
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:文字效果设置有误|";
					break;
				case "9"://9.段落格式对齐 参数1(查找文本 ) 选择对齐格式
					if(FindText(para1))
					{
						// Alignment is read from the paragraph format of the found text. Align
						// supplies the matching WdParagraphAlignment member name.
						if(oWord.Selection.ParagraphFormat.Alignment.ToString()==this.Align((string)para2))
							isRight = true;
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误："+(string)para1+"的对齐方式不是"+(string)para2+ "|";
					break;
				case "10"://10.字符格式字间距
					if(FindText(para1))
					{
						// Kerning is compared as text against para2 unchanged, so "1" and "1.0" do
						// not match each other.
						if(oWord.Selection.Font.Kerning.ToString().Trim()==(string)para2)
							isRight = true;
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误："+(string)para1+"字间距不是"+(string)para2+"|";
					break;
				case "11"://11.段落格式设置左缩进 参数1段落序号 参数2 输入值
					// para1 is a 1-based paragraph index, and only its upper bound is checked. A
					// value of 0 or less reaches the indexer, and its exception is caught in
					// OprationWord; a non-numeric value throws from int.Parse the same way. Cases
					// 12 to 14 and 52 to 59 follow this pattern.
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						// GetIndent scales the input by 10.5 before the string comparison. For
						// example, "2" gives "21", so LeftIndent must print as exactly "21".
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LeftIndent.ToString()==this.GetIndent((string)para2))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误：左缩进不对|";
					}
					else
						strResult+="错误：指定段落不存在|";
					break;
				case "12"://12.段落格式设置向右缩进 参数1段落序号 参数2 输入值
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].RightIndent.ToString()==this.GetIndent((string)para2))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:右缩进不正确|";
					}
					else
						strResult+="错误：指定段落不存在|";
					break;
				case "13"://13.段落格式设置首行缩进 参数1段落序号 参数2 输入值
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].FirstLineIndent.ToString()==this.GetIndent((string)para2))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:首行缩进不正确|";
					}
					else
						strResult+="错误：指定段落不存在|";
					break;
				case "14"://14.段落格式对齐 参数1段落序号 参数2 输入值
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].Alignment.ToString()==this.Align((string)para2))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:对齐方式不是"+(string)para2+"|";
					}
					else
						strResult+="错误：指定段落不存在|";
					break;
				case "15"://15.插入页眉 参数1 输入的页眉文本
					// Only the primary header of the first section is read, and after trimming it
					// must equal para1 exactly.
					if(oDoc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text.Trim()==(string)para1)
						isRight = true;
					if (isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有插入页眉|";
					break;
				case "16"://16.插入页脚 参数1 输入的页脚文本
					// The footer check accepts para1 anywhere in the trimmed footer text, unlike
					// the exact header match in case 15.
					if(oDoc.Sections[1].Footers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text.Trim().IndexOf((string)para1)>=0)
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有页脚|";
					break;
				case "17"://17.插入页码 
					// Passes when page numbering in the first section's primary header starts at
					// 1.
					if(oDoc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.StartingNumber==1)
						isRight = true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有插入页码|";
					break;
				case "18"://18.分页插入 参数1 插入在前的text 参数2 插入在后的text
					strContent=(string)(oWord.ActiveDocument.Content.Text);  //获得文档内容文本
					s1=(string)para1;
					s2=(string)para2;
					if(FindText(para1) && FindText(para2))
					{
						// Character code 12 is the form feed Word returns for a manual page break.
						// The test reads the second character after the end of the first s1 and
						// the character just before the first s2, and both must be 12. Example:
						// "AB", one character, a form feed, then "CD", with s1 "AB" and s2 "CD",
						// puts both reads at index 3.
						if(((int)strContent[strContent.IndexOf(s1)+s1.Length+1]==((int)strContent[strContent.IndexOf(s2)-1]))&&((int)strContent[strContent.IndexOf(s2)-1]==12))
							isRight=true;
						if(isRight)
							strResult=strResult+"操作正确|";
						else
							strResult=strResult+"错误:没有插入分页符|";
					}
					else
						strResult+="错误:指定字符不存在|";						
					break;
				case "19"://19.查找替换
					// Passes when para1 can no longer be found and para2 can. Both searches start
					// from the top of the document.
					if(FindText(para1)==false&&FindText(para2)==true)
						isRight=true;
					if(isRight)
						strResult=strResult+"操作正确|";
					else
						strResult=strResult+"错误:查找替换有误|";
					break;
				case "20"://20.插入文本 参数1 字符在前的text 参数2 插入的text 
					strContent=(string)(oWord.ActiveDocument.Content.Text);  //获得文档内容文本
					s1=(string)para1;
					s2=(string)para2;
					// True when the first s2 ends exactly where the first s1 begins. Example: in
					// "xxHELLOworld" with s1 "world" and s2 "HELLO", 7 - 5 = 2, which is the index
					// of "HELLO".
					if((strContent.IndexOf(s1)-s2.Length)==(strContent.IndexOf(s2)))
						isRight=true;
					if(isRight)
						strResult=strResult+"操作正确|";
					else
						strResult=strResult+"错误:"+(string)para1+"之前没有插入"+(string)para2+"|";
					break;
				case "21"://21.删除文本 参数1 字符在前的text 参数2 删除的text 
					strContent=(string)(oWord.ActiveDocument.Content.Text);  //获得文档内容文本
					s1=(string)para1;
					s2=(string)para2;
					// True unless the first s2 starts right after the first s1. Example: with s1
					// "ab" and s2 "cd", the text "abcd" gives 2 - 2 = 0, equal to the index of
					// "ab", so the check fails. Once "cd" is gone, IndexOf returns -1, and -3
					// differs from 0, so it passes.
					if((strContent.IndexOf(s2)-s1.Length)!=(strContent.IndexOf(s1)))
						isRight=true;
					if(isRight)
						strResult=strResult+"操作正确|";
					else
						strResult=strResult+"错误:没有删除"+(string)para2+"|";
					break;
				case "22"://22.双向替换
					strContent=(string)(oWord.ActiveDocument.Content.Text);  //获得文档内容文本
					s1=(string)para1;
					s2=(string)para2;
					// Same adjacency test as case 20: the first para2 must end where the first
					// para1 begins.
					if((strContent.IndexOf(s1)-s2.Length)==(strContent.IndexOf(s2)))
						isRight=true;
					if(isRight)
						strResult=strResult+"操作正确|";
					else
						strResult=strResult+"错误:"+(string)para1+"没有移动到"+(string)para2+"之后|";
					break;
				case "23"://23.插入符号
					strContent=(string)(oWord.ActiveDocument.Content.Text);  //获得文档内容文本
					s1=(string)para1;
					s2=(string)para2;
					// Same adjacency test as case 20, applied to an inserted symbol.
					if((strContent.IndexOf(s1)-s2.Length)==(strContent.IndexOf(s2)))
						isRight=true;
					if(isRight)
						strResult=strResult+"操作正确|";
					else
						strResult=strResult+"错误:符号插入不正确|";
					break;
				case "24"://24.分栏
					int n;
					// para1 must parse as an integer and equal the number of text columns in the
					// active document's page setup.
					n=int.Parse((string) para1);
					j=oWord.ActiveDocument.PageSetup.TextColumns.Count;
					if(j.Equals(n))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:分栏不正确|";
					break;
				case "25"://25.插入表格
					if(oWord.ActiveDocument.Tables.Count>0)
					{
						// Only the first table is checked. Its row count must equal para1 as text,
						// and only then is its column count compared with para2.
						j=oWord.ActiveDocument.Tables[1].Rows.Count;
						if(j.ToString()==(string)para1)
						{
							j=oWord.ActiveDocument.Tables[1].Columns.Count;
							if(j.ToString()==(string)para2)
								isRight=true;
						}
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:插入表格不正确|";
					}
					else
						strResult+="错误:没有插入表格|";
					break;
				case "26"://26.应改表格某列宽度（cm）
					if(oWord.ActiveDocument.Tables.Count>0)
					{
						// para1 is a 1-based column index into the first table, checked only
						// against its upper bound.
						if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Tables[1].Columns.Count)
						{
							// ColumnsWidth multiplies by 28.35. For example, "2" gives "56.7",
							// which PreferredWidth must print exactly.
							if(oWord.ActiveDocument.Tables[1].Columns[int.Parse(para1.ToString())].PreferredWidth.ToString()==ColumnsWidth((string)para2))
								isRight=true;
							if(isRight)
								strResult+="操作正确|";
							else
								strResult+="错误:列宽设置不正确|";
						}
						else
							strResult+="错误:指定列不存在|";
					}
					else
						strResult+="错误:没有插入表格|";
					break;						
				case "28"://28.插入艺术字
					if (oWord.ActiveDocument.InlineShapes.Count==0)//艺术字个数
						strResult+="错误:没有艺术字|";
					else
					{
						// InlineShapes is 1-based, hence i + 1. Each inline shape is converted to
						// a floating shape so its type and text-effect text can be read, then
						// converted back; these conversions change the open document.
						for(int i=0;i<oWord.ActiveDocument.InlineShapes.Count;i++)
						{
							oWordsShape = oWord.ActiveDocument.InlineShapes[i + 1].ConvertToShape();
							if (oWordsShape.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect)//判断文本类型
							{
								if(oWordsShape.TextEffect.Text==(string) para1)
								{
									isRight=true;
									oWordsShape.ConvertToInlineShape();
									break;
								}
								else oWordsShape.ConvertToInlineShape();
							}
							else oWordsShape.ConvertToInlineShape();
						}
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:插入艺术字不正确|";
					}
					break;
				case "29"://29.插入图片
				{
					if(oWord.ActiveDocument.InlineShapes.Count>0)
					{
						// Passes on the first inline shape that is a picture; para1 and para2 are
						// not used.
						for(int i=0;i<oWord.ActiveDocument.InlineShapes.Count;i++)
						{
							pMyInlineShape=oWord.ActiveDocument.InlineShapes[i+1];
							if(pMyInlineShape.Type==Microsoft.Office.Interop.Word.WdInlineShapeType.wdInlineShapePicture)
							{
								isRight=true;
								break;
							}
						}
					}
					if(isRight)
						strResult=strResult+"操作正确|";
					else 
						strResult=strResult+"错误:没有插入图片|";
					break;
				}
				case "30"://30.上标 参数1查找字符 参数2设置
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Superscript==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Superscript==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:设置上标或取消上标有误|";
					break;
				case "31"://31.下标 参数1查找字符 参数2设置
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Subscript==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Subscript==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置下标或取消下标有误|";
					break;
				case "32"://32.着重号 参数1 查找字符 参数2 设置
					if(FindText(para1))
					{
						// With para2 "1", any of the four emphasis styles accepted by EmphasisMark
						// passes. Otherwise the check passes for any mark except the solid circle
						// above the text.
						if(para2.ToString()=="1")
						{
							string str;
							str=oWord.Selection.Font.EmphasisMark.ToString().Trim();
							if(EmphasisMark(str))
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.EmphasisMark!=Microsoft.Office.Interop.Word.WdEmphasisMark.wdEmphasisMarkOverSolidCircle)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置着重号或取消着重号有误|";
					break;
				case "33"://33.删除线
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.StrikeThrough==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.StrikeThrough==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消删除线|";
					break;
				case "34"://34.双删除线
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.DoubleStrikeThrough==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.DoubleStrikeThrough==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消双删除线|";
					break;
				case "35"://35.阴影
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Shadow==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Shadow==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消阴影|";
					break;
				case "36"://36.空心
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Outline==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Outline==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消空心|";
					break;
				case "37"://37.阳文
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Emboss==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Emboss==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消阳文|";
					break;
				case "38"://38.阴文
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Engrave==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Engrave==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult += "错误:没有设置或取消阴文|";
					break;
				case "39"://39.小型大写字母
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.SmallCaps==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.SmallCaps==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消小型大写字母|";
					break;
				case "40"://40.全部大写
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.AllCaps==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.AllCaps==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消全部大写字母|";
					break;
				case "41"://41.隐藏
					if(FindText(para1))
					{
						if(para2.ToString()=="1")
						{
							if(oWord.Selection.Font.Hidden==-1)
								isRight=true;
						}
						else
						{
							if(oWord.Selection.Font.Hidden==0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:没有设置或取消'隐藏文字'|";
					break;
				case "42"://42.页面设置 上边距
					// Page-setup checks read the first section only. Result scales para1 by 28.35,
					// for example "2" to "56.7", and TopMargin must print as exactly that. Cases
					// 43 to 48, 50 and 51 use the same conversion.
					if(oDoc.Sections[1].PageSetup.TopMargin.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:上边距设置有误|";
					break;
				case "43"://43.下边距
					if(oDoc.Sections[1].PageSetup.BottomMargin.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:下边距设置有误|";
					break;
				case "44"://44.左边距
					if(oDoc.Sections[1].PageSetup.LeftMargin.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:左边距设置有误|";
					break;
				case "45"://45.右边距
					if(oDoc.Sections[1].PageSetup.RightMargin.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:右边距设置有误|";
					break;
				case "46":
					// Gutter width, converted through Result like the margins.
					if(oDoc.Sections[1].PageSetup.Gutter.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:装订线设置有误|";
					break;
				case "47"://47.页眉距边界
					if(oDoc.Sections[1].PageSetup.HeaderDistance.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult += "操作正确|";
					else
						strResult += "错误:页眉距边界设置有误|";
					break;
				case "48":
					if(oDoc.Sections[1].PageSetup.FooterDistance.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:页脚距边界设置有误|";
					break;
				case "49":
					// GutterOnTop prints as "True" or "False". GetPostion maps "上" to "True", "左"
					// to "False", and any other input to "", which fails.
					if(oDoc.Sections[1].PageSetup.GutterOnTop.ToString()==GetPostion((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:装订线位置设置有误|";
					break;
				case "50":
					if(oDoc.Sections[1].PageSetup.PageWidth.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult += "操作正确|";
					else
						strResult += "错误:页面宽度设置有误|";
					break;
				case "51":
					if(oDoc.Sections[1].PageSetup.PageHeight.ToString()==Result((string) para1))
						isRight=true;
					if(isRight)
						strResult+="操作正确|";
					else
						strResult+="错误:页面高度设置有误|";
					break;
				case "52":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						// GetSpace scales by 15.6, so "1" must match SpaceBefore printed as
						// "15.6".
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].SpaceBefore.ToString()==GetSpace((string)para2))
							isRight=true;
						if(isRight)
							strResult += "操作正确|";
						else
							strResult += "错误:段前间距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "53":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].SpaceAfter.ToString()==GetSpace((string)para2))
							isRight=true;
						if(isRight)
							strResult += "操作正确|";
						else
							strResult+="错误:段后间距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "54":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						// Cases 54 to 56 test only the paragraph's line-spacing rule; para2 is not
						// read.
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceSingle)
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:单倍行距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "55":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpace1pt5)
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:1.5倍行距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "56":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if (oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceDouble)
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:双倍行距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "57":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						// Cases 57 and 58 need both the rule and LineSpacing printed exactly as
						// para2.
						if(oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceAtLeast && oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacing.ToString()==(string)para2)
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:最小值设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "58":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						if(oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceExactly && oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacing.ToString()==(string)para2)
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:固定值设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "59":
					if(int.Parse(para1.ToString())<=oWord.ActiveDocument.Paragraphs.Count)
					{
						// RowSpace scales by 12, so "1.5" must match LineSpacing printed as "18".
						if(oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacingRule==Microsoft.Office.Interop.Word.WdLineSpacing.wdLineSpaceMultiple && oWord.ActiveDocument.Paragraphs[int.Parse(para1.ToString())].LineSpacing.ToString()==(string)this.RowSpace((string)para2))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:多倍行距设置有误|";
					}
					else
						strResult+="错误:指定的段落不存在|";
					break;
				case "61":
					object a;
					a=1;
					// With no floating shapes, neither result message is appended and the check
					// returns false.
					if (oWord.ActiveDocument.Shapes.Count >0)
					{
						// Range with index 1 takes the first shape in the document's Shapes
						// collection. Its text-frame text, trimmed, must equal para1.
						if(oWord.ActiveDocument.Shapes.Range(ref a).TextFrame.TextRange.Text.Trim().Equals((string) para1))
							isRight=true;
						if(isRight)
							strResult+="操作正确|";
						else
							strResult+="错误:插入文本框设置有误|";
					}
					break;
				case "62"://62.字符格式——部分提升
					if(FindText(para1))
					{
						if(oWord.Selection.Font.Position.ToString()==(string)para2)
						{
							// Position must print exactly as para2 and be positive; case 63 needs
							// it to be negative instead.
							if(float.Parse(oWord.Selection.Font.Position.ToString())>0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult=strResult+"错误："+(string)para1+"字符位置提升有误|";
					break;
				case "63"://63.字符格式——部分降低
					if(FindText(para1))
					{
						if(oWord.Selection.Font.Position.ToString()==(string)para2)
						{
							if(float.Parse(oWord.Selection.Font.Position.ToString())<0)
								isRight=true;
						}
					}
					if(isRight)
						strResult+="操作正确|";
					else
						strResult=strResult+"错误："+(string)para1+"字符位置降底有误|";
					break;
			}
			return isRight;
		}
        /// <summary>
		/// 得到字体大小
		/// </summary>
		/// <param name="strParam">字体大小名称</param>
		/// <returns>字体大小数值</returns>
		public string GetFontSize(string strParam)
		{
			// Only four inputs are mapped, and only "初号" changes value, to "42"; anything else
			// returns "".
			string A="";
			switch(strParam)
			{
				case "初号":A="42";break;
				case "11":A="11";break;
				case "16":A="16";break;
				case "24":A="24";break;
			}
			return A;
		}
		/// <summary>
		/// 得到字体效果名称
		/// </summary>
		/// <param name="strPara">字体效果名</param>
		/// <returns>字体效果对应的编号</returns>
		public string GetEffect (string strPara)
		{
			// Maps six effect names to WdAnimation member names so they can be compared with
			// Font.Animation.ToString(). Unknown names return "".
			string str = "";
			if (strPara.Equals("赤水情深")) str = "wdAnimationMarchingRedAnts";
			else if (strPara.Equals("闪烁背景")) str = "wdAnimationBlinkingBackground";
			else if (strPara.Equals("乌龙绞柱")) str = "wdAnimationMarchingBlackAnts";
			else if (strPara.Equals("亦真亦幻")) str = "wdAnimationShimmer";
			else if (strPara.Equals("七彩霓虹")) str = "wdAnimationLasVegasLights";
			else if (strPara.Equals("礼花绽放")) str = "wdAnimationSparkleText";				
			return str.Trim();
		}
		/// <summary>
		/// 获得缩进值
		/// </summary>
		/// <param name="strPara">输入数据</param>
		/// <returns>缩进值</returns>
		public string GetIndent (string strPara)
		{
			// float.Parse uses the current culture and throws on invalid text, and that exception
			// reaches OprationWord's per-operation catch. Example: "2" * 10.5 = 21, returned as
			// "21".
			return (float.Parse(strPara)*10.5f).ToString();
		}
		/// <summary>
		/// 获得行的距离
		/// </summary>
		/// <param name="strPara">距离</param>
		/// <returns>行距</returns>
		public string RowSpace (string strPara)
		{
			// Multiplies by 12 and formats with the default float format, which is the text case
			// 59 compares against LineSpacing.
			return (float.Parse(strPara)*12).ToString();
		}
		/// <summary>
		/// 获得距离
		/// </summary>
		/// <param name="strPara">输入的距离</param>
		/// <returns>设定行距</returns>
		public string GetSpace (string strPara)
		{
			// Multiplies by 15.6 in float arithmetic. Cases 52 and 53 compare the resulting text
			// with SpaceBefore or SpaceAfter, so both values must format to the same string.
			return (float.Parse(strPara)*15.6f).ToString();
		}
		/// <summary>
		/// 获得约束
		/// </summary>
		/// <param name="strPara">输入</param>
		/// <returns></returns>
		public string GetPostion (string strPara)
		{
			// Returns a bool's text as ToString would give it, or "" for any other input, which
			// matches no GutterOnTop value.
			string i="";
			if(strPara.Equals("左"))
				i="False";
			else if (strPara.Equals("上"))
				i="True";
			return i;
		}
		/// <summary>
		/// 获得输入值
		/// </summary>
		/// <param name="strPara">输入值</param>
		/// <returns>换算后的值</returns>
		public string Result (string strPara)
		{
			// Shared by every page-setup case. The product is formatted as text, so a case passes
			// only when Word's value formats to the same digits.
			return (float.Parse(strPara)*28.35f).ToString();
		}
		/// <summary>
		/// 获得对齐值
		/// </summary>
		/// <param name="para">对齐方式名称</param>
		/// <returns>对齐值</returns>
		public string Align (string para)
		{
			// Returns WdParagraphAlignment member names for four alignment names, or "", which
			// matches no alignment.
			string temp="";
			if(para.Equals("左对齐"))
				temp="wdAlignParagraphLeft";
			else if(para.Equals("右对齐"))
				temp="wdAlignParagraphRight";
			else if(para.Equals("两端对齐"))
				temp="wdAlignParagraphJustify";
			else if(para.Equals("居中"))
				temp="wdAlignParagraphCenter";
			return temp;
		}
		/// <summary>
		/// 获得颜色值
		/// </summary>
		/// <param name="strColor">颜色名称</param>
		/// <returns>颜色值</returns>
		public string GetColor(string strColor)
		{
			// Returns WdColor member names for four colour names; any other name gives "", and the
			// colour checks fail.
			string A="";
			if (strColor.Equals("红色"))
			{
				A="wdColorRed"; 
			}
			else if (strColor.Equals("蓝色"))
			{
				A="wdColorBlue";
			}
			else if(strColor.Equals("黄色"))
			{
				A="wdColorYellow";
			}
			else if(strColor.Equals("绿色"))
			{
				A="wdColorGreen";
			}
			return A;
		}
		/// <summary>
		/// 计算列宽
		/// </summary>
		/// <param name="strWidth">拖动的列宽</param>
		/// <returns>转换后的列宽</returns>
		public string ColumnsWidth (string strWidth)
		{
			// Uses double arithmetic, unlike Result, though the factor is the same 28.35.
			return (Double.Parse(strWidth)*28.35).ToString();
		}
		/// <summary>
		/// 获得着重号
		/// </summary>
		/// <param name="strEmpha">着重号名称</param>
		/// <returns>着重号值</returns>
		public bool EmphasisMark (string strEmpha)
		{
			// Returns true for four WdEmphasisMark member names. Case 32 passes in the trimmed
			// ToString of the selection's mark.
			bool i=false;
			switch(strEmpha)
			{
				case "wdEmphasisMarkOverComma":i=true;break;
				case "wdEmphasisMarkOverSolidCircle":i=true;break;
				case "wdEmphasisMarkOverWhiteCircle":i=true;break;
				case "wdEmphasisMarkUnderSolidCircle":i=true;break;
			}
			return i;
		}
	}
}
