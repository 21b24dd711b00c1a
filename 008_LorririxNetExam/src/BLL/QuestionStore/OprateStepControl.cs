/*
 * Builds a step description and a parameter string from a sequence of WinForms controls, handling
 * one control per ExceClass call. Each call chooses a branch by the control's runtime type name
 * and appends readable text to Describe. Text and drop-down inputs also append a value plus a dash
 * separator to par. Both strings stay on the instance across calls, so one instance should handle
 * the controls of one panel, in order.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.BLL.QuestionStore
{
    /// <summary>
    /// An IOprateStepControl that takes each step's text and values straight from the controls' own
    /// text and selection.
    /// </summary>
    public class OprateStepControl : IOprateStepControl
    {
       /// <summary>
       /// Nothing in this class clears describe or ppar, so an instance that is reused keeps
       /// appending to them.
       /// </summary>
       private string describe = "";
       /// <summary>
       /// Starts as null; string concatenation treats null as empty, so the first append to par
       /// yields only the new text.
       /// </summary>
       public string ppar = null;
       public string RadioText = "";

        
        /// <summary>
        /// 得到一个描述
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ExceClass(object type)
        {
            // Compares the exact runtime type name, so a subclass of one of these controls matches
            // no branch and adds nothing.
            if (type.GetType().Name == "Label")
            {
                if((type as Control).Enabled)
                    Describe += (type as Label).Text.Trim();
            }
            else if (type.GetType().Name == "TextBox")
            {
                if ((type as Control).Enabled)
                {
                    // An enabled text box left blank stops the whole description with an
                    // exception, while disabled boxes are skipped.
                    if ((type as TextBox).Text.Trim() == "")
                        throw new Exception("当前参数不允许为空！");
                    // A box named PPT or ACC keeps only the text before the first '.' and then
                    // adds its own extension, so "test.doc" in the PPT box becomes "test.ppt".
                    if ((type as TextBox).Name == "PPT")
                    {
                        Describe = Describe + "“" + (type as TextBox).Text.Trim().Split('.')[0] + ".ppt”  ";
                        par = par + (type as TextBox).Text.Trim().Split('.')[0] + ".ppt–";
                    }
                    else if ((type as TextBox).Name == "ACC")
                    {
                        Describe = Describe + "“" + (type as TextBox).Text.Trim().Split('.')[0] + ".mdb”  ";
                        par = par + (type as TextBox).Text.Trim().Split('.')[0] + ".mdb–";
                    }
                    else
                    {
                        // Any other text box is quoted as typed (trimmed) and stored unchanged in
                        // par.
                        Describe = Describe + "“" + (type as TextBox).Text.Trim() + "”";
                        string s = (type as TextBox).Text.Trim();
                        par = par + s + "–";
                    }
                }
            }
            
            else if (type.GetType().Name == "ComboBox")
            {
               if ((type as Control).Enabled)
               {
                   // Assumes the list has at least one item. For the attribute list, the index is
                   // appended followed by a "–" separator.
                   if ((type as ComboBox).Items[0].ToString().Trim() == "添加只读，隐藏，存档三种属性")
                   {
                       Describe = Describe + "“" + ((type as ComboBox).SelectedItem as string).Trim() + "”  ";
                       par = par + (type as ComboBox).SelectedIndex + "–";
                   }
                   else if ((type as ComboBox).Items.Count == 2)
                   {
                       bool bAutoTransform = false;
                       // A two-item list in which either item starts with 取 is stored as a flag
                       // rather than as its text.
                       if ((type as ComboBox).Items[0].ToString().Substring(0, 1) == "取")
                           bAutoTransform = true;
                       if ((type as ComboBox).Items[1].ToString().Substring(0, 1) == "取")
                           bAutoTransform = true;
                       if (bAutoTransform)
                       {
                           // A selected text that starts with 取 stores 0 and the other choice
                           // stores 1; the description shows the selected item in both cases.
                           if ((type as ComboBox).Text.Substring(0, 1) != "取")
                           {
                               Describe = Describe + "“" + ((type as ComboBox).SelectedItem as string).Trim() + "”  ";
                               par += "1–";
                           }
                           else
                           {
                               Describe = Describe + "“" + ((type as ComboBox).SelectedItem as string).Trim() + "”  ";
                               par += "0–";
                           }
                       }
                       else
                       {
                           Describe = Describe + "“" + ((type as ComboBox).SelectedItem as string).Trim() + "”  ";
                           par = par + (type as ComboBox).Text.Trim() + "–";
                       }

                   }
                   else
                   {
                       // Any other list stores its selected text itself in par.
                       Describe = Describe + "“" + ((type as ComboBox).SelectedItem as string).Trim() + "”  ";
                       par = par + (type as ComboBox).Text.Trim() + "–";
                   }
               }
            }
            else if (type.GetType().Name == "RadioButton")
            {
                // Radio buttons and check boxes add their text only when checked, and they add
                // nothing to par.
                if ((type as RadioButton).Checked)
                {
                    Describe += (type as RadioButton).Text;
                }
            }
            else if (type.GetType().Name == "CheckBox")
            {
                if ((type as CheckBox).Checked)
                {
                    Describe += (type as CheckBox).Text;
                }
            }
            else if (type.GetType().Name == "ListViewItem")
            {
                // A list view item adds the text of every sub-item, the first column included,
                // each followed by a comma; nothing goes to par.
                ListViewItem lvi = type as ListViewItem;
                for (int i = 0; i < lvi.SubItems.Count; i++)
                {
                    Describe = Describe + lvi.SubItems[i].Text + ",";
                }

            }

            // Returns the whole text built so far, not only the part added for this control.
            return Describe;
        }
        /// <summary>
        /// 移动的参数，存储到数据库中
        /// </summary>
        public string par
        {
            get
            {
                return ppar;
            }
            set
            {
                ppar = value;
            }
        }
        /// <summary>
        /// 给试题添加的操作步骤
        /// </summary>
        public string Describe
        {
            get
            {
                return describe;
            }
            set
            {
                describe = value;
            }
        }

    }


}
