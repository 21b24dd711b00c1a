/*
 * Checks and maintains a licence file that is read and written through CryptoFile as an
 * XmlDocument, whose child elements under a fixed three-level path each carry a key attribute and
 * a value attribute. ReadLicence copies those values into a RegInfo. A licence counts as
 * registered when the product ID plus a machine code, run through md5Encrypt (an MD5-derived
 * Triple DES key in ECB mode, with Base64 output), equals the stored registration code. Failing
 * that, the ExpireDay and LastRunDay dates decide whether a trial is still running, and LastRunDay
 * is rewritten as days pass. CheckRegistCode accepts a new code and either creates the file or
 * updates it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Lorririx.API.Device;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 软件加密，授权许可类
    /// </summary>
    public class SoftDog
    {
        /// <summary>
        ///  检查授权许可
        /// </summary>
        /// <param name="licenceFile">授权许可的文件名，包括文件路径</param>
        /// <returns>返回值为授权许可信息</returns>
        public static RegInfo CheckLicence(string licenceFile)
        {
            // A fresh RegInfo has every string empty and IsReg false, so a missing licence file
            // returns IsReg false with only MacCode filled in.
            RegInfo regInfo = new RegInfo();
            try
            {
                // The machine code comes from GetCpuId, which uses the disk serial number or a MAC
                // address. It is set before the file is read so the caller gets it even when there
                // is no licence.
                regInfo.MacCode = GetCpuId();
                FileInfo licFile = new FileInfo(licenceFile);

                if (licFile.Exists)
                {
                    ReadLicence(licenceFile, ref regInfo);
                    // Full registration: the encrypted product ID plus machine code must equal
                    // RegistCode exactly. The comparison is deterministic because md5Encrypt
                    // always uses the same key and ECB mode.
                    if (md5Encrypt(regInfo.ProdID + regInfo.MacCode) == regInfo.RegCode)
                    {
                        regInfo.IsReg = true;
                    }
                    else
                    {
                        // An empty ExpireDay means no trial was set up, so IsReg stays false.
                        if (regInfo.SpairDay != "")
                        {
                            DateTime lastDay;
                            // With no recorded last run, today stands in, so the "clock moved
                            // back" test below cannot fail on a first run.
                            if (regInfo.LastDay == "")
                                lastDay = DateTime.Now.Date;
                            else
                                lastDay = DateTime.Parse(regInfo.LastDay);

                            // If today is earlier than the stored last run day, the system date
                            // has gone backwards and the trial is refused without updating the
                            // file.
                            if (DateTime.Now.Date.CompareTo(lastDay) < 0)
                            {
                                regInfo.IsReg = false;
                            }
                            else
                            {
                                // The trial is valid up to and including the ExpireDay date. A
                                // DateTime.Parse failure on either date lands in the catch below.
                                if (DateTime.Now.Date.CompareTo(DateTime.Parse(regInfo.SpairDay)) <= 0)
                                {
                                    // The file is rewritten only when the date has advanced or
                                    // none was stored, which avoids a write on every check within
                                    // the same day.
                                    if ((DateTime.Now.Date.CompareTo(lastDay) > 0) || (regInfo.LastDay == ""))
                                    {
                                        regInfo.LastDay = (DateTime.Now).ToString("yyyy-MM-dd");
                                        WriteLastRunDate(licenceFile);
                                    }

                                    regInfo.IsReg = true;
                                    // Remaining days are counted whole, from midnight today. For
                                    // example, an ExpireDay ten days after today gives ts.Days =
                                    // 10, and on the expiry day itself it gives 0.
                                    TimeSpan ts = DateTime.Parse(regInfo.SpairDay) - DateTime.Now.Date;

                                    // ProdID is replaced with a display message for trial users,
                                    // so callers must not treat ProdID as the product code after a
                                    // trial check.
                                    regInfo.ProdID = "(试用许可。您的试用期还剩：" + ts.Days + " 天)";
                                }
                                else
                                {
                                    // The trial has expired, so IsReg keeps its false default. The
                                    // last run day is still advanced so a later clock rollback can
                                    // be detected.
                                    regInfo.LastDay = (DateTime.Now).ToString("yyyy-MM-dd");
                                    WriteLastRunDate(licenceFile);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as an unreadable file, a missing element path or a bad date,
                // yields unregistered, and RegCode is cleared so the caller sees no code.
                regInfo.IsReg = false;
                regInfo.RegCode = "";
            }
            return regInfo;
        }
        /// <summary>
        ///  检查授权许可
        /// </summary>
        /// <param name="licenceFile">授权许可的文件名，包括文件路径</param>
        /// <param name="macCode">硬件编码</param>
        /// <returns>返回值为授权许可信息</returns>
        public static RegInfo CheckLicence(string licenceFile, string macCode)
        {
            RegInfo regInfo = new RegInfo();
            try
            {
                // Same flow as the one-argument overload, except the machine code comes from the
                // caller instead of GetCpuId, so the check can run against another machine's code.
                regInfo.MacCode = macCode;
                FileInfo licFile = new FileInfo(licenceFile);

                if (licFile.Exists)
                {
                    ReadLicence(licenceFile, ref regInfo);
                    if (md5Encrypt(regInfo.ProdID + regInfo.MacCode) == regInfo.RegCode)
                    {
                        regInfo.IsReg = true;
                    }
                    else
                    {
                        if (regInfo.SpairDay != "")
                        {
                            DateTime lastDay;
                            if (regInfo.LastDay == "")
                                lastDay = DateTime.Now.Date;
                            else
                                lastDay = DateTime.Parse(regInfo.LastDay);

                            if (DateTime.Now.Date.CompareTo(lastDay) < 0)
                            {
                                regInfo.IsReg = false;
                            }
                            else
                            {
                                if (DateTime.Now.Date.CompareTo(DateTime.Parse(regInfo.SpairDay)) <= 0)
                                {
                                    if ((DateTime.Now.Date.CompareTo(lastDay) > 0) || (regInfo.LastDay == ""))
                                    {
                                        regInfo.LastDay = (DateTime.Now).ToString("yyyy-MM-dd");
                                        WriteLastRunDate(licenceFile);
                                    }

                                    regInfo.IsReg = true;
                                    TimeSpan ts = DateTime.Parse(regInfo.SpairDay) - DateTime.Now.Date;

                                    regInfo.ProdID = "(试用许可。您的试用期还剩：" + ts.Days + " 天)";
                                }
                                else
                                {
                                    regInfo.LastDay = (DateTime.Now).ToString("yyyy-MM-dd");
                                    WriteLastRunDate(licenceFile);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                regInfo.IsReg = false;
                regInfo.RegCode = "";
            }
            return regInfo;
        }
        /// <summary>
        ///  获得授权许可信息
        /// </summary>
        /// <param name="licenceFile">授权许可的文件名，包括文件路径</param>
        /// <returns>返回XmlDocument类型的授权许可信息</returns>
        public static XmlDocument GetLicence(string licenceFile)
        {
            // Returns the licence document only when the file holds a full registration. The trial
            // dates are not consulted, so a trial-only licence gives null.
            RegInfo regInfo = new RegInfo();
            try
            {
                regInfo.MacCode = GetCpuId();
                FileInfo licFile = new FileInfo(licenceFile);

                if (licFile.Exists)
                {
                    XmlDocument xmlDoc = ReadLicence(licenceFile, ref regInfo);
                    if (md5Encrypt(regInfo.ProdID + regInfo.MacCode) == regInfo.RegCode)
                    {
                        return xmlDoc;
                    }
                }
            }
            catch
            {
                // Read or parse errors are swallowed and reported as null, the same result as a
                // missing file or a code mismatch.
                return null;
            }
            return null;
        }

        /// <summary>
        /// 检查授权码是否正确
        /// </summary>
        /// <param name="licenceFile">授权许可的文件名，包括文件路径</param>
        /// <param name="prodId">产品代码</param>
        /// <param name="macCode">硬件代码</param>
        /// <param name="regCode">注册代码</param>
        /// <returns>正确返回true,否则false</returns>
        public static bool CheckRegistCode(string licenceFile, string prodId, string macCode, string regCode)
        {
            // The check uses the supplied machine code and never calls GetCpuId. The file is
            // written only after a match, and errors from saving are not caught here.
            if (md5Encrypt(prodId + macCode) == regCode)
            {
                SaveRegistInfo(licenceFile, prodId, regCode);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Overwrites only the ProductID and RegistCode values in an existing licence and leaves
        /// the customer, dates and logo as they were. Each child under the path needs a key
        /// attribute, or GetNamedItem returns null and the access throws.
        /// </summary>
        public static void WriteRegistInfo(string licenceFile, string prodId, string regCode)
        {
            CryptoFile cryto = new CryptoFile();
            XmlDocument xmldoc = cryto.Read(licenceFile);
            foreach (XmlNode mynode in xmldoc["Selvavio"]["NetExam"]["V3.0"])
            {
                if (mynode.Name == "ProductID")
                    if (mynode.Attributes.GetNamedItem("key").Value == "ID")
                        mynode.Attributes.GetNamedItem("value").Value = prodId;
                if (mynode.Name == "RegistCode")
                    if (mynode.Attributes.GetNamedItem("key").Value == "Code")
                        mynode.Attributes.GetNamedItem("value").Value = regCode;
            }
            cryto.Write(ref xmldoc, licenceFile);
        }

        #region 私有方法


        /// <summary>
        /// Fallback order: the serial number of disk 0 is used when it is non-blank. Otherwise, or
        /// if the disk query throws, the MAC address is used, and if that also throws, a fixed
        /// literal is returned so the method itself never throws.
        /// </summary>
        private static string GetCpuId()
        {
            try
            {
                HardDiskInfo result = AtapiDevice.GetHddInfo(0);
                if (result.SerialNumber.ToString().Trim() == string.Empty)
                    return AtapiDevice.GetMacAddress();
                else
                    return result.SerialNumber.ToString();
            }
            catch
            {
                try
                {
                    return AtapiDevice.GetMacAddress();
                }
                catch
                {
                    return "NS-Y06VRNZC";
                }
            }
        }
        /// <summary>
        /// Fills RegInfo by matching each child's element name and key attribute. Elements that are
        /// absent leave the property at its empty default, and a repeated element overwrites the
        /// earlier value. The document is returned so GetLicence can hand it out.
        /// </summary>
        private static XmlDocument ReadLicence(string licenceFile, ref RegInfo regInfo)
        {
            CryptoFile cryto = new CryptoFile();
            XmlDocument xmldoc = cryto.Read(licenceFile);
            foreach (XmlNode mynode in xmldoc["Selvavio"]["NetExam"]["V3.0"])
            {

                if (mynode.Name == "Customer")
                    if (mynode.Attributes.GetNamedItem("key").Value == "Name")
                        regInfo.Customer = mynode.Attributes.GetNamedItem("value").Value;
                if (mynode.Name == "ProductID")
                    if (mynode.Attributes.GetNamedItem("key").Value == "ID")
                        regInfo.ProdID = mynode.Attributes.GetNamedItem("value").Value;
                if (mynode.Name == "RegistCode")
                    if (mynode.Attributes.GetNamedItem("key").Value == "Code")
                        regInfo.RegCode = mynode.Attributes.GetNamedItem("value").Value;
                // ExpireDay maps to SpairDay and LastRunDay to LastDay; CheckLicence parses both
                // strings with DateTime.Parse.
                if (mynode.Name == "ExpireDay")
                    if (mynode.Attributes["key"].Value == "Date")
                        regInfo.SpairDay = mynode.Attributes.GetNamedItem("value").Value;
                if (mynode.Name == "LastRunDay")
                    if (mynode.Attributes["key"].Value == "Date")
                        regInfo.LastDay = mynode.Attributes.GetNamedItem("value").Value;
                if (mynode.Name == "LogoInfo")
                    if (mynode.Attributes["key"].Value == "logo")
                        regInfo.LOGO = mynode.Attributes.GetNamedItem("value").Value;
            }
            return xmldoc;
        }
        /// <summary>
        /// An existing file is updated in place, keeping its trial dates. A missing file is created
        /// from scratch with a new trial window.
        /// </summary>
        private static void SaveRegistInfo(string licenceFile, string prodId, string regCode)
        {
            if (!System.IO.File.Exists(licenceFile))
                CreateLicence(licenceFile, prodId, regCode);
            else
                WriteRegistInfo(licenceFile, prodId, regCode);
        }
        /// <summary>
        /// 开始，写入余日
        /// </summary>
        /// <param name="licenceFile"></param>
        private static void WriteSpairDate(string licenceFile)
        {
            // When ExpireDay is empty, it is set to 90 days from now, and LastRunDay is set to
            // today. An ExpireDay that already has a value is never pushed later.
            CryptoFile cryto = new CryptoFile();
            FileInfo licFile = new FileInfo(licenceFile);
            if (licFile.Exists)
            {
                XmlDocument xmldoc = cryto.Read(licFile.FullName);
                foreach (XmlNode mynode in xmldoc["Selvavio"]["NetExam"]["V3.0"])
                {
                    if (mynode.Name == "ExpireDay")
                    {
                        if (mynode.Attributes["key"].Value == "Date" && mynode.Attributes.GetNamedItem("value").Value == "")
                        {
                            mynode.Attributes.GetNamedItem("value").Value = (DateTime.Now.AddDays(90)).ToString("yyyy-MM-dd");
                        }
                    }
                    if (mynode.Name == "LastRunDay")
                        if (mynode.Attributes["key"].Value == "Date")
                            mynode.Attributes.GetNamedItem("value").Value = (DateTime.Now).ToString("yyyy-MM-dd");
                }
                cryto.Write(ref xmldoc, licFile.FullName);
            }
        }
        private static void WriteLastRunDate(string licenceFile)
        {
            CryptoFile cryto = new CryptoFile();
            FileInfo licFile = new FileInfo(licenceFile);
            if (licFile.Exists)
            {
                XmlDocument xmldoc = cryto.Read(licFile.FullName);
                // The XPath ".//LastRunDay" takes the first LastRunDay anywhere below the document
                // node, not only under the fixed path that ReadLicence walks.
                XmlNode mynode = xmldoc.SelectSingleNode(".//LastRunDay");
                // Without a LastRunDay element nothing is written, so the rollback check keeps
                // comparing against the old date or today.
                if (mynode != null)
                {
                    mynode.Attributes.GetNamedItem("value").Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                    cryto.Write(ref xmldoc, licFile.FullName);//写入
                }
            }
        }
        /// <summary>
        /// Builds the licence as plain indented UTF-8 XML, in the element order and attribute
        /// layout that ReadLicence expects, then hands the finished file to CryptoFile.Encrypto. An
        /// existing file is left untouched.
        /// </summary>
        private static void CreateLicence(string licenceFile, string prodId, string regCode)
        {
            CryptoFile cryto = new CryptoFile();
            FileInfo licFile = new FileInfo(licenceFile);
            if (!licFile.Exists)
            {
                XmlTextWriter licXml = new XmlTextWriter(licenceFile, System.Text.Encoding.UTF8);
                licXml.Formatting = Formatting.Indented;
                licXml.WriteStartDocument();

                licXml.WriteStartElement("Selvavio");
                licXml.WriteStartElement("NetExam");
                licXml.WriteStartElement("V3.0");

                licXml.WriteStartElement("Customer");
                licXml.WriteAttributeString("key", "Name");
                licXml.WriteAttributeString("value", "");
                licXml.WriteEndElement();

                licXml.WriteStartElement("ProductID");
                licXml.WriteAttributeString("key", "ID");
                licXml.WriteAttributeString("value", prodId);
                licXml.WriteEndElement();

                licXml.WriteStartElement("RegistCode");
                licXml.WriteAttributeString("key", "Code");
                licXml.WriteAttributeString("value", regCode);
                licXml.WriteEndElement();

                licXml.WriteStartElement("ExpireDay");
                licXml.WriteAttributeString("key", "Date");
                // A new file always gets a trial window ending 90 days from today, even when it is
                // created with a registration code.
                licXml.WriteAttributeString("value", (DateTime.Now.AddDays(90)).ToString("yyyy-MM-dd"));
                licXml.WriteEndElement();

                licXml.WriteStartElement("LastRunDay");
                licXml.WriteAttributeString("key", "Date");
                licXml.WriteAttributeString("value", (DateTime.Now.Date).ToString("yyyy-MM-dd"));
                licXml.WriteEndElement(); ////////////Lasrt RunDay

                licXml.WriteStartElement("LogoInfo");
                licXml.WriteAttributeString("key", "logo");
                licXml.WriteAttributeString("value", "");
                licXml.WriteEndElement(); ////////////LogoInfo

                licXml.WriteEndElement();
                licXml.WriteEndElement();
                licXml.WriteEndDocument();
                licXml.Flush();
                licXml.Close();

                // Encrypto runs only after Close, so the writer has released the file before
                // CryptoFile processes it.
                cryto.Encrypto(licFile.FullName);
            }
        }
        /// <summary>
        /// Hashes the UTF-16 bytes of the string with MD5. BitConverter.ToString renders the 16
        /// hash bytes as uppercase hex pairs joined by hyphens, 47 characters in all.
        /// </summary>
        private static string Encoding(string strOriginal)
        {
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] plainBytes = ue.GetBytes(strOriginal);
            HashAlgorithm hash = (HashAlgorithm)CryptoConfig.CreateFromName("MD5");
            byte[] cryptBytes = hash.ComputeHash(plainBytes);
            string base64Test = BitConverter.ToString(cryptBytes);
            return base64Test;
        }

        private static byte[] getbyte(string str)
        {
            // Encoding.Default is the system code page, so for non-ASCII text the key bytes can
            // differ between machines.
            return System.Text.Encoding.Default.GetBytes(str);
        }
        private static string md5Encrypt(string plainText)
        {
            // Blank or whitespace-only input returns an empty string without encrypting. A null
            // input throws on Trim.
            if (plainText.Trim() == "") return "";
            string cipherText = null;
            // The key text is first passed through Func.TextDecode and then turned into bytes.
            // Only its MD5 hash is used as the key.
            byte[] btKey = getbyte(Func.TextDecode("aH2DWVx8acktRsW2AV0Z2/jTrM8J3N1bXMhKtM1C5f0="));

            try
            {
                byte[] btPlainText = System.Text.Encoding.ASCII.GetBytes(plainText);
                byte[] btCipherText = null;//输出
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                // MD5 gives 16 bytes, which TripleDES accepts as a two-part key.
                btCipherText = md5Hasher.ComputeHash(btKey);
                md5Hasher = null;
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                DES.Key = btCipherText;
                // ECB mode uses no IV, so equal input always produces equal output. The
                // registration check depends on that.
                DES.Mode = CipherMode.ECB;
                // With the default PKCS7 padding, a 20-character ASCII input pads to 24 bytes,
                // which is 32 Base64 characters. Non-ASCII characters become '?' under ASCII
                // encoding before encryption.
                cipherText = Convert.ToBase64String(
                    DES.CreateEncryptor().TransformFinalBlock(btPlainText, 0, btPlainText.Length));
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                throw;
            }
            return cipherText;
        }
        /// <summary>
        /// Reverses md5Encrypt with a caller-supplied key. The key is MD5-hashed the same way, so
        /// the same key text must be given, and the output is decoded as ASCII.
        /// </summary>
        private static string md5Decrypt(string encryptedString, string strkey)
        {
            if (encryptedString.Trim() == "") return "";
            string plainText = null;
            byte[] btCipherText = null;
            byte[] btKey = getbyte(strkey);
            try
            {
                btCipherText = Convert.FromBase64String(encryptedString);
                byte[] btPlainText = null;
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                btPlainText = md5Hasher.ComputeHash(btKey);
                md5Hasher = null;
                TripleDESCryptoServiceProvider DES = new TripleDESCryptoServiceProvider();
                DES.Key = btPlainText;
                DES.Mode = CipherMode.ECB;
                // A wrong key or corrupted Base64 makes TransformFinalBlock or FromBase64String
                // throw, and the exception is rethrown to the caller.
                plainText = System.Text.Encoding.ASCII.GetString(
                    DES.CreateDecryptor().TransformFinalBlock(btCipherText, 0, btCipherText.Length));
            }
            catch (Exception ex)
            {
                string err = ex.Message;
                throw;
            }
            return plainText;
        }

        #endregion
    }

    /// <summary>
    /// 注册信息结构
    /// </summary>
    [Serializable]
    public class RegInfo
    {
        /// <summary>
        /// Property bag returned by the licence checks; every string starts empty and IsReg starts
        /// false. ReadLicence does not fill CustomerId.
        /// </summary>
        private string CUSTOMERID = "";
        public string CustomerId
        {
            set { this.CUSTOMERID = value; }
            get
            {
                return this.CUSTOMERID;
            }
        }

        private string CUSTOMER = "";
        public string Customer
        {
            set { this.CUSTOMER = value; }
            get
            {
                return this.CUSTOMER;
            }
        }

        /// <summary>
        /// Backing field for ProdID, declared apart from its property. After a successful trial
        /// check it holds the trial message, not a product code.
        /// </summary>
        private string PRODUCTID = "";
        private string MACCODE = "";
        public string MacCode
        {
            set { this.MACCODE = value; }
            get
            {
                return this.MACCODE;
            }
        }

        public string ProdID
        {
            set { this.PRODUCTID = value; }
            get
            {
                return this.PRODUCTID;
            }
        }

        private string REGISTCODE = "";
        public string RegCode
        {
            set { this.REGISTCODE = value; }
            get
            {
                return this.REGISTCODE;
            }
        }

        /// <summary>
        /// Expiry date of the trial as read from ExpireDay, in yyyy-MM-dd form when written by this
        /// class.
        /// </summary>
        private string SPAIRDAY = "";
        public string SpairDay
        {
            set { this.SPAIRDAY = value; }
            get
            {
                return this.SPAIRDAY;
            }
        }

        /// <summary>
        /// 最后一次运行日期
        /// </summary>
        private string LASTDAY = "";
        /// <summary>
        /// Set from LastRunDay and refreshed by CheckLicence whenever it rewrites the file, so it
        /// matches what was stored.
        /// </summary>
        public string LastDay
        {
            set { this.LASTDAY = value; }
            get
            {
                return this.LASTDAY;
            }
        }

        private string Logo = "";
        public string LOGO
        {
            set { this.Logo = value; }
            get
            {
                return this.Logo;
            }
        }

        /// <summary>
        /// True for a full registration or a running trial, and false for no file, a mismatch, an
        /// expired or rolled-back trial, or any error.
        /// </summary>
        private bool ISREG = false;
        public bool IsReg
        {
            set { this.ISREG = value; }
            get
            {
                return this.ISREG;
            }
        }
    }
}
