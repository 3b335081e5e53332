using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Langzeit;
using Evdania.Libs.KOSTRA2020;
using Xunit;

namespace Evdania.Tests.P033
{
    /// <summary>
    /// KOSTRA-2020 auf den mit 053 gelieferten Daten (Content/kostra2020.db, Zelle Spalte 45, Zeile 120).
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class LangzeitKostraTests
    {
        [Fact]
        public void Regenhoehen_einer_Dauerstufe_je_Wiederkehrzeit_aus_KOSTRA2020()
        {
            KOSTRA2020.IsDemo = false;
            List<KeyValuePair<double, double>> tabelle = RegenUtil.GetTabelKostra2020(60, 45, 120);

            Assert.Equal(new double[] { 1, 2, 3, 5, 10, 20, 30, 50, 100 }, tabelle.Select(p => p.Key));
            Assert.Equal(11.2, tabelle[0].Value);
            Assert.True(tabelle.Zip(tabelle.Skip(1), (a, b) => b.Value > a.Value).All(x => x));
        }

        private static (LangzeitParametersatzDO, List<LangzeitEreignisseDO>) Serie(int spalte, params double[] regensummen)
        {
            var system = new ExtranSystem();
            KostraDO kostra = system.CreateEntity<KostraDO>();
            kostra.Name = "K1";
            kostra.Typ = EKostraTyp.Kostra2020;
            kostra.Spalte = spalte;
            kostra.Zeile = 120;
            LangzeitParametersatzDO lzpar = system.CreateEntity<LangzeitParametersatzDO>();
            lzpar.Name = "LZ1";
            lzpar.KostraDatensatzRef = kostra;
            lzpar.MindestWiederkehrzeit = 1;
            var ereignisse = new List<LangzeitEreignisseDO>();
            DateTime beginn = new DateTime(2020, 6, 1, 12, 0, 0);
            foreach (double summe in regensummen)
            {
                List<LangzeitDauerstufe> stufen = LangzeitDauerstufe.CreateStufenliste(lzpar);
                // gleichmäßiger Regen über eine Stunde in 5-Minuten-Schritten
                for (int i = 0; i < 12; i++)
                    stufen.ForEach(s => s.Next(summe / 12));
                ereignisse.Add(lzpar.NeuesEreignis(beginn, beginn.AddMinutes(55), summe, stufen, TimeSpan.FromMinutes(5)));
                beginn = beginn.AddDays(1);
            }
            return (lzpar, ereignisse);
        }

        [Fact]
        public void Ereignisauswahl_nach_KOSTRA_loescht_Ereignisse_unter_der_Mindestwiederkehrzeit()
        {
            KOSTRA2020.IsDemo = false;
            var (lzpar, ereignisse) = Serie(45, 2.0, 40.0);

            EreignisAuswahlSerieKostra.Auswahl(lzpar, ereignisse);

            List<LangzeitEreignisseDO> uebrig = lzpar.EvdaniaSystem.GetList<LangzeitEreignisseDO>().ToList();
            Assert.Single(uebrig);
            Assert.Equal(40.0, uebrig[0].Regensumme);
            Assert.True(uebrig[0].GetWiederkehrzeit(60, lzpar.ArtEreignisauswahl) > 1);
        }

        /// <summary>
        /// Eine Serie aus dem vollständigen KOSTRA-Datensatz, dessen Zelle (Spalte 47, Zeile 120) außerhalb des gültigen
        /// Rasters liegt, wird nicht erzeugt: ihre Meldung nennt die ungültige Rasterkoordinate.
        /// </summary>
        [Fact]
        public void Serie_aus_KOSTRA_Zelle_ausserhalb_des_Rasters_meldet_ungueltige_Rasterkoordinate()
        {
            KOSTRA2020.IsDemo = false;
            var (lzpar, _) = Serie(47);
            lzpar.Art = ELangzeitArt.HESerie;
            lzpar.ArtUeberregnung = ELangzeitArtUeberregung.Gleichmaessig;
            lzpar.ArtEreignisauswahl = EArtEreignisauswahl.KostraStatistik;

            Exception e = Assert.ThrowsAny<Exception>(() => LangzeitSerie.Erzeugen(lzpar, new PelraRo.RegenUtilKostra()));
            Assert.Equal("Der KOSTRA-Datensatz hat keine gültige Rasterkoordinate (Zeile/Spalte).", e.Message);
        }
    }
}
