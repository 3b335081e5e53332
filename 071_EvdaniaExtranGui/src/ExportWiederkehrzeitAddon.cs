/*
 * Exports long-term results for chosen return periods into separate report databases. SimpleExport
 * takes the periods from the dialog and maps each to the nearest period found in
 * LangzeitKantenDiagramm, then shows that mapping. It writes one .idbr file per distinct mapped
 * period. For each file, the source database is imported again, a new report database is created,
 * and node and edge maxima for that period are written into it with the EXTRAN max function
 * marker. The fields carry the database, target folder, selection, mapping and a missing-data flag
 * between these steps, so SimpleExport must set them first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdania.Viewer;
using Evdania.Extran.Database;
using System.Windows.Forms;
using System.IO;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Data.Common;
using System.Globalization;

namespace Evdania.Extran.Gui
{
    public class ExportWiederkehrzeitAddon : IExport
    {
        /// <summary>
        /// Set at the start of SimpleExport and read by the helpers that build file names and query
        /// evaluated periods.
        /// </summary>
        private DirectDatabase _db;
        private string _exportDir;
        private IEnumerable<int> _wiederkehrzeitenExportieren;
        /// <summary>
        /// Maps each selected period, in whole years, to the evaluated period closest to it.
        /// </summary>
        private Dictionary<int, double> _mapAusgewaehlteAusgewerteteWiederkehrzeiten;
        /// <summary>
        /// Set when LangzeitKantenWasserstandDiagramm is absent or empty. It is never cleared, so a
        /// message appears after the loop.
        /// </summary>
        private bool _wasserstandsdatenTransportelementeFehlen;

        public bool SimpleExport(DirectDatabase datenbank)
        {
            _db = datenbank;

            FrmExportWiederkehrzeit form = new FrmExportWiederkehrzeit(datenbank.DatabaseDirectory);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            _exportDir = form.ExportDirectoryPath;
            _wiederkehrzeitenExportieren = form.WiederkehrzeitenExportieren;
            // The mapping must be built before the info message and before the export loop, both
            // of which read it.
            _mapAusgewaehlteAusgewerteteWiederkehrzeiten = MapAusgewaehlteToAusgewerteteWiederkehrzeiten();

            ShowExportInfo(_mapAusgewaehlteAusgewerteteWiederkehrzeiten);

            using (new WaitCursorHelper())
            {
                // Several selected periods can map to the same evaluated one, and Distinct makes
                // sure each target file is written only once.
                double[] auszugebendeWiederkehrzeiten = _mapAusgewaehlteAusgewerteteWiederkehrzeiten.Values.Distinct().ToArray();
                foreach (double wiederkehrzeit in auszugebendeWiederkehrzeiten)
                {
                    ExportWiederkehrzeit(wiederkehrzeit, _db);
                }
            }
            if(_wasserstandsdatenTransportelementeFehlen)
            {
                MessageBox.Show(Properties.Resources.ExportLangzeitWasserstandsdatenFehlen);
            }

            return true;
        }

        private void ShowExportInfo(Dictionary<int, double> wiederkehrzeiten)
        {
            StringBuilder info = new StringBuilder();
            foreach (KeyValuePair<int, double> item in wiederkehrzeiten)
            {
                // Each line shows the selected and the matched period, for example "5 a - 5.3 a",
                // with the value formatted to one decimal in the current culture.
                info.AppendLine($"{item.Key} a - {item.Value:N1} a");
            }
            MessageBox.Show(string.Format(Properties.Resources.ExportLANGZEITWiederkehrzeitInfoMessage, info.ToString()));
        }

        private string GetFilepathForWiederkehrzeit(double wiederkehrzeit) 
        {
            // With Basename "netz", 5.3 gives "5.3" and the file name netz_T5_3.idbr. With 1000,
            // N1 gives "1,000.0" and the file name netz_T1,000_0.idbr.
            string dateiname = _db.Basename + "_T" + wiederkehrzeit.ToString("N1", CultureInfo.InvariantCulture).Replace(".", "_") + ".idbr";
            return Path.Combine(_exportDir, dateiname);
        }

        private void ExportWiederkehrzeit(double wiederkehrzeit, DirectDatabase datenbank)
        {
            ExtranIOManager extranManager = new ExtranIOManager();
            // The source database is imported again for each period, so every target file starts
            // from a fresh copy of the model data.
            extranManager.Import.ReportDatenbank(datenbank.DatabaseName, null, datenbank.DbManagerType, false);
            EvdaniaSystem extranSystem = extranManager.ExtranSystem;

            string path = GetFilepathForWiederkehrzeit(wiederkehrzeit);
            extranSystem.CreateReportDatabase(path, "");
            ExtranParametersatzDO parE = extranSystem.GetFirst<ExtranParametersatzDO>();
            HystemParametersatzDO parH = extranSystem.GetFirst<HystemParametersatzDO>();
            // Both parameter sets are read from the imported data, and both get Export set before
            // anything is written.
            parE.Export = parH.Export = true;

            // Nodes are written before edges, and the program info and Function variable are added
            // last. SetAllCreated and DoReportDatabase then persist the entities created in the
            // system.
            ReadExportKnotenDaten(wiederkehrzeit, datenbank, extranSystem);
            ReadExportKantenDaten(wiederkehrzeit, datenbank, extranSystem);
            SetErgebnisFunktionExtranMax(extranSystem);

            extranSystem.SetAllCreated();
            extranSystem.DoReportDatabase();

            extranSystem.CloseReportDatabase();
        }

        private void ReadExportKantenDaten(double wiederkehrzeit, DirectDatabase datenbank, EvdaniaSystem extranSystem)
        {
            // The period is written with the invariant culture, so the SQL text always uses a dot
            // as its decimal separator.
            string queryDurchfluss = "SELECT Kante, Durchfluss " +
                                     $"FROM LangzeitKantenDiagramm WHERE DurchflussWKZ LIKE { wiederkehrzeit.ToString(CultureInfo.InvariantCulture) }";

            // Edges are first collected by name so that the water level rows can be merged into
            // them before each edge is written once.
            Dictionary<string, KanteMax> kanteMaxListe = new Dictionary<string, KanteMax>();
            using (DbDataReader reader = datenbank.ReadSelect(queryDurchfluss))
            {
                while (reader.Read())
                {
                    KanteMax kantenmax = new KanteMax();
                    kantenmax.Kante = reader.GetString(0);
                    kantenmax.Durchfluss = reader.GetDouble(1);

                    // A second row for the same Kante makes Dictionary.Add throw.
                    kanteMaxListe.Add(kantenmax.Kante, kantenmax);
                }
            }

            if (datenbank.CheckTableExists("LangzeitKantenWasserstandDiagramm") 
                && datenbank.GetRowCountFromSelectCount("LangzeitKantenWasserstandDiagramm") > 0)
            {
                string queryWasserstand = "SELECT Kante, ObenUnten, Wasserstand, WasserstandRelativ " +
                         $"FROM LangzeitKantenWasserstandDiagramm WHERE WasserstandWKZ LIKE {wiederkehrzeit.ToString(CultureInfo.InvariantCulture)}";

                using (DbDataReader reader = datenbank.ReadSelect(queryWasserstand))
                {
                    while (reader.Read())
                    {
                        string kanteName = reader.GetString(0);
                        // Water level rows whose Kante has no flow row for this period are
                        // ignored.
                        if (kanteMaxListe.ContainsKey(kanteName))
                        {
                            KanteMax kanteMax = kanteMaxListe[kanteName];
                            // ObenUnten 0 fills the Oben values, and any other value fills the
                            // Unten values.
                            if (reader.GetInt32(1) == 0)
                            {
                                kanteMax.WasserstandOben = reader.GetDouble(2);
                                kanteMax.RelativOben = reader.GetDouble(3);
                            }
                            else
                            {
                                kanteMax.WasserstandUnten = reader.GetDouble(2);
                                kanteMax.RelativUnten = reader.GetDouble(3);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without water level data the edges are still written with flow values only.
                _wasserstandsdatenTransportelementeFehlen = true;
            }

            foreach (KanteMax kantenmax in kanteMaxListe.Values)
            {
                kantenmax.SetModified();
                kantenmax.ExportToResultDB(extranSystem.ReportDatabase);
            }
        }

        /// <summary>
        /// Adds the program info "EXTRAN" and a VariablenDO named "Function" that holds the enum
        /// name of Vergleichsfunktion.ExtranMax.
        /// </summary>
        private static void SetErgebnisFunktionExtranMax(EvdaniaSystem extranSystem)
        {
            extranSystem.WriteProgrammInfo("EXTRAN");
            var vergleichsfunktion = extranSystem.CreateEntity<VariablenDO>();
            vergleichsfunktion.Name = "Function";
            vergleichsfunktion.Inhalt = Vergleichsfunktion.ExtranMax.ToString();
        }                

        /// <summary>
        /// Each node is written as soon as its water level is read. It is written again after its
        /// volume error from LangzeitSpeicherDiagramm is set.
        /// </summary>
        private void ReadExportKnotenDaten(double wiederkehrzeit, DirectDatabase datenbank, EvdaniaSystem extranSystem)
        {
            string queryWasserstand = "SELECT Knoten, Wasserstand " +
                                      $"FROM LangzeitKnotenDiagramm WHERE WasserstandWKZ LIKE { wiederkehrzeit.ToString(CultureInfo.InvariantCulture) }";

            Dictionary<string, KnotenMax> knotenmaxListe = new Dictionary<string, KnotenMax>();
            using (DbDataReader reader = datenbank.ReadSelect(queryWasserstand))
            {
                while (reader.Read())
                {
                    KnotenMax knotenmax = new KnotenMax();
                    knotenmax.Knoten = reader.GetString(0);
                    knotenmax.Wasserstand = reader.GetDouble(1);
                    knotenmax.SetModified();
                    knotenmax.ExportToResultDB(extranSystem.ReportDatabase);

                    knotenmaxListe.Add(knotenmax.Knoten, knotenmax);
                }
            }

            string queryVolumen = $"SELECT Knoten, Volumen FROM LangzeitSpeicherDiagramm WHERE VolumenWKZ LIKE { wiederkehrzeit.ToString(CultureInfo.InvariantCulture) }";
            using (DbDataReader reader = datenbank.ReadSelect(queryVolumen))
            {
                while (reader.Read())
                {
                    // The indexer throws if a volume row names a Knoten that had no water level
                    // row for this period.
                    KnotenMax knotenmax = knotenmaxListe[reader.GetString(0)];
                    knotenmax.Volumenfehler = reader.GetDouble(1);
                    knotenmax.SetModified();
                    knotenmax.ExportToResultDB(extranSystem.ReportDatabase);
                }
            }
        }

        /// <summary>
        /// For each selected period, picks the evaluated period with the smallest absolute
        /// difference. An equal distance goes to the lower index.
        /// </summary>
        private Dictionary<int, double> MapAusgewaehlteToAusgewerteteWiederkehrzeiten() 
        {
            var ausgewerteteWiederkehrzeiten = GetAusgewerteteWiederkehrzeiten().ToArray();

            Dictionary<int, double> map = new Dictionary<int, double>();

            foreach (var wiederkehrzeitAusgewahlt in _wiederkehrzeitenExportieren)
            {
                // With evaluated periods [1, 2, 5.3] and a selection of 5, the tuples are (4,0),
                // (3,1) and (0.3,2). Min compares distance first, so index 2 is chosen and 5 maps
                // to 5.3. If there are no evaluated periods, Min throws.
                int indexNaechsteAuswertung = ausgewerteteWiederkehrzeiten.Select((t, idx) => (Math.Abs(t - wiederkehrzeitAusgewahlt), idx)).Min().idx;
                map.Add(wiederkehrzeitAusgewahlt, ausgewerteteWiederkehrzeiten[indexNaechsteAuswertung]);
            }

            return map;
        }

        /// <summary>
        /// The evaluated periods come only from the distinct DurchflussWKZ values of the edge
        /// table, in whatever order the reader returns them.
        /// </summary>
        private IEnumerable<double> GetAusgewerteteWiederkehrzeiten()
        {
            var result = new List<double>();

            using var reader = _db.ReadSelect("SELECT DISTINCT(DurchflussWKZ) FROM LangzeitKantenDiagramm");
            while (reader.Read())
            {
                result.Add(reader.GetDouble(0));
            }            
            return result;
        }
    }
}
