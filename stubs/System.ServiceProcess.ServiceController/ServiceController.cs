// Stand-in for the Windows service manager (System.ServiceProcess.ServiceController): Mono throws
// NotImplementedException for every call. Only the members that Evdania.VerteiltesRechnen.Core
// calls. This machine has no Windows service manager, so it knows no installed services:
// GetServices lists none, and a caller that looks a service up finds it missing.
namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4,
    }

    public class ServiceController
    {
        public static ServiceController[] GetServices()
        {
            return new ServiceController[0];
        }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get { throw NotInstalled(); }
        }

        public void Start()
        {
            throw NotInstalled();
        }

        public void Stop()
        {
            throw NotInstalled();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            throw NotInstalled();
        }

        private InvalidOperationException NotInstalled()
        {
            return new InvalidOperationException("Der Dienst " + ServiceName + " ist auf diesem Computer nicht installiert.");
        }
    }
}
