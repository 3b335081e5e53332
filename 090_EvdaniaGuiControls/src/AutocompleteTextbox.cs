using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls.Properties;

namespace Evdania.Gui.Controls
{
    /// <summary>The object chosen in the search box.</summary>
    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(GefundenesNetzobjekt gefundenesNetzobjekt)
        {
            GefundenesNetzobjekt = gefundenesNetzobjekt;
        }

        public GefundenesNetzobjekt GefundenesNetzobjekt { get; }
    }

    /// <summary>
    /// The search box of the main menus (editor and viewer); no part held it. It proposes the names of the net objects
    /// (AutoCompleteSourceNetzObjekte) while typing; Enter chooses the object of the typed name, or, where several objects
    /// hold the text, lists them in a window (opened through ShowFormAction) to choose from. The choice raises SelectEvent.
    /// </summary>
    public class AutocompleteTextbox : ToolStripTextBox
    {
        public delegate void SelectEventHandler(SelectEventArgs args);

        public event SelectEventHandler SelectEvent;

        private List<GefundenesNetzobjekt> netzObjekte = new List<GefundenesNetzobjekt>();

        public AutocompleteTextbox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
            Text = SuchAufforderung;
        }

        /// <summary>The prompt the box shows while nothing is searched.</summary>
        public string SuchAufforderung => Resources.SuchAufforderung;

        /// <summary>The objects that can be found; their names are proposed while typing.</summary>
        public List<GefundenesNetzobjekt> AutoCompleteSourceNetzObjekte
        {
            get => netzObjekte;
            set
            {
                netzObjekte = value ?? new List<GefundenesNetzobjekt>();
                var namen = new AutoCompleteStringCollection();
                namen.AddRange(netzObjekte.Where(o => !string.IsNullOrEmpty(o.name)).Select(o => o.name).Distinct().ToArray());
                AutoCompleteCustomSource = namen;
            }
        }

        /// <summary>Opens the window listing several hits (the main form shows it as its own); without one it is shown alone.</summary>
        public Action<Form> ShowFormAction { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            if (Text == SuchAufforderung)
                Text = string.Empty;
            base.OnEnter(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            Suchen(Text);
        }

        /// <summary>Chooses the object of this name, or lists the objects whose names hold the text.</summary>
        public void Suchen(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || text == SuchAufforderung)
                return;

            var gleich = netzObjekte.Where(o => string.Equals(o.name, text, StringComparison.OrdinalIgnoreCase)).ToList();
            var treffer = gleich.Count > 0 ? gleich
                : netzObjekte.Where(o => o.name != null && o.name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (treffer.Count == 1)
            {
                SelectEvent?.Invoke(new SelectEventArgs(treffer[0]));
                return;
            }

            if (treffer.Count > 1)
                TrefferAnzeigen(treffer);
        }

        private void TrefferAnzeigen(List<GefundenesNetzobjekt> treffer)
        {
            var form = new Form { Text = Text, Size = new Size(300, 300), FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent };
            var liste = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(GefundenesNetzobjekt.name) };
            foreach (GefundenesNetzobjekt objekt in treffer)
                liste.Items.Add(objekt);
            liste.Format += (s, e) => e.Value = ((GefundenesNetzobjekt)e.ListItem).name + " (" + ((GefundenesNetzobjekt)e.ListItem).elementtyp + ")";
            liste.DoubleClick += (s, e) =>
            {
                if (liste.SelectedItem is GefundenesNetzobjekt objekt)
                {
                    SelectEvent?.Invoke(new SelectEventArgs(objekt));
                    form.Close();
                }
            };
            form.Controls.Add(liste);
            if (ShowFormAction != null)
                ShowFormAction(form);
            else
                form.Show();
        }
    }
}
