/*
 * Extracts a password-protected package with SharpZipLib, tracks progress, and checks afterwards
 * that every extracted file on disk has the size the archive reported. UnZip writes each permitted
 * entry under the target folder and records its path and size in the static FilesList, so
 * CheckFilesList must run after UnZip to verify those files by polling their sizes. The partial
 * GaldaLorInstall class also holds static installer state that these steps read, button-image
 * hover handlers, and a TCP reachability test for the control service. BitmapRegion clips a form
 * to one of three fixed outlines with stepped top corners.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using ElbeTix.Properties;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Zip;
using System.Security;
using Microsoft.Win32;
using System.Security.Principal;
using System.ServiceProcess;
using System.Management;
using System.Net.Sockets;
using System.Threading;

/*
 *Implement for bitmap border
 */
public class BitmapRegion
{
    public BitmapRegion()
    {

    }

    /// <summary>
    /// Only Forms are reshaped: null or any other control returns with no change.
    /// </summary>
    public static void CreateControlRegion(Control control, int isMainForm)
    {
        if (control == null || !(control is Form))
            return;

        Form frm = (Form)control;
        GraphicsPath grPath = CalculateControlGraphicsPath(isMainForm);
        frm.Region = new Region(grPath);
    }

    /// <summary>
    /// Each outline is a stack of one-pixel rows, each inset less than the row above, followed by
    /// one body rectangle, which steps the top corners. For 0 the top row runs from x 5 to 615 and
    /// the body starts at y 5, giving 621 by 530 pixels. A value other than 0, 1 or 2 returns an
    /// empty path and so an empty region.
    /// </summary>
    static GraphicsPath CalculateControlGraphicsPath(int isMainForm)
    {
        GraphicsPath graphicsPath = new GraphicsPath();
        if (isMainForm == 0)
        {
            graphicsPath.AddRectangle(new Rectangle(5, 0, 611, 1));
            graphicsPath.AddRectangle(new Rectangle(3, 1, 615, 1));
            graphicsPath.AddRectangle(new Rectangle(2, 2, 617, 1));
            graphicsPath.AddRectangle(new Rectangle(1, 3, 619, 1));
            graphicsPath.AddRectangle(new Rectangle(1, 4, 619, 1));
            graphicsPath.AddRectangle(new Rectangle(0, 5, 621, 525));
        }
        else if (isMainForm == 1)
        {
            // Outline 1 is 512 pixels wide and 104 high.
            graphicsPath.AddRectangle(new Rectangle(5, 0, 502, 1));
            graphicsPath.AddRectangle(new Rectangle(2, 1, 508, 1));
            graphicsPath.AddRectangle(new Rectangle(1, 2, 510, 1));
            graphicsPath.AddRectangle(new Rectangle(1, 3, 510, 1));
            graphicsPath.AddRectangle(new Rectangle(0, 4, 512, 100));
        }
        else if (isMainForm == 2)
        {
            // Outline 2 is 523 pixels wide and 208 high.
            graphicsPath.AddRectangle(new Rectangle(4, 0, 515, 1));
            graphicsPath.AddRectangle(new Rectangle(3, 1, 517, 1));
            graphicsPath.AddRectangle(new Rectangle(2, 2, 519, 1));
            graphicsPath.AddRectangle(new Rectangle(1, 3, 521, 1));
            graphicsPath.AddRectangle(new Rectangle(0, 4, 523, 204));
        }
        return graphicsPath;
    }
}

