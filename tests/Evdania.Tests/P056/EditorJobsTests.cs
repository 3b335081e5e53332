using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Jobs of the editor through the classes its EditorManager hands on to (EditorManagerTests runs the
    /// manager's own). Its OpenDatabase loads a model with ExtranSystem.LoadModelDatabase(file, true, true),
    /// which checks the model (ValidateAll with ValidateNet) as it loads.
    /// </summary>
    [Collection("P056")]
    public class EditorJobsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056j-" + Guid.NewGuid().ToString("N"));

        public EditorJobsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Speichern(ExtranSystem system)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            return datei;
        }

        /// <summary>
        /// H2's lower manhole (the outlet A1) is missing: opening the model reports the missing reference of H2, a part of
        /// the net without outlet, and that the net has no outlet.
        /// </summary>
        [Fact]
        public void Netzpruefung_beim_Oeffnen_meldet_Haltung_ohne_unteren_Schacht()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.Delete(modell.GetByName<AuslassDO>("A1"));
            string datei = Speichern(modell);

            var system = new ExtranSystem();
            system.LoadModelDatabase(datei, true, true);

            var meldungen = system.Validator.GetList();
            ValidateResult referenz = Assert.Single(meldungen, m => m.PropertyName == "SchachtUnten");
            Assert.Equal("H2", referenz.Objektname);
            Assert.Equal(ValidationType.Error, referenz.Typ);
            Assert.Contains(meldungen, m => m.Message.StartsWith("Ein Teilnetz mit") && m.Message.EndsWith("hat keinen Auslass.") && m.Typ == ValidationType.Error);
            Assert.Contains(meldungen, m => m.Message == "Das Netz hat keinen Auslass." && m.Typ == ValidationType.Warning);
        }

        /// <summary>
        /// The manhole table as the editor opens it (049's table dialog): a new cover level is saved to the database; a
        /// cover level below the sole is taken, and the manhole check then reports it as an error.
        /// </summary>
        [Fact]
        public void Deckelhoehe_in_der_Schachttabelle_aendern_und_speichern()
        {
            string datei = Speichern(P086.ModellJobsTests.Modell());
            var system = new ExtranSystem();
            system.LoadModelDatabase(datei, true, true);

            var meldungen = new System.Collections.Generic.List<string>();
            using (var timer = new Timer { Interval = 150 })
            using (Form dialog = FrmTabelledialogGeneric.CreateDialog("SchachtDO", system, "Schächte", null, null, null, null))
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f =>
                {
                    meldungen.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                });
                timer.Start();
                dialog.Show();
                Application.DoEvents();
                EvdaniaGrid grid = dialog.Controls.OfType<EvdaniaGrid>().Single();
                int zeile = Enumerable.Range(0, 2).Single(z => (string)grid[z, "Name"] == "S2");
                SchachtDO s2 = system.GetByName<SchachtDO>("S2");

                P049.TabelledialogTests.Eingeben(grid, zeile, "Deckelhoehe0", "103.25");
                Assert.Empty(meldungen);
                Assert.Equal(103.25, s2.Deckelhoehe);
                Assert.False(system.SaveModelDatabase());
                s2.Validate();
                var vorher = system.Validator.GetList().Where(m => m.Objektname == "S2").Select(m => m.Message).ToList();

                P049.TabelledialogTests.Eingeben(grid, zeile, "Deckelhoehe0", "98");
                Assert.Equal(98, s2.Deckelhoehe);
                Assert.Empty(meldungen);
                s2.Validate();
                ValidateResult fehler = Assert.Single(system.Validator.GetList(), m => m.Objektname == "S2" && !vorher.Contains(m.Message));
                Assert.Equal(ValidationType.Error, fehler.Typ);
            }

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            Assert.Equal(103.25, gelesen.GetByName<SchachtDO>("S2").Deckelhoehe);
        }

        /// <summary>The network view the section is handed; it knows no node, so every link is drawn against its direction.</summary>
        private sealed class OhneNetzansicht : System.Runtime.Remoting.Proxies.RealProxy
        {
            public OhneNetzansicht() : base(typeof(Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht)) { }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg) =>
                new System.Runtime.Remoting.Messaging.ReturnMessage(null, null, 0, null, (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg);
        }

        /// <summary>
        /// A longitudinal section S1 - S2 - A1 whose first pipe is no longer in the model: the section still loads and
        /// shows all three manholes.
        /// </summary>
        [Fact]
        public void Laengsschnitt_mit_fehlender_Haltung_zeigt_alle_Schaechte()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            var definition = new Evdania.Gui.Controls.TypLaengsschnitt { Knotenliste = { "S1", "S2", "A1" }, Kantenliste = { "HX", "H2" } };
            var netzansicht = (Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht)new OhneNetzansicht().GetTransparentProxy();

            System.Data.DataSet daten = new Evdania.HE_Editor.Core.LaengsschnittLauncher(definition, system, netzansicht).GetLaengsschnittData(false);

            Assert.Equal(new[] { "S1", "S2", "A1" }, daten.Tables["Schacht"].Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Name"]));
        }
    }
}
