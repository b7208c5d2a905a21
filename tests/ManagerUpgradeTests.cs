/*
 * Covers the Manager setup when a Manager is already present or the install fails: cancel and copy
 * errors roll the install back, an older Manager is upgraded with its settings kept, a failed
 * upgrade returns to the old version, and same, newer or unreadable versions start the
 * uninstaller, refuse, or skip upgrading. Host.Installed seeds the earlier install and Version
 * reads its version file back. The last tests reach into the setup's window and static helpers
 * through Wizard.Property, Call and Static.
 */
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;

namespace SetupTests
{
    /// <summary>
    /// The Manager's setup over an installed Manager, its rollbacks, its window, and the rules its jobs rest on.
    /// </summary>
    public class ManagerUpgradeTests
    {
        private const string Product = @"SOFTWARE\ObdaLin\SnapManager for SharePoint Server";
        private const string Services = @"SYSTEM\CurrentControlSet\Services\";
        /// <summary>
        /// Relative to the product folder; forward slashes so Path.Combine gives a usable path on
        /// this host.
        /// </summary>
        private const string WebProperties = @"WasCE/repository/smmoss/smmoss/2.0/smmoss-2.0.war/WEB-INF/smmoss-web.properties";

        private static string Version(string vault)
        {
            // The Manager's version file as Host.Installed writes it, trimmed of its trailing
            // newline.
            return File.ReadAllText(Path.Combine(vault, "SMMOSSControl", "etc", "version")).Trim();
        }

        [Fact]
        public void CancelDuringInstallOrAfterCopyError_RollsBack()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                ManagerTests.ToConfiguration(w, host);
                // By the configuration page the install has already written installpath, so the
                // rollback below has something to undo.
                Assert.NotNull(w.Value(Product, "installpath"));

