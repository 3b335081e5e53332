using System.Windows.Forms;
using Evdania.Gips.Properties;
using Evdania.HE_Editor.Core;

namespace Evdania.Gips
{
    /// <summary>
    /// The project's general GIPS settings (081's FrmGipsEinstellungen); no part held it. Written from that caller and
    /// this part's texts (UCEinstellungenGipsProjektAllgemein_…, BigProjectAnzahlderHaltungen) over
    /// EinstellungenGipsProjektAllgemein: area information drawn, single dry-weather areas updated automatically, and
    /// the number of pipes from which a project counts as big (at least 1).
    /// </summary>
    public class UCEinstellungenGipsProjektAllgemein : UCEinstellungenDatenbank
    {
        private readonly EinstellungenGipsProjektAllgemein _einstellungen;
        private readonly CheckBox chkFlaechenInfo;
        private readonly CheckBox chkEinzelTW;
        private readonly TextBox txtBigProject;

        public UCEinstellungenGipsProjektAllgemein(GipsProject projekt)
            : base(projekt.Daten)
        {
            _einstellungen = new EinstellungenGipsProjektAllgemein(projekt.Daten);
            var table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill };
            chkFlaechenInfo = new CheckBox { Text = "Flächeninformationen erzeugen", AutoSize = true, Checked = _einstellungen.FlaechenInfoErzeugen };
            chkEinzelTW = new CheckBox { Text = "Einzel-TW-Flächen automatisch aktualisieren", AutoSize = true, Checked = _einstellungen.EinzelTWFlaechenAutomAkt };
            txtBigProject = new TextBox { Text = _einstellungen.BigProject.ToString() };
            table.Controls.Add(chkFlaechenInfo);
            table.SetColumnSpan(chkFlaechenInfo, 2);
            table.Controls.Add(chkEinzelTW);
            table.SetColumnSpan(chkEinzelTW, 2);
            table.Controls.Add(new Label { Text = Resources.BigProjectAnzahlderHaltungen, AutoSize = true });
            table.Controls.Add(txtBigProject);
            Controls.Add(table);
        }

        protected override string Description => "GIPS";

        protected override bool CheckValues()
        {
            if (int.TryParse(txtBigProject.Text, out int anzahl) && anzahl > 0)
                return true;
            MessageBox.Show(Resources.UCEinstellungenGipsProjektAllgemein_UngueltigerWert);
            return false;
        }

        protected override bool SaveToDB()
        {
            if (!int.TryParse(txtBigProject.Text, out int anzahl) || anzahl <= 0)
                return false;
            _einstellungen.FlaechenInfoErzeugen = chkFlaechenInfo.Checked;
            _einstellungen.EinzelTWFlaechenAutomAkt = chkEinzelTW.Checked;
            _einstellungen.BigProject = anzahl;
            return true;
        }
    }
}
