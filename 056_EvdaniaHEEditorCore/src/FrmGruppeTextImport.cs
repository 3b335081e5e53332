// Missing from the first commit: the dialog that fills a group from a text file (GruppenDialogHelper.AusCsv),
// written from its caller: the file, the separator between the names and the kind of element the names
// stand for; Items holds the names read, OfType the element type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public class FrmGruppeTextImport : Form
    {
        private readonly TextBox txtDatei = new TextBox { Dock = DockStyle.Top };
        private readonly Button btnDatei = new Button { Text = "...", Dock = DockStyle.Top };
        private readonly ComboBox cboTrennzeichen = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cboTyp = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        private readonly Button btnAbbrechen = new Button { Text = "Abbrechen", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

        /// <summary>The separators offered, with the text shown for each.</summary>
        private static readonly (string Text, string[] Zeichen)[] Trennzeichen =
        {
            (Resources.FrmGruppeTextImportTrennzeichenZeilenumbruch, new[] { "\r\n" }),
            (Resources.FrmGruppeTextImportTrennzeichenUnixZeilenumbruch, new[] { "\n" }),
            (Resources.FrmGruppeTextImportTrennzeichenSemikolon, new[] { ";", "\r\n", "\n" }),
            (Resources.FrmGruppeTextImportTrennzeichenKomma, new[] { ",", "\r\n", "\n" }),
            (Resources.FrmGruppeTextImportTrennzeichenTabulator, new[] { "\t", "\r\n", "\n" }),
            (Resources.FrmGruppeTextImportTrennzeichenLeerzeichen, new[] { " ", "\r\n", "\n" }),
        };

        public FrmGruppeTextImport()
        {
            Width = 420;
            Height = 220;
            Text = "Gruppe aus Textdatei";
            foreach (var trennzeichen in Trennzeichen)
            {
                cboTrennzeichen.Items.Add(trennzeichen.Text);
            }
            cboTrennzeichen.SelectedIndex = 0;
            Typen = typeof(ElementDO).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(ElementDO).IsAssignableFrom(t))
                .OrderBy(t => t.Name).ToList();
            cboTyp.Items.AddRange(Typen.Select(t => (object)t.Name).ToArray());
            if (cboTyp.Items.Count > 0)
            {
                cboTyp.SelectedIndex = 0;
            }
            btnDatei.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "Text (*.txt;*.csv)|*.txt;*.csv|*.*|*.*" })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        txtDatei.Text = dialog.FileName;
                    }
                }
            };
            btnOK.Click += (s, e) =>
            {
                if (!Einlesen())
                {
                    DialogResult = DialogResult.None;
                }
            };
            Controls.Add(cboTyp);
            Controls.Add(cboTrennzeichen);
            Controls.Add(btnDatei);
            Controls.Add(txtDatei);
            Controls.Add(btnAbbrechen);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnAbbrechen;
        }

        /// <summary>The element types offered (the model's element classes).</summary>
        public List<Type> Typen { get; }

        /// <summary>The file read.</summary>
        public string Dateiname { get => txtDatei.Text; set => txtDatei.Text = value; }

        /// <summary>The index of the separator in the list offered (0: one name per line).</summary>
        public int TrennzeichenIndex { get => cboTrennzeichen.SelectedIndex; set => cboTrennzeichen.SelectedIndex = value; }

        /// <summary>The element type the names stand for.</summary>
        public Type OfType
        {
            get => cboTyp.SelectedIndex >= 0 ? Typen[cboTyp.SelectedIndex] : null;
            set => cboTyp.SelectedIndex = Typen.IndexOf(value);
        }

        /// <summary>The names read from the file (trimmed, empty ones left out).</summary>
        public List<string> Items { get; private set; } = new List<string>();

        /// <summary>Reads the names from the file; false (with a message) when it cannot be read.</summary>
        public bool Einlesen()
        {
            try
            {
                string text = File.ReadAllText(Dateiname);
                Items = text.Split(Trennzeichen[Math.Max(TrennzeichenIndex, 0)].Zeichen, StringSplitOptions.None)
                    .Select(name => name.Trim())
                    .Where(name => name.Length > 0)
                    .ToList();
                return OfType != null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return false;
            }
        }
    }
}
