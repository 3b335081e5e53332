/*
 * Starts the distribution server after a licence check. If the licence is valid, it marks the
 * process as distributor, builds an ASP.NET Core host with CoreWCF, and exposes a singleton
 * Distributor over three net.tcp endpoints on port 8733. OnStop and OnShutdown close the
 * Distributor and stop that host. Because _app stays null when licensing fails, both do nothing in
 * that case.
 */
using System.Reflection;
using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Configuration;
using Evdania.VerteiltesRechnen.Core;
using Evdania.VerteiltesRechnen.Distributor;
using log4net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Evdania.VerteiltesRechnen.DistributionService;

public class Service
{
    private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
    /// <summary>
    /// Host built in OnStart. It is null until a licensed start succeeds and again after a stop, so
    /// stop and shutdown run their teardown at most once.
    /// </summary>
    private WebApplication _app;

    public bool ValidLicence { get; set; }


    public void OnStart()
    {
        try
        {
            log.Debug("Checking Licence");
            LizenzManager.Instance.ValidateLicence();

            // An unlicensed start returns without throwing, so the start completes without hosting
            // any endpoints. ValidLicence records which outcome occurred.
            if (!LizenzManager.Instance.IsLicenced)
            {
                log.Error("Service not licenced.");

                ValidLicence = false;

                return;
            }

            ValidLicence = true;
            log.Debug("Starting DistributionService");
            log.Debug("Path: " + Assembly.GetExecutingAssembly().Location);
            log.Debug($"Version: {Assembly.GetExecutingAssembly().GetName().Version}");
            log.Debug("Machine: " + Environment.MachineName);
            log.Debug("User: " + Environment.UserDomainName + "/" + Environment.UserName);
            LogHelper.SetFilePermissions();
            GlobalSettings.Instance.IsDistributor = true;

            var builder = WebApplication.CreateBuilder();
            builder.Services.AddServiceModelServices();
            builder.Services.AddSingleton<Distributor.Distributor>();
            builder.WebHost.UseNetTcp(8733);

            _app = builder.Build();

            _app.UseServiceModel(serviceBuilder =>
            {
                serviceBuilder.AddService<Distributor.Distributor>();
                serviceBuilder.AddServiceEndpoint<Distributor.Distributor, IDistributor>
                    (new NetTcpBinding(), "/tcp/Distributor");

                serviceBuilder.AddService<Distributor.Distributor>();
                // The file transfer endpoint uses transport security and streamed transfer. This
                // allows very large messages while buffering at most 256000 bytes at a time.
                serviceBuilder.AddServiceEndpoint<Distributor.Distributor, IFileTransfer>(
                    new NetTcpBinding(CoreWCF.SecurityMode.Transport)
                    {
                        MaxReceivedMessageSize = 4294967294L,
                        MaxBufferSize = 256000,
                        TransferMode = TransferMode.Streamed
                    }
                    , "/tcp/FileTransfer");

                serviceBuilder.AddService<Distributor.Distributor>();
                serviceBuilder.AddServiceEndpoint<Distributor.Distributor, ILocalWorker>(new NetTcpBinding(),
                    "/tcp/LocalWorker");
            });

            _app.Start();

            // Resolving the singleton here constructs the Distributor at startup instead of on the
            // first incoming call.
            _app.Services.GetRequiredService<Distributor.Distributor>();
        }
        catch (Exception e)
        {
            // Errors whose inner exception is InvalidDataException are not logged here. Every
            // error is rethrown so that Topshelf sees the failed start.
            if (e.InnerException == null || !(e.InnerException is InvalidDataException))
            {
                log.Error(e);
            }

            throw;
        }
    }

    public void OnStop()
    {
        log.Debug("Stopping DistributionService");

        if (_app != null)
        {
            Distributor.Distributor.Close();
            _app.StopAsync();
            _app = null;
        }
    }

    public void OnShutdown()
    {
        log.Debug("Shutdown DistributionService");

        if (_app != null)
        {
            Distributor.Distributor.Close();
            _app.StopAsync();
            _app = null;
        }
    }
}
