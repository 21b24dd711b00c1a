/*
 * Pairs a display text with a value for list controls. ToString returns the text, so a control
 * without a DisplayMember still shows it, and lookups such as the difficulty conversions compare
 * ValueField and TextField as plain strings.
 */
namespace Lorririx.API.Common
{
    /// <summary>
    /// 列表项：显示文字与对应的值，供下拉框绑定
    /// </summary>
    public class MyListItem
    {
        public MyListItem()
        {
        }

        public MyListItem(string text, string value)
        {
            TextField = text;
            ValueField = value;
        }

        /// <summary>
        /// 显示文字
        /// </summary>
        public string TextField { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string ValueField { get; set; }

        /// <summary>
        /// 上级；为空表示新项
        /// </summary>
        public string Parent { get; set; } = "";

        public override string ToString()
        {
            return TextField;
        }
    }
}
