/*
 * Runs the install wizard: the string field page names the visible panel, and the Next handler
 * switches on it to hide that panel, show the next one and set the buttons and background image
 * for it. A fresh install goes from welcome to licence, customer info, setup path, pre-install and
 * install; an upgrade (UpdateType) skips the licence and path panels. Pressing Install starts
 * CopyFile on a worker thread, which backs up the old files on upgrade, extracts the package and
 * writes registry data, then moves to the agent configuration panel. InstallAgent saves the agent
 * settings into the XML node, installs and starts the service and shows the finish panel, while
 * Display and Pro report extraction progress read from UnZipClass.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ElbeTix
{
    public partial class ClientInstallation : System.Windows.Forms.Form
    {
        #region Button events

        /// <summary>
        /// Set next button, the pages in the order btnBack_Click walks back
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The case labels must match the strings assigned to page elsewhere; an unmatched
                // value makes Next do nothing.
                switch (page)
                {
                    case "panelWelcome":
                        btnBack.Enabled = true;
                        panelWelcome.Visible = false;
                        if (UpdateType == true)
                        {
                            ShowCustomInfo();
                        }
                        else
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.2.png"));
                            page = "panelBribeliaLicense";
                            panelBribeliaLicense.Visible = true;
                            // Next follows the Agree button, so returning to the licence panel
                            // keeps the rule that Next needs agreement.
                            btnNext.Enabled = panelBribeliaLicense_RB_Agree.Checked;
                        }
                        break;
                    case "panelBribeliaLicense":
                        panelBribeliaLicense.Visible = false;
                        ShowCustomInfo();
                        break;
                    case "panelCustomInfo":
                        // Typed values are kept here, so ShowCustomInfo can show them again when
                        // the user comes back to this panel.
                        UserName = panelCustomInfo_TB_Name.Text;
                        UserCompany = panelCustomInfo_TB_Organization.Text;
                        panelCustomInfo.Visible = false;
                        if (UpdateType == true)
                        {
                            page = "panelBeforeInst";
                            panelBeforeInst_label3.Text = "Click Upgrade to begin the upgrade.";
                            btnNext.Text = "&Upgrade ";
                            panelBeforeInst.Visible = true;
                        }
                        else
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.4.png"));
                            page = "panelSharePointVersion";
                            // A previous install path is offered first, and ClientPath is used
                            // only when that path is empty.
                            panelSetupPath_TB_Path.Text = ClientInstallation.OldInstallPath != "" ? ClientInstallation.OldInstallPath : ClientPath;
                            panelSetupPath.Visible = true;
                        }
                        break;
                    case "panelSharePointVersion":
                        // The first character of the path is passed as the drive letter, and an
                        // empty path box makes Substring throw into the catch below. When there is
                        // too little space the wizard stays on this panel.
                        if (!DrameLix.CheckFreeSpace(panelSetupPath_TB_Path.Text.Substring(0, 1), 234))
                        {
                            MessageBox.Show("There is not enough free space on the computer to install the software.", "SnapManager for Microsoft Office SharePoint Server Agent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        }
                        // Trailing backslashes are removed, but a root like C:\ is kept because
                        // its length is 3. For example, D:\Apps\\ becomes D:\Apps.
                        while (panelSetupPath_TB_Path.Text.Trim().EndsWith("\\") && panelSetupPath_TB_Path.Text.Trim().Length > 3)
                        {
                            panelSetupPath_TB_Path.Text = panelSetupPath_TB_Path.Text.Trim().Substring(0, panelSetupPath_TB_Path.Text.Trim().Length - 1);
                        }
                        if (!Directory.Exists(panelSetupPath_TB_Path.Text.Trim()))
                        {
                            Directory.CreateDirectory(panelSetupPath_TB_Path.Text.Trim());
                        }
                        // CopyFile later reads RollBackPath as the extraction target for a fresh
                        // install.
                        RollBackPath = panelSetupPath_TB_Path.Text.Trim();
                        OldInstallPath = RollBackPath;
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.3.png"));
                        page = "panelBeforeInst";
                        btnNext.Text = "&Install ";
                        panelBeforeInst.Visible = true;
                        panelSetupPath.Visible = false;
                        break;
                    case "panelBeforeInst":
                        btnNext.Text = "&Next >";
                        btnNext.Enabled = false;
                        btnBack.Enabled = false;
                        if (UpdateType)
                        {
                            // On upgrade, Cancel and Close are locked during copying, and
                            // CopyFile's error path turns them back on.
                            btnCancel.Enabled = false;
                            btnClose.Enabled = false;
                        }
                        page = "panelInst";
                        installCondition = true;
                        panelInst.Visible = true;
                        panelBeforeInst.Visible = false;
                        // The copy runs off the UI thread so the form stays responsive.
                        // IsBackground stops the thread from keeping the process alive once the
                        // form closes.
                        copyFile = new Thread(new ThreadStart(CopyFile));
                        copyFile.IsBackground = true;
                        copyFile.Start();
                        break;
                    case "panelAgentConfig07":
                        // Next is off while the settings are checked and comes back on only when
                        // the check fails.
                        btnNext.Enabled = false;
                        if (panelAgentConfig07_Confirm())
                        {
                            panelAgentType07_Confirm();
                        }
                        else
                        {
                            btnNext.Enabled = true;
                        }
                        break;
                    case "panelFinish":
                        // The backup is removed only when an upgrade reaches the finish page, so a
                        // failed upgrade still has its copy.
                        if (UpdateType && Directory.Exists(BackupPath))
                        {
                            Directory.Delete(BackupPath, true);
                        }
                        base.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any error is only logged, and the wizard stays on the current page.
                mylog.WriteEntry("Click Next Button Error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// show the customer information, the registered owner the first time
        /// </summary>
        private void ShowCustomInfo()
        {
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.3.png"));
            page = "panelCustomInfo";
            // On the first visit the values come from DrameLix.CompanyInformation. Otherwise the
            // values saved when the panel was left are reused.
            if (BackorNext == false)
            {
                UserName = DrameLix.CompanyInformation("name", mylog);
                UserCompany = DrameLix.CompanyInformation("organization", mylog);
            }
            panelCustomInfo_TB_Name.Text = UserName;
            panelCustomInfo_TB_Organization.Text = UserCompany;
            panelCustomInfo.Visible = true;
        }

        private void panelBribeliaLicense_RB_Agree_CheckedChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = panelBribeliaLicense_RB_Agree.Checked;
        }

        private void panelSetupPath_BT_Change_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves SelectedPath empty, and then the path box is left
            // unchanged.
            panelSetupPath_Browser.ShowDialog();
            if (panelSetupPath_Browser.SelectedPath != "")
            {
                panelSetupPath_TB_Path.Text = panelSetupPath_Browser.SelectedPath;
            }
        }
        #endregion

        #region Install
        /// <summary>
        /// install the files of the package and register the agent
        /// </summary>
        private void CopyFile()
        {
            try
            {
                string filePath = RollBackPath;
                if (UpdateType)
                {
                    // The install root is the part of the current agent path before
                    // mDefaultPathString. For example, D:\Apps\Agent with Agent as that string
                    // gives D:\Apps\. If the string is not found, IndexOf returns -1 and Substring
                    // throws into the catch.
                    SourcePath = GetParameter07.getpath();
                    filePath = SourcePath.Substring(0, SourcePath.IndexOf(mDefaultPathString));
                    // The backup goes to a new temp folder named by the first five characters of a
                    // fresh GUID, and the Next handler deletes it at the finish page.
                    BackupPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString().Substring(0, 5));
                    SetLabel("Backing up files...", panelInst_LB_CopyFileName);
                    GaldaLorInstall.CopyDirectory(SourcePath, BackupPath + "\\" + mDefaultPathString);
                }
                new UnZipClass().UnZip(cabPath, filePath, "BRIBELIA");
                SetLabel("Register information...", panelInst_LB_CopyFileName);
                if (UpdateType)
                {
                    new RegReadWrite().RegeditForUpdate(filePath);
                }
                else
                {
                    new RegReadWrite().Regedit(filePath, location);
                }
                // CopyFile runs on the worker thread, so the config panel's load routine is run on
                // the UI thread through Invoke.
                this.Invoke(new MethodInvoker(panelAgentConfig07_Load));
                page = "panelAgentConfig07";
                SetPanelVisible(false, panelInst);
                SetPanelVisible(true, panelAgentConfig07);
                SetButtonEn(true, btnNext);
            }
            catch (Exception ex)
            {
                // When installandRollsback is set, the error is neither logged nor shown.
                if (installandRollsback == false)
                {
                    mylog.WriteEntry("InstallCopyFile() error: " + ex.ToString(), EventLogEntryType.Error);
                    // Cancel and Close are turned back on so the user can start the rollback from
                    // this point.
                    MessageBox.Show("Copying files error. Click Cancel to roll back the installation.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetButtonEn(true, btnCancel);
                    SetButtonEn(true, btnClose);
                }
            }
        }

        /// <summary>
        /// show the file being extracted
        /// </summary>
        private void Display()
        {
            string name = UnZipClass.FileName.Replace('/', '\\');
            // The search starts one character before the end, so a trailing separator is skipped.
            // For example, dir/sub/a.txt shows a.txt, and dir/sub/ shows sub\.
            SetLabel(name.Substring(name.LastIndexOf('\\', Math.Max(0, name.Length - 2)) + 1), panelInst_LB_CopyFileName);
        }

        /// <summary>
        /// show the progress of the extraction
        /// </summary>
        private void Pro()
        {
            // The percent is capped at 100 for both the progress bar and the label.
            SetProcessValue(Math.Min(100, UnZipClass.Percent), panelInst_BribeliaProgressBar);
            SetLabel(Math.Min(100, UnZipClass.Percent) + "%", panelInst_LB_Pro);
        }

        /// <summary>
        /// write the agent configuration, install and start the agent service
        /// </summary>
        private void InstallAgent()
        {
            try
            {
                XmlNode node = GetParameter07.ReadVCEnv();
                // Both flag bits are cleared before the checkboxes add them back, so re-saving
                // never counts a bit twice. For example, 393217 (262144 + 131072 + 1) is masked to
                // 1, and 393217 is written back only when both boxes are checked.
                long agentType = long.Parse(node.Attributes["agentType"].Value) & ~(262144L | 131072L);
                if (SPDRMember.Checked)
                {
                    agentType += 262144;
                }
                if (SPDRControl.Checked)
                {
                    agentType += 131072;
                }
                node.Attributes["agentType"].Value = agentType.ToString();
                node.Attributes["host"].Value = Dns.GetHostName();
                node.Attributes["hostFullName"].Value = panelManagerConfig_TB_AgentHostFN.Text;
                node.Attributes["port"].Value = panelManagerConfig_TB_AgentPort.Text.Trim();
                // The first child node holds the job host and port, and it is changed together
                // with the agent's own attributes before docsave writes the document.
                node.ChildNodes[0].Attributes["host"].Value = panelManagerConfig_TB_JobHost.Text;
                node.ChildNodes[0].Attributes["port"].Value = panelManagerConfig_TB_JobPort.Text.Trim();
                GetParameter07.docsave();

                // The service executable is installed from the agent path that GetParameter07
                // returns, after the settings are saved.
                BribeliaService.InstallService07(GetParameter07.getpath(), "SMMOSSService.exe", mylog);
                BribeliaService.Start("SnapManager for SharePoint Server Agent Service", mylog);
                mylog.WriteEntry("Install Finished");
                // Clearing installCondition marks that the install has finished.
                installCondition = false;

                SetPic(Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPics.1.png")));
                page = "panelFinish";
                SetPanelVisible(false, panelAgentConfig07);
                SetPanelVisible(true, panelFinish);
                SetButtonText("&Finish", btnNext);
                SetButtonEn(false, btnCancel);
                SetButtonEn(true, btnClose);
                SetButtonEn(true, btnNext);
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Install Agent error:" + ex.ToString(), EventLogEntryType.Error);
                // Next is turned back on so the user can retry. When the error comes before the
                // page switch, page still names the config panel, so Next re-runs that case.
                SetButtonEn(true, btnNext);
            }
        }
        #endregion
    }
}
