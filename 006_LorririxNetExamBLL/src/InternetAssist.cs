/*
 * Scores an Internet operation question by checking the files the candidate saved in the question
 * folder. Step 1 needs only the named file to exist, while step 2 reads the address out of a .url
 * shortcut. Each step adds one feedback segment, and the count of passes goes to
 * WindowsAssist.WriteResult.
 */
using System;
using System.IO;
using System.Xml;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
	/// Internet 操作题评分辅助类：检查考生保存到本题文件夹的网页与收藏。
	/// 步骤码（去掉首位 6 后）：1 保存网页或文件（参数1 文件名），2 收藏网址（参数1 收藏名，参数2 网址）。
	/// </summary>
	public class InternetAssist
	{
		private string strResult = null; //返回操作结果
		private int i_right = 0; //操作的正确个数
		private string strPath = ""; //本题文件夹

		/// <summary>
		/// 判定Internet操作题，把得分写入Result，各步反馈写入Answer
		/// </summary>
		/// <param name="nodeQues">试卷中的题目节点</param>
		/// <param name="strParamValue">各步的参数（每步8个）</param>
		/// <param name="strOprateCode">各步的操作码</param>
		/// <param name="strFile">本题文件夹（或其中的素材文件）</param>
		public void OperationInternet(XmlNode nodeQues, string[,] strParamValue, string[] strOprateCode, string strFile)
		{
			strResult = null;
			i_right = 0;
			strPath = WindowsAssist.QuestionFolder(strFile);
			for (int n = 0; n < strOprateCode.Length; n++)
			{
				try
				{
					if (JudgeInternet(strOprateCode[n].Substring(1).Trim(), strParamValue[n, 0].Trim(), strParamValue[n, 1].Trim()))
						i_right++;
				}
				catch { strResult += "错误：第" + (n + 1) + "步无法判定|"; }
			}
			WindowsAssist.WriteResult(nodeQues, i_right, strOprateCode.Length, strResult);
		}

		/// <summary>
		/// 判定一步操作，正确返回true，并记下反馈
		/// </summary>
		private bool JudgeInternet(string opCode, string para1, string para2)
		{
			bool isRight = false;
			string err = "";
			string file = Path.Combine(strPath, WindowsAssist.RelPath(para1));
			if (opCode == "1")//保存网页或文件
			{
				isRight = File.Exists(file);
				err = "没有保存" + para1;
			}
			else if (opCode == "2")//收藏网址：收藏是 .url 快捷方式，其中 URL= 行为网址
			{
				// The extension is added when it is missing, so the favourite's name may be given
				// with or without .url.
				if (!file.EndsWith(".url", StringComparison.OrdinalIgnoreCase)) file += ".url";
				// Any URL= line whose address equals the second parameter passes the step; case
				// and trailing '/' on both sides are ignored. A missing file leaves the step
				// failed.
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						if (line.StartsWith("URL=", StringComparison.OrdinalIgnoreCase)
							&& string.Compare(line.Substring(4).Trim().TrimEnd('/'), para2.TrimEnd('/'), true) == 0)
							isRight = true;
				err = "没有把" + para2 + "收藏为" + para1;
			}
			else
				err = "无法判定的操作";
			strResult += isRight ? "操作正确|" : "错误：" + err + "|";
			return isRight;
		}
	}
}
