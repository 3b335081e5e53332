using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Missing from the first commit: the settings page of the network view, written from its callers (the viewer's
    /// settings window 108, the editor's 056/103): the product's network view settings in a property grid, saved to
    /// the product's settings file.
    /// </summary>
    public class UCEinstellungenNetzansicht : UserControl, ISettingsUserControl
    {
        private readonly ProduktabhaengigeEinstellung einstellungen;
        private readonly string programmname;

        public UCEinstellungenNetzansicht(ProduktabhaengigeEinstellung einstellungen, ProduktabhaengigeEinstellung defaults, string programmname = null)
        {
            this.einstellungen = einstellungen;
            this.programmname = programmname;
            Dock = DockStyle.Fill;
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = einstellungen });
        }

        public string GetProgName()
        {
            return programmname;
        }

        public bool Save()
        {
            einstellungen.Save();
            return true;
        }

        public bool Check()
        {
            return true;
        }
    }
}
