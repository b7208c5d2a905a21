/*
 * Builds a throwaway host for one test: a uniquely named temp folder with registry, event log and
 * Start menu subfolders, plus whatever the stubs/setup script prepares for the program. Tests make
 * a Host, optionally seed it with SetValue or Installed, call Start to get a Wizard running
 * against it, and read results back through Registry, Log and the files below Folder. Every
 * external step goes through Run, which hands the host folder and registry path to the child
 * process through SMMOSS_HOST and MONO_REGISTRY_PATH and throws on a non-zero exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;

namespace SetupTests
{
    /// <summary>
    /// A stand-in Windows host in a temp folder, as stubs/setup prepares it: its registry folder, its
    /// event log, its Start menu, and the program's Data.cab built from a sample package.
    /// </summary>
    public sealed class Host
    {
        /// <summary>
        /// Two folders above the folder holding the test assembly; stubs and packages are looked up
        /// from here, and the setup script runs with it as working folder.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "..", ".."));

        public readonly string Program;
        public readonly string Folder;
        public readonly string Cab;

        public Host(string program, string package = null)
        {
            Program = program;
            // Eight hex digits of a fresh GUID keep the hosts of tests running side by side apart.
            // Folder must be set before the Run call below, which passes it and Registry (derived
            // from it) to the script.
            Folder = Path.Combine(Path.GetTempPath(), "smmoss-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Folder);
            // Runs stubs/setup --prepare with the program name and, when given, a quoted package
            // folder; the script's trimmed output becomes Cab, which Start passes to the program
            // and which the upgrade tests use as the folder holding Data.cab.
            Cab = Run("bash", "\"" + Path.Combine(Root, "stubs", "setup") + "\" --prepare " + program + (package == null ? "" : " \"" + package + "\""), Root).Trim();
        }

        public string Registry
        {
            get { return Path.Combine(Folder, "registry"); }
        }

        /// <summary>
        /// a destination folder below the host
        /// </summary>
        public string Destination
        {
            get { return Path.Combine(Folder, "dest"); }
        }

        public Wizard Start()
        {
            return Wizard.Start(this, Cab);
        }

        /// <summary>
        /// Runs the program with any other argument in place of Cab.
        /// </summary>
        public Wizard Start(string argument)
        {
            return Wizard.Start(this, argument);
        }

        /// <summary>
        /// a string value under HKLM, written as Mono's registry keeps it
        /// </summary>
        public void SetValue(string key, string name, string value)
        {
            string folder = KeyFolder(key);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "values.xml");
            string entry = "<value name=\"" + SecurityElement.Escape(name) + "\" type=\"string\">" + SecurityElement.Escape(value) + "</value>";
            // The first value creates values.xml; later ones are spliced in before the closing
            // tag, so a name set twice gets a second entry rather than replacing the first.
            File.WriteAllText(file, File.Exists(file) ? File.ReadAllText(file).Replace("</values>", entry + "</values>") : "<values>" + entry + "</values>");
        }

        public void RemoveKey(string key)
        {
            // Deletes the key folder with everything below it; Directory.Delete throws if the key
            // was never written.
            Directory.Delete(KeyFolder(key), true);
        }

        /// <summary>
        /// the product as an earlier setup left it: the sample package's files below the
        /// destination, the product key's value, and for the Manager its three services
        /// </summary>
        public string Installed(string version)
        {
            bool manager = Program == "ManagerSetup";
            string product = Path.Combine(Destination, "SnapManager for SharePoint Server", manager ? "VaultServer" : "VaultClient");
            // Copies the sample package's product folder into place and records it under the
            // product key, as installpath for the Manager and path for the agent, as a backslashed
            // path that ends in a backslash.
            CopyFolder(Path.Combine(Root, "stubs", "packages", manager ? "manager" : "agent", "SnapManager for SharePoint Server", manager ? "VaultServer" : "VaultClient"), product);
            SetValue(@"SOFTWARE\ObdaLin\SnapManager for SharePoint Server", manager ? "installpath" : "path", Destination + (manager ? @"\SnapManager for SharePoint Server\VaultServer\" : @"\SnapManager for SharePoint Server\VaultClient\"));
            if (manager)
            {
                Directory.CreateDirectory(Path.Combine(product, "bin"));
                Directory.CreateDirectory(Path.Combine(product, "JRE", "bin"));
                // WriteAllText creates no folders, so the package must already hold
                // SMMOSSControl/etc; an empty version writes just a newline.
                File.WriteAllText(Path.Combine(product, "SMMOSSControl", "etc", "version"), version + "\n");
                foreach (string service in new string[] { "SMMOSSControl", "SMMOSSMedia", "WasCE" })
                {
                    string bin = Path.Combine(product, service, "bin");
                    Directory.CreateDirectory(bin);
                    File.Copy(Path.Combine(Root, "stubs", "bin", "wrapper.exe"), Path.Combine(bin, "wrapper.exe"));
                    // Runs each service's wrapper.exe with -i from its bin folder so the relative
                    // ../conf/wrapper.conf resolves to that service's conf folder; Run throws if
                    // it exits non-zero.
                    Run("mono", "wrapper.exe -i ../conf/wrapper.conf", bin);
                }
            }
            else
            {
                File.WriteAllText(Path.Combine(product, "data", "version.txt"), version + "\n");
            }
            return product;
        }

        /// <summary>
        /// the event log entries the programs wrote
        /// </summary>
        public string Log()
        {
            string log = "";
            string folder = Path.Combine(Folder, "eventlog");
            // No eventlog folder gives an empty string; otherwise every .log file at any depth is
            // appended, each followed by a newline.
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories))
                {
                    log += File.ReadAllText(file) + "\n";
                }
            }
            return log;
        }

        private string KeyFolder(string key)
        {
            // Maps a key to a folder, lower-cased with backslashes turned to slashes: SOFTWARE\A\B
            // becomes registry/LocalMachine/software/a/b.
            return Path.Combine(Registry, "LocalMachine", key.ToLowerInvariant().Replace('\\', '/'));
        }

        private string Run(string program, string arguments, string folder)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = folder;
            start.EnvironmentVariables["SMMOSS_HOST"] = Folder;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Registry;
            using (Process p = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit so a child that fills the
                // pipe cannot block waiting for a reader.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    // The message carries the full command line and everything the child printed.
                    throw new InvalidOperationException(program + " " + arguments + " failed: " + output);
                }
                return output;
            }
        }

        public static void CopyFolder(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                // File.Copy without overwrite, so copying onto a target that already holds the
                // file throws.
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(source))
            {
                CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
            }
        }
    }
}
