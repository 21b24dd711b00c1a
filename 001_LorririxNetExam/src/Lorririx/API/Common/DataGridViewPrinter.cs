/*
 * Prints a DataGridView through the print dialog and a preview window. Print_DataGridView picks
 * the columns once with GetColumns and wires the document's events. Each PrintPage call gets the
 * next starting row from a captured variable and stores the row that PrintPage returns. BeginPrint
 * sets that variable back to zero before every run. PrintPage draws the header and as many rows as
 * fit, using PrintRow for each line of cells, and reports through HasMorePages whether another
 * page follows. The export dialog also calls GetColumns, so printing and export use the same
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 表格打印
    /// </summary>
    public class DataGridViewPrinter
    {
        /// <summary>
        /// 打印表格：选择打印机后预览，可见列按页宽缩放，行多时分页
        /// </summary>
        /// <param name="dgv">要打印的表格</param>
        public static void Print_DataGridView(DataGridView dgv)
        {
            List<DataGridViewColumn> cols = GetColumns(dgv);
            PrintDocument doc = new PrintDocument();
            if (dgv.FindForm() != null)
                doc.DocumentName = dgv.FindForm().Text;

            // 下一页从哪一行开始；预览后再打印时从头开始
            int rowIndex = 0;
            // The preview renders every page once, and printing from the preview runs the document
            // again; without this reset the second run would start past the last row and print
            // only a header.
            doc.BeginPrint += delegate { rowIndex = 0; };
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e) { rowIndex = PrintPage(dgv, cols, rowIndex, e); };

            PrintDialog dlg = new PrintDialog();
            dlg.Document = doc;
            dlg.UseEXDialog = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                PrintPreviewDialog preview = new PrintPreviewDialog();
                preview.Document = doc;
                preview.Text = "打印预览";
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// 表格中要输出的列：可见、非图片列，按显示顺序
        /// </summary>
        internal static List<DataGridViewColumn> GetColumns(DataGridView dgv)
        {
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (col.Visible && !(col is DataGridViewImageColumn))
                    cols.Add(col);
            }
            // Sorting by DisplayIndex makes the output follow the on-screen column order, even
            // after the user drags columns around.
            cols.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            return cols;
        }

        // 打印一页（表头 + 尽可能多的行），返回下一页的起始行
        private static int PrintPage(DataGridView dgv, List<DataGridViewColumn> cols, int rowIndex, PrintPageEventArgs e)
        {
            Rectangle m = e.MarginBounds;
            Font font = dgv.Font;
            float rowHeight = font.GetHeight(e.Graphics) + 6;
            int total = 0;
            foreach (DataGridViewColumn col in cols)
                total += col.Width;
            // Columns shrink only when they are wider than the margins. Example: 1000 px of
            // columns on an 800 px printable width gives 0.8, so a 150 px column prints 120 wide;
            // narrower tables keep scale 1.
            float scale = total > m.Width ? (float)m.Width / total : 1f;

            StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap);
            fmt.LineAlignment = StringAlignment.Center;
            fmt.Trimming = StringTrimming.EllipsisCharacter;

            float y = m.Top;
            using (Font bold = new Font(font, FontStyle.Bold))
                PrintRow(e.Graphics, cols, null, bold, fmt, m.Left, y, rowHeight, scale);
            y += rowHeight;

            while (rowIndex < dgv.Rows.Count)
            {
                DataGridViewRow row = dgv.Rows[rowIndex];
                // The new-row placeholder is not drawn, but rowIndex still moves past it.
                if (!row.IsNewRow)
                {
                    // When the next row would cross the bottom margin, the same index is returned,
                    // so the next page starts with that row under a fresh header.
                    if (y + rowHeight > m.Bottom)
                    {
                        e.HasMorePages = true;
                        return rowIndex;
                    }
                    PrintRow(e.Graphics, cols, row, font, fmt, m.Left, y, rowHeight, scale);
                    y += rowHeight;
                }
                rowIndex++;
            }
            e.HasMorePages = false;
            return rowIndex;
        }

        // 画一行格子；row 为 null 时画表头
        private static void PrintRow(Graphics g, List<DataGridViewColumn> cols, DataGridViewRow row, Font font, StringFormat fmt,
            float x, float y, float height, float scale)
        {
            foreach (DataGridViewColumn col in cols)
            {
                RectangleF rect = new RectangleF(x, y, col.Width * scale, height);
                // Cells are looked up by col.Index, the column's slot in the grid's collection,
                // while cols is in display order. FormattedValue gives the text as shown, such as
                // names in lookup columns.
                string text = row == null ? col.HeaderText : Convert.ToString(row.Cells[col.Index].FormattedValue);
                g.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
                // Text is inset 2 px on each side so it stays off the border; NoWrap with ellipsis
                // trimming keeps each cell to one line.
                g.DrawString(text, font, Brushes.Black, new RectangleF(rect.X + 2, rect.Y, rect.Width - 4, rect.Height), fmt);
                x += rect.Width;
            }
        }
    }
}
