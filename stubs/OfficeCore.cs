// Stand-in for the shared Office type library (Microsoft.Office.Core): the few enums the Word and
// PowerPoint graders name, and the plain-file helper the Word and PowerPoint stand-ins save and
// read their documents with. Not Office.
using System;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Microsoft.Office.Core {
    /// <summary>三态值（Office 的真假）</summary>
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    /// <summary>图形类型</summary>
    public enum MsoShapeType { msoPicture = 13, msoTextEffect = 15, msoTextBox = 17 }

    /// <summary>文本框的文字方向</summary>
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1, msoTextOrientationUpward = 2 }

    /// <summary>
    /// 替身文档的文件格式：一个小 XML，对象的属性写成元素的特性，子对象的属性写成“属性名.子属性名”。
    /// 有 set 访问器的属性才存（读取器也用它放回）；没有 set 的属性与字段不存。
    /// </summary>
    internal static class PlainXml {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>把对象 o 的属性写到元素 e 上</summary>
        internal static void Save(object o, XmlElement e, string prefix = "") {
            foreach (PropertyInfo p in o.GetType().GetProperties(All)) {
                object v = p.GetIndexParameters().Length == 0 && p.GetSetMethod(true) != null ? p.GetValue(o, null) : null;
                if (v == null) continue;
                Type t = p.PropertyType;
                if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                    e.SetAttribute(prefix + p.Name, Convert.ToString(v, CultureInfo.InvariantCulture));
                else
                    Save(v, e, prefix + p.Name + ".");
            }
        }

        /// <summary>把元素 e 的特性放回对象 o 的属性</summary>
        internal static void Load(object o, XmlElement e) {
            foreach (XmlAttribute a in e.Attributes) {
                object t = o;
                string[] names = a.Name.Split('.');
                for (int i = 0; i < names.Length - 1; i++)
                    t = t.GetType().GetProperty(names[i], All).GetValue(t, null);
                PropertyInfo p = t.GetType().GetProperty(names[names.Length - 1], All);
                Type pt = p.PropertyType;
                p.SetValue(t, pt.IsEnum ? Enum.Parse(pt, a.Value) : Convert.ChangeType(a.Value, pt, CultureInfo.InvariantCulture), null);
            }
        }

        /// <summary>新建一个子元素</summary>
        internal static XmlElement Add(XmlNode parent, string name) {
            XmlDocument x = parent as XmlDocument ?? parent.OwnerDocument;
            return (XmlElement)parent.AppendChild(x.CreateElement(name));
        }

        /// <summary>写文件：换行与分页符等控制字符写成字符引用，读回来不变</summary>
        internal static void Write(XmlDocument x, string file) {
            using (XmlWriter w = XmlWriter.Create(file, new XmlWriterSettings { CheckCharacters = false, NewLineHandling = NewLineHandling.Entitize }))
                x.Save(w);
        }

        /// <summary>读文件，返回根元素</summary>
        internal static XmlElement Read(string file) {
            XmlDocument x = new XmlDocument();
            x.PreserveWhitespace = true;
            using (XmlReader r = XmlReader.Create(file, new XmlReaderSettings { CheckCharacters = false }))
                x.Load(r);
            return x.DocumentElement;
        }

        /// <summary>可省参数（Missing）取默认值，否则转成整数</summary>
        internal static int Int(object o, int def) {
            return o == null || o is Missing ? def : Convert.ToInt32(o);
        }
    }
}
