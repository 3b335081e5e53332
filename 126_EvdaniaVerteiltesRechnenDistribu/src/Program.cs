/*
 * Hosts the distribution service through Topshelf. The host creates one Service, forwards start,
 * stop and shutdown events to it, and sets up Windows recovery and failure logging.
 */
using System.Reflection;
using Evdania.VerteiltesRechnen.Core;
using Evdania.VerteiltesRechnen.Distributor;
using log4net;
using Topshelf;


namespace Evdania.VerteiltesRechnen.DistributionService;

internal static class Program
{
    private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

    /// <summary>
    ///     The main entry point for the application.
    /// </summary>
    private static void Main(string[] args)
    {
        HostFactory.Run(x =>
        {
            var serviceName = "evdaniaDistributionService";

            // Runs under the network service account and must be started by hand rather than at
            // boot.
            x.RunAsNetworkService();
            x.StartManually();

            x.Service<Service>(s =>
            {
                s.ConstructUsing(name => new Service());
                s.WhenStarted(ss => { ss.OnStart(); });
                s.WhenStopped(ss => { ss.OnStop(); });
                s.WhenShutdown(ss => { ss.OnShutdown(); });
            });

            x.SetDescription(serviceName + " online service");
            x.SetDisplayName(serviceName);
            x.SetServiceName(serviceName);

            // After a crash, Windows restarts the service immediately, then after 20 seconds, then
            // after one minute. The failure count resets after one day.
            x.EnableServiceRecovery(r =>
            {
                r.RestartService(0);
                r.RestartService(TimeSpan.FromSeconds(20));
                r.RestartService(1);
                r.OnCrashOnly();
                r.SetResetPeriod(1);
            });

            // Logs the assembly version beside any unhandled exception, so a failure can be
            // matched to the deployed build.
            x.OnException(exception =>
            {
                log.Error("Startup with version " + Assembly.GetExecutingAssembly().GetName().Version);
                log.Fatal($"Unhandled Exception in {serviceName}", exception);
            });
        });
    }
}
