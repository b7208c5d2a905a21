#region Namespaces

using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Xml;
using Microsoft.Win32;
#endregion

namespace ElbeTix
{
    /// <summary>
    /// The Manager's parameters: its install folder and smmoss.cfg (twin of GetParameter03)
    /// </summary>
    public class NetGetParameter
    {
        #region Member Variables

        /// <summary>
        /// Shared by Readdocave and docsave. QuareLinServiceFunctions also reads it through
        /// Readdocave when its static fields initialize.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();

        /// <summary>
        /// the Manager's VaultServer folder, read when used
        /// </summary>
        public static string path
        {
            // Not cached; the registry is read on every access.
            get { return installpath(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// get the installation folder of the Manager, ending in \
        /// </summary>
        /// <returns>the folder, "" when the Manager is not installed</returns>
        public static string installpath()
        {
            return Folder("installpath", GaldaLorInstall.mylog);
        }

        /// <summary>
        /// a folder the product key holds, ending in \
        /// </summary>
        /// <param name="valueName">installpath: the Manager's folder; path: the Agent's</param>
        /// <returns>the folder, "" when absent</returns>
        internal static string Folder(string valueName, EventLog mylog)
        {
            try
            {
                // The key is opened read-only. Both "installpath" and "path" are read from it.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ObdaLin\SnapManager for SharePoint Server");
                if (key != null)
                {
                    object value = key.GetValue(valueName);
                    key.Close();
                    if (value != null)
                    {
                        string folder = value.ToString();
                        // Always ends in one backslash so callers can append "data\\smmoss.cfg"
                        // directly, e.g. "D:\\App" becomes "D:\\App\\" and "D:\\App\\" stays as
                        // is.
                        return folder.EndsWith("\\") ? folder : folder + "\\";
                    }
                }
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in reading " + valueName + " :" + e.Message, EventLogEntryType.Error);
            }
            // Also returned when the read throws. Callers then build relative paths such as
            // "data\\smmoss.cfg", which resolve against the current directory.
            return "";
        }

        /// <summary>
        /// read smmoss.cfg
        /// </summary>
        /// <returns>the root element</returns>
        public static XmlNode Readdocave()
        {
            try
            {
                // With no resolver, external DTDs or entities named in the file are not fetched
                // during the load.
                doc.XmlResolver = null;
                doc.Load(installpath() + "data\\smmoss.cfg");
            }
            catch (Exception e)
            {
                GaldaLorInstall.mylog.WriteEntry("Error in Readdocave information :" + e.Message, EventLogEntryType.Error);
            }
            // On a failed load this is the previously loaded root, or null if nothing was loaded
            // yet.
            return doc.DocumentElement;
        }

        /// <summary>
        /// save smmoss.cfg
        /// </summary>
        public static void docsave()
        {
            try
            {
                doc.Save(installpath() + "data\\smmoss.cfg");
            }
            catch (Exception e)
            {
                GaldaLorInstall.mylog.WriteEntry("Error in docsave information :" + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// judge if the service is installed
        /// </summary>
        /// <param name="serviceName">the service name</param>
        public static bool IsInstalled(string serviceName)
        {
            // Compares the service name exactly and case-sensitively, not the display name.
            foreach (ServiceController service in ServiceController.GetServices())
            {
                if (service.ServiceName == serviceName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// remove the service of a Manager folder through its Tanuki wrapper
        /// </summary>
        /// <param name="folder">SMMOSSControl, SMMOSSMedia, WasCE ...</param>
        public static void UnInstallService(string folder)
        {
            try
            {
                string bin = installpath() + folder + "\\bin\\";
                Process p = new Process();
                p.StartInfo.FileName = bin + "wrapper.exe";
                // The config path is relative, so the wrapper resolves it from the working
                // directory bin\ below, giving <folder>\conf\wrapper.conf.
                p.StartInfo.Arguments = "-r \"..\\conf\\wrapper.conf\"";
                p.StartInfo.WorkingDirectory = bin;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // Blocks with no timeout until the wrapper exits.
                p.WaitForExit();
                p.Dispose();
            }
            catch (Exception e)
            {
                GaldaLorInstall.mylog.WriteEntry("Uninstall " + folder + " service error:" + e.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// kill the processes of that name
        /// </summary>
        public static void KillProcess(string name)
        {
            foreach (Process p in Process.GetProcessesByName(name))
            {
                try
                {
                    p.Kill();
                    // Waits at most 5000 ms per process. One still alive after that is left, and
                    // the loop moves on.
                    p.WaitForExit(5000);
                }
                catch (Exception e)
                {
                    GaldaLorInstall.mylog.WriteEntry("Kill process " + name + " error:" + e.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// check if the str is num
        /// </summary>
        public static bool IsNum(string str)
        {
            // An empty string gives true. Char.IsNumber also accepts Unicode numerics beyond 0-9,
            // so true does not guarantee int.Parse succeeds. Signs and decimal points give false.
            for (int i = 0; i < str.Length; i++)
            {
                if (!Char.IsNumber(str, i))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// every file below the folder into GaldaLorInstall.fileList
        /// </summary>
        public static void GetFilesList(DirectoryInfo folder)
        {
            // Files of this folder are added first, then each subfolder depth-first. The list is
            // only appended to, never cleared.
            foreach (FileInfo file in folder.GetFiles())
            {
                GaldaLorInstall.fileList.Add(file.FullName);
            }
            foreach (DirectoryInfo child in folder.GetDirectories())
            {
                GetFilesList(child);
            }
        }

        /// <summary>
        /// DES encryption with the key, the result in Base64
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            // The key's ASCII bytes are passed as both byte arguments. Non-ASCII characters in the
            // key become '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(key);
            return CryptoUtil.Encrypt(text, bytes, bytes);
        }
        #endregion
    }
}
