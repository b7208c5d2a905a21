using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ElbeTix
{
    public class RegReadWirte
    {
        private IShellShortcut m_Shortcut;

        /// <summary>
        /// focus : regedit keys of installation start.
        /// </summary>
        public void Regedit(string filepath, string location)
        {
            try
            {
                Microsoft.Win32.RegistryKey LMMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localKey = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                string commonPath = localKey.GetValue("Common Programs").ToString();
                localKey.Close();
                String desktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                String desktopShortcutFilePath = String.Empty;

                Microsoft.Win32.RegistryKey LMKeys = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey RootKeys_Soft = LMMachine.OpenSubKey("Software", true);
                bool flag = false;

                #region SMMOSS Agent

                Microsoft.Win32.RegistryKey keyOfSnapManagerForSQL = RootKeys_Soft.CreateSubKey("ObdaLin").CreateSubKey("SnapManager for SharePoint Server");
                if (filepath.EndsWith("\\"))
                {
                    filepath = filepath.Substring(0, filepath.LastIndexOf("\\"));
                }
                if (!ClientInstallation.UpdataType)
                {
                    keyOfSnapManagerForSQL.SetValue("path", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\");
                }
                keyOfSnapManagerForSQL.Close();

                #endregion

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

                if (!flag || ClientInstallation.UpdataType)
                {
                    string insallField = Assembly.GetExecutingAssembly().Location.ToString();
                    insallField = insallField.Substring(0, insallField.LastIndexOf("\\") + 1);
                    Microsoft.Win32.RegistryKey SQLkey = softKeys.CreateSubKey("SmmossAgent");
                    SQLkey.SetValue("DisplayName", "SnapManager for Microsoft Office SharePoint Server Agent ");
                    SQLkey.SetValue("UninstallString", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\AgentUninstall.exe");
                    SQLkey.SetValue("Contact", "Customer Support Department");
                    SQLkey.SetValue("InstallDate", System.DateTime.Now.ToString());
                    SQLkey.SetValue("noModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                    SQLkey.SetValue("noRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);
                    SQLkey.SetValue("HelpLink", "http://www.galdalor.com");
                    SQLkey.SetValue("Publisher", "GaldaLor, Inc.");
                    SQLkey.SetValue("URLInfoAbout", "http://www.galdalor.com");
                    SQLkey.SetValue("URLUpdateInfo", "http://www.galdalor.com");
                    SQLkey.SetValue("InstallSource", insallField);
                    SQLkey.SetValue("DisplayVersion", ClientInstallation.FileVersion);
                    SQLkey.SetValue("Contact", "Customer Support Department");
                    SQLkey.SetValue("HelpTelephone", "555-555-0100");
                    SQLkey.SetValue("Size", "");
                    SQLkey.SetValue("InstallLocation", GetParameter07.getpath());
                    SQLkey.SetValue("DisplayIcon", filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\temp\galdalor_vista.ico");
                    SQLkey.Close();
                }
                softKeys.Close();

                #endregion

                #region Add Short Cut.
                DirectoryInfo com = new DirectoryInfo(commonPath + "/SnapManager for SharePoint Server");
                if (!com.Exists)
                {
                    com.Create();
                }

                com.CreateSubdirectory("SMMOSS Agent Tools");

                #region Environment Information
                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Agent Configuration Tool";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\ConfigVaultClient.exe";
                m_Shortcut.Save();

                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Environment Information";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\Agent_Tool.exe";
                m_Shortcut.Save();
                #endregion

                #region Shortcut String.
                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Restart Service On Agent";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\restart client services.exe";
                m_Shortcut.Save();

                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/SharePoint Site Counter";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\SharePoint Site Counter.exe";
                m_Shortcut.Save();

                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                if (!ClientInstallation.installandRollsback)
                {
                    ClientInstallation.mylog.WriteEntry("Call regedit function error." + ex.ToString(), EventLogEntryType.Error);
                    Application.Exit();
                }
                else
                    ClientInstallation.mylog.WriteEntry("RollBackRegedit function error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        public void RegeditForUpdate(string filepath)
        {
            try
            {
                Microsoft.Win32.RegistryKey LMMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localKey = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                string commonPath = localKey.GetValue("Common Programs").ToString();
                localKey.Close();
                String desktopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                String desktopShortcutFilePath = String.Empty;

                Microsoft.Win32.RegistryKey LMKeys = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey RootKeys_Soft = LMMachine.OpenSubKey("Software", true);

                #region smmoss agent
                Microsoft.Win32.RegistryKey keyOfSnapManagerForSQL = RootKeys_Soft.CreateSubKey("ObdaLin").CreateSubKey("SnapManager for SharePoint Server");
                keyOfSnapManagerForSQL.Close();
                #endregion

                Microsoft.Win32.RegistryKey softKeys = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true);

                #region smmoss agent
                string insallField = Assembly.GetExecutingAssembly().Location.ToString();
                insallField = insallField.Substring(0, insallField.LastIndexOf("\\") + 1);
                Microsoft.Win32.RegistryKey SQLkey = softKeys.CreateSubKey("SmmossAgent");
                try
                {
                    foreach (string str in SQLkey.GetValueNames())
                    {
                        if (str.Equals("Readme"))
                        {
                            SQLkey.DeleteValue("Readme");
                        }
                    }
                }
                catch { }
                SQLkey.SetValue("DisplayName", "SnapManager for Microsoft Office SharePoint Server Agent ");
                SQLkey.SetValue("UninstallString", Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\AgentUninstall.exe"));
                SQLkey.SetValue("Contact", "Customer Support Department");
                SQLkey.SetValue("InstallDate", System.DateTime.Now.ToString());
                SQLkey.SetValue("noModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                SQLkey.SetValue("noRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);
                SQLkey.SetValue("HelpLink", "http://www.galdalor.com");
                SQLkey.SetValue("Publisher", "GaldaLor, Inc.");
                SQLkey.SetValue("URLInfoAbout", "http://www.galdalor.com");
                SQLkey.SetValue("URLUpdateInfo", "http://www.galdalor.com");
                SQLkey.SetValue("InstallSource", insallField);
                SQLkey.SetValue("DisplayVersion", ClientInstallation.FileVersion);
                SQLkey.SetValue("Contact", "Customer Support Department");
                SQLkey.SetValue("HelpTelephone", "555-555-0100");
                SQLkey.SetValue("Size", "");
                SQLkey.SetValue("InstallLocation", GetParameter07.getpath());
                SQLkey.SetValue("DisplayIcon", Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\temp\galdalor_vista.ico"));
                SQLkey.Close();
                softKeys.Close();
                #endregion

                #region add shortCut
                DirectoryInfo com = new DirectoryInfo(commonPath + "/SnapManager for SharePoint Server");
                if (!com.Exists)
                {
                    com.Create();
                }

                com.CreateSubdirectory("SMMOSS Agent Tools");

                #region Environment Information
                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Agent Configuration Tool";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\ConfigVaultClient.exe";
                m_Shortcut.Save();

                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Environment Information";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\Agent_Tool.exe");
                m_Shortcut.Save();
                #endregion

                #region Shortcut String.
                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/Restart Service On Agent";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = Path.Combine(filepath, @"SnapManager for SharePoint Server\VaultClient\bin\restart client services.exe");
                m_Shortcut.Save();
                desktopShortcutFilePath = commonPath + "/SnapManager for SharePoint Server/SMMOSS Agent Tools/SharePoint Site Counter";
                desktopShortcutFilePath += ".lnk";
                if (CheckContainUnicode(filepath))
                {
                    m_Shortcut = new ShellShortcutW(desktopShortcutFilePath);
                }
                else
                {
                    m_Shortcut = new ShellShortcut(desktopShortcutFilePath);
                }
                m_Shortcut.Path = filepath + @"\SnapManager for SharePoint Server" + @"\VaultClient\bin\SharePoint Site Counter.exe";
                m_Shortcut.Save();

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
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
            bool result = false;

            if (!string.IsNullOrEmpty(str))
            {
                foreach (char c in str)
                {
                    if (((int)c) > 127)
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
