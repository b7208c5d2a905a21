/*
 * Reads installer-related facts from disk and the registry. GetPackageType scans a properties file
 * under GetParameter07.path for one key. The Has methods and JudgeHasProduct report whether
 * particular registry keys or values exist on the local machine.
 */
using System;
using System.IO;
using System.Management;
using System.Diagnostics;
using Microsoft.Win32;

namespace ElbeTix
{
    public class ConfigFile
    {
        /// <summary>
        /// packagetype is left unchanged if the file or the key is missing. Read errors close the
        /// reader, are logged, and are swallowed. Other errors are rethrown carrying only the
        /// message.
        /// </summary>
        public static void GetPackageType(ref string packagetype,EventLog mylog)
        {
            try
            {
                if (File.Exists(GetParameter07.path + "\\data\\docave.properties"))
                {
                    StreamReader sr = File.OpenText(GetParameter07.path + "\\data\\docave.properties");
                    try
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            // There is no break, so the last matching line wins. A value
                            // containing '=' is cut at the second '=', for example "k=a=b" gives
                            // "a".
                            string[] str = s.Split(new char[] { '=' });
                            if (str[0] == "DocBribelia.PackageType")
                            {
                                packagetype = str[1];
                            }
                        }
                        sr.Close();
                    }
                    catch (Exception ex)
                    {
                        sr.Close();
                        mylog.WriteEntry("GetPackageType error:"+ex.Message, EventLogEntryType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    
        /// <summary>
        /// This returns true whenever the key exists, whatever it holds; HasIBM works the same way.
        /// </summary>
        public static bool HasSMSQL()
        {
            RegistryKey keyA = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Network Appliance\SnapManager for SQL Server");
            if (keyA != null)
            {
                return true;
            }
            return false;
        }

        public static bool HasIBM()
        {
            RegistryKey keyA = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IBM\SnapManager for SQL Server");
            if (keyA != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This returns true only if the vendor key exists and its subkey has a value named "path".
        /// A missing subkey, or failure to open SOFTWARE with write access, ends in the catch and
        /// returns false.
        /// </summary>
        public static bool JudgeHasProduct()
        {
            bool hasProduct = false;
            try
            {
                RegistryKey node = Microsoft.Win32.Registry.LocalMachine;
                RegistryKey entry = node.OpenSubKey(@"SOFTWARE", true);
                foreach (string fa in entry.GetSubKeyNames())
                {
                    if (fa == "Network Appliance")
                    {
                        RegistryKey keyB = entry.OpenSubKey(@"Network Appliance\SnapManager for SharePoint Server", true);
                        foreach (string valueNameB in keyB.GetValueNames())
                        {
                            if (valueNameB == "path")
                            {
                                hasProduct = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                hasProduct = false;
            }
            return hasProduct;
        }
    }
}
