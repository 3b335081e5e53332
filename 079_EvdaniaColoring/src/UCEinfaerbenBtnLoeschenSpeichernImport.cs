using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Coloring
{
    /// <summary>
    /// Schaltflächenleiste Löschen, Speichern, Import und Gruppe erstellen des Einfärbedialogs.
    /// Ohne Handler (Init mit null) bleibt sie leer, bis ShowButtons sie einblendet.
    /// </summary>
    public class UCEinfaerbenBtnLoeschenSpeichernImport : UserControl
    {
        private readonly Button btnLoeschen;
        private readonly Button btnSpeichern;
        private readonly Button btnImport;
        private readonly Button btnGruppeErstellen;
        private bool _showCreateGroup;

        public UCEinfaerbenBtnLoeschenSpeichernImport()
        {
            btnLoeschen = NeuerButton("btnLoeschen", Properties.Resources.BtnLoeschen, 0);
            btnSpeichern = NeuerButton("btnSpeichern", Properties.Resources.BtnSpeichern, 1);
            btnImport = NeuerButton("btnImport", Properties.Resources.BtnImport, 2);
            btnGruppeErstellen = NeuerButton("btnGruppeErstellen", Properties.Resources.BtnGruppeErstellen, 3);
            btnGruppeErstellen.Visible = false;
            Size = new Size(4 * 100, 29);
        }

        private Button NeuerButton(string name, string text, int index)
        {
            Button btn = new Button { Name = name, Text = text, Location = new Point(index * 100, 3), Size = new Size(95, 23), UseVisualStyleBackColor = true };
            Controls.Add(btn);
            return btn;
        }

        public void Init(EinfaerbenLoeschenSpeichernImport handler)
        {
            if (handler == null)
            {
                btnLoeschen.Visible = btnSpeichern.Visible = btnImport.Visible = btnGruppeErstellen.Visible = false;
                return;
            }
            handler.Connect(btnLoeschen, btnSpeichern, btnImport, btnGruppeErstellen);
        }

        /// <summary>Gruppe erstellen anbieten (Seite Netzverfolgung)</summary>
        public bool ShowCreateGroup
        {
            get { return _showCreateGroup; }
            set
            {
                _showCreateGroup = value;
                btnGruppeErstellen.Visible = value;
            }
        }

        public void ShowButtons()
        {
            btnLoeschen.Visible = btnSpeichern.Visible = btnImport.Visible = true;
            btnGruppeErstellen.Visible = _showCreateGroup;
        }
    }
}
