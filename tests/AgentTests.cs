/*
 * Drives the Agent setup end to end, one fresh Host per case: a Host is given registry keys,
 * values and package folders, then started, and its Wizard clicks and types into controls by name,
 * answers message boxes (Answer returns the box's text) and reads pages, fields, files and
 * registry values. ToBeforeInstall and ToConfiguration walk the page order that several tests
 * share, up to the page before the install and on through the install to the agent configuration
 * page. The cases cover refusals at start, navigation, the destination, configuration checks, a
 * host without SharePoint 2007, rollback, upgrades, closing, and helper classes called directly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SetupTests
{
    /// <summary>
    /// The Agent's setup (AgentSetup.exe): each job through ClientInstallation as Program.Main builds it.
    /// </summary>
    public class AgentTests
    {
        /// <summary>
        /// The install is expected to write its "path" value here, and a rollback is expected to
        /// leave none.
        /// </summary>
        private const string Product = @"SOFTWARE\ObdaLin\SnapManager for SharePoint Server";
        /// <summary>
        /// Tests remove this SPTimerV3 service key so that the host has no SharePoint 2007.
        /// </summary>
        private const string SharePoint07 = @"SYSTEM\CurrentControlSet\Services\SPTimerV3";
        /// <summary>
        /// The service table key that the agent's installer creates; its Status value is written by
        /// ServiceController, where 4 is Running.
        /// </summary>
        private const string AgentService = @"SYSTEM\CurrentControlSet\Services\SMMOSSService";

        /// <summary>
        /// The agent's folder under the destination: for a destination D this is D/SnapManager for
        /// SharePoint Server/VaultClient.
        /// </summary>
        private static string Agent(Host host)
        {
            return Path.Combine(host.Destination, "SnapManager for SharePoint Server", "VaultClient");
        }

        /// <summary>
        /// Welcome, licence, customer information, destination: the page before the install
        /// </summary>
        private static void ToBeforeInstall(Wizard w, Host host)
        {
            Assert.True(w.WaitForWindow());
            // Next is only enabled once the licence is agreed to, as OpensOnWelcome checks.
            w.Click("btnNext");
            w.Click("panelBribeliaLicense_RB_Agree");
            w.Click("btnNext");
            // Passes customer information with its defaults: the user name and the host name.
            w.Click("btnNext");
            w.Type("panelSetupPath_TB_Path", host.Destination);
            // Leaves the wizard on panelBeforeInst, so the caller's next Next starts the install.
            w.Click("btnNext");
        }

        private static void ToConfiguration(Wizard w, Host host)
        {
            ToBeforeInstall(w, host);
            // The install runs behind this page, so the caller waits for the page and then for
            // Next rather than reading either at once.
            w.Click("btnNext");
            Assert.True(w.WaitForPage("panelAgentConfig07"));
            Assert.True(w.WaitForEnabled("btnNext"));
        }

        /// <summary>
        /// Reads the configuration that the setup writes into the agent folder; callers read
        /// agentType, host, hostFullName and port on the root, and the manager's host and port on
        /// its first child.
        /// </summary>
        private static XmlElement VCEnv(Host host)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Agent(host), "Data", "VCEnv.cfg"));
            return doc.DocumentElement;
        }

        [Fact]
        public void Refuses_WithoutDataCab_WithoutSharePointOrSql_IbmEditionInstalled()
        {
            // Started from its own folder in place of the package, where the setup finds no
            // data.cab and refuses before any page.
            Host noCab = new Host("AgentSetup");
            using (Wizard w = noCab.Start(noCab.Folder))
            {
                Assert.Equal("The file data.cab cannot be found.", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }

            Host bare = new Host("AgentSetup");
            // Without the SharePoint 2007 key and with no SQL Server values, the setup refuses.
            bare.RemoveKey(SharePoint07);
            using (Wizard w = bare.Start())
            {
                Assert.Equal("Please make sure MSSQL server or Sharepoint has been installed on this machine.", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }

            Host ibm = new Host("AgentSetup");
            // Any "path" value under the IBM product key makes the setup refuse.
            ibm.SetValue(@"SOFTWARE\IBM\SnapManager for SharePoint Server", "path", "/opt/ibm");
            using (Wizard w = ibm.Start())
            {
                Assert.Equal("IBM SnapManager for SharePoint Server Agent is currently installed on this system", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }
        }

        [Fact]
        public void OpensOnWelcome_LicenceGates_CustomerInformation_BackThroughPages()
        {
            Host host = new Host("AgentSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                Assert.Equal("panelWelcome", w.Field("page"));
                Assert.True(w.Visible("panelWelcome"));
                w.Click("btnNext");
                Assert.True(w.Visible("panelBribeliaLicense"));
                // Next stays disabled until Agree is chosen, and choosing Disagree disables it
                // again.
                Assert.False(w.Enabled("btnNext"));
                w.Click("panelBribeliaLicense_RB_Agree");
                Assert.True(w.Enabled("btnNext"));
                w.Click("panelBribeliaLicense_RB_Disagree");
                Assert.False(w.Enabled("btnNext"));
                w.Click("panelBribeliaLicense_RB_Agree");
                w.Click("btnNext");

                // Customer information defaults to the current user and this machine's host name.
                Assert.Equal(Environment.UserName, w.Text("panelCustomInfo_TB_Name"));
                Assert.Equal(Dns.GetHostName(), w.Text("panelCustomInfo_TB_Organization"));
                w.Type("panelCustomInfo_TB_Name", "Ada");
                w.Click("btnNext");
                // The page field and the visible panel differ here: the field names
                // panelSharePointVersion while panelSetupPath is shown.
                Assert.Equal("panelSharePointVersion", w.Field("page"));
                Assert.True(w.Visible("panelSetupPath"));
                w.Type("panelSetupPath_TB_Path", host.Destination);
                w.Click("btnNext");
                Assert.Equal("panelBeforeInst", w.Field("page"));

                // Going back keeps what was typed: the destination here, the name "Ada" after
                // going back past the licence and forward again.
                w.Click("btnBack");
                Assert.Equal(host.Destination, w.Text("panelSetupPath_TB_Path"));
                w.Click("btnBack");
                Assert.Equal("panelCustomInfo", w.Field("page"));
                w.Click("btnBack");
                Assert.True(w.Visible("panelBribeliaLicense"));
                w.Click("btnNext");
                Assert.Equal("Ada", w.Text("panelCustomInfo_TB_Name"));
                w.Click("btnBack");
                w.Click("btnBack");
                Assert.Equal("panelWelcome", w.Field("page"));
                // On Welcome, the first page, Back is disabled.
                Assert.False(w.Enabled("btnBack"));
            }
        }

        [Fact]
        public void Destination_ChangeFillsFolder_NextCreatesIt()
        {
            Host host = new Host("AgentSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                w.Click("btnNext");
                w.Click("panelBribeliaLicense_RB_Agree");
                w.Click("btnNext");
                w.Click("btnNext");
                // Change opens a folder chooser; the chosen folder fills the path box.
                w.Click("panelSetupPath_BT_Change");
                w.ChooseFolder(host.Destination);
                Assert.Equal(host.Destination, w.Text("panelSetupPath_TB_Path"));
                w.Click("btnNext");
                Assert.Equal("panelBeforeInst", w.Field("page"));
                // Next on the destination page creates the folder.
                Assert.True(Directory.Exists(host.Destination));
            }
        }

        [Fact]
        public void Install_RefusesBadConfiguration_WritesVCEnv_StartsAgentService()
        {
            Host host = new Host("AgentSetup");
            // Port 0 lets the system pick a free loopback port; the listener stays open so that
            // the setup sees that port in use, and is stopped in finally.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int busy = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                using (Wizard w = host.Start())
                {
                    ToConfiguration(w, host);
                    Assert.Equal("100%", w.Text("panelInst_LB_Pro"));
                    Assert.True(File.Exists(Path.Combine(Agent(host), "data", "version.txt")));
                    // The path is written with backslashes and a trailing backslash even though
                    // the destination is a local Unix path.
                    Assert.Equal(host.Destination + @"\SnapManager for SharePoint Server\VaultClient\", w.Value(Product, "path"));
                    Assert.Equal("4.7.0.0", w.Value(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\SmmossAgent", "DisplayVersion"));
                    Assert.Equal(4, Directory.GetFiles(Path.Combine(host.Folder, "Programs", "SnapManager for SharePoint Server", "SMMOSS Agent Tools")).Length);

                    // Defaults: this host's name, agent port 10103, no control service host, its
                    // port 12000.
                    Assert.Equal(Dns.GetHostName(), w.Text("panelManagerConfig_TB_AgentHostFN"));
                    Assert.Equal("10103", w.Text("panelManagerConfig_TB_AgentPort"));
                    Assert.Equal("", w.Text("panelManagerConfig_TB_JobHost"));
                    Assert.Equal("12000", w.Text("panelManagerConfig_TB_JobPort"));
                    // SPDRControl is enabled here because the host has SharePoint 2007; the next
                    // test removes it.
                    Assert.True(w.Enabled("SPDRControl"));

                    // Each refusal below keeps the configuration page, in this order: empty
                    // control service host, port 0 outside 1-65535, the listener's busy port, the
                    // agent port equal to the control port 12000, a user name without a backslash,
                    // an unknown account.
                    w.Click("btnNext");
                    Assert.Equal("SMMOSS Control Service Address is empty.", w.Answer(DialogResult.OK));
                    w.Type("panelManagerConfig_TB_JobHost", "manager1");
                    w.Type("panelManagerConfig_TB_AgentPort", "0");
                    w.Click("btnNext");
                    Assert.Equal("SMMOSS Agent Port must be 1-65535 number.", w.Answer(DialogResult.OK));
                    w.Type("panelManagerConfig_TB_AgentPort", busy.ToString());
                    w.Click("btnNext");
                    Assert.StartsWith("SMMOSS Agent Port (" + busy + ") may already be using", w.Answer(DialogResult.OK));
                    w.Type("panelManagerConfig_TB_AgentPort", "12000");
                    w.Click("btnNext");
                    Assert.Equal("SMMOSS Control Service Port,SMMOSS Agent Port can't be same.", w.Answer(DialogResult.OK));
                    w.Type("panelManagerConfig_TB_AgentPort", "10110");
                    w.Type("panelManagerConfig_TB_UserName", "root");
                    w.Type("panelManagerConfig_TB_Password", "secret");
                    w.Click("btnNext");
                    Assert.Equal("Your User Account must like Domain or Machine\\User Name.", w.Answer(DialogResult.OK));
                    w.Type("panelManagerConfig_TB_UserName", ".\\no-such-account");
                    w.Click("btnNext");
                    // ".\no-such-account" has the right form but no such account exists.
                    Assert.Equal("Invalid User Name or Password.", w.Answer(DialogResult.OK));
                    Assert.Equal("panelAgentConfig07", w.Field("page"));

                    // The current user under localhost passes the account check.
                    w.Type("panelManagerConfig_TB_UserName", "localhost\\" + Environment.UserName);
                    w.Type("panelManagerConfig_TB_AgentHostFN", "agent.example.com");
                    w.Click("SPDRMember");
                    w.Click("btnNext");
                    Assert.True(w.WaitForPage("panelFinish"));
                    Assert.True(w.WaitForEnabled("btnNext"));

                    // With the package's agentType of 0 and SPDRMember clicked, the written
                    // agentType is 262144; host stays the machine name while hostFullName takes
                    // the typed name.
                    XmlElement env = VCEnv(host);
                    Assert.Equal("262144", env.GetAttribute("agentType"));
                    Assert.Equal(Dns.GetHostName(), env.GetAttribute("host"));
                    Assert.Equal("agent.example.com", env.GetAttribute("hostFullName"));
                    Assert.Equal("10110", env.GetAttribute("port"));
                    // The first child holds the control service's host and port as typed.
                    Assert.Equal("manager1", ((XmlElement)env.FirstChild).GetAttribute("host"));
                    Assert.Equal("12000", ((XmlElement)env.FirstChild).GetAttribute("port"));
                    Assert.Equal("SnapManager for SharePoint Server Agent Service", w.Value(AgentService, "DisplayName"));
                    // Status 4 is Running in ServiceControllerStatus, so the setup has started the
                    // agent service.
                    Assert.Equal(4, w.Value(AgentService, "Status"));

                    Assert.Equal("&Finish", w.Text("btnNext"));
                    // Close on the finish page still asks; answering Yes exits and leaves the
                    // configuration, the product path and the running service in place.
                    w.Click("btnClose");
                    Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.Yes));
                    Assert.True(w.WaitForExit());
                    Assert.True(File.Exists(Path.Combine(Agent(host), "Data", "VCEnv.cfg")));
                    Assert.Equal(host.Destination + @"\SnapManager for SharePoint Server\VaultClient\", w.Value(Product, "path"));
                    Assert.Equal(4, w.Value(AgentService, "Status"));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void WithoutSharePoint2007_SpdrControlOff_AgentTypeBitsKept()
        {
            // Copies the agent package to a temporary folder with a random eight-character suffix,
            // so that editing its VCEnv.cfg leaves the shared package unchanged.
            string package = Path.Combine(Path.GetTempPath(), "smmoss-package-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Host.CopyFolder(Path.Combine(Host.Root, "stubs", "packages", "agent"), package);
            string cfg = Path.Combine(package, "SnapManager for SharePoint Server", "VaultClient", "Data", "VCEnv.cfg");
            // The package's agentType becomes 262144 + 131072 + 8 = 393224.
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("agentType=\"0\"", "agentType=\"" + (262144 + 131072 + 8) + "\""));
            Host host = new Host("AgentSetup", package);
            host.RemoveKey(SharePoint07);
            // SQL Server values let the setup go on without SharePoint 2007, where
            // Refuses_WithoutDataCab stops.
            host.SetValue(@"SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances", "MSSQLSERVER");
            host.SetValue(@"SOFTWARE\Microsoft\MSSQLServer\Setup", "SQLPath", "/opt/mssql");
            using (Wizard w = host.Start())
            {
                ToConfiguration(w, host);
                // Without SharePoint 2007, SPDRMember is checked and SPDRControl is unchecked and
                // disabled.
                Assert.True(w.Checked("SPDRMember"));
                Assert.False(w.Checked("SPDRControl"));
                Assert.False(w.Enabled("SPDRControl"));
                w.Type("panelManagerConfig_TB_JobHost", "manager1");
                w.Type("panelManagerConfig_TB_UserName", ".\\" + Environment.UserName);
                w.Type("panelManagerConfig_TB_Password", "secret");
                w.Click("btnNext");
                Assert.True(w.WaitForPage("panelFinish"));
                // 393224 comes back as 262152: 131072 is dropped while 262144 and 8 are kept.
                Assert.Equal((262144 + 8).ToString(), VCEnv(host).GetAttribute("agentType"));
            }
        }

        [Fact]
        public void CancelDuringInstallOrAfterCopyError_RollsBack()
        {
            Host host = new Host("AgentSetup");
            using (Wizard w = host.Start())
            {
                ToConfiguration(w, host);
                // Cancel after the install asks first; Yes shows panelRollBack and waits until
                // "returnsback" reads Uninstall Finished.
                w.Click("btnCancel");
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.Yes));
                Assert.True(w.Visible("panelRollBack"));
                Assert.True(w.WaitFor("returnsback", "Uninstall Finished"));
                Assert.True(w.WaitForEnabled("btnNext"));
                // The rollback removes the product folder, the product path, the uninstall entry
                // and the shortcut folder.
                Assert.False(Directory.Exists(Path.Combine(host.Destination, "SnapManager for SharePoint Server")));
                Assert.Null(w.Value(Product, "path"));
                Assert.False(w.KeyExists(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\SmmossAgent"));
                Assert.False(Directory.Exists(Path.Combine(host.Folder, "Programs", "SnapManager for SharePoint Server")));
                // After a rollback Next reads Finish, without the ampersand of the normal finish
                // page, and exits.
                Assert.Equal("Finish", w.Text("btnNext"));
                w.Click("btnNext");
                Assert.True(w.WaitForExit());
            }

            Host broken = new Host("AgentSetup");
            // A Data.cab that is no zip makes the copy fail once the install starts; after the
            // error Cancel becomes enabled and leads to the same rollback.
            File.WriteAllText(Path.Combine(broken.Cab, "Data.cab"), "not a zip");
            using (Wizard w = broken.Start())
            {
                ToBeforeInstall(w, broken);
                w.Click("btnNext");
                Assert.StartsWith("Copying files error.", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForEnabled("btnCancel"));
                w.Click("btnCancel");
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.Yes));
                Assert.True(w.WaitFor("returnsback", "Uninstall Finished"));
            }
        }

        [Fact]
        public void InstalledAgent_OlderUpgradesKeepingSettings_SameStartsUninstaller_NewerRefused()
        {
            Host older = new Host("AgentSetup");
            // Installed returns the folder of an agent installed at that version; its hostFullName
            // is changed to check that the upgrade keeps it.
            string agent = older.Installed("4.6.0.0");
            string cfg = Path.Combine(agent, "Data", "VCEnv.cfg");
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("hostFullName=\"localhost\"", "hostFullName=\"agent.example.com\""));
            using (Wizard w = older.Start())
            {
                // The setup first offers an upgrade; Yes opens the wizard.
                Assert.Contains("perform an upgrade", w.Answer(DialogResult.Yes));
                Assert.True(w.WaitForWindow());
                w.Click("btnNext");
                // The upgrade skips the licence: Next on Welcome goes straight to customer
                // information, and the next button then reads "&Upgrade " with a trailing space.
                Assert.Equal("panelCustomInfo", w.Field("page"));
                w.Click("btnNext");
                Assert.Equal("&Upgrade ", w.Text("btnNext"));
                w.Click("btnNext");
                // While the upgrade runs, Cancel and Close are disabled; clicking them once it
                // reaches the configuration page starts no rollback.
                Assert.False(w.Enabled("btnCancel"));
                Assert.False(w.Enabled("btnClose"));
                Assert.True(w.WaitForPage("panelAgentConfig07"));
                Assert.True(w.WaitForEnabled("btnNext"));
                w.Click("btnCancel");
                w.Click("btnClose");
                Assert.False(w.Visible("panelRollBack"));
                Assert.Equal("4.7.0.0", File.ReadAllText(Path.Combine(agent, "data", "version.txt")).Trim());
                Assert.Equal("agent.example.com", w.Text("panelManagerConfig_TB_AgentHostFN"));
                w.Type("panelManagerConfig_TB_JobHost", "manager1");
                w.Type("panelManagerConfig_TB_UserName", ".\\" + Environment.UserName);
                w.Type("panelManagerConfig_TB_Password", "secret");
                w.Click("btnNext");
                Assert.True(w.WaitForPage("panelFinish"));
                Assert.True(w.WaitForEnabled("btnNext"));
                Assert.True(w.Enabled("btnClose"));
                // ClientInstallation.BackupPath names a backup folder that exists until Finish and
                // is gone after the setup exits.
                string backup = (string)w.Static("ClientInstallation", "BackupPath");
                Assert.True(Directory.Exists(backup));
                w.Click("btnNext");
                Assert.True(w.WaitForExit());
                Assert.False(Directory.Exists(backup));
            }

            Host same = new Host("AgentSetup");
            agent = same.Installed("4.7.0.0");
            string marker = Path.Combine(same.Folder, "uninstaller-started");
            Directory.CreateDirectory(Path.Combine(agent, "bin"));
            string uninstaller = Path.Combine(agent, "bin", "AgentUninstall.exe");
            // A shell script takes the uninstaller's place and writes its arguments to the marker
            // file; chmod makes it executable.
            File.WriteAllText(uninstaller, "#!/bin/sh\necho \"$@\" > '" + marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + uninstaller + "\"").WaitForExit();
            using (Wizard w = same.Start())
            {
                // With the same version installed the setup runs the uninstaller and exits without
                // a window; the pause gives the script time to write the marker, which should name
                // Data.cab.
                Assert.True(w.WaitForExit());
                System.Threading.Thread.Sleep(1000);
                Assert.Contains("Data.cab", File.ReadAllText(marker));
            }

            Host newer = new Host("AgentSetup");
            // An installed 5.0 is newer than the package, so the setup refuses.
            newer.Installed("5.0");
            using (Wizard w = newer.Start())
            {
                Assert.StartsWith("The package version is lower than the current version.", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }
        }

        [Fact]
        public void CloseAsksFirst()
        {
            Host host = new Host("AgentSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                w.Click("btnClose");
                // No leaves the setup running; Cancel asks the same question, and Yes exits.
                Assert.Equal("Setup is running. Are you sure to exit?", w.Answer(DialogResult.No));
                Assert.False(w.Exited);
                w.Click("btnCancel");
                w.Answer(DialogResult.Yes);
                Assert.True(w.WaitForExit());
            }
        }

        [Fact]
        public void Rules_VersionsAndExtractionEvents()
        {
            Host host = new Host("AgentSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                Assert.Equal(true, w.Call(new New("SMMOSSVersion", "4.7.0.0"), "HighThanVersion", new New("SMMOSSVersion", "4.6.9.9")));
                Assert.Equal(true, w.Call(new New("SMMOSSVersion", "4.7.0.1"), "HighThanVersion", new New("SMMOSSVersion", "4.7")));
                Assert.Equal(false, w.Call(new New("SMMOSSVersion", "4.10"), "HighThanVersion", new New("SMMOSSVersion", "5.0.0.0")));
                Assert.Equal(false, w.Call(new New("SMMOSSVersion", "4.7"), "HighThanVersion", new New("SMMOSSVersion", "4.7.0.0")));
                Assert.Equal(true, w.Call(new New("SMMOSSVersion", "4.7"), "EqualsVersion", new New("SMMOSSVersion", "4.7.0.0")));
                Assert.Equal(false, w.Call(new New("SMMOSSVersion", "4.7.1"), "EqualsVersion", new New("SMMOSSVersion", "4.7.0.0")));

                string target = Path.Combine(host.Folder, "unzip");
                w.Call("UnZipClass", "UnZip", Path.Combine(host.Cab, "Data.cab"), target, "BRIBELIA");
                // FileName holds the last entry extracted; the label shows its file name, with any
                // trailing slash or backslash trimmed, and Percent reaches 100.
                string last = (string)w.Static("UnZipClass", "FileName");
                Assert.Equal(Path.GetFileName(last.TrimEnd('/')), w.Text("panelInst_LB_CopyFileName").TrimEnd('\\'));
                Assert.Equal(100, w.Static("UnZipClass", "Percent"));
                Assert.Equal("100%", w.Text("panelInst_LB_Pro"));
                Assert.True(File.Exists(Path.Combine(target, "SnapManager for SharePoint Server", "VaultClient", "Data", "VCEnv.cfg")));

                // an archive without folder entries
                string zip = Path.Combine(host.Folder, "files.zip");
                using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(zip, System.IO.Compression.ZipArchiveMode.Create))
                {
                    archive.CreateEntry("VaultClient/Data/VCEnv.cfg");
                }
                w.Call("UnZipClass", "UnZip", zip, target, "BRIBELIA");
                Assert.True(File.Exists(Path.Combine(target, "VaultClient", "Data", "VCEnv.cfg")));

                // getcpunum returns the processor count.
                Assert.Equal(Environment.ProcessorCount, w.Call("getagentsysteminfo", "getcpunum"));
            }
        }
    }
}
