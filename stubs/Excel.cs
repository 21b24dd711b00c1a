// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel), not Office:
// only the members ExcelHelper and ExcelAssist call. A workbook it saves is a small XML file
// (<Workbook><Worksheet Name=".."><Cell Row Column FontName FontSize Bold>text</Cell>...) holding
// the cells it was given; Open reads them back. Formulas are kept as text and never calculated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel 应用程序的成员
    /// </summary>
    public class _Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        /// <summary>
        /// 打开的工作簿集合
        /// </summary>
        public Workbooks Workbooks { get { return workbooks; } }

        /// <summary>
        /// 应用程序本身
        /// </summary>
        public Application Application { get { return (Application)this; } }

        /// <summary>
        /// 退出：关闭全部工作簿，不保存
        /// </summary>
        public void Quit() { workbooks.Clear(); }
    }

    /// <summary>
    /// Excel 应用程序
    /// </summary>
    public class Application : _Application { }

    /// <summary>
    /// Excel 应用程序（可创建的类）
    /// </summary>
    public class ApplicationClass : Application { }

    /// <summary>
    /// 工作簿集合，下标从 1 开始
    /// </summary>
    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        internal void Clear() { books.Clear(); }

        /// <summary>
        /// 新建一个含 Sheet1～Sheet3 三张工作表的空白工作簿
        /// </summary>
        public Workbook Add(object Template)
        {
            Workbook book = new Workbook();
            for (int i = 1; i <= 3; i++)
                book.Worksheets.Append(new Worksheet(book, "Sheet" + i));
            books.Add(book);
            return book;
        }

        /// <summary>
        /// 打开工作簿文件，读回其中的工作表与单元格
        /// </summary>
        public Workbook Open(string Filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Filename);
            Workbook book = new Workbook();
            foreach (XmlElement xs in doc.DocumentElement.SelectNodes("Worksheet"))
            {
                Worksheet sheet = new Worksheet(book, xs.GetAttribute("Name"));
                foreach (XmlElement xc in xs.SelectNodes("Cell"))
                {
                    Cell c = sheet.GetCell(int.Parse(xc.GetAttribute("Row")), int.Parse(xc.GetAttribute("Column")), true);
                    c.Text = xc.InnerText;
                    c.FontName = xc.GetAttribute("FontName");
                    c.FontSize = double.Parse(xc.GetAttribute("FontSize"), CultureInfo.InvariantCulture);
                    c.Bold = xc.GetAttribute("Bold") == "1";
                }
                book.Worksheets.Append(sheet);
            }
            books.Add(book);
            return book;
        }

        /// <summary>
        /// 第 Index 个工作簿（从 1 开始）
        /// </summary>
        public Workbook this[object Index] { get { return books[Convert.ToInt32(Index) - 1]; } }
    }

    /// <summary>
    /// 工作簿
    /// </summary>
    public class Workbook
    {
        private readonly Sheets sheets = new Sheets();

        /// <summary>
        /// 工作表集合
        /// </summary>
        public Sheets Worksheets { get { return sheets; } }

        internal void Save(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Workbook");
            doc.AppendChild(root);
            foreach (Worksheet sheet in sheets)
            {
                XmlElement xs = doc.CreateElement("Worksheet");
                xs.SetAttribute("Name", sheet.Name);
                foreach (KeyValuePair<long, Cell> kv in sheet.cells)
                {
                    XmlElement xc = doc.CreateElement("Cell");
                    xc.SetAttribute("Row", (kv.Key >> 16).ToString());
                    xc.SetAttribute("Column", (kv.Key & 0xFFFF).ToString());
                    xc.SetAttribute("FontName", kv.Value.FontName);
                    xc.SetAttribute("FontSize", kv.Value.FontSize.ToString(CultureInfo.InvariantCulture));
                    xc.SetAttribute("Bold", kv.Value.Bold ? "1" : "0");
                    xc.InnerText = kv.Value.Text;
                    xs.AppendChild(xc);
                }
                root.AppendChild(xs);
            }
            doc.Save(fileName);
        }
    }

    /// <summary>
    /// 工作表集合，下标从 1 开始
    /// </summary>
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        internal void Append(Worksheet sheet) { list.Add(sheet); }

        /// <summary>
        /// 第 Index 张工作表
        /// </summary>
        public object this[object Index] { get { return list[Convert.ToInt32(Index) - 1]; } }

        /// <summary>
        /// 依次取各工作表
        /// </summary>
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>
    /// 工作表
    /// </summary>
    public class Worksheet
    {
        private readonly Workbook book;
        internal readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        internal Worksheet(Workbook book, string name) { this.book = book; Name = name; }

        /// <summary>
        /// 表名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 全部单元格，用 Cells[行, 列] 取单个单元格
        /// </summary>
        public Range Cells { get { return new Range(this, 1, 1); } }

        /// <summary>
        /// 按地址（如 "B3"）取单元格；只支持单个单元格，Cell2 不用
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string addr = Cell1.ToString().Trim().ToUpper().Replace("$", "");
            int i = 0, col = 0;
            while (i < addr.Length && char.IsLetter(addr[i]))
                col = col * 26 + (addr[i++] - 'A' + 1);
            return new Range(this, int.Parse(addr.Substring(i)), col);
        }

        /// <summary>
        /// 把工作表所在的工作簿保存到文件，其余参数不用
        /// </summary>
        public void _SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            book.Save(Filename);
        }

        internal Cell GetCell(int row, int column, bool create)
        {
            long key = ((long)row << 16) | (uint)column;
            Cell c;
            if (!cells.TryGetValue(key, out c) && create)
                cells[key] = c = new Cell();
            return c;
        }
    }

    /// <summary>
    /// 单元格区域（这里只是一个单元格）
    /// </summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row, column;

        internal Range(Worksheet sheet, int row, int column) { this.sheet = sheet; this.row = row; this.column = column; }

        /// <summary>
        /// 以本区域左上角为 [1, 1] 的单元格；赋值即写入单元格的值，开头的 ' 表示文本，不计入值
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1); }
            set
            {
                string s = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
                sheet.GetCell(row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1, true).Text = s.StartsWith("'") ? s.Substring(1) : s;
            }
        }

        /// <summary>
        /// 公式（不计算，原样保存）；普通单元格即其内容
        /// </summary>
        public object Formula
        {
            get { return Text; }
            set { sheet.GetCell(row, column, true).Text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? ""; }
        }

        /// <summary>
        /// 单元格显示的文字（公式单元格显示公式本身）
        /// </summary>
        public object Text
        {
            get { Cell c = sheet.GetCell(row, column, false); return c == null ? "" : c.Text; }
        }

        /// <summary>
        /// 单元格字体
        /// </summary>
        public Font Font { get { return new Font(sheet.GetCell(row, column, true)); } }
    }

    /// <summary>
    /// 单元格字体：名称、字号、粗体
    /// </summary>
    public class Font
    {
        private readonly Cell cell;

        internal Font(Cell cell) { this.cell = cell; }

        /// <summary>
        /// 字体名称
        /// </summary>
        public object Name { get { return cell.FontName; } set { cell.FontName = Convert.ToString(value); } }

        /// <summary>
        /// 字号（磅）
        /// </summary>
        public object Size { get { return cell.FontSize; } set { cell.FontSize = Convert.ToDouble(value, CultureInfo.InvariantCulture); } }

        /// <summary>
        /// 是否粗体
        /// </summary>
        public object Bold { get { return cell.Bold; } set { cell.Bold = Convert.ToBoolean(value); } }
    }

    internal class Cell
    {
        public string Text = "";
        public string FontName = "宋体";
        public double FontSize = 12;
        public bool Bold;
    }
}
