/*
 * Sets the Jdbc.Password.Encrypted entry in WEB-INF\docave-sp.properties under the given folder to
 * the given flag. All lines are read into memory, that one value is replaced, and the whole file
 * is written back. Errors go to mylog as an error entry instead of being thrown.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Security.Principal;
using System.Windows.Forms;
namespace ElbeTix
{
    public partial class GaldaLorInstall : Form
    {
        #region SetEncryptProperty(自动设置docave-sp.properties是否加密)
        private void SetEncryptProperty(string path,bool IsEncrypted)
        {
            try
            {
                // If the file is absent, nothing is written and nothing is logged.
                if (File.Exists(path+"\\WEB-INF\\docave-sp.properties"))
                {
                    StreamReader s = File.OpenText(path+"\\WEB-INF\\docave-sp.properties");
                    ArrayList myarray = new ArrayList();
                    string line;
                    while ((line = s.ReadLine()) != null)
                    {
                        if (!(line.Length == 0))
                        {
                            // Splitting on every '=' would cut values that contain '='. The loop
                            // below rejoins the pieces, so "a=b=c" is written back as "a=b=c".
                            // Empty lines and lines without '=' pass through unchanged.
                            string[] smx = line.Split('=');
                            if (!(smx.Length == 1))
                            {
                                // The key must match exactly and case-sensitively, so
                                // "Jdbc.Password.Encrypted = x" with spaces is not matched. The
                                // new value is "True" or "False".
                                if (smx[0] == "Jdbc.Password.Encrypted")
                                    smx[1] = IsEncrypted.ToString();
                                line = smx[0];
                                for (int i = 1; i < smx.Length; i++)
                                    line += "=" + smx[i];
                            }
                        }
                        myarray.Add(line);
                    }
                    s.Close();
                    // The reader is already closed, so this writer can open the same path with
                    // append set to false, which truncates the file.
                    StreamWriter sw = new StreamWriter(path+"\\WEB-INF\\docave-sp.properties",false);
                    for (int i = 0; i < myarray.Count; i++)
                        sw.WriteLine(myarray[i].ToString());
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                mylog.WriteEntry("SetEncryptProperty Error:" + ex.ToString(), EventLogEntryType.Error);
            }
        }
        #endregion
    }
}
