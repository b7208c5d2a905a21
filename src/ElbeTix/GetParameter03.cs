/*
 * Reads and updates the DocBribelia5 agent's configuration and registers the agent with a manager
 * server over TCP. The install folder comes from the path value under
 * Software\ralmeno\DocBribelia5, either cached once in the static path field or re-read by
 * getpath. The Data\VCEnv.cfg and Data\SP2003\Env.cfg files beneath it are edited with
 * XmlDocument. Editing VCEnv.cfg spans calls through the shared static doc: ReadVCEnv loads it,
 * the caller changes the returned element, and docsave writes it back.
 */
#region Namespaces

using System;
using System.Xml;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using System.Security;
#endregion

namespace ElbeTix
{
    public class GetParameter03
    {
        #region Member Variables

        /// <summary>
        /// Shared by ReadVCEnv and docsave; a later ReadVCEnv replaces its contents, so pending
        /// edits must be saved first.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Evaluated once, when the type initializes, so later registry changes are not seen here.
        /// It is null when the key or value is missing; concatenation then treats it as empty,
        /// giving paths such as \Data\VCEnv.cfg on the current drive.
        /// </summary>
        public static string path = Registry.LocalMachine.OpenSubKey(@"Software\ralmeno\DocBribelia5")?.GetValue("path")?.ToString();

        #endregion
        #region Constructors declaration

        public GetParameter03()
        { }
        #endregion

        #region Methods
        /// <summary>
        /// check if sql server is installed and which version it is
        /// </summary>
        /// <returns>the flag of sql server version</returns>
        public static string getsqlserver()
        {
            // Returns "1" when either Service Manager tools key under the 80 or 90 folder exists,
            // and "2" when neither does or the lookup throws.
            string sqlserver = "";
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey sqlserver2000 = LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\80\Tools\Service Manager");
                RegistryKey sqlserver2005 = LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\90\Tools\Service Manager");

                if (sqlserver2000 != null || sqlserver2005 != null)
                {
                    sqlserver = "1";
                }
                else
                {
                    sqlserver = "2";
                }
            }
            catch (Exception)
            {
                sqlserver = "2";
            }

            return sqlserver;
        }

