using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Laengsschnitt;
using Evdania.Laengsschnitt.config;
using Xunit;

namespace Evdania.Tests.P055
{
    /// <summary>
    /// The longitudinal section (055) draws with WPF types (System.Windows.Media: Color, Vector3D,
    /// Transform), in its drawers, draw calls and its DXF, SVG and canvas adapters alike. Mono has
    /// no PresentationCore, so loading any of them fails there (FileNotFoundException); these
    /// tests run the parts of the section that are free of them: its path and reference height,
    /// and the reading of its results from a result database.
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class LaengsschnittTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p055-" + Guid.NewGuid().ToString("N"));

        public LaengsschnittTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Drei Schächte, zwei Haltungen, ein Längsschnitt S1 - H1 - S2 - H2 - S3.</summary>
        private static GipsLaengsschnittDOWrapper Laengsschnitt(double tiefsteSohle)
        {
            var system = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 0.0, 100.0), ("S2", 50.0, 99.5), ("S3", 100.0, tiefsteSohle) })
            {
                var schacht = system.CreateEntity<SchachtDO>();
                schacht.Name = name;
                schacht.XKoordinate = x;
                schacht.Sohlhoehe = sohle;
                schacht.Gelaendehoehe = sohle + 3;
                schacht.Deckelhoehe = sohle + 3;
            }
            foreach (var (name, oben, unten) in new[] { ("H1", "S1", "S2"), ("H2", "S2", "S3") })
            {
                var rohr = system.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
                rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                rohr.Laenge = 50;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            var ls = system.CreateEntity<GipsLaengsschnittDO>();
            ls.Name = "LS1";
            ls.Pfad.AddFirstLink("S1", "H1", "S2");
            ls.Pfad.AddLink(false, "S3", "H2");
            return new GipsLaengsschnittDOWrapper(ls, system);
        }

        [Fact]
        public void Laengsschnitt_fuehrt_Schaechte_und_Haltungen_im_Wechsel_Bezugshoehe_unter_der_tiefsten_Sohle()
        {
            var ls = Laengsschnitt(99.2);
            Assert.Equal(new[] { "S1", "H1", "S2", "H2", "S3" }, ls.ElementRefs.Select(e => e.Name));
            Assert.Equal(99.2, ls.TiefsteSohle);
            Assert.Equal(99.0, ls.CalcBezugshoehe());
            // A whole-metre lowest sole puts the reference height one metre below it.
            Assert.Equal(98.0, Laengsschnitt(99.0).CalcBezugshoehe());
        }

        [Fact]
        public void Wasserstaende_der_Haltungen_aus_der_Ergebnisdatenbank_landen_an_ihren_Schaechten()
        {
            string datei = Path.Combine(dir, "ergebnis.idbr");
            var db = new DirectDatabase();
            db.Create(datei);
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_MAX_EL (ID INTEGER, KANTE TEXT, WASSERSTANDOBEN DOUBLE, WASSERSTANDUNTEN DOUBLE, RELATIVOBEN DOUBLE, RELATIVUNTEN DOUBLE)");
            db.ExecuteDirectNonQuery("INSERT INTO LAU_MAX_EL VALUES (1, 'H1', 100.8, 100.1, 0.8, 0.6)");
            db.ExecuteDirectNonQuery("INSERT INTO LAU_MAX_EL VALUES (2, 'H2', 100.0, 99.4, 0.5, 0.4)");
            db.ExecuteDirectNonQuery("CREATE TABLE EVDANIA$PROGINFO (PROGRAMM TEXT, VERSION TEXT, RECHENZEIT DOUBLE)");
            db.ExecuteDirectNonQuery("INSERT INTO EVDANIA$PROGINFO VALUES ('HYSTEM', '8.1', 1.0)");
            db.Commit();
            db.Close();

            var accessor = new LocalLaengsschnittResultAccessor();
            accessor.SetLaengsschnitt(Laengsschnitt(99.0));
            Assert.False(accessor.ContainsExtranResult(datei).Result);
            // The query the section's results manager sends for a result without EXTRAN results.
            var ergebnisse = accessor.GetWasserstandResultsAsync(1, datei,
                "select id, wasserstandoben, wasserstandunten, relativoben, relativunten, kante, 0, 0, 0, 0 from lau_max_el where kante in ('H1','H2')").Result;

            Assert.Equal(new[] { ("S1", 100.8, 0.8), ("S2", 100.1, 0.6), ("S2", 100.0, 0.5), ("S3", 99.4, 0.4) },
                ergebnisse.Select(r => (r.Name, r.WasserstandAbsolut, r.WasserstandRelativ)));
            Assert.All(ergebnisse, r => Assert.Equal(1, r.RechenlaufNr));
            Assert.Null(accessor.GetWasserstandResultsAsync(1, Path.Combine(dir, "fehlt.idbr"), "select 1").Result);
        }

        [Fact]
        public void Ergebnisdatenbank_ist_nach_dem_Lesen_der_Haltungsergebnisse_wieder_frei()
        {
            string datei = Path.Combine(dir, "ergebnis.idbr");
            var db = new DirectDatabase();
            db.Create(datei);
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_MAX_EL (ID INTEGER, KANTE TEXT, VMAX DOUBLE, QMAX DOUBLE)");
            db.ExecuteDirectNonQuery("INSERT INTO LAU_MAX_EL VALUES (1, 'H1', 1.2, 0.05)");
            db.Commit();
            db.Close();

            var ergebnisse = new LocalLaengsschnittResultAccessor().GetRohrResultsAsync(1, datei,
                "select id, vmax, qmax, 0.0, 0.0, kante, 0.0, 0.0 from lau_max_el").Result;
            Assert.Equal(new[] { ("H1", 1.2, 0.05) }, ergebnisse.Select(r => (r.Name, r.vMax, r.qMax)));

            // A later writer can only commit once the reading connection has let go of the file.
            db = new DirectDatabase();
            db.Open(datei);
            db.ExecuteDirectNonQuery("INSERT INTO LAU_MAX_EL VALUES (2, 'H2', 0.9, 0.03)");
            db.Commit();
            db.Close();
        }

        [Fact]
        public void Spaltentabelle_neben_der_Assembly_gibt_Titel_aus_den_Ressourcen_Einheit_und_Nachkommastellen()
        {
            // As the section's drawer manager reads it: config/ beside Evdania.Laengsschnitt.dll.
            var spalten = new EvdaniaLaengsschnittColumnAttributes(Path.GetDirectoryName(typeof(EvdaniaLaengsschnittColumnAttributes).Assembly.Location));
            Assert.Equal("OK Deckel", spalten.GetTitleText(EEvdaniaLaengsschnittColumns.SchachtHoehen, false));
            Assert.Equal("OK Deckel [NHN + m]", spalten.GetTitleText(EEvdaniaLaengsschnittColumns.SchachtHoehen, true));
            Assert.Equal(2, spalten.GetDigits(EEvdaniaLaengsschnittColumns.SchachtHoehen));
            Assert.Equal("\u2030", spalten.GetUnitText(EEvdaniaLaengsschnittColumns.KniSOHLGEFAELLE));
            Assert.Equal("???", spalten.GetTitleText(EEvdaniaLaengsschnittColumns.HydrWasserstand3, false));
            // The title with long and short name leads back to the column name.
            string titel = null, entry = null;
            Assert.True(spalten.GetTitleForEntry("SchachtHoehen", ref titel));
            Assert.Equal("OK Deckel [NHN + m] / OK Deckel", titel);
            Assert.True(spalten.GetEntryForTitle(titel, ref entry));
            Assert.Equal("SchachtHoehen", entry);
        }
    }
}
