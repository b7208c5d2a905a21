/*
 * Registers the agent on the local machine. It stores the install folder under a product subkey of
 * HKLM\Software, writes an Add/Remove Programs entry under the Windows Uninstall key, and creates
 * four Start-menu shortcuts in the all-users Programs folder that point to the agent's
 * executables. Regedit is the first-install path: it keeps an existing SmmossAgent entry unless
 * ClientInstallation.UpdateType is set. RegeditForUpdate rewrites that entry without checking for
 * it. Both methods rebuild the m_Shortcut field for each link, and CheckContainUnicode on the
 * install path decides which shortcut class is used. Failures go to ClientInstallation's event
 * log, and the application is asked to exit unless a rollback is running.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ElbeTix
{
    public class RegReadWrite
    {
        /// <summary>
        /// Holds the shortcut being built at the moment. Each shortcut block assigns a new instance
        /// before setting Path and saving, so no target or settings carry over from one link to the
        /// next.
        /// </summary>
        private IShellShortcut m_Shortcut;

        /// <summary>
        /// focus : regedit keys of installation start.
        /// </summary>
        public void Regedit(string filepath, string location)
        {
            try
            {
                // Reads the all-users Programs folder from Explorer's Shell Folders key. If the
                // key or the value is missing, OpenSubKey or GetValue returns null, the chained
                // call throws, and control jumps to the catch block before anything is written.
                Microsoft.Win32.RegistryKey LMMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localKey = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                string commonPath = localKey.GetValue("Common Programs").ToString();
                localKey.Close();
                String desktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                String shortcutFilePath = String.Empty;

                Microsoft.Win32.RegistryKey LMKeys = Microsoft.Win32.Registry.LocalMachine;
                // Opens HKLM\Software with write access so subkeys can be created under it.
                // CreateSubKey opens a key that already exists and creates one that does not, so
                // running this again does not fail here.
                Microsoft.Win32.RegistryKey RootKeys_Soft = LMMachine.OpenSubKey("Software", true);
                bool flag = false;

                #region SMMOSS Agent

                Microsoft.Win32.RegistryKey keyOfSnapManager = RootKeys_Soft.CreateSubKey("ObdaLin").CreateSubKey("SnapManager for SharePoint Server");
                // Strips a trailing backslash because the paths below are built by adding a
                // leading backslash. For example, C:\Apps\ becomes C:\Apps, and the stored value
                // becomes C:\Apps\<product folder>\VaultClient\ with a single separator.
                if (filepath.EndsWith("\\"))
                {
                    filepath = filepath.Substring(0, filepath.LastIndexOf("\\"));
                }
                // The install path is stored only when UpdateType is false; on an update the value
                // already in the key is not touched.
                if (!ClientInstallation.UpdateType)
                {
                    keyOfSnapManager.SetValue("path", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\");
                }
                keyOfSnapManager.Close();

                #endregion

                // Scans the Uninstall key's subkey names for an existing SmmossAgent entry and
                // stops at the first match; flag then decides whether the entry below is written.
                Microsoft.Win32.RegistryKey softKeys = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true);
                foreach (string Keys in softKeys.GetSubKeyNames())
                {
                    if (Keys == "SmmossAgent")
                    {
                        flag = true;
                        break;
                    }
                }

                #region SMMOSS Agent

                // Writes the entry when none exists or when running as an update. A plain
                // reinstall over an existing entry keeps the old values, including its
                // InstallDate.
                if (!flag || ClientInstallation.UpdateType)
                {
                    // Cuts the running assembly's path after its last backslash, keeping the
                    // trailing separator, because the length passed is the index plus one:
                    // C:\Setup\Installer.exe gives C:\Setup\.
                    string installSource = Assembly.GetExecutingAssembly().Location;
                    installSource = installSource.Substring(0, installSource.LastIndexOf("\\") + 1);
                    Microsoft.Win32.RegistryKey uninstallKey = softKeys.CreateSubKey("SmmossAgent");
                    uninstallKey.SetValue("DisplayName", "SnapManager for Microsoft Office SharePoint Server Agent ");
                    uninstallKey.SetValue("UninstallString", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\AgentUninstall.exe");
                    uninstallKey.SetValue("Contact", "Customer Support Department");
                    // DateTime.ToString uses the current culture, so the stored date format
                    // depends on the machine's regional settings.
                    uninstallKey.SetValue("InstallDate", System.DateTime.Now.ToString());
                    // NoModify and NoRepair set to DWORD 1 make Windows hide the Modify and Repair
                    // options for this entry.
                    uninstallKey.SetValue("noModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                    uninstallKey.SetValue("noRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);
                    uninstallKey.SetValue("HelpLink", "http://www.galdalor.com");
                    uninstallKey.SetValue("Publisher", "GaldaLor, Inc.");
                    uninstallKey.SetValue("URLInfoAbout", "http://www.galdalor.com");
                    uninstallKey.SetValue("URLUpdateInfo", "http://www.galdalor.com");
                    uninstallKey.SetValue("InstallSource", installSource);
                    uninstallKey.SetValue("DisplayVersion", ClientInstallation.FileVersion);
                    uninstallKey.SetValue("Contact", "Customer Support Department");
                    uninstallKey.SetValue("HelpTelephone", "555-555-0100");
                    uninstallKey.SetValue("Size", "");
                    // InstallLocation comes from GetParameter07.getpath, not from filepath.
                    uninstallKey.SetValue("InstallLocation", GetParameter07.getpath());
                    uninstallKey.SetValue("DisplayIcon", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\temp\galdalor_vista.ico");
                    uninstallKey.Close();
                }
                softKeys.Close();

                #endregion

                #region Add Short Cut.
                // Forward slashes work as separators in Windows file APIs. The folder is created
                // only if it is missing, and CreateSubdirectory on the next line also succeeds
                // when the tools folder already exists, so the whole block can run again.
                DirectoryInfo com = new DirectoryInfo(commonPath + "/SnapManager for SharePoint Server");
                if (!com.Exists)
                {
                    com.Create();
                }

                com.CreateSubdirectory("SMMOSS Agent Tools");

                #region Environment Information
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Agent Configuration Tool";
                shortcutFilePath += ".lnk";
                // Chooses the wide-character shortcut class when the install path the shortcut
                // targets has any character above 127; otherwise it uses the plain class.
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\ConfigVaultClient.exe";
                m_Shortcut.Save();

                // Each block below follows the same steps: build the .lnk path, choose the class
                // from filepath, point Path at an executable under VaultClient\bin, and save.
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Environment Information";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\Agent_Tool.exe";
                m_Shortcut.Save();
                #endregion

                #region Shortcut String.
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Restart Service On Agent";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\restart client services.exe";
                m_Shortcut.Save();

                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/SharePoint Site Counter";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\SharePoint Site Counter.exe";
                m_Shortcut.Save();

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // On a normal install, the error is logged and Application.Exit is called. Exit
                // only asks message loops to close, so this method still returns to its caller.
                // During a rollback the error is only logged, so the rollback can continue.
                // Registry values and shortcuts written before the failure are not undone here.
                if (!ClientInstallation.installandRollsback)
                {
                    ClientInstallation.mylog.WriteEntry("Call regedit function error." + ex.ToString(), EventLogEntryType.Error);
                    Application.Exit();
                }
                else
                    ClientInstallation.mylog.WriteEntry("RollBackRegedit function error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Unlike Regedit, this method does not store the install path value or check for an
        /// existing Uninstall entry. It removes a Readme value and then rewrites every field.
        /// Path.Combine adds a backslash only when filepath does not already end with one:
        /// "C:\Apps" and "C:\Apps\" both give C:\Apps\&lt;product folder&gt;\.... The other paths
        /// add a leading backslash directly.
        /// </summary>
        public void RegeditForUpdate(string filepath)
        {
            try
            {
                Microsoft.Win32.RegistryKey LMMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localKey = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                string commonPath = localKey.GetValue("Common Programs").ToString();
                localKey.Close();
                String desktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                String shortcutFilePath = String.Empty;

                Microsoft.Win32.RegistryKey LMKeys = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey RootKeys_Soft = LMMachine.OpenSubKey("Software", true);

                #region smmoss agent
                // Creating and then closing the product key only makes sure it exists; no value is
                // written to it here.
                Microsoft.Win32.RegistryKey keyOfSnapManager = RootKeys_Soft.CreateSubKey("ObdaLin").CreateSubKey("SnapManager for SharePoint Server");
                keyOfSnapManager.Close();
                #endregion

                Microsoft.Win32.RegistryKey softKeys = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true);

                #region smmoss agent
                string installSource = Assembly.GetExecutingAssembly().Location;
                installSource = installSource.Substring(0, installSource.LastIndexOf("\\") + 1);
                Microsoft.Win32.RegistryKey uninstallKey = softKeys.CreateSubKey("SmmossAgent");
                // Removes a Readme value if one is present. Any error from listing or deleting is
                // swallowed so the rewrite below still runs. Deleting inside the loop does not
                // disturb the iteration, because GetValueNames returns a separate array.
                try
                {
                    foreach (string str in uninstallKey.GetValueNames())
                    {
                        if (str.Equals("Readme"))
                        {
                            uninstallKey.DeleteValue("Readme");
                        }
                    }
                }
                catch { }
                uninstallKey.SetValue("DisplayName", "SnapManager for Microsoft Office SharePoint Server Agent ");
                uninstallKey.SetValue("UninstallString", Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\AgentUninstall.exe"));
                uninstallKey.SetValue("Contact", "Customer Support Department");
                uninstallKey.SetValue("InstallDate", System.DateTime.Now.ToString());
                uninstallKey.SetValue("noModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                uninstallKey.SetValue("noRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);
                uninstallKey.SetValue("HelpLink", "http://www.galdalor.com");
                uninstallKey.SetValue("Publisher", "GaldaLor, Inc.");
                uninstallKey.SetValue("URLInfoAbout", "http://www.galdalor.com");
                uninstallKey.SetValue("URLUpdateInfo", "http://www.galdalor.com");
                uninstallKey.SetValue("InstallSource", installSource);
                uninstallKey.SetValue("DisplayVersion", ClientInstallation.FileVersion);
                uninstallKey.SetValue("Contact", "Customer Support Department");
                uninstallKey.SetValue("HelpTelephone", "555-555-0100");
                uninstallKey.SetValue("Size", "");
                uninstallKey.SetValue("InstallLocation", GetParameter07.getpath());
                uninstallKey.SetValue("DisplayIcon", Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\temp\galdalor_vista.ico"));
                uninstallKey.Close();
                softKeys.Close();
                #endregion

                #region add shortCut
                // Builds the same folder and four shortcuts as Regedit, so an update replaces any
                // link files with the same names.
                DirectoryInfo com = new DirectoryInfo(commonPath + "/SnapManager for SharePoint Server");
                if (!com.Exists)
                {
                    com.Create();
                }

                com.CreateSubdirectory("SMMOSS Agent Tools");

                #region Environment Information
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Agent Configuration Tool";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\ConfigVaultClient.exe";
                m_Shortcut.Save();

                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Environment Information";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\Agent_Tool.exe");
                m_Shortcut.Save();
                #endregion

                #region Shortcut String.
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Restart Service On Agent";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\restart client services.exe");
                m_Shortcut.Save();
                shortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/SharePoint Site Counter";
                shortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(shortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(shortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\SharePoint Site Counter.exe";
                m_Shortcut.Save();

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                // Handles failures the same way as Regedit: log and exit on an install, log only
                // during a rollback.
                if (!ClientInstallation.installandRollsback)
                {
                    ClientInstallation.mylog.WriteEntry("Call Regedit function error." + ex.ToString(), EventLogEntryType.Error);
                    Application.Exit();
                }
                else
                    ClientInstallation.mylog.WriteEntry("RollBackRegedit function error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Returns true if string contains multi-byte characters
        /// </summary>
        public static bool CheckContainUnicode(string str)
        {
            // Returns false for null or empty input. Otherwise it stops at the first char above
            // 127, which is outside ASCII. For example, "C:\Apps" gives false, and "C:\Café" gives
            // true at é (233). Chars are UTF-16 units, so a surrogate pair is caught by its first
            // unit.
            bool result = false;

            if (!string.IsNullOrEmpty(str))
            {
                foreach (char c in str)
                {
                    if (c > 127)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
