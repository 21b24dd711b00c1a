/*
 * Scores a Windows file-management question by checking what the candidate left in the question
 * folder, and holds the path and scoring helpers that the other scorers call. OperationWindows
 * sends each step to JudgeWindows. JudgeWindows resolves the step's parameters against the folder
 * through FullPath and RelPath and adds one feedback segment. WriteResult then turns the pass
 * count into the question's Result and Answer attributes.
 */
using System;
using System.IO;
using System.Xml;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
	/// Windows 操作题评分辅助类：检查考生本题文件夹中的文件与文件夹。
	/// 步骤码（去掉首位 1 后）：1 新建文件夹，2 文件夹改名，3 删除文件夹，4 移动文件夹，5 文件夹属性，
	/// 6 复制文件夹，7 新建文件，8 文件改名，9 删除文件，10 移动文件，11 文件属性，12 复制文件。
	/// </summary>
	public class WindowsAssist
	{
		/// <summary>
		/// 属性下拉框的序号对应的属性：添加只读，隐藏，存档三种属性/只读/隐藏/存档
		/// </summary>
		private static readonly FileAttributes[] attrList = {
			FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive,
			FileAttributes.ReadOnly, FileAttributes.Hidden, FileAttributes.Archive };
		private string strResult = null; //返回操作结果
		private int i_right = 0; //操作的正确个数
		private string strPath = ""; //本题文件夹

		/// <summary>
		/// 判定Windows操作题，把得分写入Result，各步反馈写入Answer
		/// </summary>
		/// <param name="nodeQues">试卷中的题目节点</param>
		/// <param name="strParamValue">各步的参数（每步8个）</param>
		/// <param name="strOprateCode">各步的操作码</param>
		/// <param name="strFile">本题文件夹（或其中的素材文件）</param>
		public void OperationWindows(XmlNode nodeQues, string[,] strParamValue, string[] strOprateCode, string strFile)
		{
			strResult = null;
			i_right = 0;
			strPath = QuestionFolder(strFile);
			for (int n = 0; n < strOprateCode.Length; n++)
			{
				// Checked for each step, so a missing folder still gives every step its own error
				// entry and scores 0.
				if (!Directory.Exists(strPath))
				{
					strResult += "错误：没有找到本题文件夹|";
					continue;
				}
				try
				{
					//操作码去掉首位（软件类别），如 "110" 为 "10"
					if (JudgeWindows(strOprateCode[n].Substring(1).Trim(), strParamValue[n, 0].Trim(), strParamValue[n, 1].Trim()))
						i_right++;
				}
				catch { strResult += "错误：第" + (n + 1) + "步无法判定|"; }
			}
			WriteResult(nodeQues, i_right, strOprateCode.Length, strResult);
		}

		/// <summary>
		/// 判定一步操作，正确返回true，并记下反馈
		/// </summary>
		private bool JudgeWindows(string opCode, string para1, string para2)
		{
			// Computed for every step; steps 1 and 7 build their own path from both parameters
			// instead.
			string src = FullPath(para1);
			string name = Path.GetFileName(src);
			bool isRight = false;
			string err = "";
			switch (opCode)
			{
				case "1"://新建文件夹：参数1 上级文件夹（空为本题文件夹），参数2 新文件夹名
					isRight = Directory.Exists(FullPath(para1, para2));
					err = "没有创建文件夹" + para2;
					break;
				case "2"://文件夹改名：参数1 原名，参数2 新名
					// The new name is looked up in the source's own parent, so a\old renamed to
					// new must appear as a\new.
					isRight = !Directory.Exists(src) && Directory.Exists(Path.Combine(Path.GetDirectoryName(src), RelPath(para2)));
					err = "文件夹" + para1 + "没有改名为" + para2;
					break;
				case "3"://删除文件夹
					isRight = !Directory.Exists(src);
					err = "文件夹" + para1 + "没有删除";
					break;
				case "4"://移动文件夹：参数2 新位置
					// A move means the folder is gone from the source and present under the target
					// with the same last path segment; a copy (step 6) also requires the source to
					// remain.
					isRight = !Directory.Exists(src) && Directory.Exists(FullPath(para2, name));
					err = "文件夹" + para1 + "没有移动到" + para2;
					break;
				case "5"://文件夹属性：参数2 属性序号
					isRight = Directory.Exists(src) && HasAttributes(new DirectoryInfo(src).Attributes, para2);
					err = "文件夹" + para1 + "的属性设置不对";
					break;
				case "6"://复制文件夹
					isRight = Directory.Exists(src) && Directory.Exists(FullPath(para2, name));
					err = "文件夹" + para1 + "没有复制到" + para2;
					break;
				case "7"://新建文件：参数1 所在文件夹，参数2 文件名（含扩展名）
					isRight = File.Exists(FullPath(para1, para2));
					err = "没有创建文件" + para2;
					break;
				case "8"://文件改名
					isRight = !File.Exists(src) && File.Exists(Path.Combine(Path.GetDirectoryName(src), RelPath(para2)));
					err = "文件" + para1 + "没有改名为" + para2;
					break;
				case "9"://删除文件
					isRight = !File.Exists(src);
					err = "文件" + para1 + "没有删除";
					break;
				case "10"://移动文件
					isRight = !File.Exists(src) && File.Exists(FullPath(para2, name));
					err = "文件" + para1 + "没有移动到" + para2;
					break;
				case "11"://文件属性
					isRight = File.Exists(src) && HasAttributes(File.GetAttributes(src), para2);
					err = "文件" + para1 + "的属性设置不对";
					break;
				case "12"://复制文件
					isRight = File.Exists(src) && File.Exists(FullPath(para2, name));
					err = "文件" + para1 + "没有复制到" + para2;
					break;
				default:
					err = "无法判定的操作";
					break;
			}
			strResult += isRight ? "操作正确|" : "错误：" + err + "|";
			return isRight;
		}

		/// <summary>
		/// 属性序号所指的属性是否都已设置
		/// </summary>
		private bool HasAttributes(FileAttributes attr, string index)
		{
			FileAttributes want = attrList[Func.ConvertToInt32(index)];
			// This is a subset test, so extra attributes do not fail the step. Index "0" needs
			// read-only, hidden and archive together, and "2" needs only hidden. An index outside
			// 0 to 3 throws, and the step is reported as not judgeable.
			return (attr & want) == want;
		}

		/// <summary>
		/// 本题文件夹下的路径，各段为题目中存的相对路径（可带结尾的\）
		/// </summary>
		private string FullPath(params string[] parts)
		{
			string s = strPath;
			foreach (string p in parts)
				s = Path.Combine(s, RelPath(p));
			return s;
		}

		/// <summary>
		/// 去掉首尾分隔符并换成本机分隔符的相对路径
		/// </summary>
		internal static string RelPath(string part)
		{
			// Trimming the leading separator keeps Path.Combine from treating the part as rooted
			// and dropping the question folder. For example, "\sub\a.txt\" becomes sub/a.txt on a
			// system whose separator is '/'.
			return LocalPath(part.Trim()).Trim(Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// 把 \ 分隔的路径换成本机的分隔符
		/// </summary>
		internal static string LocalPath(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// 本题文件夹：strFile 是文件夹时即为它，否则为其所在文件夹
		/// </summary>
		internal static string QuestionFolder(string strFile)
		{
			string path = LocalPath(strFile);
			return Directory.Exists(path) ? path : Path.GetDirectoryName(path);
		}

		/// <summary>
		/// 写入题目得分（正确步数/总步数×分值，两位小数）与各步反馈
		/// </summary>
		internal static void WriteResult(XmlNode nodeQues, int right, int steps, string result)
		{
			// Example: 3 of 4 steps right with Score "10" gives 7.5, written as "7.50"; with no
			// steps the result is "0.00".
			double score = steps > 0 ? (double)right / steps * Func.ConvertToDouble(nodeQues.Attributes["Score"].Value) : 0;
			nodeQues.Attributes["Result"].Value = score.ToString("f2");
			nodeQues.Attributes["Answer"].Value = result;
		}
	}
}
