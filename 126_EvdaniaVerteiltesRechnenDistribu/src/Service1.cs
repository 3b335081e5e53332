/*
 * Runs the distribution component as a Windows service. On start it checks the licence, marks the
 * process as distributor in the global settings, and opens a WCF host for the Distributor type
 * that can be found through UDP discovery. Stop and shutdown close the Distributor, then close the
 * host and clear the host field, so the next start builds a new host.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.ServiceProcess;
using Evdania.VerteiltesRechnen.Core;
using log4net;

namespace Evdania.VerteiltesRechnen.DistributionService;

public partial class Service1 : ServiceBase
{
  private static readonly ILog log = LogManager.GetLogger(nameof(VerteiltesRechnen));

  public Service1()
  {
    InitializeComponent();
  }

  public bool ValidLicence { get; set; }


  public void StartDebug()
  {
    // Runs the normal start path outside the service controller, passing null arguments; OnStart
    // never reads them.
    OnStart(null);
  }

  protected override void OnStart(string[] args)
  {
    try
    {
      log.Debug("Checking Licence");
      LizenzManager.Instance.ValidateLicence();
      if (!LizenzManager.Instance.IsLicenced)
      {
        log.Error("Service not licenced.");
        ValidLicence = false;
        // When unlicensed, the service stops itself only if it can be stopped, and no host is
        // opened either way.
        if (CanStop)
        {
          Stop();
        }
        return;
      }

      ValidLicence = true;
      log.Debug("Starting DistributionService");
      log.Debug("Path: " + Assembly.GetExecutingAssembly().Location);
      log.Debug($"Version: {Assembly.GetExecutingAssembly().GetName().Version}");
      log.Debug($"Machine: {Environment.MachineName}");
      log.Debug($"User: {Environment.UserDomainName}/{Environment.UserName}");

      LogHelper.SetFilePermissions();
      GlobalSettings.Instance.IsDistributor = true;
      // The host is created only when none exists; stop and shutdown null it after closing.
      if (host == null)
      {
        host = new ServiceHost(typeof(Distributor.Distributor));
        host.Description.Behaviors.Add(new ServiceDiscoveryBehavior());
        host.AddServiceEndpoint(new UdpDiscoveryEndpoint());
      }

      host.Open();
    }
    catch (Exception e)
    {
      // Failures whose inner exception is InvalidDataException are rethrown without being logged;
      // every other failure is logged, then rethrown.
      if (!(e.InnerException is InvalidDataException))
      {
        log.Error(e);
      }

      throw;
    }
  }

  protected override void OnStop()
  {
    log.Debug("Stopping DistributionService");
    if (host != null)
    {
      // The Distributor is closed through a static call before its host is closed.
      Distributor.Distributor.Close();
      host.Close();
      host = null;
    }
  }

  protected override void OnShutdown()
  {
    log.Debug("Shutdown DistributionService");
    if (host != null)
    {
      Distributor.Distributor.Close();
      host.Close();
      host = null;
    }
  }


  #region Component Designer generated code

  private void InitializeComponent()
  {
    ServiceName = "EvdaniaDistributionService";
  }

  /// <summary>
  ///   Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  #endregion

  private ServiceHost host;
  private IContainer components;
}
