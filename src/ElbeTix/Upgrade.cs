/*
 * Works out whether the installed server is older than this installer and, if so, runs an upgrade
 * that can be undone: back up the old folders, remove them and their services, and on failure put
 * them back. All state is static and is filled once by the static constructor through InitUpgrade.
 * GetInstallPath sets the paths, GetVersion sets upgrade and GaldaLorInstall.UpdateVersion, and
 * CreateBackupPath makes a backup folder only when upgrade is true. The public steps each set a
 * bit in Operations. RollBackup reads those bits from high to low and undoes the recorded steps in
 * reverse order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ElbeTix
{
    public class Upgrade
    {
        /// <summary>
        /// Stays false unless GetVersion finds an older installed version. CreateBackupPath does
        /// nothing while it is false, so backupPath then stays empty.
        /// </summary>
        public static bool upgrade = false;

        /// <summary>
        /// Built from GaldaLorInstall.FileVersion and compared with installVersion in GetVersion.
        /// </summary>
        public static System.Version currentVersion = null;
        /// <summary>
        /// Parsed from the first line of the installed version file. It stays null if no version
        /// file was found or the line could not be parsed. BackupFiles, DeleteInstallFiles,
        /// InstallOldServices and RollBackupOldFiles read installVersion.Major, so they rely on a
        /// successful parse.
        /// </summary>
        public static System.Version installVersion = null;

        /// <summary>
        /// The static constructor passes this default to InitUpgrade. The version-file lookup and
        /// the registry rollback therefore use the GaldaLor branch unless the field is changed.
        /// </summary>
        public static ProductType productType = ProductType.GaldaLor;

        /// <summary>
        /// After GetInstallPath this always ends with a backslash, so the folder names appended
        /// elsewhere need no separator of their own.
        /// </summary>
        public static string installPath = string.Empty;
        public static string backupPath = string.Empty;
        /// <summary>
        /// Holds installPath with the "SnapManager for SharePoint Server\VaultServer\" suffix
        /// removed. Example: "C:\Prog\" stays "C:\Prog\", while "C:\Prog\SnapManager for SharePoint
        /// Server\VaultServer\" becomes "C:\Prog\".
        /// </summary>
        public static string newInstallPath = string.Empty;
        /// <summary>
        /// Holds installPath with that suffix added when it is not already there. ReWriteProperties
        /// writes its files under this path and DeleteNewInstallFiles removes it.
        /// </summary>
        public static string regeditInstallPath = string.Empty;
        /// <summary>
        /// Points to the SMMOSSData folder beside the install folder, or is empty when that folder
        /// does not exist. Every data backup, delete and restore step is skipped when it is empty.
        /// </summary>
        private static string smmossDataPath = string.Empty;
        /// <summary>
        /// Points to the SMMOSSData folder beside the backup folder, mirroring the layout of the
        /// install.
        /// </summary>
        private static string backupSmmossDataPath = string.Empty;
        /// <summary>
        /// Every logged warning and error in this class goes through this log object: log name
        /// "SMMOSS" on the local machine ".", with source "SMMOSSServerInstallation".
        /// </summary>
        private static System.Diagnostics.EventLog mylog = new System.Diagnostics.EventLog("SMMOSS", ".", "SMMOSSServerInstallation");

        /// <summary>
        /// The two media log settings are read from the old install by GetInstallProperties and
        /// written into the new files by ReWriteProperties. An empty string means the key was not
        /// found.
        /// </summary>
        public static string mediaLogLevel = string.Empty;
        public static string mediaLogFilePath = string.Empty;

        /// <summary>
        /// Same as the media pair, but read from the web application's log4j.properties file.
        /// </summary>
        public static string webLogLevel = string.Empty;
        public static string webLogFilePath = string.Empty;

        /// <summary>
        /// Both ports are read by GetInstallProperties from smmoss-media.properties. They are empty
        /// when the key or the file is missing.
        /// </summary>
        public static string controlPort = string.Empty;
        public static string wasCEPort = string.Empty;

        /// <summary>
        /// Icon paths are captured from the old Start Menu shortcuts by BackupOldShortcutIcon.
        /// RollBackupOldShortcut reapplies them when it recreates those shortcuts.
        /// </summary>
        public static string DiagnosticToolsIcon = string.Empty;
        public static string RestartServerServicesIcon = string.Empty;
        public static string ConfigServerIcon = string.Empty;
        public static string IndexIcon = string.Empty;

        /// <summary>
        /// Step flags. 1 means UninstallService ran, 2 BackupFiles, 4 DeleteInstallFiles, and 128
        /// DeleteBackupFiles. RollBackup also reacts to 8, 16 and 32. CopyDirectory checks flag 4
        /// to decide whether a copy error should abort the run.
        /// </summary>
        public static int Operations = 0;

        /// <summary>
        /// The order matters. GetVersion needs installPath from GetInstallPath, and
        /// CreateBackupPath needs the upgrade flag and smmossDataPath that the two earlier calls
        /// set.
        /// </summary>
        private static void InitUpgrade(ProductType productType)
        {
            Upgrade.productType = productType;
            currentVersion = new Version(GaldaLorInstall.FileVersion);
            GetInstallPath();
            GetVersion();
            CreateBackupPath();

        }

        /// <summary>
        /// Runs once, before the first use of any member. A version file with a non-numeric part
        /// makes Convert.ToInt32 throw inside GetVersion; that exception is not caught there and
        /// escapes from this initializer.
        /// </summary>
        static Upgrade()
        {
            InitUpgrade(productType);
        }

        /// <summary>
        /// Sets upgrade and, for the newer layout, GaldaLorInstall.UpdateVersion. It first looks
        /// for the product's web-application version file and falls back to
        /// SMMOSSControl\etc\version. If neither exists, upgrade is false. A 1.x install older than
        /// this installer is an upgrade. Otherwise the four-part control version is compared part
        /// by part with GaldaLorInstall's Current*Version values.
        /// </summary>
        private static void GetVersion()
        {
            // A null or empty installPath, which is what a failed GetInstallPath leaves, skips all
            // version checks and leaves upgrade false.
            if (!string.IsNullOrEmpty(installPath))
            {
                string versionFilePath = string.Empty;
                if (productType == ProductType.GaldaLor)
                {
                    // The raw NetGetParameter.installpath() value is used here rather than the
                    // normalised installPath, hence the leading backslash in this literal and none
                    // in the fallback path.
                    versionFilePath = NetGetParameter.installpath() + "\\WasCE\\repository\\galdalor\\smmoss\\4.1\\smmoss-4.1.war\\WEB-INF\\etc\\version";
                    if (!File.Exists(versionFilePath))
                    {
                        versionFilePath = NetGetParameter.installpath() + "SMMOSSControl\\etc\\version";
                        if (!File.Exists(versionFilePath))
                        {
                            upgrade = false;
                            return;
                        }
                    }
                }
                else if(productType == ProductType.IBM)
                {
                    versionFilePath = NetGetParameter.installpath() + "\\WasCE\\repository\\ibm\\smmoss\\4.1\\smmoss-4.1.war\\WEB-INF\\etc\\version";
                    if (!File.Exists(versionFilePath))
                    {
                        versionFilePath = NetGetParameter.installpath() + "SMMOSSControl\\etc\\version";
                        if (!File.Exists(versionFilePath))
                        {
                            upgrade = false;
                            return;
                        }
                    }
                }
                
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(versionFilePath);
                    // An empty file makes ReadLine return null and a badly formed line fails the
                    // Version parse. Either way the catch below closes the reader and reports no
                    // upgrade.
                    installVersion = new Version(sr.ReadLine());
                    sr.Close();
                }
                catch (Exception)
                {
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                    upgrade = false;
                    return;
                }

                // Only 1.x installs are caught by this test. Example: installed 1.5 with current
                // 4.0 gives 1 < 4 and major 1, so the answer is upgrade, and UpdateVersion is left
                // unchanged.
                if (installVersion.Major < currentVersion.Major && installVersion.Major == 1)
                {
                    upgrade = true;
                }
                else
                {
                    // Installs that are not 1.x-and-older are judged by the control-service
                    // version file alone, even when the first read came from the web-application
                    // file.
                    if (File.Exists(NetGetParameter.installpath() + "SMMOSSControl\\etc\\version"))
                    {
                        string tempVersion = "";
                        int firstVersion = 0;
                        int secondVersion = 0;
                        int thirdVersion = 0;
                        int fourthVersion = 0;
                        string filename = NetGetParameter.installpath() + "SMMOSSControl\\etc\\version";
                        StreamReader sr2 = new StreamReader(filename);
                        tempVersion = sr2.ReadLine();
                        sr2.Close();
                        // The exact text "2.0" counts as an upgrade without any numeric
                        // comparison.
                        if (tempVersion == "2.0")
                        {
                            upgrade = true;
                            GaldaLorInstall.UpdateVersion = "2.0";
                            return;
                        }
                        // Parts that are missing stay 0. Example: "2.1" gives 2, 1, 0, 0. Every
                        // part present must be an integer or Convert.ToInt32 throws.
                        string[] bb = (tempVersion ?? "").Split(new char[] { '.' });
                        if (bb.Length >= 1)
                        {
                            firstVersion = Convert.ToInt32(bb[0]);
                        }
                        if (bb.Length >= 2)
                        {
                            secondVersion = Convert.ToInt32(bb[1]);
                        }
                        if (bb.Length >= 3)
                        {
                            thirdVersion = Convert.ToInt32(bb[2]);
                        }
                        if (bb.Length >= 4)
                        {
                            fourthVersion = Convert.ToInt32(bb[3]);
                        }
                        if (firstVersion == GaldaLorInstall.CurrentHighVersion)
                        {
                            if (secondVersion < GaldaLorInstall.CurrentLowVersion)
                            {
                                upgrade = true;
                                GaldaLorInstall.UpdateVersion = "2.0";
                                return;
                            }
                            else if (secondVersion == GaldaLorInstall.CurrentLowVersion)
                            {
                                if (thirdVersion < GaldaLorInstall.CurrentThirdVersion)
                                {
                                    upgrade = true;
                                    GaldaLorInstall.UpdateVersion = "2.0";
                                    return;
                                }
                                else if (thirdVersion == GaldaLorInstall.CurrentThirdVersion)
                                {
                                    if (fourthVersion < GaldaLorInstall.CurrentFourthVersion)
                                    {
                                        upgrade = true;
                                        GaldaLorInstall.UpdateVersion = "2.0";
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Application.Exit returns to this method, so InitUpgrade still goes on to
                        // CreateBackupPath with upgrade left false.
                        MessageBox.Show("The file version.txt can not be found.Please delete the previous installation of SMMOSSManager from your registry.", "ErrorInfo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// Any exception, including a null result from NetGetParameter.installpath(), is only
        /// logged. The paths then keep whatever was set before the failure.
        /// </summary>
        private static void GetInstallPath()
        {
            try
            {
                installPath = NetGetParameter.installpath();
                if (!installPath.EndsWith("\\"))
                {
                    installPath += "\\";
                }
                if (!installPath.EndsWith("SnapManager for SharePoint Server\\VaultServer\\"))
                {
                    newInstallPath = installPath;
                    regeditInstallPath = installPath + "SnapManager for SharePoint Server\\VaultServer\\";
                }
                else
                {
                    newInstallPath = installPath.Replace("SnapManager for SharePoint Server\\VaultServer\\", "");
                    regeditInstallPath = installPath;
                }

                // The search starts before the trailing backslash, so it finds the separator in
                // front of the last folder name. Example: "C:\Prog\Vault\" finds the backslash at
                // index 7, which gives "C:\Prog\SMMOSSData\".
                int index = installPath.LastIndexOf(@"\", installPath.Length - 2);
                if (index != -1)
                {
                    smmossDataPath = installPath.Substring(0, index + 1) + @"SMMOSSData\";
                    if (!Directory.Exists(smmossDataPath))
                    {
                        smmossDataPath = string.Empty;
                    }
                }
                else
                {
                    // With only one backslash, such as "Prog\", there is no parent to use, so
                    // SMMOSSData is looked for inside the install folder instead.
                    smmossDataPath = installPath + @"SMMOSSData\";
                    if (!Directory.Exists(smmossDataPath))
                    {
                        smmossDataPath = string.Empty;
                    }
                }
                
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Get InstallPath Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Makes a new folder on the drive of the Temp variable, named after the first five
        /// characters of a new GUID, with the install-style subpath below it. Example:
        /// "C:\1a2b3\SnapManager for SharePoint Server\VaultServer\". New names are drawn until one
        /// does not exist.
        /// </summary>
        private static void CreateBackupPath()
        {
            if (upgrade)
            {
                try
                {
                    string temppath, tempFormat;
                    try
                    {
                        temppath = System.Environment.GetEnvironmentVariable("Temp");
                        tempFormat = temppath[0] + @":\{0}\SnapManager for SharePoint Server\VaultServer\";
                        backupPath = string.Format(tempFormat, Guid.NewGuid().ToString().Substring(0, 5));
                        while (Directory.Exists(backupPath))
                        {
                            backupPath = string.Format(tempFormat, Guid.NewGuid().ToString().Substring(0, 5));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached, for example, when Temp is unset and indexing the null string
                        // throws. The drive of the application's base directory is used instead.
                        mylog.WriteEntry("Create BackupPath Warn:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                        tempFormat = AppDomain.CurrentDomain.BaseDirectory[0] + @":\{0}\SnapManager for SharePoint Server\VaultServer\";
                        backupPath = string.Format(tempFormat, Guid.NewGuid().ToString().Substring(0, 5));
                        while (Directory.Exists(backupPath))
                        {
                            backupPath = string.Format(tempFormat, Guid.NewGuid().ToString().Substring(0, 5));
                        }
                    }

                }
                finally
                {
                    // The finally block creates the folder whichever drive was chosen, so the
                    // later copies always have a target.
                    if (!Directory.Exists(backupPath))
                    {
                        Directory.CreateDirectory(backupPath);
                    }
                    if (!string.IsNullOrEmpty(smmossDataPath))
                    {
                        // The backup's SMMOSSData sits next to VaultServer, mirroring the live
                        // layout. Example: "C:\1a2b3\SnapManager for SharePoint
                        // Server\SMMOSSData\".
                        backupSmmossDataPath = backupPath.Substring(0, backupPath.LastIndexOf(@"\", backupPath.Length - 2) + 1) + @"SMMOSSData\";
                        if (!Directory.Exists(backupSmmossDataPath))
                        {
                            Directory.CreateDirectory(backupSmmossDataPath);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets flag 2 before copying, so even a partial backup is restored by RollBackup. Copy
        /// errors are rethrown while flag 4 is unset, so a failed copy stops the upgrade before
        /// anything is deleted. A 1.x install also has its log settings, ports and shortcut icons
        /// captured here; they must be captured before DeleteInstallFiles removes the files.
        /// </summary>
        public static void BackupFiles()
        {
            Upgrade.Operations = Upgrade.Operations | 2;
            if (installVersion.Major == 1)
            {
                GetInstallProperties();
                BackupOldShortcutIcon();
                CopyDirectory(installPath + "bin\\", backupPath + "bin\\");
                CopyDirectory(installPath + "data\\", backupPath + "data\\");
                CopyDirectory(installPath + "Derby\\", backupPath + "Derby\\");
                GaldaLorInstall.setfileproperty(new DirectoryInfo(installPath + "JRE\\"));
                CopyDirectory(installPath + "JRE\\", backupPath + "JRE\\");
                CopyDirectory(installPath + "SMMOSSMedia\\", backupPath + "SMMOSSMedia\\");
                CopyDirectory(installPath + "SMMOSSPatch\\", backupPath + "SMMOSSPatch\\");
                CopyDirectory(installPath + "Tools\\", backupPath + "Tools\\");
                CopyDirectory(installPath + "WasCE\\", backupPath + "WasCE\\");
                if (!string.IsNullOrEmpty(smmossDataPath))
                {
                    CopyDirectory(smmossDataPath, backupSmmossDataPath);
                }

            }
            // The folder set for the newer layout, with SMMOSSControl and temp in place of Derby,
            // SMMOSSPatch and Tools. The list must stay the same as in DeleteInstallFiles and
            // RollBackupOldFiles.
            if (GaldaLorInstall.UpdateVersion == "2.0")
            {
                try
                {
                    CopyDirectory(installPath + @"bin\", backupPath + @"bin\");
                    CopyDirectory(installPath + @"data\", backupPath + @"data\");
                    CopyDirectory(installPath + @"SMMOSSControl\", backupPath + @"SMMOSSControl\");
                    CopyDirectory(installPath + @"JRE\", backupPath + @"JRE\");
                    CopyDirectory(installPath + @"SMMOSSMedia\", backupPath + @"SMMOSSMedia\");
                    CopyDirectory(installPath + @"temp\", backupPath + @"temp\");
                    CopyDirectory(installPath + @"WasCE\", backupPath + @"WasCE\");
                    if (!string.IsNullOrEmpty(smmossDataPath))
                    {
                        CopyDirectory(smmossDataPath, backupSmmossDataPath);
                    }
                }
                catch (Exception ex)
                {
                    mylog.WriteEntry("Backup 2.0 files error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads the shared Start Menu folder from the registry and keeps each old shortcut's icon
        /// path. The first failure is logged and stops the method, so any icons not yet read stay
        /// empty.
        /// </summary>
        public static void BackupOldShortcutIcon()
        {
            try
            {
                RegistryKey localKey = Registry.LocalMachine;
                string commonPath = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders").GetValue("Common Programs").ToString();
                ShellShortcut sl = null;
                sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/SMMOSS AD Diagnostic Tool.lnk");
                DiagnosticToolsIcon = sl.IconPath;
                sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Restart All Services On Manager.lnk");
                RestartServerServicesIcon = sl.IconPath;
                sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Manager Configuration Tool.lnk");
                ConfigServerIcon = sl.IconPath;
                sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/Start SMMOSS Manager Application.lnk");
                IndexIcon = sl.IconPath;

            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Backup Old ShotcutIcon Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Cuts backupPath at the first backslash after the drive, so the whole random top folder
        /// goes, including the SMMOSSData backup. Example: "C:\1a2b3\SnapManager...\" becomes
        /// "C:\1a2b3\". Flag 128 is beyond bit 6, so RollBackup never acts on it.
        /// </summary>
        public static void DeleteBackupFiles()
        {
            Upgrade.Operations = Upgrade.Operations | 128;
            try
            {
                string deletePath = backupPath.Substring(0, backupPath.IndexOf(@"\", 3) + 1);
                if (Directory.Exists(deletePath))
                {
                    Directory.Delete(deletePath, true);
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("Delete BackupFiles Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Each table is seeded with its keys mapped to "". The ToString calls therefore always
        /// find an entry, and a key missing from a file gives an empty setting.
        /// </summary>
        private static void GetInstallProperties()
        {
            Hashtable installManagerServiceHashtable = new Hashtable();
            installManagerServiceHashtable.Add("log4j.logger.com.ralmeno", "");
            installManagerServiceHashtable.Add("log4j.appender.A2.File", "");
            GetInstallProperty(installPath + @"SMMOSSMedia\etc\log4j.properties", ref installManagerServiceHashtable);
            mediaLogFilePath = installManagerServiceHashtable["log4j.appender.A2.File"].ToString();
            // The level read here under the ralmeno logger key is the one ReWriteProperties later
            // writes under the galdalor logger key.
            mediaLogLevel = installManagerServiceHashtable["log4j.logger.com.ralmeno"].ToString();

            Hashtable installConfigServerHashtable = new Hashtable();
            installConfigServerHashtable.Add("log4j.logger.com.ralmeno", "");
            installConfigServerHashtable.Add("log4j.appender.A2.File", "");
            GetInstallProperty(installPath + @"WasCE\repository\galdalor\smmoss\4.1\smmoss-4.1.war\WEB-INF\classes\log4j.properties", ref installConfigServerHashtable);
            webLogFilePath = installConfigServerHashtable["log4j.appender.A2.File"].ToString();
            webLogLevel = installConfigServerHashtable["log4j.logger.com.ralmeno"].ToString();

            Hashtable smmossMediaPropertyHashtable = new Hashtable();
            smmossMediaPropertyHashtable.Add("SMMOSSNet.Port", "");
            smmossMediaPropertyHashtable.Add("SMMOSS.Port", "");
            GetInstallProperty(installPath + @"SMMOSSMedia\etc\smmoss-media.properties", ref smmossMediaPropertyHashtable);
            controlPort = smmossMediaPropertyHashtable["SMMOSSNet.Port"].ToString();
            wasCEPort = smmossMediaPropertyHashtable["SMMOSS.Port"].ToString();
        }

        /// <summary>
        /// Fills only the keys already in the table, from lines of the form key=value. The value is
        /// the text between the first and second "=", so "a=b=c" gives "b". Reading stops once the
        /// number of matches equals the table's size; a repeated key counts again and can end the
        /// scan early. A missing file, an empty table or a read error leaves the seeded values.
        /// </summary>
        private static void GetInstallProperty(string filePath, ref Hashtable hashtable)
        {
            if (File.Exists(filePath))
            {
                if (hashtable.Count > 0)
                {
                    int index = 0;
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(filePath);
                        while (!sr.EndOfStream)
                        {
                            string linestr = sr.ReadLine();
                            if (linestr.Length != 0)
                            {
                                string[] temparry = linestr.Split(new char[] { '=' });
                                if (hashtable.ContainsKey(temparry[0]))
                                {
                                    hashtable[temparry[0]] = temparry[1];
                                    index++;
                                }
                            }
                            if (index == hashtable.Count)
                            {
                                break;
                            }
                        }
                        sr.Close();
                        sr = null;
                        GC.Collect();
                        GC.Collect(1);
                    }
                    catch (Exception ex)
                    {
                        mylog.WriteEntry("Get Install Files Properties Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                        if (sr != null)
                        {
                            sr.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the old log settings into the new layout under regeditInstallPath. A pair is
        /// skipped only when both of its values are empty; if one is empty, that key is still
        /// written with an empty value.
        /// </summary>
        public static void ReWriteProperties()
        {
            if (!string.IsNullOrEmpty(mediaLogLevel) || !string.IsNullOrEmpty(mediaLogFilePath))
            {
                Hashtable reWriteMediaHashtable = new Hashtable();
                reWriteMediaHashtable.Add("log4j.logger.com.galdalor", mediaLogLevel);
                reWriteMediaHashtable.Add("log4j.appender.A2.File", mediaLogFilePath);
                ReWriteProperty(regeditInstallPath + @"SMMOSSMedia\etc\log4j.properties", reWriteMediaHashtable);
            }

            if (!string.IsNullOrEmpty(webLogLevel) || !string.IsNullOrEmpty(webLogFilePath))
            {
                Hashtable reWriteServerHashtable = new Hashtable();
                reWriteServerHashtable.Add("log4j.logger.com.galdalor", webLogLevel);
                reWriteServerHashtable.Add("log4j.appender.A2.File", webLogFilePath);
                ReWriteProperty(regeditInstallPath + @"WasCE\repository\smmoss\smmoss\2.0\smmoss-2.0.war\WEB-INF\classes\log4j.properties", reWriteServerHashtable);
                // ReWriteProperty removes each key it applies, so the table is refilled before the
                // second file.
                reWriteServerHashtable.Clear();
                reWriteServerHashtable.Add("log4j.logger.com.galdalor", webLogLevel);
                reWriteServerHashtable.Add("log4j.appender.A2.File", webLogFilePath);
                ReWriteProperty(regeditInstallPath + @"SMMOSSControl\etc\log4j.properties", reWriteServerHashtable);
            }
        }

        /// <summary>
        /// Reads every line, replaces the value of the first line whose key is in the table, and
        /// removes that key so later duplicates stay as they are. Empty lines, lines without "="
        /// and other keys are kept unchanged. Keys not found in the file are not appended. The file
        /// is then rewritten in full. Example: "log4j.appender.A2.File=old.log" becomes
        /// "log4j.appender.A2.File=" followed by the stored path. The caller's table is changed.
        /// </summary>
        private static void ReWriteProperty(string filePath, Hashtable hashtable)
        {
            if (File.Exists(filePath))
            {
                GC.Collect();
                GC.Collect(1);
                if (hashtable.Count > 0)
                {
                    StreamReader sr = null;
                    ArrayList linestrArray = new ArrayList();
                    try
                    {
                        sr = new StreamReader(filePath);
                        while (!sr.EndOfStream)
                        {
                            string linestr = sr.ReadLine();
                            if (linestr.Length == 0 || hashtable.Count == 0)
                            {
                                linestrArray.Add(linestr);
                            }
                            else
                            {
                                string[] temparry = linestr.Split(new char[] { '=' });
                                if (temparry.Length == 1)
                                {
                                    linestrArray.Add(linestr);
                                }
                                else
                                {
                                    if (hashtable.Count > 0)
                                    {
                                        object obj = hashtable[temparry[0]];
                                        if (obj != null)
                                        {
                                            linestrArray.Add((temparry[0] + "=" + obj.ToString()));
                                            hashtable.Remove(temparry[0]);
                                        }
                                        else
                                        {
                                            linestrArray.Add(linestr);
                                        }
                                    }
                                }
                            }
                        }
                        sr.Close();
                        sr = null;
                        GC.Collect();
                        GC.Collect(1);

                        // The second argument false overwrites the file rather than appending, so
                        // the collected lines replace the original content.
                        StreamWriter bw = new StreamWriter(filePath, false);
                        for (int j = 0; j < linestrArray.Count; j++)
                        {
                            bw.WriteLine(linestrArray[j].ToString());
                        }
                        bw.Close();
                    }
                    catch (Exception ex)
                    {
                        mylog.WriteEntry("ReWrite Server Properties Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                        if (sr != null)
                        {
                            sr.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets flag 4 first; from then on CopyDirectory logs copy errors instead of rethrowing
        /// them. Directory.Delete throws on a missing folder and nothing here catches it, so every
        /// listed folder has to exist. The folder lists match BackupFiles.
        /// </summary>
        public static void DeleteInstallFiles()
        {
            Upgrade.Operations = Upgrade.Operations | 4;
            if (installVersion.Major == 1)
            {
                Directory.Delete(installPath + "bin\\", true);
                Directory.Delete(installPath + "data\\", true);
                Directory.Delete(installPath + "Derby\\", true);
                Directory.Delete(installPath + "JRE\\", true);
                Directory.Delete(installPath + "SMMOSSMedia\\", true);
                Directory.Delete(installPath + "SMMOSSPatch\\", true);
                Directory.Delete(installPath + "Tools\\", true);
                Directory.Delete(installPath + "WasCE\\", true);

                if (!string.IsNullOrEmpty(smmossDataPath))
                {
                    Directory.Delete(smmossDataPath, true);
                }

            }
            if (GaldaLorInstall.UpdateVersion == "2.0")
            {
                Directory.Delete(installPath + @"bin\", true);
                Directory.Delete(installPath + @"data\", true);
                Directory.Delete(installPath + @"SMMOSSControl\", true);
                Directory.Delete(installPath + @"JRE\", true);
                Directory.Delete(installPath + @"SMMOSSMedia\", true);
                Directory.Delete(installPath + @"temp\", true);
                Directory.Delete(installPath + @"WasCE\", true);

                if (!string.IsNullOrEmpty(smmossDataPath))
                {
                    Directory.Delete(smmossDataPath, true);
                }
            }
        }

        /// <summary>
        /// Sets flag 1, then compares each installed service's display name with the services of
        /// the old layout, or of the 2.0 layout, and uninstalls those that match by their short
        /// names. The four-second pause follows the uninstalls.
        /// </summary>
        public static void UninstallService()
        {
            Upgrade.Operations = Upgrade.Operations | 1;
            try
            {
                System.ServiceProcess.ServiceController[] sc = System.ServiceProcess.ServiceController.GetServices();
                if (GaldaLorInstall.UpdateVersion != "2.0")
                {
                    foreach (System.ServiceProcess.ServiceController s in sc)
                    {
                        if (s.DisplayName == "SnapManager for SharePoint Server DB Service")
                        {
                            NetGetParameter.UnInstallService("Derby");
                        }
                        else if (s.DisplayName == "SnapManager for SharePoint Server Media Service")
                        {
                            NetGetParameter.UnInstallService("SMMOSSMedia");
                        }
                        else if (s.DisplayName == "SnapManager for SharePoint Server Web Service")
                        {
                            NetGetParameter.UnInstallService("WasCE");
                        }
                        else if (s.DisplayName == "SnapManager for SharePoint Server Patch Service")
                        {
                            NetGetParameter.UnInstallService("SMMOSSPatch");
                        }
                    }
                }
                else if (GaldaLorInstall.UpdateVersion == "2.0")
                {
                    foreach (System.ServiceProcess.ServiceController s in sc)
                    {
                        if (s.DisplayName == "SnapManager for SharePoint Server Control Service")
                        {
                            NetGetParameter.UnInstallService("SMMOSSControl");
                        }
                        else if (s.DisplayName == "SnapManager for SharePoint Server Media Service")
                        {
                            NetGetParameter.UnInstallService("SMMOSSMedia");
                        }
                        else if (s.DisplayName == "SnapManager for SharePoint Server Web Service")
                        {
                            NetGetParameter.UnInstallService("WasCE");
                        }
                    }
                }
                System.Threading.Thread.Sleep(4000);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies files recursively and overwrites any that already exist. A missing source folder
        /// is a silent no-op, and a missing target folder is created.
        /// </summary>
        public static void CopyDirectory(string SourceDirectory, string TargetDirectory)
        {
            try
            {
                DirectoryInfo SourceDir = new DirectoryInfo(SourceDirectory);
                DirectoryInfo TargetDir = new DirectoryInfo(TargetDirectory);
                if (!SourceDir.Exists)
                {
                    return;
                }
                if (!TargetDir.Exists)
                {
                    TargetDir.Create();
                }
                FileInfo[] files = SourceDir.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    File.Copy(files[i].FullName, TargetDir.FullName + @"\" + files[i].Name, true);
                }
                DirectoryInfo[] directories = SourceDir.GetDirectories();
                for (int j = 0; j < directories.Length; j++)
                {
                    CopyDirectory(directories[j].FullName, TargetDir.FullName + @"\" + directories[j].Name);
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry(string.Format("Copy src directory[{0}] to des directory[{1}] error: {2}", SourceDirectory, TargetDirectory, ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                // while the installed files are not yet deleted, an incomplete backup stops the upgrade
                if ((Operations & 4) == 0)
                {
                    throw;
                }
            }

        }

        /// <summary>
        /// Lets SetLabel post itself back to the label's UI thread.
        /// </summary>
        public delegate void LabelSetText(string text, Label l);

        /// <summary>
        /// Checks bits 6 down to 0 so the most recent steps are undone first. Bits 6 and 2 have no
        /// case; the old files removed under flag 4 are restored by case 1. Example: Operations 7
        /// (1|2|4) runs case 1 to restore files and shortcuts and delete the backup, then case 0 to
        /// reinstall the old services. Bit 4's registry rollback runs before case 1, so the Start
        /// Menu folder it deletes is then recreated by RollBackupOldShortcut.
        /// </summary>
        public static void RollBackup(Label label)
        {
            for (int i = 6; i != -1; i--)
            {
                if (((Upgrade.Operations >> i) & 1) == 1)
                {
                    switch (i)
                    {
                        case 5:
                            SetLabel(" Uninstall new services...", label);
                            UninstallNewServices();
                            break;
                        case 4:
                            SetLabel(" Rollback regedit information...", label);
                            RollBackupRegeditInformation();
                            break;
                        case 3:
                            SetLabel(" Deleting new files...", label);
                            DeleteNewInstallFiles();
                            break;
                        case 1:
                            SetLabel(" Copying previous files...", label);
                            RollBackupOldFiles();

                            SetLabel(" Rollback previous shotcut...", label);
                            RollBackupOldShortcut();

                            SetLabel(" Deleting backup files", label);
                            DeleteBackupFiles();
                            break;
                        case 0:
                            SetLabel(" Install previous services...", label);
                            InstallOldServices();
                            break;
                    }
                }
            }
            SetLabel(" Finish.",label);
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues the update and returns at once, so RollBackup does
        /// not wait for the label to repaint.
        /// </summary>
        public static void SetLabel(string text, Label l)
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

        /// <summary>
        /// A 1.x install with GaldaLorInstall.UpdateType set reinstalls each of the four old
        /// services that is missing. Otherwise, only for UpdateVersion "2.0", the three newer
        /// services are installed and started from folders under NetGetParameter.installpath().
        /// Only that second branch catches and logs errors.
        /// </summary>
        public static void InstallOldServices()
        {
            if (GaldaLorInstall.UpdateType && installVersion.Major == 1)
            {
                if (!NetGetParameter.IsInstalled("GaldaLorSMMOSSDBServer"))
                {
                    AllFunction.installdocavederby();
                }
                if (!NetGetParameter.IsInstalled("GaldaLorSMMOSSWebServer"))
                {
                    AllFunction.installwasce();
                }
                if (!NetGetParameter.IsInstalled("GaldaLorSMMOSSMediaServer"))
                {
                    AllFunction.installdocavemedia();
                }
                if (!NetGetParameter.IsInstalled("GaldaLorSMMOSSPatchServer"))
                {
                    AllFunction.installdocavepatch();
                }

            }
            else
            {
                try
                {
                    if (GaldaLorInstall.UpdateVersion == "2.0")
                    {
                        if (!NetGetParameter.IsInstalled("SMMOSSControlServer"))
                        {
                            BribeliaManagerService service = new BribeliaManagerService();
                            service.InstallStartService(NetGetParameter.installpath() + "SMMOSSControl", "SnapManager for SharePoint Server Control Service", mylog);
                        }
                        if (!NetGetParameter.IsInstalled("SMMOSSMediaServer"))
                        {
                            BribeliaManagerService service = new BribeliaManagerService();
                            service.InstallStartService(NetGetParameter.installpath() + "SMMOSSMedia", "SnapManager for SharePoint Server Media Service", mylog);
                        }
                        if (!NetGetParameter.IsInstalled("SMMOSSWebServer"))
                        {
                            BribeliaManagerService service = new BribeliaManagerService();
                            service.InstallStartService(NetGetParameter.installpath() + "WasCE", "SnapManager for SharePoint Server Web Service", mylog);
                        }
                    }
                }
                catch (Exception ex)
                {
                    mylog.WriteEntry("Start 2.0 Service error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Recreates the four old shortcuts with the icon paths kept by BackupOldShortcutIcon. The
        /// whole step is skipped for UpdateVersion "2.0".
        /// </summary>
        public static void RollBackupOldShortcut()
        {
            try
            {
                if (GaldaLorInstall.UpdateVersion != "2.0")
                {
                    RegistryKey localKey = Registry.LocalMachine;
                    string commonPath = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders").GetValue("Common Programs").ToString();
                    IShellShortcut sl = null;
                    if (!Directory.Exists(commonPath + @"\SnapManager for SharePoint Server\SMMOSS Manager Tools\"))
                    {
                        Directory.CreateDirectory(commonPath + @"\SnapManager for SharePoint Server\SMMOSS Manager Tools\");
                    }
                    #region unicode
                    // ShellShortcutW is used in place of ShellShortcut when
                    // RegReadWrite.CheckContainUnicode reports true for installPath; the targets
                    // and icons are the same in both branches.
                    if (RegReadWrite.CheckContainUnicode(installPath))
                    {
                        sl = new ShellShortcutW(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/SMMOSS AD Diagnostic Tool.lnk");
                        sl.Path = installPath + @"bin\Diagnostic Tools.exe";
                        sl.IconPath = ElbeTix.Upgrade.DiagnosticToolsIcon;
                        sl.Save();

                        sl = new ShellShortcutW(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Restart All Services On Manager.lnk");
                        sl.Path = installPath + @"bin\Restart Server Services.exe";
                        sl.IconPath = ElbeTix.Upgrade.RestartServerServicesIcon;
                        sl.Save();

                        sl = new ShellShortcutW(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Manager Configuration Tool.lnk");
                        sl.Path = installPath + @"bin\ConfigServer.exe";
                        sl.IconPath = ElbeTix.Upgrade.ConfigServerIcon;
                        sl.Save();

                        sl = new ShellShortcutW(commonPath + "/SnapManager for SharePoint Server/Start SMMOSS Manager Application.lnk");
                        sl.Path = installPath + @"WasCE\index.html";
                        sl.IconPath = ElbeTix.Upgrade.IndexIcon;
                        sl.Save();
                    }
                    #endregion
                    else
                    {
                        sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/SMMOSS AD Diagnostic Tool.lnk");
                        sl.Path = installPath + @"bin\Diagnostic Tools.exe";
                        sl.IconPath = ElbeTix.Upgrade.DiagnosticToolsIcon;
                        sl.Save();

                        sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Restart All Services On Manager.lnk");
                        sl.Path = installPath + @"bin\Restart Server Services.exe";
                        sl.IconPath = ElbeTix.Upgrade.RestartServerServicesIcon;
                        sl.Save();

                        sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Manager Configuration Tool.lnk");
                        sl.Path = installPath + @"bin\ConfigServer.exe";
                        sl.IconPath = ElbeTix.Upgrade.ConfigServerIcon;
                        sl.Save();

                        sl = new ShellShortcut(commonPath + "/SnapManager for SharePoint Server/Start SMMOSS Manager Application.lnk");
                        sl.Path = installPath + @"WasCE\index.html";
                        sl.IconPath = ElbeTix.Upgrade.IndexIcon;
                        sl.Save();

                    }
                }

            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack previous shotcut Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }

        }

        public static void RollBackupOldFiles()
        {
            //Copy File

            try
            {
                // The old layout is chosen by UpdateType together with major 1, the same test
                // InstallOldServices uses. Because flag 4 is normally set by this point, a failed
                // folder copy is logged and the next folder is still restored.
                if (GaldaLorInstall.UpdateType && installVersion.Major == 1)
                {
                    CopyDirectory(backupPath + "bin\\", installPath + "bin\\");
                    CopyDirectory(backupPath + "data\\", installPath + "data\\");
                    CopyDirectory(backupPath + "Derby\\", installPath + "Derby\\");
                    CopyDirectory(backupPath + "JRE\\", installPath + "JRE\\");
                    CopyDirectory(backupPath + "SMMOSSMedia\\", installPath + "SMMOSSMedia\\");
                    CopyDirectory(backupPath + "SMMOSSPatch\\", installPath + "SMMOSSPatch\\");
                    CopyDirectory(backupPath + "Tools\\", installPath + "Tools\\");
                    CopyDirectory(backupPath + "WasCE\\", installPath + "WasCE\\");

                    if (!string.IsNullOrEmpty(smmossDataPath))
                    {
                        CopyDirectory(backupSmmossDataPath, smmossDataPath);
                    }
                }
                else
                {
                    try
                    {
                        if (GaldaLorInstall.UpdateVersion == "2.0")
                        {
                            CopyDirectory(backupPath + @"bin\", installPath + @"bin\");
                            CopyDirectory(backupPath + @"data\", installPath + @"data\");
                            CopyDirectory(backupPath + @"SMMOSSControl\", installPath + @"SMMOSSControl\");
                            CopyDirectory(backupPath + @"JRE\", installPath + @"JRE\");
                            CopyDirectory(backupPath + @"SMMOSSMedia\", installPath + @"SMMOSSMedia\");
                            CopyDirectory(backupPath + @"temp\", installPath + @"temp\");
                            CopyDirectory(backupPath + @"WasCE\", installPath + @"WasCE\");

                            if (!string.IsNullOrEmpty(smmossDataPath))
                            {
                                CopyDirectory(backupSmmossDataPath, smmossDataPath);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        mylog.WriteEntry("Backup 2.0 files error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                    }
                }

            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack previous files Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Removes the new install tree. When installPath lacked the VaultServer suffix, the
        /// "SnapManager for SharePoint Server" folder above it is also removed, but only if it is
        /// left with no files and no subfolders.
        /// </summary>
        public static void DeleteNewInstallFiles()
        {
            if (Directory.Exists(regeditInstallPath))
            {
                Directory.Delete(regeditInstallPath, true);
                if (regeditInstallPath.CompareTo(installPath) != 0)
                {
                    DirectoryInfo dinfo = new DirectoryInfo(installPath + "\\SnapManager for SharePoint Server\\");
                    if (dinfo.Exists)
                    {
                        if ((dinfo.GetFiles() == null || dinfo.GetFiles().Length == 0) && (dinfo.GetDirectories() == null || dinfo.GetDirectories().Length == 0))
                        {
                            Directory.Delete(installPath + "\\SnapManager for SharePoint Server\\");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts installPath back as the product's "installpath" value under the vendor key chosen
        /// by productType. It then removes ManagerCABpath and the "SmmossManager" uninstall entry
        /// and deletes the product's Start Menu folder. Any failure is logged and ends the method.
        /// </summary>
        public static void RollBackupRegeditInformation()
        {
            RegistryKey localKey = Registry.LocalMachine;

            try
            {
                #region write regedit
                RegistryKey software = null;
                if (productType == ProductType.GaldaLor)
                {
                    software = localKey.OpenSubKey("SOFTWARE", true).CreateSubKey("ObdaLin").CreateSubKey("SnapManager for SharePoint Server");
                }
                else if (productType == ProductType.IBM)
                {
                    software = localKey.OpenSubKey("SOFTWARE", true).CreateSubKey("IBM").CreateSubKey("SnapManager for SharePoint Server");
                }
                software.SetValue("installpath", installPath);
                if (software.GetValue("ManagerCABpath") != null)
                {
                    software.DeleteValue("ManagerCABpath");
                }
                RegistryKey softwareMenu = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true);
                if (softwareMenu.OpenSubKey("SmmossManager") != null)
                {
                    softwareMenu.DeleteSubKey("SmmossManager");
                }
                string commonPath = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders").GetValue("Common Programs").ToString();
                if (Directory.Exists(commonPath + @"\SnapManager for SharePoint Server\"))
                {
                    Directory.Delete(commonPath + @"\SnapManager for SharePoint Server\", true);
                }
                #endregion


            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBackupRegeditInformation Error:\r\n" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }

        public static void UninstallNewServices()
        {
            //Kill Process
            System.ServiceProcess.ServiceController[] sc = System.ServiceProcess.ServiceController.GetServices();
            // Counts the three known services found so far; once all three are seen, the scan ends
            // early. Each match first has its process killed and is then uninstalled, and nothing
            // here catches a failure.
            int tempInt = 0;
            foreach (System.ServiceProcess.ServiceController s in sc)
            {
                if (s.DisplayName == "SnapManager for SharePoint Server Control Service")
                {
                    tempInt++;
                    NetGetParameter.KillProcess("SMMOSSControl");
                    NetGetParameter.UnInstallService("SMMOSSControl");
                    
                }
                else if (s.DisplayName == "SnapManager for SharePoint Server Media Service")
                {
                    tempInt++;
                    NetGetParameter.KillProcess("SMMOSSMedia");
                    NetGetParameter.UnInstallService("SMMOSSMedia");
                    
                }
                else if (s.DisplayName == "SnapManager for SharePoint Server Web Service")
                {
                    tempInt++;
                    NetGetParameter.KillProcess("SMMOSSWeb");
                    NetGetParameter.UnInstallService("WasCE");
                    
                }
                if (tempInt == 3)
                {
                    break;
                }
            }
            // Waits four seconds after the uninstalls, as UninstallService also does, before
            // RollBackup moves on to its next step.
            System.Threading.Thread.Sleep(4000);
        }
    }
}
