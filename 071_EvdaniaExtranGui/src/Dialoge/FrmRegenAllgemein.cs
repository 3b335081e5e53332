using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Auswahl einer Niederschlagsreihe der Ergebnisdatenbank, deren allgemeiner Regenwert (die Regenhöhe der
    /// ganzen Reihe, ein Einzelwert) gezeigt wird; OK baut die Tabelle (WERT, ZEITPUNKT) mit diesem einen Wert
    /// zum Beginn der Reihe.
    /// </summary>
    public class FrmRegenAllgemein : Form
    {
        private readonly ExtranSystem system = new ExtranSystem();
        private readonly ComboBox cbRegen;
        private DataTable tabelle;

        /// <summary>Null until OK has built the table.</summary>
        public DataTable Tabelle => tabelle;

        public FrmRegenAllgemein(DirectDatabase datenbank)
        {
            var aufbau = new DialogAufbau(this, "Allgemeine Regenwerte");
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
            if (regen == null || regen.Niederschlag.Count == 0)
            {
                MessageBox.Show(Properties.Resources.KeineRegendaten, Text);
                return false;
            }
            tabelle = new DataTable(regen.Station);
            tabelle.Columns.Add("WERT", typeof(double));
            tabelle.Columns.Add("ZEITPUNKT", typeof(DateTime));
            tabelle.Rows.Add(regen.Niederschlag.Sum(z => z.Value ?? 0.0), regen.Niederschlag[0].Key);
            return true;
        }
    }
}
