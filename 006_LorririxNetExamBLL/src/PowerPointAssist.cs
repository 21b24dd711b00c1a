using System;
using System.Xml;
using System.IO;
using Lorririx.API.Common;
using MSPowerpoint = Microsoft.Office.Interop.PowerPoint;

namespace Lorririx.NetExam.BLL
{
    public class PowerPointAssist
    {
         /// <summary>
         /// Created once in the constructor; both ClosePPT and a failed PPTOpen call Quit on it.
         /// </summary>
         private MSPowerpoint.Application pptApp = null; //声明PowerPoint应用
         /// <summary>
         /// Set by PPTOpen; JudgePPT reads every shape, slide and transition from it and assumes it
         /// is already open.
         /// </summary>
         private MSPowerpoint.Presentation pre = null;  //声明文件对象
         /// <summary>
         /// Accumulates one "|"-terminated feedback entry per graded step; OperationPPT writes it
         /// into the question's Answer attribute.
         /// </summary>
         private string strResult = "";   //返回结果
         /// <summary>
         /// Count of passed steps, the numerator of the score ratio in OperationPPT.
         /// </summary>
         private int i_right = 0;
         private string strPath = "";

         /// <summary>
         /// A failure to start PowerPoint is swallowed, leaving pptApp null; PPTOpen then throws
         /// inside its own try and returns false.
         /// </summary>
         public PowerPointAssist()
        {
            try
            {
                pptApp = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
            }
            catch
            {
            }
        }
        //打开一个演示文稿 
        public bool PPTOpen(string strFile)
        {
            try
            {
                // Version "9.0" is opened with OpenOld, any other with Open; the arguments open
                // the file read-only (msoTrue), not untitled, and without a window.
                if (pptApp.Version.Equals("9.0"))
                    pre = pptApp.Presentations.OpenOld(strFile, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                else pre = pptApp.Presentations.Open(strFile, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                return true;
            }
            catch (Exception )
            {
                // On any failure the presentation, if one was opened, is closed and PowerPoint is
                // told to quit, so a failed open does not leave the process running.
                if (pre != null) pre.Close();
                if (pptApp != null) pptApp.Quit();
                GC.Collect();
                return false;
            }

        }


        //关闭PowerPoint窗口
        public void ClosePPT()
        {
            // The presentation is closed before the application quits; both are null-checked so
            // this can run whether or not opening succeeded.
            if (pre != null) pre.Close();
            if (pptApp != null) pptApp.Quit();
            GC.Collect();
        }

        //判断PowerPoint的题目操作
        public void OperationPPT(XmlNode nodeQues, string[,] strParamValue, string[] strOprateCode, string strPath)
        {
            try
            {
                strResult = null;
                i_right = 0;
                for (int n = 0; n < strOprateCode.Length; n++)
                {
                    // Drops the first character and trims the rest, e.g. "#3 " becomes "3", which
                    // is the code JudgePPT switches on.
                    string opCode = strOprateCode[n].Substring(1, strOprateCode[n].Length - 1).Trim();

                    // Step 0 is the file check: row 0, column 0 of the parameters holds the file
                    // name, joined to strPath with a backslash.
                    if (n == 0)
                    {
                        string pptName = strParamValue[n, 0].ToString();
                        string strFile = strPath + "\\" + pptName;
                        if (!File.Exists(strFile))
                        {
                            strResult = strResult + "没有创建" + pptName + "|";
                            // A missing file stops the loop, so no later step is judged and, with
                            // i_right still 0, the Result becomes "0.00".
                            break;
                        }
                        else
                        {
                            // The file's existence counts as one passed step even before it is
                            // opened.
                            strResult = strResult + "操作正确|";
                            i_right = i_right + 1;
                            
                            if (PPTOpen(strFile))
                            {
                                continue;
                            }
                        }
                        
                    }
                    else
                    {
                        bool bl = false;
                        // Each later row supplies eight parameter columns; the first three are
                        // trimmed here, the rest are passed unchanged.
                        bl = JudgePPT(opCode, strParamValue[n, 0].Trim(), strParamValue[n, 1].Trim(), strParamValue[n, 2].Trim(), strParamValue[n, 3], strParamValue[n, 4],
                            strParamValue[n, 5], strParamValue[n, 6], strParamValue[n, 7]);
                        if (bl)
                        {
                            i_right = i_right + 1;
                        }
                    }
                
                }
                // Score = passed / total steps × the node's Score; the float casts avoid integer
                // division. E.g. 3 of 5 steps with Score 10 gives 3/5×10 = 6, written as "6.00".
                if (i_right > 0)
                {
                    //设置题目的得分
                    float fValue = (float)i_right / (float)strOprateCode.Length * Func.ConvertToInt32(nodeQues.Attributes["Score"].Value);
                    string fOut = fValue.ToString("f2");

                    // The Result and Answer attributes must already exist on the node; a missing
                    // one makes the indexer return null and the exception lands in the catch
                    // below.
                    nodeQues.Attributes["Result"].Value = fOut;
                    nodeQues.Attributes["Answer"].Value = strResult;
                }
                else
                {
                    nodeQues.Attributes["Result"].Value = "0.00";
                    nodeQues.Attributes["Answer"].Value = strResult;
                }
                // PowerPoint is shut down only after the attributes are written.
                ClosePPT();
            }
            catch (Exception )
            {
                // 判定出错时仍按已判出的正确步数记下得分与反馈
                WindowsAssist.WriteResult(nodeQues, i_right, strOprateCode.Length, strResult);
                // The catch also closes and quits, so an exception mid-judging still releases
                // PowerPoint.
                ClosePPT();
            }
        }

        //判断演示题
        public bool JudgePPT(string strOprateCode, string para1, string para2, string para3, string para4,string para5,string para6,string para7,string para8)
        {
            bool trueOrfalse = false;
            // With no slides every non-initial step fails with the same generic message.
            if (pre.Slides.Count == 0)
            {  //没有幻灯片则不判断其他操作
                strResult = strResult + "操作错误|";
                return trueOrfalse;
            }
            else
            {
                // Each recognised code ("1" to "10") appends exactly one feedback entry, either
                // success or its own failure message.
                if (strOprateCode.Equals("1"))
                {
                    // PowerPoint collections are 1-based, so Slides[1] is the first slide; every
                    // check except code 10 looks only at it.
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)   //查找第一个幻灯片
                    {
                        // WordArt shapes are skipped; para2 picks the orientation ("水平"
                        // horizontal, "垂直" upward) and para1 is the expected text, compared after
                        // trimming both sides.
                        if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoTextEffect)
                        {
                            if (para2.Equals("水平"))
                            {  //查找水平文本框
                                if (shape.TextFrame.Orientation == Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal)
                                {
                                    if (shape.TextFrame.TextRange.Text.Trim().Equals(para1.Trim()))
                                    {
                                        strResult = strResult + "操作正确|";
                                        trueOrfalse = true;
                                        break;
                                    }
                                }
                            }
                            else if (para2.Equals("垂直"))
                            {  //查找垂直文本框
                                if (shape.TextFrame.Orientation == Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationUpward)
                                {
                                    if (shape.TextFrame.TextRange.Text.Trim().Equals(para1.Trim()))
                                    {
                                        strResult = strResult + "操作正确|";
                                        trueOrfalse = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The failure message is added only when no shape matched, since a match
                    // breaks out of the loop after recording success.
                    if (!trueOrfalse) strResult = strResult + "错误:插入文字有误|";

                }
                else if (strOprateCode.Equals("2"))
                {  //查找艺术字
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect)
                        {
                            // The WordArt text is compared without trimming, so extra spaces in
                            // the shape make it fail.
                            if (shape.TextEffect.Text.ToString().Equals(para1.Trim()))
                            {
                                strResult = strResult + "操作正确|";
                                trueOrfalse = true;
                                break;
                            }
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:插入艺术字有误|";

                }
                else if (strOprateCode.Equals("3"))
                {  //查找剪贴画
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        // Any picture on the first slide passes; its content is not checked.
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                        {
                            strResult = strResult + "操作正确|";
                            trueOrfalse = true;
                            break;
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:没有插入剪贴画|";

                }
                else if (strOprateCode.Equals("4"))
                {
                    //查找动画
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        // ToString on the enum yields its member name, e.g. "ppEffectFlyFromLeft",
                        // which is what GetEffect's strings are matched against.
                        string de_Ints = shape.AnimationSettings.EntryEffect.ToString();
                        if (para1.Equals("飞入"))
                        {
                            // Fly-in is matched by substring, so "ppEffectFlyFrom" is found in any
                            // direction such as "ppEffectFlyFromLeft"; other effects need the
                            // exact name.
                            if (de_Ints.IndexOf(GetEffect(para1)) >= 0)
                            {
                                strResult = strResult + "操作正确|";
                                trueOrfalse = true;
                                break;
                            }
                        }
                        else
                        {
                            if (de_Ints.Equals(GetEffect(para1)))
                            {
                                strResult = strResult + "操作正确|";
                                trueOrfalse = true;
                                break;
                            }
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:豫设置动画不正确|";
                }
                else if (strOprateCode.Equals("5"))
                {  //查找边框
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                        {
                            // Office stores colours as one packed number; its decimal text is
                            // compared with SetColor's string for the same colour.
                            if (shape.Line.ForeColor.RGB.ToString().Equals(SetColor(para1)))
                            {
                                strResult = strResult + "操作正确|";
                                trueOrfalse = true;
                                break;
                            }
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:边框颜色设置有误|";

                }
                else if (strOprateCode.Equals("6"))
                {  //查找文本框
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                        {
                            // Reads the font colour of the text box's whole text range, so the
                            // expected colour must apply to the entire range.
                            if (shape.TextFrame.TextRange.Font.Color.RGB.ToString().Equals(SetFontColorRGB(para1)))
                            {
                                strResult = strResult + "操作正确|";
                                trueOrfalse = true;
                                break;
                            }
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:文本框字体颜色设置不对|";

                }
                else if (strOprateCode.Equals("7"))
                {//查找超级链接
                    foreach (MSPowerpoint.Shape shape in pre.Slides[1].Shapes)
                    {
                        string strAddress = "";
                        if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextBox)
                        {
                            // Only text boxes, WordArt and pictures are inspected, and only a
                            // click action of hyperlink type yields an address; every other shape
                            // keeps an empty address.
                            if (shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Action.ToString() == "ppActionHyperlink")
                            strAddress = shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString();
                        }
                        else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoTextEffect)
                        {
                            if (shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Action.ToString() == "ppActionHyperlink")
                            strAddress = shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString();
                        }
                        else if (shape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                        {
                            if (shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Action.ToString() == "ppActionHyperlink")
                            strAddress = shape.ActionSettings[MSPowerpoint.PpMouseActivation.ppMouseClick].Hyperlink.Address.ToString();
                        }

                        // Passes when the expected text appears anywhere in the address, not only
                        // as the full address.
                        if (strAddress.IndexOf(para1) >=0)
                        {
                            strResult = strResult + "操作正确|";
                            trueOrfalse = true;
                            break;
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:超级链接设置有误|";

                }
                else if (strOprateCode.Equals("8"))
                {     //查找切换方式
                    if (pre.Slides.Count > 0)
                    {
                        // The first slide's transition enum name must equal the name
                        // GetChangeEffect maps para1 to.
                        string ch_Ints = pre.Slides[1].SlideShowTransition.EntryEffect.ToString();
                        if (ch_Ints.Equals(GetChangeEffect(para1).Trim()))
                        {
                            strResult = strResult + "操作正确|";
                            trueOrfalse = true;
                        }
                    }
                    if (!trueOrfalse) strResult = strResult + "错误:设置切换方式不对|";

                }
                else if (strOprateCode.Equals("9"))
                {  //查找背景
                    if (pre.Slides.Count > 0)
                    {
                        // The background fill's foreground colour, as packed RGB text, is compared
                        // with SetColorRGB's value.
                        string back_Ints = pre.Slides[1].Background.Fill.ForeColor.RGB.ToString().Trim();
                        if (back_Ints.Equals(SetColorRGB(para1)))
                        {
                            strResult = strResult + "操作正确|";
                            trueOrfalse = true;
                        }
                    }
                    if (!trueOrfalse)
                    {
                        strResult = strResult + "错误:设置换灯片背景颜色有误|";
                    }
                }
                else if (strOprateCode.Equals("10"))
                {  
                    //查找新建幻灯片
                    if (pre.Slides.Count > 1)
                    {
                        // More than one slide means at least one was added beyond the first.
                        strResult = strResult + "操作正确|";
                        trueOrfalse = true;
                    }
                    else strResult = strResult + "没有插入新的幻灯片|";

                }
                // An unrecognised code returns false without adding any feedback entry.
                return trueOrfalse;
            }
        }


        //查找幻灯片的颜色
        public string SetColor(string strColor)
        {
            // Office packs RGB as R + G×256 + B×65536: red (255,0,0) = 255, this green (0,128,0) =
            // 128×256 = 32768, blue (0,0,255) = 16711680, yellow (255,255,0) = 255 + 255×256 =
            // 65535. Unmatched names return an empty string.
            string ii = "";
            if (strColor.Equals("红"))
            {
                ii = "255";
            }
            else if (strColor.Equals("绿"))
            {
                ii = "32768";
            }
            else if (strColor.Equals("蓝"))
            {
                ii = "16711680";
            }
            else if (strColor.Equals("黄"))
            {
                ii = "65535";
            }
            return ii;

        }
        /// <summary>
        /// Labels carry their components; full green (0,255,0) is 255×256 = 65280, unlike the 32768
        /// green in SetColor, so the two lists are not interchangeable.
        /// </summary>
        public string SetColorRGB(string strColor)
        {
            string ii = "";
            if (strColor.Equals("红(255,0,0)"))
            {
                ii = "255";
            }
            else if (strColor.Equals("绿(0,255,0)"))
            {
                ii = "65280";
            }
            else if (strColor.Equals("蓝(0,0,255)"))
            {
                ii = "16711680";
            }
            return ii;
        }
        /// <summary>
        /// Same mapping as SetColorRGB, used for the text-box font colour check.
        /// </summary>
        public string SetFontColorRGB(string strColor)
        {
            string ii = "";
            if (strColor.Equals("红(255,0,0)"))
            {
                ii = "255";
            }
            else if (strColor.Equals("绿(0,255,0)"))
            {
                ii = "65280";
            }
            else if (strColor.Equals("蓝(0,0,255)"))
            {
                ii = "16711680";
            }
            return ii;
        }


        //查找切换方式
        public string GetChangeEffect(string strChange)
        {
            // Returns PpEntryEffect member names so they can be compared with
            // EntryEffect.ToString(); labels not listed return an empty string.
            string ii = "";
            switch (strChange)
            {
                case "水平百叶窗": ii = "ppEffectBlindsHorizontal"; break;
                case "垂直百叶窗": ii = "ppEffectBlindsVertical"; break;
                case "盒状收缩": ii = "ppEffectBoxIn"; break;
                case "盒状展开": ii = "ppEffectBoxOut"; break;
                case "横向棋盘式": ii = "ppEffectCheckerboardAcross"; break;
                case "纵向棋盘式": ii = "ppEffectCheckerboardDown"; break;
                case "向下插入": ii = "ppEffectCoverDown"; break;
                case "向左插入": ii = "ppEffectCoverLeft"; break;
                case "向右插入": ii = "ppEffectCoverRight"; break;
                case "向上插入": ii = "ppEffectCoverUp"; break;
                case "向左抽出": ii = "ppEffectUncoverLeft"; break;
                case "剪切": ii = "ppEffectCut"; break;
                case "从全黑切出": ii = "ppEffectCutThroughBlack"; break;
                case "溶解": ii = "ppEffectDissolve"; break;
            }
            return ii;
        }
        /// <summary>
        /// "飞入" maps to the name shared by all directional fly-in effects, which the substring
        /// check in JudgePPT relies on; the other labels need exact matches.
        /// </summary>
        public string GetEffect(string strEffectName)
        {
            string ii = "";
            switch (strEffectName)
            {
                case "飞入":ii = "ppEffectFlyFrom";break;
                case "檫除":ii ="ppEffectWipeUp";break;
                case "盒状":ii = "ppEffectBoxIn";break;
                case "百叶窗": ii = "ppEffectBlindsHorizontal"; break;
            }
            return ii;
        }
    }
}
