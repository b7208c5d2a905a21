/*
 * Starts the installer form. Main registers a handler that logs unhandled exceptions, turns the
 * first argument into a path to Data.cab, and checks VistaSecurity.IsAdmin. If that returns false,
 * it calls RestartElevated with the path and returns; otherwise it runs ClientInstallation with
 * the path.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace ElbeTix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                // With no arguments, Main does nothing and no form is shown.
                if (arg.Length != 0)
                {
                    string path=string.Empty;
                    try
                    {
                        if (arg.Length > 0)
                        {
                            // A folder such as "C:\Setup" becomes "C:\Setup\Data.cab". A
                            // three-character root such as "D:\" loses its trailing character and
                            // becomes "D:\Data.cab". Shorter arguments leave the path empty.
                            if (arg[0].Length > 3)
                            {
                                path = System.IO.Path.Combine(arg[0], "Data.cab");
                            }
                            else if (arg[0].Length == 3)
                            {
                                path = arg[0].Substring(0, arg[0].Length - 1) + "\\Data.cab";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ClientInstallation.mylog.WriteEntry("Argument error:" + ex.ToString(), EventLogEntryType.Error);
                        System.Windows.Forms.Application.Exit();
                        return;
                    }

                    try
                    {
                        // An exception from these calls is swallowed, and the form then runs in
                        // the current process.
                        if (!VistaSecurity.IsAdmin())
                        {
                            VistaSecurity.RestartElevated(path);
                            return;
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // This must be called before any window is created, so it comes before Run.
                    System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                    System.Windows.Forms.Application.Run(new ClientInstallation(path));
                }
            }
            catch (Exception ex)
            {
                ClientInstallation.mylog.WriteEntry("Main Function Error." + ex.ToString(), EventLogEntryType.Error);
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // The cast assumes the thrown object is an Exception.
            Exception e = (Exception)args.ExceptionObject;
            ClientInstallation.mylog.WriteEntry("UnException" + e.ToString(), EventLogEntryType.Error); 
        }
    }
}
