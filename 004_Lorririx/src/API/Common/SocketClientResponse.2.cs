/*
 * Serves one TCP connection of an exam system. ClientResponse reads a single GB2312 command line,
 * splits it on colons and dispatches on the first token to handlers for licences, registration,
 * login, paper delivery, answer saving, file transfer, backups and remote SQL. Replies are text,
 * XML-serialized DataSets or length-prefixed byte blocks. Many exchanges are stop-and-wait: the
 * server sends a header, waits for a client line, then sends or receives raw bytes. The private
 * helpers wrap the same NetworkStream in fresh readers and writers, and closing any writer closes
 * that stream, so at most one command is served per connection. ExamService, CryptoFile and the
 * data-access classes do the domain work on paths built under the assembly's directory.
 */
using System;
using System.IO;
using System.Xml;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Data;
using Lorririx.NetExam;
using Lorririx.NetExam.BLL;

namespace Lorririx.API.Common
{
	/// <summary>
	/// Each instance wraps one accepted TcpClient, and every helper below works on that client's
	/// stream.
	/// </summary>
	public class SocketClientResponse
    {

        /// <summary>
        /// Receives the message from every catch block, always with EventLogEntryType.Error.
        /// </summary>
        private ExamEvrEventLog logHelper;
		private TcpClient  client = null;
		/// <summary>
		/// Reads .epp paper files into XmlDocuments and writes XmlDocuments back to them, for
		/// BEGIN, GETPAPER2, VIEWPAPER, SAVEPAPER2 and RecWholePaper.
		/// </summary>
		private CryptoFile crypt=null;
		private ExamService exam=null;
		/// <summary>
		/// Directory of the running assembly. It is the root for the licence file and for the TEMP,
		/// data and Material folders, for paths that clients name, and it is the boundary that
		/// InStartPath checks.
		/// </summary>
		private string StartPath = "";
		/// <summary>
		/// Ends in a backslash so command tokens can be appended directly; a StartPath of C:\Srv
		/// gives C:\Srv\ExamPage\.
		/// </summary>
		private string PaperFolder = "";
		/// <summary>
		/// Derives both paths before creating ExamService, which is handed StartPath.
		/// </summary>
		public SocketClientResponse(TcpClient clnt)
		{
			StartPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			PaperFolder =StartPath+@"\ExamPage\";
			client = clnt;
			crypt = new CryptoFile();
            exam = new ExamService(StartPath);
			logHelper = new ExamEvrEventLog(); 
		}

