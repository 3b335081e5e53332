using Evdania.VerteiltesRechnen.Worker.Properties;
using System;
using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Worker
{
  using Core;

  /// <summary>
  /// Sends a LogOn to the Distributor service
  /// </summary>
  public class ConnectDistributor : IDisposable
  {
    /// <summary>
    /// logger
    /// </summary>
    private static readonly log4net.ILog log =
      log4net.LogManager.GetLogger("VerteiltesRechnen");

    /// <summary>
    /// client for the Distributor service
    /// </summary>
    private DistributorClient client;

    /// <summary>
    /// Distributor endpoint address
    /// </summary>
    private EndpointAddress address;

    /// <summary>
    /// Distributor binding
    /// </summary>
    private NetTcpBinding binding;

    /// <summary>
    /// Gibt an ob der die Verbindung zum Distribur steht.
    /// </summary>
    public bool IsConnected { get; private set; } = false;

    private string machineName = "";
    /// <summary>
    /// Constructor
    /// </summary>
    public ConnectDistributor()
    {
      IsConnected = false;
      machineName = Environment.MachineName;
    }

    /// <summary>
    /// The finalizer signs off a node that is still signed on.
    /// </summary>
    ~ConnectDistributor()
    {
      try
      {
        Dispose();
      }
      catch (Exception ex)
      {
        log.Error(ex);
      }
    }

    /// <summary>
    /// Opens the IDistributor client service
    /// </summary>
    private void Open()
    {
      try
      {
        if (client != null)
        {
          // A faulted WCF channel is aborted because Close on it throws; an open one is closed
          // before being replaced.
          if (client.State == CommunicationState.Faulted)
          {
            client.Abort();
          }
          else
          {
            if (client.State == CommunicationState.Opened)
            {
              client.Close();
            }
          }
          client = null;
        }

        client = new DistributorClient(binding, address);

        client.Open();
      }
      catch (Exception ex)
      {
        if (ex is EndpointNotFoundException)
        {
          log.ErrorFormat("Cannot connect to distribution service: " + ex.Message);
        }
        else
        {
          log.Error(ex);
        }
        IsConnected = false;
      }
    }

    /// <summary>
    /// LogOn sends to Distributor
    /// </summary>
    /// <param name="he7Version">idbTools HE-Version</param>
    /// <param name="controlVersion">Control-Version</param>
    public void LogOn(string he7Version, string controlVersion, string heVersion2)
    {
      // Signing on again is a no-op until LogOff clears IsConnected.
      if (IsConnected) { return; }

      // In local-only mode the node never signs on, so IsConnected stays false and every report
      // below is skipped.
      if (GlobalSettings.Instance.IsLocalOnly) { log.DebugFormat("Local only " + GlobalSettings.Instance.Distributor.Name); return; }

      var host = GlobalSettings.Instance.Distributor.Name;
      if (!string.IsNullOrEmpty(host))
      {
        var destAddress = "";
        try
        {
          destAddress = string.Format("net.tcp://{0}:{1}/tcp/Distributor", host, GlobalSettings.Instance.Distributor.Port);
          log.DebugFormat($"LogOn {destAddress} with HE-Version {he7Version} / {heVersion2} and Control-Version {controlVersion}");

          address = GlobalSettings.CreateEndpoint(destAddress);

          binding = new NetTcpBinding(SecurityMode.Transport);

          // open Distributor connection
          Open();

          // Open logs and swallows its own failures, so the node only counts as signed on when the
          // new channel did not fault.
          if (client.State != CommunicationState.Faulted)
          {
            client.LogOn(machineName, he7Version, controlVersion, heVersion2);

            IsConnected = true;
          }
          // The channel is closed right after signing on, so IsConnected means "signed on with the
          // Distributor", not an open channel; each later report opens and closes its own channel.
          Close();
        }
        catch (Exception ex)
        {
          IsConnected = false;
          if (ex is EndpointNotFoundException)
          {
            log.ErrorFormat(Resources.msgNoDistributionService, destAddress);
          }
          else
          {
            log.Error(ex);
          }
        }
      }
    }

    /// <summary>
    /// LogOff Worker
    /// </summary>
    public void LogOff()
    {
      if (IsConnected)
      {
        // open Distributor connection
        Open();

        try
        {
          client.LogOff(machineName);
        }
        catch (Exception ex)
        {
          log.Error(ex);
        }
        // close Distributor connection
        Close();
      }
      // Reset even when the LogOff call failed, so the next LogOn signs on again.
      IsConnected = false;
    }

    /// <summary>
    /// Closes the Worker connection to the Distributor
    /// </summary>
    private void Close()
    {
      if (client != null)
      {
        // Same rule as in Open: abort a faulted channel, close any other.
        if (client.State == CommunicationState.Faulted)
        {
          client.Abort();
        }
        else if (client != null)
        {
          client.Close();
        }
        client = null;
      }
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      LogOff();
    }

    /// <summary>
    /// suspends the client
    /// </summary>
    public void SuspendService()
    {
      if (IsConnected)
      {
        // open Distributor connection
        Open();

        // Reports are sent only while signed on; a silently failed Open still leaves a client to
        // call.
        client.ReportState(machineName, EMachineState.Suspended);

        // close Distributor connection
        Close();
      }
    }

    /// <summary>
    /// resumes the client
    /// </summary>
    public void ServiceReady()
    {
      if (IsConnected)
      {
        // open Distributor connection
        Open();

        client?.ReportState(machineName, EMachineState.Ready);
        // close Distributor connection
        Close();
      }
    }

    /// <summary>
    /// reports the client as working
    /// </summary>
    public void Working()
    {
      if (IsConnected)
      {
        // open Distributor connection
        Open();

        client.ReportState(machineName, EMachineState.Working);

        // close Distributor connection
        Close();
      }
    }

    /// <summary>
    /// sends the JobInfo to the Distributor
    /// </summary>
    /// <param name="job">The job to update</param>
    public void ReportJobState(JobInfo job)
    {
      if (IsConnected)
      {
        // open Distributor connection
        Open();

        client.ReportJobState(job);

        // close Distributor connection
        Close();
      }
    }
  }
}
