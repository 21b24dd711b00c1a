/*
 * Scores an Excel operation question by opening the candidate's workbook through Excel automation
 * and checking its first worksheet. OperationExcel opens the workbook once and passes each step to
 * JudgeExcel, which adds one feedback segment and returns whether the step passed. It then writes
 * the score and shuts Excel down.
 */
using System;
using System.IO;
using System.Xml;
using Lorririx.API.Common;
using Excel = Microsoft.Office.Interop.Excel;

namespace Lorririx.NetExam.BLL
{
	/// <summary>
	/// Excel 操作题评分辅助类：打开考生的工作簿逐步检查。
	/// 步骤码（去掉首位 3 后）：1 单元格内容，2 单元格公式，3 字体，4 字号，5 加粗，6 工作表改名；
	/// 参数1 为单元格地址（如 B3，改名时为原表名），参数2 为要求的值。
	/// </summary>
	public class ExcelAssist
	{
		private Excel.Application excelApp = null;
		private Excel.Workbook book = null;
		private string strResult = null; //返回操作结果
		private int i_right = 0; //操作的正确个数

		/// <summary>
		/// 判定Excel操作题，把得分写入Result，各步反馈写入Answer
		/// </summary>
		/// <param name="nodeQues">试卷中的题目节点</param>
		/// <param name="strParamValue">各步的参数（每步8个）</param>
		/// <param name="strOprateCode">各步的操作码</param>
		/// <param name="strFile">考生的工作簿文件</param>
		public void OperationExcel(XmlNode nodeQues, string[,] strParamValue, string[] strOprateCode, string strFile)
		{
			strResult = null;
			i_right = 0;
			string file = WindowsAssist.LocalPath(strFile);
			try
			{
				excelApp = new Excel.ApplicationClass();
				if (File.Exists(file))
					book = excelApp.Workbooks.Open(file);
			}
			catch { book = null; }
			// When the workbook could not be opened, every step gets the same error and the score
			// is 0.
			for (int n = 0; n < strOprateCode.Length; n++)
			{
				if (book == null)
				{
					strResult += "错误：无法打开工作簿" + Path.GetFileName(file) + "|";
					continue;
				}
				try
				{
					if (JudgeExcel(strOprateCode[n].Substring(1).Trim(), strParamValue[n, 0].Trim(), strParamValue[n, 1].Trim()))
						i_right++;
				}
				catch { strResult += "错误：第" + (n + 1) + "步无法判定|"; }
			}
			WindowsAssist.WriteResult(nodeQues, i_right, strOprateCode.Length, strResult);
			if (excelApp != null) excelApp.Quit();
			excelApp = null;
			book = null;
			// Forces a collection so that the wrappers for the Excel objects just dropped can be
			// finalized.
			GC.Collect();
		}

		/// <summary>
		/// 判定一步操作（在第一张工作表上），正确返回true，并记下反馈
		/// </summary>
		private bool JudgeExcel(string opCode, string para1, string para2)
		{
			bool isRight = false;
			string err = "";
			// Excel collections start at 1, so index 1 is the first worksheet.
			Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[1];
			// Step 6 takes sheet names rather than a cell address, so no range is fetched for it.
			Excel.Range cell = opCode == "6" ? null : sheet.get_Range(para1, Type.Missing);
			switch (opCode)
			{
				case "1"://单元格内容
					// Text is what the cell displays, so number formatting counts: a value shown
					// as 50% does not match "0.5".
					isRight = Convert.ToString(cell.Text).Trim() == para2;
					err = para1 + "的内容不是" + para2;
					break;
				case "2"://单元格公式：不分大小写，忽略空格
					// Example: "=sum(A1: A3)" matches "=SUM(A1:A3)".
					isRight = string.Compare(Convert.ToString(cell.Formula).Replace(" ", ""), para2.Replace(" ", ""), true) == 0;
					err = para1 + "的公式不是" + para2;
					break;
				case "3"://字体
					isRight = Convert.ToString(cell.Font.Name) == para2;
					err = para1 + "的字体不是" + para2;
					break;
				case "4"://字号
					isRight = Convert.ToDouble(cell.Font.Size) == Func.ConvertToDouble(para2);
					err = para1 + "的字号不是" + para2;
					break;
				case "5"://加粗：参数2 为1加粗，0取消加粗
					// Any second parameter other than "1" requires the text not to be bold.
					isRight = Convert.ToBoolean(cell.Font.Bold) == (para2 == "1");
					err = para1 + (para2 == "1" ? "没有加粗" : "没有取消加粗");
					break;
				case "6"://工作表改名：参数1 原表名，参数2 新表名
					isRight = HasSheet(para2) && !HasSheet(para1);
					err = "工作表" + para1 + "没有改名为" + para2;
					break;
				default:
					err = "无法判定的操作";
					break;
			}
			strResult += isRight ? "操作正确|" : "错误：" + err + "|";
			return isRight;
		}

		/// <summary>
		/// 工作簿中是否有名为name的工作表
		/// </summary>
		private bool HasSheet(string name)
		{
			foreach (Excel.Worksheet ws in book.Worksheets)
				if (ws.Name == name) return true;
			return false;
		}
	}
}
