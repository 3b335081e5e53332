/*
 * Keeps a ListView of open editor windows in step with a dictionary that maps a key, built from
 * each form's type name and title, to the form. ShowFensterlistenDialog shows a new form and hooks
 * its Load and FormClosing events, so the form lists itself once loaded and unlists itself when it
 * closes. If a form's key is already listed, the new form is disposed and the listed one is
 * brought forward instead. Clicking an entry restores and focuses its form, and object dialogs can
 * refuse to close through CanClose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public class Fensterliste
    {
        /// <summary>
        /// Each item's Name holds the same key as the dictionary, which is how clicks and removals
        /// find the form.
        /// </summary>
        private ListView listViewFenster;

        /// <summary>
        /// dictFensterliste speichert GUI-Objekte die Programm aktiviert werden
        /// </summary>
        private Dictionary<string, Object> dictFensterliste = new Dictionary<string, Object>();
        /// <summary>
        /// Assigned to every form that ShowFensterlistenDialog shows.
        /// </summary>
        private Icon Icon;

        /// <summary>
        /// Hooks the click handler once; AddFensterToFensterliste later uses image indices 0 and 1
        /// of this list view.
        /// </summary>
        public Fensterliste(ListView listView, Icon icon)
        {
            listViewFenster = listView;
            listViewFenster.Click += listViewFenster_Click;
            this.Icon = icon;
        }

        /// <summary>
        /// Built fresh on each read from the listed table dialogs; Add throws if two of them report
        /// the same ObjekttypName.
        /// </summary>
        internal Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen
        {
            get
            {
                var temp = new Dictionary<string, List<string>>();
                foreach (var i in this.dictFensterliste.Values)
                {
                    if (i is IFrmTabellendialogInfo)
                    {
                        temp.Add((i as IFrmTabellendialogInfo).ObjekttypName, (i as IFrmTabellendialogInfo).SelectedGroupParts);
                    }
                }
                return temp;
            }
        }

        /// <summary>
        /// Returns false if any object dialog refuses through CanClose; that dialog stays listed,
        /// yet CloseDialog is still called on it.
        /// </summary>
        internal bool CloseAllWindows()
        {
            var result = true;
            foreach (ListViewItem item in listViewFenster.Items)
            {
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    var form = dictFensterliste[item.Name] as Form;

                    if (form is IFrmObjektDialog)
                    {
                        var objectForm = (IFrmObjektDialog)form;
                        if (objectForm.CanClose() == false)
                        {
                            result = false;
                        }
                        else
                        {
                            this.RemoveFensterFromFensterliste(form);
                        }
                        objectForm.CloseDialog();
                    }
                    else
                    {
                        // Close raises FormClosing, whose handler may already unlist the form; the
                        // next call then finds no key and does nothing.
                        form.Close();
                        this.RemoveFensterFromFensterliste(form);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Example: a generic type printing as "Ns.FrmObjektdialog`1[Ns.X]" with title "A" gives
        /// "Ns.FrmObjektdialog, A"; two forms of the same type and title therefore share one key.
        /// </summary>
        private static string GetMyFenstername(Form fenster)
        {
            var MyFenstername = fenster.GetType().ToString();
            if (MyFenstername.Contains('`'))
            {
                MyFenstername = MyFenstername.Substring(0, MyFenstername.IndexOf('`'));
            }
            var fensterInfo = MyFenstername + ", " + fenster.Text;
            return fensterInfo;
        }

        /// <summary>
        /// fügt die Liste der offenen Fenster ein
        /// </summary>
        /// <param name="fenster">das GUI Element Fenster in der Liste der offenen Fenster eintragen</param>
        public bool AddFensterToFensterliste(Form fenster)
        {
            bool insterted = true;
            string MyFenstername = GetMyFenstername(fenster);
            // A duplicate key leaves the list unchanged and returns false.
            if (dictFensterliste.ContainsKey(MyFenstername) == false)
            {
                dictFensterliste.Add(MyFenstername, fenster);
                int imageindex = 0; // Index für Object Fenster in ImageList
                // The match runs over the whole key, title included; keys matching neither text
                // keep index 0.
                if (MyFenstername.Contains("FrmObjektdialog"))
                {
                    imageindex = 0; // Bild für Object Fenster in Fensterliste, weichen werden in der ImageList von 0 hochgezählt
                }
                else if (MyFenstername.Contains("FrmTabelledialog"))
                {
                    imageindex = 1; // Bild für Tabellen Fenster in Fensterliste, weichen werden in der ImageList von 0 hochgezählt
                }

                var item = new ListViewItem(fenster.Text, imageindex);
                // The visible text is the title only; Name carries the key used for lookups.
                item.Name = MyFenstername;
                listViewFenster.Items.Add(item);
            }
            else
            {
                insterted = false;
            }
            return insterted;
        }

        /// <summary>
        /// entfernt einen Eintrag in der Fensterliste
        /// </summary>
        /// <param name="fenster">Fenster das aus der Fensterliste entfernt wird</param>
        public void RemoveFensterFromFensterliste(Form fenster)
        {
            // The key is rebuilt from the current title, so a form retitled since it was listed is
            // not found and stays listed.
            string MyFenstername = GetMyFenstername(fenster);
            if (dictFensterliste.ContainsKey(MyFenstername))
            {
                dictFensterliste.Remove(MyFenstername);
                this.listViewFenster.Items.RemoveByKey(MyFenstername);
            }
        }

        /// <summary>
        /// Aktivieren des Fensters
        /// </summary>
        private void listViewFenster_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewFenster.SelectedItems)
            {
                // Entries are matched by key; each selected one is made visible and focused in
                // turn.
                if (dictFensterliste.ContainsKey(item.Name))
                {
                    Form f = dictFensterliste[item.Name] as Form;
                    if (f.WindowState == FormWindowState.Minimized)
                    {
                        f.WindowState = FormWindowState.Normal;
                    }
                    f.Visible = true;
                    f.Focus();
                }
            }
        }


        private void FensterlistenDialog_Load(object sender, EventArgs e)
        {
            // Registering on Load rather than at show time uses the title the form has once it has
            // loaded.
            this.AddFensterToFensterliste(sender as Form);
        }

        private void FensterlistenDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An object dialog is only unlisted if CanClose allows it. Otherwise it stays listed
            // and the close is cancelled.
            if (sender is IFrmObjektDialog)
            {
                if ((sender as IFrmObjektDialog).CanClose())
                {
                    this.RemoveFensterFromFensterliste(sender as Form);
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Forms that are not object dialogs are always unlisted and never cancelled.
                this.RemoveFensterFromFensterliste(sender as Form);
            }
        }

        public void ShowFensterlistenDialog(Form form)
        {
            if (form == null)
            {
                return;
            }
            // The key uses the title at call time; it must match the title at Load, or the
            // duplicate check and the registration use different keys.
            if (!dictFensterliste.ContainsKey(GetMyFenstername(form)))
            {
                // Both handlers are attached before Show so that Load registers the form.
                form.Load += FensterlistenDialog_Load;
                form.FormClosing += FensterlistenDialog_FormClosing;
                form.Icon = this.Icon;
                form.Show();
            }
            else
            {
                // The new instance is discarded and the already listed window is brought forward
                // instead.
                form.Dispose();
                var f = dictFensterliste[GetMyFenstername(form)] as Form;
                if (f.WindowState == FormWindowState.Minimized)
                {
                    f.WindowState = FormWindowState.Normal;
                }
                f.Visible = true;
                f.Focus();
            }
        }

        public void RememberTabellenFensterEinstellungen()
        {
            // Asks each listed table dialog to store its table settings; other forms are ignored.
            foreach (var fenster in this.dictFensterliste.Values)
            {
                if (fenster is IFrmTabellendialogInfo)
                {
                    (fenster as IFrmTabellendialogInfo).RememberTabellenfensterEinstellungen();
                }
            }
        }
    }
}
