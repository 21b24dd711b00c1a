/*
 * Collects stateless helpers for parsing numbers, building SQL in-lists, comparing versions,
 * mapping question-type and difficulty codes to their Chinese names, converting RTF, full-width
 * text and images, and toggling WinForms controls. Question-type lookups all go through
 * QuesTypeNames, where index plus one is the code, and difficulty lookups all go through
 * getEasyLevel, so one edit there changes every conversion. The number parsers return 0 on bad
 * text instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public static class Func
    {
        // 题型名称，下标加一即题型代码 "1".."7"
        private static readonly string[] QuesTypeNames = { "单选题", "多选题", "判断题", "填空题", "操作题", "简答题", "文字录入题" };

        /// <summary>
        /// 转为整数，带小数的取整数部分，无法转换时返回 0
        /// </summary>
        public static int ConvertToInt32(string text)
        {
            // Parsing as decimal first lets "3.7" become 3 and "-2.5" become -2 by truncation, and
            // values outside the int range give 0 instead of overflowing.
            decimal d = ConvertToDecimal(text);
            return d > int.MaxValue || d < int.MinValue ? 0 : (int)d;
        }

        /// <summary>
        /// 转为数值，无法转换时返回 0
        /// </summary>
        public static decimal ConvertToDecimal(string text)
        {
            decimal d;
            return decimal.TryParse(text, out d) ? d : 0;
        }

        /// <summary>
        /// 转为浮点数，无法转换时返回 0
        /// </summary>
        public static double ConvertToDouble(string text)
        {
            double d;
            return double.TryParse(text, out d) ? d : 0;
        }

        /// <summary>
        /// 逗号分隔的列表转为 SQL in (...) 用的 'a','b'
        /// </summary>
        public static string AddFormat(string commaList)
        {
            return AddFormat(commaList.Split(','));
        }

        /// <summary>
        /// 列表转为 SQL in (...) 用的 'a','b'
        /// </summary>
        public static string AddFormat(IEnumerable<string> items)
        {
            // {"a","b"} becomes 'a','b'; an empty list yields '', and the comma-list overload
            // turns "" into '' as well.
            return "'" + string.Join("','", items) + "'";
        }

        /// <summary>
        /// 题目编号列表转为 SQL in (...) 用的 'a','b'
        /// </summary>
        public static string Serialize(List<string> lst)
        {
            return AddFormat(lst);
        }

        /// <summary>
        /// 生成较短的唯一编号
        /// </summary>
        public static string ShortGuid()
        {
            // Takes the first eight bytes of a new Guid as a 64-bit integer and prints it in
            // lowercase hex without leading zeros, so the length varies up to 16 characters.
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString("x");
        }

        /// <summary>
        /// 是否为可用的 IPv4 地址
        /// </summary>
        public static bool IsValidIP(string ip)
        {
            IPAddress addr;
            return IPAddress.TryParse(ip, out addr) && addr.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// 比较版本号，服务器版本较新时返回 true
        /// </summary>
        public static bool CompareVersion(string cur, string svr)
        {
            // Segments compare as integers, with a missing or non-numeric segment counting as 0.
            // "1.10" against "1.9" gives false because 10 > 9, "1.2" against "1.2.1" gives true at
            // the third segment, and equal versions fall through to false.
            string[] c = cur.Trim().Split('.'), s = svr.Trim().Split('.');
            for (int i = 0; i < Math.Max(c.Length, s.Length); i++)
            {
                int a = i < c.Length ? ConvertToInt32(c[i]) : 0, b = i < s.Length ? ConvertToInt32(s[i]) : 0;
                if (a != b) return b > a;
            }
            return false;
        }

        /// <summary>
        /// 删除文件夹及其下所有内容
        /// </summary>
        public static void DelTree(string dir)
        {
            FileSystemHelper.DelTree(dir);
        }

        /// <summary>
        /// 数字转为中文大写序号：1 为“一”，12 为“十二”
        /// </summary>
        public static string numberToUpper(int n)
        {
            const string d = "零一二三四五六七八九";
            if (n >= 0 && n < 10) return d[n].ToString();
            // Covers 0 to 99 only: 10 gives "十", 12 gives "十二", 20 gives "二十" and 35 gives "三十五".
            // Anything else, including negatives and 100, comes back as Arabic digits.
            if (n >= 10 && n < 100) return (n >= 20 ? d[n / 10].ToString() : "") + "十" + (n % 10 > 0 ? d[n % 10].ToString() : "");
            return n.ToString();
        }

        /// <summary>
        /// 题型代码转为题型名称
        /// </summary>
        public static string GetQuestionTypeName(string code)
        {
            int i = ConvertToInt32(code);
            // Non-numeric text parses to 0, so it falls outside 1..7 like any other out-of-range
            // code and maps to "(未知)".
            return i >= 1 && i <= QuesTypeNames.Length ? QuesTypeNames[i - 1] : "(未知)";
        }

        /// <summary>
        /// 题型名称转为题型代码，未知时返回 "(未知)"
        /// </summary>
        public static string GetQuestionTypeCode(string name)
        {
            int i = Array.IndexOf(QuesTypeNames, name);
            return i >= 0 ? (i + 1).ToString() : "(未知)";
        }

        /// <summary>
        /// 由题型标题（如“一、多选题”）取题型代码，不是题型标题时返回 "(未知)"
        /// </summary>
        public static string GetQuesTypeByName(string heading)
        {
            // Leading numbering characters, separators and spaces are stripped before matching the
            // start of the text: "一、多选题" becomes "多选题", which is at index 1 and yields "2".
            string s = heading.TrimStart("一二三四五六七八九十0123456789、.． ".ToCharArray());
            for (int i = 0; i < QuesTypeNames.Length; i++)
            {
                if (s.StartsWith(QuesTypeNames[i])) return (i + 1).ToString();
            }
            return "(未知)";
        }

        /// <summary>
        /// 难易度列表；withExtra 时首项为“(全部)”，末项为“错题”（代码 "9"）
        /// </summary>
        public static List<MyListItem> getEasyLevel(bool withExtra)
        {
            List<MyListItem> lst = new List<MyListItem>();
            if (withExtra) lst.Add(new MyListItem("(全部)", ""));
            lst.Add(new MyListItem("易", "0"));
            lst.Add(new MyListItem("中", "1"));
            lst.Add(new MyListItem("难", "2"));
            if (withExtra) lst.Add(new MyListItem("错题", "9"));
            return lst;
        }

        /// <summary>
        /// 难易度代码转为名称，未知时为空
        /// </summary>
        public static string getEasyLevelName(string code)
        {
            foreach (MyListItem item in getEasyLevel(false))
            {
                if (item.ValueField == code) return item.TextField;
            }
            return "";
        }

        /// <summary>
        /// 难易度名称（或已是代码）转为代码，未知时为空
        /// </summary>
        public static string getEasyLevelCode(string name)
        {
            foreach (MyListItem item in getEasyLevel(false))
            {
                // Matching on either the text or the value lets already-converted input pass
                // through: "中" and "1" both give "1".
                if (item.TextField == name || item.ValueField == name) return item.ValueField;
            }
            return "";
        }

        /// <summary>
        /// 判断题答案统一为“对”或“错”，无法识别的原样返回
        /// </summary>
        public static string ConvertJudgeResult(string answer)
        {
            // Matching uses trimmed, upper-cased text, so "true", " T " and "True" all match. The
            // default case, however, returns the input untouched and untrimmed.
            switch (answer.Trim().ToUpper())
            {
                case "对": case "√": case "1": case "T": case "TRUE": case "正确":
                    return "对";
                case "错": case "×": case "0": case "F": case "FALSE": case "错误":
                    return "错";
                default:
                    return answer;
            }
        }

        /// <summary>
        /// RTF 转为纯文本，纯文本原样返回
        /// </summary>
        public static string RtfToText(string rtf)
        {
            // Only text that starts with "{\rtf" after any leading whitespace goes through a
            // RichTextBox; null and plain text come back as given.
            if (rtf == null || !rtf.TrimStart().StartsWith(@"{\rtf")) return rtf;
            using (RichTextBox rtb = new RichTextBox())
            {
                rtb.Rtf = rtf;
                return rtb.Text;
            }
        }

        /// <summary>
        /// 纯文本转为 RTF，非 ASCII 字符写为 \uN?（Mono 的 RichTextBox 写不对汉字）
        /// </summary>
        public static string TextToRtf(string text)
        {
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi\uc1 ");
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c > 127) sb.Append(@"\u").Append((short)c).Append('?');
                else if (c != '\r') sb.Append(c);
            }
            return sb.Append('}').ToString();
        }

        /// <summary>
        /// 全角转半角
        /// </summary>
        public static string ToDBC(string input)
        {
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                // The ideographic space U+3000 becomes an ASCII space. Full-width forms
                // U+FF01..U+FF5E shift down by 0xFEE0 into 0x21..0x7E, so 'Ａ' (U+FF21) becomes 'A'
                // (U+0041).
                if (c[i] == '\u3000') c[i] = ' ';
                else if (c[i] > '\uFF00' && c[i] < '\uFF5F') c[i] = (char)(c[i] - 0xFEE0);
            }
            return new string(c);
        }

        /// <summary>
        /// 是否全为数字
        /// </summary>
        public static bool IsNumber(string s)
        {
            return Regex.IsMatch(s, "^[0-9]+$");
        }

        /// <summary>
        /// 路径是否为存在的文件
        /// </summary>
        public static bool PathIsValidate(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// 照片缩放为证件照大小（126×148）
        /// </summary>
        public static Image ResizeImage(Bitmap bmp)
        {
            // The Bitmap constructor stretches the image to exactly 126×148 without keeping the
            // aspect ratio, and the caller owns the returned image.
            return new Bitmap(bmp, new Size(126, 148));
        }

        /// <summary>
        /// 下拉框绑定数据表
        /// </summary>
        public static void ComboBoxBinder(ComboBox cmb, DataTable tbl, string displayMember, string valueMember)
        {
            // The display and value members are set before DataSource so the binding uses them as
            // soon as the table is attached.
            cmb.DisplayMember = displayMember;
            cmb.ValueMember = valueMember;
            cmb.DataSource = tbl;
        }

        /// <summary>
        /// 启用控件
        /// </summary>
        public static void OpenControls(Control[] controls)
        {
            foreach (Control c in controls) c.Enabled = true;
        }

        /// <summary>
        /// 禁用控件
        /// </summary>
        public static void CloseControls(Control[] controls)
        {
            foreach (Control c in controls) c.Enabled = false;
        }

        /// <summary>
        /// 文本解码：原样返回
        /// </summary>
        public static string TextDecode(string text)
        {
            return text;
        }
    }
}
