/*
 * Builds the description and the parameter string for file and folder operation panels, where the
 * meaning of each input depends on the label placed before it. A Label call stores the label in
 * SuperiorPanelControl and, when its text is one of the DIR or FILE prompts, adds an opening
 * phrase. The next TextBox or ComboBox call reads that label's text to choose its phrase and the
 * value it adds to par. The file-type drop-down stores an extension in fileO that the later
 * new-file name box appends, so controls must be passed in panel order.
 */
using System;
using System.Windows.Forms;

namespace Lorririx.NetExam.BLL.QuestionStore
{
    /// <summary>
    /// Window文件夹操作步骤取得
    /// </summary>
    public class OprateStepControlWindows : IOprateStepControl
    {
        /// <summary>
        /// Starts empty, unlike the null start in OprateStepControl; entries are separated by a
        /// dash.
        /// </summary>
        private string ppar = "";
        private string describe = "";
        /// <summary>
        /// The most recent Label seen; it stays set between calls and gives context to the inputs
        /// that follow it.
        /// </summary>
        Control SuperiorPanelControl = null;
        /// <summary>
        /// The extension chosen in the file-type list, such as ".doc"; it stays empty until that
        /// list has been handled.
        /// </summary>
        string fileO = "";
        /// <summary>
        /// Prompt texts compared with label text; a label must equal one of them exactly for its
        /// branch to fire.
        /// </summary>
        string DIR1 = "在题目文件夹下创建一个新文件夹：";
        string DIR2 = "要修改的原文件夹名是：";
        string DIR3 = "要删除的文件夹名是：";
        string DIR4 = "要移动的文件夹是：";
        string DIR5 = "要修改属性的文件夹是：";
        string DIR6 = "要复制的文件夹是：";
        string DIR7 = "要新建的文件类型是：";
        string FILE1 = "要修改的原文件名是：";
        string FILE2 = "要删除的文件名是：";
        string FILE3 = "请输入要移动的文件名：";
        string FILE4 = "要设置属性的文件是：";
        string FILE5 = "要复制的文件是：";

        public OprateStepControlWindows()
        {

        }



