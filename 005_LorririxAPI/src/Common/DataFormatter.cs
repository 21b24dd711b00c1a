/*
 * Turns a DataSet into XML bytes with its schema embedded, and back. Because the schema travels
 * with the data, the receiving side rebuilds the same tables and column types rather than
 * inferring them, so the two methods work as a pair.
 */
using System.Data;
using System.IO;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 数据集与字节的转换（带架构的 XML），用于服务器返回查询结果
    /// </summary>
    public static class DataFormatter
    {
        /// <summary>
        /// 数据集转为字节
        /// </summary>
        public static byte[] DataSetToByte(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 字节还原为数据集
        /// </summary>
        public static DataSet DataSetFromByte(byte[] data)
        {
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(data))
            {
                ds.ReadXml(ms, XmlReadMode.ReadSchema);
            }
            return ds;
        }
    }
}
