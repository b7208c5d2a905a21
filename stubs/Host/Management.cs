// Stand-in for WMI's Win32_LogicalDisk (System.Management): Mono throws here. A disk is answered
// from this machine's file system; every drive letter is the root file system, as MONO_IOMAP maps
// "C:\" to "/".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        private string path;
        private Hashtable properties = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// path as win32_logicaldisk.deviceid='C:'
        /// </summary>
        public ManagementObject(string path)
        {
            this.path = path;
        }

        internal ManagementObject(DriveInfo drive)
        {
            Fill(drive);
        }

        public void Get()
        {
            int quote = path.IndexOf('\'');
            if (!path.ToLowerInvariant().StartsWith("win32_logicaldisk.deviceid=") || quote < 0)
            {
                throw new ManagementException("Not found");
            }
            Fill(new DriveInfo("/"));
            properties["DeviceID"] = path.Substring(quote + 1).TrimEnd('\'');
        }

        public void Dispose()
        {
        }

        public object this[string propertyName]
        {
            // Only DeviceID, Name, FreeSpace and DriveType are filled in this stub. Any other name
            // gives null here, whereas the real class throws ManagementException.
            get { return properties[propertyName]; }
        }

        private void Fill(DriveInfo drive)
        {
            properties["DeviceID"] = drive.Name;
            properties["Name"] = drive.Name;
            properties["FreeSpace"] = (ulong)drive.AvailableFreeSpace;
            properties["DriveType"] = (uint)(drive.DriveType == DriveType.Fixed ? 3 : drive.DriveType == DriveType.Network ? 4 : drive.DriveType == DriveType.CDRom ? 5 : 2);
        }
    }

    public class ManagementObjectSearcher
    {
        private string query;

        /// <summary>
        /// query as SELECT * From Win32_LogicalDisk
        /// </summary>
        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            if (query.ToLowerInvariant().IndexOf("win32_logicaldisk") < 0)
            {
                throw new ManagementException("Invalid class");
            }
            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // This stub lists only ready fixed drives. A real Win32_LogicalDisk query also
                // returns removable, network and CD drives.
                if (drive.IsReady && drive.DriveType == DriveType.Fixed)
                {
                    disks.Add(new ManagementObject(drive));
                }
            }
            return new ManagementObjectCollection(disks);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