		/// <summary>
		/// 直接接收客户端指令，根据指令响应客户端的各种操作
		/// </summary>
		public void ClientResponse()
		{
			// A null client makes the call a no-op. Otherwise one command line is read and
			// answered, and the finally block closes the stream whatever happens.
			if (client!=null)
			{
				// These are declared outside the try so the catch can still report on sw and
				// finally can close ns. All six wrap the same NetworkStream.
				NetworkStream ns = null;
				StreamReader sr = null;
				StreamWriter sw = null;
				XmlTextWriter xtw = null;
				BinaryWriter bw = null;
				BinaryReader br = null;

                // The remote IP is stored with the student's line state after a successful BEGIN.
                string strIp = ((IPEndPoint)(client.Client.RemoteEndPoint)).Address.ToString();

				string CMD = "";

				int PORT=((IPEndPoint)(client.Client.RemoteEndPoint)).Port;
                string strPort = PORT.ToString();

				try
				{
					ns = client.GetStream();
					if (ns != null && ns.CanWrite && ns.CanRead)
					{
						// GB2312 is used for command text, headers and XML replies here. The
						// answer-saving helpers create their own readers with default encoding
						// instead.
						sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
						sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
						xtw = new XmlTextWriter(ns, Encoding.GetEncoding("GB2312"));
						bw = new BinaryWriter(ns);
						br = new BinaryReader(ns);
						// A command is one line of colon-separated tokens; LOGIN:S07:pw gives
						// Tokens {LOGIN, S07, pw}. ReadLine returns null when the client closes
						// without sending a line, and then nothing is answered.
						CMD = sr.ReadLine();
						if (CMD != null)
						{
							// Serializes command handling on this instance only.
							lock (this)
							{
								string[] Tokens = CMD.Split(':');
								// A command needs at least one argument token, so a bare word with
								// no colon falls through unanswered. Handlers index tokens
								// directly: a missing token throws IndexOutOfRangeException, and
								// the outer catch replies BAD:<message>.
								if (Tokens.Length > 1)
								{
									#region
									
									switch (Tokens[0])
									{
										case "CHKLIC":
										{
										
											// CHKLIC checks the licence file under StartPath and
											// sends the serialized RegInfo as text.
											RegInfo rg = SoftDog.CheckLicence(StartPath + @"\MogoExam.Licence");
											string strRg = Serializer.Serialize(rg);
											sw.Write(strRg);
											sw.Flush();
											sw.Close();

											break;
										}
										case "GETLIC":
                                            {
                                                // GETLIC hands Tokens[2] to CheckVersionUpdated.
                                                // True answers the line UPDATED; otherwise the
                                                // licence XML is written, or BAD:0 when GetLicence
                                                // yields null.
                                                if (exam.CheckVersionUpdated(Tokens[2]))
                                                {
                                                    sw.WriteLine("UPDATED");
                                                    sw.Flush();
                                                    sw.Close();

                                                }
                                                else
                                                {
                                                    XmlDocument xdoc1 = SoftDog.GetLicence(StartPath + @"\MogoExam.Licence");
                                                    if (xdoc1 != null)
                                                    {
                                                        xdoc1.WriteTo(xtw);
                                                        xtw.Flush();
                                                        xtw.Close();
                                                    }
                                                    else
                                                    {
                                                        sw.Write("BAD:0");
                                                        sw.Flush();
                                                        sw.Close();
                                                    }
                                                }

												break;
											
										}
										case "CHKREG":
										case "REGIN":
										{
											// CHKREG and REGIN share one handler. When the
											// registration flag is the string 1, the group DataSet
											// is sent as XML with its schema; otherwise the single
											// character 0 is sent.
											if (exam.getRegistOpenFlag() == "1")
											{
												DataSet modeds = exam.getGroupInfo();
												modeds.WriteXml(xtw,XmlWriteMode.WriteSchema);
												xtw.Flush();
												xtw.Close();
                                                
											}
											else
											{
												sw.Write("0");
												sw.Flush();
												sw.Close();
											}

											break;
										
										}
										case "REGIST":
										{
										
											// REGIST needs six tokens. The integer from
											// StudentRegist is written as decimal text.
											int returnInt4 = exam.StudentRegist(Tokens[1],Tokens[2],Tokens[3],Tokens[4],Tokens[5]);
											sw.Write(returnInt4);
											sw.Flush();
											sw.Close();

											break;
										
										}
										case "SETPWD":
										{
										
											int returnInt5 = exam.SetStudentPwd(Tokens[1],Tokens[2]);
											sw.Write(returnInt5);
											sw.Flush();
											sw.Close();

											break;
										
										}
										case "LOGIN":
										{
											DataSet modeds = null;
											// LoginCheck yields the stored password, or null for
											// an unknown id. The stored value is trimmed before
											// comparison but Tokens[2] is not. A match sends the
											// exam info as XML, a mismatch BAD:PWDERROR and an
											// unknown id BAD:-1.
											object studentPWD = exam.LoginCheck(Tokens[1]);
											if (studentPWD != null)
											{
												if (studentPWD.ToString().Trim() == Tokens[2])
												{

													modeds = exam.LoadExamInfo(Tokens[1]);
													modeds.WriteXml(xtw,XmlWriteMode.WriteSchema);
													xtw.Flush();
													xtw.Close();

												}
												else
												{
													sw.Write("BAD:PWDERROR");
													sw.Flush();
													sw.Close();
												}
											}
											else
											{
												sw.Write("BAD:-1");
												sw.Flush();
												sw.Close();
											}
											modeds = null;
									        
											break;
										
										}
										case "GETMODE":
										{
											// GETMODE takes its key from Tokens[2], not Tokens[1].
											// A null or table-less result answers BAD:-1.
											DataSet modeds = exam.getModeInfo(Tokens[2]);
											if (modeds != null && modeds.Tables.Count > 0 )
											{
												modeds.WriteXml(xtw,XmlWriteMode.WriteSchema);
												xtw.Flush();
												xtw.Close();

											}
											else
											{
												sw.Write("BAD:-1");
												sw.Flush();
												sw.Close();
											}

											modeds = null;
									        
											break;
										
										}
										case "GOIN":
										{
											// GOIN sends the same exam info as a successful LOGIN,
											// but without any password check.
											DataSet modeds = exam.LoadExamInfo(Tokens[1]);
											if (modeds != null && modeds.Tables.Count > 0)
											{
												modeds.WriteXml(xtw,XmlWriteMode.WriteSchema);
												xtw.Flush();
												xtw.Close();

											}
											else
											{
												sw.Write("BAD:-1");
												sw.Flush();
												sw.Close();
											}
											modeds = null;
									        
											break;
										
										}
										case "BEGIN":
										{
											XmlDocument xdoc;
											// Tokens[1] goes to GiveExamPaper as studentId and
											// Tokens[2] as examId. For example, BEGIN:S07:E01
											// names ExamPage\E01\S07\Paper_S07.epp.
											string PaperFile =PaperFolder+Tokens[2]+@"\"+Tokens[1]+@"\Paper_"+Tokens[1]+".epp";
											// A stored paper is reused only when a fourth token
											// equal to 4 is sent and the file exists. Every other
											// case generates a fresh paper.
											if( Tokens.Length>3 && Tokens[3]=="4" && File.Exists(PaperFile) )
											{
												xdoc = crypt.Read(PaperFile);
											}
											else
											{
												xdoc = this.GiveExamPaper(Tokens[1],Tokens[2]);
											}									
											if (xdoc!=null)
											{
												Encoding utfEncode9  = Encoding.GetEncoding("GB2312");
												// The length header counts GB2312 bytes of the XML
												// text, not characters, and is written without a
												// line break.
												byte[] encodeBytes9  = utfEncode9.GetBytes(xdoc.OuterXml);
												sw.Write("RECPAPER:"+encodeBytes9.Length);
												sw.Flush();
												// The first client line acknowledges the header. The
												// body is then sent, and sent again as long as the
												// next reply is RETRY. Any other line, including
												// null at end of stream, ends the loop.
												string CliAck = sr.ReadLine();
												do
												{
													bw.Write(encodeBytes9);
													bw.Flush();
													CliAck = sr.ReadLine();
												}while(CliAck=="RETRY");
												//发送试卷媒体文件

                                                SendAttachMedia(xdoc, ref ns);
												// PAPERSENDOVER follows the media files so the
												// client knows no more RECFILE headers are coming.
												// The line state is set to 1 with the client IP only
												// after all of this was written.
												sw.Write("PAPERSENDOVER");
												sw.Flush();
												sw.Close();
												xdoc = null;
												exam.UpdateStudentLineState(Tokens[1],Tokens[2],strIp,"1");
                                            }
											else
											{
												// BAD:2 means no paper could be read or generated;
												// GiveExamPaper returns null on failure.
												sw.Write("BAD:2");
												sw.Flush();
												sw.Close();
											}
											break;
										
										}
										case "GETPAPER2":
										{
											string PaperFile;
											// With exactly three tokens the suffix is Tokens[2];
											// otherwise getRecentDate supplies it. Tokens[1]
											// E01\S07 and suffix 3 give
											// ExamPage\E01\S07\Paper_S07(3).epp. Without a
											// backslash IndexOf gives -1, so Substring(0) uses the
											// whole token.
											if(Tokens.Length==3)
											{
												PaperFile = PaperFolder+Tokens[1]+@"\Paper_"+Tokens[1].Substring(Tokens[1].IndexOf(@"\")+1)+"("+Tokens[2]+").epp";
											}
											else
											{
												string recentDate = exam.getRecentDate(Tokens[1]);
												PaperFile = PaperFolder+Tokens[1]+@"\Paper_"+Tokens[1].Substring(Tokens[1].IndexOf(@"\")+1)+"("+recentDate+").epp";
											}
											XmlDocument xdoc = crypt.Read(PaperFile);
											xdoc.WriteTo(xtw);
											
											xtw.Flush();
											xtw.Close();
											xdoc = null;

											break;
										
										}
										case "VIEWPAPER":
										{
											// Tokens[2] packs two values separated by '|'.
											// VIEWPAPER:S07:E01|3 reads
											// ExamPage\E01\S07\Paper_S07(3).epp, and 3 is also
											// passed to getPaperRTF.
											string[] strKind = Tokens[2].Split('|');
											string PaperFile = PaperFolder+strKind[0]+@"\"+Tokens[1]+@"\Paper_"+Tokens[1]+"("+strKind[1]+").epp";
											XmlDocument xdoc = crypt.Read(PaperFile);
											if (xdoc!=null)
											{
                                                string txt = exam.getPaperRTF(Tokens[1], strKind[1], xdoc);
												Encoding utfEncode11  = Encoding.GetEncoding("GB2312");
												byte[] encodeBytes11  = utfEncode11.GetBytes(txt);
												sw.Write("RECPAPER:"+encodeBytes11.Length);
												sw.Flush();
												// Unlike BEGIN, one acknowledgement is awaited and
												// the body is sent once, with no RETRY loop. Closing
												// bw ends the connection.
												string nowAck = sr.ReadLine();
												bw.Write(encodeBytes11);
												bw.Flush();
												bw.Close();
												xdoc = null;

                                            }
											else
											{
												sw.Write("BAD:2");
												sw.Flush();
												sw.Close();
											}
											break;
										
										}
										case "HEARTBEAT":
										{

											{
												// Tokens[1] is two names joined by a backslash, and
												// they are passed in reverse order: HEARTBEAT:A\B
												// calls IsCanceled and UpdateTimeLost with (B, A). A
												// cancelled exam answers the line CANCEL; otherwise
												// the time is updated and the line OK is sent.
												string[] data12 = Tokens[1].Split('\\');
												if (exam.IsCanceled(data12[1],data12[0]))
												{
													sw.WriteLine("CANCEL");
													sw.Flush();
													sw.Close();
												}
												else
												{
													exam.UpdateTimeLost(data12[1],data12[0]);
													sw.WriteLine("OK");
													sw.Flush();
													sw.Close();

												}
											}
											break;
										
										}
										case "SAVEPAPER":
										{
											{
												// This uses the same cancel check and time update as
												// HEARTBEAT. A\B maps to ExamPage\A\B\Paper_B.epp,
												// which goes to RecPaperAnswer, and that method runs
												// its own SENDPAPER handshake.
												string[] data13 = Tokens[1].Split('\\');
												if (exam.IsCanceled(data13[1],data13[0]))
												{
													sw.WriteLine("CANCEL");
													sw.Flush();
													sw.Close();
												}
												else
												{
                                                    exam.UpdateTimeLost(data13[1],data13[0]);
													string paperfile1 = PaperFolder+Tokens[1]+@"\Paper_"+data13[1]+".epp";
													RecPaperAnswer(ref ns,paperfile1);
												}
											}
											break;

										}
										case "SAVEWHOLEPAPER":
										{
											// Text after the first backslash names the file, the
											// same way as in GETPAPER2, but with no suffix.
											string paperfile14 = PaperFolder+Tokens[1]+@"\Paper_"+Tokens[1].Substring(Tokens[1].IndexOf(@"\")+1)+".epp";
											RecWholePaper(paperfile14,ref ns);
											break;
										
										}
										case "SAVEPAPER2":
										{
											// This uses the GETPAPER2 naming with Tokens[2] as the
											// suffix in brackets.
											string PaperFile = PaperFolder+Tokens[1]+@"\Paper_"+Tokens[1].Substring(Tokens[1].IndexOf(@"\")+1)+"("+Tokens[2]+").epp";
											sw.WriteLine("SENDPAPER");
											sw.Flush();
											// ReadToEnd returns only once the client stops
											// sending. The client must therefore end its sending
											// side after the XML, and OK is then written back on
											// the still-open reverse direction.
											string str15 = sr.ReadToEnd();
											XmlDocument xdoc15 = new XmlDocument();
											xdoc15.LoadXml(str15);
											crypt.Write(ref xdoc15,PaperFile);
											sw.WriteLine("OK");
											sw.Flush();
											sw.Close();
											break;

										}
										case "TRANSFILE":
										{
											sw.WriteLine("TRANSBEGIN");
											sw.Flush();
											// The client streams a whole folder into
											// ExamPage\<Tokens[1]>\ using the SENDFILE/MKDIR
											// protocol of ReciveExamFiles, framed by TRANSBEGIN
											// and TRANSOVER.
											ReciveExamFiles(PaperFolder+Tokens[1]+@"\",ref ns);
											sw.Write("TRANSOVER");
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "COMMITPAPER":
										{
											string[] data17 = Tokens[1].Split('\\');
											// CANCEL is sent the same way as in HEARTBEAT.
											// Otherwise the answer file and the folder holding it
											// go to AcceptCommitPaperNew, which takes the answer
											// XML first and then the folder contents.
											if (exam.IsCanceled(data17[1],data17[0]))
											{
												sw.WriteLine("CANCEL");
												sw.Flush();
												sw.Close();
											}
											else
											{
												string paperfile17 = PaperFolder+Tokens[1]+@"\Paper_"+data17[1]+".epp";
                                                AcceptCommitPaperNew(ref ns, paperfile17, PaperFolder + Tokens[1] + @"\");
											}
											break;

										}
										case "UPFILE": //接收客户端提交的文件
										{
											// InStartPath resolves the combined path, so a token
											// with .. that leaves StartPath is refused. The
											// exception reaches the outer catch, which replies
											// BAD:<path>.
											if (!InStartPath(StartPath+@"\"+Tokens[1])) throw new UnauthorizedAccessException(Tokens[1]);
											sw.WriteLine("TRANSBEGIN");
											sw.Flush();
											// Tokens[2] is the byte count as decimal text.
											// ReciveFile replaces any existing file.
											ReciveFile(StartPath+@"\"+Tokens[1],Tokens[2],ref ns);
											sw.WriteLine("TRANSEND");
											sw.Flush();
											sw.Close();	
											break;
										}
										case "DOWNFILE": //发送服务端文件
										{
											if (!InStartPath(StartPath+@"\"+Tokens[1])) throw new UnauthorizedAccessException(Tokens[1]);
											// A missing file gets no reply before the close.
											// Otherwise the header line RECFILE:name:length waits
											// for one client line. A non-empty body waits for a
											// second line, while an empty file skips both the body
											// and that second wait.
											FileInfo fi = new FileInfo(StartPath+@"\"+Tokens[1]);
											if (fi.Exists)
											{
												sw.WriteLine("RECFILE:"+fi.Name+":"+fi.Length.ToString());
												sw.Flush();
												sr.ReadLine();
												if (fi.Length>0)
												{
													SendFile(fi,ref ns);
													sr.ReadLine();
												}	
											}
											sw.Close();	
											break;
										}
										case "UPPHOTO":
										{
											// Unlike UPFILE, the begin and end markers carry no
											// line break. The upload always lands at
											// TEMP\<Tokens[1]>.bmp before that path is passed to
											// UpdatePhoto.
											sw.Write("TRANSBEGIN");
											sw.Flush();
											ReciveFile(StartPath+@"\TEMP\"+Tokens[1]+".bmp", Tokens[2], ref ns);
											exam.UpdatePhoto(StartPath+@"\TEMP\"+Tokens[1]+".bmp", Tokens[1]);
											sw.Write("TRANSEND");
											sw.Flush();	
											sw.Close();
											break;
										}
										case "VIEWRESULT":
										{
											DataSet data21 = exam.getStudentResult(Tokens[1]);
											data21.WriteXml(xtw,XmlWriteMode.WriteSchema);
											xtw.Flush();
											xtw.Close();
											break;
										}
										case "VIEWERR":
										{
											// The whole token array, command name included, is
											// handed to getStudentErrLog.
											DataSet data22 = exam.getStudentErrLog(Tokens);
											data22.WriteXml(xtw,XmlWriteMode.WriteSchema);
											xtw.Flush();
											xtw.Close();
											break;
										}
										case "EXEQUERY": //客户端SQL执行命令
										{
											// This SENDSQL handshake is shared by EXEQUERY,
											// EXESCAL, EXECOMM, RNDSUBJ, JUDGEPAPER, WARNING and
											// CLSEXAM. The server replies SENDSQL, reads exactly
											// Tokens[1] bytes and deserializes them into a
											// MessageBody.
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total23 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data23 = ReciveStreamData(total23,ref ns);
											MessageBody cm3 = Serializer.BytesToMessage(data23);
											DataSet ds;
                                            // A null StoreId routes to UniDac; otherwise the
                                            // question store named by StoreId runs the query.
                                            if (cm3.StoreId != null)
                                            {
                                                QuestionStoreDac store3 = new QuestionStoreDac(cm3.StoreId);
                                                ds = store3.ExecuteQuery(cm3.SqlStringCollection, cm3.TableNameCollection);
                                            }
                                            else
                                            {
                                                ds = UniDac.ExecuteQuery(cm3.SqlStringCollection, cm3.TableNameCollection);
                                            }
											// The result goes back as a RECDATA:<length> line
											// followed by the raw bytes, with no closing marker.
											// The finally block then ends the connection.
											data23 = DataFormatter.DataSetToByte(ds);
											sw.WriteLine("RECDATA:"+data23.Length);
											sw.Flush();
											SendStreamData(data23,ref ns);
											break;
										
										}
										case "EXESCAL": //客户端SQL执行命令
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total24 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data24 = ReciveStreamData(total24,ref ns);
											MessageBody cm4 = Serializer.BytesToMessage(data24);
											// Only the first SQL string runs, with ParameterList.
											// A null scalar is sent as empty text.
											object idx = null;
                                            if (cm4.StoreId != null)
                                            {
                                                QuestionStoreDac store4 = new QuestionStoreDac(cm4.StoreId);
                                                idx = store4.ExecuteScalar(cm4.SqlStringCollection[0], cm4.ParameterList);
                                            }
                                            else
                                            {
                                                idx = UniDac.ExecuteScalar(cm4.SqlStringCollection[0], cm4.ParameterList);
                                            }
											string strx = "";
											if (idx!=null)
											{
												strx = idx.ToString();

											}
											sw.Write(strx);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "EXECOMM": //客户端SQL执行命令
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int len25 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data25 = ReciveStreamData(len25,ref ns);
											MessageBody cm5 = Serializer.BytesToMessage(data25);
											int i25=0;
                                            if (cm5.StoreId != null)
                                            {
                                                QuestionStoreDac store5 = new QuestionStoreDac(cm5.StoreId);
                                                // More than one statement runs as a batch without
                                                // parameters; a single statement uses ParameterList.
                                                // The integer result is the reply.
                                                if (cm5.SqlStringCollection.Length > 1)
                                                {
                                                    i25 = store5.ExecCommand(cm5.SqlStringCollection);
                                                }
                                                else
                                                {
                                                    i25 = store5.ExecCommand(cm5.SqlStringCollection[0], cm5.ParameterList);
                                                }
                                            }
                                            else
                                            {
                                                if (cm5.SqlStringCollection.Length > 1)
                                                {
                                                    i25 = UniDac.ExecCommand(cm5.SqlStringCollection);
                                                }
                                                else
                                                {
                                                    i25 = UniDac.ExecCommand(cm5.SqlStringCollection[0], cm5.ParameterList);
                                                }
                                            }
											sw.Write(i25);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "IMPORT": //客户端导入题库
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											// Here the byte count is the fourth token
											// (IMPORT:store:target:length), and an empty store
											// token selects UniDac. The payload is a serialized
											// DataTable.
											int total26 = Func.ConvertToInt32(Tokens[3]);										
											byte[] data26 = ReciveStreamData(total26,ref ns);
											DataTable tb26 = (DataTable)Serializer.BytesToObject(data26);
											int i26=0;
											if (Tokens[1]!=string.Empty)
											{
												QuestionStoreDac store6 = new QuestionStoreDac(Tokens[1]);
												i26=store6.ImportInto(tb26,Tokens[2]);
											}
											else
											{
												i26=UniDac.ImportInto(tb26,Tokens[2]);
											}
											sw.Write(i26);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "IMPORTSTORE":
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total27 = Func.ConvertToInt32(Tokens[3]);										
											byte[] data27 = ReciveStreamData(total27,ref ns);
											// The payload is a whole DataSet, and it always goes
											// to the store named by Tokens[1].
											DataSet ds27 = (DataSet)Serializer.BytesToObject(data27);
											int i27=0;
												QuestionStoreDac store7 = new QuestionStoreDac(Tokens[1]);
												i27=store7.ImportQuestions(ds27,Tokens[2]);
											
											sw.Write(i27);
											sw.Flush();
											sw.Close();
											break;
										
										}
										//取随机题目的题干标识
										case "RNDSUBJ":
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total28 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data28 = ReciveStreamData(total28,ref ns);
                                            MessageBody cm28 = Serializer.BytesToMessage(data28);
											QuestionStoreDac store28 = new QuestionStoreDac(cm28.StoreId);
											// The first SQL-string slot holds text converted to an
											// int, and the first table-name slot holds a name.
											// Both go to getRndSubjects, and the reply uses the
											// same RECDATA framing as EXEQUERY.
											DataSet ds = store28.getRndSubjects(Func.ConvertToInt32(cm28.SqlStringCollection[0]),cm28.TableNameCollection[0]);
											data28 = DataFormatter.DataSetToByte(ds);
											sw.WriteLine("RECDATA:"+data28.Length);
											sw.Flush();
											SendStreamData(data28,ref ns);
											break;
										
										}
										//取随机试卷标识
										case "RNDPAPER":
										{
											QuestionStoreDac store29 = new QuestionStoreDac(Tokens[1]);
											// The random paper id goes back as plain text, and the
											// stream is closed.
											sw.Write(store29.getRandomPaperId(Tokens[2]));
											sw.Flush();
									        sw.Close();
											break;
										
										}
										//关闭题库
										case "CLOSESTORE":
										{
											QuestionStoreDac store30 = new QuestionStoreDac(Tokens[1]);
											store30.Close();
											// TextWriter.Write(bool) sends the text True.
											sw.Write(true);
											sw.Flush();
											sw.Close();
											
											break;
										
										}
										case "MKDIR":
										{
											// The path is relative to StartPath after trimming. An
											// existing directory still answers OK.
											if (!Directory.Exists(StartPath+@"\"+Tokens[1].Trim())) Directory.CreateDirectory(StartPath+@"\"+Tokens[1].Trim());
											sw.Write("OK");
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "MKFILE":
										{
											// Same as MKDIR, but for an empty file; an existing
											// file is left as it is.
											if (!File.Exists(StartPath+@"\"+Tokens[1].Trim())) File.Create(StartPath+@"\"+Tokens[1].Trim());
											sw.Write("OK");
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "CREATSTORE":
										{
											string str33 = QuestionStoreService.CreateNewStore(Tokens[1]);
											sw.Write(str33);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "DELSTORE":
										{
											// Colons separate tokens, so colons in a path are sent
											// as '>' and restored here: C>\bak becomes C:\bak.
											string str34 = QuestionStoreService.DelStore(Tokens[1],Tokens[2].Replace(">",":"));
											sw.Write(str34);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "ATTACHSTORE":
										{
											string str35 = QuestionStoreService.AttachStore(Tokens[1]);
											sw.Write(str35);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "COPYSTORE":
										{
											string str36 = QuestionStoreService.CopyStore(Tokens[1],Tokens[2]);
											sw.Write(str36);
											sw.Flush();
											sw.Close();
											break;
										
										}
										//备份数据库
										case "BACKUPDB":
										{
											string bakFile;
											// An empty token asks backupSysDataBase for a new
											// backup. Otherwise the token is an existing path,
											// with '>' standing for ':', and it must resolve
											// inside StartPath.
											if (Tokens[1]==string.Empty)
											{
												bakFile = exam.backupSysDataBase(StartPath);
											}
											else
											{
												bakFile = Tokens[1].Replace(">",":");
												if (!InStartPath(bakFile)) throw new UnauthorizedAccessException(bakFile);
											}
											// An empty backup path skips the file transfer.
											// Otherwise the file is sent with the same RECFILE
											// handshake as DOWNFILE. OK follows in both cases.
											if (bakFile != "")
											{
												FileInfo fi = new FileInfo(bakFile);
												sw.WriteLine("RECFILE:"+fi.Name+":"+fi.Length.ToString());
												sw.Flush();
												sr.ReadLine();
												if (fi.Length>0)
												{
													SendFile(fi,ref ns);
													sr.ReadLine();
												}								
											}
											
											sw.Write("OK");
											sw.Flush();
											sw.Close();
											break;
										
										}
										//恢复数据库
										case "RESTOREDB":
										{
											sw.WriteLine("TRANSBEGIN");
											sw.Flush();
											// The upload always lands in TEMP\temp.bak first, with
											// Tokens[2] as its length. An empty Tokens[1] unpacks
											// it into StartPath\data. Otherwise the target, which
											// must resolve inside StartPath, is deleted and
											// replaced by moving the upload there.
											ReciveFile(StartPath+@"\TEMP\temp.bak",Tokens[2],ref ns);
											if (Tokens[1]==string.Empty)
											{
												FileSystemHelper.DeCompress(StartPath+@"\TEMP\temp.bak",StartPath+@"\data");
											}
											else
											{
												if (!InStartPath(Tokens[1].Replace(">",":"))) throw new UnauthorizedAccessException(Tokens[1]);
												FileSystemHelper.DeleteFile(Tokens[1].Replace(">",":"));
												File.Move(StartPath+@"\TEMP\temp.bak",Tokens[1].Replace(">",":"));
											}

											sw.WriteLine("OK");
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "JUDGEPAPER":
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total39 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data39 = ReciveStreamData(total39,ref ns);
											MessageBody cm39 = Serializer.BytesToMessage(data39);
											// The store id and SQL-string list go to JudgePaper,
											// and its text result is the reply.
											string ss = exam.JudgePaper(cm39.StoreId,cm39.SqlStringCollection);
											sw.Write(ss);
											sw.Flush();
											sw.Close();
											break;
										
										}
										case "WARNING":
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total40 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data40 = ReciveStreamData(total40,ref ns);
											MessageBody cm40 = Serializer.BytesToMessage(data40);
                                            string ss40 = "";
                                            // Each SQL-string slot holds an IP address, and each
                                            // gets WARNING through SendMessage. Only the last
                                            // result is returned, or empty text when the list is
                                            // empty.
                                            foreach (string sip in cm40.SqlStringCollection)
                                            {
                                                ss40 = SendMessage(sip, "WARNING");
                                            }
                                            sw.Write(ss40);
                                            sw.Flush();
                                            sw.Close();
											break;
										
										}
										case "CLSEXAM":
										{
											sw.WriteLine("SENDSQL");
											sw.Flush();
											int total41 = Func.ConvertToInt32(Tokens[1]);										
											byte[] data41 = ReciveStreamData(total41,ref ns);
											MessageBody cm41 = Serializer.BytesToMessage(data41);
                                            string ss41 = "";
                                            // Every online student's ComputeName value is messaged
                                            // CLSEXAM before CloseExam runs. The reply is OK
                                            // whatever those sends returned.
                                            DataTable dtable = exam.getOnlineStudents(cm41.StoreId, cm41.SqlStringCollection);
                                            foreach (DataRow drow in dtable.Rows)
                                            {
                                                ss41 = SendMessage(drow["ComputeName"].ToString().Trim(), "CLSEXAM");
                                            }
                                            int res = exam.CloseExam(cm41.StoreId, cm41.SqlStringCollection);
                                            sw.Write("OK");
                                            sw.Flush();
                                            sw.Close();
											break;
										
										}
										case "DOWNEXAM":
										{
											// The service's text result is relayed unchanged;
											// UPRESULT below follows the same pattern.
											string ss42 = exam.DownLoadExam(Tokens[1],1103,Tokens[2]);
                                            sw.Write(ss42);
                                            sw.Flush();
                                            sw.Close();
											break;
										
										}
										case "UPRESULT":
										{
											string ss43 = exam.UploadResult(Tokens[1], 1103, Tokens[2]);
                                            sw.Write(ss43);
                                            sw.Flush();
                                            sw.Close();
											break;
										
										}
									}
									
									#endregion
								}
							}

						}
					}
				}
				catch (Exception ex)
				{
                    // CMD is null when reading failed, hence the ?? fallback. Only the command
                    // name is logged, not its arguments.
                    string strmsg = string.Format("响应客户端函数出错,异常消息为:{0} At: {1} Source:{2}", ex.Message, (CMD ?? "").Split(':')[0], ex.Source);
                    logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
					// sw is null when the failure came before the writers were made, and the
					// stream may already be closed. The inner catch absorbs that second failure.
					try
					{
						sw.Write("BAD:"+ex.Message);
						sw.Flush();
						sw.Close();
					}
					catch{}
				}
				finally
				{
					// Closing again after a handler has closed a writer on this stream has no
					// effect, and this call also ends the single-command exchange.
					if (ns != null) ns.Close();
				}

			}
		}

		/// <summary>
		/// 布置试卷
		/// </summary>
		/// <param name="studentId"></param>
		/// <param name="examId"></param>
		/// <returns></returns>
		private XmlDocument GiveExamPaper(string studentId,string examId)
		{
			try
			{
                // Failures are logged and turned into null, which BEGIN answers with BAD:2.
                return PaperProductor.ExamPageIssue(StartPath, studentId, examId);
			}
			catch (Exception ex)
			{
                string strmsg = string.Format("生成试卷出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
				return null;
			}

		}

        /// <summary>
        /// 发送考试所有文件
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="ns"></param>
        /// <param name="startIndx"></param>
        private void SendExamFiles(string strPath, ref NetworkStream ns, int startIndx)
        {
            // Mirrors a directory tree to the client. The first startIndx characters are cut from
            // each path to make it relative: with strPath X:\P\E01 and startIndx 5, the client
            // gets MKDIR:E01. Subdirectories are announced and recursed before the files of the
            // same level, and .epp files are never sent. Every header waits for one client line,
            // and a non-empty body waits for another.
            StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
            StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
            if (strPath.Length > startIndx)
            {
                sw.Write("MKDIR:" + strPath.Substring(startIndx));
                sw.Flush();
                sr.ReadLine();
            }
            string[] strDirs = Directory.GetDirectories(strPath);
            foreach (string strsub in strDirs)
            {
                SendExamFiles(strsub, ref ns, startIndx);
            }
            string[] strFiles = Directory.GetFiles(strPath);
            foreach (string strfile in strFiles)
            {
                FileInfo fi = new FileInfo(strfile);
                if (fi.Extension != ".epp")
                {
                    sw.Write("RECFILE:" + fi.FullName.Substring(startIndx) + ":" + fi.Length);
                    sw.Flush();
                    sr.ReadLine();
                    if (fi.Length > 0)
                    {
                        SendFile(fi, ref ns);
                        sr.ReadLine();
                    }
                }
            }

        }

        private void SendAttachMedia(XmlDocument xdoc, ref NetworkStream ns)
        {
            StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
            StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
            // The root element must carry a StoreId attribute and each Descript node an Image
            // attribute; otherwise a NullReferenceException reaches ClientResponse's catch. Images
            // resolve under Material\store_<StoreId>\, and blank or missing files are skipped
            // silently. Per-file framing matches DOWNFILE, but the header has no line break.
            string storeId = xdoc.DocumentElement.Attributes["StoreId"].Value;
            string strPath = StartPath + @"\Material\store_" + storeId + @"\";
            XmlNodeList nlist = xdoc.SelectNodes(@"//Descript");
            foreach (XmlNode node1 in nlist)
            {
                string image = node1.Attributes["Image"].Value;
                if (image.Trim() != string.Empty)
                {
                    FileInfo fi = new FileInfo(strPath + image);
                    if (fi.Exists)
                    {
                        sw.Write("RECFILE:" + fi.Name + ":" + fi.Length);
                        sw.Flush();
                        sr.ReadLine();
                        if (fi.Length > 0)
                        {
                            SendFile(fi, ref ns);
                            sr.ReadLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="ns"></param>
        private void SendFile(FileInfo fi,ref NetworkStream ns)
		{
			// Copies the file to the stream in 8 KB chunks. Errors are only logged, so the caller
			// still waits for the client's acknowledgement even after a partial send.
			BinaryWriter bw = new BinaryWriter(ns);
            try
            {
                long len = fi.Length;
                using (FileStream fs = fi.OpenRead())
                {
                    byte[] buff = new byte[8192];
                    int readLen;
                    while ((readLen = fs.Read(buff, 0, 8192)) != 0)
                    {
                        bw.Write(buff,0,readLen);
                    }
                }
            }
            catch (Exception ex)
            {
                string strmsg = string.Format("发送文件出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
            }
		}

		/// <summary>
		/// 发送数据流
		/// </summary>
		/// <param name="buff"></param>
		/// <param name="ns"></param>
		private void SendStreamData(byte[] buff,ref NetworkStream ns)
		{
			BinaryWriter bw = new BinaryWriter(ns);
			// Splits the buffer into writes of at most 8192 bytes, each flushed: 20000 bytes go
			// out as 8192, 8192 and 3616. An empty buffer writes nothing. Errors are logged, not
			// rethrown.
			int total = buff.Length;
			int start = 0;
			int left = total;
			int dataSend = 0;
			try
			{
                while (left > 0)
				{
                    dataSend = Math.Min(left, 8192);
					// Write data to the stream.
                    bw.Write(buff,start,dataSend);
					bw.Flush();
                    start += dataSend;
                    left -= dataSend;
                }
            }
            catch (Exception ex)
            {
                string strmsg = string.Format("发送数据流出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
            }
		}

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="strIP"></param>
        /// <param name="Msg"></param>
        /// <returns></returns>
		private string SendMessage(string strIP,string Msg)
		{
            // A blank address returns empty text without connecting. The address must be a literal
            // IP for IPAddress.Parse, and port 2001 is used. One line is written and the
            // connection closed without waiting for a reply. Any failure returns BAD:<message>;
            // success returns OK.
            if (strIP.Trim() == string.Empty) return "";
			TcpClient tc = null;
			try
			{
				IPAddress Local = IPAddress.Parse(strIP); 
				IPEndPoint ip = new IPEndPoint(Local,2001);
				tc  = new TcpClient();
				tc.Connect(ip);
				NetworkStream ns = tc.GetStream();
				StreamReader ssr = new StreamReader(ns,Encoding.GetEncoding("GB2312"));
				StreamWriter ssw = new StreamWriter(ns,Encoding.GetEncoding("GB2312"));
				ssw.WriteLine(Msg);
				ssw.Flush();
				ns.Close();
			}
			catch(Exception eee)
			{
				return "BAD:"+eee.Message;
			}
            finally
            {
                if (tc != null) tc.Close();
            }
			return "OK";
		}

            
    /// <summary>
    		/// 获取考生答案
    		/// </summary>
    		/// <param name="ns"></param>
    		/// <returns></returns>
    		private string RecPaperAnswer(ref NetworkStream ns,string PaperFile)
    		{
    			// These readers and writers use the default UTF-8 encoding, not GB2312, and the
    			// payload is decoded as UTF-16 (Encoding.Unicode). The handshake is SENDPAPER,
    			// then the client sends the byte count as a line, then OK, then the bytes.
    			StreamReader sr = new StreamReader(ns);
    			StreamWriter sw = new StreamWriter(ns);
    			BinaryReader br = new BinaryReader(ns);
    			string lastTxt="";
    			sw.Write("SENDPAPER");
    			sw.Flush();
    			try
    			{
    				int total = Func.ConvertToInt32(sr.ReadLine());
    				byte[] bytcli = new byte[total];
    				sw.Write("OK");
    				sw.Flush();
    				int startIndex=0;
    				int rdlen;
    				//心跳问题 11.12.26
    				byte[] rdbuff = new byte[8192];
    				// Reads until the announced count has arrived or the stream ends. A short
    				// stream leaves zero bytes at the tail of bytcli; for example, a total of
    				// 10000 can arrive as 8192 and then 1808.
    				while (total > 0)
    				{
    					rdlen = br.Read(rdbuff, 0, 8192);
    					if (rdlen == 0) {break;}
    					for (int i=0;i<rdlen;i++)
    					{
    						bytcli[startIndex+i]=rdbuff[i];
    					}
    					total-=rdlen;
    					startIndex+=rdlen;
    				}
    				lastTxt = Encoding.Unicode.GetString(bytcli);
    				// The text is empty only when the announced length is 0. A failed save answers
    				// SAVEWHOLEPAPER, the same word as the command that RecWholePaper serves.
    				if (lastTxt != string.Empty)
    				{
                        if (exam.SavePaperAnswer(PaperFile, lastTxt, ""))
    					{
    						sw.Write("SAVEOK");
    						sw.Flush();
    					}
    					else
    					{
    						sw.Write("SAVEWHOLEPAPER");
    						sw.Flush();
    					}
    				}
    				else
    				{
    					sw.Write("SAVEBAD");
    					sw.Flush();
    				}
    			}
    			catch (Exception ex)
    			{
                    sw.Write("SAVEBAD");
                    sw.Flush();
                    string strmsg = string.Format("试卷保存出错,异常消息为:{0} At {1}", ex.Message, ex.StackTrace);
                    logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
    			}
                // Closing sw closes the NetworkStream too, so the caller cannot write after this
                // returns.
                sw.Close();
                sr.Close();
                br.Close();
    			return lastTxt;
    		}

        /// <summary>
        /// 接收考生交卷
        /// </summary>
        /// <param name="ns"></param>
        /// <returns></returns>
        private void AcceptCommitPaper(ref NetworkStream ns, string PaperFile, string PaperPath)
        {
            // Uses the same framing as RecPaperAnswer. The answer text goes to AcceptResult, and a
            // non-empty acknowledgement is stored with SavePaperAnswer before the student folder
            // is received. Empty text or an empty acknowledgement gives SAVEBAD; a failed save
            // gives SAVEWHOLEPAPER.
            StreamReader sr = new StreamReader(ns);
            StreamWriter sw = new StreamWriter(ns);
            BinaryReader br = new BinaryReader(ns);
            string xmldoc = "";

            try
            {
                sw.Write("SENDPAPER");
                sw.Flush();
                int total = Func.ConvertToInt32(sr.ReadLine());

                byte[] bytcli = new byte[total];
                sw.Write("OK");
                sw.Flush();
                int startIndex = 0;
                int rdlen;
                //心跳问题 11.12.26
                byte[] rdbuff = new byte[8192];
                while (total > 0)
                {
                    rdlen = br.Read(rdbuff, 0, 8192);
                    if (rdlen == 0) { break; }
                    for (int i = 0; i < rdlen; i++)
                    {
                        bytcli[startIndex + i] = rdbuff[i];
                    }
                    total -= rdlen;
                    startIndex += rdlen;
                }
                xmldoc = Encoding.Unicode.GetString(bytcli);
                if (xmldoc != string.Empty)
                {
                    string strAck = exam.AcceptResult(xmldoc);
                    if (strAck != string.Empty)
                    {
                        if (exam.SavePaperAnswer(PaperFile, xmldoc, strAck))
                        {
                            sw.WriteLine("TRANSBEGIN");
                            sw.Flush();
                            ReciveExamFiles(PaperPath, ref ns);
                            sw.Write("TRANSOVER");
                            sw.Flush();
                        }
                        else
                        {
                            sw.Write("SAVEWHOLEPAPER");
                            sw.Flush();
                        }
                    }
                    else
                    {
                        sw.Write("SAVEBAD");
                        sw.Flush();
                    }
                }
                else
                {
                    sw.Write("SAVEBAD");
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                string strmsg = string.Format("接收交卷出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
                sw.Write("SAVEBAD");
                sw.Flush();
            }
            sw.Close();
            sr.Close();
            br.Close();
        }
        /// <summary>
        /// 新的交卷接收方式,接收答卷后再接收考生目录
        /// </summary>
        /// <param name="ns"></param>
        /// <param name="PaperFile"></param>
        /// <param name="PaperPath"></param>
        private void AcceptCommitPaperNew(ref NetworkStream ns, string PaperFile, string PaperPath)
        {
            // The answer is parsed as XML first, so malformed text throws into the catch and
            // answers SAVEBAD before any folder transfer. The folder is received and TRANSOVER
            // sent before AcceptResult stores the result, so a failure there still appends SAVEBAD
            // after TRANSOVER.
            StreamReader sr = new StreamReader(ns);
            StreamWriter sw = new StreamWriter(ns);
            BinaryReader br = new BinaryReader(ns);
            string xmldoc = "";

            try
            {
                sw.Write("SENDPAPER");
                sw.Flush();
                int total = Func.ConvertToInt32(sr.ReadLine());

                byte[] bytcli = new byte[total];
                sw.Write("OK");
                sw.Flush();
                int startIndex = 0;
                int rdlen;
                //心跳问题 11.12.26
                byte[] rdbuff = new byte[8192];
                while (total > 0)
                {
                    rdlen = br.Read(rdbuff, 0, 8192);
                    if (rdlen == 0) { break; }
                    for (int i = 0; i < rdlen; i++)
                    {
                        bytcli[startIndex + i] = rdbuff[i];
                    }
                    total -= rdlen;
                    startIndex += rdlen;
                }
                xmldoc = Encoding.Unicode.GetString(bytcli);
                XmlDocument xdoc=new XmlDocument();
                xdoc.LoadXml(xmldoc);
                if (xdoc != null)
                {
                    sw.WriteLine("TRANSBEGIN");
                    sw.Flush();
                    ReciveExamFiles(PaperPath, ref ns);
                    sw.Write("TRANSOVER");
                    sw.Flush();
                    exam.AcceptResult(xdoc,PaperFile);
                }
                else
                {
                    sw.Write("SAVEBAD");
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                string strmsg = string.Format("接收交卷出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
                sw.Write("SAVEBAD");
                sw.Flush();
            }
            sw.Close();
            sr.Close();
            br.Close();
        }
        /// <summary>
        /// 接收完整的交卷
        /// </summary>
        /// <param name="PaperFile"></param>
        /// <param name="ns"></param>
        private void RecWholePaper(string PaperFile, ref NetworkStream ns)
        {
            StreamReader sr = new StreamReader(ns);
            StreamWriter sw = new StreamWriter(ns);
            BinaryReader br = new BinaryReader(ns);
            string xmldoc;
            sw.Write("SENDPAPER");
            sw.Flush();
            try
            {
                // int.Parse throws on a malformed length, which is answered with SAVEBAD. A zero
                // length decodes to empty text, and nothing is written before the close.
                int total = int.Parse(sr.ReadLine());
                byte[] bytcli = new byte[total];
                sw.Write("OK");
                sw.Flush();
                int startIndex = 0;
                int rdlen;
                //心跳问题 11.12.26
                byte[] rdbuff = new byte[8192];
                while (total > 0)
                {
                    rdlen = br.Read(rdbuff, 0, 8192);
                    if (rdlen == 0)
                    {
                        break;
                    }
                    for (int i = 0; i < rdlen; i++)
                    {
                        bytcli[startIndex + i] = rdbuff[i];
                    }
                    total -= rdlen;
                    startIndex += rdlen;
                }
                xmldoc = Encoding.Unicode.GetString(bytcli);
                if (xmldoc != "")
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(xmldoc);
                    // The received paper replaces any existing file outright through crypt.Write.
                    if (File.Exists(PaperFile)) File.Delete(PaperFile);
                    crypt.Write(ref xdoc, PaperFile);
                    sw.Write("SAVEOK");
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                string strmsg = string.Format("接收完整方式交卷出错,异常消息为:{0}", ex.Message);
                logHelper.WriteLog(strmsg, System.Diagnostics.EventLogEntryType.Error);
                sw.Write("SAVEBAD");
                sw.Flush();
            }
            sw.Close();
            sr.Close();
            br.Close();

        }

        private void ReciveExamFiles(string strPath, ref NetworkStream ns)
        {
            StreamReader sr = new StreamReader(ns, Encoding.GetEncoding("GB2312"));
            StreamWriter sw = new StreamWriter(ns, Encoding.GetEncoding("GB2312"));
            string str, strDir;
            // Prepares the target folder first. Existing subdirectories are removed with
            // Func.DelTree while top-level files stay; a missing folder is created.
            if (Directory.Exists(strPath))
            {
                string[] strDirs = Directory.GetDirectories(strPath);
                for (int i = 0; i < strDirs.Length; i++)
                {
                    strDir = strDirs[i];
                    Func.DelTree(strDir);
                }
            }
            else
            {
                Directory.CreateDirectory(strPath);
            }
            string[] RvScnd;
            do
            {
                // Each client line is SENDFILE:name:length or MKDIR:name, both relative to
                // strPath. Any other first token ends the transfer, and the caller then sends
                // TRANSOVER. A null line at end of stream throws NullReferenceException into the
                // caller's catch.
                str = sr.ReadLine();
                RvScnd = str.Split(':');
                if (RvScnd[0] == "SENDFILE")
                {
                    // A zero-length file is created and acknowledged once. Any other file is
                    // acknowledged before and after its bytes.
                    if (RvScnd[2].Trim() == "0")
                    {
                        File.Create(strPath + RvScnd[1].Trim());
                        sw.Write("OK");
                        sw.Flush();
                    }
                    else
                    {
                        sw.Write("OK");
                        sw.Flush();
                        ReciveFile(strPath + RvScnd[1].Trim(), RvScnd[2].Trim(), ref ns);
                        sw.Write("OK");
                        sw.Flush();
                    }
                }
                else if (RvScnd[0] == "MKDIR")
                {
                    if (!Directory.Exists(strPath + RvScnd[1].Trim())) Directory.CreateDirectory(strPath + RvScnd[1].Trim());
                    sw.Write("OK");
                    sw.Flush();
                }
                else
                {
                    return;
                }
            } while (true);
        }
        /// <summary>
        /// 接收文件
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="FileLen"></param>
        /// <param name="ns"></param>
        private void ReciveFile(string FileName,string FileLen,ref NetworkStream ns)
		{
			// long.Parse throws on a malformed length. Parent folders are created and an old file
			// deleted before writing. Bytes go straight to disk until the count is met or the
			// stream ends, which leaves a partial file. finally closes the file even when a read
			// throws.
			long len = long.Parse(FileLen);
			BinaryReader br = new BinaryReader(ns);
            string strDir = Path.GetDirectoryName(FileName);
            if (!Directory.Exists(strDir)) Directory.CreateDirectory(strDir);
            if (File.Exists(FileName)) File.Delete(FileName);
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);

            try
            {
                byte[] buff = new byte[8192];
                while (len > 0)
                {
                    int rdlen = br.Read(buff, 0, 8192);
                    if (rdlen == 0)
                    {
                        break;
                    }
                    fs.Write(buff, 0, rdlen);
                    len -= rdlen;
                }
            }
            finally
            {
                fs.Close();
            }
		}
        /// <summary>
        /// 接收数据流
        /// </summary>
        /// <param name="total"></param>
        /// <param name="ns"></param>
        /// <returns></returns>
		private byte[] ReciveStreamData(int total,ref NetworkStream ns)
		{
			// Reads into buff in requests of at most 8192 bytes: a total of 10000 requests 8192
			// and then at most 1808. If the stream ends early the rest stays zero and the array
			// keeps the announced size. A total of 0 returns an empty array.
			byte[] buff = new byte[total];
			int bufferPos=0;
			int totalLen=0;
			int len;
			BinaryReader br = new BinaryReader(ns);
            while (total > 0)
            {
                totalLen = Math.Min(total, 8192);
                len = br.Read(buff, bufferPos, totalLen);
                if (len == 0) { break; }
                total -= len;
                bufferPos += len;
            }
            return buff;
		}


		private bool InStartPath(string path)
		{
			// GetFullPath resolves .. segments before the prefix test, and the trailing backslash
			// keeps sibling folders out. With StartPath C:\App, C:\App\..\x becomes C:\x and
			// fails, and C:\AppData\f fails as well, while C:\APP\f passes because case is
			// ignored.
			string root = Path.GetFullPath(StartPath + @"\");
			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			
		}
	}
}
