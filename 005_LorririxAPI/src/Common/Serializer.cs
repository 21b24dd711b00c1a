/*
 * Converts objects to and from bytes with BinaryFormatter for socket traffic, and to and from XML
 * text with XmlSerializer. The byte methods need both sides to load the same serializable types,
 * such as MessageBody and SerialParameter.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 对象序列化：二进制用于客户端与服务器之间的数据传送，XML 用于文本传送
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// 数据请求转为字节
        /// </summary>
        public static byte[] MessageToBytes(MessageBody msg)
        {
            return ObjectToBytes(msg);
        }

        /// <summary>
        /// 字节还原为数据请求
        /// </summary>
        public static MessageBody BytesToMessage(byte[] data)
        {
            // The cast throws InvalidCastException if the bytes held some other type.
            return (MessageBody)BytesToObject(data);
        }

        /// <summary>
        /// 对象转为字节
        /// </summary>
        public static byte[] ObjectToBytes(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 字节还原为对象
        /// </summary>
        public static object BytesToObject(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>
        /// 对象转为 XML 文本
        /// </summary>
        public static string Serialize(object obj)
        {
            using (StringWriter sw = new StringWriter())
            {
                // Uses the runtime type, so a derived object is written with its own members.
                new XmlSerializer(obj.GetType()).Serialize(sw, obj);
                return sw.ToString();
            }
        }

        /// <summary>
        /// XML 文本还原为 T 类型的对象
        /// </summary>
        public static object Desrialize<T>(T obj, string text)
        {
            // obj only fixes T by inference, and its value is never read. The result is returned
            // as object, so the caller must still cast it.
            using (StringReader sr = new StringReader(text))
            {
                return new XmlSerializer(typeof(T)).Deserialize(sr);
            }
        }
    }
}
