// Stand-in for Microsoft Excel's interop assembly (Microsoft.Office.Interop.Excel), not Office:
// only the members ExcelHelper and ExcelAssist call. It hands the files on to NPOI: a workbook it
// saves is a real .xls (HSSF), or .xlsx (XSSF) where the caller names one, holding each cell's text
// as a string and its font name, size and bold; Open reads any workbook back the same way. Formulas
// are kept as text and never calculated: a formula cell read from a file shows "=" and its formula.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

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
            IWorkbook wb;
            using (FileStream fs = File.OpenRead(Filename))
                wb = WorkbookFactory.Create(fs);
            DataFormatter formatter = new DataFormatter(CultureInfo.InvariantCulture);
            Workbook book = new Workbook();
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet ws = wb.GetSheetAt(i);
                Worksheet sheet = new Worksheet(book, ws.SheetName);
                foreach (IRow row in ws)
                    foreach (ICell cell in row.Cells)
                    {
                        Cell c = sheet.GetCell(row.RowNum + 1, cell.ColumnIndex + 1, true);
                        c.Text = cell.CellType == CellType.Formula ? "=" + cell.CellFormula : formatter.FormatCellValue(cell);
                        IFont font = cell.CellStyle.GetFont(wb);
                        c.FontName = font.FontName;
                        c.FontSize = font.FontHeightInPoints;
                        c.Bold = font.IsBold;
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
            IWorkbook wb = fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            // 字体相同的单元格共用一个样式（.xls 的样式数有上限）
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (Worksheet sheet in sheets)
            {
                ISheet ws = wb.CreateSheet(sheet.Name);
                foreach (KeyValuePair<long, Cell> kv in sheet.cells)
                {
                    int r = (int)(kv.Key >> 16) - 1;
                    ICell cell = (ws.GetRow(r) ?? ws.CreateRow(r)).CreateCell((int)(kv.Key & 0xFFFF) - 1);
                    cell.SetCellValue(kv.Value.Text);
                    string key = kv.Value.FontName + "|" + kv.Value.FontSize.ToString(CultureInfo.InvariantCulture) + "|" + kv.Value.Bold;
                    ICellStyle style;
                    if (!styles.TryGetValue(key, out style))
                    {
                        IFont font = wb.CreateFont();
                        font.FontName = kv.Value.FontName;
                        font.FontHeightInPoints = kv.Value.FontSize;
                        font.IsBold = kv.Value.Bold;
                        styles[key] = style = wb.CreateCellStyle();
                        style.SetFont(font);
                    }
                    cell.CellStyle = style;
                }
            }
            using (FileStream fs = File.Create(fileName))
                wb.Write(fs);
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
