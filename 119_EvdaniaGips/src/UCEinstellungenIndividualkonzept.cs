using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;
using Evdania.HE_Editor.Core;

namespace Evdania.Gips
{
    /// <summary>
    /// The project's settings of the individual concept: house and street connections per 100 m of pipe (081's
    /// FrmGipsEinstellungen); written from that caller, as 103's page of the same name, over the model's variables
    /// that 090's HelperClassGeneral names (defaults 10 and 5).
    /// </summary>
    public class UCEinstellungenIndividualkonzept : UCEinstellungenDatenbank
    {
        private readonly NumericUpDown numHaus;
        private readonly NumericUpDown numStrasse;

        public UCEinstellungenIndividualkonzept(ExtranSystem extranSystem)
            : base(extranSystem)
        {
            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill };
            numHaus = new NumericUpDown { Maximum = 10000, Value = Read(HelperClassGeneral.AnzahlHausAnschluesse, HelperClassGeneral.DefaultAnzahlHausAnschluesse) };
            numStrasse = new NumericUpDown { Maximum = 10000, Value = Read(HelperClassGeneral.AnzahlStrassenAnschluesse, HelperClassGeneral.DefaultAnzahlStrassenAnschluesse) };
            table.Controls.Add(new Label { Text = "Hausanschlüsse pro 100 m", AutoSize = true });
            table.Controls.Add(numHaus);
            table.Controls.Add(new Label { Text = "Straßenabläufe pro 100 m", AutoSize = true });
            table.Controls.Add(numStrasse);
            Controls.Add(table);
        }

        protected override string Description => Resources.EinstIndividualKonzept;

        private int Read(string name, int standard)
        {
            string value = null;
            return GetVariableValue(name, ref value) && int.TryParse(value, out int anzahl) ? anzahl : standard;
        }

        protected override bool CheckValues()
        {
            return true;
        }

        protected override bool SaveToDB()
        {
            SetVariableValue(HelperClassGeneral.AnzahlHausAnschluesse, (int)numHaus.Value);
            SetVariableValue(HelperClassGeneral.AnzahlStrassenAnschluesse, (int)numStrasse.Value);
            return true;
        }
    }
}
