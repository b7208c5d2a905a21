using System;
using System.Diagnostics;
using System.IO;

namespace SetupTests
{
    /// <summary>
    /// the project's folders, and hosts made by the launcher in temp folders
    /// </summary>
    public static class Paths
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Paths).Assembly.Location), "..", ".."));

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "smmoss-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// a new host: the registry Windows would hold and the program's Data.cab; returns its folder
        /// </summary>
        public static string Prepare(string host, string program, string package = null)
        {
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "stubs", "setup") + "\" --prepare " + program + (package == null ? "" : " \"" + package + "\""));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["SMMOSS_HOST"] = host;
            using (Process p = Process.Start(start))
            {
                string cab = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("stubs/setup --prepare failed");
                }
                return cab;
            }
        }
    }
}