namespace ElbeTix
{
    /*
     * Implement for install or upgrade SMMOSS
     */
    public partial class GaldaLorInstall : Form
    {
        /// <summary>
        /// One event log shared by the whole process: log "SMMOSS" on the local machine ("."), with
        /// source "SMMOSSServerInstallation".
        /// </summary>
        public static System.Diagnostics.EventLog mylog = new EventLog("SMMOSS", ".", "SMMOSSServerInstallation");
        public static string DocBribeliaOtherDBServer = "0";
        public static int instServiceProcess = 0;
        /// <summary>
        /// default as 'WasCE'
        /// </summary>
        public static string webserver = "WasCE";
        public static string paths = "";
        public static string oldstring = "";
        public static string packagetype = "Prodemo";
        public static string defaultdb = "Derby";
        public static bool ok = false;
        public static bool cancel = false;
        public static string WFEService = "0";
        public static string MediaService = "0";
        public static string JobService = "0";
        public static string AuditorService = "0";
        public static string SearchService = "0";
        public static string OldWasCEPort = "";
        public static string OldHttpsPort = "";
        public static bool BribeliaLic = false;
        static ArrayList al = new ArrayList();
        public static string installButton = "Next";
        public static string SetUpPath = "";
        public static bool installCondition = false;
        public static bool UninstallSituation = false;
        public static string RollBackPath = "";
        /// <summary>
        /// In UnZip, true makes folder and file errors be logged and skipped instead of retried,
        /// and makes stream errors be logged instead of rethrown.
        /// </summary>
        public static bool installandRollsback = false;
        public static ArrayList fileList = new ArrayList();
        /// <summary>
        /// In UnZip, true sets bit value 8 in Upgrade.Operations and maps progress into the upper
        /// half of the range.
        /// </summary>
        public static bool UpdateType = false;
        public static string UpdateVersion = "";
        public static bool UpgradeError = false;

        /// <summary>
        /// The service list is read once, when the class is first used, so services added or
        /// removed later are not in it.
        /// </summary>
        public static ServiceController[] bribeliaServiceArray = ServiceController.GetServices();
        public static string UpdateHostName = "";
        public static string OldVersion = "";
        public static string OldSMMOSSPath = "";
        public static string NewSMMOSSPath = "";
        public static string BackupPath = "";
        public static string SourcePath = "";
        public static string ProductVersion = "";
        public static string FileVersion = "";
        /// <summary>
        /// Progress percentage written by UnZip; it is not raised any more once it reaches 98.
        /// </summary>
        public static long process = 0;
        /// <summary>
        /// Full path of the most recent entry UnZip handled.
        /// </summary>
        public static string fileName = string.Empty;
        public static bool canclose = false;
        public static long cabSize = 0;
        public static string cabPath = "";
        public static string SourceCABPath = "";
        public static int CurrentHighVersion = 0;
        public static int CurrentLowVersion = 0;
        public static int CurrentThirdVersion = 0;
        public static int CurrentFourthVersion = 0;

        /// <summary>
        /// save all file information in someone`s route.
        /// key is : path
        /// value is : file size
        /// </summary>
        public static Dictionary<string, long> FilesList = new Dictionary<string, long>();
        /*Delegate Method Access*/
        public delegate void SetClose(Form f);
        public delegate void LabelSetText(string text, Label l);
        public delegate void TextSetter(string text);
        public delegate void EnableSetter(bool en);
        public delegate void ImageSetter(Image im);
        public delegate void ColorSetter(Color color);
        public delegate void PanelPoint(Point point);
        private delegate void SafeSetProgressBarValue(int v);

        /// <summary>
        /// Sequential Unicode layout, so each string field is marshalled as a pointer to a
        /// wide-character string, matching the native user-info structure of the same name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WKSTA_USER_INFO_1
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wkui1_username;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wkui1_logon_domain;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wkui1_oth_domains;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wkui1_logon_server;
        }
        /// <summary>
        /// highlight the change button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelSetupPath_BT_Change_MouseEnter(Object sender, System.EventArgs e)
        {
            if (panelSetupPath_BT_Change.Enabled)
            {
                // The image is reloaded from the embedded resource on every hover; a disabled
                // button keeps its current image.
                panelSetupPath_BT_Change.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.change_02.png"));
            }
        }

        /// <summary>
        /// restore the change button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelSetupPath_BT_Change_MouseLeave(Object sender, System.EventArgs e)
        {
            if (panelSetupPath_BT_Change.Enabled)
            {
                panelSetupPath_BT_Change.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.change_01.png"));
            }
        }

