using System;
using Microsoft.Win32;

namespace ElbeTix
{
    /// <summary>
    /// checks of the Manager's installation
    /// </summary>
    public class CheckInstall
    {
        /// <summary>
        /// judge if the Manager is already installed: its key holds "installpath"
        /// </summary>
        /// <param name="ProductCliName">the company, ex: ObdaLin</param>
        /// <param name="ProductName">the product, ex: SnapManager for SharePoint Server</param>
        public static bool JudgeHasProduct(string ProductCliName, string ProductName)
        {
            try
            {
                // Looks under HKLM\SOFTWARE\<ProductCliName>\<ProductName>. A missing key and a
                // key without an installpath value both count as not installed.
                RegistryKey ProductKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + ProductCliName + @"\" + ProductName);
                if (ProductKey != null)
                {
                    bool has = ProductKey.GetValue("installpath") != null;
                    ProductKey.Close();
                    return has;
                }
                return false;
            }
            catch (Exception)
            {
                // Any registry error, such as denied access, also reports not installed instead of
                // reaching the caller.
                return false;
            }
        }
    }
}
