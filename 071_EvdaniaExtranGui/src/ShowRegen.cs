/*
 * Provides rainfall series for display, either through the rain selection dialog or by name with
 * optional start and end times. The result is a table named after the station, with WERT and
 * ZEITPUNKT rows.
 */
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Viewer;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Anzeige Niederschlagsreihe
    /// </summary>
    public class ShowRegen : IExtras
    {
        public DataTable GetTable(DirectDatabase datenbank)
        {
            FrmRegenAuswahl frm = new FrmRegenAuswahl(datenbank);
            IconHelper.SetDialogIconAndShowInTaskbar(frm);
            frm.AppendLastBlock = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                return frm.Tabelle;
            }
            return null;
        }

        public XmlNode GetYAchse(XmlNode achse)
        {
            return achse;
        }

        public DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis)
        {
            ExtranSystem einh = new ExtranSystem();

            // The rain series are loaded from the report database into the ExtranSystem and then
            // looked up by name. The report database is disconnected at the end on both the found
            // and the not-found path.
            einh.FillFromReportDatabase<RegenreiheDO>(datenbank);
            RegenreiheDO regen = einh.GetByName<RegenreiheDO>(was);
            DataTable res;
            if (regen != null)
            {
                res = new DataTable(regen.Station);
                res.Columns.Add("WERT", typeof(double));
                res.Columns.Add("ZEITPUNKT", typeof(DateTime));
                double? wert = null;
                // max stays DateTime.MaxValue until a row is written, so it also marks an empty
                // range. After the loop, wert and max hold the last written value and time.
                DateTime max = DateTime.MaxValue;

                foreach (var zeitwert in regen.Niederschlag)
                {
                    if (von != null && zeitwert.Key < von.Value)
                    {
                        continue;
                    }
                    // The loop ends at the first time after bis, so Niederschlag must be in
                    // ascending time order.
                    if (bis != null && zeitwert.Key > bis.Value)
                    {
                        break;
                    }
                    DataRow zeile = res.NewRow();
                    res.Rows.Add(zeile);
                    zeile[0] = zeitwert.Value != null ? zeitwert.Value : System.DBNull.Value;
                    zeile[1] = zeitwert.Key;
                    wert = zeitwert.Value;
                    max = zeitwert.Key;
                }
                // A closing row repeats the last value one interval later. For example, a last
                // time of 10:00 with Intervallbreite 5 gives an extra row at 10:05. If no rows
                // fell in the range, nothing is added.
                if (max != DateTime.MaxValue)
                {
                    DataRow zeile = res.NewRow();
                    res.Rows.Add(zeile);
                    zeile[0] = wert != null ? wert : System.DBNull.Value;
                    zeile[1] = max.AddMinutes(regen.Intervallbreite);
                }
            }
            else
            {
                // An unknown name shows an information message and returns an empty table without
                // columns.
                res = new System.Data.DataTable();
                MessageBox.Show(string.Format(Resources.RegendatenNichtGefunden, was) + 
                    " (" + datenbank.Basename + ")", 
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            einh.DisconnectReportDatabase();
            return res;
        }
    }
}
