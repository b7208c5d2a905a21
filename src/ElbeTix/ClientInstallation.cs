/*
 * Runs the agent setup wizard form. On load it kills a running SelfExtract process, then picks a
 * first install, a reinstall or an upgrade: it checks for the product, for required platform
 * pieces, and compares the version stored in version.txt with this executable's file version. The
 * page panels are all placed at one spot, and page names the page to start on. The unzip events
 * are wired to Display and Pro so that extraction reports reach the form. Worker threads change
 * controls through the Set* helpers, which call themselves again on the UI thread; Demo_Load first
 * creates the child windows so that InvokeRequired answers correctly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ElbeTix
{
    public partial class ClientInstallation : Form
    {
        /// <summary>
        /// Designer container for components that need disposing along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The fields from here down to the finish page's labels are designer controls, grouped by
        /// the panel name they start with. Demo_Load sets the positions of the page panels.
        /// </summary>
        private System.Windows.Forms.Panel panelAgentType07;
        private System.Windows.Forms.Panel panelAgentType07_PanelCompliance;
        private BribeliaCheckBox panelAgentType07_CB_Auditor07;
        private BribeliaCheckBox panelAgentType07_CB_ComplianceArchiver07;
        private System.Windows.Forms.Panel panelAgentType07_PanelMigration;
        private BribeliaCheckBox panelAgentType07_CB_MOSSagent07;
        private BribeliaCheckBox MigrationMossAgent;
        private BribeliaCheckBox MigrationLotusAgent;
        private BribeliaCheckBox panelAgentType07_CB_eRoomagent07;
        private BribeliaCheckBox panelAgentType07_CB_PFMigration07;
        private BribeliaCheckBox panelAgentType07_CB_FileMigrator07;
        private BribeliaCheckBox panelAgentType07_CB_SPMigration07;
        private BribeliaCheckBox panelAgentType07_CB_SPLite07;
        private System.Windows.Forms.Panel panelAgentType07_PanelAdmin;
        private BribeliaCheckBox panelAgentType07_CB_ContentManager;
        private BribeliaCheckBox panelAgentType07_CB_Archiver07;
        private BribeliaCheckBox panelAgentType07_CB_SMSAgent07;
        private BribeliaCheckBox panelAgentType07_CB_Topology07;
        private System.Windows.Forms.Panel panelAgentType07_PanelDataPro;
        private BribeliaCheckBox panelAgentType07_CB_SyncAgent07;
        private BribeliaCheckBox panelAgentType07_CB_SQLAgent07;
        private BribeliaCheckBox panelAgentType07_CB_SPDRMember07;
        private BribeliaCheckBox panelAgentType07_CB_SPDRControl07;
        private BribeliaCheckBox panelAgentType07_CB_Item07;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label InstallInfo;
        private System.Windows.Forms.Panel panelAgentType07_Panel_TabName;
        private System.Windows.Forms.Label panelAgentType07_LB_Migration;
        private System.Windows.Forms.Label panelAgentType07_LB_Compliance;
        private System.Windows.Forms.Label panelAgentType07_LB_DataPro;
        private System.Windows.Forms.Label panelAgentType07_LB_Administration;
        private System.Windows.Forms.Label panelAgentType07_label1;
        private System.Windows.Forms.Label panelAgentType07_label2;
        private System.Windows.Forms.Panel panelAgentType03;
        private BribeliaCheckBox panelAgentType03_CB_Item03;
        private System.Windows.Forms.Label panelAgentType03_label1;
        private System.Windows.Forms.Label panelAgentType03_label14;
        private System.Windows.Forms.Panel panelAgentConfig03;
        private System.Windows.Forms.PictureBox panelAgentConfig03_Pic_TestServOK;
        private System.Windows.Forms.PictureBox panelAgentConfig03_Pic_TestServError;
        private BribeliaButton TBTestServerPort03;
        private System.Windows.Forms.TextBox TBServerName03;
        private System.Windows.Forms.Label panelAgentConfig03_label17;
        private System.Windows.Forms.Label panelAgentConfig03_label1;
        private System.Windows.Forms.Label panelAgentConfig03_label2;
        private System.Windows.Forms.TextBox TBAccountPassword03;
        private System.Windows.Forms.TextBox TBAccountName03;
        private System.Windows.Forms.Label panelAgentConfig03_label4;
        private System.Windows.Forms.TextBox TBClientHostName03;
        private System.Windows.Forms.TextBox TBServerPort03;
        private System.Windows.Forms.Label panelAgentConfig03_label9;
        private System.Windows.Forms.TextBox TBBrowserPort03;
        private System.Windows.Forms.TextBox TBClientPort03;
        private System.Windows.Forms.TextBox TBClientFullName03;
        private System.Windows.Forms.Label panelAgentConfig03_label11;
        private System.Windows.Forms.Label panelAgentConfig03_label12;        
        private System.Windows.Forms.Label panelAgentConfig03_label13;
        private System.Windows.Forms.Label panelAgentConfig03_label14;
        private System.Windows.Forms.Label panelAgentConfig03_label15;
        private System.Windows.Forms.Panel panelInst;
        private System.Windows.Forms.Label panelInst_LB_Pro;
        private System.Windows.Forms.Label panelInst_LB_CopyFileName;
        private System.Windows.Forms.Panel panelSharePointVersion;
        private BribeliaRadioButton panelSharePointVersion_RB_MOSS2007;
        private BribeliaRadioButton panelSharePointVersion_RB_SP2003;
        private System.Windows.Forms.Label panelSharePointVersion_Label12;
        private System.Windows.Forms.Label panelSharePointVersion_Label11;
        private System.Windows.Forms.FolderBrowserDialog panelSetupPath_Browser;
        private System.Windows.Forms.Panel panelWelcome;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label panelWelcome_LB_Welcome;
        private System.Windows.Forms.Panel panelCustomInfo;
        private System.Windows.Forms.TextBox panelCustomInfo_TB_Organization;
        private System.Windows.Forms.TextBox panelCustomInfo_TB_Name;
        private System.Windows.Forms.Label panelCustomInfo_LB_Organization;
        private System.Windows.Forms.Label panelCustomInfo_LB_Name;
        private System.Windows.Forms.Label panelCustomInfo_Label2;
        private System.Windows.Forms.Label panelCustomInfo_Label1;
        private System.Windows.Forms.Panel panelSetupPath;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox panelSetupPath_TB_Path;
        private System.Windows.Forms.Label panelSetupPath_Label2;
        private System.Windows.Forms.Label panelSetupPath_Label1;
        private System.Windows.Forms.Panel panelBeforeInst;
        private System.Windows.Forms.Label panelBeforeInst_label4;
        private System.Windows.Forms.Label panelBeforeInst_label3;
        private System.Windows.Forms.Label panelBeforeInst_label2;
        private System.Windows.Forms.Label panelBeforeInst_label1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label panelInst_label2;
        private System.Windows.Forms.Label panelInst_Label1;
        private System.Windows.Forms.Panel panelAgentConfig07;
        private BribeliaCheckBox SPDRMember;
        private BribeliaCheckBox SPDRControl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_AgentHostFN;
        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label panelManagerConfig_label6;
        private System.Windows.Forms.Label panelManagerConfig_label2;
        private System.Windows.Forms.Label panelManagerConfig_label3;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_Password;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_UserName;
        private System.Windows.Forms.Label panelManagerConfig_label4;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_JobHost;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_AgentPort;
        private System.Windows.Forms.TextBox panelManagerConfig_TB_JobPort;
        private System.Windows.Forms.Label panelManagerConfig_label8;
        private System.Windows.Forms.Label panelManagerConfig_label10;
        private System.Windows.Forms.Label panelManagerConfig_label11;
        
        private System.Windows.Forms.Panel panelFinish;
        private System.Windows.Forms.Label panelFinish_label2;
        private System.Windows.Forms.Label panelFinish_label1;

        /// <summary>
        /// Win32 call that, with bRevert false, returns a handle to the window menu so that its
        /// items can be changed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMenu")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        /// <summary>
        /// Win32 call that sets the enabled or grayed state of a menu item. It returns the item's
        /// previous state, or -1 when the item does not exist.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "EnableMenuItem")]
        private static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);

        private System.Windows.Forms.Button panelSetupPath_BT_Change;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private BribeliaButton btnClose;
        private System.Windows.Forms.ProgressBar panelInst_BribeliaProgressBar;
        private System.Windows.Forms.Panel panelBribeliaLicense;
        private System.Windows.Forms.RadioButton panelBribeliaLicense_RB_Disagree;
        private System.Windows.Forms.RadioButton panelBribeliaLicense_RB_Agree;
        private System.Windows.Forms.Label panelBribeliaLicense_Label2;
        private System.Windows.Forms.Label panelBribeliaLicense_Label1;
        private System.Windows.Forms.RichTextBox panelBribeliaLicense_TextBox;
        /// <summary>
        /// Starts as the full path of this assembly. The constructor cuts it down to the folder,
        /// keeping the trailing backslash.
        /// </summary>
        private string location = Assembly.GetExecutingAssembly().Location;
        /// <summary>
        /// Built once per form instance from the program path with the GaldaLor folder appended.
        /// </summary>
        private string ClientPath = DrameLix.GetProgramPath() + "\\GaldaLor";

        /// <summary>
        /// Holds the name of the current page panel as a string; Demo_Load sets it to
        /// "panelWelcome" on both setup paths.
        /// </summary>
        private string page;
        private bool ClientType;
        private long cabSize;
        private Assembly assembly = Assembly.GetExecutingAssembly();

        //打开局域网网络文件属性需要输入密码 
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Returns 0 on success. The buffer written to bufptr is allocated by the system and must
        /// be released with NetApiBufferFree.
        /// </summary>
        [DllImport("netapi32.dll")]
        public static extern int NetWkstaUserGetInfo([MarshalAs(UnmanagedType.LPWStr)] string reserved, int level, out IntPtr bufptr);

        private bool isFirst = true;
        private bool toBlock = true;
        private bool isinstall;
        private bool isfinish;
        private string mdomain;
        private string musername;
        private string mpassword;
        /// <summary>
        /// Crypto helper created with the form.
        /// </summary>
        private BribeliaCrypto encrypt = new BribeliaCrypto();

        //CheckBox Location
        private Point prevLeftClick;

        private string lFile;
        private string path;

        private Button btnTest;
        private Panel panelRollBack;
        private Label label15;
        private Label returnsback;
        private Label label2;
        private Label label6;

        #region 构造函数

        /// <summary>
        /// Takes the path to the package file. The argument may be empty, which keeps the existing
        /// cabPath.
        /// </summary>
        public ClientInstallation(string path)
        {
            // Only the empty string is ignored. Any other value replaces cabPath, and null counts
            // as a different value.
            if (path != "")
                cabPath = path;
            // Controls must exist before Demo_Load positions them.
            InitializeComponent();
            // Keeps everything up to and including the last backslash: "C:\\Setup\\Install.exe"
            // becomes "C:\\Setup\\". With no backslash, LastIndexOf gives -1, the length becomes
            // 0, and location becomes empty.
            location = location.Substring(0, location.LastIndexOf("\\") + 1);
        }
             
        #endregion

        #region Demo_Load

        private void Demo_Load(object sender, EventArgs e)
        {
            //create the pages' windows on this thread: the install threads show them through InvokeRequired
            foreach (Control control in Controls)
            {
                // Reading Handle creates the native window of each direct child of the form if it
                // is not there yet. The value itself is discarded.
                IntPtr handle = control.Handle;
            }

            System.IO.FileInfo fvs = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
            // The running executable's file version is the "new" version in the upgrade comparison
            // below.
            FileVersion = FileVersionInfo.GetVersionInfo(fvs.FullName).FileVersion.ToString();

            
            // The outer catch covers a failure to list processes: the user is told, and the form
            // closes.
            try
            {
                //关闭 SelfExtract 进程
                Process[] ps = Process.GetProcesses();
                foreach (Process myProcess in ps)
                {
                    // The name is matched exactly; ProcessName carries no ".exe" extension.
                    if (myProcess.ProcessName == "SelfExtract")
                    {
                        try
                        {
                            myProcess.Kill();
                            // After a successful kill the code waits two seconds and stops
                            // searching, so at most one SelfExtract process is killed.
                            System.Threading.Thread.Sleep(2000);
                            break;
                        }
                        catch (System.Exception ex)
                        {
                            // A failed kill is shown and logged, and the loop goes on to the
                            // remaining processes.
                            MessageBox.Show("The SelfExtract Process is not killed.");
                            mylog.WriteEntry("Kill the SelfExtract Process error:" + ex.Message, EventLogEntryType.Error);

                        }
                    }
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("The SelfExtract Process is not killed.");
                this.Close();
            }

            // Appends blank lines and the part number to the end of the license text shown on the
            // license page.
            panelBribeliaLicense_TextBox.Text += "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\nPart Number : 210-00650_A0";


            // When JudgeHasProduct returns false, the first-install path below runs. Otherwise the
            // installed version decides whether to reinstall, upgrade or quit.
            if (!DrameLix.JudgeHasProduct("ObdaLin", "SnapManager for SharePoint Server"))
            {
                mylog.WriteEntry("Start install SMMOSSAgent.", EventLogEntryType.Information);

                RegistryKey localMachine = Registry.LocalMachine; //定义根 
                // OpenSubKey returns null when the key is absent. Its presence under HKLM blocks
                // setup.
                RegistryKey ibmKey = localMachine.OpenSubKey("SOFTWARE\\IBM\\SnapManager for SharePoint Server");
                if (ibmKey != null)
                {
                    //system had installed server ver
                    try
                    {
                        MessageBox.Show("IBM SnapManager for SharePoint Server Agent is currently installed on this system", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        ibmKey.Close();
                        // The form is disposed and load stops here, so none of the page setup
                        // below runs.
                        this.Dispose(true);
                        return;
                    }
                    catch (System.Exception)
                    {
                    }
                }

                // The package file named by cabPath must exist before any page is prepared.
                if (File.Exists(cabPath))
                {
                    // Setup goes on if either helper check passes; both must fail to stop it.
                    if (!DrameLix.HasSharepoint07(mylog) && !DrameLix.HasSqlServer())
                    {
                        MessageBox.Show("Please make sure MSSQL server or Sharepoint has been installed on this machine.", "SnapManager for Microsoft Office SharePoint Server Agent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        base.Dispose();
                        return;
                    }

                    //set eventlog
                    DrameLix.SetEventLog(mylog, "SMMOSS");
                    mylog.WriteEntry("change EventLog successfully");
                    // Welcome and finish are placed at x 166 and the other pages at x 8, all at y
                    // 21, so every page shares the same area of the form.
                    panelWelcome.Location = new System.Drawing.Point(166, 21);
                    panelBribeliaLicense.Location = new System.Drawing.Point(8, 21);
                    panelCustomInfo.Location = new System.Drawing.Point(8, 21);
                    panelSetupPath.Location = new System.Drawing.Point(8, 21);
                    panelBeforeInst.Location = new System.Drawing.Point(8, 21);
                    panelInst.Location = new System.Drawing.Point(8, 21);
                    panelFinish.Location = new System.Drawing.Point(166, 21);
                    panelAgentType07.Location = new System.Drawing.Point(8, 21);
                    panelAgentConfig07.Location = new System.Drawing.Point(8, 21);
                    page = "panelWelcome"; //Start Page

                    // Display and Pro are added to UnZipClass's events so that the extractor can
                    // report file names and progress to this form.
                    UnZipClass.fname += new Unzip(this.Display);
                    UnZipClass.Proc += new Unzip(this.Pro);
                }
                else
                {
                    MessageBox.Show("The file data.cab cannot be found.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    base.Dispose();
                    return;
                }
            }
            else
            {
                // version.txt is what records the installed version. Without it, setup cannot
                // compare versions and quits below.
                if (File.Exists(GetParameter07.getpath() + "\\data\\version.txt"))
                {
                    string mystring = GetParameter07.getpath() + "\\data\\version.txt";
                    string olderVersion;
                    using (StreamReader reader = new StreamReader(mystring))
                    {
                        olderVersion = string.Empty;
                        // Only the first line is read. An empty file gives null, which is passed
                        // on to SMMOSSVersion unchanged.
                        olderVersion = reader.ReadLine();
                        mProductVersion = olderVersion;
                        reader.Close();
                    }
                    //compare the old with new version
                    oldVersion = new SMMOSSVersion(olderVersion);
                    SMMOSSVersion nowversion = new SMMOSSVersion(FileVersion);
                    try
                    {
                        // An installed version newer than the package means a downgrade, so the
                        // form is disposed. Any exception from the comparison is only logged.
                        if (oldVersion.HighThanVersion(nowversion))
                        {
                            MessageBox.Show("The package version is lower than the current version.You will exit the installation program.", "SnapManager for Microsoft Office SharePoint Server Agent", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            base.Dispose();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        mylog.WriteEntry("Get high version Error!" + ex.ToString(), EventLogEntryType.Error);
                    }

                    // Same version means a reinstall. The uninstaller is started and this form is
                    // disposed.
                    if (oldVersion.EqualsVersion(nowversion))
                    {
                        try
                        {
                            // cabPath is wrapped in quotes so that a path with spaces reaches
                            // AgentUninstall.exe as one argument.
                            System.Diagnostics.Process.Start(GetParameter07.getpath() + "bin\\AgentUninstall.exe", "\"" + cabPath + "\"");
                            base.Dispose();
                        }
                        catch (System.Exception ex)
                        {
                            mylog.WriteEntry("call uninstall.exe error!" + ex.ToString(), EventLogEntryType.Error);
                            base.Dispose();
                        }
                    }
                    else if (nowversion.HighThanVersion(oldVersion))
                    {
                        DialogResult dr = MessageBox.Show("The setup will perform an upgrade of SnapManager for Microsoft Office Sharepoint Server Agent. Do you want to continue?", "SnapManager for Microsoft Office SharePoint Server Agent", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (DialogResult.Yes == dr)
                        {
                            // UpdateType marks the run as an upgrade for the rest of the wizard.
                            UpdateType = true;
                            //Get SPAgent oldmajor version
                            UpdateVersion = int.Parse(oldVersion.mMajor);
                            //set eventlog
                            DrameLix.SetEventLog(mylog, "SMMOSS");
                            mylog.WriteEntry("change EventLog successfully");
                            // Same page layout and unzip wiring as the first-install path, so both
                            // paths start the wizard in the same state.
                            panelWelcome.Location = new System.Drawing.Point(166, 21);
                            panelBribeliaLicense.Location = new System.Drawing.Point(8, 21);
                            panelCustomInfo.Location = new System.Drawing.Point(8, 21);
                            panelSetupPath.Location = new System.Drawing.Point(8, 21);
                            panelBeforeInst.Location = new System.Drawing.Point(8, 21);
                            panelInst.Location = new System.Drawing.Point(8, 21);
                            panelFinish.Location = new System.Drawing.Point(166, 21);
                            panelAgentType07.Location = new System.Drawing.Point(8, 21);
                            panelAgentConfig07.Location = new System.Drawing.Point(8, 21);
                            page = "panelWelcome"; //Start Page

                            UnZipClass.fname += new Unzip(this.Display);
                            UnZipClass.Proc += new Unzip(this.Pro);

                        }
                        else
                        {
                            // Answering No ends setup without changes.
                            Dispose();
                        }
                    }
                }
                else
                {
                    // A product that counts as installed but has no version.txt cannot be upgraded
                    // safely, so the user is told to remove the old entry and the form is
                    // disposed.
                    MessageBox.Show("Version.txt can not be found.Please delete the previous installation of SMMOSSAgent from your registry.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    mylog.WriteEntry("The Package is Exists ,but can not find the version.txt.", EventLogEntryType.Error);
                    base.Dispose();
                }
            }
        }

        #endregion

        #region 多线程
        /// <summary>
        /// Sets the form's background image. From another thread it calls itself through Invoke,
        /// waits until the UI thread has done it, and on that pass InvokeRequired is false so the
        /// image is assigned.
        /// </summary>
        private void SetPic(Image image)
        {
            if (this.InvokeRequired == true)
            {
                PictureSetImage psi = new PictureSetImage(SetPic);

                this.Invoke(psi, new object[] { image });
            }
            else
                this.BackgroundImage = image;
        }

        /// <summary>
        /// Same pattern for a TextBox. Invoke blocks the caller until the text is set.
        /// </summary>
        private void SetText(string text, TextBox tb)
        {
            if (tb.InvokeRequired == true)
            {
                tb.Invoke(new SetTextBox(this.SetText), new object[] { text, tb });
            }
            else
            {
                tb.Text = text;
            }
        }
        /// <summary>
        /// Uses BeginInvoke, so a worker thread returns at once and the label changes later on the
        /// UI thread, in the order the updates were posted.
        /// </summary>
        private void SetLabel(string text, Label l)
        {

            if (l.InvokeRequired == true)
            {
                l.BeginInvoke(new LabelSetText(this.SetLabel), new object[] { text, l });
            }
            else
            {
                l.Text = text;
            }
        }

        /// <summary>
        /// Uses Invoke, so once this returns the page panel is already shown or hidden. A worker
        /// can rely on that before its next step.
        /// </summary>
        private void SetPanelVisible(bool en, Panel p)
        {
            if (p.InvokeRequired == true)
            {
                p.Invoke(new PanelSetVisible(this.SetPanelVisible), new object[] { en, p });
            }
            else
            {
                p.Visible = en;
            }
        }

        /// <summary>
        /// Posts the change with BeginInvoke and does not wait for the picture box to change.
        /// </summary>
        private void SetPictureVisible(bool en, PictureBox p)
        {
            if (p.InvokeRequired == true)
            {
                p.BeginInvoke(new PictureSetVisible(this.SetPictureVisible), new object[] { en, p });
            }
            else
            {
                p.Visible = en;
            }
        }

        /// <summary>
        /// Posts the enable change with BeginInvoke. A caller that immediately reads Enabled from
        /// another thread may still see the old value.
        /// </summary>
        private void SetButtonEn(bool en, Button ab)
        {
            if (ab.InvokeRequired == true)
            {
                ab.BeginInvoke(new ButtonSetEn(this.SetButtonEn), new object[] { en, ab });
            }
            else
            {
                ab.Enabled = en;
            }
        }

        /// <summary>
        /// Uses Invoke, so the caller waits until the button text has changed.
        /// </summary>
        private void SetButtonText(string text, Button ab)
        {
            if (ab.InvokeRequired == true)
            {
                ab.Invoke(new ButtonSetText(this.SetButtonText), new object[] { text, ab });
            }
            else
            {
                ab.Text = text;
            }
        }

        /// <summary>
        /// Sets a button's image. From another thread it calls itself through Invoke and waits for
        /// the UI thread.
        /// </summary>
        private void SetbuttonPic(Image image, Button ab)
        {

            if (ab.InvokeRequired == true)
            {
                ab.Invoke(new buttonSetPic(this.SetbuttonPic), new object[] { image, ab });
            }
            else
            {
                ab.Image = image;
            }
        }

        /// <summary>
        /// Posted with BeginInvoke. A value outside the bar's Minimum to Maximum range throws
        /// ArgumentOutOfRangeException on the UI thread when the update runs, not in the calling
        /// thread.
        /// </summary>
        private void SetProcessValue(int value, ProgressBar apb)
        {
            if (apb.InvokeRequired == true)
            {
                apb.BeginInvoke(new ProcessSetValue(this.SetProcessValue), new object[] { value, apb });
            }
            else
            {
                apb.Value = value;
            }
        }

        #endregion
        /// <summary>
        /// Minimizes the wizard window.
        /// </summary>
        private void btnMini_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
    }
}
