using System;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Jobs of the editor (issue 25) through the classes its EditorManager hands on to. EditorManager itself cannot be
    /// loaded under Mono: its fields hold WPF types (the WPF object dialogs, the window icon), and Mono has no
    /// PresentationFramework. Its OpenDatabase loads a model with ExtranSystem.LoadModelDatabase(file, true, true),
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
            Assert.Contains(meldungen, m => m.Message.StartsWith("Ein Teilnetz mit") && m.Message.EndsWith("hat keinen Auslass.") && m.Typ == ValidationType.Fehler);
            Assert.Contains(meldungen, m => m.Message == "Das Netz hat keinen Auslass." && m.Typ == ValidationType.Warnung);
        }
    }
}
