using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace ElbeTix
{
    /// <summary>
    /// installs and starts a Manager service through its Tanuki wrapper
    /// </summary>
    public class BribeliaManagerService
    {
        /// <summary>
        /// install the service of the folder and start it
        /// </summary>
        /// <param name="path">the service folder: SMMOSSControl, SMMOSSMedia, WasCE</param>
        /// <param name="displayName">the display name of the service</param>
        /// <returns>true when the service runs</returns>
        public bool InstallStartService(string path, string displayName, EventLog log)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = path + "\\bin\\wrapper.exe";
                // The relative conf path resolves against the bin working directory, so it names
                // path\conf\wrapper.conf.
                p.StartInfo.Arguments = "-i \"..\\conf\\wrapper.conf\"";
                p.StartInfo.WorkingDirectory = path + "\\bin";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // The wrapper's exit code is not read. If installing failed, Start below throws
                // because the service does not exist, and false is returned.
                p.WaitForExit();
                p.Dispose();

                // ServiceController accepts a display name as well as a service name.
                ServiceController service = new ServiceController(displayName);
                service.Start();
                // If the service is not Running within one minute, WaitForStatus throws and false
                // is returned. Start also throws for a service that is already running.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                service.Close();
                log.WriteEntry("Start " + displayName + " successfully", EventLogEntryType.Information);
                return true;
            }
            catch (Exception ex)
            {
                log.WriteEntry("Install " + displayName + " error:" + ex.ToString(), EventLogEntryType.Error);
                return false;
            }
        }
    }
}
