/*
 * Static probes that inspect the local machine for an installer. Registry lookups decide whether
 * SQL Server, the SharePoint timer services and other products are present, WMI reports free disk
 * space, and Environment lookups return standard shell folders. The methods share no state, and
 * most open HKEY_LOCAL_MACHINE afresh on every call. Failure handling differs by method: several
 * catch everything and return false or null, some log to the EventLog passed in, and HasSqlServer
 * and CheckFreeSpace let exceptions reach the caller. CheckSharepointVersion alone shows a message
 * box, and it logs through ClientInstallation.mylog rather than through a parameter.
 */
#region Namespaces

using System;
using System.Windows.Forms;
using System.Diagnostics;
using ElbeTix;
using Microsoft.Win32;
using System.IO;
using System.Management;
#endregion

namespace ElbeTix
{
    /// <summary>
    /// Every member is static, and the constructor sets up nothing, so an instance carries no
    /// state.
    /// </summary>
    public class DrameLix
    {
        #region Constructors declaration

        public DrameLix()
        { }
        #endregion

        #region Methods
        /// <summary>
        /// judge if the product already installed
        /// </summary>
        /// <param name="ProductCliName">the clintName ex: ralmeno</param>
        /// <param name="ProductName">the productname ex: MOSS/SP2003/eRoom/Notes/Documentum/Filenet </param>
        /// <returns>boolean</returns>
        public static bool JudgeHasProduct(string ProductCliName,string ProductName)
        {
            // Opens HKLM\Software\<ProductCliName>\<ProductName>; for example ("ralmeno", "MOSS")
            // opens Software\ralmeno\MOSS. It returns true only when that key exists and has a
            // value named path. The key is opened writable, so refused write access throws; a
            // missing path value also throws when ToString is called on it. The catch turns both
            // cases into false.
            string path = "";
            try
            {
                //judge if the product already installed
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey ProductKey = LocalMachine.OpenSubKey(@"Software\" + ProductCliName + @"\" + ProductName, true);
                if (ProductKey != null)
                {
                    path = ProductKey.GetValue("path").ToString();

                    if (path != null)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// check if this agnet machine has sharepoint 2003 or 2007
        /// </summary>
        /// <returns></returns>
        public static string HasSharepoint(EventLog el)
        {
            // Maps two service keys under CurrentControlSet\Services to a tag. Both SPTimer and
            // SPTimerV3 give "sp03&sp07", only SPTimer gives "sp03", only SPTimerV3 gives "sp07",
            // and neither gives null. An exception is written to el as an error and also yields
            // null, so null stands for both absence and failure.
            try
            {
                getagentsysteminfo.CPU_INFO k=new getagentsysteminfo.CPU_INFO();
                getagentsysteminfo.GetSystemInfo(ref k);
                RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey Key_sp03 = null;
                RegistryKey Key_sp07 = null;
                 Key_sp03 = LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SPTimer");
                  Key_sp07 = LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SPTimerV3");
                 
                  if (Key_sp03 != null && Key_sp07 != null)
                      return "sp03&sp07";
                  if (Key_sp03 != null && Key_sp07 == null)
                      return "sp03";
                  if (Key_sp03 == null && Key_sp07 != null)
                      return "sp07";
                  return null;
            }
            catch (Exception e)
            {
                el.WriteEntry("Failed in HasSharepoint():" + e.Message, EventLogEntryType.Error);
            }
            return null;
        }

        /// <summary>
        /// check if this agent machine has sqlserver or not
        /// </summary>
        /// <returns>boolean true has false not</returns>
        public static bool HasSqlServer()
        {
            bool has = false;
            // GetSystemInfo fills k, and its dwOemId picks the registry views to check. The branch
            // marked for x64 checks both the Wow6432Node and native views; otherwise only the
            // native view is checked and the two 64-bit variables stay null. Nothing in this
            // method catches, so registry exceptions reach the caller.
            getagentsysteminfo.CPU_INFO k = new getagentsysteminfo.CPU_INFO();
            getagentsysteminfo.GetSystemInfo(ref k);


            
            RegistryKey sql32_2000=null;
            RegistryKey sql32_other=null;


            RegistryKey sql64_2000=null;
            RegistryKey sql64_other=null;

            //for windows x64
            if (k.dwOemId == 9)
            {
                sql32_2000 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\MSSQLServer\Setup");
                sql32_other = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Microsoft SQL Server");

                sql64_2000 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\Setup");
                sql64_other = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server");
            }
            else
            {
                sql32_2000 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\Setup");
                sql32_other = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server");
            }
       


            // Returns true at the first opened key that carries its marker value name: SQLPath
            // under MSSQLServer\Setup, or InstalledInstances under Microsoft SQL Server. The
            // 32-bit view is checked before the 64-bit view. Only value names are compared, not
            // their data, so an empty InstalledInstances still counts.
            if (sql32_2000 != null || sql32_other != null || sql64_2000 != null || sql64_other!=null)
            {
                //judge sqlserver2000
                if (sql32_2000 != null)
                {
                    foreach (string keyname in sql32_2000.GetValueNames())
                    {
                        if (keyname == "SQLPath")
                        {
                            has = true;
                            return has;

                        }
                    }
                }
                //judge sqlserver2005/2008
                if (sql32_other!= null)
                {
                    foreach (string keyname in sql32_other.GetValueNames())
                    {
                        if (keyname == "InstalledInstances")
                        {
                            has = true;
                            return has;

                        }
                    }
                }
                //judge sqlserver2000
                if (sql64_2000 != null)
                {
                    foreach (string keyname in sql64_2000.GetValueNames())
                    {
                        if (keyname == "SQLPath")
                        {
                            has = true;
                            return has;

                        }
                    }
                }
                //judge sqlserver2005/2008
                if (sql64_other != null)
                {
                    foreach (string keyname in sql64_other.GetValueNames())
                    {
                        if (keyname == "InstalledInstances")
                        {
                            has = true;
                            return has;

                        }
                    }
                }

                // Reached when at least one key exists but none carries its marker value name.
                return has;
            }

            return false;
        }
        /// <summary>
        /// Reset Eventlog
        /// </summary>
        public static void SetEventLog(EventLog mylog, string EventlogName)
        {
            // Opens the Eventlog service entry for EventlogName writable. Retention 0 lets that
            // log overwrite old events as needed, and MaxSize caps it at 4 × 1024 × 1024 bytes.
            // These settings change the named log's configuration; mylog is only used to report
            // the outcome.
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey EventLog = LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Eventlog\" + EventlogName, true);

                if (EventLog != null)
                {
                    EventLog.SetValue("Retention", 0);
                    EventLog.SetValue("MaxSize", 4194304);//4M
                    EventLog.Close();
                    LocalMachine.Close();
                }
                else
                {
                    // A missing log key is written as an information entry, not an error, and
                    // nothing is changed.
                    mylog.WriteEntry("Can not find SYSTEM\\CurrentControlSet\\Services\\Eventlog");
                }
            }
            catch (Exception e)
            {
                mylog.WriteEntry("Fail to change EventLog " + e.ToString(), EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// get the company information: type organization or name
        /// </summary>
        /// <param name="type">the information type nameor organization</param>
        /// <returns>string the information type</returns>
        public static string CompanyInformation(string type, EventLog el)
        {
            // Returns RegisteredOwner when type is "name" and RegisteredOrganization when it is
            // "organization". The match is case-sensitive, so "Name" or any other type returns
            // null, as does an absent value.
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                // Opening writable means refused write access throws here. That, or a missing key
                // leaving CurrentVersion null, ends in the catch, which logs to el and returns
                // null.
                RegistryKey CurrentVersion = LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", true);
                string registeredname = CurrentVersion.GetValue("RegisteredOwner")?.ToString();
                string registeredorganization = CurrentVersion.GetValue("RegisteredOrganization")?.ToString();
                if (type == "name" && registeredname != null)
                {
                    return registeredname;
                }
                else if (type == "organization" && registeredorganization != null)
                {
                    return registeredorganization;
                }
                return null;
            }
            catch (Exception e)
            {
                el.WriteEntry("Failed in CompanyInformation():" + e.Message, EventLogEntryType.Error);
                return null;
            }
        }
        /// <summary>
        /// write file
        /// </summary>
        /// <param name="pReadByte">bytes</param>
        /// <param name="filename">file name</param>
        /// <returns></returns>
        static private Boolean writeFile(byte[] pReadByte, String fileName)
        {
            // Creates or truncates fileName, then writes the whole array in one call, returning
            // false on any exception. The finally block closes the stream on both paths. Because
            // the file is created before the write, a write that throws still leaves an empty or
            // partial file behind.
            FileStream _FileStream =null;
            try
            {
                _FileStream =
                 new FileStream(fileName, FileMode.Create);
                _FileStream.Write(pReadByte, 0, pReadByte.Length);
            }
            catch
            {
                return false;
            }
            finally
            {
                if (_FileStream != null)
                {
                    _FileStream.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// if this machine hava sharepoint 2007
        /// </summary>
        /// <returns></returns>
        public static bool HasSharepoint07(EventLog mylog)
        {
            // Reports only whether the SPTimerV3 service key exists. An exception while opening it
            // is logged to mylog and then treated like a missing key, giving false.
            RegistryKey LocalMachine = null;
            RegistryKey Key_sp07 = null;
            try
            {
                LocalMachine = Registry.LocalMachine;
                Key_sp07 = LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SPTimerV3");
            }
            catch (Exception e)
            {
                mylog.WriteEntry(e.ToString(), EventLogEntryType.Error);
            }
            if (Key_sp07 == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// check if eroom server installed
        /// </summary>
        /// <param name="mylog"></param>
        /// <returns></returns>
        public static bool HasERoom(EventLog mylog)
        {
            // Scans every subkey of HKCR\Installer\Products, reads each one's ProductName and
            // returns true on an exact, case-sensitive match with the literal below. Each child
            // key is closed right after it is read. A missing Products key throws on
            // GetSubKeyNames; that, like any error during the scan, is logged to mylog and yields
            // false.
            try
            {
                RegistryKey Key_classroot = Registry.ClassesRoot;
                RegistryKey Key_product= Key_classroot.OpenSubKey(@"Installer\Products");
                foreach (string item in Key_product.GetSubKeyNames())
                {
                    RegistryKey Key_childproduct = Key_product.OpenSubKey(item);
                    string result = (string)Key_childproduct.GetValue("ProductName");
                    Key_childproduct.Close();
                    if (result == "eRoom Server")
                    {
                        Key_product.Close();
                        return true;
                    }
                }
                Key_product.Close();
                return false;

            }
            catch (Exception e)
            {
                mylog.WriteEntry(e.ToString(), EventLogEntryType.Error);
                return false;
            }

        }
        /// <summary>
        /// check if notes installed
        /// </summary>
        /// <returns></returns>
        public static bool HasNotes(EventLog el)
        {
            try
            {
                // Only the presence of one fixed, version-specific key decides the result; no
                // values inside it are read.
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey Notes = LocalMachine.OpenSubKey(@"SOFTWARE\Lotus\Notes\6.0");
                if (Notes != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                el.WriteEntry("Failed in HasNotes():" + e.Message, EventLogEntryType.Error);
            }
            return false;
        }
        /// <summary>
        /// check if the driver has enough size
        /// </summary>
        /// <param name="driver">the dirver name ex:c d e</param>
        /// <param name="num">the size</param>
        /// <returns></returns>
        public static bool CheckFreeSpace(string driver, long num)
        {
            // Builds a WMI object path keyed by DeviceID, so "c" becomes
            // win32_logicaldisk.deviceid='c:'. There is no catch, so an unknown drive or a WMI
            // failure in Get reaches the caller as an exception.
            driver = driver + ":";
            long fsize;
            ManagementObject disk;
            disk = new ManagementObject("win32_logicaldisk.deviceid=" + "'" + driver + "'");
            disk.Get();
            // FreeSpace is in bytes, and dividing by 1024 * 1024 truncates it to whole mebibytes,
            // the unit num is compared in. For example, 5,368,709,120 free bytes gives 5120, so
            // num 5120 returns true and num 5121 returns false.
            fsize = Convert.ToInt64(disk["FreeSpace"]) / (1024 * 1024);
            disk.Dispose();
            if (fsize < num)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// get the system 32 path
        /// </summary>
        /// <returns></returns>
        public static string getSystemDirectoryPath()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
        }
        /// <summary>
        /// get my document path
        /// </summary>
        /// <returns></returns>
        public static string getMyDocumentPath()
        {
            // SpecialFolder.Personal is the current user's documents folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }
        /// <summary>
        ///get desktop path
        /// </summary>
        /// <returns></returns>
        public static string GetDesktopPath()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
        }
        /// <summary>
        /// get quicklaunch path
        /// </summary>
        /// <returns></returns>
        public static string GetQuickPath()
        {
            // Returns the current user's Start Menu folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.StartMenu);
        }
        /// <summary>
        /// get program files path
        /// </summary>
        /// <returns></returns>
        public static string GetProgramPath()
        {
            // In a 32-bit process on 64-bit Windows this resolves to the x86 Program Files folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
        }
        /// <summary>
        /// check sharepoint
        /// </summary>
        /// <returns></returns>
        public static string CheckSharePoint()
        {
            // Returns the string "true" when the DLL is missing, when its ProductBuildPart is
            // below 6023, or when any step throws, and an empty string otherwise. With the file
            // absent, iProductVersion stays 0, so the later comparison sets "true" again without
            // changing the result. For example, build part 6219 leaves result empty, while 4518
            // gives "true".
            string result = "";
            try
            {
                int iProductVersion = 0;
                string strCommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                // The path comes from the CommonProgramFiles environment variable, so it follows
                // the process's view of the common files folder.
                string strSharePointDllFile = strCommonProgramFiles + "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
                if (File.Exists(strSharePointDllFile))
                {
                    System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strSharePointDllFile);
                    iProductVersion = fileVersionInfo.ProductBuildPart;
                }
                else
                {
                    result = "true";
                }
                if (iProductVersion < 6023)
                {
                    result = "true";
                }

            }
            catch (Exception)
            {
                result = "true";
            }
            
            return result;
        }
        /// <summary>
        /// check share point version
        /// </summary>
        /// <returns></returns>
        public static bool CheckSharepointVersion()
        {
            // Runs the same check as CheckSharePoint but returns a bool and informs the user. A
            // missing DLL or a build part below 6023 shows a modal error box and returns false;
            // only a present DLL with build part 6023 or higher returns true. Exceptions are not
            // shown to the user; they are written to ClientInstallation.mylog and return false.
            try
            {
                int iProductVersion = 0;
                string strCommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                string strSharePointDllFile = strCommonProgramFiles + "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
                if (File.Exists(strSharePointDllFile))
                {
                    System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strSharePointDllFile);
                    iProductVersion = fileVersionInfo.ProductBuildPart;
                }
                else
                {
                    MessageBox.Show("Please install Microsoft SharePoint 2007 on this machine first prior to installing.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (iProductVersion < 6023)
                {
                    MessageBox.Show("Please install Microsoft SharePoint 2007 on this machine first prior to installing.", "ErrorInformation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception e1)
            {
                ClientInstallation.mylog.WriteEntry("Call CheckSharepointVersion function error:" + e1.ToString(),EventLogEntryType.Error);
                return false;
            }
        }

        #endregion
    }
}
