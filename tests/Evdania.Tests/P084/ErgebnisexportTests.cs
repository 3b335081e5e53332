using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Gui.Controls;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class ErgebnisexportTests
    {
        /// <summary>
        /// A result as a simulation leaves it: the net in the result database, the program entry, the maxima of pipe H1
        /// and manhole S1.
        /// </summary>
        private static ExtranSystem Ergebnis()
        {
            string netz = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllText(netz, ExtranNetzdateiTests.Netzdatei);
            var system = new ExtranSystem();
            new ImportExtranNetzdatei(netz, system).Read();

            // full-flow values, as the simulation sets them before it writes the net into the result database
            var rohr = system.GetByName<RohrDO>("H1");
            rohr.DurchflussVollfuellung = 0.08;
            rohr.GeschwindigkeitVollfuellung = 1.1;
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".idbr");
            system.CreateReportDatabase(datei, "");
            system.DoReportDatabase();
            system.WriteProgrammInfo("EXTRAN");
            var report = new ReportDBExtran { ExtranSystem = system };
            report.Open();
            report.Bilanz(new Bilanzdaten
            {
                listeKanten = new Dictionary<int, MaxDatenKante>
                {
                    { rohr.Id, new MaxDatenKante { id = rohr.Id, bezeichnung = "H1", durchfluss = 0.04, geschwindigkeit = 1.2, kante = rohr } }
                },
                listeKnoten = new Dictionary<int, MaxDatenKnoten>
                {
                    { 1, new MaxDatenKnoten { id = 1, bezeichnung = "S1", wasserstand = 100.25 } }
                }
            });
            report.Close();
            return system;
        }

        /// <summary>The ISYBAU result file: the pipe with its maximum flow and utilisation, the manhole with its water level.</summary>
        [Fact]
        public void IsybauErgebnisexportEinesErgebnisses()
        {
            ExtranSystem system = Ergebnis();
            string export = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".xml");
            new ExportErgebnisIsy06(system.ReportDatabase, export, IsyBauNorm.DIN1986, "Lauf 1").Exportieren();
            system.CloseReportDatabase();

            XElement[] objekte = XDocument.Load(export).Descendants().Where(e => e.Name.LocalName == "HydraulikObjekt").ToArray();
            XElement haltung = objekte.Single(o => o.Elements().First().Value == "H1");
            Assert.Equal("0.040", haltung.Descendants().Single(e => e.Name.LocalName == "maxAbfluss").Value);
            Assert.Equal("50.0", haltung.Descendants().Single(e => e.Name.LocalName == "Auslastungsgrad").Value);
            XElement schacht = objekte.Single(o => o.Elements().First().Value == "S1");
            Assert.Equal("100.250", schacht.Descendants().Single(e => e.Name.LocalName == "maxWasserstand").Value);
        }

        /// <summary>The rain-water block of the ZEBEV CSV names its column by the time coefficient it holds.</summary>
        [Fact]
        public void ZebevCsvEinesRegenwassernetzesBenenntDenZeitbeiwert()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".csv");
            var csv = new ErgebnisZebevCSV { Dateiname = datei, ExtranSystem = new ExtranSystem(), Statistik = new NetzStatistik(),
                Parameter = new ZebevParametersatzDO { System = EKanalart.Regenwasser } };
            csv.Open();
            csv.Close();

            string kopf = File.ReadAllLines(datei, System.Text.Encoding.GetEncoding(1252)).Single(z => z.StartsWith("\"HEADER_ZEBEV_REGENWASSERKANAL"));
            Assert.EndsWith("\"Spitzenabflussbeiwert\", \"Zeitbeiwert\", \"Fließzeit [min]\"", kopf);
        }
    }
}
