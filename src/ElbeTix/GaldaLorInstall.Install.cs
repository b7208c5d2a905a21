/*
 * Drives the file-copy and service-install stages of a Windows Forms setup wizard. CopyFile
 * extracts files into a chosen folder; for an upgrade it first removes the old services and backs
 * up and deletes the old files. It raises the shared `process` value, and the polling loops in Pro
 * and Display read that value and `fileName` to update the progress bar, percent label and
 * current-file label. When Pro sees 100 it writes the installed file list and moves the wizard to
 * the service page. InstService installs up to three services and, when upgrading from major
 * version 1, sends a framed XML request over TCP. Failures in upgrade mode all lead to
 * UpgradeFailed. All UI changes go through setters that marshal to the control's thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using System.Security;
using System.Security.Principal;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Xml;

namespace ElbeTix
{
    /// <summary>
    /// Summary description for GaldaLorInstall.
    /// </summary>
    public partial class GaldaLorInstall : Form
    {
        /// <summary>
        /// install the file
        /// </summary>
        private void CopyFile()
        {
            // Any exception here, including one from the upgrade steps, reaches the single catch
            // below, which logs it and, in upgrade mode, starts the rollback through
            // UpgradeFailed.
            try
            {
                string filePath = "";

                // The target folder depends on the mode. "Update" derives it from the registered
                // install path. An upgrade (UpdateType) uses Upgrade.newInstallPath after tearing
                // down the old version. A fresh install uses the path typed on the setup-path
                // page.
                if (State == "Update")
                {
                    string PardispName = NetGetParameter.installpath();
                    // Keeps everything before the fixed subfolder text, minus one more character,
                    // so the separator in front of it is dropped: "C:\Prog\<subfolder>" gives
                    // "C:\Prog". If the text is absent, IndexOf returns -1, Substring(0, -2)
                    // throws, and the catch below handles it.
                    filePath = PardispName.Substring(0, PardispName.IndexOf(@"SnapManager for SharePoint Server\VaultServer") - 1);
                }
                else if (UpdateType)
                {
                    filePath = Upgrade.newInstallPath;

                    // The upgrade steps run in a fixed order: uninstall services, back up the old
                    // files, then delete them. The backup therefore exists before anything is
                    // removed, which is what UpgradeFailed later restores from.
                    SetLabel("Uninstall Services...", panelInst_LB_CopyFileName);
                    Upgrade.UninstallService();
                    // `process` is the shared percentage that Pro polls every 20 ms, so setting
                    // 20, 40 and then 50 moves the progress bar between the upgrade steps.
                    process = 20;
                    SetLabel("Backing up " + Upgrade.installVersion.ToString() + " files...", panelInst_LB_CopyFileName);
                    Upgrade.BackupFiles();
                    process = 40;
                    SetLabel("Removing " + Upgrade.installVersion.ToString() + " files...", panelInst_LB_CopyFileName);
                    Upgrade.DeleteInstallFiles();
                    process = 50;

                }
                else
                {
                    filePath = panelSetupPath_TB_Path.Text;
                }

                SetLabel("Copying new files...", panelInst_LB_CopyFileName);
                // Trims location to its folder, keeping the trailing backslash: "C:\setup\x.exe"
                // becomes "C:\setup\". With no backslash, LastIndexOf gives -1 and the result is
                // an empty string. This trimmed value is what Regedit stores below.
                location = location.Substring(0, location.LastIndexOf(@"\") + 1);
                // Extracts from cabPath into the folder chosen above. The three service flags,
                // State and the log are passed along with the archive size.
                UnZip(cabPath, filePath, "BRIBELIA", cabSize, WFEService, MediaService, JobService, State, mylog);
                CheckFilesList();

                // 99 ends the Display loop, which runs while process < 99, before the registry
                // work starts. Pro only finishes at exactly 100, which is set after the registry
                // writes.
                process = 99;
                // No registry write happens in "Update" mode. In the other two modes, the path
                // registered is the same one the files were extracted to.
                if ((State == "Update") == false)
                {
                    if (UpdateType)
                    {
                        SetLabel("Register information...", panelInst_LB_CopyFileName);
                        new NetRegReadWrite().Regedit(Upgrade.newInstallPath, location);
                    }
                    else
                    {
                        new NetRegReadWrite().Regedit(panelSetupPath_TB_Path.Text, location);
                    }
                }
                process = 100;
            }
            catch (Exception e01)
            {
                // In upgrade mode no copy-error box is shown, so the user sees only the single
                // rollback dialog raised by UpgradeFailed.
                if (installandRollsback == false)
                {
                    mylog.WriteEntry("InstallCopyFile() error: " + e01.ToString(), EventLogEntryType.Error);
                    if (!UpdateType)
                    {
                        MessageBox.Show("Copying files error. Click Cancel to roll back the installation.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    mylog.WriteEntry("ReturnsRolls Copyfile() error." + e01.ToString(), EventLogEntryType.Error);
                }
                if (UpdateType)
                {
                    UpgradeFailed();
                }
            }
        }

        #region delegate
        //set panelInstService_LB_DB
        private void SetPanelInstService_LB_DB(string text)
        {
            // If called from a thread other than the label's owner, the method re-invokes itself
            // through TextSetter with Invoke, so the caller blocks until the text is set. On the
            // owning thread it sets the text directly. Every setter in this region follows the
            // same pattern.
            if (this.panelInstService_LB_DB.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_DB);
                this.panelInstService_LB_DB.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_DB.Text = text;
            }
        }
        //set panelInstService_LB_DBState
        private void SetPanelInstService_LB_DBState(string text)
        {
            // This label shows the Control service status; the DB naming of the label does not
            // match the service it reports.
            if (this.panelInstService_LB_DBState.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_DBState);
                this.panelInstService_LB_DBState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_DBState.Text = text;
            }
        }
        //set panelInstService_LB_DBStateForeColor
        private void SetPanelInstService_LB_DBStateForeColor(Color text)
        {
            // Same marshalling as the text setters, but through ColorSetter so the state label's
            // colour can be changed from another thread.
            if (this.panelInstService_LB_DBState.InvokeRequired)
            {
                ColorSetter d = new ColorSetter(SetPanelInstService_LB_DBStateForeColor);
                this.panelInstService_LB_DBState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_DBState.ForeColor = text;
            }
        }
        //set panelInstService_LB_Media
        private void SetPanelInstService_LB_Media(string text)
        {
            if (this.panelInstService_LB_Media.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_Media);
                this.panelInstService_LB_Media.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_Media.Text = text;
            }
        }
        //set panelInstService_LB_MediaState
        private void SetPanelInstService_LB_MediaState(string text)
        {
            if (this.panelInstService_LB_MediaState.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_MediaState);
                this.panelInstService_LB_MediaState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_MediaState.Text = text;
            }
        }
        //set panelInstService_LB_MediaStateForeColor
        private void SetPanelInstService_LB_MediaStateForeColor(Color text)
        {
            if (this.panelInstService_LB_MediaState.InvokeRequired)
            {
                ColorSetter d = new ColorSetter(SetPanelInstService_LB_MediaStateForeColor);
                this.panelInstService_LB_MediaState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_MediaState.ForeColor = text;
            }
        }
        //set panelInstService_LB_WasCE
        private void SetPanelInstService_LB_WasCE(string text)
        {
            // The WasCE label row reports the Web service installed from the WasCE subfolder.
            if (this.panelInstService_LB_WasCE.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_WasCE);
                this.panelInstService_LB_WasCE.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_WasCE.Text = text;
            }
        }
        //set panelInstService_LB_WasCEState
        private void SetPanelInstService_LB_WasCEState(string text)
        {
            if (this.panelInstService_LB_WasCEState.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelInstService_LB_WasCEState);
                this.panelInstService_LB_WasCEState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_WasCEState.Text = text;
            }
        }
        //set panelInstService_LB_WasCEStateForeColor
        private void SetPanelInstService_LB_WasCEStateForeColor(Color text)
        {
            if (this.panelInstService_LB_WasCEState.InvokeRequired)
            {
                ColorSetter d = new ColorSetter(SetPanelInstService_LB_WasCEStateForeColor);
                this.panelInstService_LB_WasCEState.Invoke(d, new object[] { text });
            }
            else
            {
                this.panelInstService_LB_WasCEState.ForeColor = text;
            }
        }
        #endregion

        #region install services
        /// <summary>
        /// install the web db media domian services
        /// </summary>
        private void InstService()
        {

            // ORing keeps any bits already set in Upgrade.Operations by earlier steps and adds the
            // 32 bit only in upgrade mode.
            if (UpdateType)
            {
                Upgrade.Operations = Upgrade.Operations | 32;
            }

            DrameLix.SetEventLog(mylog, "SMMOSS");

            try
            {
                // Nothing is installed unless parameters[0] is "-install". If parameters is empty,
                // the index throws, and the outer catch logs and returns without writing
                // "Finished".
                if (parameters[0] == "-install")
                {
                    try
                    {
                        // Collects the names of failed services, each with a trailing space
                        // ("Control ", "Media ", "Web "), so the later message reads e.g. "Install
                        // Control Media Service failed.". An empty string means no failure.
                        string strError = "";

                        //install control service
                        if (JobService.Equals("1") && !NetGetParameter.IsInstalled("SMMOSSControlServer"))
                        {

                            instServiceNumber = 2;
                            timer_InstService.Start();

                            // The service folder is built by plain concatenation with no separator
                            // added. It relies on installpath() ending in a backslash, as the
                            // temp\file.ini path in Pro also does.
                            bool installControlState = new BribeliaManagerService().InstallStartService(NetGetParameter.installpath() + @"SMMOSSControl", "SnapManager for SharePoint Server Control Service", mylog);

                            if (installControlState == true)
                            {
                                // Only the Control service gets a fixed 25-second wait before its
                                // label turns to "Started"; the Media and Web services are marked
                                // as soon as the call returns.
                                Thread.Sleep(25000);
                                SetPanelInstService_LB_DBState("Started");
                                timer_InstService.Stop();
                                labelState = 0;
                            }
                            else
                            {
                                strError = strError + "Control ";
                                timer_InstService.Stop();
                                SetPanelInstService_LB_DBState("failed");
                            }

                        }
                        else
                        {
                            SetPanelInstService_LB_DBState("N/A");
                        }
                        //install SMMOSS Media service
                        if (MediaService.Equals("1") && !NetGetParameter.IsInstalled("SMMOSSMediaServer"))
                        {

                            instServiceNumber = 4;
                            timer_InstService.Start();

                            bool installMediaState = new BribeliaManagerService().InstallStartService(NetGetParameter.installpath() + @"SMMOSSMedia", "SnapManager for SharePoint Server Media Service", mylog);

                            if (installMediaState == true)
                            {
                                SetPanelInstService_LB_MediaState("Started");
                                timer_InstService.Stop();
                                labelState = 0;
                            }
                            else
                            {
                                strError = strError + "Media ";
                                timer_InstService.Stop();
                                SetPanelInstService_LB_MediaState("failed");
                            }
                        }
                        else
                        {
                            SetPanelInstService_LB_MediaState("N/A");
                        }
                        //install SMMOSS WFE service
                        if (WFEService.Equals("1") && !NetGetParameter.IsInstalled("SMMOSSWebServer"))
                        {

                            instServiceNumber = 1;
                            timer_InstService.Start();

                            bool installWasCEState = new BribeliaManagerService().InstallStartService(NetGetParameter.installpath() + @"WasCE", "SnapManager for SharePoint Server Web Service", mylog);

                            if (installWasCEState == true)
                            {
                                SetPanelInstService_LB_WasCEState("Started");
                                timer_InstService.Stop();
                                labelState = 0;
                            }
                            else
                            {
                                strError = strError + "Web ";
                                timer_InstService.Stop();
                                SetPanelInstService_LB_WasCEState("failed");
                            }
                        }
                        else
                        {
                            SetPanelInstService_LB_WasCEState("N/A");
                        }

                        // With no failures the flow splits. An upgrade from major version 1 must
                        // have the remote manager upgraded over TCP; every other case cleans up
                        // the backup and goes to the Finish page.
                        if (strError == "")
                        {
                            #region installed all services, and then try to connect the manager

                            mylog.WriteEntry("All services have been installed");

                            if (UpdateType && Upgrade.installVersion.Major == 1)
                            {
                                // Reuses the rollback panel as a progress screen for the remote
                                // upgrade and disables Next while waiting.
                                RollBackPanelPoint(new Point(8, 32));
                                SetButtonEnable(false);
                                SetPanelInstEnable(false); //panelInst-->1
                                SetPanelUpgradeEnable(true);//RollBack panel -->0
                                SetLabel("", label16);
                                SetLabel("", label15);
                                SetLabel("Upgrading SnapManager for Microsoft Office SharePoint Server Manager ", label17);
                                string text = "Please wait while SnapManager for Microsoft Office SharePoint Server Manager is upgraded.This process may take a few minutes.";
                                SetLabel(text, returnsback);

                                bool returnResult = true;
                                string strResult = "";
                                XmlDocument xmlRes = new XmlDocument();
                                XmlNode nodeManger = null;



                                // Each attribute value passes through SecurityElement.Escape, so
                                // quotes, ampersands and angle brackets in host names or paths
                                // keep the XML well formed: "C:\A&B" becomes "C:\A&amp;B".
                                string request = "<Request type=\"200\" >"
                                               + "<UpgradeManager host=\""
                                               + SecurityElement.Escape(UpdateHostName)
                                               + "\" oldVersion=\""
                                               + SecurityElement.Escape(OldVersion)
                                               + "\" oldPath=\""
                                               + SecurityElement.Escape(OldSMMOSSPath)
                                               + "\" newPath=\""
                                               + SecurityElement.Escape(NewSMMOSSPath)
                                               + "\"/></Request>";

                                try
                                {
                                    // Host and port come from the wizard's text boxes. A
                                    // non-numeric port makes Int32.Parse throw, and the e3 catch
                                    // logs the error and rolls back.
                                    TcpClient tcp = new TcpClient(panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text, Int32.Parse(panelWebDBNetMedia_TB_DocBribeliaNet.Text));
                                    // A receive timeout of 0 makes reads block with no limit, so
                                    // the wizard waits as long as the server takes. Sends still
                                    // give up after 30 seconds.
                                    tcp.ReceiveTimeout = 0;  // waiting for the server to upgrade
                                    tcp.SendTimeout = 30000;
                                    NetworkStream networkStream = tcp.GetStream();
                                    byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(request);
                                    // The frame is a 16-byte header followed by the UTF-8 body.
                                    // Bytes 4–7 carry the body length, big-endian, and header
                                    // bytes not set explicitly stay zero. For a 300-byte body
                                    // (0x12C), bytes 4–7 are 00 00 01 2C.
                                    byte[] bb = new byte[16 + requestBytes.Length];
                                    byte[] receivedBytes = new byte[10000];
                                    bb[0] = 80;
                                    bb[1] = 0;

                                    int length = requestBytes.Length;
                                    bb[4] = (byte)((length >> 24) & 0xFF);
                                    bb[5] = (byte)((length >> 16) & 0xFF);
                                    bb[6] = (byte)((length >> 8) & 0xFF);
                                    bb[7] = (byte)(length & 0xFF);
                                    requestBytes.CopyTo(bb, 16);


                                    try
                                    {
                                        mylog.WriteEntry("Begin to write to server");
                                        networkStream.Write(bb, 0, bb.Length);
                                        // One extra zero byte is sent after the frame, outside the
                                        // length counted in the header.
                                        networkStream.WriteByte(0);
                                        mylog.WriteEntry("Write to server is finished");
                                    }
                                    catch (Exception eWrite)
                                    {
                                        UpgradeFailed();
                                        mylog.WriteEntry("Error try to write to server:" + eWrite.ToString(), System.Diagnostics.EventLogEntryType.Error);
                                    }
                                    if (returnResult)
                                    {
                                        try
                                        {
                                            mylog.WriteEntry("Begin to read server");
                                            // Read may return fewer bytes than asked for, so this
                                            // loops until all 16 header bytes arrive or Read
                                            // returns 0 because the peer closed the connection.
                                            int recv1 = 0, n = 1;
                                            while (recv1 < 16 && n > 0)
                                            {
                                                n = networkStream.Read(receivedBytes, recv1, 16 - recv1);
                                                recv1 += n;
                                            }
                                            // Decodes the big-endian body length, mirroring the
                                            // encoding above: header bytes 00 00 01 2C give 256 +
                                            // 44 = 300.
                                            int bytesread = 0;
                                            bytesread += receivedBytes[4] << 24;
                                            bytesread += receivedBytes[5] << 16;
                                            bytesread += receivedBytes[6] << 8;
                                            bytesread += receivedBytes[7];
                                            // Math.Max only ever grows the 10000-byte buffer. A
                                            // reply of 20000 bytes resizes it to 20016, while
                                            // anything up to 9984 bytes fits as is.
                                            Array.Resize(ref receivedBytes, Math.Max(receivedBytes.Length, 16 + bytesread));
                                            recv1 = 0;
                                            // `n` carries over from the header loop, so if the
                                            // connection closed during the header the body loop
                                            // does not run at all.
                                            while (recv1 < bytesread && n > 0)
                                            {
                                                n = networkStream.Read(receivedBytes, 16 + recv1, bytesread - recv1);
                                                recv1 += n;
                                            }

                                            // Only the recv1 bytes actually received are decoded.
                                            // A truncated reply gives incomplete XML, LoadXml
                                            // throws, and the eRead catch rolls back.
                                            string fileList = System.Text.Encoding.UTF8.GetString(receivedBytes, 16, recv1);
                                            strResult = fileList;
                                            xmlRes.LoadXml(fileList);
                                            // The reply's first child element must carry a
                                            // "message" attribute. If it is missing, the inner
                                            // catch rolls back, and strResult still holds the full
                                            // reply text, so it cannot equal "succeed".
                                            nodeManger = xmlRes.DocumentElement.ChildNodes[0];

                                            if (recv1 != 0)
                                            {
                                                try
                                                {
                                                    strResult = nodeManger.Attributes["message"].Value;
                                                }
                                                catch (Exception eget)
                                                {
                                                    UpgradeFailed();
                                                    mylog.WriteEntry("recive Server message error!" + eget.ToString(), EventLogEntryType.Error);
                                                }
                                                networkStream.Close();
                                                tcp.Close();

                                                Thread.Sleep(2000);
                                                // Only the exact text "succeed" counts as success;
                                                // any other message is logged as an error and rolls
                                                // back.
                                                if (strResult == "succeed")
                                                {
                                                    #region delete files
                                                    try
                                                    {
                                                        // Scans Installer\Products under the classes root
                                                        // for an entry whose ProductName equals the old
                                                        // manager's name and deletes that whole subtree.
                                                        // GetSubKeyNames returns an array, so deleting
                                                        // during the loop does not disturb the iteration. An
                                                        // error on one key is logged and the scan goes on.
                                                        RegistryKey myreg = Registry.ClassesRoot.OpenSubKey(@"Installer\Products", true);
                                                        RegistryKey installkey = null;
                                                        foreach (string skey in myreg.GetSubKeyNames())
                                                        {
                                                            try
                                                            {
                                                                installkey = Registry.ClassesRoot.OpenSubKey(@"Installer\Products\" + skey, true);
                                                                string valueclass = (string)installkey.GetValue("ProductName");
                                                                if (valueclass == "SnapManager for Microsoft Office SharePoint Server Manager")
                                                                {
                                                                    myreg.DeleteSubKeyTree(skey);
                                                                    System.Threading.Thread.Sleep(500);

                                                                }
                                                            }
                                                            catch (Exception e00)
                                                            {
                                                                mylog.WriteEntry("updata succesfull delete Class Root regedit error!" + e00.ToString(), EventLogEntryType.Error);
                                                            }
                                                        }

                                                    }
                                                    catch (Exception e01)
                                                    {
                                                        mylog.WriteEntry("updata succesfull delete Class Root regedit error!" + e01.ToString(), EventLogEntryType.Error);
                                                    }
                                                    #endregion
                                                    // Switches the wizard to the Finish page, with
                                                    // Cancel disabled and Next relabelled "Finish" and
                                                    // re-enabled.
                                                    page = "panelFinish";
                                                    SetPanelInstServiceEnable(false);
                                                    SetPanelUpgradeEnable(false);
                                                    SetPanelFinishEnable(true);
                                                    SetPanelButtonText("Finish");
                                                    SetCancelButtonEnable(false);
                                                    SetButtonEnable(true);
                                                    this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
                                                }
                                                else
                                                {
                                                    mylog.WriteEntry("Receive message from manager:\r\n" + strResult, EventLogEntryType.Error);
                                                    UpgradeFailed();
                                                }
                                            }
                                            else
                                            {
                                                UpgradeFailed();
                                            }
                                            mylog.WriteEntry("Server information:" + fileList);
                                        }
                                        catch (Exception eRead)
                                        {

                                            mylog.WriteEntry("Error:try to read server :" + eRead.Message, EventLogEntryType.Error);
                                            UpgradeFailed();
                                        }
                                    }
                                    try
                                    {
                                        networkStream.Close();
                                        tcp.Close();
                                    }
                                    catch (Exception)
                                    {
                                        mylog.WriteEntry("Close netStream error!", System.Diagnostics.EventLogEntryType.Error);
                                    }
                                }
                                catch (Exception e3)
                                {
                                    mylog.WriteEntry("Error:try to connect server :" + e3.ToString(), System.Diagnostics.EventLogEntryType.Error);
                                    System.Threading.Thread.Sleep(1000);
                                    UpgradeFailed();
                                }
                            }
                            else
                            {
                                try
                                {
                                    // This branch covers a plain install and an upgrade from any
                                    // major version other than 1. The backup folder is deleted
                                    // only in upgrade mode, and a failed delete is only logged;
                                    // the Finish page is shown either way.
                                    if (UpdateType)
                                    {
                                        if (Directory.Exists(Upgrade.backupPath))
                                        {
                                            Directory.Delete(Upgrade.backupPath, true);
                                        }

                                    }
                                }
                                catch (Exception e1)
                                {
                                    mylog.WriteEntry("Delete backup files error!" + e1.ToString(), System.Diagnostics.EventLogEntryType.Error);
                                }
                                this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
                                page = "panelFinish";
                                SetPanelInstServiceEnable(false);
                                SetPanelFinishEnable(true);
                                SetPanelButtonText("Finish");
                                SetCancelButtonEnable(false);
                                SetButtonEnable(true);
                            }
                            #endregion
                        }
                        else
                        {
                            // When a service failed, an upgrade rolls back without a message box,
                            // while a plain install shows a box naming the failed services.
                            mylog.WriteEntry("install Service failed," + strError, System.Diagnostics.EventLogEntryType.Error);
                            if (UpdateType)
                            {
                                UpgradeFailed();
                            }
                            else
                            {
                                MessageBox.Show("Install " + strError + "Service failed.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        installButton = "Finish";
                    }
                    catch (Exception e02)
                    {
                        // An unexpected exception during the service steps triggers the rollback
                        // in upgrade mode and, in every mode, also shows the full exception text
                        // to the user.
                        if (UpdateType)
                        {
                            mylog.WriteEntry("Upgrade 1.1 to 2.0 Error!" + e02.ToString(), EventLogEntryType.Error);
                            UpgradeFailed();
                        }
                        mylog.WriteEntry("installed service failed", System.Diagnostics.EventLogEntryType.Error);
                        MessageBox.Show(e02.ToString(), "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }

            }
            catch (Exception p)
            {
                // Returns before the "Finished" entry, so that entry appears in the log only when
                // this outer catch was not reached.
                mylog.WriteEntry("InstallService main() error information: " + p.ToString(), EventLogEntryType.Error);
                return;
            }

            mylog.WriteEntry("Finished");
        }


        /// <summary>
        /// Acts only in upgrade mode and only once: UpgradeError is set before anything else, so
        /// later calls from other catches return at once. Pro also polls this flag to stop its
        /// loop.
        /// </summary>
        private void UpgradeFailed()
        {
            if (UpdateType && !UpgradeError)
            {
                UpgradeError = true;
                MessageBox.Show("Upgrading gets error. It will roll back to the previous version of the application.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                page = "panelFinish";
                RollBackPanelPoint(new Point(8, 32));
                SetButtonEnable(false);
                SetPanelInstEnable(false); //panelInst-->1
                SetPanelUpgradeEnable(true);//RollBack panel -->0
                SetLabel("", label16);
                SetLabel("Restoring SnapManager for Microsoft Office SharePoint Server Manager ", label17);
                SetLabel("Rollback SMMOSS Manager...", label15);
                try
                {
                    // Whether the restore succeeds or throws, Next is re-enabled and labelled
                    // "Finish", so the user can always close the wizard.
                    Upgrade.RollBackup(returnsback);

                    SetButtonEnable(true);
                    SetPanelButtonText("Finish");
                }
                catch (Exception e33)
                {
                    SetLabel("Restore Manager " + Upgrade.installVersion.ToString() + " Failed.", returnsback);
                    SetButtonEnable(true);
                    SetPanelButtonText("Finish");
                    mylog.WriteEntry("Restore " + Upgrade.installVersion.ToString() + " error." + e33.ToString(), EventLogEntryType.Error);
                }
            }
        }
        #endregion






        /// <summary>
        /// display the install wizard which service install completed
        /// </summary>
        private void Display()
        {
            // Polls fileName every 20 ms and shows it until process reaches 99. Names longer than
            // 66 characters are cut after the last backslash and then after the last forward
            // slash, so a long "C:\…\sub/file.dll" shows as "file.dll". Unchanged names are not
            // re-sent to the label.
            try
            {
                string tempStr = string.Empty;
                do
                {
                    Thread.Sleep(20);
                    tempStr = fileName.ToString();
                    if (tempStr.Length > 66)
                    {
                        tempStr = tempStr.Substring(tempStr.LastIndexOf(@"\") + 1);
                        if ((tempStr.LastIndexOf("/") != -1))
                        {
                            tempStr = tempStr.Substring(tempStr.LastIndexOf(@"/") + 1);
                        }
                    }
                    if (tempStr != "" && tempStr != panelInst_LB_CopyFileName.Text)
                    {
                        SetFileNameText(tempStr);
                    }


                }
                while (process < 99);
            }
            catch (Exception p)
            {
                mylog.WriteEntry("Display fileName error: " + p.ToString(), EventLogEntryType.Error);
            }
        }

        #region delegate
        /// <summary>
        /// Controls the Next button.
        /// </summary>
        private void SetButtonEnable(bool en)
        {
            if (this.buttonNext.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetButtonEnable);
                this.buttonNext.Invoke(d, new object[] { en });
            }
            else
            {
                this.buttonNext.Enabled = en;
            }
        }
        private void SetButtonEnableCancel(bool en)
        {
            if (this.buttonCancel.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetButtonEnableCancel);
                this.buttonCancel.Invoke(d, new object[] { en });
            }
            else
            {
                this.buttonCancel.Enabled = en;
            }
        }

        /// <summary>
        /// The form is passed as the delegate's only argument, so the close runs on the form's own
        /// thread.
        /// </summary>
        private void Close(Form f)
        {
            if (f.InvokeRequired)
            {
                f.Invoke(new SetClose(Close), f);
            }
            else
            {
                f.Close();
            }
        }


        private void SetCancelButtonEnable(bool en)
        {
            if (this.buttonCancel.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetCancelButtonEnable);
                this.buttonCancel.Invoke(d, new object[] { en });
            }
            else
            {
                this.buttonCancel.Enabled = en;
            }
        }
        private void SetPercentText(string text)
        {
            SetLabel(text, panelInst_LB_Pro);
        }
        private void SetFileNameText(string text)
        {

            SetLabel(text, panelInst_LB_CopyFileName);
        }
        private void SetPic(Image im)
        {
            if (this.buttonNext.InvokeRequired)
            {
                ImageSetter d = new ImageSetter(SetPic);
                this.buttonNext.Invoke(d, new object[] { im });
            }
            else
            {
                this.buttonNext.Image = im;
            }
        }
        private void SetPicCancel(Image im)
        {
            if (this.buttonCancel.InvokeRequired)
            {
                ImageSetter d = new ImageSetter(SetPicCancel);
                this.buttonCancel.Invoke(d, new object[] { im });
            }
            else
            {
                this.buttonCancel.Image = im;
            }
        }
        private void SetCancelPic(Image im)
        {
            if (this.buttonCancel.InvokeRequired)
            {
                ImageSetter d = new ImageSetter(SetCancelPic);
                this.buttonCancel.Invoke(d, new object[] { im });
            }
            else
            {
                this.buttonCancel.Image = im;
            }
        }
        /// <summary>
        /// Uses an anonymous SafeSetProgressBarValue delegate to set the bar's value on the
        /// control's thread when called from another thread.
        /// </summary>
        private void SetProcessValue(int value)
        {
            if (panelInst_BribeliaProgressBar.InvokeRequired)
            {
                SafeSetProgressBarValue setProgressBarValue = delegate(int v)
                {
                    panelInst_BribeliaProgressBar.Value = v;
                };

                panelInst_BribeliaProgressBar.Invoke(setProgressBarValue, value);

            }
            else
            {
                panelInst_BribeliaProgressBar.Value = value;

            }
        }
        private void SetPanelWebDBNetMediaEnable(bool cn)
        {
            if (this.panelWebDBNetMedia.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetPanelWebDBNetMediaEnable);
                this.panelWebDBNetMedia.Invoke(d, new object[] { cn });
            }
            else
            {
                this.panelWebDBNetMedia.Visible = cn;
            }
        }
        private void SetPanelInstEnable(bool cn)
        {
            if (this.panelInst.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetPanelInstEnable);
                this.panelInst.Invoke(d, new object[] { cn });
            }
            else
            {
                this.panelInst.Visible = cn;
            }
        }
        private void SetPanelUpgradeEnable(bool cn)
        {
            if (this.panelRollBack.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetPanelUpgradeEnable);
                this.panelRollBack.Invoke(d, new object[] { cn });
            }
            else
            {
                this.panelRollBack.Visible = cn;
            }
        }
        /// <summary>
        /// Unlike the other setters, this one uses BeginInvoke, so a worker thread queues the text
        /// change and returns without waiting. Reading the label right afterwards can still give
        /// the old text.
        /// </summary>
        private void SetLabel(string text, Label l)
        {
            if (l.InvokeRequired)
            {

                l.BeginInvoke(new LabelSetText(SetLabel), new object[] { text, l });
            }
            else
            {
                l.Text = text;
            }
        }
        private void SetPanelInstServiceEnable(bool cn)
        {
            if (this.panelInstService.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetPanelInstServiceEnable);
                this.panelInstService.Invoke(d, new object[] { cn });
            }
            else
            {
                this.panelInstService.Visible = cn;
            }
        }
        private void SetPanelFinishEnable(bool cn)
        {
            if (this.panelFinish.InvokeRequired)
            {
                EnableSetter d = new EnableSetter(SetPanelFinishEnable);
                this.panelFinish.Invoke(d, new object[] { cn });
            }
            else
            {
                this.panelFinish.Visible = cn;
            }
        }
        private void SetPanelButtonText(string text)
        {
            if (this.buttonNext.InvokeRequired)
            {
                TextSetter d = new TextSetter(SetPanelButtonText);
                this.buttonNext.Invoke(d, new object[] { text });
            }
            else
            {
                this.buttonNext.Text = text;
            }
        }
        #endregion






        /// <summary>
        /// display the process of installed
        /// </summary>
        private void Pro()
        {
            // Polls process every 20 ms, updating the bar and the percent label, and skips the
            // label while the value is 0. At 100 it waits two seconds, forces a final 100%, and
            // goes on to the next page. If UpgradeError is set it returns and the rest of this
            // method is skipped.
            try
            {
                long num = 0;
                do
                {

                    Thread.Sleep(20);
                    num = process;
                    SetProcessValue((int)num);

                    if (num != 0 && panelInst_LB_Pro.Text != num.ToString())
                    {
                        SetPercentText((num).ToString() + "%");
                    }

                    if (process == 100)
                    {
                        System.Threading.Thread.Sleep(2000);
                        SetProcessValue(100);
                        SetPercentText("100%");
                        break;
                    }
                    if (UpgradeError)
                    {

                        return;
                    }

                } while (true);
                // Lists the install folder and then writes the fileList entries, one per line, to
                // temp\file.ini under the install path. If the first write fails it waits five
                // seconds and tries once more. A second failure reaches the outer catch, and the
                // wizard does not advance.
                NetGetParameter.GetFilesList(new DirectoryInfo(NetGetParameter.installpath()));
                try
                {
                    StreamWriter w = new StreamWriter(NetGetParameter.installpath()+"temp\\file.ini");
                    for (int p = 0; p < fileList.Count; p++)
                    {
                        w.WriteLine(fileList[p]);
                    }
                    w.Close();
                }
                catch (Exception)
                {
                    Thread.Sleep(5000);
                    StreamWriter w = new StreamWriter(NetGetParameter.installpath() + "temp\\file.ini");
                    for (int p = 0; p < fileList.Count; p++)
                    {
                        w.WriteLine(fileList[p]);
                    }
                    w.Close();
                }
                #region panelNextConfig==2
                // Reloads the three service flags from the first Parameter element. These are the
                // values InstService compares with "1". A missing attribute throws, the outer
                // catch logs it, and the page is not switched.
                page = "panelWebDBNetMedia";
                root = (XmlElement)NetGetParameter.Readdocave();
                Parameter =(XmlElement)root.GetElementsByTagName("Parameter")[0];
                JobService=Parameter.Attributes["SMMOSSJobService"].Value;
                MediaService=Parameter.Attributes["SMMOSSMediaService"].Value;
                WFEService=Parameter.Attributes["SMMOSSWFEService"].Value;
                this.Invoke(new MethodInvoker(() => SwitchFunction(panelNextConfig, panelCollection)));

                SetPanelInstEnable(false);
                installButton = "Next";
                this.Invoke(new MethodInvoker(() => this.BackgroundImage = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"))));
                SetPanelButtonText("&Next >");
                SetPanelWebDBNetMediaEnable(true);
                SetButtonEnable(true);
                #endregion
            }
            catch (Exception p)
            {
                mylog.WriteEntry("Pro Thread Error!" + p.ToString(), EventLogEntryType.Error);
            }
        }
    }
}