        /// <summary>
        /// check if the machine has sharepoint 03
        /// </summary>
        /// <returns>sharpoint 03 ture is installed or false is not installed</returns>
        public static bool getsharepoint(EventLog mylog)
        {
            // Scans all installed services for this exact, case-sensitive display name and stops
            // at the first match. The result is logged as an information entry every time,
            // including after a logged error, in which case it stays false.
            bool sharepoint = false;
            try
            {
                ServiceController[] sc = ServiceController.GetServices();
                foreach (ServiceController s in sc)
                {
                    if (s.DisplayName == "SharePoint Timer Service")
                    {
                        sharepoint = true;
                        break;
                    }
                }

            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in getsharepoint information: " + e.ToString(), EventLogEntryType.Error);
            }
            mylog.WriteEntry("sharepoint " + sharepoint.ToString());

            return sharepoint;
        }
        /// <summary>
        /// read VCEnv.cfg to ready for changing the port number
        /// </summary>
        /// <returns>xmlnode </returns>
        public static XmlNode ReadVCEnv(EventLog mylog)
        {
            try
            {
                // A null resolver keeps Load from fetching external DTDs or entities that the file
                // references.
                doc.XmlResolver = null;
                doc.Load(path + "\\Data\\VCEnv.cfg");
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in ReadVCEnv information :"+e.Message, EventLogEntryType.Error);
            }

            // After a failed load only the error is logged, and the returned element may be null,
            // so callers must check it before editing.
            return doc.DocumentElement;
        }
        /// <summary>
        /// save the port number in VCEnv.cfg
        /// </summary>
        public static void docsave(EventLog mylog)
        {
            try
            {
                // Writes the shared doc back to the file ReadVCEnv loaded, using the cached static
                // path. Errors are logged and not rethrown, so the caller cannot tell that a save
                // failed.
                doc.Save(path + "\\Data\\VCEnv.cfg");
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in docsave information :" + e.Message, EventLogEntryType.Error);
            }
           
        }
        /// <summary>
        /// get the installation address of DocBribelia5
        /// </summary>
        /// <returns> string the installation address</returns>
        public static string getpath(EventLog mylog)
        { string path = "";
            // This local path hides the static field of the same name. The registry is re-read on
            // every call; a missing key or value throws, is logged, and leaves the empty string as
            // the result.
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey DocBribelia5 = LocalMachine.OpenSubKey(@"Software\ralmeno\DocBribelia5");
                path = DocBribelia5.GetValue("path").ToString();
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in getpath information :" + e.Message, EventLogEntryType.Error);
            }
            return path;
        }
        /// <summary>
        /// logging the agent in the server
        /// </summary>
        /// <param name="ServerName">the server's name</param>
        /// <param name="ServerPort">the server's port</param>
        /// <param name="hostname">the hostname</param>
        /// <param name="fullhostname">the fullhostname</param>
        /// <param name="clientport">the clientport</param>
        /// <param name="type">the type</param>
        /// <param name="domain">the domain</param>
        /// <param name="pwd">the pwd</param>
        /// <param name="user">the user</param>
        public static void SendMessageToManager(string ServerName, string ServerPort, string hostname, string fullhostname, string clientport03,
           string  type, string domain, string pwd, string user, EventLog mylog)
        {
            // This version is reported when data\version.txt is absent or unreadable; otherwise
            // the file's first line replaces it. An empty file makes ReadLine return null, which
            // leaves the version attribute empty.
            string agentVersion = "1.0.0.0";
            StreamReader sr;
            try
            {
                if (File.Exists(path + "\\data\\version.txt"))
                {
                    sr = null;
                    try
                    {
                        sr = new StreamReader(path + "\\data\\version.txt", System.Text.Encoding.UTF8);
                        agentVersion = sr.ReadLine();
                    }
                    catch
                    { }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }
                    }
                }
            }
            catch
            { }

            // SecurityElement.Escape turns <, >, &, quotes and apostrophes in each free-text value
            // into entity references, so a value cannot end its attribute early. The cpus and
            // windowsCpuHz values come from getagentsysteminfo, and the remaining attributes are
            // fixed.
            string data = "<Request type=\"0\" ><AgentInfo host=\"" + SecurityElement.Escape(hostname) + "\" hostFullName=\"" + SecurityElement.Escape(fullhostname) + "\" version=\"" + SecurityElement.Escape(agentVersion) + "\" port=\"" + SecurityElement.Escape(clientport03) + "\" type=\"" + SecurityElement.Escape(type) + "\" default=\"false\" defLogin=\"true\" cpus=\"" + getagentsysteminfo.getcpunum().ToString() + "\" logLevel=\"2\" properties=\"\" domain=\"" + SecurityElement.Escape(domain) + "\" password=\"" + SecurityElement.Escape(pwd) + "\" windowsCpuHz=\"" + getagentsysteminfo.GetCPUFrequency().ToString() + "\" user=\"" + SecurityElement.Escape(user) + "\" update=\"true\" /></Request>";


            // Allows up to three attempts. The counter drops before each try, so the checks below
            // see the remaining count; the third attempt runs with tryTimes 0, which is when the
            // error box appears.
            int tryTimes = 3;

            bool isNeedReceived = true;//whether need to read server's confirm information or not

            while (tryTimes > 0)
            {
                tryTimes--;
                try
                {
                    //connect to the server
                    TcpClient tc = new TcpClient(ServerName, int.Parse(ServerPort));
                    // A read or write timeout throws inside its own try, is logged, and does not
                    // by itself cause a retry.
                    tc.ReceiveTimeout = 15000;
                    tc.SendTimeout = 30000;
                    NetworkStream ns = tc.GetStream();
                    byte[] sendMessageBytes = Encoding.UTF8.GetBytes(data);
                    // The 16-byte header holds 'P' in byte 0, zeros in bytes 1-3 and 8-15, and the
                    // UTF-8 body length big-endian in bytes 4-7. A 300-byte body, for example,
                    // gives bytes 4-7 of 00 00 01 2C.
                    byte[] sendMessageHeaderBytes = new byte[8 + 8];
                    sendMessageHeaderBytes[0] = (byte)'P';
                    sendMessageHeaderBytes[1] = 0;
                    int sendMessageLength = sendMessageBytes.Length;
                    sendMessageHeaderBytes[4] = (byte)((sendMessageLength >> 24) & 0xff);
                    sendMessageHeaderBytes[5] = (byte)((sendMessageLength >> 16) & 0xff);
                    sendMessageHeaderBytes[6] = (byte)((sendMessageLength >> 8) & 0xff);
                    sendMessageHeaderBytes[7] = (byte)((sendMessageLength >> 0) & 0xff);
                    try
                    {
                        mylog.WriteEntry("Begin to write to server");
                        // Sends the header and then the body; if either write fails, the error is
                        // logged and the code still goes on to read a reply.
                        ns.Write(sendMessageHeaderBytes, 0, sendMessageHeaderBytes.Length);
                        ns.Write(sendMessageBytes, 0, sendMessageBytes.Length);
                        mylog.WriteEntry("Writing to server is finished");
                    }
                    catch (Exception e)
                    {
                        mylog.WriteEntry("Error:try to write to server:" + e.Message, EventLogEntryType.Error);
                    }

                    if (isNeedReceived)
                    {
                        try
                        {
                            mylog.WriteEntry("Begin to read server");
                            // Reuses the send buffer for the reply header. A single Read may
                            // return fewer than 16 bytes: only a full header is parsed, and a
                            // short nonzero read skips parsing and ends the loop as if it
                            // succeeded.
                            int t =  ns.Read(sendMessageHeaderBytes, 0, sendMessageHeaderBytes.Length);
                            if (t == sendMessageHeaderBytes.Length)
                            {
                                // Decodes the reply length big-endian from bytes 4-7, mirroring
                                // the send side, so 00 00 00 40 gives 64. A top bit of 1 makes the
                                // length negative, and the array allocation then throws into the
                                // read catch.
                                int bodyLength = sendMessageHeaderBytes[4] << 24;
                                bodyLength += sendMessageHeaderBytes[5] << 16;
                                bodyLength += sendMessageHeaderBytes[6] << 8;
                                bodyLength += sendMessageHeaderBytes[7];
                                byte[] receivedMessageBodyBytes = new byte[bodyLength];
                                int read = 0, n = 1;
                                // Reads until the declared length has arrived or Read returns 0
                                // because the server closed; a short body is still decoded and
                                // logged.
                                while (read < bodyLength && n > 0)
                                {
                                    n = ns.Read(receivedMessageBodyBytes, read, bodyLength - read);
                                    read += n;
                                }
                                mylog.WriteEntry("Receive message from server:" + Encoding.UTF8.GetString(receivedMessageBodyBytes));
                            }
                            // Zero bytes means the server closed without replying. The code closes
                            // this connection, waits 2 seconds and retries, showing the error box
                            // only when no attempts remain.
                            if (t == 0)
                            {
                                if (tryTimes == 0)
                                {
                                    MessageBox.Show("Can't connect DocBribelia Manager. Try again", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                ns.Close();
                                tc.Close();
                                System.Threading.Thread.Sleep(2000);
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            mylog.WriteEntry("Error:try to read server :" + e.Message, EventLogEntryType.Error);
                        }
                    }
                    ns.Close();
                    tc.Close();
                }
                catch (Exception e)
                {
                    // Connection failures land here, including a non-numeric ServerPort rejected
                    // by int.Parse. The code logs the remaining count, shows the box after the
                    // last attempt, waits 1 second and retries.
                    mylog.WriteEntry("Error:try to connect server :" + tryTimes + " times" + e.Message, EventLogEntryType.Error);
                    if (tryTimes == 0)
                    {
                        MessageBox.Show("Can't connect DocBribelia Manager. Try again", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                // Any exchange other than a closed-without-reply read ends the loop, even if its
                // write or read logged an error.
                break;
            }
        }
        /// <summary>
        /// get the state of the registry value
        /// </summary>
        /// <returns>boolean if the installpath is exist</returns>
        public static bool getregistryvalue()
        {
            // Checks the value Installpath, not path. The result is true only when the key and
            // value exist and the value is non-empty; a missing key or value throws inside the try
            // and gives false.
            bool have = false;
            string tempstring;
            RegistryKey LocalMachine = Registry.LocalMachine;
            RegistryKey DocBribelia5 = LocalMachine.OpenSubKey(@"Software\ralmeno\DocBribelia5");
            try
            {
                tempstring = DocBribelia5.GetValue("Installpath").ToString();
                if (tempstring != "")
                {
                    have = true;
                }
            }
            catch (Exception)
            {
                have = false; ;
            }
            return have;
        }
        /// <summary>
        /// check if the str is num
        /// </summary>
        /// <param name="str">the string</param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // Char.IsNumber accepts any Unicode numeric character, not just 0-9. An empty string
            // returns true and null throws. For example, "10105" passes, while "-1" and "8.0"
            // fail.
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsNumber(str, i))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// set the borwse port to  browsing information
        /// </summary>
        /// <param name="BrowserPort">the port number</param>
        public static void SetBrowserPort(string BrowserPort, EventLog mylog)
        {
            try
            {
                // Uses getpath's fresh registry read rather than the cached static path. When the
                // file does not exist, nothing is written and nothing is logged.
                string Path = getpath(mylog);

                if (File.Exists(Path + "\\Data\\SP2003\\Env.cfg"))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(Path + "\\Data\\SP2003\\Env.cfg");

                    // The document's first node must be the root element. A leading XML
                    // declaration or comment makes this cast throw, and the catch logs it without
                    // saving.
                    XmlElement root = (XmlElement)doc.FirstChild;
                    root.SetAttribute("browserPort", BrowserPort);
                    doc.Save(Path + "\\Data\\SP2003\\Env.cfg");
                }
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error set attribute browerport information :" + e.Message, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// get the browing port number
        /// </summary>
        /// <returns>the port number</returns>
        public static string getBrowserPort(EventLog mylog)
        {
            // Returns the root's browserPort attribute, "10105" when that attribute is absent, and
            // an empty string when the file is missing or the read fails. Load and the root cast
            // sit outside the try, so a malformed file throws to the caller.
            string path = getpath(mylog);
            string port = "";
            if (File.Exists(path + "\\Data\\SP2003\\Env.cfg"))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(path + "\\Data\\SP2003\\Env.cfg");

                XmlElement root = (XmlElement)doc.FirstChild;
                try
                {
                    if (root.HasAttribute("browserPort"))
                    {
                        port = root.Attributes["browserPort"].Value;
                    }
                    else
                    {
                        port = "10105";
                    }
                }
                catch (Exception e)
                {
                    mylog.WriteEntry("Error get browsing information:" + e.Message, EventLogEntryType.Error);
                }


            }
            return port;
        }
        #endregion
    }
}
