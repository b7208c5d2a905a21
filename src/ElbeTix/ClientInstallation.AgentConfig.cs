/*
 * Drives the setup wizard's agent-configuration and navigation steps. It checks and stores the 07
 * agent's ports and service account, fills the 03 and 07 configuration panels from the VCEnv XML
 * node, rewrites that node for the 03 agent, and handles Back and Cancel. Navigation state lives
 * in the shared page string: btnBack_Click switches on it, and btnCancel_Click reads it to decide
 * which worker thread to abort. Cancel during an install starts ReturnsRolls on a background
 * thread, which removes service, shortcut, registry and file pieces and reports progress through
 * setters that marshal to the UI thread. The 07 install runs on the archiver2007 thread, so
 * confirming that step returns before the install ends.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Security.Principal;
using System.Management;
using System.Diagnostics;

using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using System.Xml;

namespace ElbeTix
{
	/// <summary>
    /// <para class="main">Class ClientInstallation</para>
    ///
	/// <para class="description">This class manege The GUI of client software, Include:</para>
	/// <para class="description">*</para>
    /// <para class="description">Install the agent for the SharePoint server.</para>
    /// <para class="description">Support automically detect the version of the remote agent on the SharePoint2003/2007 server.</para>
	///	<para class="serial">1.0.0.0</para>
	///	<para class="DateTime">2007-04-20</para>
	/// </summary>
    public partial class ClientInstallation : System.Windows.Forms.Form
    {
        #region Normal 07 event methods

        /// <summary>
        /// 07 Set base config
        /// </summary>
        private bool panelAgentConfig07_Confirm()
        {
            string domain, username, password;
            // Collects the non-empty port texts so BrimeNex.CheckPort can compare the agent port
            // against both entries. Either box may be empty, so the list holds zero, one or two
            // strings.
            ArrayList ports = new ArrayList();

            if (panelManagerConfig_TB_AgentPort.Text != "")
            {
                ports.Add(panelManagerConfig_TB_AgentPort.Text);
            }
            if (panelManagerConfig_TB_JobPort.Text != "")
            {
                ports.Add(panelManagerConfig_TB_JobPort.Text);
            }

            // Both host addresses are required even when the port boxes are disabled. These checks
            // run before any port check, so an empty address is reported first.
            if (panelManagerConfig_TB_AgentHostFN.Text == "")
            {
                MessageBox.Show("SMMOSS Agent Address is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (panelManagerConfig_TB_JobHost.Text == "")
            {
                MessageBox.Show("SMMOSS Control Service Address is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Agent port rules apply only while its box is enabled, in this order: non-empty,
            // digits by BrimeNex.IsNum, then parsed into 1..65535. The range test rejects values
            // such as 0 or 70000 that parse as integers.
            if (panelManagerConfig_TB_AgentPort.Enabled)
            {
                if (panelManagerConfig_TB_AgentPort.Text == "")
                {
                    MessageBox.Show("SMMOSS Agent Port is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!BrimeNex.IsNum(panelManagerConfig_TB_AgentPort.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Agent Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (!int.TryParse(panelManagerConfig_TB_AgentPort.Text.Trim(), out int agentPort) || agentPort < 1 || agentPort > 65535)
                {
                    MessageBox.Show("SMMOSS Agent Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // CheckPort gets the trimmed agent port and the list of entered ports, and a null
                // result means no conflict. A non-null result is a suggested port: it is shown,
                // written into the agent port box, and the method returns false. The user then
                // sees the new value and must confirm again.
                string tempString = BrimeNex.CheckPort(panelManagerConfig_TB_AgentPort.Text.Trim() + "", ports);
                if (tempString != null)
                {
                    string temp = "SMMOSS Agent Port (" + panelManagerConfig_TB_AgentPort.Text +
                        ") may already be using the port  (" + tempString + ") can be used.";
                    MessageBox.Show(temp, "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    panelManagerConfig_TB_AgentPort.Text = tempString;
                    return false;
                }
            }

            // The control service port gets the same emptiness, digit and 1..65535 checks, but it
            // is not passed to CheckPort.
            if (panelManagerConfig_TB_JobPort.Enabled)
            {
                if (panelManagerConfig_TB_JobPort.Text == "")
                {
                    MessageBox.Show("SMMOSS Control Service Port is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (!BrimeNex.IsNum(panelManagerConfig_TB_JobPort.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Control Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (!int.TryParse(panelManagerConfig_TB_JobPort.Text.Trim(), out int jobPort) || jobPort < 1 || jobPort > 65535)
                {
                    MessageBox.Show("SMMOSS Control Service Port must be 1-65535 number.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // This test only runs when both boxes are enabled, so both texts have already parsed
            // into range and Convert.ToInt32 cannot fail here. "080" and "80" compare equal as
            // numbers.
            if (panelManagerConfig_TB_AgentPort.Enabled && panelManagerConfig_TB_JobPort.Enabled)
            {
                if (Convert.ToInt32(panelManagerConfig_TB_AgentPort.Text.Trim()) == Convert.ToInt32(panelManagerConfig_TB_JobPort.Text.Trim()))
                {
                    MessageBox.Show("SMMOSS Control Service Port,SMMOSS Agent Port can't be same.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The crypto object is created even when the account box is disabled. In that case no
            // account fields are set and the method returns true after the port checks.
            BribeliaCrypto crypt = new BribeliaCrypto();
            if (panelManagerConfig_TB_UserName.Enabled)
            {
                if (panelManagerConfig_TB_UserName.Text == "" || panelManagerConfig_TB_Password.Text == "")
                {
                    MessageBox.Show("Agent Account name or Password is empty.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                IntPtr userToken = new IntPtr(0);

                // The account must contain a backslash. Split takes the text before the first
                // backslash as the domain and the next segment as the user name; anything after a
                // second backslash is ignored.
                if (panelManagerConfig_TB_UserName.Text.IndexOf('\\') < 0)
                {
                    MessageBox.Show("Your User Account must like Domain or Machine\\User Name.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                string[] namePassDomain = panelManagerConfig_TB_UserName.Text.Split('\\');
                domain = namePassDomain[0];
                username = namePassDomain[1];
                password = panelManagerConfig_TB_Password.Text;

                // localhost, a dot or this machine's host name (any case) all mean a local
                // account. They are normalised to "." so the workstation-domain check below is
                // skipped.
                if (domain.ToLower().Equals("localhost") || domain.ToLower().Equals(".") || domain.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
                {
                    domain = ".";
                }

                // For a non-local domain, NetWkstaUserGetInfo at level 1 returns the current
                // user's workstation info. Its logon domain must equal the upper-cased typed
                // domain exactly, or the install is refused before any logon attempt.
                if (domain != ".")
                {
                    IntPtr WPTR;
                    NetWkstaUserGetInfo(null, 1, out WPTR);
                    WKSTA_USER_INFO_1 WUserInfo = new WKSTA_USER_INFO_1();
                    WUserInfo = (WKSTA_USER_INFO_1)Marshal.PtrToStructure(WPTR, typeof(WKSTA_USER_INFO_1));
                    if (domain.ToUpper() != WUserInfo.wkui1_logon_domain)
                    {
                        MessageBox.Show("Invalid domain for installing the Agent.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }

                // LogonUser with logon type 2 (interactive) and provider 0 (default) proves the
                // credentials. Account values are stored only after this succeeds.
                if (!LogonUser(username, domain, password, 2, 0, out userToken))
                {
                    MessageBox.Show("Invalid User Name or Password.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                PassWord = crypt.Encrypt(panelManagerConfig_TB_Password.Text);
                AccountName = crypt.Encrypt(panelManagerConfig_TB_UserName.Text);
                this.mdomain = domain;
                this.musername = username;
                this.mpassword = crypt.Encrypt(password);
            }
            return true;
        }

        #endregion

        #region Button events

        /// <summary>
        /// Set back button, From 2.0 to old program
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each case shows the previous panel, hides the current one, usually swaps the
                // background image and sets page to the step now shown. Any exception is written
                // to the event log rather than shown to the user.
                switch (page)
                {
                    case "panelBribeliaLicense":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.1.png"));
                        btnBack.Enabled = false;
                        btnNext.Enabled = true;
                        page = "panelWelcome";
                        panelWelcome.Visible = true;
                        panelBribeliaLicense.Visible = false;
                        break;
                    // Leaving the customer page records the typed name and organisation in
                    // UserName and UserCompany and sets BackorNext. An update skips the license
                    // page and goes straight back to the welcome page with Back disabled.
                    case "panelCustomInfo":
                        if (UpdateType == false)
                        {
                            page = "panelBribeliaLicense";
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.2.png"));
                            BackorNext = true;
                            UserName = panelCustomInfo_TB_Name.Text;
                            UserCompany = panelCustomInfo_TB_Organization.Text;
                            panelBribeliaLicense.Visible = true;
                            panelCustomInfo.Visible = false;
                        }
                        else
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.1.png"));
                            btnBack.Enabled = false;
                            btnNext.Enabled = true;
                            page = "panelWelcome";
                            BackorNext = true;
                            UserName = panelCustomInfo_TB_Name.Text;
                            UserCompany = panelCustomInfo_TB_Organization.Text;
                            panelWelcome.Visible = true;
                            panelCustomInfo.Visible = false;
                        }
                        break;
                    case "panelSetupPath":
                        page = "panelCustomInfo";
                        panelCustomInfo.Visible = true;
                        panelSetupPath.Visible = false;
                        break;

                    // In this state the visible panel is panelSetupPath, which is why that panel
                    // is hidden here. Its typed path is kept in OldInstallPath so moving forward
                    // again can restore it.
                    case "panelSharePointVersion":
                        page = "panelCustomInfo";
                        ClientInstallation.OldInstallPath = panelSetupPath_TB_Path.Text;
                        BackorNext = true;
                        UserName = panelCustomInfo_TB_Name.Text;
                        UserCompany = panelCustomInfo_TB_Organization.Text;
                        panelSetupPath.Visible = false;
                        panelCustomInfo.Visible = true;
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.3.png"));
                        break;
                    // From the pre-install page, an update returns to the customer page and
                    // restores the Next caption. A fresh install instead returns to the setup path
                    // panel, restores the saved OldInstallPath and clears isinstall. It records
                    // page as panelSharePointVersion, so the next Back uses that case.
                    case "panelBeforeInst":
                        if (UpdateType == true)
                        {
                            btnNext.Text = "&Next>";
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.3.png"));
                            page = "panelCustomInfo";
                            panelBeforeInst.Visible = false;
                            panelCustomInfo.Visible = true;
                            break;
                        }
                        else
                        {
                            btnNext.Text = "&Next>";
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.4.png"));
                            isinstall = false;
                            page = "panelSharePointVersion";
                            panelSetupPath_TB_Path.Text = ClientInstallation.OldInstallPath;
                            panelSetupPath.Visible = true;
                            panelBeforeInst.Visible = false;
                            break;
                        }
                }

            }

            catch (Exception ex)
            {
                mylog.WriteEntry("Click Back Button Error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// click cancel button
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancel always asks first, and a No answer leaves the wizard unchanged.
                if (DialogResult.Yes == MessageBox.Show("Setup is running. Are you sure to exit?", "SnapManager for Microsoft Office SharePoint Server Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    // While installCondition is set, Cancel becomes a rollback.
                    // installandRollsback is raised, every wizard panel is hidden and the rollback
                    // panel is shown at (8, 32). Next, Cancel and Close stay disabled until the
                    // rollback thread re-enables Next.
                    if (ClientInstallation.installCondition == true)
                    {
                        ClientInstallation.installandRollsback = true;
                        panelInst.Visible = false;
                        panelWelcome.Visible = false;
                        panelBribeliaLicense.Visible = false;
                        panelCustomInfo.Visible = false;
                        panelSetupPath.Visible = false;
                        panelBeforeInst.Visible = false;
                        panelFinish.Visible = false;
                        panelAgentType07.Visible = false;
                        panelAgentConfig07.Visible = false;
                        panelRollBack.Location = new System.Drawing.Point(8, 32);
                        panelRollBack.Visible = true;
                        btnNext.Enabled = false;
                        SetButtonText("Finish", this.btnNext);
                        btnCancel.Enabled = false;
                        btnClose.Enabled = false;
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.3.png"));
                        // The page string tells which worker is active: the file copy thread on
                        // panelInst, the agent install thread on panelAgentConfig07. A failed
                        // abort is only logged, and the rollback still starts.
                        if (page == "panelInst")
                        {
                            try
                            {
                                copyFile.Abort();
                            }
                            catch (Exception ex)
                            {
                                mylog.WriteEntry("kill CopyfileThread error." + ex.ToString(), EventLogEntryType.Error);
                            }
                        }
                        if (page == "panelAgentConfig07")
                        {
                            try
                            {
                                archiver2007.Abort();

                            }
                            catch (Exception ex)
                            {
                                mylog.WriteEntry("kill Service Thread error." + ex.ToString(), EventLogEntryType.Error);
                            }
                        }
                        // Rollback runs on a background thread so the form keeps painting the
                        // progress text. As a background thread it does not keep the process alive
                        // if the form closes.
                        Thread rollBackThread = new Thread(new ThreadStart(ReturnsRolls));
                        rollBackThread.IsBackground = true;
                        rollBackThread.Start();
                    }
                    else
                    {
                        // With no install in progress, the form is disposed directly and nothing
                        // is rolled back.
                        Dispose(true);
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Click Cancel Button Error." + ex.ToString(), EventLogEntryType.Error);
            }

        }

        #region SetTextInvoke
        /// <summary>
        /// Sets the rollback status label. When called from a worker thread, it re-invokes itself
        /// through a TextSetter delegate on the label's UI thread, and Invoke waits until the text
        /// is set.
        /// </summary>
        private void ReturnsRolls(string text)
        {
            if (this.returnsback.InvokeRequired)
            {
                TextSetter d = new TextSetter(ReturnsRolls);
                this.returnsback.Invoke(d, new object[] { text });
            }
            else
            {
                this.returnsback.Text = text;
            }
        }
        #endregion
        /// <summary>
        /// RollBack work Function
        /// </summary>
        void ReturnsRolls()
        {
            // Each undo step first checks whether its piece is present, shows a status line, logs
            // a failed removal without stopping, then pauses three seconds. Files under
            // RollBackPath are deleted in this branch without a presence check. At the end page
            // becomes panelFinish and Next is re-enabled through the thread-aware setter.
            if (installCondition == true)
            {
                if (new ReturnRolls().InstalledService())
                {
                    ReturnsRolls("Uninstall Service...");
                    if (!new ReturnRolls().UninstallService())
                    {
                        mylog.WriteEntry("Uninstall Service error.", EventLogEntryType.Error);
                    }
                    Thread.Sleep(3000);
                }
                if (new ReturnRolls().InstalledShortcut())
                {
                    ReturnsRolls("Removing Shortcut...");
                    if (!new ReturnRolls().DeleteShortcut())
                    {
                        mylog.WriteEntry("Delete Shortcut error.", EventLogEntryType.Error);
                    }
                    Thread.Sleep(3000);
                }
                if (new ReturnRolls().InstalledRegedit())
                {
                    ReturnsRolls("Removing registry entries...");
                    if (!new ReturnRolls().DeleteRegedit())
                    {
                        mylog.WriteEntry("DeleteRegedit error.", EventLogEntryType.Error);
                    }
                    Thread.Sleep(3000);
                }
                ReturnsRolls("Removing Files ...");
                if (!new ReturnRolls().Deletefiles(ClientInstallation.RollBackPath))
                {
                    mylog.WriteEntry("Deletefiles error.", EventLogEntryType.Error);
                }
                Thread.Sleep(3000);
                ReturnsRolls("Uninstall Finished");
                Thread.Sleep(3000);
                page = "panelFinish";
                SetNextButtonEnable(true);
            }
            else if (installCondition == false)
            {
                // With installCondition false, only the finished status is shown and the wizard
                // moves to the finish state without removing anything.
                ReturnsRolls("Uninstall Finished");
                page = "panelFinish";
                btnNext.Enabled = true;
            }

        }
        /// <summary>
        /// setnextbtnEn
        /// </summary>
        private void SetNextButtonEnable(bool en)
        {
            // Same pattern as the status setter: a call from a worker thread is forwarded to the
            // button's UI thread through a SetButtonEnable delegate.
            if (this.btnNext.InvokeRequired)
            {
                SetButtonEnable d = new SetButtonEnable(SetNextButtonEnable);
                this.btnNext.Invoke(d, new object[] { en });
            }
            else
                this.btnNext.Enabled = en;
        }
        #endregion

        /// <summary>
        /// Load sever config
        /// </summary>
        private void panelAgentConfig03_Load()
        {
            try
            {
                // When getsharepoint reports false, the workflow-menu checkbox is disabled and
                // left as it is; otherwise its tick follows the stored agentType. Any exception is
                // logged with its message, and the method returns without writing the finished
                // entry.
                if (!GetParameter03.getsharepoint(mylog))
                {
                    panelAgentType03_CB_Item03.Enabled = false;
                    XmlNode node = GetParameter03.ReadVCEnv(mylog);
                    int agentType;
                    agentType = int.Parse(node.Attributes["agentType"].Value);
                    if (agentType >= 4194304)
                        agentType = agentType - 4194304;
                    if (agentType > 16383)
                        agentType = agentType - 16384;
                    if (agentType > 255)
                        agentType = agentType - 256;
                    if (agentType > 127)
                        agentType = agentType - 128;
                    if (agentType > 63)
                        agentType = agentType - 64;
                    if (agentType > 31)
                        agentType = agentType - 32;
                    if (agentType > 15)
                        agentType = agentType - 16;
                    if (agentType > 7)
                        agentType = agentType - 8;
                    // The server name box gets this machine's host name only when getregistryvalue
                    // returns true; otherwise it is cleared.
                    if (GetParameter03.getregistryvalue())
                    {
                        TBServerName03.Text = Dns.GetHostName();
                    }
                    else
                    {
                        TBServerName03.Text = "";
                    }
                    // The manager port comes from the first child element's port attribute and the
                    // client port from the root element's port attribute. The client full name
                    // copies the local host name.
                    TBServerPort03.Text = node.ChildNodes[0].Attributes["port"].Value;
                    TBClientHostName03.Text = Dns.GetHostName();
                    TBClientPort03.Text = node.Attributes["port"].Value;
                    TBClientFullName03.Text = TBClientHostName03.Text;
                    TBBrowserPort03.Text = GetParameter03.getBrowserPort(mylog);
                }
                else
                {
                    // Same field loading as the branch above, except the checkbox stays enabled
                    // and can be ticked from agentType.
                    XmlNode node = GetParameter03.ReadVCEnv(mylog);
                    int agentType;
                    agentType = int.Parse(node.Attributes["agentType"].Value);
                    if (agentType >= 4194304)
                        agentType = agentType - 4194304;
                    if (agentType > 16383)
                        agentType = agentType - 16384;
                    if (agentType > 255)
                        agentType = agentType - 256;
                    if (agentType > 127)
                        agentType = agentType - 128;
                    if (agentType > 63)
                        agentType = agentType - 64;
                    if (agentType > 31)
                        agentType = agentType - 32;
                    if (agentType > 15)
                        agentType = agentType - 16;
                    // Worked example: with the checkbox ticked, panelAgentType03_Confirm stores
                    // 4194304 + 8 = 4194312. Here it drops to 8 at the first step and passes the
                    // other tests unchanged, and 8 > 7 ticks the checkbox again. Without the tick
                    // the stored 4194304 falls to 0 and the checkbox is not ticked.
                    if (agentType > 7)
                    {
                        panelAgentType03_CB_Item03.Checked = true;
                        agentType = agentType - 8;
                    }
                    if (GetParameter03.getregistryvalue())
                    {
                        TBServerName03.Text = Dns.GetHostName();
                    }
                    else
                    {
                        TBServerName03.Text = "";
                    }
                    TBServerPort03.Text = node.ChildNodes[0].Attributes["port"].Value;
                    TBClientHostName03.Text = Dns.GetHostName();
                    TBClientPort03.Text = node.Attributes["port"].Value;
                    TBClientFullName03.Text = TBClientHostName03.Text;
                    TBBrowserPort03.Text = GetParameter03.getBrowserPort(mylog);
                }

            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Error form load information:" + ex.Message, EventLogEntryType.Error);
                return;
            }
            mylog.WriteEntry("Form_Load Finished");
        }

        /// <summary>
        /// Load base config
        /// </summary>
        private void panelAgentConfig07_Load()
        {
            try
            {
                //Read VCenv.cfg
                if (!DrameLix.HasSharepoint07(mylog))
                {
                    // Without a local 07 server, SPDRControl is disabled and unticked before the
                    // flags are read, and a later flag match keeps it that way.
                    this.SPDRControl.Enabled = false;
                    this.SPDRControl.Checked = false;
                }
                XmlNode node = GetParameter07.ReadVCEnv();

                // agentType is parsed as a long because the thresholds below go past the int
                // range. Higher values are stripped first so the two tested flags are read on the
                // remainder. For example, 8388608 + 262144 + 131072 = 8781824 drops to 393216,
                // ticks SPDRMember (leaving 131072), then sets SPDRControl from HasSharepoint07.
                long agentType = long.Parse(node.Attributes["agentType"].Value);
                //07 new agentType number
                if (agentType >= 68719476736)
                    agentType = agentType - 68719476736;
                if (agentType >= 34359738368)
                    agentType = agentType - 34359738368;
                if (agentType >= 17179869184)
                    agentType = agentType - 17179869184;
                if (agentType >= 8589934592)
                    agentType = agentType - 8589934592;
                if (agentType >= 4294967296)
                    agentType = agentType - 4294967296;
                if (agentType >= 2147483648)
                    agentType = agentType - 2147483648;
                if (agentType >= 1073741824)
                    agentType = agentType - 1073741824;
                if (agentType >= 536870912)
                    agentType = agentType - 536870912;
                if (agentType >= 268435456)
                    agentType = agentType - 268435456;
                if (agentType >= 134217728)
                    agentType = agentType - 134217728;
                if (agentType >= 67108864)
                    agentType = agentType - 67108864;
                if (agentType >= 33554432)//...new Data Recover
                    agentType -= 33554432;
                if (agentType >= 16777216)
                    agentType = agentType - 16777216;
                if (agentType >= 8388608)//...new Agent Type number 07
                    agentType = agentType - 8388608;
                if (agentType >= 262144)
                {
                    SPDRMember.Checked = true;
                    agentType = agentType - 262144;
                }
                if (agentType >= 131072)
                {
                    if (DrameLix.HasSharepoint07(mylog))
                    {
                        SPDRControl.Checked = true;
                        SPDRControl.Enabled = true;
                    }
                    else
                    {
                        SPDRControl.Checked = false;
                        SPDRControl.Enabled = false;
                    }
                    agentType = agentType - 131072;
                }
                if (agentType >= 65536)
                {
                    agentType = agentType - 65536;
                }
                if (agentType >= 32768) //... new Agent
                    agentType = agentType - 32768;
                if (agentType > 8191) //... new Agent
                    agentType = agentType - 8192;
                if (agentType > 4095) //... new Agent
                    agentType = agentType - 4096;
                if (agentType > 2047) //... new Agent
                    agentType = agentType - 2048;
                if (agentType > 1023) //... new Agent
                    agentType = agentType - 1024;

                XmlNode node_new = GetParameter07.ReadVCEnv();
                // The job host comes from the registry check first. On an update it is then
                // overwritten by the host attribute of the first child element, and the job port
                // always comes from that child's port attribute.
                if (GetParameter07.getregistryvalue())
                {
                    panelManagerConfig_TB_JobHost.Text = Dns.GetHostName();
                }
                else { panelManagerConfig_TB_JobHost.Text = ""; }
                ClientInstallation.AgentHostName = Dns.GetHostName();
                panelManagerConfig_TB_JobPort.Text = node_new.ChildNodes[0].Attributes["port"].Value;
                if (ClientInstallation.UpdateType == true)
                { panelManagerConfig_TB_JobHost.Text = node_new.ChildNodes[0].Attributes["host"].Value; }
                if (ClientInstallation.UpdateType == true)
                {
                    try
                    {
                        // On an update, the agent's full host name is read from the hostFullName
                        // attribute of the backup VCEnv.cfg under BackupPath. If that file is
                        // missing the box keeps its current text, and a read error is logged
                        // without ending the load. XmlResolver is null, so no external resources
                        // are resolved while loading.
                        if (System.IO.File.Exists(ClientInstallation.BackupPath + @"\SnapManager for SharePoint Server\VaultClient\Data\VCEnv.cfg"))
                        {
                            System.Xml.XmlDocument docXMLI = new XmlDocument();
                            docXMLI.XmlResolver = null;
                            docXMLI.Load(ClientInstallation.BackupPath + @"\SnapManager for SharePoint Server\VaultClient\Data\VCEnv.cfg");
                            System.Xml.XmlNode xnData = docXMLI.DocumentElement;
                            XmlElement ele = (XmlElement)xnData;
                            panelManagerConfig_TB_AgentHostFN.Text = ele.Attributes["hostFullName"].Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        mylog.WriteEntry("Read 1.1 VCEnv.cfg to load 2.0 FullHostName Error." + ex.ToString(), EventLogEntryType.Error);
                    }
                }
                else
                {
                    // A fresh install uses the local host name as the agent's full host name.
                    panelManagerConfig_TB_AgentHostFN.Text = Dns.GetHostName();
                }
                // The agent port comes from the root element's port attribute, as for the 03
                // client port.
                panelManagerConfig_TB_AgentPort.Text = node_new.Attributes["port"].Value;

                GetParameter07.getpath();
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Error in Form Load information:" + ex.Message, EventLogEntryType.Error);
                return;
            }
            mylog.WriteEntry("Form Load Finished");
        }



        /// <summary>
        /// 07 install agent
        /// </summary>
        private bool panelAgentType07_Confirm()
        {
            // The install runs on archiver2007 as a background thread, and this method returns
            // true at once, so true only means the install was started. btnCancel_Click aborts
            // this thread when page is panelAgentConfig07.
            archiver2007 = new Thread(new ThreadStart(InstallAgent));
            archiver2007.IsBackground = true;
            archiver2007.Start();


            return true;
        }

        /// <summary>
        /// install 03
        /// </summary>
        private bool panelAgentType03_Confirm()
        {
            try
            {
                // Edits the 03 VCEnv node from the panel and checks the optional service account.
                // It then calls docsave, sets the browser port, notifies the manager, and installs
                // and starts the service. Any exception is logged with its message and returns
                // false.
                string path = GetParameter03.getpath(mylog);
                int agentType = 0;
                int jobBackup = 0;
                int tableBackup = 0;
                int wfmenu = 0;
                int blobRestore = 0;
                int wssrestore = 0;
                int doclibrestore = 0;
                int recordcenterrestore = 0;
                int tableRestore = 0;

                int remotemanage = 0;
                XmlNode node = GetParameter03.ReadVCEnv(mylog);
                // Attributes are changed on the returned node; docsave is only reached after the
                // account check passes.
                node.Attributes["host"].Value = TBClientHostName03.Text;
                node.Attributes["hostFullName"].Value = TBClientFullName03.Text;
                node.Attributes["port"].Value = TBClientPort03.Text;
                if (panelAgentType03_CB_Item03.Checked)
                {
                    wfmenu = 8;
                }

                remotemanage = 4194304;


                // Only wfmenu and remotemanage can be non-zero, so the stored agentType is
                // 4194304, or 4194312 with the checkbox ticked. panelAgentConfig03_Load decodes
                // that value back into the checkbox. The sum sent to the manager leaves out three
                // zero terms, so it equals the stored value.
                node.Attributes["agentType"].Value = Convert.ToString(jobBackup + tableBackup + wfmenu + blobRestore + wssrestore + doclibrestore + recordcenterrestore + tableRestore + remotemanage);
                node.ChildNodes[0].Attributes["host"].Value = TBServerName03.Text;
                node.ChildNodes[0].Attributes["port"].Value = TBServerPort03.Text;
                //通讯账户
                string domain = null;
                string username = null;
                string cryptoPassword = null;

                // The account follows the same backslash, local-domain and LogonUser rules as the
                // 07 account. A failure only focuses the account box and returns false, with no
                // message. When the box is disabled, domain, username and cryptoPassword stay null
                // and are passed to the manager as null.
                if (TBAccountName03.Enabled)
                {
                    IntPtr userToken = new IntPtr(0);
                    if (TBAccountName03.Text.IndexOf('\\') < 0)
                    {
                        TBAccountName03.Focus();
                        return false;
                    }
                    string[] namePassDomain = TBAccountName03.Text.Split('\\');
                    domain = namePassDomain[0];
                    username = namePassDomain[1];
                    string password = TBAccountPassword03.Text;

                    if (domain.ToLower().Equals("localhost") || domain.ToLower().Equals(".") || domain.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
                    {
                        domain = ".";
                    }

                    if (domain != ".")
                    {
                        IntPtr WPTR;
                        NetWkstaUserGetInfo(null, 1, out WPTR);
                        WKSTA_USER_INFO_1 WUserInfo = new WKSTA_USER_INFO_1();
                        WUserInfo = (WKSTA_USER_INFO_1)Marshal.PtrToStructure(WPTR, typeof(WKSTA_USER_INFO_1));
                        if (domain.ToUpper() != WUserInfo.wkui1_logon_domain)
                        {
                            TBAccountName03.Focus();
                            return false;
                        }

                    }

                    if (!LogonUser(username, domain, password, 2, 0, out userToken))
                    {
                        TBAccountName03.Focus();
                        return false;
                    }
                    // Only the encrypted password leaves this block, produced by the shared
                    // encrypt instance rather than a new crypto object.
                    cryptoPassword = encrypt.Encrypt(password);
                }

                //保存VCEnv和VCProfile
                GetParameter03.docsave(mylog);
                //设置浏览器端口
                GetParameter03.SetBrowserPort(TBBrowserPort03.Text, mylog);
                //发消息
                GetParameter03.SendMessageToManager(TBServerName03.Text,
                                                    TBServerPort03.Text,
                                                    TBClientHostName03.Text,
                                                    TBClientFullName03.Text,
                                                    TBClientPort03.Text,
                                                    Convert.ToString(jobBackup + tableBackup + wfmenu + tableRestore + doclibrestore + remotemanage),
                                                    domain,
                                                    cryptoPassword,
                                                    username,
                                                    mylog);
                // Three seconds pass after the manager message. The service is then installed from
                // the start-trimmed path with APVCService.exe and started by the name given.
                Thread.Sleep(3000);
                string installPath = path.TrimStart().ToString();
                BribeliaService.InstallService03(installPath, "APVCService.exe", mylog);
                BribeliaService.Start("RalmeNo DocBribelia5 Communication Service", mylog);
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Error in confirm information:" + ex.Message, EventLogEntryType.Error);
                return false;
            }
            mylog.WriteEntry("Install Finished");
            return true;
        }

    }
}
