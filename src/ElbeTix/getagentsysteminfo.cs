/*
 * Declares sequential layouts for kernel32 system-information records and the P/Invoke signatures
 * that fill them by reference. It also provides two helpers that read processor data. getcpunum
 * returns the processor count from GetSystemInfo. GetCPUFrequency reads the clock value of the
 * first processor from the registry's hardware description key.
 */
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.DirectoryServices;
using Microsoft.Win32;

namespace ElbeTix
{
    public class getagentsysteminfo
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order so the native call can fill them
        /// by position. Pointer-sized fields use IntPtr and UIntPtr, so the layout fits both 32-bit
        /// and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CPU_INFO //CPU parameter of the system
        {
            public uint dwOemId;
            public uint dwPageSize;
            public System.IntPtr lpMinimumApplicationAddress;
            public System.IntPtr lpMaximumApplicationAddress;
            public System.UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort dwProcessorLevel;
            public ushort dwProcessorRevision;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MEMORY_INFO //memory paramete
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME_INFO //sys-tem time 
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// The native call writes into the caller's StringBuilder, and count gives the buffer size
        /// in characters, so the builder needs at least that capacity.
        /// </summary>
        [DllImport("kernel32")]
        //API GetSystemDirectory
        public static extern void GetSystemDirectory(
            System.Text.StringBuilder SysDir,
            int count);

        [DllImport("kernel32")]
        //API GetSystemInfo
        public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);

        [DllImport("kernel32")]
        //API GlobalMemoryStatus
        public static extern void GlobalMemoryStatus(
            ref MEMORY_INFO meminfo);

        [DllImport("kernel32")]
        //API GetSystemTime
        public static extern void GetSystemTime(
            ref SYSTEMTIME_INFO stinfo);

        #region Method

        //operation method 
        public static int getcpunum()
        {
            // A new struct starts zeroed. GetSystemInfo fills it in place through ref, and only
            // the processor count is returned, cast from uint to int.
            CPU_INFO cpuinfo = new CPU_INFO();
            GetSystemInfo(ref cpuinfo);
            return (int)cpuinfo.dwNumberOfProcessors;
        }

        public static int GetCPUFrequency()
        {
            RegistryKey key;
            // Reads processor 0 only. The ~MHz value is a DWORD, which the registry API returns
            // boxed as an int, so the unboxing cast matches. If the key is missing, key is null
            // and the next line throws.
            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
            object v = key.GetValue("~MHz");
            key.Close();
            return (int)v;
        }

        #endregion
    }
}
