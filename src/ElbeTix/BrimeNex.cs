/*
 * Validates text typed into an installer's fields: IPv4 addresses, port numbers and local file
 * paths, mostly with regular expressions. It also ends processes by name. CheckPort first steps
 * the requested port past ports already listed by the caller. It then reads one netstat snapshot
 * and, if that port shows as listening or connected, searches upward from 11010 with ComparePort's
 * help. CheckFilePath narrows its drive-letter class to the span between the first and last local
 * disks reported by WMI. The static checks share no state.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.ServiceProcess;

using System.Management;
using System.Xml.Xsl;

namespace ElbeTix
{
    /// <summary>
    /// 判断输入框是否合法
    /// </summary>
    public class BrimeNex
    {

        #region function

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public BrimeNex()
        {
        }
        #endregion

        #region KillProcess
        /// <summary>
        /// Kill process name is Wrapper,restart services and StorageXManagerConifguration
        /// </summary>
        public void KillProcess()
        {
            ArrayList pcname = new ArrayList();
            pcname.Add("wrapper");
            pcname.Add("restart services");
            pcname.Add("StorageXManagerConifguration");
            foreach (string str in pcname)
            {
                // A failure for one name, such as a process that has already exited or access
                // being refused, is swallowed so the remaining names are still tried.
                try
                {
                    Process[] processes = Process.GetProcessesByName(str);
                    foreach (Process p in processes)
                    {
                        if (p != null)
                        {
                            p.Kill();
                            // Waits one second after each kill, so ending three matching processes
                            // adds about three seconds.
                            Thread.Sleep(1000);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }
        #endregion

        #region IP
        /// <summary>
        /// ip正则表达式
        /// </summary>
        /// <param name="textbox"></param>
        /// <returns></returns>
        public static bool CheckIPAddress(string textbox)
        {
            // Only text made of digits and dots reaches the pattern; any other text returns true
            // unchecked, while an empty string reaches the pattern and fails.
            if (IsNum(textbox))
            {
                string pattern = @"^(([1-9]?[0-9]|1[0-9]{2}|2([0-4][0-9]|5[0-5]))\.){3}([1-9]?[0-9]|1[0-9]{2}|2([0-4][0-9]|5[0-5]))$";
                return Regex.IsMatch(textbox, pattern);
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 判断 . ，数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsNum(string str)
        {
            // char.IsNumber also accepts Unicode numerals such as full-width digits, which then
            // fail the [0-9] pattern; an empty string returns true.
            for (int i = 0; i < str.Length; i++)
            {
                if (!char.IsNumber(str, i) && str[i] != '.')
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Port
        /// <summary>
        /// 输入端口正则表达式
        /// </summary>
        /// <param name="textbox"></param>
        /// <returns></returns>
        public static bool CheckInputNum(string textbox)
        {
            // Accepts 1–65535 with no leading zero, so 0, 080 and 65536 fail; a match has at most
            // five digits, so the conversion cannot overflow.
            string pattern = @"^([1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]{1}|6553[0-5])$";
            bool InputNum = Regex.IsMatch(textbox, pattern);
            if (InputNum)
            {
                int port = Convert.ToInt32(textbox);
                if (port < 0 || port > 65535)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return InputNum;
            }
        }
        /// <summary>
        /// 从指定端口号依次往上判断尚未占用的端口号 
        /// </summary>
        /// <param name="port"></param>
        public static string CheckPort(string port,ArrayList alist)
        {
            //往上移,并判断是否与其他分配的端口冲突.

            int port_num = Convert.ToInt32(port);
            // Copies the list so the caller's list is untouched; Remove drops only the first entry
            // equal to port, so a duplicate of it still counts as taken.
            ArrayList others = new ArrayList(alist);
            others.Remove(port);
            for (int j = 0; j < others.Count; j++)
            {
                if (port_num.ToString() == others[j].ToString())
                {
                    // Resetting j restarts the scan after each bump; 8080 against others holding
                    // 8081 and 8080 moves to 8081, restarts, then to 8082 and stops.
                    port_num++; j = -1;
                }
            }

            ArrayList arrayLine = new ArrayList();

            Process p = new Process();
            p.StartInfo = new ProcessStartInfo("netstat", "-nao");
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();

            string strLine = "";
            bool PortConflict = false;
            while ((strLine = p.StandardOutput.ReadLine()) != null)
            {
                arrayLine.Add(strLine);
            }
            p.Close();

            for (int i = 0; i < arrayLine.Count; i++)
            {

                strLine = arrayLine[i].ToString();

                //获取有用信息
                if (strLine.IndexOf(":") > 0 && strLine.IndexOf("LISTENING") > 0 || strLine.IndexOf(":") > 0 && strLine.IndexOf("ESTABLISHED") > 0)
                {
                    // The slice is the first colon plus six characters; appending a space lets
                    // ':80 ' match the slice ':80    ' but not ':8080  '.
                    string currentPort = strLine.Substring(strLine.IndexOf(":"), 7); //获取本地端口

                    if ((currentPort + " ").IndexOf(":" + port_num + " ") >= 0)
                    {
                        for (int k = 11010; k < 65536; k++)
                        {
                            // Skips any k whose digits appear inside the slice, then rejects k if
                            // the caller's list holds it or ComparePort finds it in use; the first
                            // k that passes is returned.
                            if (currentPort.IndexOf(k.ToString()) < 0)
                            {
                                PortConflict = false;
                                for (int j = 0; j < alist.Count; j++)
                                {
                                    if (k.ToString() == alist[j].ToString())
                                    {
                                        PortConflict = true;
                                        break;
                                    }

                                }
                                if (PortConflict == false && ComparePort(k.ToString(), arrayLine) == true)
                                {
                                    return k.ToString();
                                }
                            }

                        }
                       
                    }
                }

            }
            // Reached when no listening or connected line shows port_num, or when no k up to 65535
            // qualifies; both cases give null.
            return null;
        }


        /// <summary>
        /// 比较端口是否被占用
        /// </summary>
        /// <param name="port">端口号</param>
        /// <param name="al">arraylist</param>
        /// <returns></returns>
        public static bool ComparePort(string port, ArrayList al)
        {
            string strLine = "";
            for (int i = 0; i < al.Count; i++)
            {
                strLine = al[i].ToString();
                if (strLine.IndexOf(":") > 0 && strLine.IndexOf("LISTENING") > 0 || strLine.IndexOf(":") > 0 && strLine.IndexOf("ESTABLISHED") > 0)
                {
                    string currentPort = strLine.Substring(strLine.IndexOf(":"), 7); //获取本地端口
                    // Trimming and then adding one space means the digits must end the slice, so
                    // port 443 does not match ':4430'.
                    currentPort = currentPort.Trim();

                    if ((currentPort + " ").IndexOf(":" + port + " ") >= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion        
        
        #region CheckFilePath
        /// <summary>
        /// 检查文件路径格式是否合法
        /// </summary> 
        /// <param name="path">文件路径</param> 
        /// <returns>单个合法的文件路径</returns>
        public static bool CheckFilePath(string path)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk "); 
            ManagementObjectCollection collection = searcher.Get();
            ArrayList strdrive = new ArrayList();
            foreach (ManagementObject drive in collection)
            {
                if (int.Parse(drive["DriveType"].ToString()) == 3) //3:Local Disk 
                {
                    strdrive.Add(drive["Name"]);
                }
            }
                // Indexing needs at least one local disk; the first and last names give the
                // range's letters in lower case and as returned.
                string firstDriveWord = strdrive[0].ToString().ToLower().Substring(0, 1);

                string lastDriveWord = strdrive[(strdrive.Count)-1].ToString().ToLower().Substring(0, 1);

                string firstDriveWord1 = strdrive[0].ToString().Substring(0, 1);

                string lastDriveWord1 = strdrive[(strdrive.Count)-1].ToString().Substring(0, 1);

                string str = @"^([c-zC-Z]\:|\\)\\([^\\]+\\)*[^\/:*?<>|]";
                string newstr = firstDriveWord + "-" + lastDriveWord + firstDriveWord1 + "-" + lastDriveWord1;
                // With local disks C: and E:, the class becomes [c-eC-E], so any letter in that
                // span passes, including D:.
                str = str.Replace("c-zC-Z",newstr);

                // The pattern is anchored only at the start, so it checks a drive or
                // double-backslash prefix and one following character; the rest of the path goes
                // unchecked.
                return Regex.IsMatch(path, str);
        }
        #endregion CheckFilePath

        #endregion function
    }

    
}
