using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.HE_Editor.Core;
using Evdania.Kosim.Export;
using Xunit;

namespace Evdania.Tests.P122
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class KosimExportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p122-" + Guid.NewGuid().ToString("N"));

        public KosimExportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// P086's model (S1, S2, outlet A1, pipes H1, H2, area F1 at H1 with parameter set AP1) with an overflow B1 whose
        /// catchment EZG1 holds the pipes and the area, and a retention basin B2 that B1 names as its predecessor.
        /// </summary>
        private string Modelldatenbank(Action<ExtranSystem> aendern = null)
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            GruppeDO ezg = system.CreateEntity<GruppeDO>();
            ezg.Name = "EZG1";
            foreach (EvdaniaObjektDO o in new EvdaniaObjektDO[] { system.GetByName<RohrDO>("H1"), system.GetByName<RohrDO>("H2"), system.GetByName<FlaecheDO>("F1") })
            {
                ezg.AddEntity(o);
            }
            foreach (var (name, art, volumen, x) in new[] { ("B1", EMWBauwerkArtDWAA166.MQF, 50.0, 3500050.0), ("B2", EMWBauwerkArtDWAA166.MRB, 200.0, 3500000.0) })
            {
                BauwerkDO bw = system.CreateEntity<BauwerkDO>();
                bw.Name = name;
                bw.ArtDWAA166 = art;
                bw.VolumenBauwerk = volumen;
                bw.XKoordinate = x;
                bw.YKoordinate = 5600000;
            }
            system.GetByName<BauwerkDO>("B1").Einzugsgebiet = "EZG1";
            BauwerkVorgaengerNachfolgerDO vn = system.CreateEntity<BauwerkVorgaengerNachfolgerDO>();
            vn.Bauwerk = "B1";
            vn.BauwerkVorgaengerNachfolger = "B2";
            vn.Typ = EBauwerkVorgaengerNachfolger.Vorgaenger;
            vn.Fliesszeit = 5;

            aendern?.Invoke(system);

            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            return datei;
        }

        /// <summary>An EXTRAN result database whose BAUWERKMAX row gives B1 120 m³ of throttle outflow in 10 minutes.</summary>
        private string Ergebnisdatenbank()
        {
            string datei = Path.Combine(dir, "modell.idbr");
            var db = new DirectDatabase();
            db.Create(datei);
            db.ExecuteDirectNonQuery("CREATE TABLE EVDANIA$PROGINFO (PROGRAMM VARCHAR(30), VERSION VARCHAR(30), RECHENZEIT DOUBLE, DBVERSION INTEGER, PROJEKT VARCHAR(60), NEXTID INTEGER, LASTMODIFIED VARCHAR(30), NEXTRUNNINGID INTEGER)");
            db.ExecuteDirectNonQuery("INSERT INTO EVDANIA$PROGINFO VALUES ('EXTRAN', '8.1', 12, 2, 'Test', 100, NULL, 1)");
            db.ExecuteDirectNonQuery("CREATE TABLE BAUWERKMAX (NAME VARCHAR(30), VOLUMENDROSSELABFLUSS DOUBLE, DAUERDROSSELABFLUSS DOUBLE)");
            db.ExecuteDirectNonQuery("INSERT INTO BAUWERKMAX VALUES ('B1', 120, 10)");
            db.Commit();
            db.Close();
            return datei;
        }

        // As the editor's menu calls it (103's Program registers the factory with MenuStarter): the exporter for the
        // loaded model with both file names given writes the kdtx without asking, in the version KOSIM 7.7.
        [Fact]
        public void Kosim_Export_schreibt_Bauwerke_Gebiet_Flaeche_und_Verknuepfung_in_die_kdtx()
        {
            var system = new ExtranSystem();
            system.LoadModelDatabase(Modelldatenbank(), false, false);
            string kdtx = Path.Combine(dir, "modell.kdtx");
            IKosimExportFactory factory = new KosimExportFactory();
            IKosimExport export = factory.GetExporter(system, kdtx, Ergebnisdatenbank(), false);

            Task<bool> lauf = Task.Run(() => export.WriteProjekt(null, null));
            Assert.True(lauf.Wait(TimeSpan.FromMinutes(2)), "Export nicht beendet (Meldungsfenster?)");
            Assert.True(lauf.Result);
            Assert.Equal(0, Export.ErrorCount);

            XElement invent = XDocument.Load(kdtx).Root;
            Assert.Equal("invent", invent.Name.LocalName);
            Assert.Equal("7.7.1", (string)invent.Element("kosim").Attribute("version"));
            XElement Zeile(string tabelle, string name) => invent.Elements(tabelle).Single(e => (string)e.Element("Bezeichnung") == name);
            int Id(XElement e) => (int)e.Element("id");

            XElement b1 = Zeile("Mischwasserbauwerk", "B1");
            Assert.Equal(200.0, (double)b1.Element("DrosselleistungKonstant")); // 120 m³ / 10 min in l/s
            Assert.Equal(5.0, (double)b1.Element("Laenge"));
            XElement b2 = Zeile("Regenrueckhaltebecken", "B2");
            Assert.Equal(0.0, (double)b2.Element("DrosselleistungKonstantDrossel1"));
            XElement strecke = invent.Elements("Transport").Single(t => (int)t.Element("id") == (int)b2.Element("IDZiel"));
            Assert.Equal($"TP_{Id(b1)}_{Id(b2)}", (string)strecke.Element("Bezeichnung"));
            Assert.Equal(Id(b1), (int)strecke.Element("IDZiel"));
            Assert.Equal(5.0, (double)strecke.Element("Fliesszeit"));

            XElement gebiet = Zeile("Gebiet", "EZG1");
            XElement zuBauwerk = invent.Elements("Transport").Single(t => (int)t.Element("id") == (int)gebiet.Element("IDZiel"));
            Assert.Equal(Id(b1), (int)zuBauwerk.Element("IDZiel"));
            XElement flaeche = invent.Elements("Flaeche").Single();
            Assert.Equal(Id(gebiet), (int)flaeche.Element("IDGebiet"));
            Assert.Equal(0.8, (double)flaeche.Element("Flaeche"));
            Assert.Equal("AP1", (string)invent.Elements("ParametersatzAbflussBefestigt").Single(p => Id(p) == (int)flaeche.Element("IDParametersatzAbfluss")).Element("Bezeichnung"));
            Assert.Equal(3, invent.Elements("SystemScreen").Count()); // B1, B2 and the catchment in the system plan
        }

        /// <summary>
        /// Exports with load categories. The areas named last are typed in the loaded model, as the editor sets them.
        /// </summary>
        private XElement ExportMitBelastungskategorien(Action<ExtranSystem> aendern, params string[] typisiert)
        {
            var system = new ExtranSystem();
            system.LoadModelDatabase(Modelldatenbank(aendern), false, false);
            foreach (string name in typisiert)
            {
                system.GetByName<FlaecheDO>(name).Typ = ETypFlaechenArt2.Typisiert;
            }
            string kdtx = Path.Combine(dir, "modell.kdtx");
            IKosimExport export = new KosimExportFactory().GetExporter(system, kdtx, Ergebnisdatenbank(), true);

            Task<bool> lauf = Task.Run(() => export.WriteProjekt(null, null));
            Assert.True(lauf.Wait(TimeSpan.FromMinutes(2)), "Export nicht beendet (Meldungsfenster?)");
            Assert.True(lauf.Result);
            Assert.Equal(0, Export.ErrorCount);
            return XDocument.Load(kdtx).Root;
        }

        // Load categories on: the unpaved set U1 of F1 is written once plain (for the unpaved areas) and once
        // for F1's category as U1_BKI; the plain sub-area keeps the plain set.
        [Fact]
        public void Kosim_Export_mit_Belastungskategorie_laesst_den_einfachen_Parametersatz_bestehen()
        {
            XElement invent = ExportMitBelastungskategorien(system =>
            {
                AbflussParameterDO u1 = system.CreateEntity<AbflussParameterDO>();
                u1.Name = "U1";
                u1.Typ = ETypFlaechenArt.Unbefestigt;
                FlaecheDO f1 = system.GetByName<FlaecheDO>("F1");
                f1.Parametersatz = "U1";
                f1.Belastungskategorie = EBelastungskategorie.Eins;
            }, "F1");

            string Satz(XElement flaeche) => (string)invent.Elements("ParametersatzAbflussUnbefestigt")
                .Single(p => (int)p.Element("id") == (int)flaeche.Element("IDParametersatzAbfluss")).Element("Bezeichnung");
            Assert.Equal(new[] { "U1", "U1_BKI" }, invent.Elements("Flaeche").Select(Satz).OrderBy(n => n));
        }

        // Load categories on: a typed area without a parameter set is left out, the catchment and its other area
        // are still written.
        [Fact]
        public void Kosim_Export_mit_Belastungskategorie_uebergeht_typisierte_Flaeche_ohne_Parametersatz()
        {
            XElement invent = ExportMitBelastungskategorien(system =>
            {
                system.GetByName<FlaecheDO>("F1").Belastungskategorie = EBelastungskategorie.Eins;
                FlaecheDO f2 = system.CreateEntity<FlaecheDO>();
                f2.Name = "F2";
                f2.Haltung = "H2";
                f2.Groesse = 0.5;
                f2.Regenschreiber = "R1";
                f2.Neigungsklasse = ENeigungsklasse.eins;
                system.GetByName<GruppeDO>("EZG1").AddEntity(f2);
            }, "F1", "F2");

            XElement gebiet = invent.Elements("Gebiet").Single(e => (string)e.Element("Bezeichnung") == "EZG1");
            XElement flaeche = invent.Elements("Flaeche").Single();
            Assert.Equal((int)gebiet.Element("id"), (int)flaeche.Element("IDGebiet"));
            Assert.Equal(0.8, (double)flaeche.Element("Flaeche"));
        }
    }
}
