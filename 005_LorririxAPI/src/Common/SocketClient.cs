/*
 * Client side of a line-based TCP protocol with one server. Each call opens a new TcpClient,
 * writes a GB2312 command line of colon-separated fields and reads the reply. Some calls first
 * wait for a handshake line such as "SENDSQL", "TRANSBEGIN", "RECFILE" or "SENDPAPER" and then
 * exchange a raw byte body. TestConnect() parses SysEnv.RemoteServerIP and the port into the
 * shared endpoint iep, which every call without its own address argument connects to, so it has to
 * run first. Binary bodies go out through SendStreamData in 8 KB slices and come back through
 * ReadLine plus ReciveStreamData.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Xml;

namespace Lorririx.API.Common
{
	/// <summary>
	/// 负责同主机执行的SOCKET通讯
	/// </summary>
	public class SocketClient
	{
		/// <summary>
		/// Set only by TestConnect() and used there to build the shared endpoint below.
		/// </summary>
		private static IPAddress ip = null;             // IP地址   
		/// <summary>
		/// Built by TestConnect(); while it is still null, Connect(iep) in the later calls throws,
		/// and the call reports BAD_MSG or false.
		/// </summary>
		private static IPEndPoint iep = null;           // IP终结点
		/// <summary>
		/// Shared by all methods: each call stores its new TcpClient here and closes it in its
		/// finally block.
		/// </summary>
		private static TcpClient clientSocket = null;   // 客户端SOCKET对象
		/// <summary>
		/// Message of the exception thrown in place of whatever failed, so callers never see the
		/// underlying socket, IO or parse error.
		/// </summary>
		private const string BAD_MSG = "网络通讯失败！";

        /// 根据给定的主机名返回IP地址，如果不存在返回空
        public static IPAddress getIP(string hostName)
        {
            // Resolves a host name or literal address text and returns the first address, in
            // resolver order, that Func.IsValidIP accepts; resolver exceptions are not caught here
            // and reach the caller.
            IPAddress[] hostAddr = Dns.GetHostAddresses(hostName);
            // 循环检查是否存在有效地址
            foreach (IPAddress addr in hostAddr)
            {
                if (Func.IsValidIP(addr.ToString()))
                {
                    return addr;
                }
            }

            // 如果无地址解析，则返回空
            return (null);
        }

		/// <summary>
		/// 测试与远程IP服务器的连接
		/// </summary>
		/// <returns></returns>
		public static bool TestConnect()
		{
			try
			{
				// Success only means the server accepted a connection; that socket is closed at
				// once, but ip and iep stay set for every later call.
				ip = IPAddress.Parse(SysEnv.RemoteServerIP);
				iep =  new IPEndPoint(ip, SysEnv.RemoteServerPort);
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (clientSocket != null) clientSocket.Close();
			}
		}
		/// <summary>
		/// 测试与指定IP服务器和端口的连接
		/// </summary>
		/// <returns></returns>
		public static bool TestConnect(string strIP,int port)
		{
			try
			{
                // When no address passes the check, getIP returns null, the IPEndPoint constructor
                // throws, and the catch turns that into false. This overload leaves the shared iep
                // unchanged.
                IPAddress orgip = getIP(strIP);
                IPEndPoint orgIPEP = new IPEndPoint(orgip, port);
				clientSocket = new TcpClient();
				clientSocket.Connect(orgIPEP);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (clientSocket != null) clientSocket.Close();
			}
		}
		/// <summary>
		/// 远程命令执行
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		public static string CallRemoteService(string command)
		{
			string strResponse="";
			try
			{
				// Sends a single command line and returns everything the server writes until it
				// closes the connection; ReadToEnd blocks until then.
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);
				NetworkStream ns = clientSocket.GetStream();
				// Reader and writer both use GB2312, as in every call here, so command text, paths
				// and replies must be encodable in it.
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				sw.WriteLine(command);
				sw.Flush();

				strResponse = sr.ReadToEnd();
				ns.Close();
				return strResponse;
			}
			catch(Exception e)
			{
				// The caught exception is dropped; only BAD_MSG reaches the caller.
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
		}

        /// <summary>
        /// 远程获取评审系统功能授权
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public static object CallRemoteLicence(string command)
        {
            try
            {
                RegInfo regInfo = new RegInfo();
                clientSocket = new TcpClient();
                clientSocket.Connect(iep);
                NetworkStream ns = clientSocket.GetStream();
                StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
                StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
                // The fixed ":XXX" suffix is added to every command; the whole reply text is then
                // passed to Serializer.Desrialize together with a fresh RegInfo, and its result is
                // returned.
                sw.WriteLine(command + ":XXX");
                sw.Flush();

                string strResult = sr.ReadToEnd();
                object obj = Serializer.Desrialize<RegInfo>(regInfo, strResult);

                ns.Close();
                return obj;
            }
            catch (Exception e)
            {
                throw new Exception(BAD_MSG);
            }
            finally
            {
                clientSocket.Close();
            }
        }


		/// <summary>
		/// 远程SQL执行
		/// </summary>
		/// <param name="command"></param>
		/// <param name="msg"></param>
		/// <returns></returns>
		public static string CallRemoteService(string command,MessageBody msg)
		{
			string strResponse="";
			try
			{
				// The message is serialized before connecting so the header can carry its byte
				// count; a 300-byte message with command "CMD" sends the line "CMD:300".
				byte[] buffer = Serializer.MessageToBytes(msg);

				clientSocket = new TcpClient();
				clientSocket.Connect(iep);

				//发送请求命令
				string strCmd = command+":"+buffer.Length.ToString();
				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				sw.WriteLine(strCmd);
				sw.Flush();

				strCmd = sr.ReadLine();
				// The body goes out only after the server answers "SENDSQL"; any other answer
				// skips it, and the method returns an empty string.
				if(strCmd == "SENDSQL")
				{
					SendStreamData(ref ns,buffer);					
					// Reading the reply through the same sr keeps any bytes it already buffered
					// after the "SENDSQL" line.
					strResponse = sr.ReadToEnd();
				}
				ns.Close();
				return strResponse;
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}

		}

		/// <summary>
		/// 返回DATASET的执行SQL命令
		/// </summary>
		/// <param name="command"></param>
		/// <param name="msg"></param>
		/// <returns></returns>
		public static DataSet CallRemoteDataSet(string command,MessageBody msg)
		{
			string	strResponse="";
			DataSet dataSet = new DataSet();
			try
			{
				Int32 msgTotalLen;
				byte[] buffer = Serializer.MessageToBytes(msg);

				clientSocket = new TcpClient();
				clientSocket.Connect(iep);

				//发送请求命令
				string strCmd = command+":"+buffer.Length.ToString();
				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				sw.WriteLine(strCmd);
				sw.Flush();

				//不返回内容
				strCmd = sr.ReadLine();
				// The "SENDSQL" line is read through sr, which can read ahead. The raw reads from
				// ns below depend on the server sending nothing more until it has received the
				// whole body.
				if(strCmd == "SENDSQL")
				{
					SendStreamData(ref ns,buffer);					
					//返回数据
					strResponse = ReadLine(ns);
					// The reply header is read byte by byte from ns and split on ':'. For
					// "RECDATA:5000", keys[1] gives 5000, and exactly that many bytes are read and
					// passed to DataFormatter.DataSetFromByte. Any other first field, including an
					// empty line, leaves the empty DataSet created above as the result.
					string[] keys = strResponse.Split(new char[]{':'});
					if(keys[0] == "RECDATA")
					{
						// Func.ConvertToInt32 turns the length text into the size of the array
						// that ReciveStreamData allocates.
						msgTotalLen = Func.ConvertToInt32(keys[1]);
						byte[] recData = ReciveStreamData(msgTotalLen,ref ns);
						dataSet = DataFormatter.DataSetFromByte(recData);
					}					
				}
                
				ns.Close();			
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
			// Reached only when no exception occurred; the result is the empty DataSet unless a
			// "RECDATA" header was received.
			return dataSet;
		}

        /// <summary>
        /// 连接指定的远程服务器执行SQL命令
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="port"></param>
        /// <param name="command"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataSet CallRemoteDataSet(string serverIP, int port, string command, MessageBody msg)
        {
            string strResponse = "";
            DataSet dataSet = new DataSet();
            try
            {
                Int32 msgTotalLen;
                byte[] buffer = Serializer.MessageToBytes(msg);

                IPAddress oIP = IPAddress.Parse(serverIP);
                // This local iep hides the shared field, so this overload neither needs nor
                // changes the endpoint set by TestConnect(); the exchange is otherwise the same as
                // above.
                IPEndPoint iep = new IPEndPoint(oIP, port);

                clientSocket = new TcpClient();
                clientSocket.Connect(iep);

                //发送请求命令
                string strCmd = command + ":" + buffer.Length.ToString();
                NetworkStream ns = clientSocket.GetStream();
                StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
                StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
                sw.WriteLine(strCmd);
                sw.Flush();

                //不返回内容
                strCmd = sr.ReadLine();
                if (strCmd == "SENDSQL")
                {
                    SendStreamData(ref ns, buffer);
                    //返回数据
                    strResponse = ReadLine(ns);
                    string[] keys = strResponse.Split(new char[] { ':' });
                    if (keys[0] == "RECDATA")
                    {
                        msgTotalLen = Func.ConvertToInt32(keys[1]);
                        byte[] recData = ReciveStreamData(msgTotalLen, ref ns);
                        dataSet = DataFormatter.DataSetFromByte(recData);
                    }
                }

                ns.Close();
            }
            catch (Exception e)
            {
                throw new Exception(BAD_MSG);
            }
            finally
            {
                clientSocket.Close();
            }
            return dataSet;
        }

        #region public string CallRemoteService(string command,byte[] buff)
		/// <summary>
		/// 传输不可序列化数据
		/// </summary>
		/// <param name="command"></param>
		/// <param name="buff"></param>
		/// <returns></returns>
		public static string CallRemoteService(string command,byte[] buff)
		{
			string	strResponse="";
			try
			{
				// Same exchange as the MessageBody overload, except that the caller supplies the
				// bytes, so nothing is serialized and the header carries buff.Length.
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);

				//发送请求命令
				string strCmd = command+":"+buff.Length.ToString();
				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				sw.WriteLine(strCmd);
				sw.Flush();

				strCmd = sr.ReadLine();
				if(strCmd == "SENDSQL")
				{
					SendStreamData(ref ns,buff);					
					//补充操作
					strResponse = sr.ReadToEnd();
				}
				ns.Close();
				
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
			return strResponse;
		}
        #endregion

        #region 连接指定服务，调用返回执行结果
        /// <summary>
        /// 连接指定服务，调用返回执行结果
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="port"></param>
        /// <param name="command"></param>
        /// <param name="buff"></param>
        /// <returns></returns>
        public static string CallRemoteService(string serverIP, int port, string command, byte[] buff)
        {
            string strResponse = "";
            try
            {
                // Builds its own endpoint from serverIP and port; serverIP must be a literal
                // address, because IPAddress.Parse does no name lookup.
                clientSocket = new TcpClient();
                IPAddress oIP = IPAddress.Parse(serverIP);
                IPEndPoint iep = new IPEndPoint(oIP, port);
                clientSocket.Connect(iep);

                //发送请求命令
                string strCmd = command + ":" + buff.Length.ToString();
                NetworkStream ns = clientSocket.GetStream();
                StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
                StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
                sw.WriteLine(strCmd);
                sw.Flush();

                strCmd = sr.ReadLine();
                if (strCmd == "SENDSQL")
                {
                    SendStreamData(ref ns, buff);
                    //补充操作
                    strResponse = sr.ReadToEnd();
                }
                ns.Close();

            }
            catch (Exception e)
            {
                throw new Exception(BAD_MSG);
            }
            finally
            {
                clientSocket.Close();
            }
            return strResponse;
        }
        #endregion

        /// <summary>
        /// 传输文件
        /// </summary>
        /// <param name="localFullFileName"></param>
        /// <param name="remoteRelativeFileName"></param>
        /// <returns></returns>
        public static string CallSendFileService(string localFullFileName, string remoteRelativeFileName)
		{
			string strResponse="";

			// The command line separates its fields with ':', so colons in the remote name become
			// '>' to keep the line splittable; "a:b.txt" is sent as "a>b.txt".
			remoteRelativeFileName = remoteRelativeFileName.Replace(":",">");
			try
			{
				FileInfo fi = new FileInfo(localFullFileName);
				// For a missing local file, reading Length throws FileNotFoundException before any
				// connection is opened, and the caller gets BAD_MSG.
				long fileLen = fi.Length;


				clientSocket = new TcpClient();
				clientSocket.Connect(iep);

				//发送请求命令
				string strCmd = "UPFILE:"+remoteRelativeFileName+":"+fileLen.ToString();
				
				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				BinaryWriter bw = new BinaryWriter(ns);
				sw.WriteLine(strCmd);
				sw.Flush();

				//接收服务器对请求的确认
				strCmd = sr.ReadLine();
				// File bytes go out only after "TRANSBEGIN". A 20000-byte file is written in
				// pieces of 8192, 8192 and 3616 bytes. With any other answer nothing is sent, and
				// the next line is still read as the result.
				if(strCmd == "TRANSBEGIN")
				{
					//传输文件内容
					FileStream inFile = fi.OpenRead();                        
					try                       
					{
						byte[] buffer = new byte[8*1024];                           
						int bytesRead;                            
						while ((bytesRead = inFile.Read(buffer, 0, buffer.Length)) != 0)                           
						{                               
							bw.Write(buffer, 0, bytesRead);                           
						}                       
					}
					finally                       
					{
						inFile.Close();                       
					}
				}

				//接收服务器对请求的响应
				strResponse = sr.ReadLine();

				// The result is the single line the server writes after the body, or null if it
				// closes without sending one.
				ns.Close();

				return strResponse;
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}		
		}

        #region 发送指定服务器
        /// <summary>
        /// 传输文件
        /// </summary>
        /// <param name="localFullFileName"></param>
        /// <param name="remoteRelativeFileName"></param>
        /// <returns></returns>
        public static string CallSendFileService(string command,string localFullFileName, string remoteRelativeFileName)
        {
            string strResponse = "";

            // Same as the overload above, except that the caller chooses the command word at the
            // front of the header in place of "UPFILE".
            remoteRelativeFileName = remoteRelativeFileName.Replace(":", ">");
            try
            {
                FileInfo fi = new FileInfo(localFullFileName);
                long fileLen = fi.Length;


                clientSocket = new TcpClient();
                clientSocket.Connect(iep);

                //发送请求命令
                string strCmd = command + ":" + remoteRelativeFileName + ":" + fileLen.ToString();

                NetworkStream ns = clientSocket.GetStream();
                StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
                StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
                BinaryWriter bw = new BinaryWriter(ns);
                sw.WriteLine(strCmd);
                sw.Flush();

                //接收服务器对请求的确认
                strCmd = sr.ReadLine();
                if (strCmd == "TRANSBEGIN")
                {
                    //传输文件内容
                    FileStream inFile = fi.OpenRead();
                    try
                    {
                        byte[] buffer = new byte[8 * 1024];
                        int bytesRead;
                        while ((bytesRead = inFile.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            bw.Write(buffer, 0, bytesRead);
                        }
                    }
                    finally
                    {
                        inFile.Close();
                    }
                }

                //接收服务器对请求的响应
                strResponse = sr.ReadLine();

                ns.Close();

                return strResponse;
            }
            catch (Exception e)
            {
                throw new Exception(BAD_MSG);
            }
            finally
            {
                clientSocket.Close();
            }
        }
        #endregion

        /// <summary>
        /// 从远程下载文件
        /// </summary>
        /// <param name="remoteRelativeFileName"></param>
        /// <param name="localFullFileName"></param>
        /// <returns></returns>
        public static bool CallDownFileService(string remoteRelativeFileName, string localFullFileName)
		{
			// Returns true only when the server answered "RECFILE" and all of its declared bytes
			// were written locally; any other answer returns false without creating a local file.
			bool blnResult = false;
			FileStream outFile=null;
			BinaryReader br=null;

			remoteRelativeFileName = remoteRelativeFileName.Replace(":",">");
			try
			{
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);

				//发送请求命令
				string strCmd = "DOWNFILE:" + remoteRelativeFileName;
				
				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				BinaryWriter bw = new BinaryWriter(ns);
				sw.WriteLine(strCmd);
				sw.Flush();

				//接收服务器对请求的确认
				strCmd = sr.ReadLine();
                string[] keysCmd = strCmd.Split(new char[] { ':' });
                // The answer needs at least three ':'-separated fields with the byte count third,
                // as in "RECFILE:x:20000". Fewer fields, a non-numeric count or a closed
                // connection throws, and the caller gets BAD_MSG.
                if(keysCmd[0] == "RECFILE")
				{
                    long msgTotalLen = long.Parse(keysCmd[2]);
					//传输文件内容
                    br = new BinaryReader(ns);
					
					// FileMode.Create overwrites any existing local file; the file is opened
					// before the first "OK" tells the server to start sending.
					outFile = new FileStream(localFullFileName,FileMode.Create, System.IO.FileAccess.Write);
					//发送请求确认
					sw.WriteLine("OK");
					// This "OK" is written only after sr has read the "RECFILE" line, so file
					// bytes sent in answer to it arrive after sr's last read and are taken from ns
					// by br.
					sw.Flush();
					try                       
					{
                        //8k缓存
                        byte[] buffer = new byte[8 * 1024];
						int bytesRead;                            
						while (msgTotalLen > 0)                           
						{  
							bytesRead = br.Read(buffer,0,8*1024);
							if(bytesRead == 0)
								break;
                            outFile.Write(buffer, 0, bytesRead);
							// With 20000 declared bytes, reads of 8192, 8192 and 3616 bring the
							// count to 0. A read of 0 means the connection ended early and leaves
							// the count positive, so the result stays false.
							msgTotalLen-=bytesRead;
						}                       
						// 连接在收满声明的长度前关闭时，文件不完整，不算成功
						blnResult = msgTotalLen <= 0;
					}
					finally                       
					{
						//调用时文件发送报错
						//兼容其他文件服务器时出错
						outFile.Close();                       
					}
					// A second "OK" follows the received body; closing sw also closes the
					// underlying network stream.
					sw.WriteLine("OK");
					sw.Flush();
					sw.Close();
				}

				return blnResult;
			}
			catch
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}

		}
        #region 连接指定服务器下载文件
        /// <summary>
        /// 连接指定服务器下载文件
        /// </summary>
        /// <param name="remoteRelativeFileName"></param>
        /// <param name="localFullFileName"></param>
        /// <returns></returns>
        public static bool CallDownFileService(string command,string remoteRelativeFileName, string localFullFileName)
        {
            bool blnResult = false;
            FileStream outFile = null;
            BinaryReader br = null;

            // Same exchange with a caller-chosen command word, but the empty catch below turns any
            // failure, including a missing or malformed answer, into a false result instead of an
            // exception.
            remoteRelativeFileName = remoteRelativeFileName.Replace(":", ">");
            try
            {
                clientSocket = new TcpClient();
                clientSocket.Connect(iep);

                //发送请求命令
                string strCmd = command + ":" + remoteRelativeFileName;

                NetworkStream ns = clientSocket.GetStream();
                StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
                StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
                BinaryWriter bw = new BinaryWriter(ns);
                sw.WriteLine(strCmd);
                sw.Flush();

                //接收服务器对请求的确认
                strCmd = sr.ReadLine();
                string[] keysCmd = strCmd.Split(new char[] { ':' });
                if (keysCmd[0] == "RECFILE")
                {
                    long msgTotalLen = long.Parse(keysCmd[2]);
                    //传输文件内容
                    br = new BinaryReader(ns);

                    outFile = new FileStream(localFullFileName, FileMode.Create, System.IO.FileAccess.Write);
                    //发送请求确认
                    sw.WriteLine("OK");
                    sw.Flush();
                    try
                    {
                        //8k缓存
                        byte[] buffer = new byte[8 * 1024];
                        int bytesRead;
                        while (msgTotalLen > 0)
                        {
                            bytesRead = br.Read(buffer, 0, 8 * 1024);
                            if (bytesRead == 0)
                                break;
                            outFile.Write(buffer, 0, bytesRead);
                            msgTotalLen -= bytesRead;
                        }
                        // 连接在收满声明的长度前关闭时，文件不完整，不算成功
                        blnResult = msgTotalLen <= 0;
                    }
                    finally
                    {
                        //调用时文件发送报错
                        //兼容其他文件服务器时出错
                        outFile.Close();
                    }
                    sw.WriteLine("OK");
                    sw.Flush();
                    sw.Close();
                }
            }
            catch
            {
            }
            finally
            {
                clientSocket.Close();
            }
            return blnResult;
        }
        #endregion

        /// <summary>
        /// 获取远程试卷
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string CallRemotePaper(string path)
		{
			string strResponse="";
			try
			{
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);
				// Sends "GETPAPER2:" plus the path and returns the whole reply text read until the
				// server closes; unlike the file calls, colons in path are not replaced.
				string strCmd = "GETPAPER2:"+path;

				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				BinaryWriter bw = new BinaryWriter(ns);
				sw.WriteLine(strCmd);
				sw.Flush();

				strResponse = sr.ReadToEnd();
				ns.Close();
				return	strResponse;
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
		}

        /// <summary>
        /// 获取给定时间的远程试卷
        /// </summary>
        /// <param name="path"></param>
        /// <param name="strDate"></param>
        /// <returns></returns>
        public static string CallRemotePaper(string path, string strDate)
		{
			string strResponse="";
			try
			{
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);
				// Same request with the date as an extra field; a ':' inside path or strDate adds
				// further fields to the line.
				string strCmd = "GETPAPER2:"+path+":"+strDate;

				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				BinaryWriter bw = new BinaryWriter(ns);
				sw.WriteLine(strCmd);
				sw.Flush();

				strResponse = sr.ReadToEnd();
				ns.Close();
				return	strResponse;
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
		}

        /// <summary>
        /// 更新远程试卷
        /// </summary>
        /// <param name="path"></param>
        /// <param name="xmlPaper"></param>
        /// <returns></returns>
        public static string CallRemoteSavePaper(string path, XmlDocument xmlPaper)
		{
			string strResponse="";
			try
			{
				clientSocket = new TcpClient();
				clientSocket.Connect(iep);
				// The paper is written as XML straight onto ns, and only after the server answers
				// "SENDPAPER"; with any other answer the result is an empty string.
				string strCmd = "SAVEPAPER2:"+path;

				NetworkStream ns = clientSocket.GetStream();
				StreamReader sr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter sw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));

				XmlTextWriter xmlTextWriter = new XmlTextWriter(ns, Encoding.GetEncoding("GB2312"));

				sw.WriteLine(strCmd);
				sw.Flush();
				if(sr.ReadLine() == "SENDPAPER")
				{	
					// WriteTo sends the document's nodes through xmlTextWriter; the Flush must
					// come before the shutdown so that no buffered XML is left behind.
					xmlPaper.WriteTo(xmlTextWriter);
					xmlTextWriter.Flush();
					// Shutting down the send side marks the end of the XML for the server while
					// the socket can still receive the one-line result read next.
					clientSocket.Client.Shutdown(SocketShutdown.Send);
					strResponse = sr.ReadLine();
				}
				return	strResponse;
			}
			catch(Exception e)
			{
				throw new Exception(BAD_MSG);
			}
			finally
			{
				clientSocket.Close();
			}
		}

		/// <summary>
		/// Parserxml
		/// </summary>
		/// <param name="xmlData"></param>
		/// <returns></returns>
		public static DataSet XmlToDataSet(string xmlData)
		{
			// Returns null for an empty string and for any text that DataSet.ReadXml cannot load;
			// a null argument also ends in null, because StringReader rejects it inside the try.
			if (xmlData==string.Empty)
				return null;
			StringReader stream=null;
			XmlTextReader reader=null;
			try
			{    
				DataSet xmlDS = new DataSet();        
				stream = new StringReader(xmlData);        
				//从stream装载到XmlTextReader        
				reader = new XmlTextReader(stream);  
				//格式化XmlTextReader对象
				xmlDS.ReadXml(reader);
				return xmlDS;
			}
			catch(System.Exception)
			{       
				return null;    
			}
			finally
			{      
				if (reader!=null) reader.Close();    
			}
		}

		
		private static void SendStreamData(ref NetworkStream ns,byte[] buff)
		{
			//发送数据
			int total = buff.Length;

			// Writes buff in slices of at most 8 KB and flushes each one. For 20000 bytes the
			// slices start at 0, 8192 and 16384 with lengths 8192, 8192 and 3616. An empty buffer
			// sends nothing.
			int fromPos=0;//每次从指定的位置读起
			int toTotal  = total;
			int fixLen=0;//发送的固定长度
			BinaryWriter toServer = new BinaryWriter(ns);
			while(total>0)
			{
				//按指定长度发送
				fixLen = Math.Min(total,1024*8);
				toServer.Write(buff,fromPos,fixLen);	
				toServer.Flush();
				total-=fixLen;//剩下的数据
				fromPos+=fixLen;
			}

		}
		/// <summary>
		/// 逐字节读取服务器的一行应答，不预读紧随其后的数据（StreamReader 会把数据读进自己的缓冲区）
		/// </summary>
		private static string ReadLine(NetworkStream ns)
		{
			MemoryStream line = new MemoryStream();
			int b;
			// Stops at '\n' or at the end of the stream and drops every '\r', so
			// "RECDATA:5000\r\n" becomes "RECDATA:5000". At the end of the stream it returns
			// whatever was read, possibly an empty string.
			while ((b = ns.ReadByte()) != -1 && b != '\n')
			{
				if (b != '\r') line.WriteByte((byte)b);
			}
			return Encoding.GetEncoding("GB2312").GetString(line.ToArray());
		}

		private static byte[] ReciveStreamData(int total,ref NetworkStream ns)
		{
			//接收指定长度的数据
			byte[] buff = new byte[total];
			// Fills buff from its start. Each Read may return fewer bytes than requested, so the
			// position advances by the count actually received, and a Read of 0 (stream closed)
			// ends the loop.
			int fromPos=0;
			int fixLen=0;
			int receiveBytes = 0;

			BinaryReader fromServer = new BinaryReader(ns);
			while(total>0)
			{
				//按指定长度读取
				fixLen = Math.Min(total,1024*8);
				receiveBytes = fromServer.Read(buff,fromPos,fixLen);
				if(receiveBytes==0)
					break;
				total -=receiveBytes;//剩下的数据
				fromPos+=receiveBytes;
			}
			//完成信息接受
			return buff;
		}
	}
}
