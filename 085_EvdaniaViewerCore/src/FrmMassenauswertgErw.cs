using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Zusätzliche Elementwerte der Massenauswertung: der Wert einer Spalte für ein Element (nach NAME) einer
    /// Tabelle, gewählt an der ersten gefundenen Datenbank. Jeder gewählte Wert wird eine Spalte der Auswertung.
    /// </summary>
    public class FrmMassenauswertgErw : FrmBaseWithViewerLogo
    {
        private readonly List<ViewdefinitionSpalte> elementwerte;
        private readonly ComboBox cbTabelle = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly TextBox txtElement = new TextBox { Width = 260 };
        private readonly ComboBox cbSpalte = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly DirectDatabase db = new DirectDatabase();

        public FrmMassenauswertgErw(FileInfo configFile, List<ViewdefinitionSpalte> elementwerte, string verzeichnis, List<string> dbFiles)
        {
            this.elementwerte = elementwerte;
            Text = Resources.Massenauswertung;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(370, 140);
            Zeile(Resources.Tabelle, cbTabelle, 10);
            Zeile(Resources.Element, txtElement, 40);
            Zeile(Resources.Spalte, cbSpalte, 70);
            Button hinzufuegen = new Button { Text = "OK", Location = new Point(280, 105), DialogResult = DialogResult.OK };
            hinzufuegen.Click += (s, e) => Hinzufuegen();
            Controls.Add(hinzufuegen);
            cbTabelle.SelectedIndexChanged += (s, e) => SpaltenFuellen();
            FormClosed += (s, e) => db.Close();

            if (dbFiles != null && dbFiles.Count > 0)
            {
                try
                {
                    db.Open(Path.Combine(verzeichnis ?? string.Empty, dbFiles[0]));
                    foreach (string tabelle in db.GetTableNames())
                    {
                        cbTabelle.Items.Add(tabelle);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                }
            }
        }

        private void Zeile(string text, Control control, int y)
        {
            Controls.Add(new Label { Text = text, Location = new Point(10, y + 3), AutoSize = true });
            control.Location = new Point(100, y);
            Controls.Add(control);
        }

        private void SpaltenFuellen()
        {
            cbSpalte.Items.Clear();
            string tabelle = cbTabelle.SelectedItem as string;
            if (tabelle == null || !db.IsOpen)
            {
                return;
            }

            using (var reader = db.ReadSelect("SELECT * FROM " + tabelle + " WHERE 1=0"))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    cbSpalte.Items.Add(reader.GetName(i));
                }
            }
        }

        /// <summary>Nimmt den gewählten Wert als Spalte auf (Abfrage nach NAME des Elements).</summary>
        public void Hinzufuegen()
        {
            string tabelle = cbTabelle.SelectedItem as string;
            string spalte = cbSpalte.SelectedItem as string;
            if (tabelle == null || spalte == null || string.IsNullOrEmpty(txtElement.Text))
            {
                return;
            }

            ViewdefinitionSpalte neu = new ViewdefinitionSpalte();
            neu.TabellenDisplayName = tabelle;
            neu.Variablenname = txtElement.Text;
            neu.DisplayName = txtElement.Text + ", " + spalte;
            neu.Name = tabelle + "_" + txtElement.Text + "_" + spalte;
            neu.Visible = true;
            neu.Abfrage = new List<SingleSqlExpression>
            {
                new SingleSqlExpression { Value = "SELECT " + spalte + " FROM " + tabelle + " WHERE NAME = '" + txtElement.Text.Replace("'", "''") + "'" }
            };
            elementwerte.Add(neu);
        }

        /// <summary>Die Spalten der Tabelle der gewählten Elementwerte (Tabelle, Element, Spalte) am Grid.</summary>
        public static void InitGridSelektierteElemWerte(DataTable table, C1TrueDBGrid grid)
        {
            table.Columns.Add(Resources.Tabelle, typeof(string));
            table.Columns.Add(Resources.Element, typeof(string));
            table.Columns.Add(Resources.Spalte, typeof(string));
            grid.SetDataBinding(table, string.Empty, false);
        }

        /// <summary>Füllt die Tabelle mit den gewählten Elementwerten (Anzeigename "Element, Spalte").</summary>
        public static void FillGridSelektierteElemWerte(DataTable table, List<ViewdefinitionSpalte> elementwerte)
        {
            table.Rows.Clear();
            foreach (ViewdefinitionSpalte wert in elementwerte)
            {
                string anzeige = wert.DisplayName ?? string.Empty;
                int komma = anzeige.IndexOf(", ", StringComparison.Ordinal);
                table.Rows.Add(wert.TabellenDisplayName, komma < 0 ? anzeige : anzeige.Substring(0, komma), komma < 0 ? string.Empty : anzeige.Substring(komma + 2));
            }
        }
    }
}
