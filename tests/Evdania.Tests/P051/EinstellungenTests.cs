using Evdania.VerteiltesRechnen.Client;
using Evdania.VerteiltesRechnen.Core;
using Xunit;

namespace Evdania.Tests.P051
{
    [Collection("VerteiltesRechnen")]
    public class EinstellungenTests
    {
        [Fact]
        public void TheDistributorIsReachedOnItsPortAndAWorkerOnTheWorkersPort()
        {
            uint distributorPort = GlobalSettings.Instance.Distributor.Port, workerPort = GlobalSettings.Instance.Worker.Port;
            GlobalSettings.Instance.Distributor.Port = 18733;
            GlobalSettings.Instance.Worker.Port = 18732;
            string vorher = Einstellungen.Instance.CurrentHost;
            try
            {
                Einstellungen.Instance.CurrentHost = "** localhost";
                Assert.Equal("net.tcp://localhost:18733/tcp/Distributor", Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/Distributor").Uri.ToString());
                Assert.False(Einstellungen.Instance.IsLocalHost());
                Einstellungen.Instance.CurrentHost = "LocalHost";
                Assert.Equal("net.tcp://localhost:18732/tcp/LocalWorker", Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/LocalWorker").Uri.ToString());
                Assert.True(Einstellungen.Instance.IsLocalHost());
            }
            finally
            {
                Einstellungen.Instance.CurrentHost = vorher;
                GlobalSettings.Instance.Distributor.Port = distributorPort;
                GlobalSettings.Instance.Worker.Port = workerPort;
            }
        }
    }
}
