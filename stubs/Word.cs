// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word): the members that
// WordHelper and the Word grader call. A document is kept in memory as its characters (each with its
// font; a paragraph mark "\r" carries its paragraph's format), page setup, header, footer, tables and
// shapes, and is saved as (and opened from) a plain XML file (see PlainXml):
//   <document PageSetup.TopMargin="72" ... Header.Range.Text="..." Header.PageNumbers.StartingNumber="1" ...>
//     <p Alignment="wdAlignParagraphCenter" LeftIndent="0" ...><r Name="黑体" Size="24" Bold="-1" ...>text</r></p>
//     <table Rows.Count="2"><column PreferredWidth="56.7" /></table>
//     <inlineShape Type="msoPicture" FileName="a.png" />
//     <shape Type="msoTextBox" TextFrame.TextRange.Text="..." />
//   </document>
// It does no layout (no lines or pages) and has no bookmarks or table cells in the text. Not Office.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word {
    // 枚举只有调用者用到的值，数值同 Word
    public enum WdUnits { wdCharacter = 1, wdLine = 5, wdStory = 6, wdCell = 12, wdTable = 15 }
    public enum WdMovementType { wdMove = 0, wdExtend = 1 }
    public enum WdColor { wdColorBlack = 0, wdColorRed = 255, wdColorGreen = 32768, wdColorBlue = 16711680, wdColorYellow = 65535 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1 }
    public enum WdSaveFormat { wdFormatHTML = 8 }
    public enum WdFindWrap { wdFindStop = 0 }
    public enum WdReplace { wdReplaceNone = 0 }
    public enum WdGoToItem { wdGoToBookmark = -1, wdGoToTable = 2 }
    public enum WdGoToDirection { wdGoToFirst = 1 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }
    public enum WdInlineShapeType { wdInlineShapePicture = 3 }
    public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1, wdLineSpaceDouble = 2, wdLineSpaceAtLeast = 3, wdLineSpaceExactly = 4, wdLineSpaceMultiple = 5 }
    public enum WdEmphasisMark { wdEmphasisMarkOverSolidCircle = 1, wdEmphasisMarkOverComma = 2, wdEmphasisMarkOverWhiteCircle = 3, wdEmphasisMarkUnderSolidCircle = 4 }
    public enum WdAnimation { wdAnimationLasVegasLights = 1, wdAnimationBlinkingBackground = 2, wdAnimationSparkleText = 3, wdAnimationMarchingBlackAnts = 4, wdAnimationMarchingRedAnts = 5, wdAnimationShimmer = 6 }

    /// <summary>Word 应用程序</summary>
    public interface _Application {
        string Version { get; }
        Documents Documents { get; }
        Selection Selection { get; }
        Document ActiveDocument { get; }
        Options Options { get; }
        _Application Application { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    /// <summary>Word 应用程序的替身：版本报作 11.0（Word 2003）</summary>
    public class ApplicationClass : _Application {
        internal Document active;
        public ApplicationClass() { Documents = new Documents(this); }
        public string Version { get { return "11.0"; } }
        public Documents Documents { get; }
        /// <summary>活动文档的选区</summary>
        public Selection Selection { get { return active.selection; } }
        public Document ActiveDocument { get { return active; } }
        public Options Options { get; } = new Options();
        public _Application Application { get { return this; } }
        /// <summary>退出：不保存任何文档</summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { active = null; }
    }

    /// <summary>选项</summary>
    public class Options {
        public bool AnimateScreenMovements { get; set; }
    }

    /// <summary>文档集合：打开或新建的文档成为活动文档；文件名以外的参数不起作用</summary>
    public class Documents {
        readonly ApplicationClass app;
        internal Documents(ApplicationClass app) { this.app = app; }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) {
            return new Document(app, (string)FileName);
        }

        public Document Open2000(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible) {
            return new Document(app, (string)FileName);
        }

        /// <summary>新建空白文档</summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) {
            return new Document(app, null);
        }
    }

    /// <summary>正文的一个字符：字体；段落标记另带段落格式</summary>
    internal class Chr {
        internal char Ch;
        internal Font Font;
        internal Paragraph Para;
        internal Chr(char ch, Font font, Paragraph para) { Ch = ch; Font = font; Para = para; }
    }

    /// <summary>文档（只有一节）</summary>
    public class Document {
        readonly ApplicationClass app;
        internal readonly List<Chr> story = new List<Chr>();
        internal readonly Selection selection;
        string path;

        internal Document(ApplicationClass app, string file) {
            this.app = app;
            path = file;
            selection = new Selection(this);
            InlineShapes = new InlineShapes(this);
            Sections = new Sections(this);
            if (file == null) story.Add(new Chr('\r', new Font(), new Paragraph()));
            else Read(file);
            app.active = this;
        }

        public PageSetup PageSetup { get; private set; } = new PageSetup();
        internal HeaderFooter Header { get; private set; } = new HeaderFooter();
        internal HeaderFooter Footer { get; private set; } = new HeaderFooter();
        public Sections Sections { get; }
        public Tables Tables { get; } = new Tables();
        public InlineShapes InlineShapes { get; }
        public Shapes Shapes { get; } = new Shapes();
        /// <summary>全文</summary>
        public Range Content { get { return new Range(story, 0, story.Count); } }
        public Paragraphs Paragraphs { get { return Content.Paragraphs; } }

        /// <summary>从 Start 到 End 的一段</summary>
        public Range Range(ref object Start, ref object End) {
            return new Range(story, PlainXml.Int(Start, 0), PlainXml.Int(End, story.Count));
        }

        public void Activate() { app.active = this; }

        /// <summary>存回打开它的文件</summary>
        public void Save() { Write(path); }

        /// <summary>另存为：替身只有一种文件格式，文件名以外的参数不起作用</summary>
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks) {
            Write(path = (string)FileName);
        }

        public void SaveAs2000(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter) {
            Write(path = (string)FileName);
        }

        /// <summary>关闭（不保存）</summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) {
            if (app.active == this) app.active = null;
        }

        void Write(string file) {
            XmlDocument x = new XmlDocument();
            XmlElement root = PlainXml.Add(x, "document"), p = null, r = null;
            Font last = null;
            PlainXml.Save(this, root);
            foreach (Chr c in story) {
                if (p == null) { p = PlainXml.Add(root, "p"); r = null; }
                if (c.Ch == '\r') { PlainXml.Save(c.Para, p); p = null; continue; }
                if (r == null || c.Font != last) PlainXml.Save(last = c.Font, r = PlainXml.Add(p, "r"));
                r.InnerText += c.Ch;
            }
            foreach (Table t in Tables.list) {
                XmlElement e = PlainXml.Add(root, "table");
                PlainXml.Save(t, e);
                foreach (Column col in t.Columns.list) PlainXml.Save(col, PlainXml.Add(e, "column"));
            }
            foreach (InlineShape s in InlineShapes.list) PlainXml.Save(s.shape, PlainXml.Add(root, "inlineShape"));
            foreach (Shape s in Shapes.list) PlainXml.Save(s, PlainXml.Add(root, "shape"));
            PlainXml.Write(x, file);
        }

        void Read(string file) {
            XmlElement root = PlainXml.Read(file);
            PlainXml.Load(this, root);
            foreach (XmlElement e in root.ChildNodes.OfType<XmlElement>()) {
                if (e.Name == "p") {
                    // 段落标记用段末那段文字的字体
                    Font font = new Font();
                    foreach (XmlElement r in e.ChildNodes.OfType<XmlElement>()) {
                        PlainXml.Load(font = new Font(), r);
                        foreach (char ch in r.InnerText) story.Add(new Chr(ch, font, null));
                    }
                    Paragraph para = new Paragraph();
                    PlainXml.Load(para, e);
                    story.Add(new Chr('\r', font, para));
                } else if (e.Name == "table") {
                    Table t = new Table();
                    PlainXml.Load(t, e);
                    foreach (XmlElement ec in e.ChildNodes.OfType<XmlElement>()) {
                        Column col = new Column();
                        PlainXml.Load(col, ec);
                        t.Columns.list.Add(col);
                    }
                    Tables.list.Add(t);
                } else {
                    Shape s = new Shape(this);
                    PlainXml.Load(s, e);
                    if (e.Name == "shape") Shapes.list.Add(s);
                    else InlineShapes.list.Add(new InlineShape(s));
                }
            }
        }
    }

    /// <summary>一段连续的字符 [Start, End)</summary>
    public class Range {
        internal List<Chr> story;
        internal int start, end;
        internal Range(List<Chr> story, int start, int end) { this.story = story; this.start = start; this.end = end; }
        /// <summary>独立的一段文字（页眉页脚、文本框）</summary>
        internal Range(string text) : this(new List<Chr>(), 0, 0) { Text = text; }

        public int Start { get { return start; } }
        public int End { get { return end; } }

        /// <summary>文字；设置时替换这段字符（用这段开头的字体），这段随之覆盖新文字</summary>
        public string Text {
            get { return new string(story.Skip(start).Take(end - start).Select(c => c.Ch).ToArray()); }
            set { Insert(value, FontAt(start)); }
        }

        /// <summary>与这段相交的段落（空的一段取它所在的段）</summary>
        public Paragraphs Paragraphs {
            get {
                Paragraphs ps = new Paragraphs();
                for (int i = 0, from = 0; i < story.Count; i++) {
                    if (story[i].Ch != '\r') continue;
                    if (i >= start && from <= Math.Max(start, end - 1)) {
                        story[i].Para.range = new Range(story, from, i + 1);
                        ps.list.Add(story[i].Para);
                    }
                    from = i + 1;
                }
                return ps;
            }
        }

        /// <summary>字符边框（同开头字符的 Font.Borders）</summary>
        public Borders Borders { get { return FontAt(start).Borders; } }

        /// <summary>突出显示颜色（开头字符的）</summary>
        public int HighlightColorIndex { get { return FontAt(start).HighlightColorIndex; } }

        /// <summary>复制到剪贴板：替身不转格式，放上的是只含这段文字的 RTF</summary>
        public void Copy() {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi ");
            foreach (char ch in Text)
                rtf.Append(ch == '\r' ? @"\par " : ch == '\\' || ch == '{' || ch == '}' ? "\\" + ch : ch > 127 ? @"\u" + (short)ch + "?" : ch.ToString());
            System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Rtf, rtf.Append('}').ToString());
        }

        internal Font FontAt(int i) {
            return story.Count == 0 ? new Font() : story[Math.Min(i, story.Count - 1)].Font;
        }

        /// <summary>以 font 的格式把这段换成 text（"\n" 与 "\r\n" 都是段落标记，新段落沿用所在段的格式）</summary>
        internal void Insert(string text, Font font) {
            story.RemoveRange(start, end - start);
            Font f = font.Clone();
            end = start;
            foreach (char ch in text.Replace("\r\n", "\r").Replace('\n', '\r')) {
                Paragraph para = null;
                if (ch == '\r') {
                    int m = story.FindIndex(end, c => c.Ch == '\r');
                    para = m < 0 ? new Paragraph() : story[m].Para.Clone();
                }
                story.Insert(end++, new Chr(ch, f, para));
            }
        }
    }

    /// <summary>选区：活动文档的插入点或选中的字符</summary>
    public class Selection : Range {
        readonly Document doc;
        Font typing;   // 插入点处接着输入用的字体

        internal Selection(Document doc) : base(doc.story, 0, 0) {
            this.doc = doc;
            Find = new Find(this);
        }

        public Find Find { get; }
        public Range Range { get { return new Range(story, start, end); } }
        public Range FormattedText { get { return Range; } }
        /// <summary>文档的内嵌图形（替身的内嵌图形不在正文里占位）</summary>
        public InlineShapes InlineShapes { get { return doc.InlineShapes; } }
        /// <summary>段落格式：选区开头所在的段</summary>
        public Paragraph ParagraphFormat { get { return Paragraphs[1]; } }

        /// <summary>字体：插入点处是接着输入用的字体；选中字符时读出第一个字符的格式，设置作用到每个选中的字符</summary>
        public Font Font {
            get {
                if (start == end) return typing ?? (typing = FontAt(Math.Max(start - 1, 0)).Clone());
                Font f = FontAt(start).Clone();
                f.owner = Range;
                return f;
            }
        }

        public void SetRange(int Start, int End) { start = Start; end = End; typing = null; }
        public void WholeStory() { SetRange(0, story.Count); }

        /// <summary>输入文字（替换选中的字符），插入点移到其后</summary>
        public void TypeText(string Text) {
            Insert(Text, Font);
            SetRange(end, end);
        }

        public void TypeParagraph() { TypeText("\r"); }

        /// <summary>插入分页符（字符 12）：替身只有分页符这一种分隔符</summary>
        public void InsertBreak(ref object Type) { TypeText("\f"); }

        /// <summary>按字符左右移动（Unit 只能是 wdCharacter）；wdExtend 时移动选区末端</summary>
        public void MoveRight(ref object Unit, ref object Count, ref object Extend) { Move(Unit, Count, Extend, 1); }
        public void MoveLeft(ref object Unit, ref object Count, ref object Extend) { Move(Unit, Count, Extend, -1); }

        /// <summary>上下移动：替身不排版，没有行</summary>
        public void MoveDown(ref object Unit, ref object Count, ref object Extend) { throw new NotSupportedException("替身文档不排版，没有行"); }
        public void MoveUp(ref object Unit, ref object Count, ref object Extend) { throw new NotSupportedException("替身文档不排版，没有行"); }

        /// <summary>到全文开头（Unit 只能是 wdStory）</summary>
        public void HomeKey(ref object Unit, ref object Extend) {
            Story(Unit);
            SetRange(0, Extended(Extend) ? end : 0);
        }

        /// <summary>到全文末尾、最后的段落标记之前（Unit 只能是 wdStory）</summary>
        public void EndKey(ref object Unit, ref object Extend) {
            Story(Unit);
            SetRange(Extended(Extend) ? start : story.Count - 1, story.Count - 1);
        }

        /// <summary>定位：替身文档没有书签，正文里也没有表格的位置</summary>
        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name) {
            throw new NotSupportedException("替身文档没有书签和表格位置");
        }

        void Move(object unit, object count, object extend, int dir) {
            if (PlainXml.Int(unit, (int)WdUnits.wdCharacter) != (int)WdUnits.wdCharacter)
                throw new NotSupportedException("替身文档的选区只按字符左右移动");
            int n = dir * PlainXml.Int(count, 1);
            if (Extended(extend)) { end = Math.Max(start, Math.Min(end + n, story.Count)); return; }
            int p = Math.Max(0, Math.Min((dir > 0 ? end : start) + n, story.Count - 1));
            SetRange(p, p);
        }

        static bool Extended(object extend) { return PlainXml.Int(extend, 0) == (int)WdMovementType.wdExtend; }

        static void Story(object unit) {
            if (PlainXml.Int(unit, (int)WdUnits.wdLine) != (int)WdUnits.wdStory)
                throw new NotSupportedException("替身文档不排版，只能到全文的开头或末尾");
        }
    }

    /// <summary>查找（只按文字，没有格式条件）</summary>
    public class Find {
        readonly Selection sel;
        internal Find(Selection sel) { this.sel = sel; }

        public void ClearFormatting() { }

        /// <summary>
        /// 从选区开头向后找 FindText（选区正是上次找到的文字时从它之后找），找到就选定它；
        /// MatchCase 为 true 时区分大小写，其余参数不起作用
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl) {
            string text = (string)FindText, all = new Range(sel.story, 0, sel.story.Count).Text;
            StringComparison how = true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int i = all.IndexOf(text, sel.Start, how);
            if (i == sel.Start && sel.End == i + text.Length) i = all.IndexOf(text, sel.End, how);
            if (i < 0) return false;
            sel.SetRange(i, i + text.Length);
            return true;
        }
    }

    /// <summary>
    /// 字符格式。选中字符的字体：读出的是第一个字符的格式，设置名称、字号、颜色、粗体、斜体、下划线时作用到每个选中的字符；
    /// 其余属性只从文件读入。
    /// </summary>
    public class Font {
        internal Range owner;
        string name = "宋体";
        float size = 10.5f;
        WdColor color;
        int bold, italic;
        WdUnderline underline;

        public string Name { get { return name; } set { name = value; Apply(f => f.name = value); } }
        public float Size { get { return size; } set { size = value; Apply(f => f.size = value); } }
        public WdColor Color { get { return color; } set { color = value; Apply(f => f.color = value); } }
        /// <summary>粗体：-1 是，0 否（设成非 0 读出 -1，同 Word）</summary>
        public int Bold { get { return bold; } set { bold = value == 0 ? 0 : -1; Apply(f => f.bold = bold); } }
        public int Italic { get { return italic; } set { italic = value == 0 ? 0 : -1; Apply(f => f.italic = italic); } }
        public WdUnderline Underline { get { return underline; } set { underline = value; Apply(f => f.underline = value); } }
        public int Shadow { get; internal set; }
        public int Outline { get; internal set; }
        public int Emboss { get; internal set; }
        public int Engrave { get; internal set; }
        public int SmallCaps { get; internal set; }
        public int AllCaps { get; internal set; }
        public int Hidden { get; internal set; }
        public int Superscript { get; internal set; }
        public int Subscript { get; internal set; }
        public int StrikeThrough { get; internal set; }
        public int DoubleStrikeThrough { get; internal set; }
        /// <summary>字间距、字符位置（磅）</summary>
        public float Spacing { get; internal set; }
        public float Kerning { get; internal set; }
        public int Position { get; internal set; }
        public WdAnimation Animation { get; internal set; }
        public WdEmphasisMark EmphasisMark { get; internal set; }
        public Borders Borders { get; private set; } = new Borders();
        internal int HighlightColorIndex { get; set; }

        void Apply(Action<Font> set) {
            if (owner == null) return;
            Dictionary<Font, Font> changed = new Dictionary<Font, Font>();
            for (int i = owner.start; i < owner.end; i++) {
                Font old = owner.story[i].Font, f;
                if (!changed.TryGetValue(old, out f)) set(changed[old] = f = old.Clone());
                owner.story[i].Font = f;
            }
        }

        internal Font Clone() {
            Font f = (Font)MemberwiseClone();
            f.owner = null;
            f.Borders = new Borders { OutsideColor = Borders.OutsideColor };
            return f;
        }
    }

    /// <summary>边框</summary>
    public class Borders {
        public WdColor OutsideColor { get; internal set; }
    }

    /// <summary>段落与其格式（存在段落标记上）；缩进、间距、行距以磅计</summary>
    public class Paragraph {
        internal Range range;
        public Range Range { get { return range; } }
        public WdParagraphAlignment Alignment { get; set; }
        public float LeftIndent { get; set; }
        public float RightIndent { get; set; }
        public float FirstLineIndent { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public WdLineSpacing LineSpacingRule { get; set; }
        public float LineSpacing { get; set; } = 12;
        internal Paragraph Clone() { return (Paragraph)MemberwiseClone(); }
    }

    /// <summary>段落集合，序号从 1 起</summary>
    public class Paragraphs {
        internal List<Paragraph> list = new List<Paragraph>();
        public int Count { get { return list.Count; } }
        public Paragraph this[int Index] { get { return list[Index - 1]; } }
    }

    /// <summary>页面设置（磅），默认 A4</summary>
    public class PageSetup {
        public float TopMargin { get; set; } = 72;
        public float BottomMargin { get; set; } = 72;
        public float LeftMargin { get; set; } = 90;
        public float RightMargin { get; set; } = 90;
        public float Gutter { get; set; }
        public float HeaderDistance { get; set; } = 42.55f;
        public float FooterDistance { get; set; } = 49.6f;
        public bool GutterOnTop { get; set; }
        public float PageWidth { get; set; } = 595.3f;
        public float PageHeight { get; set; } = 841.9f;
        public TextColumns TextColumns { get; private set; } = new TextColumns();
    }

    /// <summary>分栏</summary>
    public class TextColumns {
        public int Count { get; internal set; } = 1;
    }

    /// <summary>节集合：替身文档只有第 1 节</summary>
    public class Sections {
        readonly Section section;
        internal Sections(Document doc) { section = new Section(doc); }
        public Section this[int Index] {
            get {
                if (Index != 1) throw new ArgumentOutOfRangeException("Index");
                return section;
            }
        }
    }

    /// <summary>节：文档的页面设置、页眉、页脚</summary>
    public class Section {
        readonly Document doc;
        internal Section(Document doc) { this.doc = doc; }
        public PageSetup PageSetup { get { return doc.PageSetup; } }
        public HeadersFooters Headers { get { return new HeadersFooters(doc.Header); } }
        public HeadersFooters Footers { get { return new HeadersFooters(doc.Footer); } }
    }

    /// <summary>页眉或页脚集合：替身只有主页眉页脚</summary>
    public class HeadersFooters {
        readonly HeaderFooter primary;
        internal HeadersFooters(HeaderFooter primary) { this.primary = primary; }
        public HeaderFooter this[WdHeaderFooterIndex Index] { get { return primary; } }
    }

    /// <summary>页眉或页脚：文字与页码</summary>
    public class HeaderFooter {
        public Range Range { get; private set; } = new Range("");
        public PageNumbers PageNumbers { get; private set; } = new PageNumbers();
    }

    /// <summary>页码：起始页码 0 表示续前节</summary>
    public class PageNumbers {
        public int StartingNumber { get; set; }
    }

    /// <summary>表格集合，序号从 1 起（替身的表格只有行数与各列宽，不在正文里）</summary>
    public class Tables {
        internal List<Table> list = new List<Table>();
        public int Count { get { return list.Count; } }
        public Table this[int Index] { get { return list[Index - 1]; } }
    }

    public class Table {
        public Rows Rows { get; private set; } = new Rows();
        public Columns Columns { get; } = new Columns();
    }

    public class Rows {
        public int Count { get; internal set; }
    }

    public class Columns {
        internal List<Column> list = new List<Column>();
        public int Count { get { return list.Count; } }
        public Column this[int Index] { get { return list[Index - 1]; } }
    }

    /// <summary>列：首选宽度（磅）</summary>
    public class Column {
        public float PreferredWidth { get; set; }
    }

    /// <summary>内嵌图形集合，序号从 1 起</summary>
    public class InlineShapes {
        readonly Document doc;
        internal List<InlineShape> list = new List<InlineShape>();
        internal InlineShapes(Document doc) { this.doc = doc; }
        public int Count { get { return list.Count; } }
        public InlineShape this[int Index] { get { return list[Index - 1]; } }

        /// <summary>插入图片：替身记下图片的文件名</summary>
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range) {
            InlineShape s = new InlineShape(new Shape(doc) { Type = MsoShapeType.msoPicture, FileName = FileName });
            list.Add(s);
            return s;
        }
    }

    /// <summary>内嵌图形</summary>
    public class InlineShape {
        internal readonly Shape shape;
        internal InlineShape(Shape shape) { this.shape = shape; }

        /// <summary>类型：图片为 wdInlineShapePicture，别的替身不区分（0）</summary>
        public WdInlineShapeType Type { get { return shape.Type == MsoShapeType.msoPicture ? WdInlineShapeType.wdInlineShapePicture : 0; } }

        /// <summary>转为浮动图形：移出内嵌图形，加入文档的图形</summary>
        public Shape ConvertToShape() {
            List<InlineShape> l = shape.doc.InlineShapes.list;
            shape.inlineIndex = l.IndexOf(this);
            l.Remove(this);
            shape.doc.Shapes.list.Add(shape);
            return shape;
        }
    }

    /// <summary>浮动图形集合</summary>
    public class Shapes {
        internal List<Shape> list = new List<Shape>();
        public int Count { get { return list.Count; } }
        /// <summary>按序号（从 1 起）取图形</summary>
        public Shape Range(ref object Index) { return list[PlainXml.Int(Index, 1) - 1]; }
    }

    /// <summary>图形：类型、艺术字、文本框</summary>
    public class Shape {
        internal readonly Document doc;
        internal int inlineIndex = -1;
        internal Shape(Document doc) { this.doc = doc; }

        public MsoShapeType Type { get; internal set; }
        public TextEffectFormat TextEffect { get; private set; } = new TextEffectFormat();
        public TextFrame TextFrame { get; private set; } = new TextFrame();
        internal string FileName { get; set; }

        /// <summary>转为内嵌图形：回到它原来在内嵌图形中的位置（原本浮动的放到最后）</summary>
        public InlineShape ConvertToInlineShape() {
            List<InlineShape> l = doc.InlineShapes.list;
            doc.Shapes.list.Remove(this);
            InlineShape s = new InlineShape(this);
            l.Insert(inlineIndex < 0 ? l.Count : Math.Min(inlineIndex, l.Count), s);
            return s;
        }
    }

    /// <summary>艺术字</summary>
    public class TextEffectFormat {
        public string Text { get; set; } = "";
    }

    /// <summary>文本框</summary>
    public class TextFrame {
        public Range TextRange { get; private set; } = new Range("");
    }
}