        private void panelWelcome_LB_Welcome_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// when you press the mouse the button will change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_MouseDown(object sender, MouseEventArgs e)
        {
            if (buttonClose.Enabled)
            {
                this.buttonClose.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.close_03.png"));
            }
        }
        /// <summary>
        /// when you leave the mouse the button will change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            if (buttonClose.Enabled)
            {
                this.buttonClose.Image = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.close_01.png"));
            }
        }
        
        private void panelSetupPath_TB_Path_TextChanged(object sender, EventArgs e)
        {
         
        }
        /// <summary>
        /// test network connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            // The host name is required only while its box is enabled. The port checks, and the
            // test itself, run only while the port box is enabled.
            if (panelWebDBNetMedia_TB_DocBribeliaNetHostName.Enabled && panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text == "")
            {
                MessageBox.Show("Control Service Host Name is empty.", "SnapManager for Microsoft Office SharePoint Server Manager");
                panelWebDBNetMedia_TB_DocBribeliaNetHostName.Focus();
                return;
            }
            if (panelWebDBNetMedia_TB_DocBribeliaNet.Enabled)
            {
                if (panelWebDBNetMedia_TB_DocBribeliaNet.Text == "")
                {
                    MessageBox.Show("Control Service Port is empty.", "SnapManager for Microsoft Office SharePoint Server Manager");
                    panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                    return;
                }
                else if (!NetGetParameter.IsNum(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim()))
                {
                    MessageBox.Show("Control Service Port must be 1-65535 number.", "SnapManager for Microsoft Office SharePoint Server Manager");
                    panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                    return;
                }
                else if (!int.TryParse(panelWebDBNetMedia_TB_DocBribeliaNet.Text.Trim(), out int netPort) || netPort < 1 || netPort > 65535)
                {
                    MessageBox.Show("Control Service Port must be 1-65535 number.", "SnapManager for Microsoft Office SharePoint Server Manager");
                    panelWebDBNetMedia_TB_DocBribeliaNet.Focus();
                    return;
                }
                try
                {
                    // The TcpClient constructor resolves the host and connects before it returns,
                    // so reaching the next line means a listener accepted. Any failure (name
                    // lookup, refusal, timeout) goes to the catch.
                    TcpClient client = new TcpClient(panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text, Int32.Parse(panelWebDBNetMedia_TB_DocBribeliaNet.Text));
                    client.Close();
                    MessageBox.Show("Communication to the server (\"" + panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text + "\") with port(\"" + panelWebDBNetMedia_TB_DocBribeliaNet.Text + "\") successful.", "SuccessInformation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                
                catch (Exception ex)
                {
                    string str=ex.ToString();
                    if (str != "")
                    {
                        MessageBox.Show("Unable to communicate to the server (\"" + panelWebDBNetMedia_TB_DocBribeliaNetHostName.Text + "\") with port(\"" + panelWebDBNetMedia_TB_DocBribeliaNet.Text + "\")", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }
        /// <summary>
        /// Extract the package
        /// </summary>
        /// <param name="FileToUnZip"></param>
        /// <param name="ZippedFolder"></param>
        /// <param name="Password"></param>
        /// <param name="cabSize"></param>
        /// <param name="Web"></param>
        /// <param name="Media"></param>
        /// <param name="Job"></param>
        /// <param name="State"></param>
        /// <param name="mylog"></param>
        public void UnZip(string FileToUnZip, string ZippedFolder, string Password, long cabSize, String Web, String Media, String Job, String State, EventLog mylog)
        {
            // Sets bit value 8 in the shared Upgrade.Operations flags before any work, even if the
            // archive is then missing.
            if (UpdateType)
            {
                Upgrade.Operations |= 8;
            }


            // A missing archive returns at once, extracting nothing and leaving FilesList
            // unchanged.
            if (!File.Exists(FileToUnZip))
                return;

            if (!Directory.Exists(ZippedFolder))
            {
                Directory.CreateDirectory(ZippedFolder);
            }
            ZipInputStream s = null;
            ZipEntry theEntry = null;
            FileStream streamWriter = null;
            try
            {
                // The password is set before the first GetNextEntry, because entries are decrypted
                // as they are read.
                s = new ZipInputStream(File.Open(FileToUnZip, FileMode.Open, FileAccess.Read, FileShare.Read));
                s.Password = Password;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    DateTime time = theEntry.DateTime;
                    if (theEntry.Name != String.Empty)
                    {
                        // Progress is the stream position divided by cabSize. With 30 of 60 MB
                        // read, install mode gives 50 and update mode gives 50 + 25 = 75. A
                        // cabSize of zero throws DivideByZeroException, which reaches the outer
                        // catch.
                        if (process < 98)
                        {
                            process = (100 * s.Position) / cabSize;
                            if (UpdateType)
                                process = (50 + (50 * s.Position) / cabSize) % 100;
                        }
                        fileName = Path.Combine(ZippedFolder, theEntry.Name);
                        // Entries whose names resolve outside ZippedFolder, such as "..\x" or
                        // rooted names, are logged as warnings and not written.
                        if (!IsInsideFolder(ZippedFolder, fileName))
                        {
                            mylog.WriteEntry("Skipped entry outside the install folder in UnZip(): " + theEntry.Name, EventLogEntryType.Warning);
                            continue;
                        }
                        // Skips entries that must not be overwritten or that belong to components
                        // turned off with "0". The check is a case-sensitive substring match on
                        // the whole combined path, ZippedFolder included, and a match at index 0
                        // is ignored.
                        if (State == "Update" && (fileName.IndexOf("data") > 0 || fileName.IndexOf("JRE") > 0 || fileName.IndexOf("temp") > 0) || (fileName.IndexOf("WasCE") > 0 && Web == "0") || (fileName.IndexOf("SMMOSSMedia") > 0 && Media == "0") || (fileName.IndexOf("SMMOSSControl") > 0 && Job == "0"))
                        {
                            continue;
                        }
                        else
                        {
                            try
                            {
                                // A name ending in a separator is a directory entry: the folder is
                                // created and no file is written.
                                if (fileName.EndsWith("/") || fileName.EndsWith("\\"))
                                {
                                    if (!Directory.Exists(fileName))
                                        Directory.CreateDirectory(fileName);

                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Outside rollback, waits one second and tries once more. If that
                                // also fails, Application.Exit is called. During rollback the
                                // error is only logged.
                                if (!installandRollsback)
                                {
                                    mylog.WriteEntry("Create Folder in UnZip() error:", EventLogEntryType.Error);
                                    Thread.Sleep(1000);
                                    try
                                    {
                                        if (!Directory.Exists(fileName))
                                            Directory.CreateDirectory(fileName);

                                        continue;
                                    }
                                    catch (Exception exception)
                                    {
                                        Application.Exit();
                                    }
                                }
                                else
                                {
                                    mylog.WriteEntry("ReturnRolls Create Folder in UnZip() error:", EventLogEntryType.Error);
                                }
                            }
                            int size;
                            byte[] data;
                            try
                            {
                                // The size is recorded before the file is written, from the length
                                // the zip stream reports for the current entry; CheckFilesList
                                // later compares against it.
                                FilesList.Add(fileName, s.Length);
                                streamWriter = File.Create(fileName);

                                // Copies in 2048-byte chunks until Read returns 0 at the end of
                                // the entry.
                                size = 2048;
                                data = new byte[2048];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                if (streamWriter != null)
                                {
                                    streamWriter.Close();
                                    streamWriter = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Outside rollback, logs the error and writes the file again. If
                                // that also fails in update mode, the streams are closed and
                                // UpgradeFailed runs first; then the application is told to exit
                                // and the exception is rethrown to the outer catch.
                                if (!installandRollsback)
                                {
                                    mylog.WriteEntry("Create file in UnZip() error: " + ex.ToString(), EventLogEntryType.Error);
                                    try
                                    {
                                        streamWriter = File.Create(fileName);

                                        int size1 = 2048;
                                        byte[] data1 = new byte[2048];
                                        while (true)
                                        {
                                            size1 = s.Read(data1, 0, data1.Length);
                                            if (size1 > 0)
                                            {
                                                streamWriter.Write(data1, 0, size1);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        streamWriter.Close();
                                        streamWriter = null;
                                    }
                                    catch (Exception exception)
                                    {
                                        if (UpdateType)
                                        {
                                            if (streamWriter != null)
                                            {
                                                streamWriter.Close();
                                                streamWriter = null;
                                            }
                                            if (theEntry != null)
                                            {
                                                theEntry = null;
                                            }
                                            if (s != null)
                                            {
                                                s.Close();
                                                s = null;
                                            }
                                            GC.Collect();
                                            GC.Collect(1);
                                            UpgradeFailed();
                                        }
                                        Application.Exit();
                                        throw;
                                    }
                                }
                                else
                                {
                                    mylog.WriteEntry("ReturnRollsCreatefiles error.", EventLogEntryType.Error);
                                }
                            }
                        }
                    }
                    // Gives the written file the timestamp stored in the archive entry.
                    FileInfo info = new FileInfo(fileName);
                    info.LastWriteTime = time;
                }
            }
            catch (Exception ex)
            {
                // Outside rollback, stream errors are logged and rethrown to the caller; during
                // rollback they are logged and extraction stops quietly.
                if (!installandRollsback)
                {
                    mylog.WriteEntry("InstallZipInputStream() error: " + ex.ToString(), EventLogEntryType.Error);
                    throw;
                }
                else
                {
                    mylog.WriteEntry("ReturnsRollsZipInputStream() error: " + ex.ToString(), EventLogEntryType.Error);
                }
            }
            finally
            {
                // Runs on every exit path, so the open file and the zip stream are always closed,
                // after which garbage collection is forced.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                    streamWriter = null;
                }
                if (theEntry != null)
                {
                    theEntry = null;
                }
                if (s != null)
                {
                    s.Close();
                    s = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
        }
        /// <summary>
        /// Whether the path resolves to a location below the given folder
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private static bool IsInsideFolder(string folder, string path)
        {
            // Appending a separator to the base keeps a sibling such as "C:\AppX\f" from matching
            // base "C:\App". Example: "C:\App\..\Other\a.txt" resolves to "C:\Other\a.txt", does
            // not start with "C:\App\", and returns false. The comparison ignores case, and any
            // exception while resolving the paths returns false, so that entry is skipped.
            try
            {
                string basePath = Path.GetFullPath(folder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Check the file size
        /// </summary>
        public void CheckFilesList()
        {
            // Must run after UnZip has filled FilesList; an empty list returns at once. For each
            // file the label shows "Checking i/n" and the file name. A file whose size is still
            // wrong is checked 31 times with 2-second waits between checks, about 60 seconds,
            // before IOException stops the check.
            int i = 0;
            foreach (KeyValuePair<string, long> item in FilesList)
            {
                i++;
                SetLabel(string.Format("Checking {0}/{1} fileName:{2} ", i, FilesList.Count, (item.Key).Substring(item.Key.LastIndexOf("\\") + 1)), panelInst_LB_CopyFileName);
                int tries = 0;
                while (!CheckFileSize(item.Key, item.Value))
                {
                    if (++tries > 30)
                    {
                        throw new IOException("The size of " + item.Key + " does not match the package.");
                    }
                    Thread.Sleep(2000);
                }
            }
        }
        /// <summary>
        /// Check for file size
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public bool CheckFileSize(string fileName, long size)
        {
            // True only when the file exists and its length equals the recorded size. A missing
            // file or any error returns false, so the caller keeps waiting instead of failing at
            // once.
            bool boo = false;
            try
            {
                FileInfo fi = new FileInfo(fileName);
                if (fi.Length != size)
                {
                    boo = false;
                }
                else
                {
                    boo = true;
                }
            }
            catch (Exception es)
            {
                boo = false;
            }
            return boo;
        }


        /// <summary>
        /// Switch to the finish page after install or update finished.
        /// </summary>
        private void SwitchToFinishPage()
        {
            // Loads the finish background, sets page to "panelFinish", hides the install and
            // upgrade panels, and leaves only the main button, now labelled "Finish", enabled
            // while Cancel is disabled.
            this.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream("ElbeTix.GaldaLorPic.1.png"));
            this.page = "panelFinish";
            SetPanelInstServiceEnable(false);
            SetPanelUpgradeEnable(false);
            SetPanelFinishEnable(true);
            SetPanelButtonText("Finish");
            SetCancelButtonEnable(false);
            SetButtonEnable(true);
        }
    }
}
