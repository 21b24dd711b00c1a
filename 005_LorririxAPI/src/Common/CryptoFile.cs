/*
 * Encrypts and decrypts XML content and whole files with one symmetric algorithm instance and a
 * key and IV held in fields. Readers open a file, wrap it in a decrypting CryptoStream and parse
 * the UTF-8 text into an XmlDocument or DataSet, returning null when the file does not exist.
 * Writers serialize into memory first, then encrypt the complete buffer into a newly created or
 * truncated file. Encrypto and Decrypto transform a file in place through a temporary file. SetKey
 * and SetIV replace the key and IV used by every later call, so data only round-trips when both
 * sides use the same pair.
 */
using System;
using System.Data;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Lorririx.API.Common
{
    public class CryptoFile
    {
        /// <summary>
        /// The key and IV are shared by every CreateEncryptor and CreateDecryptor call below;
        /// SetKey and SetIV can also set them to null.
        /// </summary>
        private byte[] key = null;
        private byte[] iv = null;
        private SymmetricAlgorithm symm;

        /// <summary>
        /// RijndaelManaged keeps its default settings: a 128-bit block, CBC mode and PKCS7 padding,
        /// so ciphertext length is always a multiple of 16 bytes and the IV must be 16 bytes.
        /// </summary>
        public CryptoFile()
        {
            symm = new RijndaelManaged();
            // placeholder key and IV: supply the real values
            key = new byte[32];
            iv = new byte[16];
        }

        /// <summary>
        /// Decrypts the whole file and parses it as XML. Any load failure, including a padding
        /// error caused by a wrong key, becomes a plain Exception with a fixed message, and the
        /// original exception is discarded.
        /// </summary>
        public XmlDocument Read(String file)
        {
            if (File.Exists(file))
            {
                FileStream sFile = File.Open(file, FileMode.Open, FileAccess.Read);
                XmlDocument xDoc = new XmlDocument();
                ICryptoTransform XfsFormDecryptor = symm.CreateDecryptor(key, iv);
                CryptoStream cs = new CryptoStream(sFile, XfsFormDecryptor, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs, Encoding.UTF8);
                try
                {
                    xDoc.Load(sr);
                }
                catch
                {
                    throw (new Exception("文件损坏！"));
                }
                finally
                {
                    sFile.Close();
                    sr.Close();
                }
                return (xDoc);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Reads a possibly incomplete encrypted document and repairs its end so it parses. Lines
        /// are joined without separators until an empty line, the end of the stream, or a read
        /// error such as a padding failure on a truncated final block.
        /// </summary>
        public XmlDocument ReadPaper(String file)
        {
            if (File.Exists(file))
            {
                FileStream sFile = File.Open(file, FileMode.Open, FileAccess.Read);
                XmlDocument xDoc = new XmlDocument();
                ICryptoTransform XfsFormDecryptor = symm.CreateDecryptor(key, iv);
                CryptoStream cs = new CryptoStream(sFile, XfsFormDecryptor, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs, Encoding.UTF8);

                string s = "";
                while (true)
                {
                    try
                    {
                        string t = sr.ReadLine();
                        if (string.IsNullOrEmpty(t))
                            break;
                        s += t;
                    }
                    catch
                    {
                        break;
                    }
                }
                s = s.Trim();
                // When the closing tag is found, everything after it is cut. p + 12 keeps exactly
                // the 12 characters of "</Rslt_List>". Because the test is p > 0, a match at index
                // 0 falls through to the other branches.
                int p = s.IndexOf("</Rslt_List>");
                if (p > 0)
                {
                    s = s.Substring(0, p + 12);
                }
                else if (s.EndsWith("</Subject>"))
                {
                    // Otherwise, closing tags are appended according to how the text ends. For
                    // example, text ending in "</Subject>" gets "</Rslt_List>", and text ending in
                    // "<Items>" gets four closing tags.
                    s += "</Rslt_List>";
                }
                else if (s.EndsWith("</Descript>") || s.EndsWith("</Items>"))
                {
                    s += "</Subject></Rslt_List>";
                }
                else if (s.EndsWith("<Item>") || s.EndsWith("<Items>"))
                {
                    s += "</Items></Descript></Subject></Rslt_List>";
                }
                else
                {
                    // Any other ending is closed as if a Descript element were still open.
                    s += "</Descript></Subject></Rslt_List>";
                }
                try
                {
                    xDoc.LoadXml(s);
                }
                catch
                {
                    throw (new Exception("文件损坏！"));
                }
                finally
                {
                    // Errors while closing are swallowed here, so they cannot replace the parse
                    // result or the parse exception.
                    try
                    {
                        sFile.Close();
                        sr.Close();
                    }
                    catch
                    { ;}
                }
                return (xDoc);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Works like Read but fills a DataSet. XmlReadMode.Auto uses an inline schema when one is
        /// present, which WriteXml writes, and otherwise infers one.
        /// </summary>
        public DataSet ReadXml(String file)
        {
            if (File.Exists(file))
            {
                FileStream sFile = File.Open(file, FileMode.Open, FileAccess.Read);
                System.Data.DataSet xDs = new DataSet();
                ICryptoTransform XfsFormDecryptor = symm.CreateDecryptor(key, iv);
                CryptoStream cs = new CryptoStream(sFile, XfsFormDecryptor, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs, Encoding.UTF8);
                try
                {
                    xDs.ReadXml(sr, System.Data.XmlReadMode.Auto);
                }
                catch
                {
                    throw (new Exception("文件损坏！"));
                }
                finally
                {
                    sFile.Close();
                    sr.Close();
                }
                return (xDs);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Serializes into a MemoryStream first, so the XML is complete before any ciphertext is
        /// written. The target directory is created when missing, and FileMode.Create truncates an
        /// existing file.
        /// </summary>
        public void Write(ref XmlDocument Xdoc, String fileName)
        {
            string s = System.IO.Path.GetDirectoryName(fileName);
            if (!System.IO.Directory.Exists(s))
                System.IO.Directory.CreateDirectory(s);
            FileStream wsFile = File.Open(fileName, FileMode.Create, FileAccess.Write);
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xw = new XmlTextWriter(ms, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            try
            {
                Xdoc.Save(xw);
                // Rewinds after Save so that ReadBytes starts at the first byte of the serialized
                // XML.
                ms.Seek(0, SeekOrigin.Begin);
                ICryptoTransform XfsFormEncryptor = symm.CreateEncryptor(key, iv);
                CryptoStream cs = new CryptoStream(wsFile, XfsFormEncryptor, CryptoStreamMode.Write);
                BinaryReader br = new BinaryReader(ms);
                cs.Write(br.ReadBytes((int)ms.Length), 0, (int)ms.Length);
                // FlushFinalBlock pads and writes the last block. Without it the file would lack
                // its final 16-byte block and fail to decrypt.
                cs.FlushFinalBlock();
                cs.Close();
            }
            catch
            {
                throw (new Exception("写入失败！"));
            }
            finally
            {
                ms.Close();
                wsFile.Close();
            }
        }

        /// <summary>
        /// Works like Write but serializes a DataSet with its schema embedded, so ReadXml can
        /// restore column types.
        /// </summary>
        public void WriteXml(System.Data.DataSet ds, String fileName)
        {
            string s = System.IO.Path.GetDirectoryName(fileName);
            if (!System.IO.Directory.Exists(s))
                System.IO.Directory.CreateDirectory(s);
            FileStream wsFile = File.Open(fileName, FileMode.Create, FileAccess.Write);
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xw = new XmlTextWriter(ms, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            try
            {
                ds.WriteXml(xw, System.Data.XmlWriteMode.WriteSchema);
                ms.Seek(0, SeekOrigin.Begin);
                ICryptoTransform XfsFormEncryptor = symm.CreateEncryptor(key, iv);
                CryptoStream cs = new CryptoStream(wsFile, XfsFormEncryptor, CryptoStreamMode.Write);
                BinaryReader br = new BinaryReader(ms);
                cs.Write(br.ReadBytes((int)ms.Length), 0, (int)ms.Length);
                cs.FlushFinalBlock();
                cs.Close();
            }
            catch
            {
                throw (new Exception("写入失败！"));
            }
            finally
            {
                ms.Close();
                wsFile.Close();
            }
        }

        /// <summary>
        /// Encrypts a file in place. The whole plaintext is read into memory and encrypted into a
        /// temp file, then the original is deleted and the temp file moved to its name.
        /// FileMode.Open works on the temp path because GetTempFileName has already created that
        /// empty file.
        /// </summary>
        public void Encrypto(String file)
        {
            String tFile = System.IO.Path.GetTempFileName();
            FileStream sFile = File.Open(file, FileMode.Open, FileAccess.Read);
            FileStream wsFile = File.Open(tFile, FileMode.Open, FileAccess.Write);
            ICryptoTransform XfsFormEncryptor = symm.CreateEncryptor(key, iv);
            CryptoStream cs = new CryptoStream(wsFile, XfsFormEncryptor, CryptoStreamMode.Write);
            BinaryReader br = new BinaryReader(sFile);
            cs.Write(br.ReadBytes((int)sFile.Length), 0, (int)sFile.Length);
            cs.FlushFinalBlock();
            cs.Close();
            sFile.Close();
            wsFile.Close();
            File.Delete(file);
            File.Move(tFile, file);
        }

        /// <summary>
        /// The inverse of Encrypto. In write mode the decryptor removes the padding at
        /// FlushFinalBlock, so with a different key or IV the call throws there, before the
        /// original file is deleted.
        /// </summary>
        public void Decrypto(String file)
        {
            String tFile = System.IO.Path.GetTempFileName();
            FileStream sFile = File.Open(file, FileMode.Open, FileAccess.Read);
            FileStream wsFile = File.Open(tFile, FileMode.Open, FileAccess.Write);
            ICryptoTransform XfsFormDecryptor = symm.CreateDecryptor(key, iv);
            CryptoStream cs = new CryptoStream(wsFile, XfsFormDecryptor, CryptoStreamMode.Write);
            BinaryReader br = new BinaryReader(sFile);
            cs.Write(br.ReadBytes((int)sFile.Length), 0, (int)sFile.Length);
            cs.FlushFinalBlock();
            cs.Close();
            sFile.Close();
            wsFile.Close();
            File.Delete(file);
            File.Move(tFile, file);
        }
        /// <summary>
        /// The IV string must have exactly BlockSize / 8 characters, 16 for the default 128-bit
        /// block. Any other length sets iv to null instead of keeping the previous value. The bytes
        /// come from Encoding.Default.
        /// </summary>
        public void SetIV(string s)
        {
            if (s.Length != symm.BlockSize / 8)
            {
                iv = null;
                return;
            }
            try
            {
                iv = Encoding.Default.GetBytes(s);
            }
            catch (Exception)
            {
                iv = null;
            }
        }
        /// <summary>
        /// The key string must be exactly 16 characters; any other length sets key to null. As in
        /// SetIV, the bytes come from Encoding.Default.
        /// </summary>
        public void SetKey(string s)
        {
            if (s.Length != 16)
            {
                key = null;
                return;
            }
            try
            {
                key = Encoding.Default.GetBytes(s);
            }
            catch (Exception)
            {
                key = null;
            }
        }
    }
}
