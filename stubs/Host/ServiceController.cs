// Stand-in for the Windows Service Control Manager (System.ServiceProcess.ServiceController).
// Mono's own throws NotImplementedException. The service table lives where Windows keeps it,
// HKLM\SYSTEM\CurrentControlSet\Services: a key per service, its DisplayName, and here its state.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController
    {
        internal const string Table = @"SYSTEM\CurrentControlSet\Services";

        private string name;
        private string serviceName;
        private string displayName;
        private ServiceControllerStatus status;

        /// <summary>
        /// a service by its service name or its display name, as Windows takes either
        /// </summary>
        public ServiceController(string name)
        {
            this.name = name;
        }

        private ServiceController(string serviceName, string displayName)
        {
            this.name = serviceName;
            this.serviceName = serviceName;
            this.displayName = displayName;
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> services = new List<ServiceController>();
            using (RegistryKey table = Registry.LocalMachine.CreateSubKey(Table))
            {
                foreach (string key in table.GetSubKeyNames())
                {
                    using (RegistryKey service = table.OpenSubKey(key))
                    {
                        object display = service == null ? null : service.GetValue("DisplayName");
                        if (display != null)
                        {
                            services.Add(new ServiceController(key, display.ToString()));
                        }
                    }
                }
            }
            return services.ToArray();
        }

        public string ServiceName
        {
            get { Find(); return serviceName; }
        }

        public string DisplayName
        {
            get { Find(); return displayName; }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (status == 0)
                {
                    Refresh();
                }
                return status;
            }
        }

        public void Refresh()
        {
            Find();
            using (RegistryKey service = Open(false))
            {
                status = (ServiceControllerStatus)Convert.ToInt32(service.GetValue("Status", (int)ServiceControllerStatus.Stopped));
            }
        }

        public void Start()
        {
            // Here Start writes Running at once, with no StartPending step and no check of the
            // current state; the real Start only sends a start request and throws
            // InvalidOperationException when the service is already running.
            SetStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            // Likewise Stop writes Stopped at once, with no StopPending step.
            SetStatus(ServiceControllerStatus.Stopped);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime start = DateTime.Now;
            Refresh();
            while (status != desiredStatus)
            {
                if (DateTime.Now - start > timeout)
                {
                    // This is System.TimeoutException; the real class throws
                    // System.ServiceProcess.TimeoutException.
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
                Refresh();
            }
        }

        /// <summary>
        /// Does nothing here; the real Close disconnects from the service and frees its resources.
        /// </summary>
        public void Close()
        {
        }

        private void SetStatus(ServiceControllerStatus value)
        {
            Find();
            using (RegistryKey service = Open(true))
            {
                service.SetValue("Status", (int)value, RegistryValueKind.DWord);
            }
            status = value;
        }

        private RegistryKey Open(bool writable)
        {
            RegistryKey service = Registry.LocalMachine.OpenSubKey(Table + @"\" + serviceName, writable);
            if (service == null)
            {
                throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
            }
            return service;
        }

        private void Find()
        {
            if (serviceName != null)
            {
                return;
            }
            foreach (ServiceController service in GetServices())
            {
                if (string.Equals(service.serviceName, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(service.displayName, name, StringComparison.OrdinalIgnoreCase))
                {
                    serviceName = service.serviceName;
                    displayName = service.displayName;
                    return;
                }
            }
            throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
        }
    }
}
