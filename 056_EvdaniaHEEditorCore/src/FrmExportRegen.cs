/*
 * Shows a modal dialog that collects the settings for exporting a rain series: series, rain
 * recorder, begin and end of the exported range, target file, file format and two export flags. On
 * load, both combo boxes are bound to lists fetched from the EvdaniaSystem, and each combo index
 * is used directly as an index into the matching list. Choosing a series fills the comment box,
 * derives the default range from its precipitation data and selects its recorder. The format and
 * the year-file option keep adjusting the end date. OK only closes the dialog after every check
 * passes, and callers then read the choices through the read-only properties.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System.Linq;
using System.Collections.Generic;
using Evdania.ImportExport.MD;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Formular zum Export von Regendateien
    /// </summary>
    public partial class FrmExportRegen : Gui.Controls.FrmBasis
    {
        private EvdaniaSystem m_ExtranSystem;
        private List<RegenreiheDO> m_lstReihe;
        List<RegenschreiberDO> m_lstSchreiber;
        /// <summary>
        /// True while Init binds the combo boxes, so the series selection handler does not run on a
        /// half-built state.
        /// </summary>
        private bool m_bOnInit;

        public FrmExportRegen(EvdaniaSystem extranSystem)
        {
            InitializeComponent();
            m_ExtranSystem = extranSystem;

            // Starts as Abort, so any way of closing other than a successful OK reports Abort to
            // the caller.
            DialogResult = DialogResult.Abort;
            // SelectedItem is therefore a boxed enum value, which is why DateiTyp can cast it
            // directly; setting SelectedIndex also runs cmbDateiformat_SelectedIndexChanged, which
            // sets which checkboxes are enabled.
            cmbDateiformat.DataSource = Enum.GetValues(typeof(ExtranExportManager.ERegenDateiFormat));
            cmbDateiformat.SelectedIndex = 1;
        }

        private void cmdDatei_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            // Parsing the item's text gives the same value as DateiTyp; the chosen format decides
            // which file filter the dialog shows.
            if (((ExtranExportManager.ERegenDateiFormat)Enum.Parse(typeof(ExtranExportManager.ERegenDateiFormat), cmbDateiformat.SelectedItem.ToString()))
                == ExtranExportManager.ERegenDateiFormat.MD)
                dlg.Filter = Properties.Resources.DateiFilterExportRegenMD;
            else
                dlg.Filter = Properties.Resources.DateiFilterExportRegenUVF;
            dlg.Title = Properties.Resources.ExportRegendatei;
            if (!string.IsNullOrEmpty(txtDateiname.Text))
            {
                try
                {
                    // FileInfo rejects malformed paths; the empty catch then opens the dialog
                    // without a preset name or folder.
                    FileInfo fi = new FileInfo(txtDateiname.Text);
                    dlg.FileName = fi.Name;
                    dlg.InitialDirectory = fi.DirectoryName;
                }
                catch
                {
                }
            }

            if (dlg.ShowDialog() == DialogResult.OK)
                txtDateiname.Text = dlg.FileName;
        }


        private void FrmExportRegen_Load(object sender, EventArgs e)
        {
            Init();
        }

        #region Steuerung
        private void Init()
        {
            m_bOnInit = true;
            cmbRegenreihe.Items.Clear();
            cmbRegenschreiber.Items.Clear();


            // The lists stay in fields because the properties and handlers index them by the combo
            // boxes' SelectedIndex.
            m_lstReihe = m_ExtranSystem.GetList<RegenreiheDO>();
            cmbRegenreihe.DataSource = m_lstReihe;
            cmbRegenreihe.DisplayMember = "Name";

            m_lstSchreiber = m_ExtranSystem.GetList<RegenschreiberDO>();
            cmbRegenschreiber.DataSource = m_lstSchreiber;
            cmbRegenschreiber.DisplayMember = "Name";
            m_bOnInit = false;
            // Called explicitly because the guarded handler skipped the selection events raised by
            // data binding.
            AfterSelectRegenreihe();
        }


        private void cmbRegenreihe_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bOnInit == true)
            {
                return;
            }
            AfterSelectRegenreihe();
        }

        private void AfterSelectRegenreihe()
        {
            if (cmbRegenreihe.SelectedIndex >= 0)
            {
                // Valid only because cmbRegenreihe is bound to m_lstReihe, so both share the same
                // order.
                RegenreiheDO rs = m_lstReihe[cmbRegenreihe.SelectedIndex];
                txtInfoStammdaten.Text = rs.Kommentar;
                // A series without precipitation data keeps whatever range the date pickers
                // already show.
                if (rs.Niederschlag != null)
                {
                    SetExportRange(rs);
                }
            }
        }

        /// <summary>
        /// Setzt den Regenbeginn und den Regenende
        /// </summary>
        /// <param name="reihe">Referenz auf die Regenreihe</param>
        private void SetExportRange(RegenreiheDO reihe)
        {
            if (reihe.Niederschlag.Count > 0)
            {
                // Writes the derived range back into the series object itself, so
                // chkJahresdateien_CheckedChanged can later restore it from Regenbeginn and
                // Regenende. The end is the last key plus one interval: a last key at 10:55 with
                // Intervallbreite 5 gives 11:00.
                if (reihe.Regenbeginn != reihe.Niederschlag.First().Key)
                  reihe.Regenbeginn = reihe.Niederschlag.First().Key;
                if (reihe.Regenende != reihe.Niederschlag.Last().Key.AddMinutes(reihe.Intervallbreite))
                    reihe.Regenende = reihe.Niederschlag.Last().Key.AddMinutes(reihe.Intervallbreite);

                // The begin is rounded down to a boundary that fits the interval, so it can lie
                // before the first recorded value.
                c1dtpBegin.Value = GetKompatibelAusgabeBegin(reihe.Regenbeginn, reihe.Intervallbreite);

                if(DateiTyp == ExtranExportManager.ERegenDateiFormat.MD)
                {
                    // Without year files an MD export must stay within one calendar year, so a
                    // range crossing the new year is cut at 23:59 on 31 December of the begin
                    // year.
                    if (reihe.Regenbeginn.Year == reihe.Regenende.Year || chkJahresdateien.Checked)
                        c1dtpEnd.Value = reihe.Regenende;
                    else
                        c1dtpEnd.Value = new DateTime(reihe.Regenbeginn.Year, 12, 31, 23, 59, 0);
                }
                else if(DateiTyp == ExtranExportManager.ERegenDateiFormat.UVF)
                    c1dtpEnd.Value = reihe.Regenende;

                if (reihe.RegenschreiberRef != null)
                {
                    RegenschreiberDO rs = reihe.RegenschreiberRef;
                    // Compares with ==; the loop does not stop early, so with several matches the
                    // last one is selected.
                    for (int i = 0; i < m_lstSchreiber.Count; i++)
                    {
                        if (m_lstSchreiber[i] == rs)
                        {
                            cmbRegenschreiber.SelectedIndex = i;
                        }
                    }
                }
            }
            else
            {
                // With an empty series the range defaults to the current day, from midnight to the
                // next midnight.
                c1dtpEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(1);
                c1dtpBegin.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            }
        }

        /// <summary>
        /// Gibt den Zeitpunkt zurück, der mit der gewählten Intervallbreite am besten kompatibel ist
        /// </summary>
        /// <param name="dtBegin">Beginn der Regenreihe</param>
        /// <param name="iIntervall">Intervallbreite</param>
        /// <returns>Zeitpunkt, der mit der gewählten Intervallbreite am besten kompatibel ist</returns>
        private DateTime GetKompatibelAusgabeBegin(DateTime dtBegin, int iIntervall)
        {
            // Intervals of 1, 2, 3, 5 and 10 minutes round down to the full hour (14:37 becomes
            // 14:00). Intervals of 20, 30 and 60 round down to midnight. Any other value, such as
            // 15, goes back to 1 January of the same year.
            switch (iIntervall)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 10:
                    return new DateTime(dtBegin.Year, dtBegin.Month, dtBegin.Day, dtBegin.Hour, 0, 0);
                case 20:
                case 30:
                case 60:
                    return new DateTime(dtBegin.Year, dtBegin.Month, dtBegin.Day, 0, 0, 0);
                default:
                    return new DateTime(dtBegin.Year, 1, 1, 0, 0, 0);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Also runs after the button's own Cancel result has been applied, so callers see
            // Abort here too.
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The checks run in a fixed order; the first one that fails shows its message and
            // returns, leaving the dialog open for correction.
            var dateientyp = DateiTyp;
            // Prüfungen unabhängig vom Dateityp
            if (string.IsNullOrEmpty(txtDateiname.Text))
            {
                MessageBox.Show(this, Properties.Resources.ExportMDRegenName, string.Empty);
                return;
            }

            if (cmbRegenreihe.SelectedIndex < 0)
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDReiheFehlt, string.Empty);
                return;
            }

            if (cmbRegenschreiber.SelectedIndex < 0)
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDRsFehlt, string.Empty);
                return;
            }

            // The date pickers can hold a non-DateTime value, so this check must come before the
            // casts below.
            if (!(c1dtpBegin.Value is DateTime) || !(c1dtpEnd.Value is DateTime))
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDZeitraumZuKlein, string.Empty);
                return;
            }

            if((DateTime)c1dtpBegin.Value > (DateTime)c1dtpEnd.Value)
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDEndeVorAnfang, string.Empty);
                return;
            }

            // SelectedIndex is known to be non-negative at this point, so indexing the list is
            // valid.
            RegenreiheDO reihe = m_lstReihe[cmbRegenreihe.SelectedIndex];
            if (reihe.Intervallbreite <= 0)
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDIntervallInvalid, string.Empty);
                return;
            }

            // Überprüfung für Mikrodrainage
            if (((DateTime)c1dtpBegin.Value).Year != ((DateTime)c1dtpEnd.Value).Year && dateientyp == ExtranExportManager.ERegenDateiFormat.MD && !chkJahresdateien.Checked)
            {
                MessageBox.Show(this, Properties.Resources.ExportRegenMDZeitraumJahr, string.Empty);
                return;
            }
            if (dateientyp == ExtranExportManager.ERegenDateiFormat.MD)
            {
                // For MD, the helper checks whether the begin time fits the series interval and
                // returns the error text to show if it does not.
                if (!MdImportExportHelper.CheckTimeMoeglichK(reihe.Intervallbreite, (DateTime)c1dtpBegin.Value, out string Fehlermeldung))
                {
                    MessageBox.Show(this, Fehlermeldung);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Like Regenende, this casts the picker value, which cmdOK_Click has checked to be a
        /// DateTime before returning OK.
        /// </summary>
        public DateTime Regenbegin
        {
            get
            {
                return (DateTime)c1dtpBegin.Value;
            }
        }
        public DateTime Regenende
        {
            get
            {
                return (DateTime)c1dtpEnd.Value;
            }
        }

        /// <summary>
        /// Indexes the list by the current selection, so read it only after the dialog returned OK,
        /// which guarantees a selection.
        /// </summary>
        public RegenreiheDO Regenreihe
        {
            get
            {
                return m_lstReihe[cmbRegenreihe.SelectedIndex];
            }
        }
        public RegenschreiberDO Regenschreiber
        {
            get
            {
                return m_lstSchreiber[cmbRegenschreiber.SelectedIndex];
            }
        }

        public string Dateiname
        {
            get
            {
                return txtDateiname.Text;
            }
        }

        public ExtranExportManager.ERegenDateiFormat DateiTyp
        {
            get
            {
                return (ExtranExportManager.ERegenDateiFormat)cmbDateiformat.SelectedItem;
            }
        }

        public bool ExportAlsSummenganglinie
        {
            get
            {
                return chbExportSummenganglinie.Checked;
            }
        }

        public bool ExportJahresdateien
        {
            get
            {
                return chkJahresdateien.Checked;
            }
        }
        #endregion

        /// <summary>
        /// Opens the help topic for exporting a rain file.
        /// </summary>
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.RegendateiExportieren);
        }

        /// <summary>
        /// Turns short entries into full paths based on the folder of the model database, warns
        /// about a missing folder and adds a default extension.
        /// </summary>
        private void txtDateiname_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(txtDateiname.Text))
            {
                return;
            }

            FileInfo fiModel = new FileInfo(m_ExtranSystem.ModelDatabaseName);
            // A leading dot stands for the database folder: the dot is dropped and the folder plus
            // a backslash is put in front.
            if (txtDateiname.Text.StartsWith("."))
            {
                //Verzeichnis gleicht zu Datenbankverzeichnis
                txtDateiname.Text = fiModel.DirectoryName + "\\" + txtDateiname.Text.Substring(1);
            }
            else
            {
                try
                {
                    // Wenn der Doppelpunkt vorhanden ist, muss es kein relativer Pfad sein
                    if (txtDateiname.Text[1] != ':' && !txtDateiname.Text.StartsWith("//") && !txtDateiname.Text.Contains(@"\"))
                    {
                        txtDateiname.Text = fiModel.DirectoryName + "\\" + txtDateiname.Text;
                    }
                }
                catch
                {
                }
            }

            FileInfo fi = new FileInfo(txtDateiname.Text);
            // Only warns; e.Cancel is not set, so focus can still leave the box.
            if (!Directory.Exists(fi.DirectoryName))
                MessageBox.Show(Properties.Resources.DirectoryDoesNotExist);

            // Checks for a dot anywhere in the full path, not only in the file name.
            if (!txtDateiname.Text.Contains('.'))
                txtDateiname.Text += ".reg";
        }

        private void cmbDateiformat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 allows the cumulative-curve export and disables year files; every other
            // index does the reverse.
            if (cmbDateiformat.SelectedIndex == 0)
            {
                chbExportSummenganglinie.Enabled = true;
                chkJahresdateien.Enabled = false;
            }
            else
            {
                chbExportSummenganglinie.Enabled = false;
                chkJahresdateien.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the MD single-year rule while the begin date is edited.
        /// </summary>
        private void c1dtpBegin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                //bei Mikrodrainage muss das Ende im gleichen Jahr sein wie der Beginn
                if(DateiTyp == ExtranExportManager.ERegenDateiFormat.MD && !chkJahresdateien.Checked)
                {
                    DateTime dtBegin = (DateTime)c1dtpBegin.Value;
                    DateTime dtEnd = (DateTime)c1dtpEnd.Value;
                    // Moves the end into the begin's year and keeps its month, day, hour and
                    // minute. The empty catch absorbs a non-DateTime picker value and a 29
                    // February that does not exist in the target year.
                    if (dtBegin.Year != dtEnd.Year)
                        c1dtpEnd.Value = new DateTime(dtBegin.Year, dtEnd.Month, dtEnd.Day, dtEnd.Hour, dtEnd.Minute, 0);
                }
            }
            catch { }
        }

        private void chkJahresdateien_CheckedChanged(object sender, EventArgs e)
        {
            // Reacts only when format index 1 is selected, the index for which
            // cmbDateiformat_SelectedIndexChanged enables this checkbox.
            if (cmbDateiformat.SelectedIndex == 1)
            {
                if (chkJahresdateien.Checked)
                {
                    if (cmbRegenreihe.SelectedIndex < 0)
                        return;
                    RegenreiheDO reihe = m_lstReihe[cmbRegenreihe.SelectedIndex];
                    // Checking the box restores the full range of the series from the values that
                    // SetExportRange stored on it.
                    c1dtpBegin.Value = GetKompatibelAusgabeBegin(reihe.Regenbeginn, reihe.Intervallbreite);
                    c1dtpEnd.Value = reihe.Regenende;
                }
                else
                {
                    DateTime dtBegin = (DateTime)c1dtpBegin.Value;
                    DateTime dtEnd = (DateTime)c1dtpEnd.Value;
                    // Unchecking cuts a range that crosses years back to 23:59 on 31 December of
                    // the begin year.
                    if (dtBegin.Year != dtEnd.Year)
                        c1dtpEnd.Value = new DateTime(dtBegin.Year, 12, 31, 23, 59, 0);

                } 
            }
        }

        private void cmbRegenschreiber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the station of the selected recorder in the read-only station box.
            RegenschreiberDO rs = m_lstSchreiber[cmbRegenschreiber.SelectedIndex];
            txtStation.Text = rs.Station;
        }
    }
}
