// Stand-in for Microsoft PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint): the
// members the PowerPoint grader calls. A presentation is a plain XML file (see PlainXml) read whole
// by Open:
//   <presentation>
//     <slide SlideShowTransition.EntryEffect="ppEffectDissolve" Background.Fill.ForeColor.RGB="255">
//       <shape Type="msoTextBox" TextFrame.TextRange.Text="..." TextFrame.Orientation="..."
//              TextFrame.TextRange.Font.Color.RGB="255" Line.ForeColor.RGB="255"
//              AnimationSettings.EntryEffect="ppEffectFlyFromLeft" TextEffect.Text="..."
//              ActionSettings.ppMouseClick.Action="ppActionHyperlink"
//              ActionSettings.ppMouseClick.Hyperlink.Address="http://..." />
//     </slide>
//   </presentation>
// Not Office.
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint {
    /// <summary>幻灯片放映与动画的效果</summary>
    public enum PpEntryEffect {
        ppEffectCut = 257, ppEffectCutThroughBlack = 258, ppEffectBlindsHorizontal = 769, ppEffectBlindsVertical = 770,
        ppEffectCheckerboardAcross = 1025, ppEffectCheckerboardDown = 1026, ppEffectCoverLeft = 1281, ppEffectCoverUp = 1282,
        ppEffectCoverRight = 1283, ppEffectCoverDown = 1284, ppEffectDissolve = 1537, ppEffectUncoverLeft = 2049, ppEffectWipeUp = 2818,
        ppEffectBoxOut = 3073, ppEffectBoxIn = 3074,
        ppEffectFlyFromLeft = 3329, ppEffectFlyFromTop = 3330, ppEffectFlyFromRight = 3331, ppEffectFlyFromBottom = 3332
    }

    /// <summary>动作设置的动作</summary>
    public enum PpActionType { ppActionHyperlink = 7 }

    /// <summary>动作的触发方式</summary>
    public enum PpMouseActivation { ppMouseClick = 1 }

    /// <summary>PowerPoint 应用程序</summary>
    public interface Application {
        string Version { get; }
        Presentations Presentations { get; }
        void Quit();
    }

    /// <summary>PowerPoint 应用程序的替身：版本报作 11.0（PowerPoint 2003）</summary>
    public class ApplicationClass : Application {
        /// <summary>版本号</summary>
        public string Version { get { return "11.0"; } }
        /// <summary>演示文稿集合</summary>
        public Presentations Presentations { get; } = new Presentations();
        /// <summary>退出：替身不占用文件，不必做什么</summary>
        public void Quit() { }
    }

    /// <summary>演示文稿集合</summary>
    public class Presentations {
        /// <summary>打开演示文稿：整个读入文件，其余参数不起作用</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow) {
            Presentation pre = new Presentation();
            foreach (XmlElement es in PlainXml.Read(FileName).GetElementsByTagName("slide")) {
                Slide slide = new Slide();
                PlainXml.Load(slide, es);
                foreach (XmlElement e in es.GetElementsByTagName("shape")) {
                    Shape shape = new Shape();
                    PlainXml.Load(shape, e);
                    slide.Shapes.list.Add(shape);
                }
                pre.Slides.list.Add(slide);
            }
            return pre;
        }

        /// <summary>按旧版（9.0）的方式打开，同 Open</summary>
        public Presentation OpenOld(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow) {
            return Open(FileName, ReadOnly, Untitled, WithWindow);
        }
    }

    /// <summary>演示文稿</summary>
    public class Presentation {
        /// <summary>幻灯片集合</summary>
        public Slides Slides { get; } = new Slides();
        /// <summary>关闭：文件打开时已整个读入，不必做什么</summary>
        public void Close() { }
    }

    /// <summary>幻灯片集合，序号从 1 起</summary>
    public class Slides {
        internal List<Slide> list = new List<Slide>();
        public int Count { get { return list.Count; } }
        public Slide this[int Index] { get { return list[Index - 1]; } }
    }

    /// <summary>幻灯片：图形、切换效果、背景</summary>
    public class Slide {
        public Shapes Shapes { get; } = new Shapes();
        public SlideShowTransition SlideShowTransition { get; } = new SlideShowTransition();
        public ShapeRange Background { get; } = new ShapeRange();
    }

    /// <summary>一张幻灯片上的图形</summary>
    public class Shapes : IEnumerable {
        internal List<Shape> list = new List<Shape>();
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>图形：类型、文字、艺术字、动画、边框、动作</summary>
    public class Shape {
        public MsoShapeType Type { get; set; }
        public TextFrame TextFrame { get; } = new TextFrame();
        public TextEffectFormat TextEffect { get; } = new TextEffectFormat();
        public AnimationSettings AnimationSettings { get; } = new AnimationSettings();
        public LineFormat Line { get; } = new LineFormat();
        public ActionSettings ActionSettings { get; } = new ActionSettings();
    }

    /// <summary>文本框</summary>
    public class TextFrame {
        public MsoTextOrientation Orientation { get; set; }
        public TextRange TextRange { get; } = new TextRange();
    }

    /// <summary>文字与其字体</summary>
    public class TextRange {
        public string Text { get; set; } = "";
        public Font Font { get; } = new Font();
    }

    /// <summary>字体（评分只读颜色）</summary>
    public class Font {
        public ColorFormat Color { get; } = new ColorFormat();
    }

    /// <summary>颜色，RGB 为 0xBBGGRR</summary>
    public class ColorFormat {
        public int RGB { get; set; }
    }

    /// <summary>边框线</summary>
    public class LineFormat {
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    /// <summary>填充</summary>
    public class FillFormat {
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    /// <summary>背景（图形范围，只用其填充）</summary>
    public class ShapeRange {
        public FillFormat Fill { get; } = new FillFormat();
    }

    /// <summary>艺术字</summary>
    public class TextEffectFormat {
        public string Text { get; set; } = "";
    }

    /// <summary>自定义动画</summary>
    public class AnimationSettings {
        public PpEntryEffect EntryEffect { get; set; }
    }

    /// <summary>幻灯片切换</summary>
    public class SlideShowTransition {
        public PpEntryEffect EntryEffect { get; set; }
    }

    /// <summary>动作设置，按触发方式取</summary>
    public class ActionSettings {
        internal ActionSetting ppMouseClick { get; } = new ActionSetting();
        public ActionSetting this[PpMouseActivation Index] { get { return ppMouseClick; } }
    }

    /// <summary>一种触发方式的动作</summary>
    public class ActionSetting {
        public PpActionType Action { get; set; }
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    /// <summary>超级链接</summary>
    public class Hyperlink {
        public string Address { get; set; } = "";
    }
}
