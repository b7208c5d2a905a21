#region Namespaces

using System;
using System.Diagnostics;
using System.Xml;
#endregion

namespace ElbeTix
{
    /// <summary>
    /// The Agent's parameters: its VaultClient folder and VCEnv.cfg (the 07 twin of GetParameter03)
    /// </summary>
    public class GetParameter07
    {
        #region Member Variables

        /// <summary>
        /// One document shared by ReadVCEnv and docsave. docsave writes back whatever ReadVCEnv
        /// last loaded, so call ReadVCEnv first.
        /// </summary>
        public static XmlDocument doc = new XmlDocument();

        /// <summary>
        /// the Agent's VaultClient folder, read when used
        /// </summary>
        public static string path
        {
            // Not cached. Each read goes back to the registry, so a changed "path" value is seen
            // at once.
            get { return getpath(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// get the installation folder of the Agent, ending in \
        /// </summary>
        /// <returns>the folder, "" when the Agent is not installed</returns>
        public static string getpath()
        {
            // The Agent's folder is the "path" value under the same key that holds the Manager's
            // "installpath".
            return NetGetParameter.Folder("path", ClientInstallation.mylog);
        }

        /// <summary>
        /// read VCEnv.cfg to ready for changing the port number
        /// </summary>
        /// <returns>xmlnode </returns>
        public static XmlNode ReadVCEnv()
        {
            try
            {
                // With no resolver, external DTDs or entities named in the file are not fetched
                // during the load.
                doc.XmlResolver = null;
                doc.Load(getpath() + "Data\\VCEnv.cfg");
            }
            catch (Exception e)
            {
                ClientInstallation.mylog.WriteEntry("Error in ReadVCEnv information :" + e.Message, EventLogEntryType.Error);
            }
            // When the load fails, the error is only logged and the document is not refreshed. The
            // root can then be null if nothing was ever loaded.
            return doc.DocumentElement;
        }

        /// <summary>
        /// save VCEnv.cfg
        /// </summary>
        public static void docsave()
        {
            try
            {
                doc.Save(getpath() + "Data\\VCEnv.cfg");
            }
            catch (Exception e)
            {
                ClientInstallation.mylog.WriteEntry("Error in docsave information :" + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// get the state of the registry value: the Manager is installed on this machine
        /// </summary>
        /// <returns>boolean if the installpath is exist</returns>
        public static bool getregistryvalue()
        {
            return CheckInstall.JudgeHasProduct("ObdaLin", "SnapManager for SharePoint Server");
        }
        #endregion
    }
}
