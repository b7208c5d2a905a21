#region Namespaces

using System;
using System.Collections;
using System.Diagnostics;
using System.DirectoryServices;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Xml;
#endregion

namespace ElbeTix
{
    public class TempConfig
    {
        #region Methods
        /// <summary>
        /// get the sharepoint2007 address
        /// </summary>
        /// <returns>string the sharepoint2007 address</returns>
        public string GetWebSitePhysicalPath07()
        {
            RegistryKey Key_rk = null;
            try
            {
                // Returns null when the key or its Location value is absent, because the resulting
                // null dereference lands in the catch. The using block disposes the subkey.
                Key_rk = Registry.LocalMachine;
                using (RegistryKey rkSubKey = Key_rk.OpenSubKey(@"Software\Microsoft\Shared Tools\Web Server Extensions\12.0"))
                {
                    return rkSubKey.GetValue("Location").ToString();
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (Key_rk != null)
                {
                    Key_rk.Close();
                }
            }
        }
        /// <summary>
        /// judge get the virtual directory information have been existed in the configuration file
        /// </summary>
        /// <param name="xe"> vd element</param>
        /// <param name="value">vd name</param>
        /// <returns></returns>
        public bool BeExist(XmlElement xe, string value)
        {
            // Compares the Value attribute of each direct child, case-sensitively. The foreach
            // casts every child to XmlElement, so a comment or text node among the children throws
            // InvalidCastException.
            foreach (XmlElement temp in xe.ChildNodes)
            {
                if (temp.HasAttribute("Value") && temp.GetAttribute("Value") == value)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// restart application pool according to the virtual servers' id
        /// </summary>
        /// <param name="IISId">the web application id</param>
        public void restartApp(Int32 IISId, EventLog mylog)
        {
            try
            {
                ArrayList poolnames = new ArrayList();
                DirectoryEntry iis = new DirectoryEntry("IIS://localhost/W3SVC/" + IISId + "/root");
                DirectoryEntries apps = iis.Parent.Parent.Children;  //Application Pool Entry
                DirectoryEntries entries;

                foreach (DirectoryEntry temp in apps)
                {
                    if (temp.SchemaClassName.Equals("IIsApplicationPools"))
                    {
                        entries = temp.Children;
                        foreach (DirectoryEntry entry in entries)
                        {
                            if (entry.Name.Equals(iis.Properties["AppPoolId"].Value.ToString()) && !poolnames.Contains(entry.Name))
                            {
                                poolnames.Add(entry.Name);
                                entry.Invoke("Stop");
                                entry.Invoke("Start");
                            }


                        }

                    }
                }


            }
            catch (Exception)
            {
                mylog.WriteEntry("Error in restarting application pool for VS:" + IISId);
            }
        }
        /// <summary>
        /// restart sharePoint pool
        /// </summary>
        public void restartSharepointPool(EventLog mylog)
        {
            try
            {
                // Restarts every pool with the fixed name below found under an IIsApplicationPools
                // container of W3SVC. Unlike restartApp, it logs the exception message.
                DirectoryEntry iis = new DirectoryEntry("IIS://localhost/W3SVC");
                DirectoryEntries apps = iis.Children;  //Application Pool Entry

                foreach (DirectoryEntry temp in apps)
                {
                    if (temp.SchemaClassName.Equals("IIsApplicationPools"))
                    {
                        foreach (DirectoryEntry pool in temp.Children)
                        {
                            if (pool.Name.Equals("MSSharePointPortalAppPool"))
                            {
                                pool.Invoke("Stop");
                                pool.Invoke("Start");
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                mylog.WriteEntry("Error in restarting sharepoint pool:" + e.Message);
            }
        }

        /// <summary>
        /// get the share point 03 physical path
        /// </summary>
        /// <returns>string the sharepoint 03 physical path</returns>
        public static string GetWebSitePhysicalPath03()
        {
            RegistryKey Key_rk = null;
            try
            {
                // Does the same lookup as GetWebSitePhysicalPath07, but for the 6.0 key and
                // without needing an instance.
                Key_rk = Registry.LocalMachine;
                using (RegistryKey rkSubKey = Key_rk.OpenSubKey(@"SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\6.0"))
                {
                    return rkSubKey.GetValue("Location").ToString();
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (Key_rk != null)
                {
                    Key_rk.Close();
                }
            }
        }
        /// <summary>
        /// start the communication service if it is stopped
        /// </summary>
        public static void start()
        {
            try
            {
                // Starts the service with this display name only when it is Stopped. Start returns
                // without waiting for the service to run, and Refresh only updates the cached
                // status. Other states, a missing service and any exception are all ignored
                // silently.
                ServiceController[] sc = ServiceController.GetServices();
                foreach (ServiceController s in sc)
                {
                    if (s.DisplayName == "RalmeNo DocBribelia5 Communication Service" && s.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        s.Start();
                        s.Refresh();
                        break;
                    }

                }
            }
            catch
            {
            }
            
        }
        #endregion
    }
}
