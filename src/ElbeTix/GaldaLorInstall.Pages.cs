/*
 * Runs a multi-page installer form. On load it reads the running executable's file version and
 * ends any processes with a given name. When a product check passes, it compares that version with
 * an installed version file and then exits, launches an uninstaller, or switches to upgrade mode;
 * otherwise it checks a registry key and lays out the pages for a fresh install. The Next handler
 * is a state machine on the string field page, which names the current panel: each case hides one
 * panel, shows the next and updates page. The pre-install and service pages start background
 * threads, and static helpers clear file attributes and copy directory trees recursively.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Threading;

namespace ElbeTix
{
    public partial class GaldaLorInstall : Form
    {
        #region panelInstProgress TextChanged event
        /// <summary>
        /// Repaints the progress label as soon as its text changes, so each new value is drawn at
        /// once instead of at the form's next normal paint.
        /// </summary>
        private void panelInst_LB_Pro_TextChanged(object sender, EventArgs e)
        {
            panelInst_LB_Pro.Refresh();
        }
        #endregion

        #region ServerInstallation Load
        /// <summary>
        /// The order matters here: window handles first, then the package version, process cleanup,
        /// background art, and finally either the version and upgrade branch or the fresh-install
        /// branch.
        /// </summary>
        private void ServerInstallation_Load(object sender, EventArgs e)
        {
            //create the pages' windows on this thread: the install threads show them through InvokeRequired
            foreach (Control control in Controls)
            {
                // Reading Handle forces each top-level control's native window to be created; the
                // local itself is never used.
                IntPtr handle = control.Handle;
            }

            //check the version of the package
            System.IO.FileInfo file = new FileInfo(Application.ExecutablePath);
            FileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(file.FullName).FileVersion.ToString();
            
            //Kill the particular process “SelfExtract.exe”
            try
            {
                // Every running process is checked by name; each match is killed, with a
                // two-second pause after the kill to give it time to exit.
                Process[] items = Process.GetProcesses();
                foreach (Process item in items)
                {
                    if (item.ProcessName == "SelfExtract")
                    {
                        try
                        {
                            item.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception ex)
                        {
                            // A failure to kill one matching process is shown and logged, but the
                            // loop goes on to the rest.
                            MessageBox.Show("The SelfExtract Process is not stop.");
                            mylog.WriteEntry("The SelfExtract Process is not stop." + ex.ToString());
                        }
                    }
                }
            }
            catch(Exception)
            {
                // This catch only runs if enumerating the processes throws; in that case the form
                // is closed after the message.
                MessageBox.Show("The SelfExtract Process is not stop.");
                this.Close();
            }

            // Page art comes from embedded resources whose names differ only by a number, and the
            // Next handler swaps it per page.
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
            // Appends a part-number line after a run of blank lines, so it appears below the
            // license text.
            panelBribeliaLicense_TextBox.Text += "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\n" + "Part Number : 210-00650_A0";

            // Only when JudgeHasProduct returns true for these two names does the load run the
            // version check and the upgrade prompt; otherwise the fresh-install branch below runs.
            if (CheckInstall.JudgeHasProduct("ObdaLin", "SnapManager for SharePoint Server"))
            {
                // RemoveEmptyEntries drops empty pieces, so "4..1" yields two parts, not three.
                // Each part that exists is parsed with Convert.ToInt32, which throws on
                // non-numeric text, and a missing part leaves its field unchanged.
                String[] FileVerSplit = FileVersion.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                if (FileVerSplit.Length >= 1)
                {
                    CurrentHighVersion = Convert.ToInt32(FileVerSplit[0]);
                }
                if (FileVerSplit.Length >= 2)
                {
                    CurrentLowVersion = Convert.ToInt32(FileVerSplit[1]);
                }
                if (FileVerSplit.Length >= 3)
                {
                    CurrentThirdVersion = Convert.ToInt32(FileVerSplit[2]);
                }
                if (FileVerSplit.Length >= 4)
                {
                    CurrentFourthVersion = Convert.ToInt32(FileVerSplit[3]);
                }

                String test = String.Empty;
                test = CurrentHighVersion.ToString() + "." + CurrentLowVersion.ToString() + "." + CurrentThirdVersion.ToString() + "." + CurrentFourthVersion.ToString();

                // If this version file exists, its first line becomes ProductVersion, and the
                // downgrade check and uninstaller launch in the else branch are skipped.
                if(File.Exists(ElbeTix.NetGetParameter.installpath() + "\\WasCE\\repository\\galdalor\\smmoss\\4.1\\smmoss-4.1.war\\WEB-INF\\etc\\version"))
                {
                    String filepath = ElbeTix.NetGetParameter.installpath() + "\\WasCE\\repository\\galdalor\\smmoss\\4.1\\smmoss-4.1.war\\WEB-INF\\etc\\version";
                    System.IO.StreamReader version = new System.IO.StreamReader(filepath);
                    ProductVersion = version.ReadLine();
                    version.Close();
                }
                else
                {
                    // UninstallVersion stays empty unless the installed version file is found and
                    // read. Because test always contains dots, an empty value can never equal it.
                    String UninstallVersion = "";
                    if (File.Exists(ElbeTix.NetGetParameter.installpath() + "SMMOSSControl\\etc\\version"))
                    {
                        String VersionTXT = "";
                        int FirstHighVersion = 0;
                        int FirstLowVersion = 0;
                        int FirstThirdVersion = 0;
                        int FirstFourthVersion = 0;

                        String VersionFileName = ElbeTix.NetGetParameter.installpath() + "SMMOSSControl\\etc\\version";
                        System.IO.StreamReader VersionFile = new System.IO.StreamReader(VersionFileName);
                        VersionTXT = VersionFile.ReadLine();
                        VersionFile.Close();

                        // Parsed the same way as the package version, but these locals start at 0,
                        // so an installed "4.1" is compared as 4.1.0.0.
                        String[] VerSplit = VersionTXT.Split(new Char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                        if (VerSplit.Length >= 1)
                        {
                            FirstHighVersion = Convert.ToInt32(VerSplit[0]);
                        }
                        if (VerSplit.Length >= 2)
                        {
                            FirstLowVersion = Convert.ToInt32(VerSplit[1]);
                        }
                        if (VerSplit.Length >= 3)
                        {
                            FirstThirdVersion = Convert.ToInt32(VerSplit[2]);
                        }
                        if (VerSplit.Length >= 4)
                        {
                            FirstFourthVersion = Convert.ToInt32(VerSplit[3]);
                        }
                        UninstallVersion = FirstHighVersion.ToString() + "." + FirstLowVersion.ToString() + "." + FirstThirdVersion.ToString() + "." + FirstFourthVersion.ToString();

                        if (FirstHighVersion > CurrentHighVersion)
                        {
                            System.Windows.Forms.MessageBox.Show("The package version is lower than the current version." + "You will exit the installation program.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Dispose();
                            return;
                        }
                        else if (FirstHighVersion == CurrentHighVersion)
                        {
                            if (FirstLowVersion > CurrentLowVersion)
                            {
                                System.Windows.Forms.MessageBox.Show("The package version is lower than the current version." + "You will exit the installation program.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Dispose();
                                return;
                            }
                            else if (FirstLowVersion == CurrentLowVersion)
                            {
                                if (FirstThirdVersion > CurrentThirdVersion)
                                {
                                    System.Windows.Forms.MessageBox.Show("The package version is lower than the current version." + "You will exit the installation program.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Dispose();
                                    return;
                                }
                                else if ((FirstThirdVersion == CurrentThirdVersion) && (FirstFourthVersion > CurrentFourthVersion))
                                {
                                    System.Windows.Forms.MessageBox.Show("The package version is lower than the current version." + "You will exit the installation program.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.Dispose();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the installed version file, the form is disposed after this
                        // message, and UninstallVersion stays empty for the comparison that
                        // follows.
                        MessageBox.Show("The file version.txt can not be found." +
                                        "Please delete the previous installation of SMMOSSManager from your registry.",
                                        "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Dispose();
                    }
                    try
                    {
                        if (UninstallVersion == test)
                        {
                            Process.Start(ElbeTix.NetGetParameter.installpath() + "bin\\ManagerUninstall.exe", "\"" + cabPath + "\"");
                            this.Dispose();
                        }
                    }
                    catch(Exception ex)
                    {
                        // A failed launch is logged as an error, and the form is disposed either
                        // way.
                        mylog.WriteEntry("call uninstall.exe error " + ex.ToString(),EventLogEntryType.Error);
                        this.Dispose();
                    }
                }

                // On Yes, UpdateType is set; Next then skips the license and setup-path pages and
                // goes from welcome to customer info to the pre-install page. On No, backup files
                // are deleted and the form is disposed.
                if (Upgrade.upgrade)
                {
                    if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("The setup will perform an upgrade of SnapManager for Microsoft Office Sharepoint Server Manager. Do you want to continue?", "SnapManager for Microsoft Office SharePoint Server Manager", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation))
                    {
                        UpdateType = true;

                        // Every page panel sits at a fixed spot, and page changes only toggle
                        // Visible. The welcome and finish panels, the two config panels and the
                        // remaining panels each use their own offset.
                        panelWelcome.Location = new Point(166, 20);
                        panelBribeliaLicense.Location = new Point(8, 32);
                        panelCustomInfo.Location = new Point(8, 32);
                        panelSetupPath.Location = new Point(8, 32);
                        panelDBServMedia.Location = new Point(8, 32);
                        panelBeforeInst.Location = new Point(8, 32);
                        panelInst.Location = new Point(8, 32);
                        panelIBMConfig.Location = new Point(21, 51);
                        panelSQLConfig.Location = new Point(21, 51);
                        panelWebDBNetMedia.Location = new Point(8, 32);
                        panelInstService.Location = new Point(8, 32);
                        panelFinish.Location = new Point(166, 20);
                        // page is the key the Next handler switches on, so it must name the panel
                        // that is currently shown.
                        page = "panelWelcome";


                        // The name and organization fields are pre-filled, and copies are kept in
                        // UserName and UserCompany; Next writes those copies back into the boxes
                        // when it enters the customer-info page.
                        panelCustomInfo_TB_Name.Text = DrameLix.CompanyInformation("name", mylog);
                        panelCustomInfo_TB_Organization.Text = DrameLix.CompanyInformation("organization", mylog);
                        UserName = panelCustomInfo_TB_Name.Text;
                        UserCompany = panelCustomInfo_TB_Organization.Text;
                        OldVersion = Upgrade.installVersion.ToString();
                    }
                    else
                    {
                        Upgrade.DeleteBackupFiles();
                        this.Dispose();
                    }
                }
            }
            else
            {
                // Fresh-install branch: logs the start and hands the log to SetEventLog before any
                // further checks.
                mylog.WriteEntry("Start install SMMOSSManager.", EventLogEntryType.Information);
                DrameLix.SetEventLog(mylog, "SMMOSS");
                // If this LocalMachine key exists and holds an installpath value, the user is told
                // and the form is disposed. A missing value makes GetValue return null, so
                // ToString throws; the empty catch swallows that, and such a key does not block
                // setup.
                Microsoft.Win32.RegistryKey tempTestKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\IBM\\SnapManager for SharePoint Server");
                if (tempTestKey != null)
                {
                    try
                    {
                        Object valueTestInstallPath = tempTestKey.GetValue("installpath").ToString();
                        MessageBox.Show("IBM SnapManager for SharePoint Server is currently installed on this system", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Dispose(true);
                    }
                    catch (Exception)
                    {
                    }
                    // The key is closed whether or not the value was found.
                    tempTestKey.Close();
                }

                // Same page layout and starting page as the upgrade branch, so the Next handler
                // starts at the welcome panel in both modes.
                panelWelcome.Location = new Point(166, 20);
                panelBribeliaLicense.Location = new Point(8, 32);
                panelCustomInfo.Location = new Point(8, 32);
                panelSetupPath.Location = new Point(8, 32);
                panelDBServMedia.Location = new Point(8, 32);
                panelBeforeInst.Location = new Point(8, 32);
                panelInst.Location = new Point(8, 32);
                panelIBMConfig.Location = new Point(21, 51);
                panelSQLConfig.Location = new Point(21, 51);
                panelWebDBNetMedia.Location = new Point(8, 32);
                panelInstService.Location = new Point(8, 32);
                panelFinish.Location = new Point(166, 20);
                page = "panelWelcome";


                panelCustomInfo_TB_Name.Text = DrameLix.CompanyInformation("name", mylog);
                panelCustomInfo_TB_Organization.Text = DrameLix.CompanyInformation("organization", mylog);
                UserName = panelCustomInfo_TB_Name.Text;
                UserCompany = panelCustomInfo_TB_Organization.Text;
            }
        }
        #endregion

        #region Uninstall left service
        /// <summary>
        /// Reads the first Parameter element of the XML from Readdocave. Each of the three service
        /// attributes equal to "1" checks and locks its checkbox. If any attribute is missing, its
        /// Value access throws and the exception reaches the caller, since there is no catch here.
        /// State is set to "Update" at the end unless an earlier step throws.
        /// </summary>
        void BinderService()
        {
            XmlElement Param = (XmlElement)NetGetParameter.Readdocave();
            XmlElement Parameter = (XmlElement)Param.GetElementsByTagName("Parameter")[0];
            // count reaches 3 only when all three attributes are "1"; then a temp uninstaller is
            // launched and the form is disposed.
            int count = 0;

            if (Parameter.Attributes["SMMOSSJobService"].Value == "1")
            {
                panelDBServMedia_CB_JobServer.Enabled = false;
                panelDBServMedia_CB_JobServer.Checked = true;
                count++;
            }
            if (Parameter.Attributes["SMMOSSMediaService"].Value == "1")
            {
                panelDBServMedia_CB_MediaServer.Enabled = false;
                panelDBServMedia_CB_MediaServer.Checked = true;
                count++;
            }
            if (Parameter.Attributes["SMMOSSWFEService"].Value == "1")
            {
                panelDBServMedia_CB_Server.Enabled = false;
                panelDBServMedia_CB_Server.Checked = true;
                count++;
            }
            if (count == 3)
            {
                Process.Start(ElbeTix.NetGetParameter.installpath() + "temp\\uninstall.exe");
                this.Dispose();
            }
            State = "Update";
        }
        #endregion

        #region Control moving event
        /// <summary>
        /// Drags the borderless form with the left button. The first move records the grab point,
        /// and later moves shift the form by the offset from it. Example: a grab at (10,10) and a
        /// move to (15,12) shift the form by (+5,+2). toBlock flips on each later move, so only
        /// every other event moves the form.
        /// </summary>
        private void ServerInstallation_MouseMove(object sender, MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                if (isFirst)
                {
                    prevLeftClick = new Point(mevent.X, mevent.Y);
                    isFirst = false;
                }
                else
                {
                    if (!toBlock)
                    {
                        Location = new Point(Location.X + mevent.X - prevLeftClick.X,
                            Location.Y + mevent.Y - prevLeftClick.Y);
                    }
                    toBlock = !toBlock;
                }
            }
            else
            {
                // Any move without the left button resets isFirst, so the next drag records a
                // fresh grab point.
                isFirst = true;
            }
        }
        #endregion

        #region Minimize event
        /// <summary>
        /// Minimizes the form; the Resize handler below reacts when it is restored.
        /// </summary>
        private void buttonMini_Click(object sender, System.EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region If resize window,reloaded buttom style
        /// <summary>
        /// When the form returns to Normal, BribeliaButton.minimized is set and the timer started.
        /// The elapsed handler stops the timer and clears the flag, so the flag stays true for only
        /// one timer interval after a restore.
        /// </summary>
        private void ServerInstall_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                BribeliaButton.minimized = true;
                timer_AfterNormalSized.Start();
            }
        }

        /// <summary>
        /// Stops the timer first so it fires once per restore, then clears the flag.
        /// </summary>
        private void timer_AfterNormalSized_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            timer_AfterNormalSized.Stop();
            BribeliaButton.minimized = false;
        }
        #endregion

        /// <summary>
        /// Same minimize action as buttonMini_Click, wired to a second handler.
        /// </summary>
        private void buttonMini_Click_1(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Closes the form only after the user confirms with Yes; No leaves setup running as is.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Setup is running. Are you sure to exit?", "SnapManager for Microsoft Office SharePoint Server Manager", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation))
            {
                this.Dispose(true);
            }
        }

        #region Click NextButton
        /// <summary>
        /// Each case reads page, shows the next panel, hides the current one and sets page to the
        /// new name. Any exception is caught below and only logged, so a step that fails partway
        /// can leave the buttons and panels half changed.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            try
            {
                switch (page)
                {
                    case "panelWelcome":
                        // In upgrade mode, the license page is skipped and the customer-info
                        // fields get their saved values.
                        if (UpdateType)
                        {
                            buttonBack.Enabled = true;
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                            page = "panelCustomInfo";
                            panelCustomInfo.Visible = true;
                            panelBribeliaLicense.Visible = false;
                            panelCustomInfo_TB_Name.Text = this.UserName;
                            panelCustomInfo_TB_Organization.Text = this.UserCompany;
                        }
                        else
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.2.png"));
                            buttonBack.Enabled = true;
                            page = "panelBribeliaLicense";
                            panelBribeliaLicense.Visible = true;
                            panelWelcome.Visible = false;
                            // If the license was not already accepted, Next is disabled and the
                            // Disagree option is selected when the license page is shown.
                            if (BribeliaLic)
                            {
                                buttonNext.Enabled = true;
                            }
                            else
                            {
                                buttonNext.Enabled = false;
                                panelBribeliaLicense_RB_Disagree.Checked = true;
                            }
                        }
                        break;
                    // Restores the saved name and organization each time the customer-info page is
                    // entered, so edits made before going back are kept.
                    case "panelBribeliaLicense":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                        page = "panelCustomInfo";
                        panelCustomInfo.Visible = true;
                        panelBribeliaLicense.Visible = false;
                        panelCustomInfo_TB_Name.Text = this.UserName;
                        panelCustomInfo_TB_Organization.Text = this.UserCompany;
                        break;
                    case "panelCustomInfo":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.4.png"));
                        // Saves the typed name and organization before leaving the page, for use
                        // when the page is shown again.
                        UserName = panelCustomInfo_TB_Name.Text;
                        UserCompany = panelCustomInfo_TB_Organization.Text;                        
                        if (UpdateType)
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                            //Check the disk free space
                            try
                            {
                                // Upgrade mode checks free space on the drive letter of
                                // installpath; if space is short the form closes. If the check
                                // throws, the error is logged and setup moves on.
                                if (!DrameLix.CheckFreeSpace(NetGetParameter.installpath().Substring(0, 1), 234))
                                {
                                    MessageBox.Show("There is not enough free space on the computer to install the software.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    base.Close();
                                }
                            }
                            catch (Exception)
                            {
                                mylog.WriteEntry("Call the CheckFreeSpace Function error.", EventLogEntryType.Error);
                            }

                            // Upgrade goes straight to the pre-install page with an Upgrade label.
                            // panelCollection is reset to hold only the web, database and media
                            // config panel.
                            page = "panelBeforeInst";
                            panelBeforeInst_label3.Text = "Click Upgrade to begin the upgrade.";
                            panelBeforeInst.Visible = true;
                            panelCustomInfo.Visible = false;
                            buttonNext.Text = "&Upgrade ";
                            panelCollection.Clear();
                            panelCollection.Add(panelWebDBNetMedia);
                        }
                        else
                        {
                            page = "panelSetupPath";
                            // A fresh install offers the previously chosen path if one is stored,
                            // otherwise a fixed folder under Program Files.
                            if (OldInstallPath != "")
                            {
                                this.panelSetupPath_TB_Path.Text = OldInstallPath;
                            }
                            else
                            {
                                panelSetupPath_TB_Path.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\GaldaLor";
                            }
                            panelSetupPath.Visible = true;
                            panelCustomInfo.Visible = false;
                        }
                        break;
                    case "panelSetupPath":
                        try
                        {
                            // Checks free space on the first character of the typed path, taken as
                            // the drive letter. If space is short, the break keeps the user on
                            // this page; if the check throws, it is logged and setup continues.
                            if (!DrameLix.CheckFreeSpace(panelSetupPath_TB_Path.Text.Substring(0, 1), 234))
                            {
                                MessageBox.Show("There is not enough free space on the computer to install the software.", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            mylog.WriteEntry("Compare the disk Space error", EventLogEntryType.Error);
                        }

                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));

                        // Creates the target folder before the path is normalized below.
                        if (!Directory.Exists(panelSetupPath_TB_Path.Text.Trim()))
                        {
                            Directory.CreateDirectory(panelSetupPath_TB_Path.Text.Trim());
                        }

                        // Trailing backslashes are removed one at a time: "D:\Apps\\" becomes
                        // "D:\Apps", and "D:\" becomes "D:".
                        while (panelSetupPath_TB_Path.Text.Trim().EndsWith("\\"))
                        {
                            this.panelSetupPath_TB_Path.Text = 
                                this.panelSetupPath_TB_Path.Text.Trim().Substring(0, 
                                this.panelSetupPath_TB_Path.Text.Trim().Length - 1);
                        }

                        // A bare drive such as "D:" gets its backslash back, giving "D:\", so the
                        // root of a drive stays a valid directory path.
                        if (panelSetupPath_TB_Path.Text.Trim().EndsWith(":") 
                            && panelSetupPath_TB_Path.Text.Trim().Length == 2)
                        {
                            this.panelSetupPath_TB_Path.Text = 
                                this.panelSetupPath_TB_Path.Text + "\\";
                        }
 
                        // RollBackPath and OldInstallPath both get the normalized path;
                        // OldInstallPath pre-fills this page if the user returns.
                        RollBackPath = panelSetupPath_TB_Path.Text;
                        OldInstallPath = panelSetupPath_TB_Path.Text;


                        // The second assignment replaces the first, so Next moves from the setup
                        // path straight to the pre-install page, using the service checkboxes in
                        // whatever state they already have.
                        page = "panelDBServMedia";
                        page = "panelBeforeInst";
                        if (this.panelDBServMedia_CB_JobServer.Checked == true)
                        {
                            JobChecked = true;
                        }
                        else
                        {
                            JobChecked = false;
                        }

                        if (this.panelDBServMedia_CB_MediaServer.Checked == true)
                        {
                            MediaChecked = true;
                        }
                        else
                        {
                            MediaChecked = false;
                        }

                        if (this.panelDBServMedia_CB_Server.Checked == true)
                        {
                            WebChecked = true;
                        }
                        else
                        {
                            WebChecked = false;
                        }

                        // Install stays disabled when none of the four flags is set; SearchChecked
                        // is not changed here and keeps its earlier value.
                        if ((JobChecked == false) && (MediaChecked == false) && (WebChecked == false) && (SearchChecked == false))
                        {
                            buttonNext.Enabled = false;
                        }
                        installButton = "install";
                        buttonNext.Text = "&Install ";
                        panelBeforeInst.Visible = true;
                        // panelCollection lists the config panels that come after installation;
                        // here it holds only the web, database and media panel.
                        panelCollection.Clear();
                        panelCollection.Add(panelWebDBNetMedia);
                        panelSetupPath.Visible = false;
                        break;
                    // Handles Next on the service-selection page, which leads to the pre-install
                    // page.
                    case "panelDBServMedia":


                        installButton = "install";
                        buttonNext.Text = "&Install ";
                        if (this.State == "Update")
                        {
                            buttonBack.Enabled = true;
                        }

                        page = "panelBeforeInst";


                        panelCollection.Clear();
                        panelCollection.Add(panelWebDBNetMedia);

                        // Only enabled checkboxes update the service flags. Boxes that
                        // BinderService locked keep whatever flag value was set elsewhere.
                        if (panelDBServMedia_CB_JobServer.Enabled == true)
                        {
                            if (panelDBServMedia_CB_JobServer.Checked == true)
                            {
                                JobService = "1";
                            }
                            else
                            {
                                JobService = "0";
                            }
                        }

                        if (panelDBServMedia_CB_MediaServer.Enabled == true)
                        {
                            if (panelDBServMedia_CB_MediaServer.Checked == true)
                            {
                                MediaService = "1";
                            }
                            else
                            {
                                MediaService = "0";
                            }
                        }

                        if (panelDBServMedia_CB_Server.Enabled == true)
                        {
                            if (panelDBServMedia_CB_Server.Checked == true)
                            {
                                WFEService = "1";
                            }
                            else
                            {
                                WFEService = "0";
                            }
                        }

                        panelBeforeInst.Visible = true;
                        panelDBServMedia.Visible = false;


                        break;
                    case "panelBeforeInst":

                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.5.png"));
                        buttonNext.Text = "&Next";

                        // Back and Next are locked while files copy; Cancel is locked too in
                        // upgrade mode.
                        buttonNext.Enabled = false;
                        buttonBack.Enabled = false;
                        if (UpdateType)
                        {
                            buttonCancel.Enabled = false;   
                        }
                        page = "panelInst";
                        installCondition = true;
                        panelInst.Visible = true;
                        panelBeforeInst.Visible = false;
                        // Refresh paints the install panel now, before the worker threads start.
                        panelInst.Refresh();
                        try
                        {
                            if (File.Exists(cabPath))
                            {
                                // The data file is opened read-only with read sharing just to read
                                // its length into cabSize.
                                System.IO.FileStream file = new System.IO.FileStream(cabPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                                cabSize = file.Length;
                                file.Close();
                                if (this.State == "Install")
                                {
                                    SetUpPath = panelSetupPath_TB_Path.Text;
                                }
                                else if (this.State == "Update")
                                {
                                    // For an update, the setup path is the text of installpath
                                    // before a fixed marker, minus one more character. Example:
                                    // "C:\Apps\<marker>" gives "C:\Apps". If the marker is
                                    // missing, IndexOf returns -1, Substring throws, and the outer
                                    // catch reports a copy error.
                                    String pathReader = ElbeTix.NetGetParameter.installpath();
                                    String result = pathReader.Substring(0, pathReader.IndexOf("SnapManager for SharePoint Server\\VaultServer") - 1);
                                    SetUpPath = result;
                                }
                                // All three service flags are set to "1" here, whatever the
                                // checkboxes held before.
                                WFEService = "1";
                                MediaService = "1";
                                JobService = "1";
                                // Both version branches set the same four paths and differ only in
                                // the log text on failure.
                                if (UpdateType)
                                {
                                    if (UpdateVersion == "2.0")
                                    {
                                        try
                                        {
                                            // BackupPath is the backup path with a fixed folder
                                            // segment removed. SourcePath is installpath cut at
                                            // its last backslash, so "C:\A\B\" becomes "C:\A\B".
                                            BackupPath = Upgrade.backupPath.Replace("SnapManager for SharePoint Server\\VaultServer\\", "");
                                            OldSMMOSSPath = Upgrade.backupPath;
                                            SourcePath = NetGetParameter.installpath().Substring(0, NetGetParameter.installpath().LastIndexOf("\\"));
                                            NewSMMOSSPath = Upgrade.regeditInstallPath;
                                        }
                                        catch (Exception ex)
                                        {
                                            mylog.WriteEntry("Backup 2.X Files Error !" + ex.ToString(),EventLogEntryType.Error);
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            BackupPath = Upgrade.backupPath.Replace("SnapManager for SharePoint Server\\VaultServer\\", "");
                                            OldSMMOSSPath = Upgrade.backupPath;
                                            SourcePath = NetGetParameter.installpath().Substring(0, NetGetParameter.installpath().LastIndexOf("\\"));
                                            NewSMMOSSPath = Upgrade.regeditInstallPath;
                                        }
                                        catch (Exception ewx)
                                        {
                                            mylog.WriteEntry("Backup 1.1 Files Error !" + ewx.ToString(), EventLogEntryType.Error);
                                        }
                                    }
                                }
                                    // Copying, progress and display each run on their own
                                    // background thread, so the UI thread keeps pumping messages,
                                    // and a background thread does not keep the process alive once
                                    // the form has gone.
                                    copyFile = new Thread(CopyFile);
                                    copyFile.IsBackground = true;
                                    copyFile.Start();

                                    pro = new Thread(Pro);
                                    pro.IsBackground = true;
                                    pro.Start();

                                    Thread display = new Thread(Display);
                                    display.IsBackground = true;
                                    display.Start();
                            }
                            else
                            {
                                // Without the data file, setup goes straight to the finish page.
                                MessageBox.Show("The file data.cab cannot be found.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                panelInst.Visible = false;
                                SwitchToFinishPage();
                            }
                        }
                        catch (Exception)
                        {

                            // Any exception while preparing the copy is logged and shown, and
                            // setup jumps to the finish page.
                            mylog.WriteEntry("Copying files error.", EventLogEntryType.Error);
                            MessageBox.Show("Copying files error.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            panelInst.Visible = false;
                            SwitchToFinishPage();
                        }
                        break;
                    case "panelIBMConfig":
                        // Next is disabled during confirmation and enabled again afterwards,
                        // whether or not confirmation succeeds.
                        buttonNext.Enabled = false;
                        if (panelIBMConfig_Confirm() == true)
                        {

                            // On success, SwitchNextPanel updates panelNextConfig by reference.
                            // The panel at that index in panelCollection becomes the current page,
                            // and its Name goes into page so the next click matches its case.
                            SwitchFunction(panelNextConfig, panelCollection);
                            SwitchNextPanel(ref panelNextConfig);
                            page = ((Panel)panelCollection[panelNextConfig]).Name;
                            ((Panel)panelCollection[panelNextConfig]).Visible = true;
                            panelIBMConfig.Visible = false;
                        }
                        buttonNext.Enabled = true;
                        break;
                    case "panelSQLConfig":
                        buttonNext.Enabled = false;
                        if (panelSQLConfig_Confirm() == true)
                        {
                            SwitchFunction(panelNextConfig, panelCollection);
                            SwitchNextPanel(ref panelNextConfig);
                            page = ((Panel)panelCollection[panelNextConfig]).Name;
                            ((Panel)panelCollection[panelNextConfig]).Visible = true;
                            panelSQLConfig.Visible = false;
                        }
                        buttonNext.Enabled = true;
                        break;
                    case "panelWebDBNetMedia":

                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                        buttonNext.Enabled = false;

                        // If confirmation fails, Next is enabled again and the page stays. On
                        // success, service installation starts on a background thread, and only
                        // Close stays enabled.
                        if (panelWebDBNetMedia_Confirm() == true)
                        {
                            page = "panelInstService";
                            panelInstService.Visible = true;
                            panelWebDBNetMedia.Visible = false;
                            buttonNext.Enabled = false;
                            buttonCancel.Enabled = false;
                            buttonClose.Enabled = true;
                            // The three-element argument array is filled before the InstService
                            // thread starts.
                            parameters = new String[3];
                            parameters[0] = "-install";
                            parameters[1] = webserver;
                            parameters[2] = defaultdb;

                            // Services whose flag is "0" show N/A before the installer thread
                            // starts.
                            if (JobService.Equals("0"))
                            {
                                SetPanelInstService_LB_DBState("N/A");
                            }
                            if (MediaService.Equals("0"))
                            {
                                SetPanelInstService_LB_MediaState("N/A");
                            }
                            if (WFEService.Equals("0"))
                            {
                                SetPanelInstService_LB_WasCEState("N/A");
                            }
                            instService = new Thread(InstService);
                            instService.IsBackground = true;
                            instService.Start();
                        }
                        else
                            buttonNext.Enabled = true;

                        break;
                    case "panelFinish":
                        if (UpdateType)
                        {
                            // In upgrade mode the backup files are deleted before the form closes.
                            Upgrade.DeleteBackupFiles();
                        }
                        base.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Next Function Error!" + ex.ToString(), EventLogEntryType.Error);
            }

        }
        #endregion

        #region Copy Error at readonly files
        /// <summary>
        /// Recursively sets Normal attributes on every file and subfolder beneath a directory, but
        /// not on the directory passed in. It returns at once if the path does not exist or is a
        /// file.
        /// </summary>
        public static void setfileproperty(FileSystemInfo info)
        {
            if (!info.Exists)
            {
                return;
            }
            DirectoryInfo dirInfo = info as DirectoryInfo;
            if (dirInfo == null)
            {
                return;
            }
            FileSystemInfo[] files = dirInfo.GetFileSystemInfos();
            for (int i = 0; i < files.Length; i++)
            {
                System.IO.FileInfo file = files[i] as System.IO.FileInfo;
                if (file != null)              //判断是否为文件    
                {
                    file.Attributes = FileAttributes.Normal;
                }
                else                            //判断是否为文件夹    
                {
                    DirectoryInfo dir = files[i] as DirectoryInfo;
                    if (dir != null)
                    {
                        dir.Attributes = FileAttributes.Normal;
                        setfileproperty(files[i]);    //递归处理子文件夹内容    
                    }
                }
            }
        }

        #endregion

        #region Copy Directory
        /// <summary>
        /// Copies a directory tree recursively, overwriting existing files. A missing source
        /// returns silently, and a missing destination is created. Files are copied before
        /// subfolders are recursed into. Each level has its own catch that logs and rethrows, so an
        /// error three levels deep is logged at each level as it unwinds.
        /// </summary>
        public static void CopyDirectory(string SourceDirectory, string TargetDirectory)
        {
            try
            {

            DirectoryInfo SourceDi = new DirectoryInfo(SourceDirectory);
            DirectoryInfo DestinationDi = new DirectoryInfo(TargetDirectory);

            if (!SourceDi.Exists) 
                return;

            if (!DestinationDi.Exists)
            {
                DestinationDi.Create();
            }

            FileInfo[] Fis = SourceDi.GetFiles();
            foreach (FileInfo file in Fis)
            {
                // File.Copy with overwrite replaces an existing file, but throws if the existing
                // target is read-only; setfileproperty clears those attributes.
                System.IO.File.Copy(file.FullName, DestinationDi.FullName 
                    + "\\" + file.Name, true);
            }
            DirectoryInfo[] Dis = SourceDi.GetDirectories();
            foreach (DirectoryInfo dir in Dis)
            {
                // The target path for each subfolder is built from the destination's full name
                // plus the subfolder's own name, so the tree shape is kept.
                CopyDirectory(dir.FullName, DestinationDi.FullName 
                    + "\\" + dir.Name);
            }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown with throw, which keeps the original stack
                // trace for the caller.
                mylog.WriteEntry("Back up file error!" + ex.ToString(), EventLogEntryType.Error);
                throw;
            }
        }
        #endregion
    }
}
