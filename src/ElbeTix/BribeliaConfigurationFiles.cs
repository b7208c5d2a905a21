using System;
using System.Diagnostics;
using System.IO;

namespace ElbeTix
{
    /// <summary>
    /// reads the Manager's configuration files
    /// </summary>
    public class BribeliaConfigurationFiles
    {
        /// <summary>
        /// the value of key in a properties file of the Manager
        /// </summary>
        /// <param name="key">the key</param>
        /// <param name="relativePath">the file below the Manager's folder</param>
        /// <returns>the value, null when the file or the key is missing</returns>
        public string LoadConfigurationFile(string key, string relativePath)
        {
            // installpath() is joined with no separator, so it must end with a backslash. Trimming
            // lets "\conf\a.properties" and "conf\a.properties" name the same file.
            string filePath = NetGetParameter.installpath() + relativePath.TrimStart('\\');
            if (!File.Exists(filePath))
            {
                return null;
            }
            try
            {
                foreach (string line in File.ReadAllLines(filePath))
                {
                    int index = line.IndexOf('=');
                    // index > 0 skips lines without '=' and lines that start with '='. The key is
                    // compared exactly and untrimmed, and the first match wins: "port=8080" with
                    // key "port" gives "8080".
                    if (index > 0 && line.Substring(0, index) == key)
                    {
                        return line.Substring(index + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error is logged and ends as null, the same as a missing key.
                GaldaLorInstall.mylog.WriteEntry("Load configuration file " + filePath + " error:" + ex.ToString(), EventLogEntryType.Error);
            }
            return null;
        }
    }
}
