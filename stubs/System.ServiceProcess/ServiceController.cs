// Stand-in for System.ServiceProcess.ServiceController (Mono's own throws on Linux). The agent
// service runs when the COMPUTERS_SERVICE_ACCOUNT environment variable names its account, as in
// the service-manager stand-in (native/advapi32.c); otherwise it is not installed.
using System;
using System.ComponentModel;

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

    public class ServiceController : Component
    {
        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get
            {
                if (ServiceName != "EsecSvc" || string.IsNullOrEmpty(Environment.GetEnvironmentVariable("COMPUTERS_SERVICE_ACCOUNT")))
                    return ServiceControllerStatus.Stopped;
                return ServiceControllerStatus.Running;
            }
        }
    }
}
