using System;
using System.Data;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Auswahl einer Niederschlagsreihe der Ergebnisdatenbank; OK baut ihre Tabelle (WERT, ZEITPUNKT).
    /// </summary>
    public class FrmRegenAuswahl : Form
    {
        private readonly ExtranSystem system = new ExtranSystem();
        private readonly ComboBox cbRegen;
        private DataTable tabelle;

        /// <summary>
        /// With it, the last value is repeated one interval after the last time, so that the last block
        /// of the series is drawn to its end.
        /// </summary>
        public bool AppendLastBlock { get; set; }

        /// <summary>Null until OK has built the table.</summary>
        public DataTable Tabelle => tabelle;

        public FrmRegenAuswahl(DirectDatabase datenbank)
        {
            var aufbau = new DialogAufbau(this, "Niederschlag");
            cbRegen = aufbau.Auswahl("Regenreihe:");
            aufbau.Knoepfe(Uebernehmen);
            system.FillFromReportDatabase<RegenreiheDO>(datenbank);
            foreach (RegenreiheDO regen in system.GetList<RegenreiheDO>())
            {
                cbRegen.Items.Add(regen.Name);
            }
            if (cbRegen.Items.Count > 0)
            {
                cbRegen.SelectedIndex = 0;
            }
            system.DisconnectReportDatabase();
        }

        private bool Uebernehmen()
        {
            RegenreiheDO regen = cbRegen.SelectedItem == null ? null : system.GetByName<RegenreiheDO>((string)cbRegen.SelectedItem);
            if (regen == null)
            {
                MessageBox.Show(Properties.Resources.KeineRegendaten, Text);
                return false;
            }
            tabelle = new DataTable(regen.Station);
            tabelle.Columns.Add("WERT", typeof(double));
            tabelle.Columns.Add("ZEITPUNKT", typeof(DateTime));
            double? wert = null;
            DateTime? letzter = null;
            foreach (var zeitwert in regen.Niederschlag)
            {
                tabelle.Rows.Add(zeitwert.Value.HasValue ? zeitwert.Value.Value : DBNull.Value, zeitwert.Key);
                wert = zeitwert.Value;
                letzter = zeitwert.Key;
            }
            if (AppendLastBlock && letzter.HasValue)
            {
                tabelle.Rows.Add(wert.HasValue ? wert.Value : DBNull.Value, letzter.Value.AddMinutes(regen.Intervallbreite));
            }
            return true;
        }
    }
}
