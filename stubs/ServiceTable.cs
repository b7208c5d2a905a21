// The service table of the Service Control Manager stand-in (stubs/Host/ServiceController.cs),
// kept where Windows keeps it: HKLM\SYSTEM\CurrentControlSet\Services. Used by the stand-ins that
// install services: wrapper.exe and the agent service's installer.
using Microsoft.Win32;

namespace Stubs
{
    public static class ServiceTable
    {
        private const string Table = @"SYSTEM\CurrentControlSet\Services";

        /// <summary>
        /// add a stopped service; false when a service of that name exists
        /// </summary>
        public static bool Add(string name, string displayName, string imagePath)
        {
            using (RegistryKey table = Registry.LocalMachine.CreateSubKey(Table))
            {
                using (RegistryKey existing = table.OpenSubKey(name))
                {
                    if (existing != null)
                    {
                        return false;
                    }
                }
                using (RegistryKey service = table.CreateSubKey(name))
                {
                    service.SetValue("DisplayName", displayName);
                    service.SetValue("ImagePath", imagePath);
                    service.SetValue("Start", 2, RegistryValueKind.DWord);
                }
            }
            return true;
        }

        /// <summary>
        /// remove the service; false when there is none of that name
        /// </summary>
        public static bool Remove(string name)
        {
            using (RegistryKey table = Registry.LocalMachine.CreateSubKey(Table))
            {
                using (RegistryKey existing = table.OpenSubKey(name))
                {
                    if (existing == null)
                    {
                        return false;
                    }
                }
                table.DeleteSubKeyTree(name);
            }
            return true;
        }
    }
}
