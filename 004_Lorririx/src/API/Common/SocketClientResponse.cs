/*
 * Serves one TCP connection with framed ASCII messages: ClientResponse loops, reading a request
 * frame through ReadXmlResponse, passing its XML text to Response.ProcessRequest and writing the
 * reply back on the same stream. A frame starts with a header length and a total frame length as
 * ASCII decimal text, followed by the body. The loop ends on end of stream, a bad frame or a null
 * reply document.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.IO;
using LoadXML;
using System.Xml.Serialization;
using System.Xml.Schema;
using ExamineEntity;
namespace Lorririx.API.Common
{
    class SocketClientResponse
    {
        TcpClient client;
        Stream stream;
        const Int32 BufferSize = 20480;
        public SocketClientResponse(TcpClient c)
        {
            this.client = c;
            this.stream = client.GetStream();
        }

        /// <summary>
        /// Returns false on end of stream, on negative lengths, when more bytes arrive than the
        /// total length announces, or on any exception, such as length text that is not a number.
        /// </summary>
        bool ReadXmlResponse(StringBuilder responseXml)
        {
            string strContent = "";
            Int32 dwRead = 0;
            Int32 dwTotalRead = 0;
            Int32 dwMessageLen = -1;
            Int32 dwHeaderLen = -1;
            byte[] Buffer = new byte[BufferSize];
            while (true)
            {
                try
                {
                    strContent = "";
                    Int32 nBytes = 0;
                    // The new buffer is all zero, so this keeps reading until the first byte is
                    // non-zero; that chunk is the one the inner loop starts from.
                    while (Buffer[0] == '\0')
                    {
                        nBytes = stream.Read(Buffer, 0, BufferSize);
                        if (nBytes <= 0) return false;
                    }

                    while (true)
                    {
                        dwRead = (dwTotalRead == 0) ? nBytes : stream.Read(Buffer, 0, BufferSize);
                        nBytes = dwRead;
                        if (dwRead == 0) return false;

                        if (dwTotalRead == 0)
                        {
                            // Bytes 0 to 7 hold the header length and bytes 8 to 15 hold the total
                            // length, which counts the header too.
                            dwHeaderLen = Convert.ToInt32(Encoding.ASCII.GetString(Buffer, 0, 8));
                            dwMessageLen = Convert.ToInt32(Encoding.ASCII.GetString(Buffer, 8, 8));
                            if (dwHeaderLen < 0 || dwMessageLen < 0) return false;

                            // Example: header length 16, total 100, first read 60 bytes: dwRead
                            // becomes 44 and the body text is bytes 16 to 59; a second read of 40
                            // brings the total to exactly 100 and ends the frame.
                            dwRead -= dwHeaderLen;
                        }

                        dwTotalRead += nBytes;
                        if (dwTotalRead > dwMessageLen) return false;

                        strContent = strContent + Encoding.ASCII.GetString(Buffer, nBytes - dwRead, dwRead);

                        if (dwTotalRead == dwMessageLen)
                        {
                            break;
                        }
                    }
                    responseXml.Insert(0, strContent.ToString());
                    return true;
                }
                catch
                {
                    break;
                }
            }
            return false;
        }

        public void ClientResponse()
        {
            while (true)
            {
                StringBuilder request = new StringBuilder();
                if (!ReadXmlResponse(request))
                {
                    return;
                }

                Response response = new Response();
                response.ProcessRequest(request.ToString());
                if (response.XmlDoc == null)
                {
                    return;
                }
                // The reply's HeaderLen and TotalLen texts are written raw before the body, as the
                // same two fields ReadXmlResponse parses.
                byte[] headerBytes = Encoding.ASCII.GetBytes(response.XmlDoc.DocumentElement.SelectSingleNode("HeaderLen").InnerText);
                byte[] messageBytes = Encoding.ASCII.GetBytes(response.XmlDoc.DocumentElement.SelectSingleNode("TotalLen").InnerText);

                string setBuffer = response.XmlDoc.OuterXml;
                // TotalLen is removed before serializing, so the body sent leaves out that element
                // while HeaderLen stays in it.
                response.XmlDoc.DocumentElement.RemoveChild(response.XmlDoc.DocumentElement.SelectSingleNode("TotalLen"));
                byte[] bytes = Encoding.ASCII.GetBytes(response.XmlDoc.OuterXml);
                stream.Write(headerBytes, 0, headerBytes.Length);
                stream.Write(messageBytes, 0, messageBytes.Length);
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }
    }
}
