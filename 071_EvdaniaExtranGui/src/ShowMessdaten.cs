/*
 * Loads measured time series, either through a selection dialog or by name and time range, and
 * returns them as a table with a WERT and a ZEITPUNKT column. Each GetTable call stores the y-axis
 * label and unit, and for water levels a unit reference, in instance fields. GetYAchse later
 * writes these fields into the axis XML node, so the axis reflects a series only after GetTable
 * has run on the same instance.
 */
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Extran.Simulation;
using Evdania.Viewer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Extran.Gui
{
    public class ShowMessdaten : IExtras
    {
        /// <summary>
        /// These fields are filled by the GetTable overloads and read by GetYAchse. A null or empty
        /// value leaves the matching axis attribute untouched.
        /// </summary>
        private string yAchseBezeichnung = null;
        private string yAchseEinheit = null;
        private string yAchseUnitReference = null;

        public System.Data.DataTable GetTable(DirectDatabase datenbank)
        {
            FrmMessdatenAuswahl frm = new FrmMessdatenAuswahl(datenbank);
            IconHelper.SetDialogIconAndShowInTaskbar(frm);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataTable res = frm.Tabelle;
                // The dialog path sets label and unit but never the unit reference, so
                // yAchseUnitReference keeps whatever an earlier call on this instance stored.
                yAchseBezeichnung = frm.YAchseBezeichnung;
                yAchseEinheit = frm.YAchseEinheit;
                return res;
            }
            return null;
        }

        public System.Data.DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis)
        {
            ExtranSystem einh = new ExtranSystem();
            var md = MessdatenDO.CreateFromDatabase(datenbank, einh, was);
            // A name not found in the database shows an information message with the series name
            // and the database base name. It then yields an empty table, not null.
            if (md == null)
            {
                MessageBox.Show(string.Format(Resources.MessdatenNichtGefunden, was) + " (" + datenbank.Basename + ")",
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return new DataTable();
            }
            // Only these four series types set axis texts, and only Wasserstand sets a unit
            // reference. Any other type leaves the fields from a previous call as they were.
            switch (md.Typ)
            {
                case EZeitreihe.Wasserstand:
                    yAchseBezeichnung = Resources.WasserstandBezeichnung;
                    yAchseEinheit = Resources.WasserstandEinheit;
                    yAchseUnitReference = "AbsoluteHoehe";
                    break;
                case EZeitreihe.Zufluss:
                    yAchseBezeichnung = Resources.ZuflussBezeichnung;
                    yAchseEinheit = Resources.ZuflussEinheit;
                    break;
                case EZeitreihe.Durchfluss:
                    yAchseBezeichnung = Resources.DurchflussBezeichnung;
                    yAchseEinheit = Resources.DurchflussEinheit;
                    break;
                case EZeitreihe.ET_Pumpe:
                    yAchseBezeichnung = Resources.DurchflussBezeichnung;
                    yAchseEinheit = Resources.DurchflussEinheit;
                    break;
            }
            var tbl = new System.Data.DataTable(md.Name);
            tbl.Columns.Add("WERT", typeof(double));
            tbl.Columns.Add("ZEITPUNKT", typeof(DateTime));
            // With both bounds given, the series goes through the simulation preparation and is
            // read from AktuelleListe. Entries equal to MessdatenDO.nullValue become DBNull, and
            // the preparation is closed again after all rows are copied.
            if (von != null && bis != null)
            {
                md.PrepareMessdatenSimulation(von.Value, bis.Value);
                foreach (KeyValuePair<DateTime, double> wert in md.AktuelleListe)
                {
                    var row = tbl.NewRow();
                    row[0] = wert.Value != MessdatenDO.nullValue ? wert.Value : System.DBNull.Value;
                    row[1] = wert.Key;
                    tbl.Rows.Add(row);
                }
                md.CloseMessdatenSimulation();
            }
            else
            {
                foreach (var paar in md.Datenreihe)
                {
                    // If either bound is missing, the raw Datenreihe is filtered instead. Keys
                    // before von are skipped, and the loop stops at the first key after bis, which
                    // relies on the series being in ascending time order.
                    if (von != null && paar.Key < von.Value)
                    {
                        continue;
                    }
                    if (bis != null && paar.Key > bis.Value)
                    {
                        break;
                    }
                    var row = tbl.NewRow();
                    tbl.Rows.Add(row);
                    row[0] = paar.Value != null ? paar.Value : System.DBNull.Value;
                    row[1] = paar.Key;
                }
            }
            einh.Close();
            return tbl;
        }

        public XmlNode GetYAchse(XmlNode achse)
        {
            // Without an existing node, a new YAchse element is created in a fresh document, with
            // empty DisplayName, Unit and UnitReference attributes.
            if (achse == null)
            {
                XmlDocument doc = new XmlDocument();
                achse = doc.CreateNode(XmlNodeType.Element, "YAchse", null);
                achse.Attributes.Append(doc.CreateAttribute("DisplayName"));
                achse.Attributes.Append(doc.CreateAttribute("Unit"));
                achse.Attributes.Append(doc.CreateAttribute("UnitReference"));
            }
            if (!string.IsNullOrEmpty(yAchseBezeichnung))
            {
                achse.SelectSingleNode("@DisplayName").Value = yAchseBezeichnung;
            }
            if (!string.IsNullOrEmpty(yAchseEinheit))
            {
                // Unit is written only if the node has that attribute. For example, after a
                // Wasserstand series the node gets the resource label and unit plus UnitReference
                // AbsoluteHoehe.
                XmlNode node = achse.SelectSingleNode("@Unit");
                if (node != null)
                    node.Value = yAchseEinheit;
            }
            if (!string.IsNullOrEmpty(yAchseUnitReference))
            {
                achse.SelectSingleNode("@UnitReference").Value = yAchseUnitReference;
            }
            return achse;
        }
    }
}
