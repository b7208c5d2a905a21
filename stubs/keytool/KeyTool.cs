// Stand-in for the Java runtime's keytool.exe (the Manager's JRE\bin), which the Manager runs for its
// HTTPS keystore: hands its arguments on to this machine's keytool (Debian's openjdk-17-jre-headless)
// in the same working folder, and returns its exit code.
using System.Diagnostics;
using System.Linq;

namespace Stubs
{
    public static class KeyTool
    {
        public static int Main(string[] args)
        {
            // each argument in quotes, as Mono splits a command line
            string arguments = string.Join(" ", args.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
            ProcessStartInfo start = new ProcessStartInfo("keytool", arguments);
            start.UseShellExecute = false;
            using (Process keytool = Process.Start(start))
            {
                keytool.WaitForExit();
                return keytool.ExitCode;
            }
        }
    }
}
