/*
 * Lets the user pick another open database of the same program to compare the current table
 * against, plus a diff display mode and whether the grid filter applies. The constructor only
 * stores the caller's context. Load fills both combo boxes from the main form's database list and
 * from the EReportDiffAnzeigeModus enum. The Show button bundles the choices into a
 * TableVergleichWrapper and opens FrmShowTableVergleich as a separate window, leaving this dialog
 * open for further comparisons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class FrmSelectVergleichsTabelle : FrmStandardFensterBasis
    {
        private Datenbank datenbank;
        private string tableName;
        private string fensterTitel;
        private ViewModus viewmode;
        private string art;
        private string dateiname;
        private string filter;
        private Dictionary<string, bool> colsVisibility;
        private Dictionary<string, int> colsIndex;

        /// <summary>
        /// Stores the caller's context unchanged; the two dictionaries are kept as references and
        /// handed on to every comparison wrapper built later.
        /// </summary>
        public FrmSelectVergleichsTabelle(Datenbank aufrufendeDatenbank, string tabellenname,
            string fenstertitel, ViewModus viewModus, string art, string dateiname, string gridFilter, 
            Dictionary<string, bool> columnsVisibility, Dictionary<string, int> colsIndex)
        {
            InitializeComponent();

            datenbank = aufrufendeDatenbank;
            tableName = tabellenname;
            fensterTitel = fenstertitel;
            viewmode = viewModus;
            this.art = art;
            this.dateiname = dateiname;
            filter = gridFilter;
            colsVisibility = columnsVisibility;
            this.colsIndex = colsIndex;
        }

        private void FrmSelectVergleichsTabelle_Load(object sender, EventArgs e)
        {
            // Candidates are databases whose file name differs from the caller's and whose
            // CurrentMode.Programmname matches it.
            foreach (Datenbank db in Program.MainForm.datenbankListe)
            {
                if (!db.Dateiname.Equals(datenbank.Dateiname) && db.CurrentMode.Programmname.Equals(datenbank.CurrentMode.Programmname))
                {
                    // Skips a database whose file name is already listed, so duplicate entries for
                    // one file in the main form's list yield a single combo item.
                    bool dbPresent = false;
                    foreach (Datenbank dbListCombobox in cbDatenbankliste.Items)
                    {
                        if (dbListCombobox.Dateiname.Equals(db.Dateiname))
                        {
                            dbPresent = true;
                            break;
                        }
                    }
                    if (!dbPresent)
                        cbDatenbankliste.Items.Add(db);
                }
            }

            // With no candidate the list stays empty and btnShow does nothing, because
            // SelectedItem is then not a Datenbank.
            if (cbDatenbankliste.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which puts the chosen database's
                // file name into the tooltip.
                cbDatenbankliste.SelectedIndex = 0;
                cbDatenbankliste.DisplayMember = "Basename";
            }

            // set vergleichsart
            cboxVerglArt.Items.Clear();

            string[] diffAnzeigeModusNames = Enum.GetNames(typeof(EReportDiffAnzeigeModus));

            // Names are walked from last to first, so the combo shows the modes in reverse
            // declaration order and index 0 preselects the last-declared mode; for names A, B, C
            // the items become C, B, A with C selected.
            for (int i = diffAnzeigeModusNames.Length - 1; i >= 0; i--)
            {
                EReportDiffAnzeigeModus EAnzeigemodus
                        = (EReportDiffAnzeigeModus)Enum.Parse(typeof(EReportDiffAnzeigeModus), diffAnzeigeModusNames[i]);
                ReportDiffAnzeigeModus anzeigeModus = new ReportDiffAnzeigeModus(EAnzeigemodus);
                cboxVerglArt.Items.Add(anzeigeModus);
            }

            if (cboxVerglArt.Items.Count > 0)
            {
                cboxVerglArt.SelectedIndex = 0;
            }
            
            // The checkbox is usable only when a non-empty grid filter was passed in.
            cboxFilter.Enabled = filter != null && filter.Length > 0;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (cbDatenbankliste.SelectedItem is Datenbank)
            {
                Datenbank vergleichsdatenbank = (Datenbank)cbDatenbankliste.SelectedItem;

                ReportDiffAnzeigeModus modus = cboxVerglArt.SelectedItem as ReportDiffAnzeigeModus;
                // Falls back to mode Alles when no mode object is selected.
                if (modus == null) modus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);

                // The combo's display text is passed alongside the mode object itself.
                TableVergleichWrapper vergl = new TableVergleichWrapper(vergleichsdatenbank, modus, filter,
                                                                        cboxFilter.Checked, colsVisibility, colsIndex,
                                                                        cboxVerglArt.Text);

                FrmShowTableVergleich frmShowVergl = new FrmShowTableVergleich(
                                                                datenbank, vergl, tableName,
                                                                fensterTitel, viewmode, art, dateiname);
                // Shown modeless; the dialog stays open so more comparisons can be launched with
                // other selections.
                frmShowVergl.Show();
                // Fenster nicht schliessen
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Evdania.Viewer.Properties.Resources.HelpFile, HelpNavigator.TopicId,
                          EvdaniaHelpTopicId_HEViewer.Vergleichstabelle);
        }

        private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDatenbankliste.SelectedItem != null && cbDatenbankliste.SelectedItem is Datenbank)
            {
                toolTip1.SetToolTip(cbDatenbankliste, ((Datenbank)cbDatenbankliste.SelectedItem).Dateiname);
            }
            else
            {
                // Clears the tooltip when no database is selected.
                toolTip1.SetToolTip(cbDatenbankliste, "");
            }
        }

    }
}
