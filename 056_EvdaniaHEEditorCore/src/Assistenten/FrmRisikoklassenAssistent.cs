/*
 * A dialog that shows predefined Risikoklassen sources in a grid and creates Risikoklassen from
 * the chosen source in the given ExtranSystem. The constructor loads the sources in the current UI
 * language. Init fills quellenDict and the combo box. SetQuelle runs on every selection change and
 * again on show, binding the grid to the selected source and relabelling, locking and sizing its
 * columns. Create records success in hasCalculated, and Close turns that into an OK or Cancel
 * dialog result.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Gips.Interface;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public partial class FrmRisikoklassenAssistent : FrmBasis
    {
        /// <summary>
        /// Set only after CreateVorgabeRisikoklassen returns without an exception. Once true it
        /// stays true for the life of the dialog.
        /// </summary>
        bool hasCalculated;
        private ExtranSystem extranSystem;
        private QuellenRisikoklassen quellenRisikoklassen;
        private Dictionary<string, QuelleRisikoklassen> quellenDict;

        /// <summary>
        /// Looks the source up by the combo box text. It throws if that text is not a key of
        /// quellenDict, for example when no source has been selected.
        /// </summary>
        private QuelleRisikoklassen AktuelleQuelle => quellenDict[comboQuelle.Text];

        public FrmRisikoklassenAssistent(ExtranSystem extranSystem)
        {
            InitializeComponent();
            this.extranSystem = extranSystem;
            btnCreateXml.Visible = false;
            // English gets an empty language tag, and every other language gets the German tag.
            var language = HelperClassGeneral.GetCurrenLanguage() == ESprache.Englisch
                               ? ""
                               : HelperClassBase.Sprache2LanguageTag(ESprache.Deutsch);
            quellenRisikoklassen = QuellenRisikoklassen.GetNewInstance(language);
            // When GetNewInstance returns null, Init is skipped, the combo box stays empty and
            // OnShown does not call SetQuelle.
            if (quellenRisikoklassen != null)
            {
                Init();
            }
            // Enlarges the window by 10 pixels in each direction, so a 400×300 form becomes
            // 410×310.
            Size = new System.Drawing.Size(Width + 10, Height + 10);
        }

        /// <summary>
        /// The grid stand-in (a DataGridView) makes its columns from the source only once it has a handle, after the
        /// constructor's SetQuelle: the columns are set up again when the window is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (quellenRisikoklassen != null)
                SetQuelle();
        }

        private void btnCreateXml_Click(object sender, EventArgs e)
        {
            quellenRisikoklassen = new QuellenRisikoklassen();
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = "*.csv";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Init();
            }
        }

        private void Init()
        {
            // Rows are fixed, so cells can be edited but no Risikoklassen can be added or removed.
            gridKlassen.AllowAddNew = gridKlassen.AllowDelete = false;
            quellenDict = quellenRisikoklassen.GetQuellen();
            // When there are no sources, the combo box and the grid are left unchanged.
            if (quellenRisikoklassen.Quellen.Count > 0)
            {
                comboQuelle.Items.Clear();
                foreach (var quellenName in quellenDict.Keys)
                {
                    comboQuelle.Items.Add(quellenName);
                }
                // Setting SelectedIndex from -1 to 0 also raises SelectedIndexChanged, which calls
                // SetQuelle. The explicit call that follows runs SetQuelle a second time.
                comboQuelle.SelectedIndex = 0;
                SetQuelle();
            }

            // Init always ends with an empty hint, even if SetQuelle has just set one. The next
            // SetQuelle, for example on show, sets it again.
            textHinweis.Text = "";
        }

        private void SetQuelle()
        {
            gridKlassen.DataSource = AktuelleQuelle.Risikoklassen;
            // Typ is shown as its display text from the catalogue for ERisikoklasse, not as its
            // number.
            textTyp.Text = Resources.Typ+ ": " + EditorManager.Manager.Katalog.GetEnumString(typeof (ERisikoklasse), (int)AktuelleQuelle.Typ);
            textKommentar.Text = Resources.Kommentar+ ": " + Environment.NewLine + AktuelleQuelle.Kommentar;

            // Any exception while captions, widths or formats are being set is caught and dropped.
            // The layout may then stop partway, while the binding and text boxes set above remain.
            try
            {
                // schreibgeschützt für Parameter definiert in QuellenRisikoklassen.csv
                for (int i = 0; i < quellenRisikoklassen.ColumnNames.Count; i++)
                {
                    // Grid column 0 is hidden, so ColumnNames[i] labels grid column i + 1. Each
                    // column is locked unless its current caption contains "Ueber", and that check
                    // reads the caption before it is replaced.
                    if (!gridKlassen.Columns[i + 1].Caption.Contains("Ueber"))
                    {
                        gridKlassen.Splits[0].DisplayColumns[i + 1].Locked = true;
                    }

                    gridKlassen.Columns[i + 1].Caption = quellenRisikoklassen.ColumnNames[i];
                }

                gridKlassen.Splits[0].DisplayColumns[0].Visible = false;

                // auch bei fehlender Schrift sollte Tabelle sichtbar sein
                int width = gridKlassen.Width / 5;
                // Each base width is a fifth of the grid width, but at least 30. For a 400-pixel
                // grid the width is 80, so Beschreibung gets 160 minus the record selector width
                // plus 15.
                width = width > 30 ? width : 30;
                gridKlassen.Splits[0].DisplayColumns[0].Width = 0 /* kaum sichtbar, da Phantomspalte */;
                gridKlassen.Splits[0].DisplayColumns[1].Width = width /* Nummer */;
                gridKlassen.Splits[0].DisplayColumns[2].Width = 2 * width - gridKlassen.Splits[0].RecordSelectorWidth + 15 /* Beschreibung */;
                gridKlassen.Splits[0].DisplayColumns[3].Width = width /* Obergrenze */;
                gridKlassen.Splits[0].DisplayColumns[4].Width = width /* Untergrenze */;

                // Columns 3 and 4 show three decimals, so 0.5 displays as 0.500.
                gridKlassen.Columns[3].NumberFormat = "0.000";
                gridKlassen.Columns[4].NumberFormat = "0.000";

                // wenn Haeufigkeiten null sind, Hinweis anzeigen
                if (AktuelleQuelle.Risikoklassen.Find(ent => !ent.Ueberflutungshaeufigkeit.HasValue || !ent.Ueberstauhaeufigkeit.HasValue) != null)
                {
                    // Shown when any row lacks Ueberflutungshaeufigkeit or Ueberstauhaeufigkeit.
                    textHinweis.Text = Resources.DoppelklickInZelleZumWerteErgaenzen;
                }
                else
                {
                    textHinweis.Text = ""; // Hinweis ausschalten, wenn keine Haeufigkeiten leer sind
                }
            }
            catch (Exception)
            {
            }
        }

        private void comboQuelle_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetQuelle();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string hinweis;
            try
            {
                // The success text is built before the create call, so an exception from that call
                // replaces it with the error text.
                hinweis = AktuelleQuelle.QuellenName + ":" + Environment.NewLine + Resources.RisikoklassenErstellt;
                RisikoklasseDO.CreateVorgabeRisikoklassen(extranSystem, AktuelleQuelle);
                hasCalculated = true;
            }
            catch (Exception ex)
            {
                Log.Message("Error Riskoklassen Assistent beim Erzeugen der Risikoklassen:");
                Log.Message(ex);
                hinweis = Resources.FehlerErstellenRisikoklassen;
            }
            textHinweis.Text = hinweis;
            MessageBox.Show(hinweis);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult already closes a modal dialog, so a non-modal form needs the
            // explicit Close.
            DialogResult = hasCalculated ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
            if(!Modal)
                Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RisikoklassenAssistent);
        }
    }
}
