/*
 * Holds the installer form's shared state and two helper types. Every field is static, so all code
 * using the class reads and writes a single copy of the paths, account details, version data and
 * worker-thread handles. The delegate types fix signatures that pair a value with the control it
 * is applied to. SMMOSSVersion splits a dotted version string into four parts and compares two
 * versions part by part as integers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Management;

namespace ElbeTix
{
    public partial class ClientInstallation : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the event log on the local machine ("."). It is created once when the class is
        /// first used, and Program writes its startup and unhandled-exception errors through this
        /// field.
        /// </summary>
        public static EventLog mylog = new EventLog("SMMOSS",".","SMMOSSAgentInstall");
        public static bool canclose = false;
        public static string AgentHostName = "";
        public static string cabPath = "";
        public static string SourceCABPath = "";
        public static string AccountName = "";
        public static string PassWord = "";
        public static string OldInstallPath = "";
        public static bool BackorNext = false;
        public static string UserName = "";
        public static string UserCompany = "";
        public static bool installCondition = false;
        public static bool UninstallSituation = false;
        public static string RollBackPath = "";
        public static bool installandRollsback = false;
        /// <summary>
        /// Both thread fields stay null until assigned, so callers test them before joining or
        /// checking state.
        /// </summary>
        public static Thread copyFile = null;
        public static Thread archiver2007 = null;

        public static bool UpdateType = false;
        public static int UpdateVersion = 0;

        public static string BackupPath = "";
        public static string SourcePath = "";

        public static string mProductVersion = "";

        public static string FileVersion="";

        public static string mOldRootPath = string.Empty;
        public static string mOldPath = string.Empty;
        public static string mNewRootPath = string.Empty;
        public static string mNewPath = string.Empty;
        public static string mDefaultPathString = "SnapManager for SharePoint Server\\VaultClient";

        public static string mOldBinPath = string.Empty;
        public static string mOldDataPath = string.Empty;
        public static string mOldTempPath = string.Empty;
        public static string mOldJobsPath = string.Empty;
        public static string mBkBinPath = string.Empty;
        public static string mBkJobsPath = string.Empty;
        public static string mBkDataPath = string.Empty;
        public static string mBkTempPath = string.Empty;

        public static string mOldHostName = string.Empty;
        /// <summary>
        /// This stays null until a version is assigned, so it must be set before its comparison
        /// methods are called.
        /// </summary>
        public static SMMOSSVersion oldVersion = null;

        #region Install or Upgrade
        /// <summary>
        /// Each signature takes a value plus the target control, so one handler per delegate can
        /// update any control of that type.
        /// </summary>
        public delegate void SetButtonEnable(bool en);
        public delegate void buttonSetPic(Image image, Button button);
        public delegate void PictureSetVisible(bool en, PictureBox pb);
        public delegate void ProcessSetValue(int value, ProgressBar apb);

        #endregion


        #region Safe GUI operation

        public delegate void LabelSetText(string text, Label l);
        public delegate void SetTextBox(string text, TextBox tb);
        public delegate void PanelSetVisible(bool en, Panel p);
        public delegate void ButtonSetText(string text,Button button);
        public delegate void ButtonSetEn(bool en,Button button);

        public delegate void PictureSetImage(Image image);

        public delegate void TextSetter(string text);
        #endregion

        /// <summary>
        /// Sequential layout with Unicode strings marshals the four fields in declared order as
        /// UTF-16 string pointers. Reordering or adding fields changes what native code reads.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet=CharSet.Unicode )]
        public struct WKSTA_USER_INFO_1
        {
            public string wkui1_username;
            public string wkui1_logon_domain;
            public string wkui1_oth_domains;
            public string wkui1_logon_server;
        }
    } 

    public class SMMOSSVersion {
        public string mMajor = "0";
        public string mMinor = "0";
        public string mRevision = "0";
        public string mBuild = "0";

        /// <summary>
        /// Empty entries are dropped, so "6..2" yields major 6 and minor 2, not an empty minor.
        /// Missing parts keep "0", and parts beyond the fourth are ignored. For example, "6.1.2"
        /// gives build "0".
        /// </summary>
        public SMMOSSVersion(string version) {
            string[] subStrings = version.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (subStrings.Length >= 1) {
                mMajor = subStrings[0].Trim();
            }
            if (subStrings.Length >= 2) {
                mMinor = subStrings[1].Trim();
            }
            if (subStrings.Length >= 3) {
                mRevision = subStrings[2].Trim();
            }
            if (subStrings.Length >= 4) {
                mBuild = subStrings[3].Trim();
            }
        }

        public bool HighThanVersion(SMMOSSVersion version) {
            if (int.Parse(this.mMajor) > int.Parse(version.mMajor)) {
                return true;
            }

            if (int.Parse(this.mMajor) == int.Parse(version.mMajor)) {
                if (int.Parse(this.mMinor) > int.Parse(version.mMinor)) {
                    return true;
                }

                if (int.Parse(this.mMinor) == int.Parse(version.mMinor)) {
                    if (int.Parse(this.mRevision) > int.Parse(version.mRevision)) {
                        return true;
                    }
                    
                    if (int.Parse(this.mRevision) == int.Parse(version.mRevision)) {
                        if (int.Parse(this.mBuild) > int.Parse(version.mBuild)) {
                            return true;
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// All four parts must match numerically, so "06" equals "6".
        /// </summary>
        public bool EqualsVersion(SMMOSSVersion version) {
            if (int.Parse(this.mMajor) == int.Parse(version.mMajor)
                &&
                    int.Parse(this.mMinor) == int.Parse(version.mMinor)
                    &&
                    int.Parse(this.mRevision) == int.Parse(version.mRevision)
                    &&
                    int.Parse(this.mBuild) == int.Parse(version.mBuild)) {
                        return true;
            }
            else {
                return false;
            }
        }
    }
}
