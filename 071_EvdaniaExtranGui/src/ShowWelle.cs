/*
 * Builds a table named Summe that holds summed surface inflow over time. Depending on the Hystem
 * parameters, the values come either from the result database or from a wave file. The first row
 * sums Oberflaechenzufluss over all nodes of the import, and each later row holds the value
 * returned by LeseNaechstenWert.
 */
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Viewer;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Extran.Gui
{
    public class ShowWelle : IExtras
    {
        public System.Data.DataTable GetTable(DirectDatabase datenbank)
        {
            try
            {
                var frm = new FrmWelleAuswahl(datenbank);
                IconHelper.SetDialogIconAndShowInTaskbar(frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return frm.Tabelle;
                }
            }
            catch (EvdaniaImportException ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        public System.Data.DataTable GetTable(DirectDatabase datenbank, string was, DateTime? von, DateTime? bis)
        {
            DataTable tbl = new System.Data.DataTable("Summe");
            tbl.Columns.Add("WERT", typeof(double));
            tbl.Columns.Add("ZEITPUNKT", typeof(DateTime));
            bool erste = true;
            double wert = 0;
            ExtranSystem einh = new ExtranSystem();
            // A WELLENACHERGEBNISDB value of 1 selects the database import. Any other value leads
            // to the file import, which reads further parameters first.
            var welleIn_DB = (short)datenbank.ReadSingleValue(
                "SELECT WELLENACHERGEBNISDB FROM HYSTEMPARAMETER") == 1;
            ImportWelleBasis import = null;
            if (welleIn_DB)
            {
                import = new ImportWelleDB(datenbank, einh);
            }
            else
            {
                // If KEINEWELLENACHERGEBNISDB is null, DBNull or 1, or WELLENDATEI is DBNull, the
                // table is returned with its columns but no rows.
                object o = datenbank.ReadSingleValue("SELECT KEINEWELLENACHERGEBNISDB FROM EXTRANPARAMETERSATZ");
                if (o == null || o == DBNull.Value)
                {
                    return tbl;
                }
                if ((short)o == 1)
                {
                    return tbl;
                }
                o = datenbank.ReadSingleValue("SELECT WELLENDATEI FROM HYSTEMPARAMETER");
                if (o == System.DBNull.Value)
                {
                    return tbl;
                }
                import = new ImportWelle((string)o, einh);
                import.DirectoryHinweis = datenbank.DatabaseName;
            }

            import.Open(true, -1, true);
            while (!import.Ende)
            {
                DataRow zeile = tbl.NewRow();
                tbl.Rows.Add(zeile);
                // Nodes with a null Oberflaechenzufluss are skipped. For example, values of 1.5,
                // null and 2.0 give 3.5 for the first row.
                if (erste)
                {
                    wert = 0;
                    foreach (KnotenDO knoten in import.Knotenliste)
                    {
                        if (knoten.Oberflaechenzufluss != null)
                        {
                            wert += (double)knoten.Oberflaechenzufluss;
                        }
                    }
                    zeile[0] = wert;
                    erste = false;
                }
                else
                {
                    zeile[0] = wert;
                }
                // The time is read before LeseNaechstenWert is called, so each row pairs the
                // current time with the value read in the previous pass. The value read when Ende
                // becomes true gets no row.
                zeile[1] = import.AktuellerZeitpunkt;
                wert = import.LeseNaechstenWert(-1);
            }
            return tbl;
        }

        public XmlNode GetYAchse(XmlNode achse)
        {
            return achse;
        }
    }
}
