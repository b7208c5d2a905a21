/*
 * Uninstalls, starts and stops a fixed set of Windows services for an installer. When the class is
 * first used, static fields load the install path and three attributes of the first Parameter
 * element. Every uninstall method builds its batch path from that install path. Uninstallserver
 * checks four services by display name and runs each one's uninstall batch in turn, logging every
 * step and stopping at the first failure. The other uninstall methods each run a single batch
 * unconditionally. StartService and StopService walk all installed services and act on the same
 * four display names according to their status.
 */
using System;
using System.ServiceProcess;
using System.Xml;
using System.Diagnostics;

namespace ElbeTix
{
    /// <summary>
    /// Summary description for QuareLinServiceFunctions.
    /// </summary>
    public class QuareLinServiceFunctions
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public QuareLinServiceFunctions()
        {

        }

        /// <summary>
        /// Uninstall the services.
        /// </summary>
        public static void Uninstallserver()
        {
            try
            {
                
                // The local root and Parameter hide the static fields of the same names, so only
                // the three string fields are refreshed; a missing element or attribute throws
                // into the outer catch.
                XmlElement root = (XmlElement)NetGetParameter.Readdocave();
                XmlElement Parameter = (XmlElement)root.GetElementsByTagName("Parameter")[0];
                QuareLinServiceFunctions.DocBribeliaJob = Parameter.Attributes["SMMOSSJobService"].Value;
                QuareLinServiceFunctions.DocBribeliaMedia = Parameter.Attributes["SMMOSSMediaService"].Value;
                QuareLinServiceFunctions.DocBribeliaWFE = Parameter.Attributes["SMMOSSWFEService"].Value;
                // Order is web, database, network, then media; any block that fails logs and
                // returns, leaving later services installed and skipping docsave.
                if (NetGetParameter.IsInstalled("RalmeNo DocBribelia Web Service"))
                {
                    try
                    {
                        GaldaLorInstall.mylog.WriteEntry("begin to Uninstall DocBribeliaWeb Service");
                        Process p = new Process();
                        // The batch gets its own folder as both argument and working directory,
                        // and WaitForExit blocks, so each service is handled only after the
                        // previous batch ends.
                        p.StartInfo.FileName = path + @"\WasCE\bin\uninstall.bat";
                        p.StartInfo.Arguments = path + @"\WasCE\bin\";
                        p.StartInfo.WorkingDirectory = path + @"\WasCE\bin\";
                        p.StartInfo.UseShellExecute = false;
                        p.Start();
                        p.WaitForExit();
                        p.Dispose();
                        GaldaLorInstall.mylog.WriteEntry("SMMOSS Service was uninstalled");
                    }
                    catch (Exception exx)
                    {
                        GaldaLorInstall.mylog.WriteEntry("Error write browsing information: " + exx.ToString(), EventLogEntryType.Error); return;
                    }
                    // Written only when the try above completed, since its catch returns first.
                    GaldaLorInstall.mylog.WriteEntry("tomcat uninstall was Finished");
                }
                if (NetGetParameter.IsInstalled("RalmeNo DocBribelia Database Service"))
                {
                    try
                    {
                        GaldaLorInstall.mylog.WriteEntry("begin to uninstall DocBribeliaDatabase service");
                        Process p = new Process();
                        // UseShellExecute is left at its default in this block, while the other
                        // three blocks set it to false.
                        p.StartInfo.FileName = path + @"\MySQL\bin\uninstall.bat";
                        p.StartInfo.Arguments = path + @"\MySQL\bin\";
                        p.StartInfo.WorkingDirectory = path + @"\MySQL\bin\";
                        p.Start();
                        p.WaitForExit();
                        p.Dispose();
                        GaldaLorInstall.mylog.WriteEntry("DB service was uninstalled");
                    }
                    catch (Exception exx)
                    {
                        GaldaLorInstall.mylog.WriteEntry("DB server uninstall error write browsing information: " + exx.ToString(), EventLogEntryType.Error); return;
                    }
                    GaldaLorInstall.mylog.WriteEntry("DB Uninstall was Finished");
                }
                if (NetGetParameter.IsInstalled("RalmeNo DocBribelia Network Service"))
                {
                    try
                    {
                        GaldaLorInstall.mylog.WriteEntry("begin to uninstall DocBribeliaNetwork service");
                        Process p = new Process();
                        p.StartInfo.FileName = path + @"\DocBribeliaNet\bin\uninstall.bat";
                        p.StartInfo.Arguments = path + @"\DocBribeliaNet\bin\";
                        p.StartInfo.WorkingDirectory = path + @"\DocBribeliaNet\bin\";
                        p.StartInfo.UseShellExecute = false;
                        p.Start();
                        p.WaitForExit();
                        p.Dispose();
                        GaldaLorInstall.mylog.WriteEntry("DocBribeliaNet service was uninstalled");
                    }
                    catch (Exception exx)
                    {
                        GaldaLorInstall.mylog.WriteEntry("DocBribeliaNet server uninstall error write browsing information: " + exx.ToString(), EventLogEntryType.Error); return;
                    }
                    GaldaLorInstall.mylog.WriteEntry("DocBribeliaNet Uninstall was Finished");
                }
                if (NetGetParameter.IsInstalled("RalmeNo DocBribelia Media Service"))
                {
                    try
                    {
                        GaldaLorInstall.mylog.WriteEntry("begin to uninstall DocBribeliaMedia service");
                        Process p = new Process();
                        p.StartInfo.FileName = path + @"\DocBribeliaMedia\bin\uninstall.bat";
                        p.StartInfo.Arguments = path + @"\DocBribeliaMedia\bin\";
                        p.StartInfo.WorkingDirectory = path + @"\DocBribeliaMedia\bin\";
                        p.StartInfo.UseShellExecute = false;
                        p.Start();
                        p.WaitForExit();
                        p.Dispose();
                        GaldaLorInstall.mylog.WriteEntry("DocBribeliaMedia service was uninstalled");
                    }
                    catch (Exception exx)
                    {
                        GaldaLorInstall.mylog.WriteEntry("DocBribeliaMedia server uninstall error write browsing information: " + exx.ToString(), EventLogEntryType.Error); return;
                    }
                    GaldaLorInstall.mylog.WriteEntry("DocBribeliaMedia Uninstall was Finished");
                }
                // Runs only after every installed service was handled without an exception.
                NetGetParameter.docsave();
            }
            
            catch (Exception ex)
            {
                GaldaLorInstall.mylog.WriteEntry("Uninstall Services Error information: " + ex.ToString(), EventLogEntryType.Error); return;
            }
            // Written only on full success, since every catch above returns before this line.
            GaldaLorInstall.mylog.WriteEntry("servers uninstall Finished");
        }


