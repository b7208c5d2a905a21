using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;

namespace ElbeTix
{
    /// <summary>
    /// the setup needs administrator rights
    /// </summary>
    public class VistaSecurity
    {
        public static bool IsAdmin()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// start this program again as administrator, with the folder of Data.cab
        /// </summary>
        public static void RestartElevated(string arg)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // the runas verb only takes effect through the shell, so this must stay true.
            startInfo.UseShellExecute = true;
            startInfo.FileName = Assembly.GetEntryAssembly().Location;
            // quotes keep a folder path with spaces as one argument.
            startInfo.Arguments = "\"" + Path.GetDirectoryName(arg) + "\"";
            startInfo.Verb = "runas";
            // if the user declines the elevation prompt, this throws.
            Process.Start(startInfo);
        }
    }
}
