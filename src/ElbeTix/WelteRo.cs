using System;
using System.Management;
using System.ServiceProcess;
using System.Diagnostics;
using Microsoft.Win32;
using System.DirectoryServices;
namespace ElbeTix
{
    public class WelteRo
    {
        /// <summary>
        /// Kills every running process whose name is in the list below, each instance on its own; a
        /// failure is written to mylog and the scan goes on to the next process.
        /// </summary>
        public void killprocess(EventLog mylog)
        {
            // This is a snapshot: a process started during the scan is not killed, and one listed
            // here may have exited before it is reached.
            Process[] myProcessNames = Process.GetProcesses();
            foreach (Process p in myProcessNames)
            {
                try
                {
                    // ProcessName has no .exe extension and == is exact and case-sensitive, so
                    // each name must equal the executable's file name without extension, spaces
                    // included.
                    if (p.ProcessName == "SMMOSSDelTmpFile")
                    {
                        try
                        {
                            p.Kill();
                            // Kill returns without waiting for the process to end, so this 2 s
                            // pause is the only wait. With one instance of each listed tool
                            // running there are up to 25 pauses, about 50 s in all.
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            // Kill throws when the process has already ended or cannot be ended,
                            // for example when access is denied; the message is logged and the
                            // scan goes on.
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSItemRestore")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSFarmControlBackup")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSFarmControlRestore")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                  

                    if (p.ProcessName == "SMMOSSFarmDbBackup")
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSFarmDbRestore")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSFarmFEWBackup")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSFarmFEWRestore")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSFarmIndexBackup")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSFarmIndexRestore")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSFarmFEWBrowser")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSFarmBrowser")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSSService")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSRestart")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSBrowser")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSDBTool")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSIndexTool")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSLUNInfo")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSPatch")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SMMOSSProcProxy")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "Agent_Tool")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "ConfigVaultClient")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "restart client services")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                    if (p.ProcessName == "SharePoint Site Counter")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "AgentUninstall")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }

                    if (p.ProcessName == "SMMOSS_Agent_UnInstallation")
                    {
                        try
                        {
                            p.Kill();
                            System.Threading.Thread.Sleep(2000);
                        }
                        catch (Exception es)
                        {
                            mylog.WriteEntry(es.Message);
                        }
                    }
                }
                catch (Exception webexception)
                {

                    // Reading ProcessName of a process that exited after the snapshot throws; it
                    // is logged here and the loop moves to the next process.
                    mylog.WriteEntry(webexception.Message);
                }
                // Every Process in the snapshot is disposed, killed or not, so its handle is
                // released.
                p.Dispose();
            }
        }
        /// <summary>
        /// Runs installutil /u on the assembly name in the bin folder under
        /// GetParameter07.getpath(). Any exception, such as installutil not being found, is logged
        /// as an error and is not rethrown.
        /// </summary>
        public void UninstallService(string name, EventLog mylog)
        {
            try
            {
                Process installprocess = new Process();
                string path = GetParameter07.getpath();
                string folder = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
                installprocess.StartInfo.FileName = "installutil.exe";
                // path is joined directly to "bin\\", so it must end in a backslash: "C:\\A\\" +
                // "bin\\" + "x.exe" gives "C:\\A\\bin\\x.exe". The quotes keep a path with spaces
                // as one argument.
                installprocess.StartInfo.Arguments = "/u \"" + path + "bin\\" + name + "\"";
                // UseShellExecute is left at its default, true on .NET Framework, so
                // installutil.exe is looked for in this working directory: the folder of the
                // running runtime.
                installprocess.StartInfo.WorkingDirectory = folder;
                installprocess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                installprocess.Start();
                // Waits at most 20 s. Neither the timeout nor the exit code is read, so only a
                // failure to start reaches the log.
                installprocess.WaitForExit(20000);
                installprocess.Dispose();
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Failed to uninstall APVCService service" + e.Message, EventLogEntryType.Error);
            }
        }
    }
}
