using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P086
{
    public class RegenDatenTests
    {
        /// <summary>Ein Ausschnitt eines ASCII-Rasters liest die Zellen des Ausschnitts, auch in seiner Kopie.</summary>
        [Fact]
        public void Rasterausschnitt_und_Kopie_lesen_die_richtigen_Zellen()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p086raster-" + Guid.NewGuid().ToString("N") + ".asc");
            File.WriteAllText(datei, "ncols 4\nnrows 3\nxllcorner 0\nyllcorner 0\ncellsize 10\nNODATA_value -9999\n1 2 3 4\n5 6 7 8\n9 10 11 12\n");
            try
            {
                var raster = new RadarRasterASCII(datei, 1, 1, 2, 1, 2);
                Assert.Equal(7.0, raster[2, 1]);
                var kopie = raster.Copy(true);
                Assert.Equal(1, kopie.MaxCol);
                Assert.Equal(7.0, kopie[1, 0]);
            }
            finally
            {
                File.Delete(datei);
            }
        }

        /// <summary>Der Zustand einer Fläche mit der größten Speicheranzahl lässt sich speichern und wieder lesen.</summary>
        [Fact]
        public void Flaechenzustand_mit_fuenf_Speichern_wird_gespeichert_und_gelesen()
        {
            var zustand = new SystemzustandFlaeche(5);
            zustand.K1[4] = 2.5;
            var stream = new MemoryStream();
            zustand.WriteBef(new BinaryWriter(stream), 3);
            stream.Position = 0;
            var gelesen = new SystemzustandFlaeche(5);
            gelesen.ReadBef(new BinaryReader(stream), 3);
            Assert.Equal(2.5, gelesen.K1[4]);
        }

        /// <summary>Eine 15-Minuten-Reihe mit einer Lücke gibt lückenlose, aufsteigende 5-Minuten-Schritte.</summary>
        [Fact]
        public void Luecke_in_15_Minuten_Reihe_gibt_lueckenlose_5_Minuten_Werte()
        {
            var regen = new ExtranSystem().CreateEntity<RegenreiheDO>();
            regen.Intervallbreite = 15;
            var start = new DateTime(2024, 6, 1, 10, 0, 0);
            regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>
            {
                new EvdaniaKeyValuePair<DateTime, double?>(start, 3.0),
                new EvdaniaKeyValuePair<DateTime, double?>(start.AddMinutes(45), 3.0),
            };

            var werte = regen.Niederschlag5Min();

            Assert.Equal(Enumerable.Range(0, 12).Select(i => start.AddMinutes(5 * i)), werte.Select(w => w.Key));
            Assert.Equal(6.0, werte.Sum(w => w.Value), 6);
        }
    }
}
