/*
 * Holds the state and controls of a multi-page installer wizard form: shared static configuration
 * strings and XML elements, one panel per wizard step with its labels, text boxes and buttons,
 * worker thread and timer fields, and two Win32 imports for logging a user on and reading
 * workstation user information. The constructor optionally records a path, builds the controls,
 * then reduces the running assembly's location to its folder. Dispose releases the designer
 * component container before handing off to the base form.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows.Forms;

namespace ElbeTix
{
    public partial class GaldaLorInstall : System.Windows.Forms.Form
    {
        #region Member
        private int x = 0;
        private int y = 0;

        /// <summary>
        /// These public static fields belong to the class, not to a form instance, so every
        /// instance and any other code in the process reads and overwrites the same values for the
        /// process lifetime.
        /// </summary>
        public static XmlElement root;
        public static string DocBribeliaDBServer;
        public static XmlElement Parameter;
        public static string ApacheTomcat;
        public static string DocBribeliaNetServer;
        public static string DocBribeliaMediaServer;
        /// <summary>
        /// Each keystore password has a companion field with the Encrypt prefix, and the plain and
        /// Https sets are held separately, so the two keystores can carry different values.
        /// </summary>
        public static string KeyStorePassword;
        public static string EncryptKeyStorePassword;
        public static string KeyStorePasswordHttps;
        public static string EncryptKeyStorePasswordHttps;

        /// <summary>
        /// One Random is created per form and reused, rather than a new time-seeded instance per
        /// call, which could repeat values when created in quick succession.
        /// </summary>
        private System.Random random = new Random();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so any
        /// handler that touches controls must marshal through Invoke or BeginInvoke.
        /// </summary>
        private System.Timers.Timer timer_InstService;

        /// <summary>
        /// Despite its name this is a string, not a control, and it starts empty.
        /// </summary>
        private string ComboBox = "";

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        #region define control
        private System.Windows.Forms.Panel panelFinish;
        private System.Windows.Forms.Label panelFinish_label1;
        private System.Windows.Forms.Label panelFinish_label2;
        private System.Windows.Forms.Label Database;
        private System.Windows.Forms.Label ServicesJob;
        private System.Windows.Forms.Label Company;
        private System.Windows.Forms.Label BRIBELIAName;
        private System.Windows.Forms.Label label4;
        private BribeliaCheckBox bribeliaCheckBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label ServicesWeb;
        private System.Windows.Forms.Label ServicesMedia;
        private System.Windows.Forms.Label panelInst_LB_Feature;
        private System.Windows.Forms.Label ServicesSch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_HostName;
        private System.Windows.Forms.TextBox panelBribeliaLicense_TextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label panelWelcome_LB_Welcome;
        private System.Windows.Forms.Label panelBeforeInst_label4;
        private System.Windows.Forms.Label panelBeforeInst_label3;
        private System.Windows.Forms.Label panelBeforeInst_label2;
        private System.Windows.Forms.Label panelBeforeInst_label1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label panelInst_label2;
        private System.Windows.Forms.Label panelInst_Label1;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can set its text; any caller
        /// on a non-UI thread must go through Invoke.
        /// </summary>
        public System.Windows.Forms.Label panelInst_LB_CopyFileName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.RadioButton panelBribeliaLicense_RB_Disagree;
        private System.Windows.Forms.RadioButton panelBribeliaLicense_RB_Agree;
        private System.Windows.Forms.Button panelSetupPath_BT_Change;
        private System.Windows.Forms.CheckBox panelDBServMedia_CB_Server;
        private System.Windows.Forms.CheckBox panelDBServMedia_CB_MediaServer;
        private System.Windows.Forms.CheckBox panelDBServMedia_CB_JobServer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar panelInst_BribeliaProgressBar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Panel panelRollBack;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Public counters and component flags, readable and writable from outside the form; the
        /// bools start false and the ints start at zero.
        /// </summary>
        public int instServiceNumber;
        public int labelState;
        public bool JobChecked;
        public bool WebChecked;
        public bool MediaChecked;
        public bool SearchChecked;
        private System.Windows.Forms.Label returnsback;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_WebPort;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Designer container for components that need disposal; Dispose releases it only when it
        /// is not null.
        /// </summary>
        private System.ComponentModel.Container components;
        private int panelNextConfig;
        private string[] parameters;
        /// <summary>
        /// Thread references for background work; a Thread object can be started only once, so
        /// rerunning a step needs a new instance.
        /// </summary>
        private System.Threading.Thread instService;
        private System.Threading.Thread copyFile;
        private System.Threading.Thread pro;
        private string page;
        /// <summary>
        /// Non-generic ArrayList, so each element comes back as object and must be cast to its
        /// panel type when read.
        /// </summary>
        private System.Collections.ArrayList panelCollection = new System.Collections.ArrayList();
        /// <summary>
        /// Starts as the full path of the running assembly file; the constructor later trims it to
        /// the containing folder ending in a backslash.
        /// </summary>
        private string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
        /// <summary>
        /// Reference to the running assembly, for example for reading its manifest resources.
        /// </summary>
        private System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
        private bool isFirst = true;
        private bool toBlock = true;
        /// <summary>
        /// A Point struct, so it defaults to (0, 0) until assigned.
        /// </summary>
        private System.Drawing.Point prevLeftClick;
        /// <summary>
        /// Same threading rule as the other System.Timers.Timer: its Elapsed handler runs off the
        /// UI thread.
        /// </summary>
        private System.Timers.Timer timer_AfterNormalSized;

        //判断是不是第一次安装。
        private string State = "Install";
        /// <summary>
        /// Current and previous user, company and install path values, all starting as empty
        /// strings.
        /// </summary>
        public string UserName = "";
        public string UserCompany = "";
        public string OldUserName = "";
        public string OldUserCompany = "";
        public string OldInstallPath = "";

        private System.Windows.Forms.Panel panelWelcome;
        private BribeliaButton buttonMini;
        private BribeliaButton buttonClose;
        private SkinImage bribeliaSkinControl;
        private System.Windows.Forms.Panel panelBribeliaLicense;
        private System.Windows.Forms.Label panelBribeliaLicense_Label2;
        private System.Windows.Forms.Label panelBribeliaLicense_Label1;
        private System.Windows.Forms.Panel panelCustomInfo;
        private System.Windows.Forms.Label panelCustomInfo_Label1;
        private System.Windows.Forms.Label panelCustomInfo_LB_Name;
        private System.Windows.Forms.Label panelCustomInfo_LB_Organization;
        private System.Windows.Forms.TextBox panelCustomInfo_TB_Name;
        private System.Windows.Forms.TextBox panelCustomInfo_TB_Organization;
        private System.Windows.Forms.Panel panelSetupPath;
        private System.Windows.Forms.Label panelSetupPath_Label1;
        private System.Windows.Forms.TextBox panelSetupPath_TB_Path;
        private System.Windows.Forms.FolderBrowserDialog panelSetupPath_Browser;
        private System.Windows.Forms.Panel panelDBServMedia;
        private System.Windows.Forms.Label panelDBServMedia_Label12;
        private System.Windows.Forms.Panel panelBeforeInst;
        private System.Windows.Forms.Panel panelInst;
        public System.Windows.Forms.Label panelInst_LB_Pro;
        private System.Windows.Forms.Panel panelIBMConfig;
        private System.Windows.Forms.Label panelIBMConfig_Label1;
        private System.Windows.Forms.Label panelIBMConfig_Label4;
        private System.Windows.Forms.Label panelIBMConfig_Label3;
        private System.Windows.Forms.Label panelIBMConfig_Label2;
        private System.Windows.Forms.Label panelIBMConfig_Label5;
        private System.Windows.Forms.Label panelIBMConfig_Label6;
        private System.Windows.Forms.TextBox panelIBMConfig_TB_TCPPort;
        private System.Windows.Forms.TextBox panelIBMConfig_TB_TCPSevAdd;
        private System.Windows.Forms.TextBox panelIBMConfig_TB_NodeName;
        private System.Windows.Forms.TextBox panelIBMConfig_TB_Password;
        private BribeliaRadioButton panelIBMConfig_RB_TCPIP;
        private BribeliaRadioButton panelIBMConfig_RB_SHAREDMEM;
        private BribeliaRadioButton panelIBMConfig_RB_NAMEDPIPES;
        private System.Windows.Forms.Panel panelSQLConfig;
        private BribeliaButton panelSQLConfig_BT_CheckAuditor;
        private System.Windows.Forms.PictureBox panelSQLConfig_Pic_DocBribeliaWrong;
        private System.Windows.Forms.PictureBox panelSQLConfig_Pic_AuditorRight;
        private System.Windows.Forms.PictureBox panelSQLConfig_Pic_AuditorWrong;
        private System.Windows.Forms.PictureBox panelSQLConfig_Pic_DocBribeliaRight;
        private BribeliaButton panelSQLConfig_BT_CheckDB;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_DBHostName;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_DBType;
        private System.Windows.Forms.Label panelSQLConfig_label7;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_AuditorDBName;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_DBName;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_DBPassword;
        private System.Windows.Forms.TextBox panelSQLConfig_TB_DBUserName;
        private System.Windows.Forms.Label panelSQLConfig_label1;
        private System.Windows.Forms.Label panelSQLConfig_label2;
        private System.Windows.Forms.Label panelSQLConfig_label3;
        private System.Windows.Forms.Label panelSQLConfig_label4;
        private System.Windows.Forms.Label panelSQLConfig_label5;
        private System.Windows.Forms.Label panelSQLConfig_label6;
        private System.Windows.Forms.Panel panelWebDBNetMedia;
        private System.Windows.Forms.Label panelWebDBNetMedia_label15;
        private System.Windows.Forms.Label panelWebDBNetMedia_label1;
        private System.Windows.Forms.Label panelWebDBNetMedia_label2;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_TomcatHostName;
        private System.Windows.Forms.Label panelWebDBNetMedia_label3;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_AccountPassword;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_AccountName;
        private System.Windows.Forms.Label panelWebDBNetMedia_label7;
        private BribeliaCheckBox panelWebDBNetMedia_CB_EnableHttp;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_DocBribeliaNetHostName;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_DocBribeliaNet;
        private System.Windows.Forms.Label panelWebDBNetMedia_label9;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_ApacheTomcat;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_DocBribeliaMediaHostName;
        private System.Windows.Forms.TextBox panelWebDBNetMedia_TB_DocBribeliaMedia;
        private System.Windows.Forms.Label panelWebDBNetMedia_label10;
        private System.Windows.Forms.Label panelWebDBNetMedia_label12;
        private System.Windows.Forms.Label panelWebDBNetMedia_label13;
        private System.Windows.Forms.Label panelWebDBNetMedia_label14;
        private System.Windows.Forms.Panel panelInstService;
        private System.Windows.Forms.Label panelInstService_label13;
        private System.Windows.Forms.Label panelInstService_LB_MediaState;
        private System.Windows.Forms.Label panelInstService_LB_DBState;
        private System.Windows.Forms.Label panelInstService_LB_WasCEState;
        private System.Windows.Forms.Label panelInstService_LB_Media;
        private System.Windows.Forms.Label panelInstService_LB_DB;
        private System.Windows.Forms.Label panelInstService_label3;
        private System.Windows.Forms.Label panelInstService_label2;
        private System.Windows.Forms.Label panelInstService_LB_WasCE;

        /// <summary>
        /// SetLastError is true, so after a false return Marshal.GetLastWin32Error gives the Win32
        /// failure code; on success the returned token is an unmanaged handle that has to be closed
        /// with CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
            int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        /// <summary>
        /// Returns a status code rather than a bool, zero meaning success; the string is marshalled
        /// as UTF-16 and the buffer written to bufptr is allocated by the system and must be freed
        /// with NetApiBufferFree.
        /// </summary>
        [DllImport("Netapi32.dll")]
        public static extern int NetWkstaUserGetInfo([MarshalAs(UnmanagedType.LPWStr)] string reserved,
            int level, out IntPtr bufptr);
        #endregion
        #endregion

        /// <summary>
        /// Takes a path that is stored only when it differs from the empty string, builds the
        /// controls, then derives the folder of the running executable into location.
        /// </summary>
        public GaldaLorInstall(string path)
        {
            // Only the empty string is excluded, so a null argument passes the test and is
            // assigned.
            if (path != "")
            {
                cabPath = path;
            }
            // Runs before the try block, so the controls exist even if working out the location
            // fails.
            InitializeComponent();
            try
            {
                
                location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // Keeps everything up to and including the last backslash, for example
                // C:\Setup\ElbeTix.exe becomes C:\Setup\; with no backslash LastIndexOf gives -1,
                // plus one is 0, and the result is an empty string.
                location = location.Substring(0, location.LastIndexOf("\\") + 1);
                
                
            }
            catch (Exception ex)
            {
                // On failure the user sees a message box and the full exception text goes to the
                // event log; location then still holds the full file path from its initialiser.
                MessageBox.Show("Set location error.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                mylog.WriteEntry("Set location error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, not from the finalizer, so
            // managed components are released only in that case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, whatever disposing is, so the base form releases its window handle
            // and child controls.
            base.Dispose(disposing);
        }
    }
}
