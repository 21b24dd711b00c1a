namespace Lorririx.API.Common
{
    /// <summary>
    /// 一段带格式的文字，导出到 Word 时使用
    /// </summary>
    public class FontEntity
    {
        /// <summary>
        /// 文字内容
        /// </summary>
        public string strTextContent = "";
        /// <summary>
        /// 字体
        /// </summary>
        public string fontName = "宋体";
        /// <summary>
        /// 字号
        /// </summary>
        public float fontSize = 12;
        /// <summary>
        /// 颜色：红、绿、蓝、黄、黑
        /// </summary>
        public string fontColor = "黑";
        /// <summary>
        /// 对齐：left、Center、Right
        /// </summary>
        public string alignment = "left";
    }
}
