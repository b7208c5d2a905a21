/*
 * Carries out setup steps for a SharePoint-related client by launching external tools
 * (installutil, stsadm, RegAsm, gacutil, regsvr32, iisreset) as hidden processes, and by driving
 * Windows services, the registry and, through reflection, the SharePoint object model. Every
 * public method is static and takes an EventLog. Each wraps its main work in a try/catch, writing
 * an entry when it reaches the end and an Error entry with the exception text otherwise. The
 * methods share no state, so callers pick the order. InstallBlobCom runs its two private helpers
 * after regsvr32, and InstallService07 reads ClientInstallation settings to roll back a failed
 * upgrade.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ServiceProcess;
using System.IO;
namespace ElbeTix
{
    #region  InstallUtil Installer
    /// <summary>
    ///  InstallUtil Installer
    /// </summary>
    public class BribeliaService
    {
        public BribeliaService()
        {
        }
        #region "Install Service"

        /// <summary>
        /// Installs a service with the .NET 1.1 installutil, whose folder is found by cutting the
        /// running runtime's directory back to its Framework folder. filepath is joined directly to
        /// "bin\\", so it must end with a directory separator.
        /// </summary>
        public static void InstallService03(string filepath, string ServiceName, EventLog el)
        {
            try
            {

                // TrimStart with an empty char array removes leading white space only.
                string sf = filepath.TrimStart(new char[0]);
                Process p = new Process();
                string currentDirectory = RuntimeEnvironment.GetRuntimeDirectory();
                // "Framework" is 9 characters long, so the substring ends right after it; for
                // example ...\Microsoft.NET\Framework\v2.0.50727\ becomes
                // ...\Microsoft.NET\Framework.
                string runtimepath = currentDirectory.Substring(0, currentDirectory.IndexOf("Framework") + 9);
                // When the v1.1.4322 folder is absent nothing is run, yet the information entry
                // below is still written.
                if (Directory.Exists(runtimepath + @"\v1.1.4322"))
                {
                    string InstallPath = runtimepath + @"\v1.1.4322\";
                    // With the default shell execution, WorkingDirectory names the folder holding
                    // installutil.exe, so the tool of the chosen runtime version is the one
                    // started.
                    p.StartInfo.FileName = "installutil.exe";
                    p.StartInfo.Arguments = "/i \"" + sf + "bin\\" + ServiceName + "\"";
                    p.StartInfo.WorkingDirectory = InstallPath;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.Start();
                    // Waits at most 20 seconds; a timeout or a non-zero exit code raises an
                    // exception, which the catch below turns into an Error entry.
                    if (!p.WaitForExit(20000) || p.ExitCode != 0)
                    {
                        throw new Exception("installutil.exe did not install " + ServiceName);
                    }
                    p.Dispose();
                }

                el.WriteEntry("Install Service successfully", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                el.WriteEntry(" Install Service Failed :" + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Performs the same installation with the installutil of the currently running runtime.
        /// Path.Combine inserts the separators, so filepath needs no trailing one. On failure
        /// during an upgrade, it also tries to restore the previous client files.
        /// </summary>
        public static void InstallService07(string filepath, string ServiceName, EventLog el)
        {
            try
            {

                Process p = new Process();
                string InstallPath = RuntimeEnvironment.GetRuntimeDirectory();
                p.StartInfo.FileName = "installutil.exe";
                p.StartInfo.Arguments = "/i \"" + Path.Combine(Path.Combine(filepath, "bin"), ServiceName) + "\"";
                p.StartInfo.WorkingDirectory = InstallPath;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                if (!p.WaitForExit(20000) || p.ExitCode != 0)
                {
                    throw new Exception("installutil.exe did not install " + ServiceName);
                }
                p.Dispose();
                el.WriteEntry("Install Service successfully", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                // Only when UpdateType is set is the user told and the earlier version restored.
                if (ClientInstallation.UpdateType)
                {
                    System.Windows.Forms.MessageBox.Show("Upgrading gets error it will roll back to the previous version of the application.", "ErrorInformation", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    try
                    {
                        if (System.IO.Directory.Exists(GetParameter07.getpath()))
                        {
                            // The installed folder is deleted recursively, and the backup is
                            // copied only if SourcePath no longer exists afterwards; if getpath()
                            // does not exist, nothing is restored.
                            System.IO.Directory.Delete(GetParameter07.getpath(), true);
                            if (!System.IO.Directory.Exists(ClientInstallation.SourcePath))
                            {
                                System.IO.Directory.CreateDirectory(ClientInstallation.SourcePath);
                                GaldaLorInstall.CopyDirectory(ClientInstallation.BackupPath + "\\SnapManager for SharePoint Server\\VaultClient", ClientInstallation.SourcePath);

                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        // A failed restore is logged to ClientInstallation.mylog and the
                        // application is asked to close; Application.Exit returns, so the failure
                        // entry below is still written.
                        ClientInstallation.mylog.WriteEntry("Restore 1.1 error:" + ee.ToString(), System.Diagnostics.EventLogEntryType.Error);
                        System.Windows.Forms.Application.Exit();
                    }
                }
                el.WriteEntry("Failed to Install Service:" + ex.Message, EventLogEntryType.Error);
            }
        }
        #endregion

        #region "Start Service"
        /// <summary>
        ///  Start Service
        /// </summary>
        /// <param name="ServiceFullName">StoreManager(deploy)</param>
        public static void Start(string ServiceFullName, EventLog el)
        {
            try
            {
                ServiceController[] scvSys = ServiceController.GetServices();
                foreach (ServiceController scv in scvSys)
                {
                    if (scv.DisplayName == ServiceFullName && scv.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        scv.Start();
                        scv.Refresh();
                        break;
                    }
                }
                el.WriteEntry("Start " + ServiceFullName + " successfully", EventLogEntryType.Information);
            }
            catch (Exception e)
            {

                el.WriteEntry("Start " + ServiceFullName + "Failed :" + e.Message, EventLogEntryType.Error);
            }
        }
        #endregion
        #region "Install Webpart"
        /// <summary>
        /// Adds a solution package with stsadm and then deploys it. The deploy step needs the
        /// solution to be added first, so the two processes run strictly one after the other.
        /// </summary>
        public static void InstallWebpart(string WebPartName, string regPath, EventLog el)
        {
            try
            {
                // Changes the current directory of the whole process, so stsadm, started with no
                // WorkingDirectory, resolves a relative WebPartName there; the change stays in
                // effect after this method returns.
                Directory.SetCurrentDirectory(regPath + @"\bin\SP2007Arch\Config\");
                string dir = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string stsadm = dir + @"\Microsoft Shared\web server extensions\12\BIN\STSADM.EXE";
                string arg = "-o addsolution -filename " + WebPartName;

                Process pp = new Process();
                pp.StartInfo.Arguments = arg;
                pp.StartInfo.FileName = stsadm;
                pp.StartInfo.CreateNoWindow = true;
                pp.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pp.Start();
                if (pp != null)
                {
                    // Only waits for the process to end; its exit code is not read.
                    pp.WaitForExit();
                    pp.Close();
                }
                string arg1 = "-o deploysolution -local -allowGacDeployment -allcontenturls -name " + WebPartName;

                Process ps = new Process();
                ps.StartInfo.Arguments = arg1;
                ps.StartInfo.FileName = stsadm;
                ps.StartInfo.CreateNoWindow = true;
                ps.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                ps.Start();
                if (ps != null)
                {
                    ps.WaitForExit();
                    ps.Close();
                }
                el.WriteEntry("Install Webpart successfully ", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                el.WriteEntry("Install Webpart Failed:" + ex.Message, EventLogEntryType.Error);
            }
        }
        #endregion

        #region "InstallGACFiles"
        /// <summary>
        /// Registers GACFileName.dll for COM with RegAsm, exporting a type library of the same name
        /// beside it in regPath's bin folder. It then adds the assembly to the global assembly
        /// cache with the gacutil.exe kept in that bin folder. regPath must end with a separator.
        /// </summary>
        public static void InstallGACFiles(string GACFileName, string regPath, EventLog el)
        {
            try
            {
                Process p = new Process();
                string filename = RuntimeEnvironment.GetRuntimeDirectory();
                p.StartInfo.FileName = "RegAsm.exe";
                p.StartInfo.Arguments = "\"" + regPath + "bin\\" + GACFileName + ".dll\" /tlb:\"" + regPath + "bin\\" + GACFileName + ".tlb\"";
                // RegAsm.exe is located through WorkingDirectory, the running runtime's directory.
                p.StartInfo.WorkingDirectory = filename;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                p.WaitForExit();
                p.Close();
                //Install GAC(GacUtil)
                Process pGac = new Process();
                pGac.StartInfo.FileName = regPath + "bin\\gacutil.exe";
                pGac.StartInfo.Arguments = "/i \"" + regPath + "bin\\" + GACFileName + ".dll";
                pGac.StartInfo.CreateNoWindow = true;
                pGac.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                pGac.Start();
                pGac.WaitForExit();
                pGac.Close();
                el.WriteEntry("Install GACFiles successfully", EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                el.WriteEntry(" Install GACFiles Failed :" + ex.Message, EventLogEntryType.Error);

            }
        }
        #endregion

        #region "InstallBlobCom"
        /// <summary>
        /// Silently registers a COM DLL from RegPath's bin folder with regsvr32, sets its threading
        /// model, then switches the farm's external binary store. Both helpers catch and log their
        /// own errors, so their failures never reach this catch and the success entry is still
        /// written.
        /// </summary>
        public static void InstallBlobCom(string RegFileName, string RegPath, EventLog el)
        {
            try
            {
                //Install BlobCOM(BlobCOM.dll).
                Process p = new Process();
                p.StartInfo.FileName = "regsvr32.exe";
                p.StartInfo.Arguments = "/s \"" + RegPath + "bin\\" + RegFileName;
                p.StartInfo.WorkingDirectory = RegPath + @"bin\";
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                p.WaitForExit();
                p.Close();
                // Runs after regsvr32 so the registration has already been written when its
                // InprocServer32 key is edited.
                UpdateRegistrationOfBlobCOM(el);
                UseExternalStore(el);
                el.WriteEntry("Install BlobCom successfully", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                el.WriteEntry("Install BlobCom Failed :" + e.Message, EventLogEntryType.Error);
            }
        }
        private static void UpdateRegistrationOfBlobCOM(EventLog el)
        {
            try
            {
                // Opens the key for writing; if it does not exist OpenSubKey returns null,
                // SetValue then throws, and the error is logged.
                Microsoft.Win32.RegistryKey m = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\{04E3630C-1E99-4f39-865D-04F0587A19D7}\InprocServer32", true);
                // "Free" is the COM threading model for the multithreaded apartment.
                m.SetValue("ThreadingModel", "Free", Microsoft.Win32.RegistryValueKind.String);
                m.Close();
                el.WriteEntry("UpdateRegistrationOfBlobCOM success", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                el.WriteEntry("UpdateRegistrationOfBlobCOM error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// Use external storage instead of sql
        /// </summary>
        private static void UseExternalStore(EventLog el)
        {
            el.WriteEntry("Start to use ExternalStore...");
            string dir = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
            string microsoftSharepointAssemblyPath = dir + @"\Microsoft Shared\Web Server Extensions\12\ISAPI\Microsoft.SharePoint.dll";

            try
            {
                if (System.IO.File.Exists(microsoftSharepointAssemblyPath))
                {
                    System.Reflection.Assembly microsoftSharepointAssembly = System.Reflection.Assembly.LoadFile(microsoftSharepointAssemblyPath);

                    object farmInstance = microsoftSharepointAssembly.CreateInstance("Microsoft.SharePoint.Administration.SPFarm", false);
                    // Local is read below as a public static property of this type, so the
                    // farmInstance passed as target plays no part in the lookup.
                    Type spFarm = microsoftSharepointAssembly.GetType("Microsoft.SharePoint.Administration.SPFarm", false);

                    // Get Local Farm object using reflection
                    object localFarm = spFarm.InvokeMember("Local", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, farmInstance, null, System.Globalization.CultureInfo.InvariantCulture);

                    Type localFarmType = localFarm.GetType();

                    System.Reflection.PropertyInfo externalBinaryStoreClassIdProperty = localFarmType.GetProperty("ExternalBinaryStoreClassId");

                    // Just FYI, getting value of var inside block does not have significance here.
                    object oldExternalStoreClass = new object();
                    oldExternalStoreClass = externalBinaryStoreClassIdProperty.GetValue(localFarm, null);

                    externalBinaryStoreClassIdProperty.SetValue(localFarm, new Guid("{93227a84-1e52-47f4-b758-210d37433b7f}"), null);

                    // Update is looked up by its exact single-bool signature and invoked with
                    // false after the property is set.
                    System.Reflection.MethodInfo updateMethodOfSpFarm = localFarmType.GetMethod("Update", new Type[] { typeof(bool) });

                    updateMethodOfSpFarm.Invoke(localFarm, new object[] { false });
                }
                el.WriteEntry("Use ExternalStore success");
            }
            catch (Exception ex)
            {
                el.WriteEntry("Use ExternalStore error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }
        #endregion

        #region "Reset IIS"
        /// <summary>
        /// Runs iisreset without the shell from the system directory, and waits with no time limit
        /// for it to finish before logging.
        /// </summary>
        public static void ResetIIS(EventLog el)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "iisreset";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WorkingDirectory = Environment.SystemDirectory;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                el.WriteEntry("IIS Restarted successfully");
            }
            catch (Exception ex)
            {
                el.WriteEntry("IIS Restarted error:" + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
            }
        }
        #endregion




        /// <summary>
        /// Restart Office SharePoint Services Timer.
        /// </summary>
        public static void RestartTimerService(EventLog el)
        {
            try
            {
                System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController("Windows SharePoint Services Timer");
                if (s.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    s.Stop();
                    // Start fails on a service that is still running or stopping, so the stop must
                    // complete first.
                    s.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                }

                s.Start();
                s.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running);

                el.WriteEntry("RestartTimerService success");
            }
            catch (Exception ex)
            {
                el.WriteEntry("RestartTimerService error:" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
    #endregion
}
