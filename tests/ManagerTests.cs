/*
 * Drives the Manager setup program end to end through Wizard, each test on its own Host: it clicks
 * and types into named controls, answers message boxes, then checks pages, control texts, files
 * below the destination, registry values and Start menu shortcuts. ToBeforeInstall and
 * ToConfiguration walk the fixed page order up to a given page and are reused by
 * ManagerUpgradeTests. Tests that need a busy or reachable port open a TcpListener on loopback
 * port 0 and stop it in a finally block, so the port is released even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SetupTests
{
    /// <summary>
    /// The Manager's setup (ManagerSetup.exe): each job through GaldaLorInstall as Form1.Main builds it.
    /// </summary>
    public class ManagerTests
    {
        /// <summary>
        /// Key paths read through w.Value: the product key, the Add/Remove Programs entry, and the
        /// services root, which ends in a backslash so a service name can be appended.
        /// </summary>
        private const string Product = @"SOFTWARE\ObdaLin\SnapManager for SharePoint Server";
        private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\SmmossManager";
        private const string Services = @"SYSTEM\CurrentControlSet\Services\";

        private static string Manager(Host host)
        {
            // The product folder the install creates below the destination typed in
            // ToBeforeInstall.
            return Path.Combine(host.Destination, "SnapManager for SharePoint Server", "VaultServer");
        }

        /// <summary>
        /// Welcome, licence, customer information, destination: the page before the install
        /// </summary>
        internal static void ToBeforeInstall(Wizard w, Host host)
        {
            // Order matters: Next from Welcome, accept the licence so Next is enabled, Next past
            // the licence, Next past customer information with its defaults, then type the
            // destination and move on.
            Assert.True(w.WaitForWindow());
            w.Click("buttonNext");
            w.Click("panelBribeliaLicense_RB_Agree");
            w.Click("buttonNext");
            w.Click("buttonNext");
            w.Type("panelSetupPath_TB_Path", host.Destination);
            w.Click("buttonNext");
            Assert.Equal("panelBeforeInst", w.Field("page"));
        }

        /// <summary>
        /// install the files: the service configuration page
        /// </summary>
        internal static void ToConfiguration(Wizard w, Host host)
        {
            ToBeforeInstall(w, host);
            // Next on panelBeforeInst starts the install; the helper returns only once the
            // configuration page is shown and Next reads &Next > again, so callers can use its
            // fields.
            w.Click("buttonNext");
            Assert.True(w.WaitForPage("panelWebDBNetMedia"));
            Assert.True(w.WaitFor("buttonNext", "&Next >"));
        }

        private static string Property(string file, string key)
        {
            // Takes the text after key= on the one line starting with it, so a value holding '='
            // stays whole (Smmoss.JobHost=h=1 gives h=1); Single throws if the key is absent or
            // repeated.
            return File.ReadAllLines(file).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).Single();
        }

        [Fact]
        public void IbmEditionInstalled_MessageAndExit()
        {
            Host host = new Host("ManagerSetup");
            // A value under another vendor's product key makes the setup show one message and exit
            // without opening the wizard.
            host.SetValue(@"SOFTWARE\IBM\SnapManager for SharePoint Server", "installpath", "/opt/ibm");
            using (Wizard w = host.Start())
            {
                Assert.Contains("IBM SnapManager for SharePoint Server is currently installed", w.Answer(DialogResult.OK));
                Assert.True(w.WaitForExit());
            }
        }

        [Fact]
        public void OpensOnWelcome_LicenceGates_CustomerInformation_BackThroughPages()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                Assert.Equal("panelWelcome", w.Field("page"));
                w.Click("buttonNext");
                Assert.True(w.Visible("panelBribeliaLicense"));
                // Next stays disabled until Agree is chosen and is disabled again by Disagree.
                Assert.False(w.Enabled("buttonNext"));
                w.Click("panelBribeliaLicense_RB_Agree");
                Assert.True(w.Enabled("buttonNext"));
                w.Click("panelBribeliaLicense_RB_Disagree");
                Assert.False(w.Enabled("buttonNext"));
                w.Click("panelBribeliaLicense_RB_Agree");
                w.Click("buttonNext");
                // Customer information defaults to the current user name and the machine's host
                // name.
                Assert.Equal(Environment.UserName, w.Text("panelCustomInfo_TB_Name"));
                Assert.Equal(Dns.GetHostName(), w.Text("panelCustomInfo_TB_Organization"));

                w.Type("panelCustomInfo_TB_Name", "Ada");
                w.Type("panelCustomInfo_TB_Organization", "Example Ltd");
                w.Click("buttonNext");
                w.Type("panelSetupPath_TB_Path", host.Destination);
                w.Click("buttonNext");
                Assert.Equal("panelBeforeInst", w.Field("page"));

                // Going Back through each page keeps what was typed, and on Welcome Back is
                // disabled.
                w.Click("buttonBack");
                Assert.Equal("panelSetupPath", w.Field("page"));
                Assert.Equal(host.Destination, w.Text("panelSetupPath_TB_Path"));
                w.Click("buttonBack");
                Assert.Equal("panelCustomInfo", w.Field("page"));
                Assert.Equal("Ada", w.Text("panelCustomInfo_TB_Name"));
                Assert.Equal("Example Ltd", w.Text("panelCustomInfo_TB_Organization"));
                w.Click("buttonBack");
                Assert.True(w.Visible("panelBribeliaLicense"));
                w.Click("buttonNext");
                Assert.Equal("Ada", w.Text("panelCustomInfo_TB_Name"));
                w.Click("buttonBack");
                w.Click("buttonBack");
                Assert.Equal("panelWelcome", w.Field("page"));
                Assert.False(w.Enabled("buttonBack"));
            }
        }

        [Fact]
        public void Destination_ChangeRefusesLongFolder_CreatesFolder()
        {
            Host host = new Host("ManagerSetup");
            string shortFolder = Path.Combine(host.Folder, "d");
            using (Wizard w = host.Start())
            {
                Assert.True(w.WaitForWindow());
                w.Click("buttonNext");
                w.Click("panelBribeliaLicense_RB_Agree");
                w.Click("buttonNext");
                w.Click("buttonNext");
                string proposed = w.Text("panelSetupPath_TB_Path");

                w.Click("panelSetupPath_BT_Change");
                // A folder the setup finds too long is refused with a message, and the proposed
                // path is left unchanged.
                w.ChooseFolder(Path.Combine(host.Folder, "a folder name over thirty bytes"));
                Assert.Contains("Destination Folder is too long", w.Answer(DialogResult.OK));
                Assert.Equal(proposed, w.Text("panelSetupPath_TB_Path"));

                w.Click("panelSetupPath_BT_Change");
                w.ChooseFolder(shortFolder);
                Assert.Equal(shortFolder, w.Text("panelSetupPath_TB_Path"));
                // The accepted folder does not exist yet; Next must create it before moving on.
                w.Click("buttonNext");
                Assert.Equal("panelBeforeInst", w.Field("page"));
                Assert.True(Directory.Exists(shortFolder));
            }
        }

        [Fact]
        public void Install_ExtractsChecksRegistersAndListsFiles()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                ToConfiguration(w, host);
                // The progress label must read 100% once ToConfiguration has returned.
                Assert.Equal("100%", w.Text("panelInst_LB_Pro"));

                string package = Path.Combine(Host.Root, "stubs", "packages", "manager");
                // temp/file.ini lists one installed path per line.
                string[] files = File.ReadAllLines(Path.Combine(Manager(host), "temp", "file.ini"));
                foreach (string file in Directory.GetFiles(package, "*", SearchOption.AllDirectories))
                {
                    // Each package file's path after the package folder is appended to the
                    // destination; that file must exist and be listed in file.ini.
                    string installed = host.Destination + file.Substring(package.Length);
                    Assert.True(File.Exists(installed), installed);
                    Assert.Contains(installed, files);
                }

                Assert.Equal(host.Destination + @"\SnapManager for SharePoint Server\VaultServer\", w.Value(Product, "installpath"));
                // The Manager writes installpath and not the agent's path value.
                Assert.Null(w.Value(Product, "path"));
                Assert.Equal("4.7.0.0", w.Value(Uninstall, "DisplayVersion"));
                Assert.Equal("SnapManager for Microsoft Office SharePoint Server Manager", w.Value(Uninstall, "DisplayName"));

                string links = Path.Combine(host.Folder, "Programs", "SnapManager for SharePoint Server");
                // The .lnk files are read as text; the assertions need only the target path to
                // appear in them, and the tools folder must hold exactly three shortcuts.
                Assert.Contains(@"VaultServer\WasCE\index.html", File.ReadAllText(Path.Combine(links, "Start SMMOSS Manager Application.lnk")));
                Assert.Contains(@"VaultServer\bin\ConfigServer.exe", File.ReadAllText(Path.Combine(links, "SMMOSS Manager Tools", "Manager Configuration Tool.lnk")));
                Assert.Equal(3, Directory.GetFiles(Path.Combine(links, "SMMOSS Manager Tools")).Length);
            }
        }

        [Fact]
        public void ServiceConfiguration_RefusesBadInput_WritesFiles_InstallsServices()
        {
            Host host = new Host("ManagerSetup");
            // Port 0 lets the system pick a free loopback port; the listener stays open so the
            // setup finds that port busy.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int busy = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                using (Wizard w = host.Start())
                {
                    ToConfiguration(w, host);
                    Assert.Equal(Dns.GetHostName(), w.Text("panelWebDBNetMedia_TB_DocBribeliaNetHostName"));
                    Assert.Equal("12000", w.Text("panelWebDBNetMedia_TB_DocBribeliaNet"));
                    Assert.Equal("12001", w.Text("panelWebDBNetMedia_TB_DocBribeliaMedia"));
                    Assert.Equal("8080", w.Text("panelWebDBNetMedia_TB_ApacheTomcat"));
                    Assert.Equal("12002", w.Text("panelWebDBNetMedia_TB_WebPort"));
                    Assert.False(w.Visible("buttonTest"));

                    // Each bad input is checked on Next, which shows one message and stays on the
                    // page; the test fixes each field before trying the next rule.
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNetHostName", "");
                    w.Click("buttonNext");
                    Assert.Equal("Control Service Address is empty.", w.Answer(DialogResult.OK));
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNetHostName", "localhost");

                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNet", "70000");
                    w.Click("buttonNext");
                    // 70000 is above 65535 and is refused.
                    Assert.Equal("SMMOSS Control Service Port must be 1-65535 number.", w.Answer(DialogResult.OK));

                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNet", busy.ToString());
                    w.Click("buttonNext");
                    string message = w.Answer(DialogResult.OK);
                    // A busy port gets a message naming it and a port the setup found usable, and
                    // that port replaces the field's text.
                    Assert.StartsWith("SMMOSS Control Service Port (" + busy + ") may already be using", message);
                    string free = w.Text("panelWebDBNetMedia_TB_DocBribeliaNet");
                    Assert.NotEqual(busy.ToString(), free);
                    Assert.Contains("(" + free + ") can be used", message);

                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNet", "12010");
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaMedia", "12010");
                    w.Click("buttonNext");
                    // Control and Media ports may not be equal: 12010 for both is refused, then
                    // 12011 for Media is accepted.
                    Assert.Equal("SMMOSS Media Service Control Port,SMMOSS Control Service Port can't be same.", w.Answer(DialogResult.OK));
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaMedia", "12011");

                    w.Click("bribeliaCheckBox1");
                    w.Type("panelWebDBNetMedia_TB_AccountName", "root");
                    w.Type("panelWebDBNetMedia_TB_AccountPassword", "secret");
                    w.Click("buttonNext");
                    Assert.Equal("Your Account Name must like Domain or Machine\\User Name.", w.Answer(DialogResult.OK));
                    w.Type("panelWebDBNetMedia_TB_AccountName", "ELSEWHERE\\root");
                    w.Click("buttonNext");
                    Assert.Equal("Invalid domain for installing the Manager.", w.Answer(DialogResult.OK));
                    w.Type("panelWebDBNetMedia_TB_AccountName", ".\\no-such-account");
                    w.Click("buttonNext");
                    Assert.Equal("Invalid User Name or Password.", w.Answer(DialogResult.OK));
                    Assert.Equal("panelWebDBNetMedia", w.Field("page"));

                    // The current user on this machine passes all three account checks, and the
                    // port change to 8090 flows into the files checked below.
                    w.Type("panelWebDBNetMedia_TB_AccountName", Dns.GetHostName() + "\\" + Environment.UserName);
                    w.Type("panelWebDBNetMedia_TB_ApacheTomcat", "8090");
                    w.Click("buttonNext");
                    Assert.True(w.WaitForPage("panelInstService"));

                    string vault = Manager(host);
                    string job = Path.Combine(vault, "SMMOSSControl", "etc", "smmoss-job.properties");
                    // The page's values land in each service's property files; the account name
                    // and password are stored encrypted and must decrypt back to what was typed.
                    Assert.Equal("12010", Property(job, "Smmoss.JobPort"));
                    Assert.Equal("localhost", Property(job, "Smmoss.JobHost"));
                    Assert.Equal(Dns.GetHostName() + "\\" + Environment.UserName, Decrypt(Property(job, "Smmoss.ADUser")));
                    Assert.Equal("secret", Decrypt(Property(job, "Smmoss.ADPassword")));
                    Assert.Equal("12011", Property(Path.Combine(vault, "SMMOSSMedia", "etc", "smmoss-media.properties"), "Smmoss.MediaPort"));
                    Assert.Equal("8090", Property(Path.Combine(vault, "WasCE", "var", "config", "config-substitutions.properties"), "HTTPPortPrimary"));
                    string web = Path.Combine(vault, "WasCE", "repository", "smmoss", "smmoss", "2.0", "smmoss-2.0.war", "WEB-INF");
                    Assert.Equal("8090", Property(Path.Combine(web, "smmoss-web.properties"), "Smmoss.WebPort"));
                    Assert.Equal("12010", Property(Path.Combine(web, "smmoss-web.properties"), "Smmoss.JobPort"));
                    Assert.Equal("False", Property(Path.Combine(web, "docave-sp.properties"), "Jdbc.Password.Encrypted"));
                    // index.html points at the machine's host name on the chosen port.
                    Assert.Contains("URL=http://" + Dns.GetHostName() + ":8090/", File.ReadAllText(Path.Combine(vault, "WasCE", "index.html")));
                    // The package's smmoss.cfg keeps SMMOSSJobService="1";
                    // NoControlServiceInPackage_TestButtonTriesTheServer sets it to 0.
                    Assert.Contains("SMMOSSJobService=\"1\"", File.ReadAllText(Path.Combine(vault, "data", "smmoss.cfg")));

                    // All three state labels must read Started and each service key's Status value
                    // must be 4 before Finish appears.
                    Assert.True(w.WaitFor("panelInstService_LB_WasCEState", "Started"));
                    Assert.Equal("Started", w.Text("panelInstService_LB_DBState"));
                    Assert.Equal("Started", w.Text("panelInstService_LB_MediaState"));
                    foreach (string service in new string[] { "SMMOSSControlServer", "SMMOSSMediaServer", "SMMOSSWebServer" })
                    {
                        Assert.Equal(4, w.Value(Services + service, "Status"));
                    }
                    Assert.True(w.WaitFor("buttonNext", "Finish"));
                    w.Click("buttonNext");
                    Assert.True(w.WaitForExit());
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Reverses the setup's encryption of stored account values: Base64 text decrypted with DES
        /// using the same ASCII bytes as key and IV, with the result read as UTF-8.
        /// </summary>
        private static string Decrypt(string text)
        {
            byte[] key = Encoding.ASCII.GetBytes("KEY_HERE");
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(key, key).TransformFinalBlock(data, 0, data.Length));
            }
        }

        [Fact]
        public void Https_MakesKeystore_SwitchesConnectors()
        {
            Host host = new Host("ManagerSetup");
            using (Wizard w = host.Start())
            {
                ToConfiguration(w, host);
                // Turning on HTTPS switches the default port field to 8443.
                w.Click("panelWebDBNetMedia_CB_EnableHttp");
                Assert.Equal("8443", w.Text("panelWebDBNetMedia_TB_ApacheTomcat"));
                w.Click("buttonNext");
                Assert.True(w.WaitForPage("panelInstService"));
                Assert.Contains("URL=https", File.ReadAllText(Path.Combine(Manager(host), "WasCE", "index.html")));

                // keytool lists the alias from the keystore the setup created; a PrivateKeyEntry
                // shows the key pair was made there, and exit code 0 that the store password opens
                // it. Output is read before WaitForExit.
                ProcessStartInfo list = new ProcessStartInfo("keytool", "-list -alias RalmeNoDocBribelia -storepass KEYSTORE_PASSWORD -keystore \"" + Manager(host) + "/WasCE/var/security/keystores/defaultServer.keystore\"");
                list.UseShellExecute = false;
                list.RedirectStandardOutput = true;
                using (Process keytool = Process.Start(list))
                {
                    Assert.Contains("PrivateKeyEntry", keytool.StandardOutput.ReadToEnd());
                    keytool.WaitForExit();
                    Assert.Equal(0, keytool.ExitCode);
                }

                XmlDocument config = new XmlDocument();
                config.Load(Path.Combine(Manager(host), "WasCE", "var", "config", "config.xml"));
                // In config.xml the SSL connector must load with the keystore path relative to the
                // server folder and an {encrypted} password, while the plain connector is set not
                // to load.
                XmlElement ssl = (XmlElement)config.SelectSingleNode("//*[@name='TomcatWebSSLConnector']");
                Assert.Equal("true", ssl.GetAttribute("load"));
                Assert.Equal("var/security/keystores/defaultServer.keystore", ssl.SelectSingleNode("*[@name='keystoreFile']").InnerText);
                Assert.Matches("^{encrypted}.+", ssl.SelectSingleNode("*[@name='keystorePass']").InnerText);
                Assert.Equal("false", ((XmlElement)config.SelectSingleNode("//*[@name='TomcatWebConnector']")).GetAttribute("load"));
                Assert.True(w.WaitFor("buttonNext", "Finish"));
            }
        }

        [Fact]
        public void NoControlServiceInPackage_TestButtonTriesTheServer()
        {
            // A private copy of the manager package, so its smmoss.cfg can be edited without
            // touching the shared sample.
            string package = Path.Combine(Path.GetTempPath(), "smmoss-package-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Host.CopyFolder(Path.Combine(Host.Root, "stubs", "packages", "manager"), package);
            string cfg = Path.Combine(package, "SnapManager for SharePoint Server", "VaultServer", "data", "smmoss.cfg");
            // With SMMOSSJobService="0" the configuration page shows the Test button, tried here
            // against the listener below.
            File.WriteAllText(cfg, File.ReadAllText(cfg).Replace("SMMOSSJobService=\"1\"", "SMMOSSJobService=\"0\""));
            Host host = new Host("ManagerSetup", package);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                using (Wizard w = host.Start())
                {
                    ToConfiguration(w, host);
                    Assert.True(w.Visible("buttonTest"));
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNetHostName", "127.0.0.1");
                    w.Type("panelWebDBNetMedia_TB_DocBribeliaNet", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
                    // Test succeeds while the listener accepts and fails with a message naming the
                    // address once it is stopped.
                    w.Click("buttonTest");
                    Assert.Contains("successful", w.Answer(DialogResult.OK));
                    listener.Stop();
                    w.Click("buttonTest");
                    Assert.StartsWith("Unable to communicate to the server (\"127.0.0.1\")", w.Answer(DialogResult.OK));
                }
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
