/*
 * Regedit registers an installed Manager in three steps: it writes the Manager folder under the
 * product key, adds an entry to the Windows Uninstall list, and creates Start menu shortcuts for
 * all users. CreateShortcut picks a shortcut writer for each link. NetGetParameter.installpath
 * later reads back the folder written here, and ReturnRolls.DeleteRegedit and DeleteShortcut
 * remove the same values, entry and links. Any failure stops the remaining steps but leaves the
 * earlier ones in place.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ElbeTix
{
    /// <summary>
    /// registers the Manager (twin of RegReadWrite)
    /// </summary>
    public class NetRegReadWrite
    {
        /// <summary>
        /// CreateShortcut replaces this on every call, so it only ever holds the last shortcut
        /// written.
        /// </summary>
        private IShellShortcut m_Shortcut;

        /// <summary>
        /// focus : regedit keys of installation start.
        /// </summary>
        /// <param name="filepath">the destination folder</param>
        /// <param name="location">the folder of the setup program</param>
        public void Regedit(string filepath, string location)
        {
            try
            {
                Microsoft.Win32.RegistryKey LMMachine = Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey localKey = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders");
                // Common Programs is the all-users Programs folder of the Start menu, so the
                // shortcuts below are visible to every user.
                string commonPath = localKey.GetValue("Common Programs").ToString();
                localKey.Close();
                Microsoft.Win32.RegistryKey RootKeys_Soft = LMMachine.OpenSubKey("Software", true);

                #region SMMOSS Manager
                // One trailing backslash is cut so the join below does not double it: "D:\Apps\"
                // becomes "D:\Apps", and managerPath becomes "D:\Apps\…\VaultServer\".
                if (filepath.EndsWith("\\"))
                {
                    filepath = filepath.Substring(0, filepath.LastIndexOf("\\"));
                }
                // managerPath ends in a backslash, which NetGetParameter.Folder keeps as it is,
                // and which every value and shortcut target below relies on when appending to it.
                string managerPath = filepath + @"\SnapManager for SharePoint Server\VaultServer\";
                Microsoft.Win32.RegistryKey keyOfVendor = RootKeys_Soft.CreateSubKey("ObdaLin");
                Microsoft.Win32.RegistryKey keyOfSnapManager = keyOfVendor.CreateSubKey("SnapManager for SharePoint Server");
                // NetGetParameter.installpath reads this value back, and ReturnRolls.DeleteRegedit
                // deletes it on rollback.
                keyOfSnapManager.SetValue("installpath", managerPath);
                keyOfSnapManager.Close();
                keyOfVendor.Close();
                RootKeys_Soft.Close();

                Microsoft.Win32.RegistryKey softKeys = LMMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", true);
                // The entry name must match ReturnRolls.UninstallEntry for the Manager.
                // CreateSubKey opens an existing entry, so running setup again overwrites its
                // values.
                Microsoft.Win32.RegistryKey uninstallKey = softKeys.CreateSubKey("SmmossManager");
                uninstallKey.SetValue("DisplayName", "SnapManager for Microsoft Office SharePoint Server Manager");
                uninstallKey.SetValue("UninstallString", managerPath + @"bin\ManagerUninstall.exe");
                uninstallKey.SetValue("Contact", "Customer Support Department");
                // The date is written in the current culture's format.
                uninstallKey.SetValue("InstallDate", System.DateTime.Now.ToString());
                // Setting NoModify and NoRepair to 1 makes Programs and Features offer only
                // removal for this entry.
                uninstallKey.SetValue("noModify", 1, Microsoft.Win32.RegistryValueKind.DWord);
                uninstallKey.SetValue("noRepair", 1, Microsoft.Win32.RegistryValueKind.DWord);
                uninstallKey.SetValue("HelpLink", "http://www.galdalor.com");
                uninstallKey.SetValue("Publisher", "GaldaLor, Inc.");
                uninstallKey.SetValue("URLInfoAbout", "http://www.galdalor.com");
                uninstallKey.SetValue("URLUpdateInfo", "http://www.galdalor.com");
                uninstallKey.SetValue("InstallSource", location);
                uninstallKey.SetValue("DisplayVersion", GaldaLorInstall.FileVersion);
                uninstallKey.SetValue("HelpTelephone", "555-555-0100");
                uninstallKey.SetValue("InstallLocation", managerPath);
                uninstallKey.SetValue("DisplayIcon", managerPath + @"temp\galdalor_vista.ico");
                uninstallKey.Close();
                softKeys.Close();
                #endregion

                #region Add Short Cut.
                // Windows accepts the mixed forward and back slashes. Creating a folder that
                // already exists is not an error.
                DirectoryInfo com = new DirectoryInfo(commonPath + "/SnapManager for SharePoint Server");
                if (!com.Exists)
                {
                    com.Create();
                }
                // The tools subfolder must exist before the three shortcuts below are saved into
                // it.
                com.CreateSubdirectory("SMMOSS Manager Tools");

                CreateShortcut(commonPath + "/SnapManager for SharePoint Server/Start SMMOSS Manager Application.lnk", managerPath + @"WasCE\index.html");
                CreateShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/SMMOSS AD Diagnostic Tool.lnk", managerPath + @"bin\Diagnostic Tools.exe");
                CreateShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Restart All Services On Manager.lnk", managerPath + @"bin\Restart Server Services.exe");
                CreateShortcut(commonPath + "/SnapManager for SharePoint Server/SMMOSS Manager Tools/Manager Configuration Tool.lnk", managerPath + @"bin\ConfigServer.exe");
                #endregion
            }
            catch (Exception ex)
            {
                // When installandRollsback is unset, the error is logged and the application is
                // asked to exit. Application.Exit closes the message loops and does not stop this
                // thread at once. When the flag is set, the error is only logged under a rollback
                // message.
                if (!GaldaLorInstall.installandRollsback)
                {
                    GaldaLorInstall.mylog.WriteEntry("Call regedit function error." + ex.ToString(), EventLogEntryType.Error);
                    Application.Exit();
                }
                else
                    GaldaLorInstall.mylog.WriteEntry("RollBackRegedit function error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Only the target path is passed to RegReadWrite.CheckContainUnicode. The link path does
        /// not affect the choice between ShellShortcutW and ShellShortcut.
        /// </summary>
        private void CreateShortcut(string linkPath, string target)
        {
            if (RegReadWrite.CheckContainUnicode(target))
            {
                m_Shortcut = new ShellShortcutW(linkPath);
            }
            else
            {
                m_Shortcut = new ShellShortcut(linkPath);
            }
            m_Shortcut.Path = target;
            m_Shortcut.Save();
        }
    }
}