                w.Click("buttonCancel");
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.Yes));
                Assert.True(w.Visible("panelRollBack"));
                // The returnsback label reads Uninstall Finished once the rollback is done; by
                // then the product folder, installpath, the Uninstall key and the Start menu
                // folder must all be gone.
                Assert.True(w.WaitFor("returnsback", "Uninstall Finished"));
                Assert.False(Directory.Exists(Path.Combine(host.Destination, "SnapManager for SharePoint Server")));
                Assert.Null(w.Value(Product, "installpath"));
                Assert.False(w.KeyExists(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\SmmossManager"));
                Assert.False(Directory.Exists(Path.Combine(host.Folder, "Programs", "SnapManager for SharePoint Server")));

                // When the rollback ends, Next becomes Finish and closes the setup.
                Assert.True(w.WaitForEnabled("buttonNext"));
                Assert.Equal("Finish", w.Text("buttonNext"));
                w.Click("buttonNext");
                Assert.True(w.WaitForExit());
            }

            Host broken = new Host("ManagerSetup");
            // Data.cab replaced by text that is not a zip makes the first copy step fail; no
            // installpath is written, and Cancel still runs the rollback.
            File.WriteAllText(Path.Combine(broken.Cab, "Data.cab"), "not a zip");
            using (Wizard w = broken.Start())
            {
                ManagerTests.ToBeforeInstall(w, broken);
                w.Click("buttonNext");
                Assert.StartsWith("Copying files error.", w.Answer(DialogResult.OK));
                Assert.Null(w.Value(Product, "installpath"));
                w.Click("buttonCancel");
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.Yes));
                Assert.True(w.WaitFor("returnsback", "Uninstall Finished"));
            }
        }

        [Fact]
        public void OlderManager_UpgradeKeepsSettingsAndReinstallsServices()
        {
            Host host = new Host("ManagerSetup");
            string vault = host.Installed("4.6.9.9");
            // A changed web port in the installed properties, which the upgrade must carry over to
            // the configuration page.
            File.WriteAllText(Path.Combine(vault, WebProperties), File.ReadAllText(Path.Combine(vault, WebProperties)).Replace("Smmoss.WebNetworkPort=12002", "Smmoss.WebNetworkPort=12099"));
            using (Wizard w = host.Start())
            {
                Assert.Contains("perform an upgrade", w.Answer(DialogResult.Yes));
                Assert.True(w.WaitForWindow());
                // In an upgrade, Welcome leads straight to customer information, and the next
                // page's button reads &Upgrade .
                w.Click("buttonNext");
                Assert.Equal("panelCustomInfo", w.Field("page"));
                w.Click("buttonNext");
                Assert.Equal("&Upgrade ", w.Text("buttonNext"));
                w.Click("buttonNext");
                Assert.True(w.WaitForPage("panelWebDBNetMedia"));
                Assert.True(w.WaitFor("buttonNext", "&Next >"));
                // Once the configuration page is usable the version file already holds the new
                // version, and 12099 is shown instead of the 12002 default.
                Assert.Equal("4.7.0.0", Version(vault));
                Assert.Equal("12099", w.Text("panelWebDBNetMedia_TB_WebPort"));

                w.Click("buttonNext");
                Assert.True(w.WaitFor("panelInstService_LB_WasCEState", "Started"));
                Assert.Equal(4, w.Value(Services + "SMMOSSControlServer", "Status"));
                Assert.True(w.WaitFor("buttonNext", "Finish"));
                w.Click("buttonNext");
                Assert.True(w.WaitForExit());
                // After Finish, the static backupPath folder used during the upgrade must no
                // longer exist.
                Assert.False(Directory.Exists((string)w.Static("Upgrade", "backupPath")));
            }
        }

        [Fact]
        public void FailedUpgrade_RollsBackToOldVersion()
        {
            Host host = new Host("ManagerSetup");
            string vault = host.Installed("4.6.9.9");
            // Without the JRE folder the test expects the upgrade to stop with Upgrading gets
            // error.
            Directory.Delete(Path.Combine(vault, "JRE"), true);
            using (Wizard w = host.Start())
            {
                Assert.Contains("perform an upgrade", w.Answer(DialogResult.Yes));
                Assert.True(w.WaitForWindow());
                w.Click("buttonNext");
                w.Click("buttonNext");
                w.Click("buttonNext");
                Assert.StartsWith("Upgrading gets error", w.Answer(DialogResult.OK));
                // After the rollback the old version file, the services' wrapper.exe, the Media
                // service's status, installpath and the missing backup folder must all match the
                // earlier install.
                Assert.True(w.WaitFor("returnsback", " Finish."));
                Assert.Equal("4.6.9.9", Version(vault));
                Assert.True(File.Exists(Path.Combine(vault, "SMMOSSControl", "bin", "wrapper.exe")));
                Assert.Equal(4, w.Value(Services + "SMMOSSMediaServer", "Status"));
                Assert.Equal(host.Destination + @"\SnapManager for SharePoint Server\VaultServer\", w.Value(Product, "installpath"));
                Assert.False(Directory.Exists((string)w.Static("Upgrade", "backupPath")));
            }
        }

        [Fact]
        public void SameNewerOrUnknownManagerInstalled_UninstallerStartedRefusedOrNoUpgrade()
        {
            Host same = new Host("ManagerSetup");
            string vault = same.Installed("4.7.0.0");
            string marker = Path.Combine(same.Folder, "uninstaller-started");
            // A shell script in place of ManagerUninstall.exe records its arguments in a marker
            // file; chmod makes it runnable.
            File.WriteAllText(Path.Combine(vault, "bin", "ManagerUninstall.exe"), "#!/bin/sh\necho \"$@\" > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(vault, "bin", "ManagerUninstall.exe") + "\"").WaitForExit();
            using (Wizard w = same.Start())
            {
                // With the same version installed the setup starts the uninstaller and exits; the
                // sleep gives the separately started script time to write the marker, whose
                // arguments must name Data.cab.
                Assert.True(w.WaitForExit());
                System.Threading.Thread.Sleep(1000);
                Assert.Contains("Data.cab", File.ReadAllText(marker));
            }

            Host newer = new Host("ManagerSetup");
            newer.Installed("4.7.0.1");
            using (Wizard w = newer.Start())
            {
                Assert.StartsWith("The package version is lower than the current version.", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }

            Host unknown = new Host("ManagerSetup");
            // An empty version file leaves nothing to compare; the wizard opens and the static
            // upgrade flag stays false.
            unknown.Installed("");
            using (Wizard w = unknown.Start())
            {
                Assert.True(w.WaitForWindow());
                Assert.Equal(false, w.Static("Upgrade", "upgrade"));
            }
        }

        [Fact]
        public void Window_CloseAsksFirst_Drags()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                w.Click("buttonClose");
                // Answering No to the close question leaves the setup running.
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.No));
                Assert.False(w.Exited);

                System.Drawing.Point before = (System.Drawing.Point)w.Property("", "Location");
                // Moves at (10,10) and then twice at (40,30) must shift the window by exactly 30
                // and 20, so movement is measured from the first point and a repeated point adds
                // nothing.
                w.MouseMove("", 10, 10);
                w.MouseMove("", 40, 30);
                w.MouseMove("", 40, 30);
                System.Drawing.Point after = (System.Drawing.Point)w.Property("", "Location");
                Assert.Equal(before.X + 30, after.X);
                Assert.Equal(before.Y + 20, after.Y);

                w.Click("buttonClose");
                w.Answer(DialogResult.Yes);
                Assert.True(w.WaitForExit());
            }
        }

        [Fact]
        public void Rules_ConfigurationFilesProductCheckFilesAndSizes()
        {
            Host host = new Host("ManagerSetup");
            string vault = Path.Combine(host.Folder, "vault");
            Directory.CreateDirectory(Path.Combine(vault, "etc", "deep"));
            string properties = Path.Combine(vault, "etc", "a.properties");
            File.WriteAllText(properties, "# comment\nSmmoss.JobPort=12000\nSmmoss.JobHost=h=1\n\nOther=x\n");
            File.WriteAllText(Path.Combine(vault, "etc", "deep", "b.txt"), "12345");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                // JudgeHasProduct is false with no values and with only path, and true once
                // installpath is set, here to the test vault folder with a trailing slash.
                Assert.Equal(false, w.Call("CheckInstall", "JudgeHasProduct", "ObdaLin", "SnapManager for SharePoint Server"));
                w.SetValue(Product, "path", vault + "/");
                Assert.Equal(false, w.Call("CheckInstall", "JudgeHasProduct", "ObdaLin", "SnapManager for SharePoint Server"));
                w.SetValue(Product, "installpath", vault + "/");
                Assert.Equal(true, w.Call("CheckInstall", "JudgeHasProduct", "ObdaLin", "SnapManager for SharePoint Server"));

                // LoadConfigurationFile reads below installpath with or without a leading
                // backslash, keeps the text after the first '=', and returns null for a missing
                // key or a missing file.
                Assert.Equal("12000", w.Call("BribeliaConfigurationFiles", "LoadConfigurationFile", "Smmoss.JobPort", @"\etc\a.properties"));
                Assert.Equal("h=1", w.Call("BribeliaConfigurationFiles", "LoadConfigurationFile", "Smmoss.JobHost", @"etc\a.properties"));
                Assert.Null(w.Call("BribeliaConfigurationFiles", "LoadConfigurationFile", "Smmoss.Missing", @"etc\a.properties"));
                Assert.Null(w.Call("BribeliaConfigurationFiles", "LoadConfigurationFile", "Smmoss.JobPort", @"etc\none.properties"));

                System.Collections.Hashtable values = new System.Collections.Hashtable();
                values["Smmoss.JobPort"] = "12010";
                values["Missing"] = "y";
                // ReWriteProperty replaces values only for keys already in the file, keeps
                // comments, blank lines, order and \n endings, and adds nothing for keys it does
                // not find.
                w.Call("GaldaLorInstall", "ReWriteProperty", properties, values);
                Assert.Equal("# comment\nSmmoss.JobPort=12010\nSmmoss.JobHost=h=1\n\nOther=x\n", File.ReadAllText(properties));

                // GetFilesList fills the static fileList with the files found below the folder at
                // any depth, here a.properties in etc followed by b.txt in etc/deep.
                w.Call("NetGetParameter", "GetFilesList", new New("System.IO.DirectoryInfo", vault));
                System.Collections.ArrayList files = (System.Collections.ArrayList)w.Static("GaldaLorInstall", "fileList");
                Assert.Equal(new[] { properties, Path.Combine(vault, "etc", "deep", "b.txt") }, files.ToArray());

                string b = Path.Combine(vault, "etc", "deep", "b.txt");
                // CheckFileSize is true when the file exists and has exactly the given length: 5
                // for the five-byte b.txt but not 4, and false for a missing file even with 0.
                Assert.Equal(true, w.Call("GaldaLorInstall", "CheckFileSize", b, 5L));
                Assert.Equal(false, w.Call("GaldaLorInstall", "CheckFileSize", b, 4L));
                Assert.Equal(false, w.Call("GaldaLorInstall", "CheckFileSize", b + ".none", 0L));

                string zip = Path.Combine(host.Folder, "evil.zip");
                // The archive holds one entry whose path climbs out of the target folder and one
                // plain entry.
                using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry("../evil.txt").Open()))
                        writer.Write("outside");
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry("inside.txt").Open()))
                        writer.Write("inside");
                }
                string target = Path.Combine(host.Folder, "unzip");
                // UnZip must extract the plain entry, write nothing outside the target, and report
                // the skipped entry through the setup's static mylog, which ends up in the host's
                // event log.
                w.Call("GaldaLorInstall", "UnZip", zip, target, "BRIBELIA", new FileInfo(zip).Length, "1", "1", "1", "Install", w.Static("GaldaLorInstall", "mylog"));
                Assert.True(File.Exists(Path.Combine(target, "inside.txt")));
                Assert.False(File.Exists(Path.Combine(host.Folder, "evil.txt")));
                Assert.Contains("Skipped entry outside the install folder in UnZip(): ../evil.txt", host.Log());
            }
        }
    }
}
