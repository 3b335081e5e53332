/*
 * Dialog for editing the CSV format descriptions of measurement data. The constructor loads all
 * descriptions and binds them to the name combobox. Load reads the view configuration to offer
 * target tables, then shows the first description or creates a new one. Each detail control writes
 * its value into currentFormat and passes the changed description to the import preview control.
 * The grid maps source columns to target columns through the lookup list of the chosen target
 * table. ValidateAll gathers one message per control into the status label, and OK applies the
 * controls, drops unnamed descriptions and saves the whole set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class FrmMessdatenFormat : Form
    {
        /// <summary>
        /// All loaded descriptions. The name combobox is bound to its Messdatenformat list, New,
        /// Delete and OK add or remove entries in place, and OK saves the whole object.
        /// </summary>
        private MessdatenFormatbeschreibung vorhandeneFormatbeschreibungen;
        /// <summary>
        /// Description being edited. Every change handler writes into its Item, and null disables
        /// the detail controls through SetFormatDetailControlsEnable.
        /// </summary>
        private TypMessdatenFormatbeschreibung currentFormat;
        /// <summary>
        /// Keyed by target table name, holds cloned column definitions of a table the user switched
        /// away from, so switching back restores that mapping instead of the defaults.
        /// </summary>
        private Dictionary<string, List<TypMessdatenCSVTabelleMessdatenSpalte>> dictTempTabellenSpaltenDef;
        /// <summary>
        /// Tables from the view configuration that are visible or have "LAU_" in their name,
        /// excluding "LAU_MAX" names, and that contain their own primary key column. It is the data
        /// source of cbZieltabelle.
        /// </summary>
        private List<Viewer.TypTabelle> listTabellenConfigLookup;
        /// <summary>
        /// Visible columns of the currently selected target table, rebuilt by
        /// UpdateListSpaltenConfig. It supplies the grid's display name choices and the units
        /// applied in UebernehmeDaten.
        /// </summary>
        private List<Viewer.TypSpalte> listSpaltenConfigLookup;

        /// <summary>
        /// At most one message per control. Filled and cleared by ManageValidierungsmeldungen and
        /// joined into the status label by ValidateAll.
        /// </summary>
        private Dictionary<Control, string> dictValidierungsMeldungen;

        //true, solange CellValidated das Refresh ausfuehrt, damit das Grid dabei nicht neu aufgebaut wird
        private bool isCellValidatedRunning;

        /// <summary>
        /// liefert den Namen der ausgewaehlten Formatbeschreibung, sonst ""
        /// </summary>
        public string GetSelectedFormat()
        {
            // The selected combobox entry wins; otherwise the name of currentFormat, and "" when
            // neither exists.
            if (cbMessdatenFormat.SelectedItem != null)
            {
                return cbMessdatenFormat.SelectedItem.ToString();
            }
            if (currentFormat != null)
            {
                return currentFormat.Name;
            }
            return "";
        }

        /// <summary>
        /// Matches names with Equals, so case must agree exactly; the first match is selected and
        /// no match leaves the selection as it was.
        /// </summary>
        internal void SetSelectedFormat(string nameAktuelleFormatbeschreibung)
        {
            foreach (TypMessdatenFormatbeschreibung formatBeschreibung in vorhandeneFormatbeschreibungen.Messdatenformat)
            {
                if (formatBeschreibung.Name.Equals(nameAktuelleFormatbeschreibung))
                {
                    // A changed selection raises cbMessdatenFormat_SelectedIndexChanged, which
                    // switches currentFormat and refreshes the details.
                    cbMessdatenFormat.SelectedItem = formatBeschreibung; 
                    break;
                }
            }
        }

        internal void SetQuelldatei(string quelldatei)
        {
            // Load checks this file name to decide whether to create a new description when none
            // exists, so it has to be set before the form is shown.
            ucMessdatenImportPreview1.SetQuelldateiname(quelldatei);
        }

        public FrmMessdatenFormat()
        {
            InitializeComponent();
            listTabellenConfigLookup = new List<Viewer.TypTabelle>();
            listSpaltenConfigLookup = new List<Viewer.TypSpalte>();
            dictTempTabellenSpaltenDef = new Dictionary<string, List<TypMessdatenCSVTabelleMessdatenSpalte>>();
            dictValidierungsMeldungen = new Dictionary<Control, string>();

            Exception ex = null;
            // The loader reports failure through ex instead of throwing. On failure the combobox
            // stays unbound and the message box shows the reason.
            MessdatenFormatbeschreibung.Load(ref vorhandeneFormatbeschreibungen, ref ex);
            if (ex != null)
            {
                MessageBox.Show(Properties.Resources.MessdatenFormatDateiLadenFehler + "\n\n" + ex.Message);
            }
            else
            {
                // Binding to the list makes the combobox select its first entry, which Load then
                // treats as the description to show.
                cbMessdatenFormat.DataSource = vorhandeneFormatbeschreibungen.Messdatenformat;
            }
            // Separator items come from the preview control, so the strings stored in a
            // description and the strings offered here are the same objects of comparison for
            // SelectedItem. The field separator allows comma, semicolon and tab; the decimal
            // separator allows comma and point.
            cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenKomma);
            cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenSemikolon);
            cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenTabulator);
            cbDezTrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenKomma);
            cbDezTrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenPunkt);
        }

        private void FrmMessdatenFormat_Load(object sender, EventArgs e)
        {
            Viewer.Viewdefinition viewdef = null;
            Exception ex1 = null;
            // The view configuration is read from the application's start folder; if it cannot be
            // read, no target tables are offered.
            if (Viewer.Viewdefinition.LoadFromFile(Application.StartupPath + "\\MESSDATEN.view.config.xml", out viewdef, out ex1))
            {
                foreach (Viewer.ViewdefinitionTabelle spTabTemp in viewdef.Tabelle)
                {
                    // A table qualifies when it is visible or its name contains "LAU_", but names
                    // containing "LAU_MAX" are skipped.
                    if (spTabTemp.Visible || spTabTemp.Name.Contains("LAU_"))
                    {
                        if (!spTabTemp.Name.Contains("LAU_MAX"))
                        {
                            // Only tables whose column list contains the column named by
                            // PKeySpalte are offered as import targets.
                            bool containsPKeyField = false;
                            string pKey = spTabTemp.PKeySpalte;
                            foreach (Viewer.TypSpalte field in spTabTemp.Spalte)
                            {
                                if (field.Name.Equals(pKey))
                                {
                                    containsPKeyField = true;
                                    break;
                                }
                            }
                            if (containsPKeyField)
                            {
                                if (!listTabellenConfigLookup.Contains(spTabTemp))
                                {
                                    listTabellenConfigLookup.Add(spTabTemp);
                                }
                            }
                        }
                    }
                }
                cbZieltabelle.DataSource = listTabellenConfigLookup;
                // Binding selects the first table; resetting to -1 leaves the target empty until
                // ShowFormatDetails selects the one stored in the description. The
                // SelectedIndexChanged handler is not attached yet, so neither assignment touches
                // currentFormat.
                cbZieltabelle.SelectedIndex = -1;
            }
            else if (ex1 != null)
            {
                Evdania.IO.Logger.Log.Message(ex1);
                MessageBox.Show(Properties.Resources.MessdatenViewDateiLadenFehler + "\n\n" + ex1.Message);
            }
            //if there is no csv-description in xml-file, a new description should be created
            if (cbMessdatenFormat.SelectedItem == null)
            {
                if (!string.IsNullOrEmpty(ucMessdatenImportPreview1.GetQuelldatei()))
                {
                    CreateNewFormatbeschreibung();
                }
                else
                {
                    currentFormat = null;
                    RefreshComboboxFormate(null);
                    // RefreshComboboxFormate ends in ValidateAll, which disables New while the
                    // name text is empty, so New is enabled again afterwards to let the user start
                    // a description.
                    btnNeu.Enabled = true;
                }
            }
            else
            {
                ShowFormatDetails();
            }
            // These handlers are attached only after the initial values are in place, so filling
            // the controls during Load does not write back into the description or refresh the
            // preview.
            cbZieltabelle.SelectedIndexChanged += new EventHandler(cbZieltabelle_SelectedIndexChanged);
            cbFeldtrennzeichen.SelectedIndexChanged += new EventHandler(cbFeldtrennzeichen_SelectedIndexChanged);
            checkbFTZzusammen.CheckedChanged += new EventHandler(checkbFTZzusammen_CheckedChanged);

            cbDezTrennzeichen.SelectedIndexChanged += new EventHandler(cbDezTrennzeichen_SelectedIndexChanged);
            checkbDatumZeitGetr.CheckedChanged += new EventHandler(checkbDatumZeitGetr_CheckedChanged);

            this.cbIgnorFirstRow.CheckedChanged += new System.EventHandler(this.cbIgnorFirstRow_CheckedChanged);
        }

        /// <summary>
        /// steuert die Enabled-Properties der Buttons für die Spalten-Einstellungen
        /// </summary>
        private void SetDataViewGridsControlsEnabled()
        {
            // Example with three rows: on row 0 only Down is enabled, on row 2 only Up, and on row
            // 1 both. With a single row neither is enabled. Add needs only a target table; Remove
            // also needs a current row.
            bool specTabSelected = (cbZieltabelle.SelectedItem != null) ? true : false;
            bool gridRowSelected = (dataGridView1.CurrentRow != null) ? true : false;
            this.btnSpalteHinzu.Enabled = specTabSelected;
            this.btnSpaltenEntfernen.Enabled = (specTabSelected && gridRowSelected) ? true : false;

            btnSpalteHoch.Enabled = false;
            btnSpalteRunter.Enabled = false;
            if (specTabSelected)
            {
                if (gridRowSelected)
                {
                    if (dataGridView1.CurrentRow.Index > 0)
                    {
                        btnSpalteHoch.Enabled = true;
                    }
                    if (dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
                    {
                        btnSpalteRunter.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// übernimmt die aktuell vorhandenen Spalten als Zeile ins Detail-Viewgrid.
        /// </summary>
        private void ShowDetailsDataGridView()
        {
            //wenn this im Evetn cellvalidated das grid neu aufbaut, dann kann das Durcheinander geben, deshalb hier raus
            if (isCellValidatedRunning)
            {
                return;
            }

            // Built from the same resource text that CreateNewMessdatenSpaltenDef stores for
            // ignored columns, so a selection containing that text is treated as ignore.
            string ignoreString = "-- " + Evdania.Viewer.Properties.Resources.Ignorieren + " --";

            // Rows and choices are cleared before the null check, so a missing description leaves
            // an empty grid.
            dataGridView1.Rows.Clear();
            cSpaltenDisplayname.Items.Clear();

            if (currentFormat == null)
            {
                return;
            }

            if (((TypMessdatenCSV)currentFormat.Item).Tabelle != null && listSpaltenConfigLookup != null)
            {
                // Each display name is offered once; a repeated display name adds one more ignore
                // entry instead, and one final ignore entry is always appended.
                foreach (Viewer.TypSpalte spaltenDef in listSpaltenConfigLookup)
                {
                    if (!cSpaltenDisplayname.Items.Contains(spaltenDef.DisplayName))
                    {
                        cSpaltenDisplayname.Items.Add(spaltenDef.DisplayName);
                    }
                    else
                    {
                        cSpaltenDisplayname.Items.Add(ignoreString);
                    }
                }
                cSpaltenDisplayname.Items.Add(ignoreString);
            }

            // Rows follow the list order of the column definitions. IndexQuellSpalte is renumbered
            // to the list position, closing gaps after removals: indices 0, 2, 5 become 0, 1, 2.
            if (currentFormat != null && currentFormat.Item is TypMessdatenCSV
                && ((TypMessdatenCSV)currentFormat.Item).Tabelle != null)
            {
                int primaryKey = 0;
                foreach (TypMessdatenCSVTabelleMessdatenSpalte spaltenDef in ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte)
                {
                    if (spaltenDef.IndexQuellSpalte != primaryKey)
                    {
                        spaltenDef.IndexQuellSpalte = primaryKey;
                    }
                    string selectDisplayItem = "";
                    // Ignored columns show the "-- ... --" entry, since their stored display name
                    // is the bare resource text and would not match a choice.
                    if (spaltenDef.Ueberlesen)
                    {
                        selectDisplayItem = ignoreString;
                    }
                    else
                    {
                        // A stored display name missing from the current choices leaves the cell
                        // empty.
                        foreach (object item in cSpaltenDisplayname.Items)
                        {
                            if (spaltenDef.SpalteDisplayName == item.ToString())
                            {
                                selectDisplayItem = item.ToString();
                                break;
                            }
                        }
                    }
                    
                    string[] row = new string[]{spaltenDef.IndexQuellSpalte.ToString(), 
                                    selectDisplayItem,
                                    spaltenDef.Einheit,
                                    spaltenDef.Ausfallkennung};
                    dataGridView1.Rows.Add(row);
                    // The row's Tag holds the definition object itself; removal, moves and cell
                    // validation change the description through this reference.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = spaltenDef;
                    primaryKey++;
                }
            }
        }

        /// <summary>
        /// entfernt das SelectedIndexChanged-Ereignis, updatet die Itemliste und selektiert das vorgegebene Item, 
        /// setzt SelectedIndexChanged-Ereignis wieder
        /// </summary>
        /// <param name="aktuellesFormat">das Format, das anschliessend ausgewaehlt werden soll, null um das erste auszuwaehlen</param>
        private void RefreshComboboxFormate(TypMessdatenFormatbeschreibung aktuellesFormat)
        {
            // The handler is detached so rebinding and reselecting do not run the selection logic
            // with a half-updated currentFormat.
            cbMessdatenFormat.SelectedIndexChanged -= new EventHandler(cbMessdatenFormat_SelectedIndexChanged);
            if (cbMessdatenFormat.DataSource != null)
            {
                // Messdatenformat is a plain list that raises no change notifications, so the
                // source is unbound and bound again to show added or removed descriptions.
                cbMessdatenFormat.DataSource = null;
            }
            if (vorhandeneFormatbeschreibungen != null)
            {
                cbMessdatenFormat.DataSource = vorhandeneFormatbeschreibungen.Messdatenformat;
                if (aktuellesFormat != null)
                {
                    cbMessdatenFormat.SelectedItem = aktuellesFormat;
                }
                else if (cbMessdatenFormat.Items.Count > 0)
                {
                    cbMessdatenFormat.SelectedIndex = 0;
                }
                else
                {
                    cbMessdatenFormat.SelectedIndex = -1;
                }
            }
            cbMessdatenFormat.SelectedIndexChanged += new EventHandler(cbMessdatenFormat_SelectedIndexChanged);
            // Shows currentFormat, which the callers set before calling; the new combobox
            // selection does not change it here.
            ShowFormatDetails();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With a description open, a valid name lets its values be applied; an invalid name
            // shows the reason and keeps the dialog open without saving. Invalid separators,
            // target table or columns do not block saving; ValidateAll only records the result in
            // IsValid.
            if (currentFormat != null)
            {
                if (ValidateMessdatenFormatName())
                {
                    ValidateAll();
                    UebernehmeDaten();
                }
                else
                {
                    string meldung = ValidateName();
                    MessageBox.Show(meldung, Evdania.Viewer.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            //Leere Einträge in der Liste loeschen
            int cEntries = 0;
            // Unnamed entries are collected first and removed afterwards, because removing from a
            // List while iterating it with foreach throws.
            List<TypMessdatenFormatbeschreibung> entriesToDelete = new List<TypMessdatenFormatbeschreibung>();
            foreach (TypMessdatenFormatbeschreibung format in vorhandeneFormatbeschreibungen.Messdatenformat)
            {
                if (string.IsNullOrEmpty(format.Name))
                {
                    cEntries++;
                    entriesToDelete.Add(format);
                }
            }
            foreach (TypMessdatenFormatbeschreibung format in entriesToDelete)
            {
                vorhandeneFormatbeschreibungen.Messdatenformat.Remove(format);
            }

            // One removed entry gets the singular text; two or more get the plural text with the
            // count formatted by "N0".
            if (cEntries > 0)
            {
                string strWarning = Properties.Resources.MessdatenFormatbeschr_OhneNamenSing;
                if (cEntries > 1)
                {
                    strWarning = string.Format(Properties.Resources.MessdatenFormatbeschr_OhneNamenPlur, cEntries.ToString("N0"));
                }
                MessageBox.Show(strWarning, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Saves every description, including those edited earlier in the session, and only now
            // are deletions written.
            vorhandeneFormatbeschreibungen.Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void UebernehmeDaten()
        {
            // Copies the control values into the description. A missing separator is stored as
            // null, logged and reported in one error box that joins both messages.
            currentFormat.Kommentar = tbKommentar.Text;
            if (currentFormat.Item is TypMessdatenCSV)
            {
                string meldungDezTrZ = "";
                string meldungTrZ = "";

                TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                if (cbDezTrennzeichen.SelectedItem != null)
                {
                    csv4EDAT.Dezimaltrennzeichen = cbDezTrennzeichen.SelectedItem.ToString();
                }
                else
                {
                    csv4EDAT.Dezimaltrennzeichen = null;
                    meldungDezTrZ = Evdania.Viewer.Properties.Resources.MessdatenDezTrennzeichenFehlt;
                    Evdania.IO.Logger.Log.Message(string.Format(Evdania.Viewer.Properties.Resources.MessdatenFormatSpeichern, currentFormat.Name) + "; " + meldungDezTrZ);
                }
                if (cbFeldtrennzeichen.SelectedItem != null)
                {
                    csv4EDAT.Feldtrennzeichen = cbFeldtrennzeichen.SelectedItem.ToString();
                }
                else
                {
                    csv4EDAT.Feldtrennzeichen = null;
                    meldungTrZ = Evdania.Viewer.Properties.Resources.MessdatenFeldTrennzeichenFehlt;
                    Evdania.IO.Logger.Log.Message(string.Format(Evdania.Viewer.Properties.Resources.MessdatenFormatSpeichern, currentFormat.Name) + "; " + meldungTrZ);
                }
                if (!string.IsNullOrEmpty(meldungDezTrZ) || !string.IsNullOrEmpty(meldungTrZ))
                {
                    MessageBox.Show(meldungDezTrZ + " " + meldungTrZ, "Interner Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                csv4EDAT.FeldtrennzeichenZusammen = checkbFTZzusammen.Checked;
                csv4EDAT.DatumZeitGetrennt = this.checkbDatumZeitGetr.Checked;
                csv4EDAT.IgnoreFirstRow = this.cbIgnorFirstRow.Checked;

                //die definierten Spalten werden sortiert
                ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Sort(); 

                foreach (TypMessdatenCSVTabelleMessdatenSpalte sp in csv4EDAT.Tabelle.MessdatenSpalte)
                {
                    // Each column's unit is taken from the target table's column with the same
                    // name. An empty unit becomes the no-unit resource text, and a column without
                    // a match, such as an ignored one, gets null.
                    Viewer.TypSpalte spDef = listSpaltenConfigLookup.Find(delegate(Viewer.TypSpalte spaltendef1)
                    {
                        return spaltendef1.Name.Equals(sp.SpaltennameZiel);
                    });
                    if (spDef != null)
                    {
                        if (string.IsNullOrEmpty(spDef.Unit))
                        {
                            sp.Einheit = Properties.Resources.TextOhneEinheit;
                        }
                        else
                        {
                            sp.Einheit = spDef.Unit;
                        }
                    }
                    else
                    {
                        sp.Einheit = null;
                    }
                }
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at the topic for this dialog.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.MessdatenFormatbeschreibung);
        }

        private void cbMessdatenFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Messages of the previous description are removed before anything else, so they never
            // show on the newly selected one.
            ClearAllValidierungsmeldungen();
            // -1 occurs while the combobox is being rebound or cleared; nothing is switched then.
            if (cbMessdatenFormat.SelectedIndex == -1)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            object sel = cbMessdatenFormat.SelectedItem;
            if (sel is TypMessdatenFormatbeschreibung)
            {
                // Before currentFormat is replaced, the previous description is shown again and
                // its control values are written back to it with UebernehmeDaten.
                if ((currentFormat != null) && (currentFormat.Item != (sel as TypMessdatenCSV)))
                {
                    ShowFormatDetails();
                    UebernehmeDaten();
                }
                currentFormat = (sel as TypMessdatenFormatbeschreibung);
            }
            else
            {
                // A selected object that is not a description leaves nothing to edit, and the
                // details are cleared and disabled.
                currentFormat = null;
            }
            ShowFormatDetails();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Zeigt die Details (Attribute) zum selektierten Format
        /// </summary>
        private void ShowFormatDetails()
        {
            if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
            {
                // Fills every detail control from the description. After Load, each assignment can
                // raise its change handler, which writes only when the value differs from the
                // stored one.
                TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                tbKommentar.Text = currentFormat.Kommentar;

                cbDezTrennzeichen.SelectedItem = csv4EDAT.Dezimaltrennzeichen;
                cbFeldtrennzeichen.SelectedItem = csv4EDAT.Feldtrennzeichen;
                checkbFTZzusammen.Checked = csv4EDAT.FeldtrennzeichenZusammen;

                checkbDatumZeitGetr.Checked = csv4EDAT.DatumZeitGetrennt;
                cbIgnorFirstRow.Checked = csv4EDAT.IgnoreFirstRow;

                csv4EDAT.Tabelle.MessdatenSpalte.Sort();

                if (csv4EDAT.Tabelle != null && !string.IsNullOrEmpty(csv4EDAT.Tabelle.TabellennameZiel))
                {
                    // Finds the offered table by name; a table not in the lookup yields null, and
                    // no target table is selected.
                    this.cbZieltabelle.SelectedItem = listTabellenConfigLookup.Find(delegate(Viewer.TypTabelle specTab)
                    {
                        return specTab.Name.Equals(csv4EDAT.Tabelle.TabellennameZiel);
                    });
                    // The lookup depends on the selected table, so it is rebuilt only after the
                    // selection is set.
                    UpdateListSpaltenConfig();
                }
                else
                {
                    this.cbZieltabelle.SelectedIndex = -1;
                }
            }
            else
            {
                tbKommentar.Text = "";
                cbDezTrennzeichen.SelectedIndex = -1;
                cbFeldtrennzeichen.SelectedIndex = -1;
                checkbFTZzusammen.Checked = false;

                checkbDatumZeitGetr.Checked = false;
                this.cbZieltabelle.SelectedIndex = -1;
                cbIgnorFirstRow.Checked = false;
            }
            // Rebuilding the grid here uses the lookup that now matches the selected table, then
            // validation and enabling follow the new state.
            UpdateListMessdatenSpalten();
            ValidateAll();
            SetFormatDetailControlsEnable();
        }

        private void SetFormatDetailControlsEnable()
        {
            // Only these controls follow currentFormat; New is enabled by ValidateAll, and the
            // grid buttons by SetDataViewGridsControlsEnabled.
            bool enabled = (currentFormat != null);
            cbMessdatenFormat.Enabled = enabled;
            tbKommentar.Enabled = enabled;
            cbFeldtrennzeichen.Enabled = enabled;
            cbDezTrennzeichen.Enabled = enabled;
            checkbFTZzusammen.Enabled = enabled;
            btnEntfernen.Enabled = enabled;
            cbZieltabelle.Enabled = enabled;
            ucMessdatenImportPreview1.Enabled = enabled;
        }

        private void btnEntfernen_Click(object sender, EventArgs e)
        {
            if (currentFormat == null)
            {
                return;
            }
            if (MessageBox.Show(string.Format(Evdania.Viewer.Properties.Resources.MessdatenFormatLoeschenFrage, currentFormat.Name),
                Evdania.Viewer.Properties.Resources.Frage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Removal happens in memory only and is written to the file when OK saves. The
                // first remaining description becomes current, or none when the list is empty.
                vorhandeneFormatbeschreibungen.Messdatenformat.Remove(currentFormat);
                if (vorhandeneFormatbeschreibungen.Messdatenformat.Count > 0)
                {
                    currentFormat = vorhandeneFormatbeschreibungen.Messdatenformat[0];
                }
                else
                {
                    currentFormat = null;
                }
                ClearAllValidierungsmeldungen();
                RefreshComboboxFormate(currentFormat);
            }
        }

        private void btnNeu_Click(object sender, EventArgs e)
        {
            CreateNewFormatbeschreibung();
        }

        private void CreateNewFormatbeschreibung()
        {
            // A new CSV description starts with an empty name and comma for both separators; the
            // empty name keeps New disabled and blocks OK until a name is typed.
            TypMessdatenFormatbeschreibung formatbeschreibung = new TypMessdatenFormatbeschreibung(EMessdatenQuellTyp.CSV);
            formatbeschreibung.Name = "";
            (formatbeschreibung.Item as TypMessdatenCSV).Dezimaltrennzeichen = ucMessdatenImportPreview1.TrennzeichenKomma;
            (formatbeschreibung.Item as TypMessdatenCSV).Feldtrennzeichen = ucMessdatenImportPreview1.TrennzeichenKomma;
            (formatbeschreibung.Item as TypMessdatenCSV).FeldtrennzeichenZusammen = false;
            (formatbeschreibung.Item as TypMessdatenCSV).DatumZeitGetrennt = false;

            // Added to the list before the combobox is rebound, so it appears there and can be
            // selected as the current entry.
            vorhandeneFormatbeschreibungen.Messdatenformat.Add(formatbeschreibung);
            currentFormat = formatbeschreibung;

            RefreshComboboxFormate(currentFormat);
        }

        /// <summary>
        /// Gibt die Spalten in der Zeile zurück.
        /// </summary>
        private static string[] SplitCSVDatenzeile(string FeldtrZeichenShort, bool mehrereFTZeichen, string line, bool anzahlColsBeschr)
        {
            StringSplitOptions ssOptions = StringSplitOptions.None;
            // With merged separators empty fields are dropped: for "1;;2" split on ";" the result
            // is 1, 2 instead of 1, empty, 2.
            if (mehrereFTZeichen)
            {
                ssOptions = StringSplitOptions.RemoveEmptyEntries;
            }
            // With a column limit, at most MaxAnzahlCols parts are returned and the last part
            // keeps the unsplit rest of the line.
            if (anzahlColsBeschr)
            {
                return line.Split(new string[] { FeldtrZeichenShort }, Evdania.Gui.Controls.UcMessdatenImportPreview.MaxAnzahlCols, ssOptions);
            }
            return line.Split(new string[] { FeldtrZeichenShort }, ssOptions);
        }


        private void FrmMessdatenFormat_ResizeBegin(object sender, EventArgs e)
        {

        }

        private void FrmMessdatenFormat_Resize(object sender, EventArgs e)
        {

        }

        private void FrmMessdatenFormat_ResizeEnd(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Bei Aenderung der Zieltabelle muss die aus dem Listenpool der Tempdefinitionen
        /// das Tabellendefinition incl. auch der explizit konfigurierten Spalten wieder bereitgestellt werden, 
        /// um nicht wichtige konfigurationen der Empfangsspalten zu verlieren,
        /// dazu hält man eine Temp-Liste mit TypMessdatenCSVTabelleMessdatenspalte vor, die auch das Mapping transportiert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbZieltabelle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the target table needs a description to be open, because the table is read
            // from currentFormat.Item.
            if (this.cbZieltabelle.SelectedItem != null)
            {
                TypMessdatenCSVTabelle messdatenTab = ((TypMessdatenCSV)currentFormat.Item).Tabelle;
                if (messdatenTab == null) 
                {
                    messdatenTab = new TypMessdatenCSVTabelle();
                }
                //falls richtige Zieltabelle ausgewaehlt, aber noch keine Daten vorhanden, dann neu initialisieren
                if (messdatenTab.TabellennameZiel != ((Viewer.TypTabelle)cbZieltabelle.SelectedItem).Name)
                {
                    // The old mapping is only saved when it had a target table and at least one
                    // column.
                    if (!string.IsNullOrEmpty(messdatenTab.TabellennameZiel) && messdatenTab.MessdatenSpalte.Count > 0)
                    {
                        //eine pure Kopie der TemporaerenTabellendefinition von der bislang selektierten zu sichern
                        List<TypMessdatenCSVTabelleMessdatenSpalte> tempListe = new List<TypMessdatenCSVTabelleMessdatenSpalte>();
                        foreach (TypMessdatenCSVTabelleMessdatenSpalte messdatenSpDef in messdatenTab.MessdatenSpalte)
                        {
                            // Clones are stored so the following Clear of the live list does not
                            // empty the saved copy. An earlier entry for the same table is
                            // replaced.
                            TypMessdatenCSVTabelleMessdatenSpalte messdatenSpDefClone = messdatenSpDef.Clone();
                            tempListe.Add(messdatenSpDefClone);
                        }

                        if (dictTempTabellenSpaltenDef.ContainsKey(messdatenTab.TabellennameZiel))
                        {
                            dictTempTabellenSpaltenDef.Remove(messdatenTab.TabellennameZiel);
                        }
                        dictTempTabellenSpaltenDef.Add(messdatenTab.TabellennameZiel, tempListe);
                    }

                    messdatenTab.TabellennameZiel = ((Viewer.TypTabelle)cbZieltabelle.SelectedItem).Name;
                    messdatenTab.TabelleDisplayName = ((Viewer.TypTabelle)cbZieltabelle.SelectedItem).DisplayName;

                    // The lookup is rebuilt for the new table before the default columns are
                    // searched in it.
                    UpdateListSpaltenConfig();

                    messdatenTab.MessdatenSpalte.Clear();

                    //falls zu der Zieltabelle schon Vordefinitionen liegen, dann diese temporaer--Daten wieder verwenden 
                    //bzw. nur falls die bislang selektierte Tabelle nicht die richtige ist, letztlich auch der erste Wurf.
                    if (dictTempTabellenSpaltenDef.ContainsKey(messdatenTab.TabellennameZiel))
                    {
                        List<TypMessdatenCSVTabelleMessdatenSpalte> tempSpalten = null;
                        if (dictTempTabellenSpaltenDef.TryGetValue(messdatenTab.TabellennameZiel, out tempSpalten))
                        {
                            // The stored list itself becomes the live column list, so edits change
                            // that dictionary entry until it is replaced by fresh clones on the
                            // next switch.
                            messdatenTab.MessdatenSpalte = tempSpalten;
                        }
                    }
                    else
                    {
                        // Without a saved mapping, defaults are built: ZEITPUNKT at index 1 and,
                        // for LAU_GL_EL, DURCHFLUSS or, for LAU_GL_S, WASSERSTAND at index 2. Each
                        // is added only if the table offers that column visibly. Rebuilding the
                        // grid renumbers these to 0 and 1.
                        TypMessdatenCSVTabelleMessdatenSpalte messdatenSp = new TypMessdatenCSVTabelleMessdatenSpalte();
                        Viewer.TypSpalte spDef = listSpaltenConfigLookup.Find(delegate(Viewer.TypSpalte sp)
                        {
                            return sp.Name.Equals("ZEITPUNKT");
                        });
                        if (spDef != null)
                        {
                            messdatenSp = CreateNewMessdatenSpaltenDef(spDef, 1, false); //neue Zeile hinzufügen                            
                            messdatenTab.MessdatenSpalte.Add(messdatenSp);
                        }

                        string weiteSpalte = "";
                        if (messdatenTab.TabellennameZiel.Equals("LAU_GL_EL"))
                        {
                            weiteSpalte = "DURCHFLUSS";
                        }
                        else if (messdatenTab.TabellennameZiel.Equals("LAU_GL_S"))
                        {
                            weiteSpalte = "WASSERSTAND";
                        }
                        // For other tables the search name stays empty and finds a column only if
                        // one has an empty name, so usually only ZEITPUNKT is added.
                        spDef = null;
                        spDef = listSpaltenConfigLookup.Find(delegate(Viewer.TypSpalte sp)
                        {
                            return sp.Name.Equals(weiteSpalte);
                        });
                        if (spDef != null)
                        {
                            messdatenSp = CreateNewMessdatenSpaltenDef(spDef, 2, false);
                            messdatenTab.MessdatenSpalte.Add(messdatenSp);
                        }
                    }
                }
            }
            // The grid and validation are refreshed even when the table did not change or none is
            // selected.
            UpdateListMessdatenSpalten();
            ValidateAll();
        }

        /// <summary>
        /// Definition der Spalten die in die Zieltabelle exportiert wird, je nach ausgewaehlter Tabelle
        /// </summary>
        private void UpdateListSpaltenConfig()
        {
            // The lookup is emptied first, so without a selected table it stays empty and the grid
            // offers only the ignore entry.
            this.listSpaltenConfigLookup.Clear();
            Dictionary<string, string> displayNameByName = new Dictionary<string, string>();
            if (this.cbZieltabelle.SelectedItem != null)
            {
                foreach (Viewer.TypSpalte spDef in ((Viewer.TypTabelle)cbZieltabelle.SelectedItem).Spalte)
                {
                    if (spDef.Visible)
                    {
                        listSpaltenConfigLookup.Add(spDef);
                        // Dictionary.Add throws when two visible columns share the same Name.
                        displayNameByName.Add(spDef.Name, spDef.DisplayName);
                    }
                }
            }
        }

        /// <summary>
        /// Refresh des Preview-Renderbereichs
        /// </summary>
        private void UpdateListMessdatenSpalten()
        {
            // Grid first, then buttons for the new current row, then the preview gets the
            // description and the source column to highlight, -1 when there is no current row.
            ShowDetailsDataGridView();
            SetDataViewGridsControlsEnabled();
            ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }

        /// <summary>
        /// die selektierte Zeile wird aus der Liste entfernt
        /// </summary>
        private void btnSpaltenEntfernen_Click(object sender, EventArgs e)
        {
            // The definition behind the selected row is removed from the description; a row
            // without a Tag, added but not yet assigned, disappears only because the rebuild
            // clears all rows. The rebuild renumbers the remaining columns.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                TypMessdatenCSVTabelleMessdatenSpalte spDef = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
                if (spDef != null)
                {
                    ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Remove(spDef);
                }

                UpdateListMessdatenSpalten();
                ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
            }
        }

        /// <summary>
        /// es gibt noch unbekannte Spalten
        /// </summary>
        private void btnSpalteHinzu_Click(object sender, EventArgs e)
        {
            // Adds an empty row without a Tag, since users cannot add rows directly; CellValidated
            // creates its definition once a column is chosen.
            dataGridView1.Rows.Add();
        }

        /// <summary>
        /// eine der selektierten Zeilen soll um eins hoch geschoben werden
        /// </summary>
        private void btnSpalteHoch_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 1)
            {
                // Swaps source indices with the row above: the selected column moves from 3 to 2
                // and the column that had 2 moves to 3.
                if (dataGridView1.SelectedRows[0].Index > 0)
                {
                    int currSelectEntry = -1;
                    TypMessdatenCSVTabelleMessdatenSpalte spDef = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
                    if (spDef != null)
                    {
                        spDef.IndexQuellSpalte = spDef.IndexQuellSpalte - 1;
                        currSelectEntry = spDef.IndexQuellSpalte;
                        foreach (TypMessdatenCSVTabelleMessdatenSpalte spDef1 in ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte)
                        {
                            if (spDef1 != spDef)
                            {
                                if (spDef1.IndexQuellSpalte == spDef.IndexQuellSpalte)
                                {
                                    spDef1.IndexQuellSpalte = spDef1.IndexQuellSpalte + 1;
                                }
                            }
                        }
                    }
                    ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Sort();
                    UpdateListMessdatenSpalten();
                    if (currSelectEntry >= 0 && currSelectEntry < dataGridView1.Rows.Count)
                    {
                        dataGridView1.Rows[currSelectEntry].Cells[2].Selected = true;
                    }
                    ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                }
            }
        }

        /// <summary>
        /// eine der selektierten Zeilen soll um eins runter geschoben werden
        /// </summary>
        private void btnSpalteRunter_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 1)
            {
                // Mirror of moving up: the selected column moves from 2 to 3 and the column that
                // had 3 moves to 2. The last row cannot move down.
                if (dataGridView1.SelectedRows[0].Index < (dataGridView1.Rows.Count - 1))
                {
                    int currSelectEntry = -1;
                    TypMessdatenCSVTabelleMessdatenSpalte spDef = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
                    if (spDef != null)
                    {
                        spDef.IndexQuellSpalte = spDef.IndexQuellSpalte + 1;
                        currSelectEntry = spDef.IndexQuellSpalte;
                        foreach (TypMessdatenCSVTabelleMessdatenSpalte spDef1 in ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte)
                        {
                            if (spDef1 != spDef)
                            {
                                if (spDef1.IndexQuellSpalte == spDef.IndexQuellSpalte)
                                {
                                    spDef1.IndexQuellSpalte = spDef1.IndexQuellSpalte - 1;
                                }
                            }
                        }
                    }
                    ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Sort();
                    UpdateListMessdatenSpalten();
                    if (currSelectEntry >= 0 && currSelectEntry < dataGridView1.Rows.Count)
                    {
                        dataGridView1.Rows[currSelectEntry].Cells[2].Selected = true;
                    }
                    ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                }
            }
        }

        /// <summary>
        /// Flag gesetzt wird, ob Kopfzeile beim CSV-Import überlesen wird
        /// </summary>
        private void cbIgnorFirstRow_CheckedChanged(object sender, EventArgs e)
        {
            if (currentFormat != null)
            {
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    // Writes and refreshes only on a real change, so ShowFormatDetails setting the
                    // stored value does not trigger a preview refresh.
                    if (csv4EDAT.IgnoreFirstRow != cbIgnorFirstRow.Checked)
                    {
                        csv4EDAT.IgnoreFirstRow = cbIgnorFirstRow.Checked;
                        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                    }
                }
            }
        }


        private void cbDezTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentFormat != null)
            {
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    // Writes the decimal separator when none is stored or the choice differs, then
                    // updates the preview with the new setting.
                    if (csv4EDAT.Dezimaltrennzeichen == null || cbDezTrennzeichen.SelectedItem.ToString() != csv4EDAT.Dezimaltrennzeichen)
                    {
                        if (cbDezTrennzeichen.SelectedItem != null)
                        {
                            csv4EDAT.Dezimaltrennzeichen = cbDezTrennzeichen.SelectedItem.ToString();
                        }
                        else
                        {
                            csv4EDAT.Dezimaltrennzeichen = null;
                        }
                        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                    }
                }
            }
        }

        private void cbFeldtrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when no field separator is selected while the name is valid, so clearing the
            // selection never overwrites the stored separator.
            if (!ValdiateFeldtrennzeichen())
            {
                return;
            }
            if (currentFormat != null)
            {
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    if (csv4EDAT.Feldtrennzeichen == null || cbFeldtrennzeichen.SelectedItem.ToString() != csv4EDAT.Feldtrennzeichen)
                    {
                        if (cbFeldtrennzeichen.SelectedItem != null)
                        {
                            csv4EDAT.Feldtrennzeichen = cbFeldtrennzeichen.SelectedItem.ToString();
                        }
                        else
                        {
                            csv4EDAT.Feldtrennzeichen = null;
                        }
                        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                    }
                }
            }
        }

        private void checkbFTZzusammen_CheckedChanged(object sender, EventArgs e)
        {
            if (currentFormat != null)
            {
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    // Merging consecutive separators changes how the preview splits lines, so a
                    // change is passed on at once.
                    if (csv4EDAT.FeldtrennzeichenZusammen != checkbFTZzusammen.Checked)
                    {
                        csv4EDAT.FeldtrennzeichenZusammen = checkbFTZzusammen.Checked;
                        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                    }
                }
            }
        }

        private void checkbDatumZeitGetr_CheckedChanged(object sender, EventArgs e)
        {
            if (currentFormat != null)
            {
                if (currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    // Only stored and passed to the preview; this checkbox and its label are
                    // hidden in the layout.
                    if (csv4EDAT.DatumZeitGetrennt != checkbDatumZeitGetr.Checked)
                    {
                        csv4EDAT.DatumZeitGetrennt = checkbDatumZeitGetr.Checked;
                        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
                    }
                }
            }
        }

        private void cbMessdatenFormat_Validated(object sender, EventArgs e)
        {
            // The combobox text becomes the name only when it is valid, on leaving the control; an
            // empty or duplicate name leaves the stored name unchanged.
            if (ValidateMessdatenFormatName())
            {
                currentFormat.Name = cbMessdatenFormat.Text;
            }
            ValidateAll();
        }

        /// <summary>
        /// Each Validated handler runs the full check so the status label reflects all controls
        /// after any edit.
        /// </summary>
        private void cbFeldtrennzeichen_Validated(object sender, EventArgs e)
        {            
            ValidateAll();
        }

        private void cbDezTrennzeichen_Validated(object sender, EventArgs e)
        {
            ValidateAll();
        }

        private void cbZieltabelle_Validated(object sender, EventArgs e)
        {
            ValidateAll();
        }

        private void dataGridView1_Validated(object sender, EventArgs e)
        {
            ValidateAll();
        }

        private bool ValidateMessdatenFormatName()
        {
            bool isValid = true;

            // Without a description nothing is checked and the result is true; otherwise the name
            // error is shown at, or removed from, the name combobox.
            if (currentFormat != null)
            {
                string meldung = ValidateName();
                if (!string.IsNullOrEmpty(meldung))
                {
                    ManageValidierungsmeldungen(cbMessdatenFormat, meldung, true);
                    isValid = false;
                }
                else
                {
                    ManageValidierungsmeldungen(cbMessdatenFormat, "", true);
                }
            }
            return isValid;
        }

        private bool NameIsValid
        {
            get { return string.IsNullOrEmpty(ValidateName()); }
        }
        private string ValidateName()
        {
            string meldung = "";
            bool isValid = true;
            // An empty combobox text always fails, even when no description is open; this is why
            // NameIsValid also controls New.
            if (string.IsNullOrEmpty(cbMessdatenFormat.Text))
            {
                isValid = false;
                meldung = Properties.Resources.MessdatenformatNameFehlt;
            }
            else if (currentFormat != null)
            {
                string aktuellerName = cbMessdatenFormat.Text;
                // While the selection already points to another entry than currentFormat, the
                // stored name of currentFormat is checked instead of the text.
                if (cbMessdatenFormat.SelectedItem != null && !cbMessdatenFormat.SelectedItem.Equals(currentFormat))
                {
                    aktuellerName = currentFormat.Name;
                }
                // Uniqueness uses exact Equals against every other description: editing "B" and
                // typing "A" fails while another description is named "A".
                foreach (TypMessdatenFormatbeschreibung format in vorhandeneFormatbeschreibungen.Messdatenformat)
                {
                    if ((format != currentFormat) && format.Name.Equals(aktuellerName))
                    {
                        isValid = false;
                        break;
                    }
                }
                if (!isValid)
                {
                    meldung = Properties.Resources.MessdatenformatNameNotUnique;
                }
            }

            return meldung;
        }


        /// <summary>
        /// Different messages can appear at different controls, all have to be displayed separately.
        /// Messages are deleted if correct value has been entered by user.
        /// </summary>
        private void ManageValidierungsmeldungen(Control c, string meldung, bool isfehler)
        {
            if (!string.IsNullOrEmpty(meldung))
            {
                // Only the first message for a control is kept in the dictionary, so a different
                // message for the same control replaces it only after an empty message removed it.
                if (!dictValidierungsMeldungen.ContainsKey(c))
                {
                    dictValidierungsMeldungen.Add(c, meldung);
                }
            }
            else
            {
                if (dictValidierungsMeldungen.ContainsKey(c))
                {
                    dictValidierungsMeldungen.Remove(c);
                }
            }

            // Errors and warnings use separate providers, so an icon cleared through one provider
            // stays on the other.
            if (isfehler)
            {
                errorProviderFehler.SetError(c, meldung);
            }
            else
            {
                errorProviderWarnung.SetError(c, meldung);
            }
        }

        private bool ValdiateFeldtrennzeichen()
        {
            bool isValid = true;
            // While the name is invalid this check is skipped, returns true and leaves any earlier
            // separator message as it was. The same applies to the next two checks.
            if (NameIsValid)
            {
                if (currentFormat != null && cbFeldtrennzeichen.SelectedItem == null)
                {
                    ManageValidierungsmeldungen(cbFeldtrennzeichen, Properties.Resources.MessdatenformatFeldtrennzFehlt, false);
                    isValid = false;
                }
                else
                {
                    ManageValidierungsmeldungen(cbFeldtrennzeichen, "", false);
                }
            }
            return isValid;
        }

        private bool ValidateDezTrennzeichen()
        {
            bool isValid = true;
            if (NameIsValid)
            {
                if (currentFormat != null
                    && cbDezTrennzeichen.SelectedItem == null)
                {
                    ManageValidierungsmeldungen(cbDezTrennzeichen, Properties.Resources.MessdatenformatDezimaltrennzFehlt, false);
                    isValid = false;
                }
                else
                {
                    ManageValidierungsmeldungen(cbDezTrennzeichen, "", false);
                }
            }
            return isValid;
        }

        private bool ValidateZieltabelle()
        {
            bool isValid = true;
            if (NameIsValid)
            {
                if (currentFormat != null
                    && cbZieltabelle.SelectedItem == null)
                {
                    ManageValidierungsmeldungen(cbZieltabelle, Properties.Resources.MessdatenformatZieltabelleFehlt, false);
                    isValid = false;
                }
                else
                {
                    ManageValidierungsmeldungen(cbZieltabelle, "", false);
                }
            }
            return isValid;
        }

        private bool ValidateZielspalten()
        {
            bool isValid = true;
            if (NameIsValid)
            {
                // Runs only with a target table selected, and then needs a description to be open.
                if (cbZieltabelle.SelectedItem != null && currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV csv4EDAT = currentFormat.Item as TypMessdatenCSV;
                    int zielspalten = 0;
                    bool containsZeitpunkt = true;

                    bool containsMultipleZielspalten = false;

                    foreach (TypMessdatenCSVTabelleMessdatenSpalte sp in csv4EDAT.Tabelle.MessdatenSpalte)
                    {
                        if (!sp.Ueberlesen)
                        {
                            zielspalten++;
                            // A non-ignored column whose target name is also used by a definition
                            // with another source index counts as a duplicate and ends both loops.
                            foreach (TypMessdatenCSVTabelleMessdatenSpalte sp1 in csv4EDAT.Tabelle.MessdatenSpalte)
                            {
                                if (sp.IndexQuellSpalte != sp1.IndexQuellSpalte)
                                {
                                    if (sp.SpaltennameZiel.Equals(sp1.SpaltennameZiel))
                                    {
                                        containsMultipleZielspalten = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (containsMultipleZielspalten)
                        {
                            break;
                        }
                        // The flag starts true and is cleared by a ZEITPUNKT target, so it stays
                        // true only when that column is missing.
                        if (!string.IsNullOrEmpty(sp.SpaltennameZiel) && sp.SpaltennameZiel.Equals("ZEITPUNKT"))
                        {
                            containsZeitpunkt = false;
                        }
                    }
                    // Only one message is shown, in this priority: duplicate target, fewer than
                    // two target columns, missing ZEITPUNKT. ZEITPUNKT plus DURCHFLUSS passes;
                    // ZEITPUNKT alone gets the at-least-two message.
                    if (containsMultipleZielspalten)
                    {
                        ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspalteMehrfach, false);
                        isValid = false;
                    }
                    else if (zielspalten < 2)
                    {
                        ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspaltenMind2, false);
                        isValid = false;
                    }
                    else if (containsZeitpunkt)
                    {
                        ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspaltenZeitpunktFehlt, false);
                        isValid = false;
                    }
                    if (isValid)
                    {
                        ManageValidierungsmeldungen(dataGridView1, "", false);
                    }
                }
            }
            return isValid;
        }

        private void ClearAllValidierungsmeldungen()
        {
            ManageValidierungsmeldungen(cbMessdatenFormat, "", true);
            ManageValidierungsmeldungen(cbDezTrennzeichen, "", false);
            ManageValidierungsmeldungen(cbFeldtrennzeichen, "", false);
            ManageValidierungsmeldungen(cbZieltabelle, "", false);
            ManageValidierungsmeldungen(dataGridView1, "", false);
            // The status label is cleared on both providers because ValidateAll may have set it on
            // either.
            ManageValidierungsmeldungen(lbStatus, "", false);
            ManageValidierungsmeldungen(lbStatus, "", true);
        }

        private void ValidateAll()
        {
            // Single & makes every check run and set its icon even after one failed, instead of
            // stopping at the first failure.
            bool isValid = ValidateMessdatenFormatName() & ValidateDezTrennzeichen() & ValdiateFeldtrennzeichen() & ValidateZieltabelle()
                & ValidateZielspalten();

            if (currentFormat != null)
            {
                currentFormat.IsValid = isValid;
            }
            errorProviderFehler.SetError(lbStatus, "");
            errorProviderWarnung.SetError(lbStatus, "");
            // A name error is shown alone as an error at the status label; otherwise every stored
            // message is joined with line breaks and shown as a warning.
            if (dictValidierungsMeldungen.Count > 0)
            {
                if (dictValidierungsMeldungen.ContainsKey(cbMessdatenFormat))
                {
                    string meldung = "";
                    if (dictValidierungsMeldungen.TryGetValue(cbMessdatenFormat, out meldung))
                    {
                        errorProviderFehler.SetError(lbStatus, meldung);
                    }
                }
                else
                {
                    StringBuilder meldungen = new StringBuilder();
                    foreach (KeyValuePair<Control, string> mKV in dictValidierungsMeldungen)
                    {
                        if (meldungen.Length > 0)
                        {
                            meldungen.Append("\n");
                        }
                        meldungen.Append(mKV.Value);
                    }
                    errorProviderWarnung.SetError(lbStatus, meldungen.ToString());
                }
            }
            
            // OK stays usable with no description open, so the dialog can still be confirmed and
            // saved; New needs a valid name text, since a new description would start unnamed.
            btnOK.Enabled = (currentFormat == null || NameIsValid) ? true : false;
            btnNeu.Enabled = (NameIsValid) ? true : false;
        }
             
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            string colName = dataGridView1.Columns[e.ColumnIndex].Name;
            // The unit column is read-only and filled from the target column, so it needs no
            // handling.
            if (colName.Equals("cEinheit"))
            {
                return;
            }

            TypMessdatenCSVTabelleMessdatenSpalte messdatenSpalten = dataGridView1.CurrentRow.Tag as TypMessdatenCSVTabelleMessdatenSpalte;

            if (colName.Equals("cSpaltenDisplayname"))
            {
                string sel = "";
                if (dataGridView1.CurrentCell.Value != null)
                {
                    sel = dataGridView1.CurrentCell.Value.ToString();
                }
                
                //die in der Zieltabelle hinterlegte Spaltendefinition, die mit dem Displaynamen aus dem dataGridView1-Viewergrid korrespondiert
                Viewer.TypSpalte spDef = null; 
                //die der Quelldatei zugeordnete Spaltendefinition, die sowohl in der Zieltabelle hinterlegt oder ignoriert wird
                TypMessdatenCSVTabelleMessdatenSpalte sp1 = null;
                
                // The chosen display name is resolved to the first target column with that display
                // name.
                foreach (Viewer.TypSpalte sp in listSpaltenConfigLookup)
                {
                    if (sel.Equals(sp.DisplayName))
                    {
                        spDef = sp;
                        break;
                    }
                }

                DataGridViewRow currentRow = dataGridView1.CurrentRow;                
                if (messdatenSpalten == null)
                {
                    //neue Zeile hinzufügen
                    int neuIndex = dataGridView1.Rows.Count - 1;
                    // Any choice containing the ignore resource text, including the "-- ... --"
                    // entry, creates an ignored column.
                    if (sel.Contains(Properties.Resources.Ignorieren))
                    {
                        sp1 = CreateNewMessdatenSpaltenDef(null, neuIndex, true); //neue Zeile hinzufügen                        
                    }
                    else
                    {
                        sp1 = CreateNewMessdatenSpaltenDef(spDef, neuIndex, false); //neue Zeile hinzufügen                        
                    }
                    if (sp1 != null)
                    {
                        currentRow.Cells["cIndex"].Value = neuIndex.ToString();
                        currentRow.Tag = sp1; //Bezug auf Datenobjekt speichern

                        currentRow.Cells["cEinheit"].Value = sp1.Einheit;
                        ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Add(sp1);
                    }
                }
                else if (messdatenSpalten.SpalteDisplayName != sel)
                {
                    //die Spalte wurde geaendert
                    int rowIndex = -1;
                    // A changed choice replaces the old definition with a new one at the same
                    // source index, taken from the hidden index cell; an unparsable index becomes
                    // 0.
                    bool ok = int.TryParse(currentRow.Cells["cIndex"].Value.ToString(), out rowIndex);
                    if (!ok)
                    {
                        rowIndex = 0;
                    }
                    if (sel.Contains(Properties.Resources.Ignorieren))
                    {
                        sp1 = CreateNewMessdatenSpaltenDef(null, rowIndex, true);
                    }
                    else
                    {
                        sp1 = CreateNewMessdatenSpaltenDef(spDef, rowIndex, false);
                    }
                    if (sp1 != null)
                    {
                        ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Remove(messdatenSpalten);

                        currentRow.Tag = sp1; //Bezug auf Datenobjekt speichern
                        currentRow.Cells["cEinheit"].Value = sp1.Einheit;
                        ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Add(sp1);
                    }
                }
            }
            else if (colName.Equals("cAusfallKenn"))
            {
                if (messdatenSpalten != null)
                {
                    // The failure marker is copied from the cell; an empty cell stores "" rather
                    // than null.
                    if (dataGridView1.CurrentCell.Value != null && messdatenSpalten.Ausfallkennung != dataGridView1.CurrentCell.Value.ToString())
                    {
                        messdatenSpalten.Ausfallkennung = dataGridView1.CurrentCell.Value.ToString();
                    }
                    else if (dataGridView1.CurrentCell.Value == null)
                    {
                        messdatenSpalten.Ausfallkennung = "";
                    }
                }
            }

            if (currentFormat != null)
            {
                ((TypMessdatenCSV)currentFormat.Item).Tabelle.MessdatenSpalte.Sort();
            }
            // The flag stops the grid from being rebuilt inside its own cell validation, so only
            // buttons and preview follow the change.
            isCellValidatedRunning = true;
            UpdateListMessdatenSpalten();
            isCellValidatedRunning = false;
            
            ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Only rows with a chosen column highlight their source column in the preview; target
            // columns are checked again on every move.
            if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Cells["cSpaltenDisplayname"].Value != null)
            {
                SetDataViewGridsControlsEnabled();
                int selColIndex = -1;
                if (int.TryParse(dataGridView1.CurrentRow.Cells["cIndex"].Value.ToString(), out selColIndex))
                {
                    ucMessdatenImportPreview1.SetColumnHighlighted(selColIndex);
                }
            }
            ValidateZielspalten();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Conversion errors in the grid are only logged; handling DataError keeps the grid
            // from showing its default error dialog.
            IO.Logger.Log.Message(e.Exception);
        }

        /// <summary>
        /// gibt den Spaltenindex der selektierten Zeile des Grids dataGridView1 als int zurueck
        /// </summary>
        private int GetSpaltenIndexOfCurrCol()
        {
            // Returns -1 without a current row or an empty index cell. int.TryParse sets 0 on
            // failure, so unparsable text yields 0, not -1.
            int col = -1;
            if (dataGridView1.CurrentRow != null)
            {
                if (dataGridView1.CurrentRow.Cells["cIndex"].Value != null)
                {
                    int.TryParse(dataGridView1.CurrentRow.Cells["cIndex"].Value.ToString(), out col);
                }
            }
            return col;
        }


        /// <summary>
        /// erzeugt eine neue Spaltendefinition, entweder als ignorierte Spalte oder aus der Viewspaltendef;
        /// null, falls keine Viewspaltendef mitgegeben wird und die Spalte nicht ignoriert wird.
        /// </summary>
        private TypMessdatenCSVTabelleMessdatenSpalte CreateNewMessdatenSpaltenDef(Viewer.TypSpalte spaltenTyp, 
            int index, bool isIgnorColumn)
        {
            // Returns null when no target column is given and the column is not ignored; callers
            // then leave the row unbound.
            if (spaltenTyp == null && !isIgnorColumn)
            {
                return null;
            }

            TypMessdatenCSVTabelleMessdatenSpalte spNew = new TypMessdatenCSVTabelleMessdatenSpalte();
            if (isIgnorColumn)
            {
                spNew = new TypMessdatenCSVTabelleMessdatenSpalte();
                spNew.IndexQuellSpalte = index;
                // An ignored column stores the bare resource text as target and display name with
                // an empty unit; the grid shows it as the "-- ... --" entry because of Ueberlesen.
                spNew.SpaltennameZiel = Evdania.Viewer.Properties.Resources.Ignorieren;
                spNew.SpalteDisplayName = Evdania.Viewer.Properties.Resources.Ignorieren;
                spNew.Einheit = "";
                spNew.Ueberlesen = true;
            }
            else if(spaltenTyp != null)
            {
                // A mapped column copies name, display name and unit from the target column and
                // keeps the given source index.
                spNew.IndexQuellSpalte = index;
                spNew.SpaltennameZiel = spaltenTyp.Name;
                spNew.SpalteDisplayName = spaltenTyp.DisplayName;
                spNew.Einheit = spaltenTyp.Unit;
                spNew.Ueberlesen = false;
            }
            return spNew;
        }

    }
}
