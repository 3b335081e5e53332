using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;

namespace Evdania.Viewer
{
    /// <summary>
    /// The viewer's settings window (Extras > Einstellungen); no part held it (108's FrmEinstellungen is the older
    /// window of the older main form). It shows the net view settings of the product in a property grid; OK saves them
    /// and has the current database draw its net anew with them (the main form flags the other databases).
    /// </summary>
    public class FrmViewerEinstellungen : Form
    {
        private readonly DatenbankManager aktuelleDatenbank;
        private readonly ProduktabhaengigeEinstellung einstellungen;

        public FrmViewerEinstellungen(DatenbankManager aktuelleDatenbank, List<DatenbankManager> datenbankListe, ProduktabhaengigeEinstellung einstellungen)
        {
            this.aktuelleDatenbank = aktuelleDatenbank;
            this.einstellungen = einstellungen;
            Text = "Einstellungen";
            ClientSize = new Size(420, 480);
            StartPosition = FormStartPosition.CenterParent;

            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = einstellungen };
            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnAbbrechen = new Button { Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "OK", AutoSize = true };
            btnOk.Click += (s, e) => Uebernehmen();
            unten.Controls.AddRange(new Control[] { btnAbbrechen, btnOk });
            Controls.Add(grid);
            Controls.Add(unten);
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        private void Uebernehmen()
        {
            if (!string.IsNullOrEmpty(einstellungen?.Dateiname))
                einstellungen.Save();
            if (aktuelleDatenbank != null)
            {
                aktuelleDatenbank.SetSettingsChanged();
                aktuelleDatenbank.AktualisiereNetzdarstellung(true, true, true, null, out _);
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
