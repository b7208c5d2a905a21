/*
 * Checks the installer's web, control and media service settings and then writes them into the
 * installed components' configuration files. The single method validates in this order: host
 * names, each enabled port, distinct ports across enabled pairs, then the optional service
 * account. Only after all of that passes does it touch disk. It flips WasCE between HTTP and HTTPS
 * in index.html, config-substitutions.properties and config.xml, and rewrites key=value lines in
 * several properties files with the entered hosts and ports. It finally stores or clears the
 * account entries in smmoss-job.properties. A failed check shows a message box and returns false,
 * while a failed file step writes to the mylog event log and returns false.
 */
using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Data.Odbc;
using System.Security.AccessControl;
using System.Security;
 
namespace ElbeTix
{
    public partial class GaldaLorInstall : System.Windows.Forms.Form
    {
        #region Check Panel WebSetting,DBSetting,NetSetting,MediaSetting
        /// <summary>
        /// Returns true when every check passes and every guarded file step completes; the form
        /// treats false as "stay on this panel". Validation returns before any file is opened, so a
        /// rejected entry leaves the files untouched. Once file work starts, an exception part way
        /// through can leave earlier files already rewritten. Errors while saving the account
        /// entries at the end are only logged and still lead to true.
        /// </summary>
        private bool panelWebDBNetMedia_Confirm()
        {
            // Gathers the untrimmed text of each nonempty port box, in the order control, media,
            // web. The same list goes to every BrimeNex.CheckPort call below, so it always
            // includes the port being checked as well as the other two.
            ArrayList PortList = new ArrayList();
            if (panelWebDBNetMedia_TB_DocBribeliaNet.Text != "")
            {
                PortList.Add(panelWebDBNetMedia_TB_DocBribeliaNet.Text);
            }
            if (panelWebDBNetMedia_TB_DocBribeliaMedia.Text != "")
            {
                PortList.Add(panelWebDBNetMedia_TB_DocBribeliaMedia.Text);
            }
            if (panelWebDBNetMedia_TB_ApacheTomcat.Text != "")
            {
                PortList.Add(panelWebDBNetMedia_TB_ApacheTomcat.Text);
            }

            // The host name box is overwritten with the machine's DNS name on every call, and
            // UpdateHostName is copied from it. This happens before any check, so both change even
            // when the method later returns false.
            panelWebDBNetMedia_TB_HostName.Text = Dns.GetHostName();
            UpdateHostName = panelWebDBNetMedia_TB_HostName.Text;
            // Address checks apply only to enabled boxes, so a disabled box may stay empty and its
            // value is still written into the files later.
            if (panelWebDBNetMedia_TB_TomcatHostName.Enabled)
            {
                if (panelWebDBNetMedia_TB_TomcatHostName.Text == "")
                {
                    MessageBox.Show("Web Service Address is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Focus goes back to the offending box so the user can correct it and confirm
                    // again.
                    panelWebDBNetMedia_TB_TomcatHostName.Focus();
                    return false;
                }
            }
            if (panelWebDBNetMedia_TB_DocBribeliaNetHostName.Enabled)
            {
                if (panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text == "")
                {
                    MessageBox.Show("Control Service Address is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaNetHostName.Focus();
                    return false;
                }
            }
            if (panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Enabled)
            {
                if (panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Text == "")
                {
                    MessageBox.Show("Media Service Address is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Focus();
                    return false;
                }
            }
            // Each enabled port box goes through the same four checks in order: not empty,
            // NetGetParameter.IsNum on the trimmed text, parse into the 1 to 65535 range, and
            // BrimeNex.CheckPort. The first failure stops the method.
            if (panelWebDBNetMedia_TB_DocBribeliaNet.Enabled)
            {
                if (panelWebDBNetMedia_TB_DocBribeliaNet.Text == "")
                {
                    MessageBox.Show("SMMOSS Control Service Port is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                    return false;
                }
                else
                {
                    if (!NetGetParameter.IsNum(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim()))
                    {
                        MessageBox.Show("SMMOSS Control Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                        return false;
                    }
                    // Whatever IsNum accepted, this rejects text that is not an int or is out of
                    // range. For example, "0" and "70000" both fail here, while " 8080 " passes
                    // because the text is trimmed first.
                    if (!int.TryParse(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim(), out int netPort) || netPort < 1 || netPort > 65535)
                    {
                        MessageBox.Show("SMMOSS Control Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                        return false;
                    }

                    // A null result means CheckPort accepted the port. Otherwise the returned
                    // string is shown as a port that can be used and is written into the box, so
                    // confirming again tries that suggestion. The test passes trimmed text, but
                    // the message and replacement calls pass the raw text.
                    if (BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim(), PortList) != null)
                    {
                        MessageBox.Show("SMMOSS Control Service Port (" + panelWebDBNetMedia_TB_DocBribeliaNet.Text + ") may already be using,the port  (" + BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaNet.Text, PortList) + ") can be used.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaNet.Text = BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaNet.Text, PortList);
                        panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                        return false;
                    }
                }
            }
            // Same four checks as the control port, applied to the media port; PortList still
            // holds all three texts.
            if (panelWebDBNetMedia_TB_DocBribeliaMedia.Enabled)
            {
                if (panelWebDBNetMedia_TB_DocBribeliaMedia.Text == "")
                {
                    MessageBox.Show("SMMOSS Media Service Control Port is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                    return false;
                }
                else
                {
                    if (!NetGetParameter.IsNum(panelWebDBNetMedia_TB_DocBribeliaMedia.Text.Trim()))
                    {
                        MessageBox.Show("SMMOSS Media Service Control Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                        return false;
                    }
                    if (!int.TryParse(panelWebDBNetMedia_TB_DocBribeliaMedia.Text.Trim(), out int mediaPort) || mediaPort < 1 || mediaPort > 65535)
                    {
                        MessageBox.Show("SMMOSS Media Service Control Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                        return false;
                    }
                    if (BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaMedia.Text.Trim(), PortList) != null)
                    {
                        MessageBox.Show("SMMOSS Media Service Control Port (" + panelWebDBNetMedia_TB_DocBribeliaMedia.Text + ") may already be using,the port  (" + BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaMedia.Text, PortList) + ") can be used.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_DocBribeliaMedia.Text = BrimeNex.CheckPort(panelWebDBNetMedia_TB_DocBribeliaMedia.Text, PortList);
                        panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                        return false;
                    }
                }

            }
            // Same four checks for the web port. Passing these also makes the value safe for the
            // Convert.ToInt32 comparisons that follow.
            if (panelWebDBNetMedia_TB_ApacheTomcat.Enabled)
            {
                if (panelWebDBNetMedia_TB_ApacheTomcat.Text == "")
                {
                    MessageBox.Show("SMMOSS Web Service Port is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_ApacheTomcat.Focus();
                    return false;
                }
                else
                {
                    if (!NetGetParameter.IsNum(panelWebDBNetMedia_TB_ApacheTomcat.Text.Trim()))
                    {
                        MessageBox.Show("SMMOSS Web Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_ApacheTomcat.Focus();
                        return false;
                    }
                    if (!int.TryParse(panelWebDBNetMedia_TB_ApacheTomcat.Text.Trim(), out int webPort) || webPort < 1 || webPort > 65535)
                    {
                        MessageBox.Show("SMMOSS Web Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_ApacheTomcat.Focus();
                        return false;
                    }
                    if (BrimeNex.CheckPort(panelWebDBNetMedia_TB_ApacheTomcat.Text.Trim(), PortList) != null)
                    {
                        MessageBox.Show("SMMOSS Web Service Port (" + panelWebDBNetMedia_TB_ApacheTomcat.Text + ") may already be using,the port  (" + BrimeNex.CheckPort(panelWebDBNetMedia_TB_ApacheTomcat.Text, PortList) + ") can be used.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_ApacheTomcat.Text = BrimeNex.CheckPort(panelWebDBNetMedia_TB_ApacheTomcat.Text, PortList);
                        panelWebDBNetMedia_TB_ApacheTomcat.Focus();
                        return false;
                    }
                }
            }
            // The pairwise checks run only after every enabled box has parsed successfully, so the
            // conversions here do not throw. Comparing numbers rather than text catches "08080"
            // against "8080" as a clash.
            if (panelWebDBNetMedia_TB_DocBribeliaMedia.Enabled && panelWebDBNetMedia_TB_DocBribeliaNet.Enabled)
            {
                if (Convert.ToInt32(panelWebDBNetMedia_TB_DocBribeliaMedia.Text.Trim()) == Convert.ToInt32(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Media Service Control Port,SMMOSS Control Service Port can't be same.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                    return false;
                }
            }
            // Media against web. Focus goes to the media box whichever of the two the user meant
            // to change.
            if (panelWebDBNetMedia_TB_DocBribeliaMedia.Enabled && panelWebDBNetMedia_TB_ApacheTomcat.Enabled)
            {
                if (Convert.ToInt32(panelWebDBNetMedia_TB_DocBribeliaMedia.Text.Trim()) == Convert.ToInt32(panelWebDBNetMedia_TB_ApacheTomcat.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Media Service Control Port,SMMOSS Web Service Port can't be same", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaMedia.Focus();
                    return false;
                }
            }

            // Control against web. Together these three checks require distinct values across
            // every enabled pair.
            if (panelWebDBNetMedia_TB_DocBribeliaNet.Enabled && panelWebDBNetMedia_TB_ApacheTomcat.Enabled)
            {
                if (Convert.ToInt32(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim()) == Convert.ToInt32(panelWebDBNetMedia_TB_ApacheTomcat.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Control Service Port,SMMOSS Web Service Port can't be same", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                    return false;
                }
            }


            // This try covers the account check and all file work. Any exception not caught by an
            // inner handler is logged and turns into false.
            try
            {
                //Check Username And Password For Windows Service
                string domain = "";

                // The account is verified only when its box is enabled and holds text. An empty or
                // disabled box skips logon checking entirely.
                if (panelWebDBNetMedia_TB_AccountName.Enabled && panelWebDBNetMedia_TB_AccountName.Text != "")
                {
                    if (panelWebDBNetMedia_TB_AccountName.Text == "" || panelWebDBNetMedia_TB_AccountPassword.Text == "")
                    {
                        MessageBox.Show("Server Account name or Password is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else
                    {
                        IntPtr tokenHandle = new IntPtr(0);
                        // The name must contain a backslash, as in "CORP\alice" or ".\alice". A
                        // bare user name is rejected before any logon attempt.
                        if (panelWebDBNetMedia_TB_AccountName.Text.IndexOf('\\') < 0)
                        {
                            MessageBox.Show("Your Account Name must like Domain or Machine\\User Name.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            panelWebDBNetMedia_TB_AccountName.Focus();
                            return false;
                        }

                        // "CORP\alice" splits into domain "CORP" and user "alice". Extra
                        // backslashes are ignored past the second part, so "a\b\c" gives user "b".
                        string[] infoArray = panelWebDBNetMedia_TB_AccountName.Text.Split('\\');
                        domain = infoArray[0];
                        String userName = infoArray[1];
                        String password = panelWebDBNetMedia_TB_AccountPassword.Text;
                        // "localhost" and "." in any case, and the exact DNS host name, all become
                        // ".", which LogonUser treats as the local account database.
                        if (domain.ToLower().Equals("localhost") || domain.ToLower().Equals(".") || domain.Equals(Dns.GetHostName()))
                        {
                            domain = ".";
                        }
                        if (domain != ".")
                        {
                            IntPtr bufPtr;
                            // For a non-local domain, the logon domain of the user running the
                            // installer is read at level 1. The entered domain, upper-cased, must
                            // equal it exactly, so installing under an account from a different
                            // domain is refused.
                            NetWkstaUserGetInfo(null, 1, out bufPtr);
                            WKSTA_USER_INFO_1 getinfo = new WKSTA_USER_INFO_1();
                            getinfo = (WKSTA_USER_INFO_1)Marshal.PtrToStructure(bufPtr, typeof(WKSTA_USER_INFO_1));
                            if (domain.ToUpper() != getinfo.wkui1_logon_domain)
                            {
                                MessageBox.Show("Invalid domain for installing the Manager.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                panelWebDBNetMedia_TB_AccountName.Focus();
                                return false;
                            }
                        }
                        // The credentials are tested by actually logging on. Only success or
                        // failure is used, and a failure reports a bad user name or password.
                        if (!LogonUser(userName, domain, password, 2, 0, out tokenHandle))
                        {
                            MessageBox.Show("Invalid User Name or Password.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            panelWebDBNetMedia_TB_AccountName.Focus();
                            return false;
                        }

                    }

                }
                else
                {
                    // Reached when the account box is disabled or empty. If bribeliaCheckBox1 is
                    // ticked an account is still required, because the AD entries written at the
                    // end come from these boxes.
                    if ((bribeliaCheckBox1.Checked) && (panelWebDBNetMedia_TB_AccountName.Text == ""))
                    {
                        MessageBox.Show("Account name or Password is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        panelWebDBNetMedia_TB_AccountName.Focus();
                        return false;
                    }
                }
                //Set Web Config

                if (panelWebDBNetMedia_CB_EnableHttp.Checked)
                {
                    // With the HTTPS box ticked, WasCE's index.html is read whole and every
                    // "URL=http:" becomes "URL=https:". Running this twice does no harm, since
                    // "URL=https:" does not contain "URL=http:". WriteLine adds one trailing line
                    // break to the rewritten text.
                    string strReplace = null;
                    StreamReader sr = new StreamReader(NetGetParameter.installpath() + "WasCE\\index.html");
                    strReplace = sr.ReadToEnd();
                    sr.Close();
                    strReplace = strReplace.Replace("URL=http:", "URL=https:");
                    StreamWriter sw = new StreamWriter(NetGetParameter.installpath() + "WasCE\\index.html");
                    sw.WriteLine(strReplace);
                    sw.Close();
                }
                string path = NetGetParameter.path;
                // stemp is the shared line buffer for every file loop below.
                string stemp = "";
                // These two NetGetParameter calls run in this order before any properties file
                // below is rewritten.
                NetGetParameter.Readdocave();
                NetGetParameter.docsave();
                //Set DocBribeliaControl Config Item
                if (File.Exists(paths + "\\SMMOSSControl\\etc\\smmoss-job.properties"))
                {
                    // Every properties file below is handled the same way: read all lines into
                    // readfile, then reopen the file and write them back. Blank lines and lines
                    // with no '=' are copied unchanged. For other lines, only the part after the
                    // first '=' is replaced when the key matches exactly, with no trimming, so
                    // "Smmoss.JobPort = 9000" would not match.
                    StreamReader sr = File.OpenText(paths + "\\SMMOSSControl\\etc\\smmoss-job.properties");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                String[] strArray = stemp.Split('=');
                                if (strArray.Length == 1)
                                {
                                    readfile.Add(stemp);
                                }
                                else
                                {
                                    // Both the job name and the job host take the control service
                                    // address, and the job port takes the control port text as
                                    // typed.
                                    if (strArray[0] == "Smmoss.JobName")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.JobHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.JobPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNet.Text;
                                    }
                                    // The line is rebuilt from every piece, so a value containing
                                    // '=' survives. For example, "k=a=b" with no match comes back
                                    // as "k=a=b", while a matched "Smmoss.JobPort=1=2" becomes
                                    // "Smmoss.JobPort=<port>=2".
                                    stemp = strArray[0];
                                    for (int i = 1; i < strArray.Length; i++)
                                    {
                                        stemp = stemp + "=" + strArray[i];
                                    }
                                    readfile.Add(stemp);
                                }
                            }
                        }
                        sr.Close();
                        
                    }
                    catch (Exception e)
                    {
                        // A read failure returns before the writer opens, so the file on disk is
                        // left as it was.
                        sr.Close();
                        mylog.WriteEntry("Reading smmoss-job.properties with error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    // Opening with append false truncates the file, so its new content comes only
                    // from readfile, in the original line order.
                    StreamWriter sw = new StreamWriter(paths + "\\SMMOSSControl\\etc\\smmoss-job.properties",false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing smmoss-job.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }
                //Change HTTP Port
                if (File.Exists(paths + "WasCE\\var\\config\\config-substitutions.properties"))
                {
                    // Port substitutions for WasCE. Unlike the loop above, unmatched lines are
                    // added exactly as read, and a matched key is written as key=value only,
                    // dropping any further '=' pieces.
                    StreamReader sr = File.OpenText(paths + "WasCE\\var\\config\\config-substitutions.properties");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                String[] strArray = stemp.Split('=');
                                if (strArray.Length == 1)
                                {
                                    readfile.Add(stemp);
                                }
                                else
                                {
                                    // Whichever of the HTTP and HTTPS keys is in use gets the
                                    // entered web port, and the other gets its stored old value.
                                    // For example, web port 8443 with HTTPS ticked writes
                                    // HTTPSPortPrimary=8443 and HTTPPortPrimary=OldWasCEPort.
                                    if (strArray[0] == "HTTPPortPrimary")
                                    {
                                        if (panelWebDBNetMedia_CB_EnableHttp.Checked == false)
                                        {
                                            strArray[1] = panelWebDBNetMedia_TB_ApacheTomcat.Text;
                                            stemp = strArray[0] + "=" + strArray[1];
                                        }
                                        else
                                        {
                                            strArray[1] = OldWasCEPort;
                                            stemp = strArray[0] + "=" + strArray[1];
                                        }
                                    }
                                    if (strArray[0] == "HTTPSPortPrimary")
                                    {
                                        if (panelWebDBNetMedia_CB_EnableHttp.Checked == true)
                                        {
                                            strArray[1] = panelWebDBNetMedia_TB_ApacheTomcat.Text;
                                            stemp = strArray[0] + "=" + strArray[1];
                                        }
                                        else
                                        {
                                            strArray[1] = OldHttpsPort;
                                            stemp = strArray[0] + "=" + strArray[1];
                                        }
                                    }
                                    readfile.Add(stemp);

                                }
                            }
                        }
                        sr.Close();
                    }
                    catch (Exception e)
                    {
                        sr.Close();
                        mylog.WriteEntry("Reading config-substitutions.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    StreamWriter sw = new StreamWriter(paths + "WasCE\\var\\config\\config-substitutions.properties", false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing config-substitutions.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }
                //Modify config.xml
                if (File.Exists(paths + "WasCE\\var\\config\\config.xml"))
                {
                    // Existence is tested under paths, but the document is loaded and saved
                    // through NetGetParameter.installpath(). The edits only take effect if both
                    // point at the same file.
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(NetGetParameter.installpath() + "WasCE\\var\\config\\config.xml");
                    XmlElement element = xmlDoc.DocumentElement;
                    foreach (XmlNode node in element.GetElementsByTagName("module"))
                    {
                        // Only the module whose name attribute matches this exact Geronimo Tomcat
                        // configuration string is edited; any other module is left alone.
                        if (node.Attributes["name"].Value == "org.apache.geronimo.configs/tomcat6/2.0.2/car")
                        {
                            XmlNodeList nodelist1 = node.ChildNodes;
                            foreach (XmlNode xmlnode in nodelist1)
                            {
                                // The SSL connector and the plain connector are always given
                                // opposite load values. HTTPS ticked gives SSL load="true" and
                                // plain "false", and unticked gives the reverse.
                                if (xmlnode.Attributes["name"].Value == "TomcatWebSSLConnector")
                                {
                                    if (panelWebDBNetMedia_CB_EnableHttp.Checked)
                                    {
                                        try
                                        {
                                            // When the element has no load attribute, the indexer
                                            // returns null and .Value throws. The catch then
                                            // creates and appends the attribute and sets it, so
                                            // the attribute exists afterwards either way.
                                            xmlnode.Attributes["load"].Value = "true";
                                        }
                                        catch (Exception)
                                        {
                                            XmlAttribute xmlnodenewAttribute = xmlDoc.CreateAttribute("load");
                                            xmlnode.Attributes.Append(xmlnodenewAttribute);
                                            xmlnode.Attributes["load"].Value = "true";
                                        }
                                        // Generates an RSA key pair in defaultServer.keystore
                                        // using the bundled JRE's keytool. The working directory
                                        // is the keystores folder, so the relative -keystore name
                                        // lands there. The validity is 36500 days, which is about
                                        // 100 years.
                                        Process p = new Process();
                                        p.StartInfo.FileName = NetGetParameter.installpath() + "JRE\\bin\\keytool.exe";
                                        p.StartInfo.WorkingDirectory = NetGetParameter.installpath() + "WasCE\\var\\security\\keystores";
                                        // Double quotes are stripped from the web host name
                                        // because it sits inside the quoted -dname value. A quote
                                        // there would end the argument early.
                                        p.StartInfo.Arguments = "-genkey -alias RalmeNoDocBribelia -keyalg RSA -keysize 1024 -keystore defaultServer.keystore -validity 36500 -dname \"CN=" + panelWebDBNetMedia_TB_TomcatHostName.Text.Replace("\"", "") + ",OU=DocBribelia,O=RalmeNo,L=Example City,ST=Example State,C=US\" -keypass KEYSTORE_PASSWORD -storepass KEYSTORE_PASSWORD";
                                        p.StartInfo.CreateNoWindow = false;
                                        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                        p.Start();
                                        // The wizard thread blocks until keytool exits, so the
                                        // keystore exists before config.xml is pointed at it.
                                        p.WaitForExit();
                                        XmlNodeList nodelist2 = xmlnode.ChildNodes;
                                        foreach (XmlNode node2 in nodelist2)
                                        {
                                            // keystoreFile is set to the keystore's path relative
                                            // to the WasCE root, which matches the folder keytool
                                            // just wrote into.
                                            if (node2.Attributes["name"].Value == "keystoreFile")
                                            {
                                                node2.InnerText = "var/security/keystores/defaultServer.keystore";
                                            }
                                            else if (node2.Attributes["name"].Value == "keystorePass")
                                            {
                                                // The stored keystorePass is the "{encrypted}"
                                                // prefix followed by the CryptoUtil encryption of
                                                // the same password given to keytool in -keypass and
                                                // -storepass. If one is changed, the other must
                                                // change with it.
                                                CryptoUtil cu = new CryptoUtil();
                                                cu.Initialize(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                                                node2.InnerText = "{encrypted}" + cu.Encrypt("KEYSTORE_PASSWORD");
                                            }
                                        }
                                    }
                                    if (panelWebDBNetMedia_CB_EnableHttp.Checked == false)
                                    {
                                        try
                                        {
                                            xmlnode.Attributes["load"].Value = "false";
                                        }
                                        catch (Exception)
                                        {
                                            XmlAttribute xmlnodenewAttribute = xmlDoc.CreateAttribute("load");
                                            xmlnode.Attributes.Append(xmlnodenewAttribute);
                                            xmlnode.Attributes["load"].Value = "false";
                                        }
                                    }
                                }
                                if (xmlnode.Attributes["name"].Value == "TomcatWebConnector")
                                {
                                    if (panelWebDBNetMedia_CB_EnableHttp.Checked)
                                    {
                                        try
                                        {
                                            xmlnode.Attributes["load"].Value = "false";
                                        }
                                        catch (Exception)
                                        {
                                            XmlAttribute xmlnodenewAttribute = xmlDoc.CreateAttribute("load");
                                            xmlnode.Attributes.Append(xmlnodenewAttribute);
                                            xmlnode.Attributes["load"].Value = "false";
                                        }

                                    }
                                    else
                                    {
                                        try
                                        {
                                            xmlnode.Attributes["load"].Value = "true";
                                        }
                                        catch (Exception)
                                        {
                                            XmlAttribute xmlnodenewAttribute = xmlDoc.CreateAttribute("load");
                                            xmlnode.Attributes.Append(xmlnodenewAttribute);
                                            xmlnode.Attributes["load"].Value = "true";
                                        }
                                    }
                                }
                            }

                        }
                    }
                    // The document is saved once, after every module has been processed, and only
                    // when the file existed.
                    xmlDoc.Save(NetGetParameter.installpath() + "WasCE\\var\\config\\config.xml");
                }
                // The web application is unpacked in a directory named like a .war file, and the
                // files below are read from inside that directory.
                string webinstallpath = paths + "\\WasCE\\repository\\smmoss\\smmoss\\2.0\\smmoss-2.0.war";

                // Runs on the web application directory with false before smmoss-web.properties is
                // read and rewritten below.
                SetEncryptProperty(webinstallpath, false);

                if (File.Exists(webinstallpath + "\\WEB-INF\\smmoss-web.properties"))
                {
                    StreamReader sr = File.OpenText(webinstallpath + "\\WEB-INF\\smmoss-web.properties");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                String[] strArray = stemp.Split('=');
                                if (strArray.Length == 1)
                                {
                                    readfile.Add(stemp);
                                }
                                else
                                {
                                    // Web name and web host both take the web service address. The
                                    // web port takes the web service port box, while
                                    // WebNetworkPort takes a separate box,
                                    // panelWebDBNetMedia_TB_WebPort, which the checks above do not
                                    // validate.
                                    if (strArray[0] == "Smmoss.WebName")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_TomcatHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.WebHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_TomcatHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.WebPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_ApacheTomcat.Text;
                                    }
                                    // The web application is also told where the control service
                                    // listens, using the same host and port written into
                                    // smmoss-job.properties.
                                    if (strArray[0] == "Smmoss.JobHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.JobPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNet.Text;
                                    }
                                    if (strArray[0] == "Smmoss.WebNetworkPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_WebPort.Text;
                                    }
                                    stemp = strArray[0];
                                    // The Jdbc.Password line is always replaced with
                                    // key=DERBY_PASSWORD, whatever value it held before. Every
                                    // other line is rebuilt from all its '=' pieces, as in the
                                    // earlier loops.
                                    switch (stemp)
                                    {
                                        case "Jdbc.Password":
                                            stemp = stemp + "=" + "DERBY_PASSWORD";
                                            readfile.Add(stemp);
                                            break;
                                        default:
                                            for (int i = 1; i < strArray.Length; i++)
                                            {
                                                stemp = stemp + "=" + strArray[i];
                                            }
                                            readfile.Add(stemp);
                                            break;
                                    }                                    
                                }
                            }
                        }
                        sr.Close();
                        
                    }
                    catch (Exception e)
                    {
                        sr.Close();
                        mylog.WriteEntry("Reading smmoss-web.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    StreamWriter sw = new StreamWriter(webinstallpath + "\\WEB-INF\\smmoss-web.properties", false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing smmoss-web.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }

                // The log4j SOCKET appender is pointed at the web service address. No other log4j
                // line is changed.
                if (File.Exists(webinstallpath + "\\WEB-INF\\classes\\log4j.properties"))
                {
                    StreamReader sr = File.OpenText(webinstallpath + "\\WEB-INF\\classes\\log4j.properties");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                String[] strArray = stemp.Split('=');
                                if (strArray.Length == 1)
                                {
                                    readfile.Add(stemp);
                                }
                                else
                                {
                                    if (strArray[0] == "log4j.appender.SOCKET.RemoteHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_TomcatHostName.Text;
                                    }
                                    stemp = strArray[0];
                                    for (int i = 1; i < strArray.Length; i++)
                                    {
                                        stemp = stemp + "=" + strArray[i];
                                    }
                                    readfile.Add(stemp);
                                }
                            }
                        }
                        sr.Close();
                    }
                    catch (Exception e)
                    {
                        sr.Close();
                        mylog.WriteEntry("Reading log4j.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    StreamWriter sw = new StreamWriter(webinstallpath + "\\WEB-INF\\classes\\log4j.properties", false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing log4j.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }
                if (File.Exists(paths + "\\SMMOSSMedia\\etc\\smmoss-media.properties"))
                {
                    StreamReader sr = File.OpenText(paths + "\\SMMOSSMedia\\etc\\smmoss-media.properties");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                String[] strArray = stemp.Split('=');
                                if (strArray.Length == 1)
                                {
                                    readfile.Add(stemp);
                                }
                                else
                                {
                                    // The media service takes its own port and address, plus the
                                    // control service host and port so it can reach the control
                                    // service.
                                    if (strArray[0] == "Smmoss.MediaPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaMedia.Text;
                                    }
                                    if (strArray[0] == "Smmoss.MediaHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.MediaName")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.JobHost")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text;
                                    }
                                    if (strArray[0] == "Smmoss.JobPort")
                                    {
                                        strArray[1] = panelWebDBNetMedia_TB_DocBribeliaNet.Text;
                                    }

                                    // An empty storage type defaults to "fs". For example,
                                    // "DocBribeliaMedia.StorageType=" splits into two pieces with
                                    // an empty value and becomes
                                    // "DocBribeliaMedia.StorageType=fs", while an existing value
                                    // is kept.
                                    if (strArray[0] == "DocBribeliaMedia.StorageType" && strArray[1] == "")
                                    {
                                        strArray[1] = "fs";
                                    }
                                    stemp = strArray[0];

                                    for (int i = 1; i < strArray.Length; i++)
                                    {
                                        stemp = stemp + "=" + strArray[i];
                                    }
                                    readfile.Add(stemp);
                                }
                            }
                        }
                        sr.Close();

                    }
                    catch (Exception e)
                    {
                        sr.Close();
                        mylog.WriteEntry("Reading smmoss-media.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    StreamWriter sw = new StreamWriter(paths + "\\SMMOSSMedia\\etc\\smmoss-media.properties", false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing smmoss-media.properties error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }
                // With webserver set to "WasCE", index.html is looked up under the WasCE root
                // instead of inside the web application directory.
                if (webserver == "WasCE")
                {
                    webinstallpath = paths + "WasCE";
                }
                // Any line holding ${Smmoss.WebHost} or ${Smmoss.WebPort} gets the entered web
                // address or port. Other lines, including blank ones, are copied unchanged.
                if (File.Exists(webinstallpath + "\\index.html"))
                {
                    StreamReader sr = File.OpenText(webinstallpath + "\\index.html");
                    ArrayList readfile = new ArrayList();
                    try
                    {
                        while ((stemp = sr.ReadLine()) != null)
                        {
                            if (stemp.Length == 0)
                            {
                                readfile.Add(stemp);
                            }
                            else
                            {
                                if (stemp.IndexOf("${Smmoss.WebHost}") > 0)
                                {
                                    stemp = stemp.Replace("${Smmoss.WebHost}", panelWebDBNetMedia_TB_TomcatHostName.Text);
                                }
                                if (stemp.IndexOf("${Smmoss.WebPort}") > 0)
                                {
                                    stemp = stemp.Replace("${Smmoss.WebPort}", panelWebDBNetMedia_TB_ApacheTomcat.Text);
                                }
                                readfile.Add(stemp);
                            }
                        }
                        sr.Close();
                    }
                    catch (Exception e)
                    {
                        sr.Close();
                        mylog.WriteEntry("Reading index.html error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                    StreamWriter sw = new StreamWriter(webinstallpath + "\\index.html", false);
                    try
                    {
                        for (int i = 0; i < readfile.Count; i++)
                        {
                            sw.WriteLine(readfile[i].ToString());
                        }
                        sw.Close();
                    }
                    catch (Exception e)
                    {
                        sw.Close();
                        mylog.WriteEntry("Writing index.html error:" + e.ToString(), EventLogEntryType.Error);
                        return false;
                    }
                }

                // With bribeliaCheckBox1 ticked, the account name and password are encrypted
                // through NetGetParameter.Encrypt with the key string shown. They are written as
                // Smmoss.ADUser and Smmoss.ADPassword through ReWriteProperty into the same
                // smmoss-job.properties rewritten earlier.
                if (bribeliaCheckBox1.Checked)
                {
                    string encryptadusername = NetGetParameter.Encrypt(panelWebDBNetMedia_TB_AccountName.Text, "KEY_HERE");
                    string encryptadpassword = NetGetParameter.Encrypt(panelWebDBNetMedia_TB_AccountPassword.Text, "KEY_HERE");
                    try
                    {
                        Hashtable values = new Hashtable();
                        values.Add("Smmoss.ADUser", encryptadusername);
                        values.Add("Smmoss.ADPassword", encryptadpassword);
                        ReWriteProperty(NetGetParameter.installpath() + @"SMMOSSControl\etc\smmoss-job.properties", values);
                    }
                    catch (Exception e)
                    {
                        // A failure here is only logged. The method still goes on to return true.
                        mylog.WriteEntry("Saving smmoss-job.properties error: " + e.ToString(), EventLogEntryType.Error);
                    }

                }
                else
                {
                    // With the box unticked, both AD entries are written as empty values so no
                    // earlier account stays stored. Failures are again only logged.
                    if (!bribeliaCheckBox1.Checked)
                    {
                        try
                        {
                            Hashtable values = new Hashtable();
                            values.Add("Smmoss.ADUser", "");
                            values.Add("Smmoss.ADPassword", "");
                            ReWriteProperty(NetGetParameter.installpath() + @"SMMOSSControl\etc\smmoss-job.properties", values);
                        }
                        catch (Exception e)
                        {
                            mylog.WriteEntry("Saving smmoss-job.properties error:" + e.ToString(), EventLogEntryType.Error);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Covers anything unhandled since the account check, such as a config.xml load
                // error or a failure to start keytool. Files already rewritten stay changed.
                mylog.WriteEntry("Saving configuration files error:" + e.ToString(), EventLogEntryType.Error);
                return false;
            }
            // Reached only when every check passed and no guarded file step returned false.
            return true;
        }

        #endregion
    }
}
