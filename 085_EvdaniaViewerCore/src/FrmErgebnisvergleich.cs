using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Ergebnisvergleich: wählt eine Tabelle der Viewdefinition und zwei geöffnete Ergebnisdatenbanken (A und B)
    /// und öffnet die Vergleichstabelle der Abweichungen.
    /// </summary>
    public class FrmErgebnisvergleich : FrmBaseWithViewerLogo
    {
        private readonly ComboBox cbDatenbankA;
        private readonly ComboBox cbDatenbankB;
        private readonly ComboBox cbTabelle;
        private readonly Button btnOk;

        public FrmErgebnisvergleich()
        {
            Text = Resources.Ergebnisvergleich;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            MinimizeBox = false;
            MaximizeBox = false;

            cbDatenbankA = NeueZeile("A:", 10);
            cbDatenbankB = NeueZeile("B:", 40);
            cbTabelle = NeueZeile(Resources.Tabelle + ":", 70);
            btnOk = new Button { Text = "OK", Location = new Point(240, 110), DialogResult = DialogResult.None };
            Button btnAbbrechen = new Button { Text = Resources.Abbrechen, Location = new Point(325, 110), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnAbbrechen);
            CancelButton = btnAbbrechen;
            btnOk.Click += (s, e) => Vergleichen();
            cbDatenbankA.SelectedIndexChanged += (s, e) => TabellenFuellen();

            foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
            {
                cbDatenbankA.Items.Add(db);
                cbDatenbankB.Items.Add(db);
            }

            cbDatenbankA.DisplayMember = cbDatenbankB.DisplayMember = "Basename";
            if (cbDatenbankA.Items.Count > 0)
            {
                cbDatenbankA.SelectedItem = ViewerManager.Manager.AktuelleDatenbank ?? cbDatenbankA.Items[0];
            }

            if (cbDatenbankB.Items.Count > 1)
            {
                cbDatenbankB.SelectedIndex = cbDatenbankA.SelectedIndex == 0 ? 1 : 0;
            }
        }

        /// <summary>Die Referenzdatenbank A.</summary>
        public ComboBox DatenbankA => cbDatenbankA;

        /// <summary>Die Vergleichsdatenbank B.</summary>
        public ComboBox DatenbankB => cbDatenbankB;

        /// <summary>Die Tabellen (Knoten /Viewdefinition/Tabelle) der Datenbank A.</summary>
        public ComboBox Tabelle => cbTabelle;

        private ComboBox NeueZeile(string beschriftung, int y)
        {
            Controls.Add(new Label { Text = beschriftung, Location = new Point(10, y + 3), AutoSize = true });
            ComboBox box = new ComboBox { Location = new Point(80, y), Width = 320, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(box);
            return box;
        }

        private void TabellenFuellen()
        {
            cbTabelle.Items.Clear();
            DatenbankManager db = cbDatenbankA.SelectedItem as DatenbankManager;
            XmlDocument config = db?.CurrentMode?.Config;
            if (config == null)
            {
                return;
            }

            foreach (XmlNode tabelle in config.SelectNodes("/Viewdefinition/Tabelle"))
            {
                cbTabelle.Items.Add(new TabellenEintrag(tabelle));
            }

            if (cbTabelle.Items.Count > 0)
            {
                cbTabelle.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Öffnet die Vergleichstabelle der gewählten Tabelle von A gegen B; A und B müssen verschieden sein.
        /// </summary>
        public bool Vergleichen()
        {
            DatenbankManager a = cbDatenbankA.SelectedItem as DatenbankManager;
            DatenbankManager b = cbDatenbankB.SelectedItem as DatenbankManager;
            TabellenEintrag tabelle = cbTabelle.SelectedItem as TabellenEintrag;
            if (a == null || b == null || tabelle == null || ReferenceEquals(a, b))
            {
                MessageBox.Show(Resources.AuswahlBenoetigt, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            bool ok = ViewerManager.Manager.OpenVergleichstabelle(a.CurrentMode, a, b, tabelle.Name, tabelle.DisplayName,
                null, null, tabelle.Knoten, true, null, false, false, null, false);
            if (ok)
            {
                DialogResult = DialogResult.OK;
                Close();
            }

            return ok;
        }

        private class TabellenEintrag
        {
            public TabellenEintrag(XmlNode knoten)
            {
                Knoten = knoten;
                Name = knoten.Attributes["Name"]?.Value;
                DisplayName = knoten.Attributes["DisplayName"]?.Value ?? Name;
            }

            public XmlNode Knoten { get; }
            public string Name { get; }
            public string DisplayName { get; }

            public override string ToString() => DisplayName;
        }
    }
}
