/*
 * Handles the setup wizard's button, checkbox, timer and hover events, moving between panels by
 * the string held in page and enabling Next only when the current panel's inputs allow it. Cancel
 * during an install hides every panel and shows the rollback panel. It then stops the worker
 * threads of the current page and starts a background thread that undoes the service, shortcut,
 * registry and files in that order, posting status text back to the UI thread. Back reverses the
 * forward steps one page at a time and restores the saved name, company and path fields. The SQL
 * buttons log in to master with the typed credentials, look up a named database and offer to
 * create it, while the component checkboxes copy their state into MediaChecked, JobChecked and
 * WebChecked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Management;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;

namespace ElbeTix
{
    public partial class GaldaLorInstall : System.Windows.Forms.Form
    {                       
       
        /// <summary>
        /// Asks for confirmation first, and on No nothing changes. With installCondition set, the
        /// wizard switches to the rollback view and undoes work on a background thread; without it,
        /// the form is disposed because nothing has been installed yet. Any exception, including
        /// one from the dialog or from loading an image, is logged to mylog and not rethrown.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (DialogResult.Yes == MessageBox.Show("Setup is running. Are you sure to exit?", "SnapManager for Microsoft Office SharePoint Server Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    if (installCondition)
                    {
                        installandRollsback = true;
                        // Every wizard panel is hidden so only the rollback panel shows, moved to
                        // (8, 32). Next and Cancel are disabled for the rest of the run, which
                        // leaves Close as the only enabled button.
                        panelWelcome.Visible = false;
                        panelBribeliaLicense.Visible = false;
                        panelCustomInfo.Visible = false;
                        panelSetupPath.Visible = false;
                        panelDBServMedia.Visible = false;
                        panelBeforeInst.Visible = false;
                        panelInst.Visible = false;
                        panelWebDBNetMedia.Visible = false;
                        panelInstService.Visible = false;
                        panelFinish.Visible = false;
                        panelRollBack.Location = new Point(8, 32);
                        panelRollBack.Visible = true;
                        buttonNext.Enabled = false;
                        SetPanelButtonText("Finish");
                        buttonCancel.Enabled = false;
                        buttonClose.Enabled = true;
                        // GetManifestResourceStream looks up the embedded image by its full
                        // manifest name. If the name matches no resource this line fails, and the
                        // outer catch logs the error.
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                        // Only the page that was active can have workers running: panelInst owns
                        // the copyFile and pro threads, and panelInstService owns the service
                        // thread and its status timer. Abort raises ThreadAbortException inside
                        // each thread; any error from stopping them is logged and rollback still
                        // goes ahead.
                        if (page == "panelInst")
                        {
                            try
                            {
                                copyFile.Abort();
                                pro.Abort();
                            }
                            catch (Exception exce)
                            {
                                mylog.WriteEntry("kill CopyfileThread error." + exce.ToString(), EventLogEntryType.Error);
                            }
                        }
                        if (page == "panelInstService")
                        {
                            try
                            {
                                // The timer is stopped before the thread so its tick handler stops
                                // restarting itself and rewriting the service status labels.
                                timer_InstService.Stop();
                                instService.Abort();
                            }
                            catch (Exception exce)
                            {
                                mylog.WriteEntry("kill Service Thread error." + exce.ToString(), EventLogEntryType.Error);
                            }
                        }
                        // The method group binds to the parameterless ReturnsRolls overload,
                        // because the string overload fits neither thread delegate. IsBackground
                        // lets the process exit without waiting for the rollback to finish.
                        Thread rollBackthread = new Thread(ReturnsRolls);
                        rollBackthread.IsBackground = true;
                        rollBackthread.Start();
                    }
                    else
                    {
                        // With installCondition false there is nothing to undo, so the form is
                        // torn down directly instead of showing the rollback panel.
                        Dispose(true);
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Click Cancel Button Error!" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Sets the rollback status text from any thread. A call from the rollback thread is passed
        /// through Invoke to the UI thread, which runs this same method again and takes the else
        /// branch. Invoke blocks the caller until the text is applied, so the three-second sleeps
        /// that follow start after each message is visible.
        /// </summary>
        private void ReturnsRolls(String text)
        {
            if (returnsback.InvokeRequired)
            {
                TextSetter myDelegate = new TextSetter(ReturnsRolls);
                returnsback.Invoke(myDelegate, new object[] { text });
            }
            else
                returnsback.Text = text;
        }

        /// <summary>
        /// Uses the same Invoke pattern as the status text, so the rollback panel can be moved from
        /// a worker thread without touching the control off the UI thread.
        /// </summary>
        private void RollBackPanelPoint(Point point)
        {
            if (panelRollBack.InvokeRequired)
            {
                PanelPoint panelPoint = new PanelPoint(RollBackPanelPoint);
                panelRollBack.Invoke(panelPoint, new object[] { point });
            }
            else
                panelRollBack.Location = point;
        }

        /// <summary>
        /// Runs on the background thread started by Cancel. Each undo step is checked through a
        /// fresh ReturnRolls instance and skipped when its Installed check returns false. A failed
        /// step is only logged and the next one still runs, so a partial rollback still ends with
        /// Uninstall Finished. The three-second sleeps between steps keep each status message on
        /// screen long enough to read.
        /// </summary>
        private void ReturnsRolls()
        {
            try
            {
                if (installCondition)
                {
                    // The service step sets no status text, unlike the steps after it, so the
                    // label keeps whatever it showed before until Removing Shortcut or a later
                    // message replaces it.
                    if (new ReturnRolls().InstalledService())
                    {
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
                    // File removal has no Installed check and runs on every rollback, with
                    // SetUpPath as the folder handed to Deletefiles.
                    ReturnsRolls("Removing Files...");
                    if (!new ReturnRolls().Deletefiles(SetUpPath))
                    {
                        mylog.WriteEntry("Deletefiles error.", EventLogEntryType.Error);
                    }
                    Thread.Sleep(3000);
                    ReturnsRolls("Uninstall Finished");
                    Thread.Sleep(3000);
                    // page is changed before the buttons are re-enabled, so any click that arrives
                    // after SetButtonEnable already sees panelFinish.
                    page = "panelFinish";
                    SetButtonEnable(true);
                }
                else if (!installCondition)
                {
                    ReturnsRolls("Uninstall Finished");
                    page = "panelFinish";
                    buttonNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack Function Error!" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Reverses one wizard step, chosen by the current page string. Each case restores the
        /// earlier page's background image, panel visibility and button state. A page with no case
        /// here, such as welcome, installing or finish, makes Back do nothing.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            try
            {
                switch (page)
                {
                    case "panelBribeliaLicense":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
                        buttonNext.Enabled = true;
                        buttonBack.Enabled = false;
                        page = "panelWelcome";
                        panelWelcome.Visible = true;
                        panelBribeliaLicense.Visible = false;
                        break;
                    // In an update run (UpdateType) the license page was skipped, so Back returns
                    // straight to welcome. In a fresh install it returns to the license page and
                    // first saves the typed name and organization into UserName and UserCompany,
                    // so they can be put back when the user comes forward again.
                    case "panelCustomInfo":
                        if (UpdateType)
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
                            page = "panelWelcome";
                            buttonBack.Enabled = false;
                            buttonNext.Enabled = true;
                            panelWelcome.Visible = true;
                            panelBribeliaLicense.Visible = false;
                            panelCustomInfo.Visible = false;
                        }
                        else
                        {
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.2.png"));
                            page = "panelBribeliaLicense";
                            UserName = panelCustomInfo_TB_Name.Text;
                            UserCompany = panelCustomInfo_TB_Organization.Text;
                            panelBribeliaLicense.Visible = true;
                            panelCustomInfo.Visible = false;
                        }
                        break;
                    // Going back to custom info refills the name and organization boxes from the
                    // saved values. It also stores the current path box into OldInstallPath, which
                    // the panelBeforeInst case later writes back into the path box.
                    case "panelSetupPath":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                        page = "panelCustomInfo";
                        panelCustomInfo_TB_Name.Text = UserName;
                        panelCustomInfo_TB_Organization.Text = UserCompany;
                        OldInstallPath = panelSetupPath_TB_Path.Text;
                        panelCustomInfo.Visible = true;
                        panelSetupPath.Visible = false;
                        break;
                    case "panelDBServMedia":
                        this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.4.png"));
                        page = "panelSetupPath";
                        buttonNext.Enabled = true;
                        panelSetupPath.Visible = true;
                        panelDBServMedia.Visible = false;
                        break;
                    // Leaving the pre-install page resets Next to its plain text and sets
                    // installButton to "Next". The hover handlers below read installButton to pick
                    // the Next image set instead of the install set. Update runs disable Back
                    // here, and when UpdateType is set they skip the path page and return to
                    // custom info.
                    case "panelBeforeInst":
                        if (State == "Update")
                        {
                            buttonBack.Enabled = false;
                        }
                        if (UpdateType)
                        {
                            buttonNext.Text = "&Next >";
                            installButton = "Next";
                            buttonNext.Enabled = true;
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.3.png"));
                            page = "panelCustomInfo";
                            panelBeforeInst.Visible = false;
                            panelCustomInfo.Visible = true;

                        }
                        else
                        {
                            // Restores the path the user had before stepping back past the path
                            // page, for example a folder chosen earlier and saved into
                            // OldInstallPath by the panelSetupPath case.
                            panelSetupPath_TB_Path.Text = OldInstallPath;
                            buttonNext.Text = "&Next >";
                            installButton = "Next";
                            page = "panelSetupPath";
                            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.4.png"));
                            buttonNext.Enabled = true;
                            panelSetupPath.Visible = true;
                            panelBeforeInst.Visible = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Click Back Button Error!" + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Next follows the Agree button exactly and BribeliaLic records the same choice, so
        /// picking the other option disables Next again.
        /// </summary>
        private void panelBribeliaLicense_RB_Agree_CheckedChanged(object sender, EventArgs e)
        {
            if (panelBribeliaLicense_RB_Agree.Checked == true)
            {
                buttonNext.Enabled = true;
                BribeliaLic = true;
            }
            else
            {
                buttonNext.Enabled = false;
                BribeliaLic = false;
            }
        }

        /// <summary>
        /// The dialog result isn't checked; the path box is updated only when SelectedPath is
        /// non-empty and short enough. The limit is counted in UTF-8 bytes, not characters.
        /// C:\Program Files\ElbeTix\Server is 31 bytes and is rejected, and each non-ASCII letter
        /// counts two or more bytes. A rejected path leaves the text box unchanged.
        /// </summary>
        private void panelSetupPath_BT_Change_Click(object sender, EventArgs e)
        {
            panelSetupPath_Browser.ShowDialog();
            if (panelSetupPath_Browser.SelectedPath != "")
            {
                int userPath = System.Text.Encoding.UTF8.GetByteCount(panelSetupPath_Browser.SelectedPath);
                if (userPath > 30)
                {
                    MessageBox.Show("Destination Folder is too long, changing to another short path will be ok, or using default.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    panelSetupPath_TB_Path.Text = panelSetupPath_Browser.SelectedPath;
                }
            }
        }

        // Check Free Space
        private bool CheckFreeSpace(string driver)
        {
            long freeSpace;
            // Reads the FreeSpace property, in bytes, of the logical disk whose DeviceID equals
            // driver, a drive name such as "C:". The name is placed in single quotes inside the
            // WMI object path, and errors from Get are not caught here but go to the caller.
            ManagementObject manageObj = new ManagementObject("win32_logicaldisk.deviceid='" + driver + "'");
            manageObj.Get();
            // Integer division by 1048576 (1024 × 1024) turns bytes into whole MiB, rounding down.
            // For example, 500,000,000 bytes gives 476, which is below the 490 threshold, so the
            // method returns false.
            freeSpace = Convert.ToInt64(manageObj["FreeSpace"]) / 1048576;
            if (freeSpace < 490)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Handles the Server box with a simpler rule than the other component handlers. Checking
        /// it sets the enabled Next image and enables Next. Unchecking it disables Next only if
        /// Media Server is also unchecked; the Job Server box isn't looked at, and the three
        /// Checked flags are left alone.
        /// </summary>
        private void panelDBServMedia_CB_Server_CheckedChanged(object sender, EventArgs e)
        {
            if (panelDBServMedia_CB_Server.Checked == true)
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.Pics.next.png"));
                buttonNext.Enabled = true;
            }
            else if (panelDBServMedia_CB_MediaServer.Checked != true)
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.Pics.next_dis.png"));
                buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Shared rule of the three component handlers: Next is enabled when at least one component
        /// is chosen. The box that raised the event counts whenever it is checked, and the other
        /// two count only when checked and enabled. The flags then copy each box's Checked state,
        /// whether or not that box is enabled.
        /// </summary>
        private void panelDBServMedia_CB_MediaServer_CheckedChanged(object sender, EventArgs e)
        {
            if ((panelDBServMedia_CB_MediaServer.Checked == true) || (panelDBServMedia_CB_JobServer.Checked && panelDBServMedia_CB_JobServer.Enabled) || (panelDBServMedia_CB_Server.Checked && panelDBServMedia_CB_Server.Enabled))
            {
                buttonNext.Enabled = true;
                if (panelDBServMedia_CB_MediaServer.Checked)
                {
                    MediaChecked = true;
                }
                else
                {
                    MediaChecked = false;
                }
                if (panelDBServMedia_CB_JobServer.Checked)
                {
                    JobChecked = true;
                }
                else
                {
                    JobChecked = false;
                }
                if (panelDBServMedia_CB_Server.Checked)
                {
                    WebChecked = true;
                }
                else
                {
                    WebChecked = false;
                }
            }
            else if (State == "Install" && (panelDBServMedia_CB_MediaServer.Checked != true)
                    && (!panelDBServMedia_CB_JobServer.Checked) && (!panelDBServMedia_CB_Server.Checked))
            {
                buttonNext.Enabled = false;
                JobChecked = false;
                MediaChecked = false;
                WebChecked = false;
            }
            else if (State == "Update" && (panelDBServMedia_CB_MediaServer.Checked != true)
                    && ((panelDBServMedia_CB_JobServer.Checked == false) || (panelDBServMedia_CB_JobServer.Enabled == false))
                   && ((panelDBServMedia_CB_Server.Enabled == false) || (panelDBServMedia_CB_Server.Checked == false)))
            {
                buttonNext.Enabled = false;
            }

        }

        /// <summary>
        /// Validates the connection fields, then checks that the database named in the DocBribelia
        /// box exists on the server and offers to create it when it doesn't. Each empty-field check
        /// applies only while its box is enabled, stops at the first empty box and focuses it. The
        /// event log object is rebuilt on every click before anything is logged.
        /// </summary>
        private void panelSQLConfig_BT_CheckDB_Click(object sender, EventArgs e)
        {
            mylog = new EventLog("Ralmeno", ".", "ServerInstall");

            if (panelSQLConfig_TB_DBHostName.Enabled && panelSQLConfig_TB_DBHostName.Text == "")
            {
                MessageBox.Show("Database Server Host is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBHostName.Focus();
                return;
            }
            if (panelSQLConfig_TB_DBUserName.Enabled && panelSQLConfig_TB_DBUserName.Text == "")
            {
                MessageBox.Show("Database User is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBUserName.Focus();
                return;
            }
            if (panelSQLConfig_TB_DBPassword.Enabled && panelSQLConfig_TB_DBPassword.Text == "")
            {
                MessageBox.Show("Database Password is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBPassword.Focus();
                return;
            }
            if (panelSQLConfig_TB_DBName.Enabled && panelSQLConfig_TB_DBName.Text == "")
            {
                MessageBox.Show("DocBribelia database is empty.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBName.Focus();
                return;
            }
            try
            {
                // Connects to master with a SQL Server login built from the text boxes, because
                // sysdatabases there lists every database on the server. The typed name is passed
                // to the lookup as a parameter.
                System.Data.SqlClient.SqlConnectionStringBuilder connBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
                connBuilder.DataSource = panelSQLConfig_TB_DBHostName.Text;
                connBuilder.InitialCatalog = "master";
                connBuilder.UserID = panelSQLConfig_TB_DBUserName.Text;
                connBuilder.Password = panelSQLConfig_TB_DBPassword.Text;
                string conn = connBuilder.ConnectionString;
                System.Data.SqlClient.SqlConnection mysqlcon = new System.Data.SqlClient.SqlConnection(conn);
                mysqlcon.Open();
                System.Data.SqlClient.SqlCommand mysqlcom = mysqlcon.CreateCommand();
                mysqlcom.CommandText = "select name from sysdatabases where name=@name";
                mysqlcom.Parameters.AddWithValue("@name", panelSQLConfig_TB_DBName.Text);
                System.Data.SqlClient.SqlDataReader read = mysqlcom.ExecuteReader();
                // HasRows is true when a database with that name already exists; the green mark is
                // shown, and the reader is closed further down.
                if (read.HasRows)
                {
                    panelSQLConfig_Pic_DocBribeliaRight.Visible = true;
                }
                else
                {
                    // The reader must be closed before the same connection runs another command,
                    // because a connection holds one open reader at a time unless multiple active
                    // result sets are enabled.
                    read.Close();
                    DialogResult dg = MessageBox.Show("This database does not exist,do you want to create new database named " + panelSQLConfig_TB_DBName.Text + "?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (dg == DialogResult.Yes)
                    {
                        System.Data.SqlClient.SqlCommand mysqlcom1 = mysqlcon.CreateCommand();
                        // A database name can't be a parameter in CREATE DATABASE, so it is
                        // wrapped in brackets with each ] doubled: a]b becomes [a]]b].
                        mysqlcom1.CommandText = "create database [" + panelSQLConfig_TB_DBName.Text.Replace("]", "]]") + "]";
                        mysqlcom1.ExecuteNonQuery();
                        panelSQLConfig_Pic_DocBribeliaRight.Visible = true;
                    }
                    else
                    {
                        // Declining shows the wrong mark and focuses the name box. The connection
                        // is closed here because the return skips the close further down.
                        panelSQLConfig_TB_DBName.Focus();
                        panelSQLConfig_Pic_DocBribeliaWrong.Visible = true;
                        mysqlcon.Close();
                        return;
                    }

                }
                // After the exists branch the reader is still open, so it is closed here before
                // the connection; in the create branch it was already closed above.
                if (read != null)
                {
                    read.Close();
                }
                mysqlcon.Close();

            }
            catch (System.Data.SqlClient.SqlException se)
            {
                mylog.WriteEntry("Error in test DocBribelia DB :" + se.ToString(), System.Diagnostics.EventLogEntryType.Error);
                panelSQLConfig_Pic_DocBribeliaWrong.Visible = true;
                MessageBox.Show(se.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Error in test DocBribelia DB :" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                panelSQLConfig_Pic_DocBribeliaWrong.Visible = true;
                MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Same check as the DocBribelia button, applied to the Auditor database name with its own
        /// right and wrong marks. The host, user and password checks are the same as there.
        /// </summary>
        private void panelSQLConfig_BT_CheckAuditor_Click(object sender, EventArgs e)
        {
            mylog = new EventLog("Ralmeno", ".", "ServerInstall");

            if (panelSQLConfig_TB_DBHostName.Enabled && panelSQLConfig_TB_DBHostName.Text == "")
            {
                MessageBox.Show("Database Server Host is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBHostName.Focus();
                return;
            }
            if (panelSQLConfig_TB_DBUserName.Enabled && panelSQLConfig_TB_DBUserName.Text == "")
            {
                MessageBox.Show("Database User is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBUserName.Focus();
                return;
            }
            if (panelSQLConfig_TB_DBPassword.Enabled && panelSQLConfig_TB_DBPassword.Text == "")
            {
                MessageBox.Show("Database Password is empty", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_DBPassword.Focus();
                return;
            }
            if (panelSQLConfig_TB_AuditorDBName.Enabled && panelSQLConfig_TB_AuditorDBName.Text == "")
            {
                MessageBox.Show("Auditor database is empty.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                panelSQLConfig_TB_AuditorDBName.Focus();
                return;
            }
            try
            {
                System.Data.SqlClient.SqlConnectionStringBuilder connBuilder1 = new System.Data.SqlClient.SqlConnectionStringBuilder();
                connBuilder1.DataSource = panelSQLConfig_TB_DBHostName.Text;
                connBuilder1.InitialCatalog = "master";
                connBuilder1.UserID = panelSQLConfig_TB_DBUserName.Text;
                connBuilder1.Password = panelSQLConfig_TB_DBPassword.Text;
                string conn1 = connBuilder1.ConnectionString;
                System.Data.SqlClient.SqlConnection mysqlcon1 = new System.Data.SqlClient.SqlConnection(conn1);
                mysqlcon1.Open();
                System.Data.SqlClient.SqlCommand mysqlcom1 = mysqlcon1.CreateCommand();
                mysqlcom1.CommandText = "select name from sysdatabases where name=@name";
                mysqlcom1.Parameters.AddWithValue("@name", panelSQLConfig_TB_AuditorDBName.Text);
                System.Data.SqlClient.SqlDataReader read = mysqlcom1.ExecuteReader();
                if (read.HasRows)
                {
                    panelSQLConfig_Pic_AuditorRight.Visible = true;
                }
                else
                {
                    read.Close();
                    DialogResult dg = MessageBox.Show("This database does not exist,do you want to create new database named " + panelSQLConfig_TB_AuditorDBName.Text + "?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (dg == DialogResult.Yes)
                    {
                        System.Data.SqlClient.SqlCommand mysqlcom2 = mysqlcon1.CreateCommand();
                        // Same bracket quoting as the DocBribelia create: each ] in the typed name
                        // is doubled, so the whole name stays inside one bracketed identifier.
                        mysqlcom2.CommandText = "create database [" + panelSQLConfig_TB_AuditorDBName.Text.Replace("]", "]]") + "]";
                        mysqlcom2.ExecuteNonQuery();
                        panelSQLConfig_Pic_AuditorRight.Visible = true;
                    }
                    else
                    {
                        panelSQLConfig_TB_AuditorDBName.Focus();
                        panelSQLConfig_Pic_AuditorWrong.Visible = true;
                        mysqlcon1.Close();
                        return;
                    }
                }
                if (read != null)
                {
                    read.Close();
                }
                mysqlcon1.Close();
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                mylog.WriteEntry("Error in check Auditor DB :" + se.ToString(), System.Diagnostics.EventLogEntryType.Error);
                panelSQLConfig_Pic_AuditorWrong.Visible = true;
                MessageBox.Show(se.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Error in check Auditor DB :" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                panelSQLConfig_Pic_AuditorWrong.Visible = true;
                MessageBox.Show(ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Animates the status label of the service being started, chosen by instServiceNumber.
        /// Value 1 drives the WasCE label, 2 the DB label and 4 the Media label; 3 and any other
        /// value do nothing. labelState cycles 1, 2, 0, showing Starting., Starting.. and
        /// Starting... on successive ticks.
        /// </summary>
        private void timer_InstService_Elapsed(object sender, ElapsedEventArgs e)
        {
            switch (instServiceNumber)
            {
                case 1:
                    // The modulo keeps labelState between 0 and 2. Starting from 0, successive
                    // ticks give 1, 2, 0, 1 and so on, so the dot count grows to three and starts
                    // over.
                    labelState = (labelState + 1) % 3;
                    if (labelState == 1)
                    {
                        SetPanelInstService_LB_WasCEState("Starting.");
                    }
                    else if (labelState == 2)
                    {
                        SetPanelInstService_LB_WasCEState("Starting..");
                    }
                    else if (labelState == 0)
                    {
                        SetPanelInstService_LB_WasCEState("Starting...");
                    }
                    // The check runs after this tick's text is written. The timer is started again
                    // while the label isn't exactly Started, so ticking ends only once that text
                    // is in the label.
                    if (panelInstService_LB_WasCEState.Text != "Started")
                    {
                        timer_InstService.Start();
                    }
                    else
                    {
                        timer_InstService.Stop();
                    }
                    break;
                case 2:
                    labelState = (labelState + 1) % 3;
                    if (labelState == 1)
                    {
                        SetPanelInstService_LB_DBState("Starting.");
                    }
                    else if (labelState == 2)
                    {
                        SetPanelInstService_LB_DBState("Starting..");
                    }
                    else if (labelState == 0)
                    {
                        SetPanelInstService_LB_DBState("Starting...");
                    }
                    if (panelInstService_LB_DBState.Text != "Started")
                    {
                        timer_InstService.Start();
                    }
                    else
                    {
                        timer_InstService.Stop();
                    }
                    break;
                case 3:
                    break;
                case 4:
                    labelState = (labelState + 1) % 3;
                    if (labelState == 1)
                    {
                        SetPanelInstService_LB_MediaState("Starting.");
                    }
                    else if (labelState == 2)
                    {
                        SetPanelInstService_LB_MediaState("Starting..");
                    }
                    else if (labelState == 0)
                    {
                        SetPanelInstService_LB_MediaState("Starting...");
                    }
                    if (panelInstService_LB_MediaState.Text != "Started")
                    {
                        // For the Media label each tick also sleeps three seconds on the timer's
                        // thread before restarting, which slows its animation compared with the
                        // other two labels.
                        Thread.Sleep(3000);
                        timer_InstService.Start();
                    }
                    else
                    {
                        timer_InstService.Stop();
                    }
                    break;
            }
        }

        /// <summary>
        /// Account name and password can be edited only while the box is checked. Unchecking it
        /// also clears both fields, so no typed credentials remain in them.
        /// </summary>
        private void bribeliaCheckBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            if (bribeliaCheckBox1.Checked == true)
            {
                panelWebDBNetMedia_TB_AccountName.Enabled = true;
                panelWebDBNetMedia_TB_AccountPassword.Enabled = true;
            }
            else
            {
                panelWebDBNetMedia_TB_AccountName.Enabled = false;
                panelWebDBNetMedia_TB_AccountPassword.Enabled = false;
                panelWebDBNetMedia_TB_AccountName.Text = "";
                panelWebDBNetMedia_TB_AccountPassword.Text = "";
            }

        }

        /// <summary>
        /// Toggling HTTPS swaps the port box between the saved OldHttpsPort and OldWasCEPort
        /// values, replacing any port the user typed there.
        /// </summary>
        private void panelWebDBNetMedia_CB_EnableHttp_CheckedChanged(object sender, EventArgs e)
        {

            if (panelWebDBNetMedia_CB_EnableHttp.Checked == true)
            {
                panelWebDBNetMedia_TB_ApacheTomcat.Text = OldHttpsPort;
            }
            else
            {
                panelWebDBNetMedia_TB_ApacheTomcat.Text = OldWasCEPort;
            }
        }

        /// <summary>
        /// Job Server version of the shared component rule: here Job counts whenever it is checked,
        /// while Media and Server count only when they are also enabled.
        /// </summary>
        private void panelDBServMedia_CB_JobServer_CheckedChanged(object sender, EventArgs e)
        {
            if (((panelDBServMedia_CB_MediaServer.Checked == true) && (panelDBServMedia_CB_MediaServer.Enabled == true)) || (panelDBServMedia_CB_JobServer.Checked == true) || ((panelDBServMedia_CB_Server.Checked == true) && (panelDBServMedia_CB_Server.Enabled == true)))
            {
                buttonNext.Enabled = true;
                if (panelDBServMedia_CB_MediaServer.Checked)
                {
                    MediaChecked = true;
                }
                else
                {
                    MediaChecked = false;
                }
                if (panelDBServMedia_CB_JobServer.Checked)
                {
                    JobChecked = true;
                }
                else
                {
                    JobChecked = false;
                }
                if (panelDBServMedia_CB_Server.Checked)
                {
                    WebChecked = true;
                }
                else
                {
                    WebChecked = false;
                }
            }
            else if (State == "Install" && (panelDBServMedia_CB_MediaServer.Checked != true)
                && (!panelDBServMedia_CB_JobServer.Checked) && (!panelDBServMedia_CB_Server.Checked))
            {
                buttonNext.Enabled = false;
                JobChecked = false;
                MediaChecked = false;
                WebChecked = false;
            }
            else if (State == "Update" && ((panelDBServMedia_CB_MediaServer.Enabled == false) || (panelDBServMedia_CB_MediaServer.Checked == false))
                     && (panelDBServMedia_CB_JobServer.Checked == false)
                    && ((panelDBServMedia_CB_Server.Enabled == false) || (panelDBServMedia_CB_Server.Checked == false)))
            {
                buttonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Server version of the same rule: Server counts whenever it is checked, and Media and Job
        /// only when they are also enabled.
        /// </summary>
        private void panelDBServMedia_CB_Server_CheckedChanged_1(object sender, EventArgs e)
        {
            if (((panelDBServMedia_CB_MediaServer.Checked == true) && (panelDBServMedia_CB_MediaServer.Enabled == true)) || ((panelDBServMedia_CB_JobServer.Checked == true) && (panelDBServMedia_CB_JobServer.Enabled == true)) || (panelDBServMedia_CB_Server.Checked == true))
            {
                buttonNext.Enabled = true;
                if (panelDBServMedia_CB_MediaServer.Checked)
                {
                    MediaChecked = true;
                }
                else
                {
                    MediaChecked = false;
                }
                if (panelDBServMedia_CB_JobServer.Checked)
                {
                    JobChecked = true;
                }
                else
                {
                    JobChecked = false;
                }
                if (panelDBServMedia_CB_Server.Checked)
                {
                    WebChecked = true;
                }
                else
                {
                    WebChecked = false;
                }
            }
            else if (State == "Install" && (panelDBServMedia_CB_MediaServer.Checked != true)
                && (!panelDBServMedia_CB_JobServer.Checked) && (!panelDBServMedia_CB_Server.Checked))
            {
                buttonNext.Enabled = false;
                JobChecked = false;
                MediaChecked = false;
                WebChecked = false;
            }
            else if (State == "Update" && ((panelDBServMedia_CB_MediaServer.Enabled == false) || (panelDBServMedia_CB_MediaServer.Checked == false))
                    && ((panelDBServMedia_CB_JobServer.Checked == false) || (panelDBServMedia_CB_JobServer.Enabled == false))
                    && (panelDBServMedia_CB_Server.Checked == false))
            {
                buttonNext.Enabled = false;
            }
        }

        private void panelWebDBNetMedia_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelInstService_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Picks the pressed image (_03) for Next from the set named by installButton, which is
        /// compared case-sensitively against "Next", "install" and "Finish". A disabled button, or
        /// any other installButton value, keeps its current image.
        /// </summary>
        private void buttonNext_MouseDown(object sender, MouseEventArgs e)
        {
            if ((buttonNext.Enabled) && (installButton == "Next"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.next_03.png"));
            }
            else if ((buttonNext.Enabled) && (installButton == "install"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.install_03.png"));
            }
            if ((buttonNext.Enabled) && (installButton == "Finish"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.finish_03.png"));
            }
        }

        /// <summary>
        /// Sets the hover image (_02), choosing the set from installButton in the same way as
        /// MouseDown.
        /// </summary>
        private void buttonNext_MouseEnter(object sender, EventArgs e)
        {
            if ((buttonNext.Enabled) && (installButton == "Next"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.next_02.png"));
            }
            else if ((buttonNext.Enabled) && (installButton == "install"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.install_02.png"));
            }
            if ((buttonNext.Enabled) && (installButton == "Finish"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.finish_02.png"));
            }
        }

        /// <summary>
        /// Sets the normal image (_01) when the pointer leaves, with the same installButton choice,
        /// so the button looks the same again after a hover or press.
        /// </summary>
        private void buttonNext_MouseLeave(object sender, EventArgs e)
        {
            if ((buttonNext.Enabled) && (installButton == "Next"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.next_01.png"));
            }
            else if ((buttonNext.Enabled) && (installButton == "install"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.install_01.png"));
            }
            if ((buttonNext.Enabled) && (installButton == "Finish"))
            {
                buttonNext.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.finish_01.png"));
            }
        }

        /// <summary>
        /// Cancel uses the same _01, _02 and _03 images for leave, enter and press, but only while
        /// enabled, so once rollback disables it the button keeps its last image.
        /// </summary>
        private void buttonCancel_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonCancel.Enabled)
                buttonCancel.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.cancel_03.png"));
        }

        private void buttonCancel_MouseEnter(object sender, EventArgs e)
        {
            if (buttonCancel.Enabled)
                buttonCancel.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.cancel_02.png"));
        }

        private void buttonCancel_MouseLeave(object sender, EventArgs e)
        {
            if (buttonCancel.Enabled)
                buttonCancel.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.cancel_01.png"));
        }

        /// <summary>
        /// Back follows the same enabled-only pattern. It is disabled on the first page and in some
        /// update steps, and it keeps its current image there.
        /// </summary>
        private void buttonBack_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonBack.Enabled)
                buttonBack.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.back_03.png"));
        }

        private void buttonBack_MouseEnter(object sender, EventArgs e)
        {
            if (buttonBack.Enabled)
                buttonBack.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.back_02.png"));
        }

        private void buttonBack_MouseLeave(object sender, EventArgs e)
        {
            if (buttonBack.Enabled)
                buttonBack.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.back_01.png"));
        }

        /// <summary>
        /// Sets the pressed image for the path Change button. No enter or leave image for it is set
        /// in these handlers, so the pressed image stays until something else changes it.
        /// </summary>
        private void panelSetupPath_BT_Change_MouseDown(object sender, MouseEventArgs e)
        {
            if (panelSetupPath_BT_Change.Enabled)
                panelSetupPath_BT_Change.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.change_03.png"));
        }
    }
}