        /// <summary>
        /// Uninstall the patch service.
        /// </summary>
        public static void uninstalldocavepatch()
        {
            // Runs the batch without checking whether the service is installed; on an exception
            // the completion message is skipped.
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = path + @"\DocBribeliaPatch\bin\uninstall.bat";
                p.StartInfo.Arguments = path + @"\DocBribeliaPatch\bin\";
                p.StartInfo.WorkingDirectory = path + @"\DocBribeliaPatch\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("uninstall DocBribeliaPatch service");
            }
            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("DocBribeliaPatch server uninstall error information: " + exc.ToString(), EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("DocBribeliaPatch Uninstall Finished");
        }


        /// <summary>
        /// Uninstall the derby.
        /// </summary>
        public static void uninstalldocavederby()
        {
            try
            {
                Process p = new Process();
                // Unlike most batches here, this one gets no argument, only its working directory.
                p.StartInfo.FileName = path + @"\Derby\bin\uninstall.bat";
                p.StartInfo.WorkingDirectory = path + @"\Derby\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("uninstall DB service");
            }

            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("DB server uninstall error information: " + exc.ToString(), EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("DB Uninstall Finished");
        }

        /// <summary>
        /// Uninstall the mysql.
        /// </summary>
        public static void uninstalldocavemysql()
        {
            try
            {
                Process p = new Process();
                // Same database batch as in Uninstallserver, but here with UseShellExecute set to
                // false and no installed check.
                p.StartInfo.FileName = path + @"\MySQL\bin\uninstall.bat";
                p.StartInfo.Arguments = path + @"\MySQL\bin\";
                p.StartInfo.WorkingDirectory = path + @"\MySQL\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("uninstall DB service");
            }

            catch (Exception exc)
            {
                // Nothing follows the catch, so no return is needed, and no completion message is
                // written even on success.
                GaldaLorInstall.mylog.WriteEntry("DB server uninstall error information: " + exc.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Uninstall the net.
        /// </summary>
        public static void uninstalldocavenet()
        {
            try
            {
               Process p = new Process();
                // Same batch as the network block of Uninstallserver, run without the installed
                // check.
                p.StartInfo.FileName = path + @"\DocBribeliaNet\bin\uninstall.bat";
                p.StartInfo.Arguments = path + @"\DocBribeliaNet\bin\";
                p.StartInfo.WorkingDirectory = path + @"\DocBribeliaNet\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("uninstall DocBribeliaNet service");
            }
            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("DocBribeliaNet server uninstall error information: " + exc.ToString(), EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("DocBribeliaNet Uninstall Finished");
        }

        /// <summary>
        /// Uninstall the media.
        /// </summary>
        public static void uninstalldocavemedia()
        {
            try
            {
                 Process p = new Process();
                // Same batch as the media block of Uninstallserver, run without the installed
                // check.
                p.StartInfo.FileName = path + @"\DocBribeliaMedia\bin\uninstall.bat";
                p.StartInfo.Arguments = path + @"\DocBribeliaMedia\bin\";
                p.StartInfo.WorkingDirectory = path + @"\DocBribeliaMedia\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("uninstall DocBribeliaMedia service");
            }
            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("DocBribeliaMedia server uninstall error information: " + exc.ToString(), EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("DocBribeliaMedia Uninstall Finished");
        }

        /// <summary>
        /// Uninstall the tomcat.
        /// </summary>
        public static void Uninstalltomcat()
        {
            try
            {
                Process p = new Process();
                // Same batch, argument and folder as the web block of Uninstallserver, but with no
                // installed check.
                p.StartInfo.FileName = path + @"\WasCE\bin\uninstall.bat";
                p.StartInfo.Arguments = path + @"\WasCE\bin\";
                p.StartInfo.WorkingDirectory = path + @"\WasCE\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("Uninstall DocBribeliaWeb Service");
            }
            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("Tomcat Uninstall Error information: " + exc.ToString(), EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("DocBribeliaWeb uninstall Finished");
        }

        /// <summary>
        /// Runs the same web batch as Uninstalltomcat, but with no argument and with no completion
        /// entry; errors are logged and the method simply ends.
        /// </summary>
        public static void UninstallWasCE()
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = path + @"\WasCE\bin\uninstall.bat";
                p.StartInfo.WorkingDirectory = path + @"\WasCE\bin\";
                p.StartInfo.UseShellExecute = false;
                p.Start();
                p.WaitForExit();
                p.Dispose();
                GaldaLorInstall.mylog.WriteEntry("Uninstall WasCE Service");
            }
            catch (Exception exc)
            {
                GaldaLorInstall.mylog.WriteEntry("WasCE uninstall error:" + exc.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Static initializers run in textual order on first use of the class, so path and root
        /// exist before Parameter and the three strings. If reading the document or any attribute
        /// fails, the type initializer throws TypeInitializationException, and every later use of
        /// the class throws it again.
        /// </summary>
        public static string path = NetGetParameter.installpath();  //SMMOSS path
        public static XmlElement root = (XmlElement)NetGetParameter.Readdocave();
        public static XmlElement Parameter = (XmlElement)root.GetElementsByTagName("Parameter")[0];
        public static string DocBribeliaJob = Parameter.Attributes["SMMOSSJobService"].Value;
        public static string DocBribeliaMedia = Parameter.Attributes["SMMOSSMediaService"].Value;
        public static string DocBribeliaWFE = Parameter.Attributes["SMMOSSWFEService"].Value;

        #region startservice
        /// <summary>
        /// Start the services.
        /// </summary>
        public static void StartService()
        {
           try
            {
                // GetServices returns a snapshot of all services; each of the four checks has its
                // own try, so failing to start one service skips neither the other checks nor the
                // rest of the loop.
                ServiceController [] ss = ServiceController.GetServices();//get all the services installed
                foreach (ServiceController s in ss)
                {
                    try
                    {
                        // Only a Stopped service is started; Start does not wait for the Running
                        // state, and Refresh reloads the cached status after the request.
                        if ((s.DisplayName == "RalmeNo DocBribelia Web Service") && (s.Status.Equals(ServiceControllerStatus.Stopped)))
                        {

                            s.Start();//start the DocBribeliaWeb
                            s.Refresh();
                            GaldaLorInstall.mylog.WriteEntry("Ralmeno DocBribeliaWeb start");

                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the full exception text at the default entry type, and the loop
                        // carries on.
                        GaldaLorInstall.mylog.WriteEntry(ex.ToString());
                    }
                    try
                    {
                        if (s.DisplayName == ("RalmeNo DocBribelia Database Service") && (s.Status.Equals(ServiceControllerStatus.Stopped)))
                        {

                            s.Start();//start the DocBribeliaDatabase
                            s.Refresh();
                            GaldaLorInstall.mylog.WriteEntry("RalmeNo DocBribelia Database Service start");

                        }
                    }
                    catch (Exception ex)
                    {
                        GaldaLorInstall.mylog.WriteEntry(ex.ToString());
                    }
                    try
                    {
                        if (s.DisplayName == ("RalmeNo DocBribelia Network Service") && (s.Status.Equals(ServiceControllerStatus.Stopped)))
                        {

                            s.Start();//start the DocBribeliaNet
                            s.Refresh();
                            GaldaLorInstall.mylog.WriteEntry("RalmeNo DocBribelia Network Service start");

                        }
                    }
                    catch (Exception ex)
                    {
                        GaldaLorInstall.mylog.WriteEntry(ex.ToString());
                    }
                    try
                    {
                        if (s.DisplayName == ("RalmeNo DocBribelia Media Service") && (s.Status.Equals(ServiceControllerStatus.Stopped)))
                        {

                            s.Start();//start the DocBribeliaMedia
                            s.Refresh();
                            GaldaLorInstall.mylog.WriteEntry("RalmeNo DocBribelia Media Service start");

                        }
                    }
                    catch (Exception ex)
                    {
                        GaldaLorInstall.mylog.WriteEntry(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only if GetServices or the enumeration itself throws; only the message
                // is logged, and the final entry is skipped.
                GaldaLorInstall.mylog.WriteEntry("Error write browsing information: " + ex.Message, EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("servers started");
        }

        #endregion
        #region stopservice
        /// <summary>
        /// Stop the services.
        /// </summary>
        public static void StopService()
        {
            try
            {
                // Unlike StartService, the whole loop shares one try.
                ServiceController[] ss = ServiceController.GetServices();
                foreach (ServiceController s in ss)
                {
                    // One combined condition stops any of the four services that is Running; a
                    // service in another state, such as Paused or StartPending, is left alone.
                    if (((s.DisplayName == "RalmeNo DocBribelia Web Service") && (s.Status.Equals(ServiceControllerStatus.Running))) || ((s.DisplayName == ("RalmeNo DocBribelia Database Service")) && (s.Status.Equals(ServiceControllerStatus.Running))) || ((s.DisplayName == ("RalmeNo DocBribelia Network Service")) && (s.Status.Equals(ServiceControllerStatus.Running))) || ((s.DisplayName == ("RalmeNo DocBribelia Media Service")) && (s.Status.Equals(ServiceControllerStatus.Running))))
                    {
                        // Stop returns without waiting for the Stopped state; an exception here
                        // ends the whole loop, so later services stay running and 'servers
                        // stopped' is not logged.
                        s.Stop();
                        s.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                GaldaLorInstall.mylog.WriteEntry("Error write browsing information: " + ex.Message, EventLogEntryType.Error); return;
            }
            GaldaLorInstall.mylog.WriteEntry("servers stopped");
        }
        #endregion
    }
}
