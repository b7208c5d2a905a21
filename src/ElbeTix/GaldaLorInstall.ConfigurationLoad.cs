/*
 * Drives part of an installer form: it removes previously registered Windows services, moves
 * between configuration panels, and fills panel controls from files left by an earlier
 * installation or from defaults. SwitchNextPanel advances a panel counter that SwitchFunction
 * turns into a panel name and a matching load method. The load methods read key/value lines from
 * the install directory returned by NetGetParameter.installpath, stored in the shared field paths,
 * which GetPackageType later reads. During an upgrade, panelWebDBNetMedia_Load restores backed-up
 * files and calls ChangeVersion, which rewrites properties files through ReWriteProperty. Most
 * errors are written to the event log rather than thrown.
 */
namespace ElbeTix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    public partial class GaldaLorInstall : Form
    {
        /// <summary>
        /// 卸载系统服务
        /// </summary>
        public void UninstallService()
        {
            // One try covers the whole loop, so an exception from any uninstall call is logged and
            // the services after it in bribeliaServiceArray are not processed.
            try
            {
                foreach (ServiceController bribeliaService in bribeliaServiceArray)
                {
                    // Display names are compared exactly and case-sensitively. The four ifs are
                    // independent, and a service matching none of them is skipped. Each match
                    // passes a different short service name to UnInstallService.
                    if (bribeliaService.DisplayName == "SnapManager for SharePoint Server DB Service")
                    {
                        panelInst_LB_CopyFileName.Text = "Uninstall SnapManager for SharePoint Server DB Service... ";
                        // Refresh repaints the label at once. The UI thread stays busy in this
                        // method and would not otherwise redraw it before the sleep and the
                        // uninstall call.
                        panelInst_LB_CopyFileName.Refresh();
                        // Pauses 1.1 seconds per matched service, so the message stays on screen
                        // before the uninstall runs.
                        Thread.Sleep(1100);
                        NetGetParameter.UnInstallService("Derby");
                    }
                    if (bribeliaService.DisplayName == "SnapManager for SharePoint Server Media Service")
                    {
                        panelInst_LB_CopyFileName.Text = "Uninstall  SnapManager for SharePoint Server Media Service... ";
                        panelInst_LB_CopyFileName.Refresh();
                        Thread.Sleep(1100);
                        NetGetParameter.UnInstallService("SMMOSSMedia");
                    }
                    if (bribeliaService.DisplayName == "SnapManager for SharePoint Server Web Service")
                    {
                        panelInst_LB_CopyFileName.Text = "Uninstall  SnapManager for SharePoint Server Web Service... ";
                        panelInst_LB_CopyFileName.Refresh();
                        Thread.Sleep(1100);
                        NetGetParameter.UnInstallService("WasCE");
                    }
                    if (bribeliaService.DisplayName == "SnapManager for SharePoint Server Patch Service")
                    {
                        panelInst_LB_CopyFileName.Text = "Uninstall  SnapManager for SharePoint Server Patch Service... ";
                        panelInst_LB_CopyFileName.Refresh();
                        Thread.Sleep(1100);
                        NetGetParameter.UnInstallService("SMMOSSPatch");
                    }
                }
                // Waits a further 8 seconds once, after the loop, even when no service matched.
                Thread.Sleep(8000);
            }
            catch (Exception ex)
            {
                GaldaLorInstall.mylog.WriteEntry("UninstallService Function Error!" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Moves the counter forward by one only when the current page is one of the two database
        /// panels. From any other page it leaves the counter unchanged and sets page to the service
        /// install panel instead. Callers pass the counter by ref and read the new value back.
        /// </summary>
        private void SwitchNextPanel(ref int panelNextConfig)
        {
            //根据页面顺序，设置判断下一个顺序的条件，记录在变量panelNextConfig里
            if (this.page == "panelIBMConfig")
            {
                panelNextConfig = panelNextConfig + 1;
            }
            else if (this.page == "panelSQLConfig")
            {
                panelNextConfig = panelNextConfig + 1;
            }
            else
            {
                this.page = "panelInstService";
            }
        }

        /// <summary>
        /// Turns the counter into a panel name and runs that panel's load method. The name starts
        /// as the current page, but both branches below replace it from the panel collection before
        /// the switch.
        /// </summary>
        private void SwitchFunction(int panelNextConfig, ArrayList panelCollection)
        {
            string panelname = page;
            //获取下一个窗口的名字
            if (panelNextConfig == 0)
            {
                // Counter 0 maps to index 0, while any other value skips one slot: counter 1 reads
                // index 2 and counter 2 reads index 3. An index past the end of the collection
                // throws.
                panelname = ((Panel)this.panelCollection[panelNextConfig]).Name;
            }
            else
            {
                panelname = ((Panel)this.panelCollection[panelNextConfig + 1]).Name;
            }


            //区分窗口，调用相应函数,主要是初始化表单里文本域的初始值
            switch (panelname)
            {
                // Only three names trigger a load. The other two listed names, and any unknown
                // name, fall through without touching the controls.
                case "panelIBMConfig":
                    panelIBMConfig_Load();
                    break;
                case "panelSQLConfig":
                    panelSQLConfig_Load();
                    break;
                case "panelWebDBNetMedia":
                    panelWebDBNetMedia_Load();
                    break;
                case "panelOtherDBNetMediaServConfig":
                case "panelWebOtherDBNetWork":
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 初始化IBM数据库表单内容并设置表单判断
        /// </summary>
        private void panelIBMConfig_Load()
        {
            // paths is a shared field, so refreshing it here also affects later readers such as
            // GetPackageType.
            paths = NetGetParameter.installpath();
            // When no earlier option file exists, the else branch fills defaults instead.
            if (File.Exists(paths + "\\DocBribeliaMedia\\dsm\\dsm.opt"))
            {

                StreamReader din = File.OpenText(paths + "\\DocBribeliaMedia\\dsm\\dsm.opt");
                string str;
                //读取dsm.opt并根据文本记录设置表单文本
                ArrayList list = new ArrayList();
                try
                {
                    while ((str = din.ReadLine()) != null)
                    {
                        // Splits on each single space, so 'tcpport 1500' gives key 'tcpport' and
                        // value '1500'. Two spaces in a row leave an empty second token, and a
                        // matching key with no space makes strs[1] throw, which the catch below
                        // handles.
                        string[] strs = str.Split(' ');
                        // Keys compare case-sensitively, but the commmethod value is compared
                        // upper-cased, so 'tcpip' still checks the TCPIP button. An unknown method
                        // leaves all three buttons as they were.
                        if (strs[0] == "commmethod")
                        {
                            if (strs[1].ToUpper() == "TCPIP")
                            {
                                this.panelIBMConfig_RB_TCPIP.Checked = true;
                            }
                            else if (strs[1].ToUpper() == "SHAREDMEM")
                            {
                                this.panelIBMConfig_RB_SHAREDMEM.Checked = true;
                            }
                            else if (strs[1].ToUpper() == "NAMEDPIPES")
                            {
                                this.panelIBMConfig_RB_NAMEDPIPES.Checked = true;
                            }
                        }

                        if (strs[0] == "tcpport")
                        {
                            this.panelIBMConfig_TB_TCPPort.Text = strs[1];
                        }

                        if (strs[0] == "tcpserveraddress")
                        {
                            this.panelIBMConfig_TB_TCPSevAdd.Text = strs[1];
                        }

                        if (strs[0] == "nodename")
                        {
                            this.panelIBMConfig_TB_NodeName.Text = strs[1];
                        }
                    }
                    // The reader is closed in both paths because it is not in a using block. On
                    // error, controls already filled from earlier lines keep their values.
                    din.Close();
                }
                catch (System.Exception ex)
                {
                    din.Close();
                    GaldaLorInstall.mylog.WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
            }
            else
            {
                // Defaults are the TCPIP transport and the local host name as node name. A failing
                // host lookup is logged and leaves the node name box unchanged.
                this.panelIBMConfig_RB_TCPIP.Checked = true;
                try
                {
                    this.panelIBMConfig_TB_NodeName.Text = Dns.GetHostName();
                }
                catch (Exception exc)
                {
                    GaldaLorInstall.mylog.WriteEntry(exc.ToString(), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// 判断端口是否可用
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public string GetPort(string port)
        {
            // Runs netstat -nao without a window and reads its output line by line. It returns a
            // replacement port only when the requested port appears in a matching line, and
            // returns null when no line matches.
            Process p = new Process();
            p.StartInfo = new ProcessStartInfo("netstat", "-nao");
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            string temp = "";
            while ((temp = p.StandardOutput.ReadLine()) != null)
            {
                // A line counts when its first colon is past position 0 and it contains LISTENING
                // or ESTABLISHED. Because && binds tighter than ||, each state is paired with the
                // colon test.
                if (temp.IndexOf(":") > 0 && temp.IndexOf("LISTENING") > 0 || temp.IndexOf(":") > 0 && temp.IndexOf("ESTABLISHED") > 0)
                {
                    string str = temp.Substring(temp.IndexOf(":"), 7);
                    // This is a substring test, so port '120' also matches the slice ':12000 '.
                    if (str.IndexOf(":" + port) >= 0)
                    {
                        // Scans upward from 11010 for the first number that is not inside the
                        // slice and not already typed into the job, media or web port boxes. With
                        // slice ':12000 ' and boxes holding 12000, 12001 and 8080, the first
                        // candidate, 11010, is returned.
                        for (int i = 11010; i < 65536; i++)
                        {
                            if ((str.IndexOf(i.ToString()) < 0) && (i.ToString() != panelWebDBNetMedia_TB_DocBribeliaNet.Text) && i.ToString() != panelWebDBNetMedia_TB_DocBribeliaMedia.Text && i.ToString() != panelWebDBNetMedia_TB_ApacheTomcat.Text)
                            {
                                return i.ToString();
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Reads three settings from data\smmoss.properties under paths into the ref arguments.
        /// paths must be set first. A missing file leaves all three arguments unchanged.
        /// </summary>
        private void GetPackageType(ref string packagetype, ref string webserver, ref string defaultdb)
        {
            try
            {
                if (File.Exists(paths + "\\data\\smmoss.properties"))
                {

                    StreamReader din = File.OpenText(paths + "\\data\\smmoss.properties");
                    string str;
                    try
                    {
                        while ((str = din.ReadLine()) != null)
                        {
                            // Splits on every '=', so the value is only the text up to the next
                            // '='. A later line with the same key overwrites the earlier value. A
                            // line that is exactly a key with no '=' makes strs[1] throw, and that
                            // error is logged.
                            string[] strs = str.Split('=');
                            if (strs[0] == "SMMOSS.PackageType")
                            {
                                packagetype = strs[1];
                            }
                            if (strs[0] == "SMMOSS.WebServer")
                            {
                                webserver = strs[1];
                            }
                            if (strs[0] == "SMMOSS.DefaultDBServer")
                            {
                                defaultdb = strs[1];
                            }
                        }
                        din.Close();
                    }
                    catch (System.Exception ex)
                    {
                        din.Close();
                        GaldaLorInstall.mylog.WriteEntry("GetPackageType error:" + ex.ToString(), EventLogEntryType.Error);
                    }
                }
            }
            catch (System.Exception)
            {
                // Errors during reading are logged by the inner catch. Only failures outside it,
                // such as from File.Exists or File.OpenText, reach here and are rethrown to the
                // caller.
                throw;
            }
        }

        private void panelSQLConfig_Load()
        {
            // Always shows SQLSERVER as the type, replacing whatever the box held before.
            this.panelSQLConfig_TB_DBType.Text = "SQLSERVER";
        }

        /// <summary>
        /// Prepares the web, job and media panel. For an upgrade it first carries old settings
        /// over. It then records the package type, writes the service flags to the XML config, and
        /// fills each service's port and host fields according to JobService, MediaService and
        /// WFEService. The outer catch logs any error, and every section after the failing one is
        /// skipped.
        /// </summary>
        private void panelWebDBNetMedia_Load()
        {
            try
            {
                #region 修改Properties的方法
                // An upgrade from any version but 2.0 rewrites properties through Upgrade. An
                // upgrade from 2.0 copies the backed-up files and folders over the new install
                // instead.
                if (UpdateType)
                {
                    if (UpdateVersion != "2.0")
                    {
                        Upgrade.ReWriteProperties();
                    }
                    if (UpdateVersion == "2.0")
                    {
                        try
                        {
                            // Each copy overwrites an existing file. The copies run in sequence
                            // inside one try, so the first failing copy skips the rest and also
                            // skips ChangeVersion.
                            File.Copy(Upgrade.backupPath + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\smmoss-web.properties", Upgrade.installPath + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\smmoss-web.properties", true);
                            File.Copy(Upgrade.backupPath + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\classes\log4j.properties", Upgrade.installPath + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\classes\log4j.properties", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSControl\etc\BackupSMMOSSSetting.xml", Upgrade.installPath + @"\SMMOSSControl\etc\BackupSMMOSSSetting.xml", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSControl\etc\license.lic", Upgrade.installPath + @"\SMMOSSControl\etc\license.lic", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSControl\etc\log4j.properties", Upgrade.installPath + @"\SMMOSSControl\etc\log4j.properties", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSControl\etc\smmoss-job.properties", Upgrade.installPath + @"\SMMOSSControl\etc\smmoss-job.properties", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSMedia\etc\log4j.properties", Upgrade.installPath + @"\SMMOSSMedia\etc\log4j.properties", true);
                            File.Copy(Upgrade.backupPath + @"\SMMOSSMedia\etc\smmoss-media.properties", Upgrade.installPath + @"\SMMOSSMedia\etc\smmoss-media.properties", true);
                            CopyDirectory(Upgrade.backupPath + @"SMMOSSControl\jobReports", Upgrade.installPath + @"SMMOSSControl\jobReports");
                            CopyDirectory(Upgrade.backupPath + @"SMMOSSMedia\data", Upgrade.installPath + @"SMMOSSMedia\data");
                            CopyDirectory(Upgrade.backupPath + @"SMMOSSData", Upgrade.installPath + @"SMMOSSData");
                            // Runs after the copies, so the version written into the restored
                            // properties files replaces the one brought over from the backup.
                            ChangeVersion();
                        }
                        catch (Exception ex)
                        {
                            GaldaLorInstall.mylog.WriteEntry("Copy 2.0 Configuration files to2.1 error:" + ex.ToString(), EventLogEntryType.Error);
                        }
                    }
                }
                #endregion
                // Must run before GetPackageType, which builds its file path from paths.
                paths = NetGetParameter.installpath();
                // Fills the static packagetype, webserver and defaultdb fields from the install's
                // properties file.
                GetPackageType(ref GaldaLorInstall.packagetype, ref GaldaLorInstall.webserver, ref GaldaLorInstall.defaultdb);

                #region 初始化smmoss.cfg
                try
                {
                    // Edits the config document returned by Readdocave: javaBin on the root and
                    // the three service flags on the first Parameter element. The changes are then
                    // saved through docsave.
                    XmlElement root = (XmlElement)NetGetParameter.Readdocave();
                    XmlElement Eles = root.GetElementsByTagName("Parameter")[0] as XmlElement;
                    panelWebDBNetMedia_TB_HostName.Text = Dns.GetHostName();
                    root.Attributes["javaBin"].Value = paths + @"\JRE\bin";
                    Eles.Attributes["SMMOSSJobService"].Value = JobService;
                    Eles.Attributes["SMMOSSMediaService"].Value = MediaService;
                    Eles.Attributes["SMMOSSWFEService"].Value = WFEService;
                    NetGetParameter.docsave();
                }
                catch (Exception)
                {

                    try
                    {
                        // On any failure the same edits are retried once after six seconds. Only a
                        // second failure is logged and shown to the user, and loading continues
                        // either way.
                        Thread.Sleep(6000);
                        XmlElement root = (XmlElement)NetGetParameter.Readdocave();
                        XmlElement Eles = root.GetElementsByTagName("Parameter")[0] as XmlElement;
                        panelWebDBNetMedia_TB_HostName.Text = Dns.GetHostName();
                        root.Attributes["javaBin"].Value = paths + @"\JRE\bin";
                        Eles.Attributes["SMMOSSJobService"].Value = JobService;
                        Eles.Attributes["SMMOSSMediaService"].Value = MediaService;
                        Eles.Attributes["SMMOSSWFEService"].Value = WFEService;
                        NetGetParameter.docsave();
                    }
                    catch (Exception ex1)
                    {
                        GaldaLorInstall.mylog.WriteEntry("Writing smmoss.cfg error." + ex1.ToString(), EventLogEntryType.Error);
                        MessageBox.Show("Writing smmoss.cfg error.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

                #endregion 初始化smmoss.cfg end

                #region 初始化jobserver
                // JobService '1' fills an editable job port. Any other value either shows the
                // existing port read-only or, when the job checkbox is enabled, shows the test
                // button and disables the account fields.
                if (JobService == "1")
                {
                    if (UpdateType)
                    {
                        if (UpdateVersion != "2.0")
                        {
                            panelWebDBNetMedia_TB_DocBribeliaNet.Text = Upgrade.controlPort;
                        }
                        else if (UpdateVersion == "2.0")
                        {
                            // An assignment expression yields the assigned value, so the
                            // comparison tests what LoadConfigurationFile returned, not what the
                            // box reads back. A missing key therefore puts 12000 in the box.
                            if ((this.panelWebDBNetMedia_TB_DocBribeliaNet.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.JobPort", "\\SMMOSSControl\\etc\\smmoss-job.properties")) == null)
                            {
                                this.panelWebDBNetMedia_TB_DocBribeliaNet.Text = "12000";
                            }
                        }
                    }
                    else if ((this.panelWebDBNetMedia_TB_DocBribeliaNet.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.JobPort", "\\SMMOSSControl\\etc\\smmoss-job.properties")) == null)
                    {
                        this.panelWebDBNetMedia_TB_DocBribeliaNet.Text = "12000";
                    }
                    this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text = Dns.GetHostName();
                }
                else
                {

                    if (panelDBServMedia_CB_JobServer.Enabled == false)
                    {
                        // No default port is applied on this path, unlike the '1' branch.
                        this.panelWebDBNetMedia_TB_DocBribeliaNet.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.JobPort", "\\SMMOSSControl\\etc\\smmoss-job.properties");
                        this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text = Dns.GetHostName();
                        this.panelWebDBNetMedia_TB_DocBribeliaNet.Enabled = false;
                        this.panelWebDBNetMedia_TB_DocBribeliaNetHostName.Enabled = false;
                    }
                    else
                    {
                        this.buttonTest.Visible = true;
                        this.panelWebDBNetMedia_TB_AccountName.Enabled = false;
                        this.panelWebDBNetMedia_TB_AccountPassword.Enabled = false;
                    }
                }
                #endregion 初始化jobserver end

                #region 初始化mediaserver
                // MediaService '0' locks both media fields. It loads the existing port, with a
                // 12001 fallback, only when the media checkbox is disabled. '1' loads the port
                // with the same fallback and leaves the fields editable. Any other value leaves
                // the media fields untouched.
                if (MediaService == "0")
                {
                    if (panelDBServMedia_CB_MediaServer.Enabled == false)
                    {
                        if ((this.panelWebDBNetMedia_TB_DocBribeliaMedia.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.MediaPort", "\\SMMOSSMedia\\etc\\smmoss-media.properties")) == null)
                        {
                            this.panelWebDBNetMedia_TB_DocBribeliaMedia.Text = "12001";
                        }
                        this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Text = Dns.GetHostName();
                        this.panelWebDBNetMedia_TB_DocBribeliaMedia.Enabled = false;
                        this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Enabled = false;
                    }
                    else
                    {
                        this.panelWebDBNetMedia_TB_DocBribeliaMedia.Enabled = false;
                        this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Enabled = false;
                    }
                }
                else if (MediaService == "1")
                {
                    if ((this.panelWebDBNetMedia_TB_DocBribeliaMedia.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.MediaPort", "\\SMMOSSMedia\\etc\\smmoss-media.properties")) == null)
                    {
                        this.panelWebDBNetMedia_TB_DocBribeliaMedia.Text = "12001";
                    }
                    this.panelWebDBNetMedia_TB_DocBribeliaMediaHostName.Text = Dns.GetHostName();
                }
                #endregion

                #region 初始化Web Service
                // WFEService '0' with the server checkbox disabled shows the stored HTTP port
                // read-only. With the checkbox enabled, it unchecks HTTP and locks the fields.
                // OldWasCEPort keeps the value exactly as read from the file, even when the box
                // falls back to 8080.
                if (WFEService == "0")
                {
                    if (panelDBServMedia_CB_Server.Enabled == false)
                    {
                        OldWasCEPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                        this.panelWebDBNetMedia_TB_ApacheTomcat.Text = OldWasCEPort;
                        // A missing or empty HTTPPortPrimary is treated as HTTP off: the checkbox
                        // is cleared and 8080 is put in the box.
                        if (string.IsNullOrEmpty(panelWebDBNetMedia_TB_ApacheTomcat.Text))
                        {
                            this.panelWebDBNetMedia_CB_EnableHttp.Checked = false;
                            this.panelWebDBNetMedia_TB_ApacheTomcat.Text = "8080";
                            this.panelWebDBNetMedia_TB_TomcatHostName.Text = Dns.GetHostName();
                        }
                        this.panelWebDBNetMedia_TB_TomcatHostName.Text = Dns.GetHostName();
                        this.panelWebDBNetMedia_CB_EnableHttp.Enabled = false;
                        this.panelWebDBNetMedia_TB_ApacheTomcat.Enabled = false;
                        this.panelWebDBNetMedia_TB_TomcatHostName.Enabled = false;
                    }
                    else
                    {
                        this.panelWebDBNetMedia_CB_EnableHttp.Checked = false;
                        this.panelWebDBNetMedia_CB_EnableHttp.Enabled = false;
                        this.panelWebDBNetMedia_TB_ApacheTomcat.Enabled = false;
                        this.panelWebDBNetMedia_TB_TomcatHostName.Enabled = false;
                    }
                }
                else if (WFEService == "1")
                {
                    if (UpdateType)
                    {
                        if (UpdateVersion != "2.0")
                        {
                            // An upgrade from a version other than 2.0 takes the HTTP port from
                            // Upgrade and gets no 8080 fallback. The HTTPS port is still read from
                            // the file.
                            OldWasCEPort = Upgrade.wasCEPort;
                            this.panelWebDBNetMedia_TB_ApacheTomcat.Text = OldWasCEPort;
                            OldHttpsPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPSPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                        }
                        else if (UpdateVersion == "2.0")
                        {
                            OldHttpsPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPSPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                            OldWasCEPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                            this.panelWebDBNetMedia_TB_ApacheTomcat.Text = OldWasCEPort;
                            if (string.IsNullOrEmpty(panelWebDBNetMedia_TB_ApacheTomcat.Text))
                            {
                                this.panelWebDBNetMedia_CB_EnableHttp.Checked = false;
                                this.panelWebDBNetMedia_TB_ApacheTomcat.Text = "8080";
                                this.panelWebDBNetMedia_TB_TomcatHostName.Text = Dns.GetHostName();
                            }
                        }
                    }
                    else
                    {
                        OldHttpsPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPSPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                        OldWasCEPort = new BribeliaConfigurationFiles().LoadConfigurationFile("HTTPPortPrimary", @"WasCE\var\config\config-substitutions.properties");
                        this.panelWebDBNetMedia_TB_ApacheTomcat.Text = OldWasCEPort;
                        if (string.IsNullOrEmpty(panelWebDBNetMedia_TB_ApacheTomcat.Text))
                        {
                            this.panelWebDBNetMedia_CB_EnableHttp.Checked = false;
                            this.panelWebDBNetMedia_TB_ApacheTomcat.Text = "8080";
                            this.panelWebDBNetMedia_TB_TomcatHostName.Text = Dns.GetHostName();
                        }
                    }
                    // Uses IsNullOrEmpty, so an empty stored value also falls back to 12002.
                    this.panelWebDBNetMedia_TB_WebPort.Text = new BribeliaConfigurationFiles().LoadConfigurationFile("Smmoss.WebNetworkPort", @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\smmoss-web.properties");
                    if (string.IsNullOrEmpty(this.panelWebDBNetMedia_TB_WebPort.Text))
                    {
                        this.panelWebDBNetMedia_TB_WebPort.Text = "12002";
                    }
                    // Sets the host name on every '1' path, including the fallbacks that already
                    // set it.
                    this.panelWebDBNetMedia_TB_TomcatHostName.Text = Dns.GetHostName();
                }
                #endregion
            }
            catch (Exception ex)
            {
                GaldaLorInstall.mylog.WriteEntry("initialization configurration with error:" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        #region 改版本号方法
        /// <summary>
        /// 改版本号方法
        /// </summary>
        public void ChangeVersion()
        {
            try
            {
                string version = string.Empty;
                // Uses the first line of the version file. An empty file makes ReadAllLines return
                // no lines, so [0] throws and the error is logged.
                version = System.IO.File.ReadAllLines(NetGetParameter.installpath() + @"SMMOSSControl\etc\version")[0];
                // A blank first line skips all three writes.
                if (!string.IsNullOrEmpty(version))
                {
                    Hashtable jobHashtable = new Hashtable();
                    Hashtable mediaHashtable = new Hashtable();
                    Hashtable webHashtable = new Hashtable();
                    jobHashtable.Add("Smmoss.JobVersion", version);
                    mediaHashtable.Add("Smmoss.MediaVersion", version);
                    webHashtable.Add("Smmoss.WebVersion", version);
                    // Each file gets its own single-key table, because ReWriteProperty removes
                    // keys from the table it is given.
                    ReWriteProperty(NetGetParameter.installpath() + @"\SMMOSSControl\etc\smmoss-job.properties", jobHashtable);
                    ReWriteProperty(NetGetParameter.installpath() + @"\SMMOSSMedia\etc\smmoss-media.properties", mediaHashtable);
                    ReWriteProperty(NetGetParameter.installpath() + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\smmoss-web.properties", webHashtable);
                }
            }
            catch (Exception ex)
            {
                GaldaLorInstall.mylog.WriteEntry("ChangeVersion Error:\r\n" + ex.ToString(), EventLogEntryType.Error);
            }
        }
        #endregion

        #region 修改Properties文件的方法
        /// <summary>  
        /// 修改Properties文件
        /// </summary> 
        /// <param name="filePath">Properties文件路径</param>
        /// <param name="hashtable">Properties文件要修改的属性Hashtable</param>
        private static void ReWriteProperty(string filePath, Hashtable hashtable)
        {
            // Replaces the values of existing keys in a properties file and writes the file back
            // in place. It does nothing when the file is missing or the table is empty. Keys not
            // found in the file are not added.
            if (System.IO.File.Exists(filePath) && hashtable.Count > 0)
            {
                System.GC.Collect();
                System.GC.Collect(1);
                System.IO.StreamReader reader = null;
                //文本
                ArrayList list = new ArrayList();
                try
                {
                    //读取文件
                    reader = new System.IO.StreamReader(filePath);
                    //文本数据
                    string line = string.Empty;
                    string[] keyValue;
                    //读取文本
                    while (!reader.EndOfStream)
                    {
                        line = reader.ReadLine();
                        // Empty lines pass through unchanged. Once every key has been used, the
                        // remaining lines are copied without parsing.
                        if (line.Length == 0 || hashtable.Count == 0)
                        {
                            list.Add(line);
                        }
                        else
                        {
                            // The key is the text before the first '=' and is compared exactly,
                            // with no trimming, so 'Smmoss.JobVersion = a' does not match
                            // 'Smmoss.JobVersion'. Lines with no '=' are kept as they are.
                            keyValue = line.Split(new char[] { '=' });
                            if (keyValue.Length == 1)
                            {
                                list.Add(line);
                            }
                            else
                            {
                                if (hashtable.Count > 0)
                                {
                                    //从Hashtable获取文本对应的值，若找到则替换该行的值
                                    object tempValue = hashtable[keyValue[0]];
                                    if (tempValue != null)
                                    {
                                        // Only the key is kept from the old line:
                                        // 'Smmoss.JobVersion=a' with table value 'b' becomes
                                        // 'Smmoss.JobVersion=b'.
                                        list.Add(keyValue[0] + "=" + tempValue.ToString());
                                        // Removing the key means only its first occurrence in the
                                        // file is replaced, and later duplicates stay. The
                                        // caller's Hashtable also loses every key that was found.
                                        tempValue = null;
                                        //移除已添加属性
                                        hashtable.Remove(keyValue[0]);
                                    }
                                    else
                                    {
                                        list.Add(line);
                                    }
                                }
                            }
                        }
                    }
                    //关闭文件，垃圾回收
                    reader.Close();
                    // The reader is closed before the same path is opened for writing.
                    reader = null;
                    System.GC.Collect();
                    System.GC.Collect(1);
                    // 写文本
                    System.IO.StreamWriter writer = new System.IO.StreamWriter(filePath, false);
                    // Rewrites the whole file from the collected lines with WriteLine, so every
                    // line ends with the writer's newline, including the last.
                    for (int i = 0; i < list.Count; i++)
                    {
                        writer.WriteLine(list[i].ToString());
                    }
                    writer.Close();
                }
                catch (Exception exc)
                {
                    // Failures are logged, not thrown. The reader is disposed here only if reading
                    // had not finished.
                    GaldaLorInstall.mylog.WriteEntry("ReWrite Server Properties Error:\r\n" + exc.ToString(), EventLogEntryType.Error);
                    //关闭StreamReader
                    if (reader != null)
                    {
                        reader.Dispose();
                    }
                }
            }
        }
        #endregion
    }
}
