using System.Collections.Generic;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 按顺序写入 Word 的文字段集合
    /// </summary>
    public class FontEntityCollection : List<FontEntity>
    {
    }
}
