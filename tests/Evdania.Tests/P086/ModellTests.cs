using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P086
{
    public class ModellTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p086_" + Guid.NewGuid().ToString("N"));

        public ModellTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ModellWirdGespeichertUndWiederGeoeffnet()
        {
            string db = Path.Combine(dir, "modell.idbm");
            var system = new ExtranSystem();
            system.CreateModelDatabase(db, "", true);
            var schacht = new SchachtDO[3];
            for (int i = 0; i < 3; i++)
            {
                schacht[i] = system.CreateEntity<SchachtDO>();
                schacht[i].Name = "S" + (i + 1);
                schacht[i].Sohlhoehe = 100 - i;
                schacht[i].Gelaendehoehe = 103 - i;
                schacht[i].XKoordinate = 10 * i;
                schacht[i].YKoordinate = 0;
            }
            for (int i = 0; i < 2; i++)
            {
                var rohr = system.CreateEntity<RohrDO>();
                rohr.Name = "R" + (i + 1);
                rohr.SchachtObenRef = schacht[i];
                rohr.SchachtUntenRef = schacht[i + 1];
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
                rohr.SohlhoeheOben = 100 - i;
                rohr.SohlhoeheUnten = 99.5 - i;
                rohr.Laenge = 10;
            }
            var flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F1";
            flaeche.HaltungRef = system.GetByName<RohrDO>("R1");
            flaeche.Groesse = 0.5;
            var regen = system.CreateEntity<RegenreiheDO>();
            regen.Name = "Regen1";
            regen.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            regen.PrepareAddDatensatz();
            for (int i = 0; i < 6; i++)
            {
                regen.AddDatensatz(new DateTime(2024, 6, 1, 12, 0, 0).AddMinutes(5 * i), i % 3);
            }
            system.SaveModelDatabase();

            var wieder = new ExtranSystem();
            wieder.OpenModelDatabase(db, false, true);
            wieder.FillFromModelDatabase();
            Assert.Equal(3, wieder.GetList<SchachtDO>().Count);
            RohrDO r2 = wieder.GetByName<RohrDO>("R2");
            Assert.Same(wieder.GetByName<SchachtDO>("S2"), r2.SchachtObenRef);
            Assert.Equal(5.0, r2.Gefaelle, 6);
            FlaecheDO f1 = wieder.GetByName<FlaecheDO>("F1");
            Assert.Same(wieder.GetByName<RohrDO>("R1"), f1.HaltungRef);
            Assert.Equal(0.5, f1.Groesse, 6);
            Assert.Equal(6, wieder.GetByName<RegenreiheDO>("Regen1").Datenreihe.Count);
            wieder.CloseModelDatabase();
        }

        [Fact]
        public void HecObjekteGehenInDenDatensatzUndKommenZurueck()
        {
            string db = Path.Combine(dir, "hec.idbm");
            var liste = new List<EvdaniaObjektDOHec>();
            for (int i = 1; i <= 3; i++)
            {
                liste.Add(new SchachtHec { Name = "S" + i, Sohlhoehe = 100 - i, Gelaendehoehe = 103 - i, XKoordinate = 10 * i, YKoordinate = 5 });
            }
            liste.Add(new RohrHec { Name = "R1", SchachtOben = "S1", SchachtUnten = "S2", Profiltyp = EProfiltyp.Kreis, Geometrie1 = 0.3, SohlhoeheOben = 99, SohlhoeheUnten = 98, Laenge = 10 });
            liste.Add(new RohrHec { Name = "R2", SchachtOben = "S2", SchachtUnten = "S3", Profiltyp = EProfiltyp.Kreis, Geometrie1 = 0.4, SohlhoeheOben = 98, SohlhoeheUnten = 97, Laenge = 10 });
            var manager = new ManagerHec("", "TestApp") { GetValueString = s => s };

            manager.Write(db, liste, out _);
            manager.Read(db, out List<EvdaniaObjektDOHec> gelesen, out _);

            Assert.Equal(3, gelesen.OfType<SchachtHec>().Count());
            Assert.Equal(new[] { "S1>S2:0.3", "S2>S3:0.4" },
                gelesen.OfType<RohrHec>().Select(r => r.SchachtOben + ">" + r.SchachtUnten + ":" + r.Geometrie1).OrderBy(s => s));
            string xml = Path.Combine(dir, "hec.xml");
            Assert.True(SerializeXml.Serialize(gelesen, xml), SerializeXml.ErrorMessage);
            Assert.True(SerializeXml.Deserialize(out List<EvdaniaObjektDOHec> zurueck, xml), SerializeXml.ErrorMessage);
            Assert.Equal(gelesen.Count, zurueck.Count);
        }

        [Fact]
        public void NetzWirdInEinAnderesKoordinatensystemUmgerechnet()
        {
            var system = new ExtranSystem();
            system.CreateModelDatabase(Path.Combine(dir, "kbs.idbm"), "", true);
            var oben = system.CreateEntity<SchachtDO>();
            oben.Name = "S1";
            oben.XKoordinate = 500000;
            oben.YKoordinate = 5700000;
            var unten = system.CreateEntity<SchachtDO>();
            unten.Name = "S2";
            unten.XKoordinate = 500010;
            unten.YKoordinate = 5700000;
            var rohr = system.CreateEntity<RohrDO>();
            rohr.Name = "R1";
            rohr.SchachtObenRef = oben;
            rohr.SchachtUntenRef = unten;
            system.Koordinatenbezugssystem = ProjectionInfo.FromEpsgCode(25832);

            int anzahl = system.Reproject(ProjectionInfo.FromEpsgCode(25833), null, true, out bool fehler);

            Assert.False(fehler);
            Assert.Equal(3, anzahl);
            Assert.NotEqual(500000, oben.XKoordinate.Value, 0);
            Assert.Equal(oben.XKoordinate.Value, rohr.Geometry.Coordinates[0].X, 3);
            Assert.Equal(unten.YKoordinate.Value, rohr.Geometry.Coordinates[1].Y, 3);
        }

        [Fact]
        public void TransaktionBrauchtEinenGeoeffnetenDatensatz()
        {
            var manager = new ManagerHec("", "TestApp");
            Assert.Throws<Exception>(() => manager.StartTrans());
        }
    }
}