        /// <summary>
        /// 得到一个描述
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ExceClass(object type)
        {
            TextBox tbClass = null;
            Label Clabel = null;
            ComboBox ComboBoxClass = null;
            // A label that matches no constant adds nothing but still becomes the context label,
            // and the second-prompt labels that the TextBox branch compares by literal text rely
            // on this.
            if (type.GetType().Name == "Label")
            {
                Clabel = type as Label;
                if (Clabel.Text == DIR1)
                {
                    Describe += "请在本题位置";
                }
                else if (Clabel.Text == DIR2)
                {
                    Describe += "请将本题位置的文件夹";
                }
                else if (Clabel.Text == DIR3)
                {
                    Describe += "请删除本题位置的文件夹";
                }
                else if (Clabel.Text == DIR4)
                {
                    Describe += "请将本题位置的文件夹";
                }
                else if (Clabel.Text == DIR5)
                {
                    Describe += "请将本题位置的文件夹";
                }
                else if (Clabel.Text == DIR6)
                {
                    Describe += "请将本题位置的文件夹";
                }
                else if (Clabel.Text == DIR7)
                {
                    Describe += "请在本题位置";
                }
                else if (Clabel.Text == FILE1)
                {
                    Describe += "请将本题位置的文件";
                }
                else if (Clabel.Text == FILE2)
                {
                    Describe += "请将本题位置的文件";
                }
                else if (Clabel.Text == FILE3)
                {
                    Describe += "请将本题位置的文件";
                }
                else if (Clabel.Text == FILE4)
                {
                    Describe += "请将本题位置的文件";
                }
                else if (Clabel.Text == FILE5)
                {
                    Describe += "请将本题位置的文件";
                }
                // Set after the phrase is added, so every label, whether matched or not, replaces
                // the previous context.
                SuperiorPanelControl = Clabel;
            }
            else if (type.GetType().Name == "TextBox")
            {
                tbClass = type as TextBox;
                // A Label must come before any TextBox; with no earlier label SuperiorPanelControl
                // is null and reading its Text throws.
                if (SuperiorPanelControl.Text == DIR1)
                {
                    // A blank folder here means the question's own location, so par gets an empty
                    // field ("–") and the phrase leaves the folder part out.
                    if (tbClass.Text.Trim() != "")
                    {
                        Describe += "的“" + tbClass.Text + "”文件夹下创建一个新的文件夹，名称为";
                        // Folder values pass through getDirName so that they end with a backslash
                        // in par.
                        par += this.getDirName(tbClass.Text) + "–";
                    }
                    else
                    {
                        Describe += "创建一个新的文件夹，名称为";
                        par += "–";
                    }
                }
                else if (SuperiorPanelControl.Text == "请输入要创建的文件夹名称：")
                {
                    Describe += "“" + tbClass.Text.Trim() + "”。";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR2)
                {
                    Describe += "“" + tbClass.Text + "”,改名为";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入改变后的文件夹名称：")
                {
                    Describe += "“" + tbClass.Text + "”。";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR3)
                {
                    Describe += "“" + tbClass.Text + "”。";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR4)
                {
                    Describe += "“" + tbClass.Text + "” 移动到文件夹";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入文件夹的新位置，,该位置是：")
                {
                    Describe += "“" + tbClass.Text + "”中。";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == DIR5)
                {
                    Describe += "“" + tbClass.Text + "”的属性设置为：";
                    par += this.getDirName(tbClass.Text) + "–";
                }

                else if (SuperiorPanelControl.Text == DIR6)
                {
                    Describe += "“" + tbClass.Text + "”复制到文件夹";
                    par += this.getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入复制到的位置，,该位置是：")
                {
                    Describe += "“" + tbClass.Text + "”中。";
                    par += this.getDirName(tbClass.Text) + "–";
                }

                else if (SuperiorPanelControl.Text == DIR7)
                {
                    // The same blank-folder rule applies to the folder in which a new file is
                    // made.
                    if (tbClass.Text.Trim() != string.Empty)
                    {
                        Describe += "的文件夹“" + tbClass.Text + "”中新建一个";
                        par += this.getDirName(tbClass.Text) + "–";
                    }
                    else
                    {
                        Describe += "新建一个";
                        par += "–";
                    }
                }
                else if (SuperiorPanelControl.Text == "请输入新建文件的名称：")
                {
                    // Keeps only the text before the first '.' and adds fileO, so "notes.txt" with
                    // the second type chosen gives "notes.doc"; if no type was chosen earlier, no
                    // extension is added.
                    Describe = Describe + "“" + tbClass.Text.Split('.')[0] + fileO + "”。";
                    par = par + tbClass.Text.Split('.')[0] + fileO + "–";
                }

                else if (SuperiorPanelControl.Text == FILE1)
                {
                    // File names go into par as typed and do not pass through getDirName, unlike
                    // folder names.
                    Describe += "“" + tbClass.Text + "”改名为";
                    par += tbClass.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入文件修改后的名称 如（efg.txt）：")
                {
                    Describe += "“" + tbClass.Text + "”。";
                    par += tbClass.Text + "–";
                }

                else if (SuperiorPanelControl.Text == FILE2)
                {
                    Describe += "“" + tbClass.Text + "”删除。";
                    par += tbClass.Text + "–";
                }
                else if (SuperiorPanelControl.Text == FILE3)
                {
                    Describe += "“" + tbClass.Text + "”移动到文件夹";
                    par += tbClass.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入移动后文件存放的位置（例如:sun\\soft\\）：")
                {
                    // The destination is passed through getDirName both in the description and in
                    // par.
                    Describe += "“" + getDirName(tbClass.Text) + "”下面。";
                    par += getDirName(tbClass.Text) + "–";
                }
                else if (SuperiorPanelControl.Text == FILE4)
                {
                    Describe += "“" + tbClass.Text + "”属性设置为： ";
                    par += tbClass.Text + "–";
                }
                else if (SuperiorPanelControl.Text == FILE5)
                {
                    Describe += "“" + tbClass.Text + "”复制到文件夹";
                    par += tbClass.Text + "–";
                }
                else if (SuperiorPanelControl.Text == "请输入复制到的位置（例如:sun\\soft\\）：")
                {
                    // Here only par gets the path from getDirName; the description shows the text
                    // as typed.
                    Describe += "“" + tbClass.Text + "”下面。";
                    par += getDirName(tbClass.Text) + "–";
                }


            }
            else if (type.GetType().Name == "ComboBox")
            {
                ComboBoxClass = type as ComboBox;
                // The attribute list stores its zero-based selected index in par, not its text.
                if (SuperiorPanelControl.Text == "请选择设置的属性")
                {
                    Describe += "“" + ComboBoxClass.Text + "”";
                    par = par + ComboBoxClass.SelectedIndex.ToString().Trim() + "–";
                }
                else if (SuperiorPanelControl.Text == "请选择文件的类型:")
                {

                    Describe = Describe + "“" + ComboBoxClass.Text + "”名称为：";
                    // The list names nine types, and a SelectedIndex from 0 to 8 maps, in the same
                    // order, to .txt, .doc, .xls, .ppt, .jpg, .bmp, .gif, .htm and .wps.
                    string str = "文本文件/Doc Word文档/Xls 电子表格/Ppt 幻灯片/Jpg 图像文件/Bmp 图像文件/Gif 图像文件/Htm 网页文件/Wps WPS文档";
                    string[] str1 = str.Split('/');
                    // When the index is from 0 to 8 the loop breaks on its first pass; for any
                    // other index, such as -1 when nothing is selected, no branch matches and
                    // fileO keeps its earlier value.
                    for (int i = 0; i < str1.Length; i++)
                    {
                        if (ComboBoxClass.SelectedIndex == 0)
                        {
                            fileO = ".txt";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 1)
                        {
                            fileO = ".doc";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 2)
                        {
                            fileO = ".xls";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 3)
                        {
                            fileO = ".ppt";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 4)
                        {
                            fileO = ".jpg";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 5)
                        {
                            fileO = ".bmp";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 6)
                        {
                            fileO = ".gif";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 7)
                        {
                            fileO = ".htm";
                            break;

                        }
                        else if (ComboBoxClass.SelectedIndex == 8)
                        {
                            fileO = ".wps";
                            break;

                        }
                    }
                }
            }
            // Returns the whole description built so far, in the same way as OprateStepControl.
            return Describe;
        }
        /// <summary>
        /// Adds a backslash when the last segment after splitting on '\' is longer than one
        /// character: "sun\soft" becomes "sun\soft\", while "sun\soft\" (whose last segment is
        /// empty) and a one-letter name such as "a" stay as they are.
        /// </summary>
        private string getDirName(string ss)
        {

            string[] bb = ss.Split('\\');
            if (bb[ss.Split('\\').Length - 1].Length > 1)
            {
                return ss + @"\";
            }
            else return ss;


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
