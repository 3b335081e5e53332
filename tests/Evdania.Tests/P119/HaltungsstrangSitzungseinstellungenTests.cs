using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// A GIPS project opened behind the component licence as GipsJobsTests opens it (its set-up and helpers, reached
    /// here so the other GIPS tests need not repeat them).
    /// </summary>
    internal sealed class OffenesGipsProjekt : IDisposable
    {
        private readonly GipsJobsTests jobs = new GipsJobsTests();

        private object Aufruf(string name, params object[] args) =>
            typeof(GipsJobsTests).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jobs, args);

        public GipsProject Oeffnen() => (GipsProject)Aufruf("ProjektHinterDerKomponentenlizenz");

        public void Eingeben(params string[] zeilen) => Aufruf("Eingeben", (object)zeilen);

        /// <summary>The next file dialog answered with the file (GipsJobsTests.DateiWaehlen).</summary>
        public IDisposable DateiWaehlen(string datei) => (IDisposable)Aufruf("DateiWaehlen", datei);

        public List<string> Meldungen =>
            (List<string>)typeof(GipsJobsTests).GetField("meldungen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(jobs);

        /// <summary>Lets the message loop run until the condition holds (at most 20 s).</summary>
        public static void Warten(Func<bool> bedingung)
        {
            DateTime ende = DateTime.Now.AddSeconds(20);
            while (!bedingung() && DateTime.Now < ende)
                Application.DoEvents();
        }

        public void Dispose() => jobs.Dispose();
    }

    /// <summary>
    /// gips_neustrang: the window takes its values from GipsManager's session settings; a run of two pipes is drawn
    /// from three picked points, and the next window opens with the settings of the last run.
    /// </summary>
    [Collection("P119")]
    public class HaltungsstrangSitzungseinstellungenTests
    {
        private static Form Fenster() => Application.OpenForms.Cast<Form>().Single(f => f is FrmHaltungsstrang);

        [Fact]
        public void Strang_aus_zwei_Haltungen_und_seine_Einstellungen_fuer_den_naechsten()
        {
            using (var gips = new OffenesGipsProjekt())
            {
                GipsProject projekt = gips.Oeffnen();
                gips.Eingeben("gips_neustrang");
                Form frm = Fenster();
                ((MaskedTextBox)frm.Controls.Find("mtbDurchmesser", true).Single()).Text = "300";
                var input = AcadApp.DocumentManager.MdiActiveDocument.Editor.Input;
                input.Enqueue(new Point3d(3500000, 5600100, 0));
                input.Enqueue(new Point3d(3500040, 5600100, 0));
                input.Enqueue(new Point3d(3500080, 5600100, 0));

                ((Button)frm.Controls.Find("btnOK", true).Single()).PerformClick();
                OffenesGipsProjekt.Warten(() => frm.IsDisposed);

                Assert.Equal("S_20", projekt.Daten.GetByName<RohrDO>("S_10").SchachtUntenRef.Name);
                Assert.Equal("S_30", projekt.Daten.GetByName<RohrDO>("S_20").SchachtUntenRef.Name);
                gips.Eingeben("gips_neustrang");
                Assert.Equal("300", Fenster().Controls.Find("mtbDurchmesser", true).Single().Text);
                ((Button)Fenster().Controls.Find("btnCancel", true).Single()).PerformClick();
            }
        }
    }
}
