using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using C1.Win.TrueDBGrid;
using Evdania.Util.CompanyData;
using Evdania.Util.CompanyData.Access;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    // The small dialogs of the viewer's windows, in their plainest working form.

    /// <summary>
    /// Hinweis, dass Langzeitsimulations-Ergebnisse eine Lizenz der Langzeitsimulation brauchen.
    /// </summary>
    public class FrmLangzeitWerbung : FrmBaseWithViewerLogo
    {
        public FrmLangzeitWerbung(bool datenbankGeoeffnet)
        {
            Text = Resources.Information;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 120);
            Controls.Add(new Label
            {
                Text = datenbankGeoeffnet ? Resources.LangzeitNichtLizenziert : Resources.LangzeitWerbung,
                Location = new Point(10, 10),
                Size = new Size(360, 70)
            });
            Button ok = new Button { Text = "OK", Location = new Point(290, 85), DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Auswahl der angezeigten Balken eines Balkendiagramms (Anzeigen der Elemente).
    /// </summary>
    public class FrmBalkenauswahl : FrmBaseWithViewerLogo
    {
        private readonly CheckedListBox liste = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Dictionary<string, UcShowBalken.BalkenElement> elemente;

        public FrmBalkenauswahl(Dictionary<string, UcShowBalken.BalkenElement> elemente)
        {
            this.elemente = elemente;
            Text = Resources.Balkenauswahl;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 360);
            foreach (KeyValuePair<string, UcShowBalken.BalkenElement> kvp in elemente)
            {
                liste.Items.Add(kvp.Key, kvp.Value.Anzeigen);
            }

            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) => Uebernehmen();
            Controls.Add(liste);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>Setzt Anzeigen der Elemente nach den Haken.</summary>
        public void Uebernehmen()
        {
            for (int i = 0; i < liste.Items.Count; i++)
            {
                elemente[(string)liste.Items[i]].Anzeigen = liste.GetItemChecked(i);
            }
        }
    }

    /// <summary>
    /// Firmendaten des Berichtskopfs bearbeiten; OK speichert sie für alle Programme.
    /// </summary>
    public class FrmFirmendaten : FrmBaseWithViewerLogo
    {
        public FrmFirmendaten(CompanyData daten)
        {
            Text = Resources.Firmendaten;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 320);
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = daten, ToolbarVisible = false };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) =>
            {
                try
                {
                    new CompanyDataWriter().WriteInstalled(daten);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            Controls.Add(grid);
            Controls.Add(ok);
        }
    }

    /// <summary>
    /// Die Beschreibung einer Tabelle oder eines Diagramms lesen.
    /// </summary>
    public class FrmTabelleBeschreibung : FrmBaseWithViewerLogo
    {
        public FrmTabelleBeschreibung(string titel, string beschreibung)
        {
            Text = titel;
            ClientSize = new Size(420, 260);
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = beschreibung ?? string.Empty });
        }
    }

    /// <summary>
    /// Die Beschreibung einer Tabelle bearbeiten; OK schreibt sie in den Knoten Beschreibung ihrer Definition.
    /// </summary>
    public class FrmTabelleBeschreibungBearbeiten : FrmBaseWithViewerLogo
    {
        private readonly TextBox txt = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public FrmTabelleBeschreibungBearbeiten()
        {
            Text = Resources.Beschreibung;
            ClientSize = new Size(420, 260);
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { Speichern(); Close(); };
            Controls.Add(txt);
            Controls.Add(ok);
        }

        public string Beschreibung
        {
            get { return txt.Text; }
            set { txt.Text = value; }
        }

        public C1TrueDBGrid Tabelle { get; set; }

        public XmlNode Definition { get; set; }

        public void Speichern()
        {
            if (Definition == null)
            {
                return;
            }

            XmlNode knoten = Definition.SelectSingleNode("Beschreibung");
            if (knoten == null)
            {
                knoten = Definition.OwnerDocument.CreateElement("Beschreibung");
                Definition.AppendChild(knoten);
            }

            knoten.InnerText = txt.Text;
        }
    }

    /// <summary>
    /// Namen der Gruppen für die neuen und die geänderten Elemente eines Vergleichs.
    /// </summary>
    public class FrmVergleichsgruppenErzeugen : FrmBaseWithViewerLogo
    {
        private readonly TextBox txtNeu;
        private readonly TextBox txtGeaendert;

        public FrmVergleichsgruppenErzeugen(string titel)
        {
            Text = titel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 120);
            Controls.Add(new Label { Text = Resources.GruppeNeueElemente, Location = new Point(10, 13), AutoSize = true });
            txtNeu = new TextBox { Location = new Point(180, 10), Width = 190, Text = titel + "_neu" };
            Controls.Add(new Label { Text = Resources.GruppeGeaenderteElemente, Location = new Point(10, 43), AutoSize = true });
            txtGeaendert = new TextBox { Location = new Point(180, 40), Width = 190, Text = titel + "_geaendert" };
            Button ok = new Button { Text = "OK", Location = new Point(210, 85), DialogResult = DialogResult.OK };
            Button abbrechen = new Button { Text = Resources.Abbrechen, Location = new Point(295, 85), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtNeu, txtGeaendert, ok, abbrechen });
            AcceptButton = ok;
            CancelButton = abbrechen;
        }

        public string GroupNew => txtNeu.Text;

        public string GroupChanged => txtGeaendert.Text;
    }

    /// <summary>
    /// Achsengrenzen eines Ganglinien-Diagramms einstellen.
    /// </summary>
    public class FrmSkalierungDiagramm : FrmBaseWithViewerLogo
    {
        private readonly NumericUpDown xMin = Zahl(), xMax = Zahl(), yMin = Zahl(), yMax = Zahl();

        public FrmSkalierungDiagramm(ChartWrapperWithScalingEvents chart)
        {
            Text = Resources.Skalierung;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 170);
            int y = 10;
            foreach (var paar in new[] { ("x min", xMin), ("x max", xMax), ("y min", yMin), ("y max", yMax) })
            {
                Controls.Add(new Label { Text = paar.Item1, Location = new Point(10, y + 3), AutoSize = true });
                paar.Item2.Location = new Point(90, y);
                Controls.Add(paar.Item2);
                y += 30;
            }

            Button ok = new Button { Text = "OK", Location = new Point(210, 135), DialogResult = DialogResult.OK };
            ok.Click += (s, e) => Uebernehmen();
            Controls.Add(ok);
            Shown += (s, e) =>
            {
                if (Skalierung != null)
                {
                    xMin.Value = (decimal)Skalierung.XMin;
                    xMax.Value = (decimal)Skalierung.XMax;
                    yMin.Value = (decimal)Skalierung.YMin;
                    yMax.Value = (decimal)Skalierung.YMax;
                }
            };
        }

        public DiagramScale Skalierung { get; set; }

        public void Uebernehmen()
        {
            if (Skalierung == null)
            {
                return;
            }

            Skalierung.XMin = (double)xMin.Value;
            Skalierung.XMax = (double)xMax.Value;
            Skalierung.YMin = (double)yMin.Value;
            Skalierung.YMax = (double)yMax.Value;
            Skalierung.Reset();
        }

        private static NumericUpDown Zahl()
        {
            return new NumericUpDown { Width = 190, DecimalPlaces = 3, Minimum = decimal.MinValue / 1000000m, Maximum = decimal.MaxValue / 1000000m };
        }
    }
}
