/*
 * Provides a rich-text editor with font and colour buttons, and writes its content out as RTF
 * itself. The Rtf getter walks the text one character at a time and reads each character's font
 * and colour through the selection. It builds the font and colour tables in order of first use,
 * then restores the user's selection. The setter hands RTF straight to the inner box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Lorririx.API.UI
{
    /// <summary>
    /// 题干编辑器：带字体、颜色工具栏的多格式文本框
    /// </summary>
    public class ucEditor : UserControl
    {
        /// <summary>
        /// 文字改变时的委托
        /// </summary>
        public delegate void TextChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 编辑框中的文字改变时发生
        /// </summary>
        public new event TextChangedHandle TextChanged;

        private ToolStrip toolStrip1;
        private ToolStripButton tBtnFont;
        private ToolStripButton tBtnColor;
        private RichTextBox rtxtEditor;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ucEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 题干的多格式文本（RTF）。按每段文字的字体与颜色写出，汉字写为 \uN?
        /// （Mono 的 RichTextBox 写出的 RTF 中汉字与 {}\ 不对，读回来是乱码）
        /// </summary>
        public string Rtf
        {
            get
            {
                List<string> fonts = new List<string>();
                List<int> colors = new List<int>();
                StringBuilder body = new StringBuilder();
                int selStart = rtxtEditor.SelectionStart, selLength = rtxtEditor.SelectionLength;
                string text = rtxtEditor.Text;
                string last = null;
                for (int i = 0; i < text.Length; i++)
                {
                    rtxtEditor.Select(i, 1);
                    Font font = rtxtEditor.SelectionFont ?? rtxtEditor.Font;
                    int color = rtxtEditor.SelectionColor.ToArgb();
                    if (!fonts.Contains(font.Name)) fonts.Add(font.Name);
                    if (!colors.Contains(color)) colors.Add(color);
                    // \fs takes half-points, so 10.5 pt becomes 21; \cf adds 1 because the colour
                    // table begins with an empty automatic entry.
                    string format = @"\plain\f" + fonts.IndexOf(font.Name) + @"\fs" + (int)(font.SizeInPoints * 2)
                        + (font.Bold ? @"\b" : "") + (font.Italic ? @"\i" : "") + (font.Underline ? @"\ul" : "")
                        + (font.Strikeout ? @"\strike" : "") + @"\cf" + (colors.IndexOf(color) + 1) + " ";
                    // Control words are written only when the format differs from the previous
                    // character's.
                    if (format != last) body.Append(format);
                    last = format;
                    AppendRtfText(body, text.Substring(i, 1));
                }
                // Selecting each character moved the selection, so the caller's selection is put
                // back.
                rtxtEditor.Select(selStart, selLength);
                StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\uc1\deff0{\fonttbl");
                for (int i = 0; i < fonts.Count; i++)
                    AppendRtfText(rtf.Append(@"{\f" + i + " "), fonts[i]).Append(";}");
                rtf.Append(@"}{\colortbl ;");
                foreach (int argb in colors)
                {
                    Color color = Color.FromArgb(argb);
                    rtf.Append(@"\red" + color.R + @"\green" + color.G + @"\blue" + color.B + ";");
                }
                return rtf.Append("}").Append(body).Append("}").ToString();
            }
            set { rtxtEditor.Rtf = value; }
        }

        /// <summary>
        /// 把文字写入RTF：{}\ 前加\，换行写为\par，非ASCII字符写为\uN?
        /// </summary>
        private static StringBuilder AppendRtfText(StringBuilder sb, string s)
        {
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c > 127) sb.Append(@"\u").Append((short)c).Append('?');
                else sb.Append(c);
            }
            return sb;
        }

        /// <summary>
        /// 题干的纯文本
        /// </summary>
        public override string Text
        {
            get { return rtxtEditor.Text; }
            set { rtxtEditor.Text = value; }
        }

        /// <summary>
        /// 清空题干
        /// </summary>
        public void Clear()
        {
            rtxtEditor.Clear();
        }

        private void rtxtEditor_TextChanged(object sender, EventArgs e)
        {
            // Re-raises the inner box's change with this control as the sender.
            if (TextChanged != null)
                TextChanged(this, e);
        }

        /// <summary>
        /// 设置选中文字的字体
        /// </summary>
        private void tBtnFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            // SelectionFont is null when the selection mixes fonts; the dialog then keeps its own
            // default font.
            if (rtxtEditor.SelectionFont != null) dlg.Font = rtxtEditor.SelectionFont;
            if (dlg.ShowDialog() == DialogResult.OK)
                rtxtEditor.SelectionFont = dlg.Font;
        }

        /// <summary>
        /// 设置选中文字的颜色
        /// </summary>
        private void tBtnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = rtxtEditor.SelectionColor;
            if (dlg.ShowDialog() == DialogResult.OK)
                rtxtEditor.SelectionColor = dlg.Color;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// The editor is added before the tool strip, so it is docked last and fills the space left
        /// under the strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tBtnFont = new System.Windows.Forms.ToolStripButton();
            this.tBtnColor = new System.Windows.Forms.ToolStripButton();
            this.rtxtEditor = new System.Windows.Forms.RichTextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tBtnFont,
            this.tBtnColor});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tBtnFont
            // 
            this.tBtnFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tBtnFont.Name = "tBtnFont";
            this.tBtnFont.Text = "字体...";
            this.tBtnFont.Click += new System.EventHandler(this.tBtnFont_Click);
            // 
            // tBtnColor
            // 
            this.tBtnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tBtnColor.Name = "tBtnColor";
            this.tBtnColor.Text = "颜色...";
            this.tBtnColor.Click += new System.EventHandler(this.tBtnColor_Click);
            // 
            // rtxtEditor
            // 
            this.rtxtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtEditor.Name = "rtxtEditor";
            this.rtxtEditor.TabIndex = 0;
            this.rtxtEditor.TextChanged += new System.EventHandler(this.rtxtEditor_TextChanged);
            // 
            // ucEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtxtEditor);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ucEditor";
            this.Size = new System.Drawing.Size(400, 200);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
