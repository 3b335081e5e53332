/*
 * Finds installed Windows services by name so callers can check, start and stop them and change
 * the port in their executable's config file. Each Service searches the installed services once in
 * its constructor. If no service matches, IsInstalled and IsRunning return false and Name is
 * empty. WorkerService and DistributionService only supply a service name and an executable name.
 */
using System.ServiceProcess;
using System.Xml.Linq;

namespace Evdania.VerteiltesRechnen.Core;

public class WorkerService : Service
{
    public WorkerService() : base("EvdaniaCalculationService", "Evdania.VR.CalculationService.exe") { }
}

public class DistributionService : Service
{
    public DistributionService() : base("evdaniaDistributionService", "Evdania.VR.DistributionService.exe") { }
}

public class Service
{
    /// <summary>
    /// Starts unsignaled; each Set releases a single waiting thread and then resets itself.
    /// </summary>
    public static AutoResetEvent SeriveReadyEvent = new AutoResetEvent(false);
    
    private ServiceController? service;
    private string executableName;
    private string configFile;
    
    public Service(string name, string exeName)
    {
        foreach(ServiceController s in ServiceController.GetServices())
        {
            // The match uses ==, so it is case-sensitive.
            if (s.ServiceName == name)
            {
                service = s;
                break;
            }
        }
        executableName = exeName;
    }

    public bool IsInstalled()
    {
        return service != null;
    }

    public bool IsRunning()
    {
        return ((service != null) && (service.Status == ServiceControllerStatus.Running));
    }

    public void Start()
    {
        // WaitForStatus throws a timeout exception if Running is not reached within 20 seconds;
        // when no service matched, service is null and this call fails.
        TimeSpan timeout = TimeSpan.FromMilliseconds(20000);
        service.Start();
        service.WaitForStatus(ServiceControllerStatus.Running, timeout);
    }

    public void Stop()
    {
        TimeSpan timeout = TimeSpan.FromMilliseconds(20000);
        service.Stop();
        service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
    }

    public string Name { get { return service != null ? service.ServiceName : string.Empty; } }

    public string ConfigFile
    {
        get
        {
            if(configFile == null)
            {
                // Worked out once, from the assembly directory plus the executable name and
                // .config.
                configFile = Path.Combine(Evdania.Basestructures.AssemblyHelper.GetAssemblyDirectory(), executableName + ".config");
            }
            return configFile;
        }
    }

    public void SetPort(uint port)
    {
        // Mögliche Alternative: https://stackoverflow.com/questions/3423136/modify-service-config-from-a-windows-service
        // Benötigt allerdings Configuration.dll und System.Configuration
        XDocument doc = XDocument.Load(ConfigFile);
        if (doc != null)
        {
            var baseAddresses = doc.Descendants("baseAddresses");
            if (baseAddresses.Any())
            {
                baseAddresses.First().Element("add").ReplaceAttributes(new XAttribute("baseAddress", string.Format("net.tcp://localhost:{0}/tcp", port)));
                doc.Save(ConfigFile);
            }
        }
    }

}
