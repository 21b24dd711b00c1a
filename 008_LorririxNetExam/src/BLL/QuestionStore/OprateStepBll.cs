/*
 * Loads an XML definition of operation steps and turns it into WinForms content. GetPanel finds a
 * Ken element by ID and then one of its Panel elements, and creates a control for each child
 * element from its class name, with a position, a size, optional text and optional drop-down
 * items. Gettype lists a Ken's Panel elements as an ID/text DataTable, from which a caller can
 * choose the panel to build. After the panel is filled in, GetOprateStepDescribe passes its
 * controls, in collection order, to an IOprateStepControl that builds up the step description. The
 * document loaded in the constructor is the shared state read by GetPanel and by the one-argument
 * Gettype.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL.QuestionStore
{
    /// <summary>
    /// 操作步骤API
    /// </summary>
    public class OprateStepBll
    {
       /// <summary>
       /// Type names are built as prefixStr + the Class attribute + postfix, which gives an
       /// assembly-qualified name in the System.Windows.Forms assembly that Type.GetType can
       /// resolve.
       /// </summary>
       const string prefixStr = "System.Windows.Forms.";
       const string postfix = ", System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
       /// <summary>
       /// Loaded once in the constructor and read by GetPanel and Gettype(string); nothing in this
       /// class reloads it.
       /// </summary>
       XmlDocument xdoc;
       /// <summary>
       /// 实例化操作步骤实体,传入XML地址
       /// </summary>
       /// <param name="xmlPath"></param>
       public OprateStepBll(string xmlPath)
       {
           xdoc = new XmlDocument();
           // With the resolver set to null, external resources that the file refers to, such as
           // DTDs or external entities, are not fetched during Load.
           xdoc.XmlResolver = null;
           xdoc.Load(xmlPath);
       }
       /// <summary>
       /// 取得一个操作知识点
       /// </summary>
       /// <returns></returns>
       public List<MyListItem> getOprateKownPoint()
       {
           // A fixed list that pairs each display text with a value code from "2" to "5"; it is
           // not read from the XML.
           List<MyListItem> itemArr = new List<MyListItem>();
           itemArr.Add(new MyListItem("Word操作","2"));
           itemArr.Add(new MyListItem("Excel操作", "3"));
           itemArr.Add(new MyListItem("PPT操作", "4"));
           itemArr.Add(new MyListItem("Access操作", "5"));
           return itemArr;
       }
       /// <summary>
       /// 得到一个有子控件的Panel
       /// </summary>
       /// <returns></returns>
       public Panel GetPanel(string knowPoint,string MC,Control con)
       {
           string TypeName;
           // Searches the Ken elements under the document's child node at index 2, and that count
           // includes any declaration or comment nodes placed before the root element.
           XmlNodeList nodel = xdoc.ChildNodes[2].SelectNodes("Ken");
           XmlNode nd = null;
           XmlNode nk = null;
           // There is no break, so if several Ken elements share the ID the last one wins;
           // knowPoint must match one of them, because nk is used below without a null check.
           for (int i = 0; i < nodel.Count; i++)
           {
               if (nodel[i].Attributes["ID"].Value == knowPoint.Trim())
                   nk = nodel[i];
           }
           XmlNodeList ndl = nk.SelectNodes("Panel");
           TypeName = ndl[0].Attributes["Class"].Value.Trim();
           // The same last-match rule applies to Panel IDs; if none equals the trimmed MC, nd
           // stays null and the method returns null.
           for (int i = 0; i < ndl.Count; i++)
           {
               if (ndl[i].Attributes["ID"].Value.Trim() == MC.Trim())
                   nd = ndl[i];
           }
           if (nd != null)
           {
               Control[] cArr = new Control[nd.ChildNodes.Count];
               object oPanel = Activator.CreateInstance(Type.GetType("System.Windows.Forms.Panel, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"));
               for (int i = 0; i < nd.ChildNodes.Count; i++)
               {
                   // Each child element needs a Class attribute that names a type in
                   // System.Windows.Forms, plus integer left, top, width and height attributes.
                   cArr[i] = Activator.CreateInstance(Type.GetType(prefixStr + nd.ChildNodes[i].Attributes["Class"].Value.Trim() + postfix)) as Control;
                   (cArr[i] as Control).Location = new Point(int.Parse(nd.ChildNodes[i].Attributes["left"].Value.Trim()), int.Parse(nd.ChildNodes[i].Attributes["top"].Value.Trim()));
                   (cArr[i] as Control).Size = new Size(int.Parse(nd.ChildNodes[i].Attributes["width"].Value.Trim()), int.Parse(nd.ChildNodes[i].Attributes["height"].Value.Trim()));
                   // Class and the four layout attributes make five, so the optional text and item
                   // attributes are only checked when an element has at least six attributes.
                   if (nd.ChildNodes[i].Attributes.Count >= 6)
                   {
                       if (nd.ChildNodes[i].Attributes["text"] != null)
                           (cArr[i] as Control).Text = nd.ChildNodes[i].Attributes["text"].Value.Trim();
                       if (nd.ChildNodes[i].Attributes["item"] != null)
                       {
                           // item holds the drop-down entries separated by '/', so "A/B/C" gives
                           // three entries; the control must then be a ComboBox, which is made
                           // non-editable with its first entry selected.
                           string s = nd.ChildNodes[i].Attributes["item"].Value.Trim();
                           string[] ss = s.Split('/');
                           (cArr[i] as ComboBox).Items.AddRange(ss);
                           (cArr[i] as ComboBox).DropDownStyle = ComboBoxStyle.DropDownList;
                           (cArr[i] as ComboBox).SelectedIndex = 0;
                       }
                   }
               }
               Panel zPanel = oPanel as Panel;
               // Controls are added in XML child order, and GetOprateStepDescribe later walks them
               // in that same order.
               zPanel.Controls.AddRange(cArr as Control[]);
               zPanel.Location = new Point(10, 15);
               // Fills the container con less fixed margins, so a 400×300 container gives a
               // 385×275 panel placed at (10,15).
               zPanel.Size = new Size(con.Width-15, con.Height-25);
               zPanel.BringToFront();
               return zPanel;
           }
           else
               return null;
       }
       /// <summary>
       /// 得到一个表
       /// </summary>
       /// <param name="knowPoint">知识点</param>
       /// <param name="kenID">知识点类型 ex.ID</param>
       /// <param name="xdoc">XmlDocument对象</param>
       /// <param name="path">取得对象的路径</param>
       /// <param name="Child">取得对象的子元素</param>
       /// <param name="dc">建立表的主列</param>
       /// <param name="ColNameCollection">将要添加到表中的元素</param>
       /// <returns></returns>
       public DataTable Gettype(string knowPoint,string kenID,XmlDocument xdoc, string path,  string Child, DataColumn[] dc, params string[] ColNameCollection)
       {
           // This overload takes its own XmlDocument, and inside this method the xdoc parameter
           // hides the field.
           XmlNodeList nodel = GetXmlNodeList(xdoc, path);
           XmlNode nd = null;
           for (int i = 0; i < nodel.Count; i++)
           {
               // The last node whose kenID attribute equals the trimmed knowPoint wins, and every
               // node at path must carry that attribute.
               if (nodel[i].Attributes[kenID].Value == knowPoint.Trim())
                   nd = nodel[i];
           }
           if (nd != null)
           {
               XmlNodeList ndl = nd.SelectNodes(Child);
               DataTable dt = new DataTable();
               DataColumn[] dtc = dc;
               dt.Columns.AddRange(dtc);
               // One row is added per Child element; each name in ColNameCollection must be a
               // column in dc and an attribute on every element.
               for (int i = 0; i < ndl.Count; i++)
               {
                   DataRow dr= dt.NewRow();
                   for (int j = 0; j < ColNameCollection.Length; j++)
                   {
                       dr[ColNameCollection[j]] = ndl[i].Attributes[ColNameCollection[j]].Value;
                   }
                   dt.Rows.Add(dr);
               }
               return dt;
           }
           else return null;
       }
       /// <summary>
       /// 得到操作知识点的类型
       /// </summary>
       /// <returns></returns>
       public DataTable Gettype(string ken)
       {
           DataColumn[] dcc = new DataColumn[2] { new DataColumn("ID"), new DataColumn("text") };
           // Lists the ID and text attributes of every Panel under the Ken whose ID equals ken,
           // and returns null when there is no such Ken.
           return Gettype(ken, "ID", xdoc, "/Root/Ken", "Panel", dcc, "ID", "text");
       }
       /// <summary>
       /// 得到一个XmlNode
       /// </summary>
       /// <param name="xdoc"></param>
       /// <param name="path">取对象的路径</param>
       /// <param name="StartIndex">开始的下标</param>
       /// <returns></returns>
       public XmlNode GetXmlNode(XmlDocument xdoc, string path, string StartIndex)
       {
           // StartIndex is parsed as a zero-based index into the nodes that path matches.
           return xdoc.SelectNodes(path)[int.Parse(StartIndex)];
       }
       /// <summary>
       /// 得到一个XmlNodeList
       /// </summary>
       /// <param name="xdoc"></param>
       /// <param name="path"></param>
       /// <returns></returns>
       public XmlNodeList GetXmlNodeList(XmlDocument xdoc, string path)
       {
           return xdoc.SelectNodes(path);
       }

       /// <summary>
       /// 取得操作步骤
       /// </summary>
       /// <param name="pl">Panel对象</param>
       /// <param name="mc">操作步骤的管理对象</param>
       /// <returns></returns>
       public string GetOprateStepDescribe(Control pl, IOprateStepControl mc)
       {
           // Copies the panel's controls into an array in collection order so they can be passed
           // on as the params array.
           Control[] cons = new Control[pl.Controls.Count];
           pl.Controls.CopyTo(cons, 0);
           return this.GetOprateStepDescribe(mc,cons);
       }
       /// <summary>
       /// 取得电子文档操作步骤
       /// </summary>
       /// <param name="mc">操作步骤的管理对象</param>
       /// <param name="cons">控件集合</param>
       /// <returns></returns>
       public string GetOprateStepDescribe( IOprateStepControl mc, params object[] cons)
       {
           string s = "";
           // s is replaced on each pass, but ExceClass returns the built-up Describe, so the last
           // call's result holds the whole text; with no controls the result is "".
           for (int i = 0; i < cons.Length; i++)
           {
               s= mc.ExceClass(cons[i]);
           }
           return s;
       }
    }
}
