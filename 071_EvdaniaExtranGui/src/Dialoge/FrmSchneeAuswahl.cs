using System;
using System.Data;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Auswahl einer Fläche, deren Schneehöhen (aus der Ergebnisdatenbank) gezeigt werden; OK baut die Tabelle
    /// (WERT, ZEITPUNKT). Ohne Schneehöhen in der Datenbank meldet schon das Öffnen den Fehler
    /// (<see cref="EvdaniaImportException"/>).
    /// </summary>
    public class FrmSchneeAuswahl : Form
    {
        private readonly ImportWelleSchneehoehen schnee;
        private readonly ComboBox cbFlaeche;
        private DataTable tabelle;

        /// <summary>Null until OK has built the table.</summary>
        public DataTable Tabelle => tabelle;

        public FrmSchneeAuswahl(DirectDatabase datenbank)
        {
            var aufbau = new DialogAufbau(this, "Schneehöhen");
            cbFlaeche = aufbau.Auswahl("Fläche:");
            aufbau.Knoepfe(Uebernehmen);
            schnee = new ImportWelleSchneehoehen(datenbank, new ExtranSystem());
            schnee.Open(false, -1, true);
            foreach (FlaecheDO flaeche in schnee.FlaechenListe)
            {
                cbFlaeche.Items.Add(flaeche.Name);
            }
            if (cbFlaeche.Items.Count > 0)
            {
                cbFlaeche.SelectedIndex = 0;
            }
        }

        private bool Uebernehmen()
        {
            int index = cbFlaeche.SelectedIndex;
            if (index < 0)
            {
                return false;
            }
            tabelle = new DataTable(cbFlaeche.Text);
            tabelle.Columns.Add("WERT", typeof(double));
            tabelle.Columns.Add("ZEITPUNKT", typeof(DateTime));
            while (!schnee.Ende)
            {
                // The read that reaches the end gives no value.
                double wert = schnee.LeseNaechstenWert(index);
                if (!schnee.Ende)
                {
                    tabelle.Rows.Add(wert, schnee.AktuellerZeitpunkt);
                }
            }
            return true;
        }
    }
}
