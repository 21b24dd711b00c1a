/*
 * Fills a scrolling panel with one check box per row of the DataTable assigned to DataSourse. Each
 * box is labelled from the DisplayMemeber column and keeps the ValueMemBer column in its Tag. Both
 * member names must be set before DataSourse, because the setter reads those columns. The checked
 * names travel as one comma-joined string: SetKownpointShow applies one and GetKnowpointString
 * builds one in panel order. Every check change is forwarded through ItemChecked with the box as
 * sender.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Lorririx.NetExam.UI
{
    /// <summary>
    /// 知识点选择控件：题库的每个知识点一个复选框，知识点串为勾选的名称以逗号连接（如 "a,b"）
    /// </summary>
    public class ucKownPoint : UserControl
    {
        /// <summary>
        /// 知识点勾选状态改变的处理方法，sender 为该知识点的复选框
        /// </summary>
        public delegate void ItemCheckedHandler(object sender, EventArgs e);

        /// <summary>
        /// 某个知识点被勾选或取消勾选
        /// </summary>
        public event ItemCheckedHandler ItemChecked;

        private FlowLayoutPanel pnlItems;
        private DataTable dataSourse;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ucKownPoint()
        {
            pnlItems = new FlowLayoutPanel();
            pnlItems.Dock = DockStyle.Fill;
            pnlItems.AutoScroll = true;
            this.Controls.Add(pnlItems);
        }

        /// <summary>
        /// 显示的字段（知识点名称）
        /// </summary>
        public string DisplayMemeber { get; set; }

        /// <summary>
        /// 值字段（知识点代码），存于复选框的 Tag
        /// </summary>
        public string ValueMemBer { get; set; }

        /// <summary>
        /// 知识点表：设置后按表重建复选框，全部不勾选
        /// </summary>
        public DataTable DataSourse
        {
            get { return dataSourse; }
            set
            {
                // 先取消原有勾选，订阅者（试题组成的知识点列表）随之移除原题库的知识点
                ResetCheckState();
                // The old boxes are cleared only after being unchecked above, so subscribers see
                // each removal as an uncheck.
                pnlItems.Controls.Clear();
                dataSourse = value;
                foreach (DataRow dr in dataSourse.Rows)
                {
                    CheckBox ck = new CheckBox();
                    ck.AutoSize = true;
                    // Text and Tag are trimmed, so names compare without surrounding spaces.
                    ck.Text = dr[DisplayMemeber].ToString().Trim();
                    ck.Tag = dr[ValueMemBer].ToString().Trim();
                    ck.CheckedChanged += new EventHandler(ck_CheckedChanged);
                    pnlItems.Controls.Add(ck);
                }
            }
        }

        /// <summary>
        /// 按知识点串勾选：名称在串中的勾选，其余取消
        /// </summary>
        /// <param name="kownpoints">逗号分隔的知识点名称，空串表示不限知识点</param>
        public void SetKownpointShow(string kownpoints)
        {
            // Parts are not trimmed: "a, b" gives "a" and " b", which checks box a but not box b.
            // An empty string yields one empty part, so every box is unchecked.
            string[] names = kownpoints.Split(',');
            foreach (CheckBox ck in pnlItems.Controls)
            {
                // Checked raises CheckedChanged, and so ItemChecked, only for boxes whose state
                // actually changes.
                ck.Checked = Array.IndexOf(names, ck.Text) >= 0;
            }
        }

        /// <summary>
        /// 取得勾选的知识点串（名称以逗号连接），未勾选任何知识点时为空串
        /// </summary>
        public string GetKnowpointString()
        {
            string str = "";
            foreach (CheckBox ck in pnlItems.Controls)
            {
                if (ck.Checked) str += ck.Text + ",";
            }
            // With a and b checked the loop builds "a,b," and TrimEnd returns "a,b"; with none
            // checked the result is "".
            return str.TrimEnd(',');
        }

        /// <summary>
        /// 取消全部勾选
        /// </summary>
        public void ResetCheckState()
        {
            foreach (CheckBox ck in pnlItems.Controls)
            {
                ck.Checked = false;
            }
        }

        /// <summary>
        /// Relays the box as sender, so a handler reads its Text for the name and its Tag for the
        /// code.
        /// </summary>
        private void ck_CheckedChanged(object sender, EventArgs e)
        {
            if (ItemChecked != null) ItemChecked(sender, e);
        }
    }
}
