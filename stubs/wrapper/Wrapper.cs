// Stand-in for the Tanuki Java Service Wrapper (wrapper.exe), under which the Manager's Control,
// Media and Web services run. "wrapper.exe -i <wrapper.conf>" adds the service that the conf names
// (wrapper.ntservice.name, wrapper.ntservice.displayname) to the service table, stopped;
// "-r <wrapper.conf>" removes it. Running the Java service itself is not stood in for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Stubs
{
    public static class Wrapper
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "-i" && args[0] != "-r"))
            {
                Console.Error.WriteLine("Usage: wrapper.exe -i|-r <wrapper.conf>");
                return 1;
            }
            Dictionary<string, string> conf = new Dictionary<string, string>();
            try
            {
                foreach (string line in File.ReadAllLines(args[1]))
                {
                    int index = line.IndexOf('=');
                    if (!line.TrimStart().StartsWith("#") && index > 0)
                    {
                        // #include lines are skipped as comments and %VAR% references stay
                        // literal, whereas the Tanuki wrapper follows includes and expands
                        // environment variables.
                        conf[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                    }
                }
            }
            catch (IOException e)
            {
                Console.Error.WriteLine("wrapper  | Unable to open configuration file. " + e.Message);
                return 1;
            }
            string name, displayName;
            if (!conf.TryGetValue("wrapper.ntservice.name", out name) || !conf.TryGetValue("wrapper.ntservice.displayname", out displayName))
            {
                Console.Error.WriteLine("wrapper  | wrapper.ntservice.name and wrapper.ntservice.displayname must be set.");
                return 1;
            }
            if (args[0] == "-i")
            {
                // Other wrapper.ntservice settings such as start type, dependencies and account
                // are never read here, while the real wrapper applies them at install.
                string image = "\"" + Assembly.GetExecutingAssembly().Location + "\" -s \"" + Path.GetFullPath(args[1]) + "\"";
                if (!ServiceTable.Add(name, displayName, image))
                {
                    Console.Error.WriteLine("wrapper  | The " + displayName + " service is already installed.");
                    return 1;
                }
                Console.WriteLine("wrapper  | " + displayName + " installed.");
            }
            else
            {
                if (!ServiceTable.Remove(name))
                {
                    Console.Error.WriteLine("wrapper  | The " + displayName + " service is not installed.");
                    return 1;
                }
                Console.WriteLine("wrapper  | " + displayName + " removed.");
            }
            return 0;
        }
    }
}
