/*
 * Rollback checks and undoes what setup created: services, Start menu shortcuts, registry values
 * and installed files. Each area has an Installed… check and a Delete… or Uninstall… method that
 * returns success and logs errors. The Manager or the Agent is chosen once per instance from
 * GaldaLorInstall.installandRollsback. UninstallService finds the folders through the registry
 * value that DeleteRegedit removes, so services must be removed before the registry is cleared.
 * Otherwise installpath and getpath return "" and the uninstaller paths become relative.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Microsoft.Win32;

namespace ElbeTix
{
    /// <summary>
    /// Rollback of a cancelled installation: undoes what the install of the running setup made,
    /// the Manager's when GaldaLorInstall rolls back, else the Agent's.
    /// </summary>
    public class ReturnRolls
    {
        private const string ProductKey = @"SOFTWARE\ObdaLin\SnapManager for SharePoint Server";
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string AgentServiceName = "SnapManager for SharePoint Server Agent Service";

        /// <summary>
        /// Field initializers run at construction, so the flag's value when the object is created
        /// decides Manager or Agent for its whole life.
        /// </summary>
        private bool manager = GaldaLorInstall.installandRollsback;
        private EventLog mylog = GaldaLorInstall.installandRollsback ? GaldaLorInstall.mylog : ClientInstallation.mylog;

        #region Services
        /// <summary>
        /// services the install made: folder of the Manager service, or the Agent service
        /// </summary>
        private string[] Services()
        {
            // The array holds pairs. An even index is the Manager folder whose wrapper removes the
            // service, or the Agent's service executable. The next odd index is that service's
            // display name.
            if (manager)
            {
                return new string[] { "SMMOSSControl", "SnapManager for SharePoint Server Control Service",
                                      "SMMOSSMedia", "SnapManager for SharePoint Server Media Service",
                                      "WasCE", "SnapManager for SharePoint Server Web Service" };
            }
            return new string[] { "SMMOSSService.exe", AgentServiceName };
        }

        public bool InstalledService()
        {
            string[] services = Services();
            foreach (ServiceController service in ServiceController.GetServices())
            {
                // Starting at 1 with a step of 2 visits only the display names: indices 1, 3 and 5
                // for the Manager, and index 1 for the Agent.
                for (int i = 1; i < services.Length; i += 2)
                {
                    // This matches on DisplayName, unlike NetGetParameter.IsInstalled, which
                    // compares ServiceName.
                    if (service.DisplayName == services[i])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The method runs the remover for each installed service from Services(), then queries the
        /// services again. It returns true only if none of them remain.
        /// </summary>
        public bool UninstallService()
        {
            try
            {
                string[] services = Services();
                foreach (ServiceController service in ServiceController.GetServices())
                {
                    for (int i = 1; i < services.Length; i += 2)
                    {
                        if (service.DisplayName != services[i])
                        {
                            continue;
                        }
                        if (manager)
                        {
                            // services[i - 1] is the folder paired with the display name. For
                            // example, index 3 gives "SMMOSSMedia", whose bin\wrapper.exe -r
                            // removes it.
                            NetGetParameter.UnInstallService(services[i - 1]);
                        }
                        else
                        {
                            Process p = new Process();
                            p.StartInfo.FileName = "installutil.exe";
                            // The command becomes installutil /u "<Agent
                            // folder>\bin\SMMOSSService.exe". The working directory is the running
                            // .NET runtime's folder, which is where the .NET Framework keeps
                            // installutil.exe.
                            p.StartInfo.Arguments = "/u \"" + Path.Combine(Path.Combine(GetParameter07.getpath(), "bin"), services[i - 1]) + "\"";
                            p.StartInfo.WorkingDirectory = RuntimeEnvironment.GetRuntimeDirectory();
                            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            p.Start();
                            // The wait lasts at most 20 seconds. If installutil is still running,
                            // the loop moves on, and the check at the end can then report false.
                            p.WaitForExit(20000);
                            p.Dispose();
                        }
                    }
                }
                return !InstalledService();
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack UninstallService error:" + ex.ToString(), EventLogEntryType.Error);
                return false;
            }
        }
        #endregion

        #region Shortcut
        /// <summary>
        /// This is the same Common Programs folder that NetRegReadWrite.Regedit writes to. The
        /// Manager and the Agent share this product subfolder.
        /// </summary>
        private string ShortcutFolder()
        {
            using (RegistryKey localKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
            {
                return localKey.GetValue("Common Programs").ToString() + "/SnapManager for SharePoint Server";
            }
        }

        public bool InstalledShortcut()
        {
            string folder = ShortcutFolder();
            if (manager)
            {
                // For the Manager, either the start link or the tools folder counts as installed,
                // so a partly created set is still detected.
                return File.Exists(folder + "/Start SMMOSS Manager Application.lnk") || Directory.Exists(folder + "/SMMOSS Manager Tools");
            }
            return Directory.Exists(folder + "/SMMOSS Agent Tools");
        }

        public bool DeleteShortcut()
        {
            try
            {
                string folder = ShortcutFolder();
                if (manager)
                {
                    if (File.Exists(folder + "/Start SMMOSS Manager Application.lnk"))
                    {
                        File.Delete(folder + "/Start SMMOSS Manager Application.lnk");
                    }
                    if (Directory.Exists(folder + "/SMMOSS Manager Tools"))
                    {
                        Directory.Delete(folder + "/SMMOSS Manager Tools", true);
                    }
                }
                else if (Directory.Exists(folder + "/SMMOSS Agent Tools"))
                {
                    Directory.Delete(folder + "/SMMOSS Agent Tools", true);
                }
                // The shared product folder is removed only once it is empty, so shortcuts left by
                // the other component keep it in place.
                DeleteIfEmpty(folder);
                return true;
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack DeleteShortcut error:" + ex.ToString(), EventLogEntryType.Error);
                return false;
            }
        }
        #endregion

        #region Regedit
        /// <summary>
        /// The product key holds one value per component: installpath for the Manager and path for
        /// the Agent, as read by NetGetParameter.Folder.
        /// </summary>
        private string PathValue()
        {
            return manager ? "installpath" : "path";
        }

        private string UninstallEntry()
        {
            return manager ? "SmmossManager" : "SmmossAgent";
        }

        public bool InstalledRegedit()
        {
            RegistryKey product = Registry.LocalMachine.OpenSubKey(ProductKey);
            RegistryKey entry = Registry.LocalMachine.OpenSubKey(UninstallKey + @"\" + UninstallEntry());
            // The component counts as installed if either its folder value or its Uninstall entry
            // is present.
            bool installed = (product != null && product.GetValue(PathValue()) != null) || entry != null;
            if (product != null)
            {
                product.Close();
            }
            if (entry != null)
            {
                entry.Close();
            }
            return installed;
        }

        public bool DeleteRegedit()
        {
            try
            {
                RegistryKey product = Registry.LocalMachine.OpenSubKey(ProductKey, true);
                if (product != null)
                {
                    // Passing false means a missing value does not throw. ValueCount counts only
                    // values, not subkeys, so the key tree is deleted once the other component's
                    // value is gone too, and any subkeys go with it.
                    product.DeleteValue(PathValue(), false);
                    bool empty = product.ValueCount == 0;
                    product.Close();
                    if (empty)
                    {
                        Registry.LocalMachine.DeleteSubKeyTree(ProductKey);
                    }
                }
                RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey, true);
                // The existence check comes first because DeleteSubKeyTree throws when the named
                // subkey does not exist.
                if (uninstall.OpenSubKey(UninstallEntry()) != null)
                {
                    uninstall.DeleteSubKeyTree(UninstallEntry());
                }
                uninstall.Close();
                return true;
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack DeleteRegedit error:" + ex.ToString(), EventLogEntryType.Error);
                return false;
            }
        }
        #endregion

        #region Files
        /// <summary>
        /// delete the product folder below the destination folder
        /// </summary>
        public bool Deletefiles(string path)
        {
            try
            {
                // path is the destination folder given to setup. For example, "D:\Apps" yields
                // "D:\Apps\<product folder>\VaultServer" for the Manager.
                string product = Path.Combine(path, "SnapManager for SharePoint Server");
                string folder = Path.Combine(product, manager ? "VaultServer" : "VaultClient");
                if (Directory.Exists(folder))
                {
                    // The delete is recursive. A locked file makes it throw, which leaves the
                    // folder partly deleted and returns false after logging.
                    Directory.Delete(folder, true);
                }
                DeleteIfEmpty(product);
                return true;
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("RollBack Deletefiles error:" + ex.ToString(), EventLogEntryType.Error);
                return false;
            }
        }

        private static void DeleteIfEmpty(string folder)
        {
            // The method deletes the folder only when it has no files or subfolders. Otherwise it
            // does nothing and does not throw.
            if (Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length == 0)
            {
                Directory.Delete(folder);
            }
        }
        #endregion
    }
}
