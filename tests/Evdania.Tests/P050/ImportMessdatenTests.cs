using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.ImportExport.MessdatenImport;
using Xunit;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;

namespace Evdania.Tests.P050
{
    public class ImportMessdatenTests
    {
        /// <summary>Wie 056's MessdatenFactory: die Datenobjekte des Modells.</summary>
        private class Factory : IMessdatenFactory
        {
            public IMessdatenDO CreateNewMessdatenDo() => new MessdatenDO();
            public IRegenreiheDO CreateNewRegenreiheDO() => new RegenreiheDO();
        }

        private static MessdatenFormatbeschreibung Format(params EMessdatenSpaltenTyp[] spalten)
        {
            var format = new MessdatenFormatbeschreibung { HeaderRowLineNumber = 1, StartOfData = 1, ColSeperator = ';', DecSeperator = ',' };
            format.ColCount = spalten.Length;
            for (int i = 0; i < spalten.Length; i++)
                format[i] = spalten[i];
            return format;
        }

        [Fact]
        public void Import_CsvMitZweiReihen_LegtMessdatenUndRegenreiheAn()
        {
            string pfad = Path.Combine(Path.GetTempPath(), "p050_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(pfad, "Datum;Pegel1;Regen1\n2024-05-01 00:00:00;1,5;0,2\n2024-05-01 00:05:00;1,75;0,4\n");
            try
            {
                var system = new ExtranSystem();
                var format = Format(EMessdatenSpaltenTyp.DatumZeit, EMessdatenSpaltenTyp.Wasserstand, EMessdatenSpaltenTyp.Regenhoehe);

                bool ok = new ImportMessdaten.ImportMessdaten().Import(format, pfad, false, null, out int erzeugt, out int geaendert,
                    out bool fehlerhaft, out ImportMessdatenRueckmeldung rueckmeldung, new Factory(), system);

                Assert.True(ok);
                Assert.Equal(2, erzeugt);
                Assert.False(fehlerhaft);
                var pegel = system.GetList<IMessdatenDO>().Single();
                Assert.Equal("Pegel1", pegel.Name);
                Assert.Equal(new double?[] { 1.5, 1.75 }, pegel.Datenreihe.Select(w => w.Value));
                var regen = system.GetList<IRegenreiheDO>().Single();
                Assert.Equal("Regen1", regen.Name);
                Assert.Equal(5, regen.Intervallbreite);
                Assert.Equal(new double?[] { 0.2, 0.4 }, regen.Datenreihe.Select(w => w.Value));
                Assert.Contains("1 Messdatenreihen und 1 Regenreihen", rueckmeldung.GetMessageText());
            }
            finally { File.Delete(pfad); }
        }

        [Fact]
        public void Import_CsvMitTausendertrennernImQuotiertenFeld_LiestDenGanzenWert()
        {
            // Komma trennt die Spalten, Punkt die Dezimalstellen; der Wert mit zwei Tausendertrennern steht in Anführungszeichen.
            string pfad = Path.Combine(Path.GetTempPath(), "p050_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(pfad, "Datum,Zufluss1\n2024-05-01 00:00:00,\"1,234,567.5\"\n2024-05-01 00:05:00,\"2,000,000.25\"\n");
            try
            {
                var system = new ExtranSystem();
                var format = Format(EMessdatenSpaltenTyp.DatumZeit, EMessdatenSpaltenTyp.Durchfluss);
                format.ColSeperator = ',';
                format.DecSeperator = '.';

                bool ok = new ImportMessdaten.ImportMessdaten().Import(format, pfad, false, null, out _, out _,
                    out bool fehlerhaft, out _, new Factory(), system);

                Assert.True(ok);
                Assert.False(fehlerhaft);
                var zufluss = system.GetList<IMessdatenDO>().Single();
                Assert.Equal(new double?[] { 1234567.5, 2000000.25 }, zufluss.Datenreihe.Select(w => w.Value));
            }
            finally { File.Delete(pfad); }
        }

        [Fact]
        public void Import_CsvMitTitelzeileVorDerKopfzeile_LiestDieReihenDerKopfzeile()
        {
            // Die kurze Titelzeile steht vor der Kopfzeile; die Reihen richten sich nach der Kopfzeile.
            string pfad = Path.Combine(Path.GetTempPath(), "p050_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(pfad, "Messung\nDatum;Pegel1;Regen1\n2024-05-01 00:00:00;1,5;0,2\n2024-05-01 00:05:00;1,75;0,4\n");
            try
            {
                var system = new ExtranSystem();
                var format = Format(EMessdatenSpaltenTyp.DatumZeit, EMessdatenSpaltenTyp.Wasserstand, EMessdatenSpaltenTyp.Regenhoehe);
                format.HeaderRowLineNumber = 2;
                format.StartOfData = 2;

                bool ok = new ImportMessdaten.ImportMessdaten().Import(format, pfad, false, null, out int erzeugt, out _,
                    out _, out _, new Factory(), system);

                Assert.True(ok);
                Assert.Equal(2, erzeugt);
                Assert.Equal(new double?[] { 1.5, 1.75 }, system.GetList<IMessdatenDO>().Single().Datenreihe.Select(w => w.Value));
            }
            finally { File.Delete(pfad); }
        }

        [Fact]
        public void ValidateMessdatenNameUndTyp_NameMitAnderemTyp_MeldetNichtEindeutig()
        {
            var system = new ExtranSystem();
            var vorhanden = new MessdatenDO { Name = "Pegel1" };
            vorhanden.TrySetEnumZeitreiheTyp("Wasserstand");
            system.TryAddNew(vorhanden);
            var format = Format(EMessdatenSpaltenTyp.DatumZeit, EMessdatenSpaltenTyp.Durchfluss);
            format.Header = new[] { "Datum", "Pegel1" };
            var geprueft = new List<int>();

            bool ok = new ImportMessdaten.ImportMessdaten().ValidateMessdatenNameUndTyp(system, format, out ImportMessdatenRueckmeldung rueckmeldung, ref geprueft);

            Assert.False(ok);
            Assert.False(rueckmeldung.IsFrageAnAnwender);
            Assert.Contains("\"Pegel1\"", rueckmeldung.GetMessageText());
        }
    }
}
