using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Evdania.ViewerSrv;
using Evdania.ViewerSrv.Proto;
using Grpc.Core;
using GrpcDotNetNamedPipes;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>
    /// The viewer service's window calls (111) as a client sends them over the pipe, handed on as the viewer program
    /// hands them on (HeViewerSrvImpl.functions, its main window's thread): a window stands in for the main window.
    /// </summary>
    public partial class ViewerCoreTests
    {
        /// <summary>A call over the pipe while this (the window's) thread goes on handling its messages.</summary>
        private static T Aufruf<T>(Func<T> aufruf)
        {
            Task<T> task = Task.Run(aufruf);
            while (!task.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            return task.GetAwaiter().GetResult();
        }

        // The viewer started with two result databases, one of them open: GetOpenDatabasesInfo opens the other;
        // ShowCurveDialog shows the curve selection; ShowTable and ShowCurve reach the table and the curve of pipe
        // R1, whose controls refuse their licences here (C1SuperTooltip, FlexChart), which the caller gets as the answer.
        [Fact]
        public void ViewerDienstReichtDieFensteraufrufeAnDasViewerfensterWeiter()
        {
            string netz = Ergebnis("Netz"), variante = Ergebnis("Variante");
            ViewerManager viewer = Viewer();
            Oeffnen(viewer, netz);
            string tmpFile = Path.Combine(dir, "pipe.txt");
            File.WriteAllText(tmpFile, "");
            var services = new StartServices();
            using (var fenster = new Form())
            {
                fenster.Show();
                HeViewerSrvImpl.functions = new ViewerDienstFunktionen(fenster, new List<string> { netz, variante });
                services.Start(tmpFile);
                try
                {
                    var client = new HeViewerSrv.HeViewerSrvClient(new NamedPipeChannel(".", File.ReadAllText(tmpFile)));

                    // The start database not yet open is opened, and both are answered once their tree nodes hold their
                    // two groups (tables, views).
                    Assert.Equal(new[] { netz, variante }, Aufruf(() => client.GetOpenDatabasesInfo(new StandardRequest())).DatabaseInfos.Select(db => db.Datenbank));
                    Assert.Equal(new[] { netz, variante }, viewer.DatenbankListe.Select(db => db.Dateiname));

                    Assert.Equal("ShowCurveDialog " + netz, Aufruf(() => client.ShowCurveDialog(new StandardRequest { Name = netz })).Message);
                    using (FrmSelectGraph auswahl = Application.OpenForms.OfType<FrmSelectGraph>().Single())
                        Assert.True(auswahl.Visible);

                    var tabelle = Assert.Throws<RpcException>(() => Aufruf(() => client.ShowTable(new ShowTableRequest { Name = "Rohr", DisplayName = "Haltungen" })));
                    var kurve = Assert.Throws<RpcException>(() => Aufruf(() => client.ShowCurve(new DbObjectRequest { Typ = "Rohr", Name = "R1" })));
                    Assert.Contains("C1SuperTooltip", tabelle.Status.Detail);
                    Assert.Contains("FlexChart", kurve.Status.Detail);
                }
                finally
                {
                    HeViewerSrvImpl.functions = null;
                    // Shutdown() would end the application's message loop too: only the pipe is closed here.
                    var server = (NamedPipeServer)typeof(StartServices).GetField("namedPipeServer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(services);
                    server.Kill();
                }
            }
        }
    }
}
