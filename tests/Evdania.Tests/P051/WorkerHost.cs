using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Transactions;
using Evdania.VerteiltesRechnen.BerechnungService;
using Evdania.VerteiltesRechnen.Client;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.Tests.P051
{
    /// <summary>
    /// The calculation service's LocalWorker, hosted as 065 hosts it (net.tcp, transport security) on a free
    /// loopback port of this machine; the client finds it through the worker port of the settings. The host
    /// stays open for the test run: Mono's net.tcp client waits out its close timeout on a duplex channel.
    /// </summary>
    internal static class WorkerHost
    {
        private static ServiceHost host;
        private static int port;

        /// <summary>
        /// A calculation machine without distributor and without calculation program; its job list begins empty.
        /// </summary>
        public static void Start()
        {
            LocalWorker.Close();
            GlobalSettings.Instance.IsDistributor = false;
            GlobalSettings.Instance.Distributor.Name = string.Empty;
            GlobalSettings.Instance.IsLocalOnly = true;
            GlobalSettings.Instance.Worker.HE7Path = Path.Combine(Path.GetTempPath(), "x051-ohne-he");
            GlobalSettings.Instance.Worker.HEPath2 = string.Empty;
            File.Delete(InterneJobListe.FileName);
            new LocalWorker();
            if (host == null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                host = new ServiceHost(typeof(LocalWorker), new Uri("net.tcp://localhost:" + port + "/tcp"));
                host.AddServiceEndpoint(typeof(ILocalWorker), new NetTcpBinding(SecurityMode.Transport), "LocalWorker");
                host.Open();
            }
            GlobalSettings.Instance.Worker.Port = (uint)port;
            Einstellungen.Instance.CurrentHost = "localhost";
            // Mono's service host leaves an ambient transaction on the thread that opens it; the model
            // database's connections would enlist in it and stay uncommitted.
            Transaction.Current = null;
        }

        /// <summary>
        /// Ends the host and drops the client's channels unclosed (see above), so that the test run can end.
        /// </summary>
        public static void Stop()
        {
            host?.Abort();
            host = null;
            foreach (object client in new object[] { JobAdmin.Instance, Listener.Instance })
            {
                FieldInfo field = client.GetType().GetField("localWorker", BindingFlags.Instance | BindingFlags.NonPublic);
                (field.GetValue(client) as ICommunicationObject)?.Abort();
                field.SetValue(client, null);
            }
            LocalWorker.Close();
        }
    }
}
