using System.IO;
using System.Linq;
using Evdania.Viewer.Core;
using Evdania.ViewerSrv;
using Evdania.ViewerSrv.Proto;
using GrpcDotNetNamedPipes;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>The viewer's service (111) on the viewer core of P085: a caller asks for a table over the pipe.</summary>
    public partial class ViewerCoreTests
    {
        [Fact]
        public void ViewerServiceAnswersAnSqlRequestOverThePipeWithTheTablesRows()
        {
            string file = Ergebnis("Netz");
            Oeffnen(Viewer(), file);
            string tmpFile = Path.Combine(dir, "pipe.txt");
            File.WriteAllText(tmpFile, "");
            var services = new StartServices();
            services.Start(tmpFile);
            try
            {
                var client = new HeViewerSrv.HeViewerSrvClient(new NamedPipeChannel(".", File.ReadAllText(tmpFile)));

                TableDataResponse table = client.GetTabularData(new SqlRequest { DbName = file, ResultTyp = "EXTRAN", Query = "SELECT KANTE, DURCHFLUSS FROM LAU_MAX_EL ORDER BY KANTE" });
                TableDataResponse fehler = client.GetTabularData(new SqlRequest { DbName = file, ResultTyp = "HYSTEM", Query = "SELECT NAME FROM ROHR" });

                Assert.True(table.Status.Success, table.Status.Message);
                Assert.Equal(new[] { "KANTE", "DURCHFLUSS" }, table.ColumnMetadata.Select(c => c.Name));
                Assert.Equal(new[] { "R1", "R2" }, table.Rows.Select(r => r.Values[0].StringValue));
                Assert.Equal(0.25, table.Rows[0].Values[1].DoubleValue);
                Assert.False(fehler.Status.Success);
                Assert.Equal("Database does not contain HYSTEM results.", fehler.Status.Message);
            }
            finally
            {
                // Shutdown() would end the application's message loop too: only the pipe is closed here.
                var server = (NamedPipeServer)typeof(StartServices).GetField("namedPipeServer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(services);
                server.Kill();
            }
        }
    }
}
