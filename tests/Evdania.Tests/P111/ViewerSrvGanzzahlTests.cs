using System.IO;
using System.Linq;
using Evdania.ViewerSrv;
using Evdania.ViewerSrv.Proto;
using GrpcDotNetNamedPipes;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        /// <summary>
        /// Eine Ganzzahlspalte (SQLite liefert sie als long) kommt mit ihren Werten an; ein Wert über dem int32 der
        /// Nachricht bleibt leer, die übrige Tabelle kommt trotzdem.
        /// </summary>
        [Fact]
        public void ViewerServiceSendsTheValuesOfAnIntegerColumn()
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

                TableDataResponse table = client.GetTabularData(new SqlRequest { DbName = file, ResultTyp = "EXTRAN", Query = "SELECT KANTE, 7 AS N, 5000000000 AS G FROM LAU_MAX_EL ORDER BY KANTE" });

                Assert.True(table.Status.Success, table.Status.Message);
                Assert.Equal(DataType.Integer, table.ColumnMetadata[1].Type);
                Assert.Equal(new[] { 7, 7 }, table.Rows.Select(r => r.Values[1].IntValue));
                Assert.Equal(Value.KindOneofCase.None, table.Rows[0].Values[2].KindCase);
            }
            finally
            {
                var server = (NamedPipeServer)typeof(StartServices).GetField("namedPipeServer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(services);
                server.Kill();
            }
        }
    }
}
