/*
 * Shows a paper as a stack of per-question-type blocks, each a UcQuestionViewer docked to the top
 * below the title. A paper can come from a DataSet (questions to display) or from an answer
 * XmlDocument (answers and scores). Both paths first dispose the old blocks, then add one block
 * per type in order. Blocks call back into QustionSelecttionChanged, which passes the selection to
 * every block and raises onQustionSelecttionChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Lorririx.API.UI
{
    /// <summary>
    /// 试卷浏览控件：按题型分块，每种题型一个 UcQuestionViewer，依次自上而下排列
    /// </summary>
    public partial class UcPaperViewer : UserControl
    {
        /// <summary>
        /// 选中试题改变时的处理委托，sender 为被选中的试题标签（Name 为试题ID，Tag 为题型）
        /// </summary>
        public delegate void QustionSelecttionChangedHander(object sender);

        /// <summary>
        /// 选中的试题改变
        /// </summary>
        public event QustionSelecttionChangedHander onQustionSelecttionChanged;

        /// <summary>
        /// Copied into each block when it is created, so it must be set before a Show call.
        /// Changing it later does not reach blocks that already exist.
        /// </summary>
        private string paperPath;
        // 当前显示的各题型块，按显示顺序
        private List<UcQuestionViewer> viewers = new List<UcQuestionViewer>();

        /// <summary>
        /// 试卷所在文件夹（以分隔符结尾），打开考生素材文档时以它为起点
        /// </summary>
        public string PaperPath
        {
            set { paperPath = value; }
        }

        /// <summary>
        /// 试卷标题，显示在最上方
        /// </summary>
        public string PaperTitle
        {
            set { lblTitle.Text = value; }
        }

        public UcPaperViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清空试卷：移除全部题型块和标题
        /// </summary>
        public void Clear()
        {
            RemoveViewers();
            lblTitle.Text = "";
        }

        /// <summary>
        /// 显示试卷的试题。ds 含三张表："mode"（每题型一行：QuesType、Amount、Score），
        /// "question"（试卷试题）和 "oprateQuestion"（操作题步骤）。每行 mode 生成一个题型块。
        /// </summary>
        public void ShowPaperByDataSet(DataSet ds)
        {
            RemoveViewers();
            foreach (DataRow dr in ds.Tables["mode"].Rows)
            {
                string quesType = dr["QuesType"].ToString().Trim();
                UcQuestionViewer viewer = NewViewer(quesType);
                // Single quotes in the type are doubled for the DataTable filter, so a type a'b
                // becomes QuesType= 'a''b'.
                viewer.RowQuestions = ds.Tables["question"].Select("QuesType= '" + quesType.Replace("'", "''") + "'");
                // Every block receives the whole step table, not a filtered part of it.
                viewer.TblOprateQuestions = ds.Tables["oprateQuestion"];
                viewer.QuestTypeCapacity = dr["Amount"].ToString().Trim();
                viewer.QuestTypeTotalScore = dr["Score"].ToString().Trim();
                viewer.ShowQuestions();
            }
        }

        /// <summary>
        /// 显示考生答卷（.epp 的 XmlDocument）：Subject 节点按题型分块，题型按在卷中首次出现的顺序，
        /// 每块显示标准答案、考生答案和得分。素材文档链接以调用前设置的 PaperPath 为起点
        /// </summary>
        public void ShowPaperByXml(XmlDocument paper)
        {
            RemoveViewers();
            List<string> types = new List<string>();
            // This first pass only collects the distinct types in order of first appearance:
            // Subject types 1, 2, 1, 5 give blocks 1, 2, 5.
            foreach (XmlNode node in paper.DocumentElement.SelectNodes("Subject"))
            {
                string quesType = node.Attributes["QuesType"].Value.Trim();
                if (!types.Contains(quesType)) types.Add(quesType);
            }
            foreach (string quesType in types)
            {
                UcQuestionViewer viewer = NewViewer(quesType);
                // 题量与得分由 NodesAnswers 按本题型的节点统计
                viewer.NodesAnswers = paper.DocumentElement.SelectNodes("Subject[@QuesType='" + quesType + "']");
                viewer.ShowAnswers();
            }
        }

        /// <summary>
        /// 重新显示一道已评分的试题（人工评分后调用），node 为该题的 Subject 节点
        /// </summary>
        public void RefreshQuestion(string quesId, XmlNode node)
        {
            foreach (UcQuestionViewer viewer in viewers)
                viewer.RefreshQuestion(quesId, node);
        }

        /// <summary>
        /// 题型块中的试题被选中（由 UcQuestionViewer 调用）：只高亮该试题，并通知外部
        /// </summary>
        public void QustionSelecttionChanged(Control lbl)
        {
            // Every block receives the same label, including blocks that do not contain it, so
            // highlighting is decided across the whole paper.
            foreach (UcQuestionViewer viewer in viewers)
                viewer.SetColor(lbl);
            // Raised after the colors change; having no subscriber is allowed.
            if (onQustionSelecttionChanged != null)
                onQustionSelecttionChanged(lbl);
        }

        // 移除已有题型块，标题不变
        private void RemoveViewers()
        {
            foreach (UcQuestionViewer viewer in viewers)
            {
                // Removing the block before disposing it takes it out of the layout. The title
                // label stays in place.
                this.Controls.Remove(viewer);
                viewer.Dispose();
            }
            viewers.Clear();
        }

        // 新建一个题型块，接在已有块的下面
        private UcQuestionViewer NewViewer(string quesType)
        {
            // Each block gets its type and path before it is added, so ShowQuestions or
            // ShowAnswers can use them right away.
            UcQuestionViewer viewer = new UcQuestionViewer();
            viewer.QuestType = quesType;
            viewer.PaperPath = paperPath;
            viewer.Parent = this;
            viewer.Dock = DockStyle.Top;
            this.Controls.Add(viewer);
            // Dock 为 Top 时，BringToFront 使新块停靠在已有块之下
            viewer.BringToFront();
            viewers.Add(viewer);
            return viewer;
        }
    }
}
