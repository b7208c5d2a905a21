// Stand-in for the SMMOSS Agent service (bin\SMMOSSService.exe of the Agent package). Its
// [RunInstaller(true)] installer, run by installutil, registers the service in the service table;
// the service's own work is not stood in for.
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace Stubs
{
    public static class SMMOSSService
    {
        public const string Name = "SMMOSSService";
        public const string DisplayName = "SnapManager for SharePoint Server Agent Service";

        public static void Main()
        {
        }
    }

    [RunInstaller(true)]
    public class SMMOSSServiceInstaller : Installer
    {
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            if (!ServiceTable.Add(SMMOSSService.Name, SMMOSSService.DisplayName, "\"" + Assembly.GetExecutingAssembly().Location + "\""))
            {
                throw new InstallException("The specified service already exists.");
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            ServiceTable.Remove(SMMOSSService.Name);
        }
    }
}
