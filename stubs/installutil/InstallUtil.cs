// Stand-in for the .NET Framework's installutil.exe (Mono's own does not take /i): runs the
// [RunInstaller(true)] installers of the given assembly, Install then Commit, or Uninstall with /u.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace Stubs
{
    public static class InstallUtil
    {
        public static int Main(string[] args)
        {
            bool uninstall = false;
            string file = null;
            foreach (string arg in args)
            {
                string option = arg.ToLowerInvariant();
                if (option == "/u" || option == "-u" || option == "/uninstall")
                {
                    uninstall = true;
                }
                else if (option != "/i" && option != "-i" && option != "/install")
                {
                    file = arg;
                }
            }
            if (file == null)
            {
                Console.Error.WriteLine("Usage: installutil.exe [/i | /u] <assembly>");
                return 1;
            }
            try
            {
                Assembly assembly = Assembly.LoadFrom(file);
                foreach (Type type in assembly.GetTypes())
                {
                    RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                    if (run == null || !run.RunInstaller || !typeof(Installer).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    Installer installer = (Installer)Activator.CreateInstance(type);
                    // State starts empty and is never saved, unlike installutil.exe's
                    // .InstallState file, so Uninstall gets nothing that Install stored.
                    IDictionary state = new Hashtable();
                    if (uninstall)
                    {
                        installer.Uninstall(state);
                    }
                    else
                    {
                        try
                        {
                            installer.Install(state);
                        }
                        catch (Exception)
                        {
                            installer.Rollback(state);
                            throw;
                        }
                        // Commits each installer on its own, whereas installutil.exe commits only
                        // once every installer's Install has succeeded.
                        installer.Commit(state);
                    }
                    Console.WriteLine("The " + (uninstall ? "uninstall" : "install") + " of " + type.Name + " has completed.");
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("An exception occurred during the " + (uninstall ? "uninstall" : "install") + ": " + (e.InnerException ?? e).Message);
                return 1;
            }
        }
    }
}
