/*
 * Reinstalls and starts four Manager services, each by passing a folder under Upgrade.installPath
 * and a service display name to BribeliaManagerService.InstallStartService, which writes to
 * GaldaLorInstall.mylog.
 */
namespace ElbeTix
{
    /// <summary>
    /// reinstalls the services of a 1.x Manager
    /// </summary>
    public class AllFunction
    {
        public static void installdocavederby()
        {
            // The folder name is appended with no separator, so installPath must end in a
            // backslash. The returned flag is ignored, so failures show only in the log.
            new BribeliaManagerService().InstallStartService(Upgrade.installPath + "Derby", "SnapManager for SharePoint Server DB Service", GaldaLorInstall.mylog);
        }

        public static void installwasce()
        {
            new BribeliaManagerService().InstallStartService(Upgrade.installPath + "WasCE", "SnapManager for SharePoint Server Web Service", GaldaLorInstall.mylog);
        }

        public static void installdocavemedia()
        {
            new BribeliaManagerService().InstallStartService(Upgrade.installPath + "SMMOSSMedia", "SnapManager for SharePoint Server Media Service", GaldaLorInstall.mylog);
        }

        public static void installdocavepatch()
        {
            new BribeliaManagerService().InstallStartService(Upgrade.installPath + "SMMOSSPatch", "SnapManager for SharePoint Server Patch Service", GaldaLorInstall.mylog);
        }
    }
}
