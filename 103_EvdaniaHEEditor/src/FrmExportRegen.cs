/*
 * Lets the user pick a rain series, a rain gauge, a date range and a target file, checks these
 * inputs, and hands the choices back through read-only properties; the file itself is not written
 * here. On load, Init binds both drop-down lists to lists fetched from the system object given to
 * the constructor, then preselects dates and gauge from the chosen series. Choosing another series
 * repeats that preselection. The caller should read the properties only after ShowDialog returned
 * OK.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Evdania.HE_Editor.Properties;
using System.Linq;
using Evdania.Gui.Controls;
using System.IO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog für den Export einer Regenreihe in eine Regendatei
    /// </summary>
    public partial class FrmExportRegen : Form
    {
        public FrmExportRegen(EvdaniaSystem ExtranSystem)
        {
            InitializeComponent();

            m_ExtranSystem = ExtranSystem;
            // Starts as Abort, so closing the window any way other than through cmdOK_Click counts
            // as not confirmed.
            DialogResult = DialogResult.Abort;
        }

        #region Event Handler

        private void cmdDatei_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Resources.DateiFilterExportRegenMD;
            sfd.Title = Resources.ExportRegendatei;
            // Reopening the picker starts from what is already typed, e.g. "C:\data\x.reg" gives
            // folder "C:\data" and name "x.reg".
            if (!String.IsNullOrEmpty(txtDateiname.Text))
            {
                FileInfo nrpfi = new FileInfo(txtDateiname.Text);
                sfd.FileName = nrpfi.Name;
                sfd.InitialDirectory = nrpfi.DirectoryName;
            }
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = sfd.FileName;
            }
        }

        private void FrmExportRegen_Load(object sender, EventArgs e)
        {
            Init();
        }

        #endregion

        #region Methoden
        private void Init()
        {
            // Binding a DataSource raises SelectedIndexChanged; while this flag is set the handler
            // ignores those events, so the preselection runs once, after both lists are bound.
            m_bOnInit = true;
            cmbRegenreihe.Items.Clear();
            cmbRegenschreiber.Items.Clear();
            // Kept in fields because each combo box's SelectedIndex is later used as an index into
            // these lists; that holds only while the lists stay bound unchanged.
            m_lstReihe = m_ExtranSystem.GetList<RegenreiheDO>();
            cmbRegenreihe.DataSource = m_lstReihe;
            cmbRegenreihe.DisplayMember = "Name";
            
            m_lstSchreiber = m_ExtranSystem.GetList<RegenschreiberDO>();
            cmbRegenschreiber.DataSource = m_lstSchreiber;
            cmbRegenschreiber.DisplayMember = "Name";
            m_bOnInit = false;

            AfterSelectRegenreihe();
        }

        private void cmbRegenreihe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bOnInit) return;
            AfterSelectRegenreihe();
        }

        private void AfterSelectRegenreihe()
        {
            if (cmbRegenreihe.SelectedIndex >= 0)
            {
                // The combo box index maps straight onto m_lstReihe because that list is its
                // DataSource.
                RegenreiheDO regenreihe = m_lstReihe[cmbRegenreihe.SelectedIndex];
                
                txtInfoStammdaten.Text = regenreihe.Kommentar;
                // If the series has no precipitation collection, only the comment text is updated
                // and the dates and gauge keep their current values.
                if (regenreihe.Niederschlag != null)
                {
                    if (regenreihe.Niederschlag.Count > 0)
                    {
                        // Writes the keys of the first and last precipitation entries back into
                        // the series object, so merely selecting a series can change its stored
                        // begin and end.
                        if (regenreihe.Regenbeginn != regenreihe.Niederschlag.First().Key) regenreihe.Regenbeginn = regenreihe.Niederschlag.First().Key;
                        if (regenreihe.Regenende != regenreihe.Niederschlag.Last().Key) regenreihe.Regenende = regenreihe.Niederschlag.Last().Key;

                        c1dtpBegin.Value = regenreihe.Regenbeginn;
                        // The end is capped to 31 December of the start year, matching the
                        // one-year rule in cmdOK_Click; e.g. 2019-11-03 to 2020-02-10 is preset as
                        // 2019-11-03 to 2019-12-31.
                        if (regenreihe.Regenbeginn.Year == regenreihe.Regenende.Year)
                        {
                            c1dtpEnd.Value = regenreihe.Regenende;
                        }
                        else
                        {
                            c1dtpEnd.Value = new DateTime(regenreihe.Regenbeginn.Year, 12, 31, 0, 0, 0);
                        }
                        if (regenreihe.RegenschreiberRef != null)
                        {
                            RegenschreiberDO lkbdo = regenreihe.RegenschreiberRef;
                            // Gauges are matched by reference; if no list entry is the same
                            // object, the previous gauge selection stays.
                            for (int i = 0; i < m_lstSchreiber.Count; i++)
                            {
                                if (m_lstSchreiber[i] == lkbdo) cmbRegenschreiber.SelectedIndex = i;
                            }
                        }
                    }
                    else
                    {
                        // An empty series gets a default one-day range, today 00:00 to tomorrow
                        // 00:00.
                        c1dtpEnd.Value = DateTime.Today.AddDays(1);
                        c1dtpBegin.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                    }
                }
            }
        }

        #endregion

        #region Event Handler

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, showing its message and leaving
            // the dialog open.
            if (String.IsNullOrEmpty(txtDateiname.Text))
            {
                MessageBox.Show(this, Resources.ExportMDRegenName, String.Empty);
                return;
            }
            if (cmbRegenreihe.SelectedIndex < 0)
            {
                MessageBox.Show(this, Resources.ExportRegenMDReiheFehlt, String.Empty);
                return;
            }
            if (cmbRegenschreiber.SelectedIndex < 0)
            {
                MessageBox.Show(this, Resources.ExportRegenMDRsFehlt, String.Empty);
                return;
            }
            // A cleared date field yields a Value that is not a DateTime; the casts below rely on
            // this check.
            if (!(c1dtpBegin.Value is DateTime) || !(c1dtpEnd.Value is DateTime))
            {
                MessageBox.Show(this, Resources.ExportRegenMDZeitraumZuKlein, String.Empty);
                return;
            }
            if ((DateTime)c1dtpBegin.Value > (DateTime)c1dtpEnd.Value)
            {
                MessageBox.Show(this, Resources.ExportRegenMDEndeVorAnfang, String.Empty);
                return;
            }
            RegenreiheDO rrdo = this.m_lstReihe[this.cmbRegenreihe.SelectedIndex];
            if (rrdo.Intervallbreite <= 0)
            {
                MessageBox.Show(this, Resources.ExportRegenMDIntervallInvalid, String.Empty);
                return;
            }
            DateTime tanf = (DateTime)c1dtpBegin.Value;
            // Begin and end must lie in the same calendar year.
            if (tanf.Year != ((DateTime)c1dtpEnd.Value).Year)
            {
                MessageBox.Show(this, Resources.ExportRegenMDZeitraumJahr, String.Empty);
                return;
            }
            // Equal begin and end, e.g. both 00:00 on the same day, leave a zero-length range.
            if ((DateTime)c1dtpBegin.Value == (DateTime)c1dtpEnd.Value)
            {
                MessageBox.Show(this, Resources.ExportRegenMDZeitraumZuKlein, String.Empty);
                return;
            }

            //Check Timeslice Intervallbreite
            if (!ImportRegenMD.CheckTimeMoeglichK(rrdo.Intervallbreite, (DateTime)c1dtpBegin.Value, true)) return;

            // Reached only when every check above, including the interval check, has passed.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Regenbeginn 
        /// </summary>
        public DateTime Regenbegin
        {
            // Casts the raw Value, so reading this before a confirmed OK can throw when the field
            // is empty.
            get { return (DateTime)c1dtpBegin.Value; }
        }

        /// <summary>
        /// Regenende
        /// </summary>
        public DateTime Regenende
        {
            get { return (DateTime)c1dtpEnd.Value; }
        }

        /// <summary>
        /// Vom Anwender ausgewählte Regenreihe
        /// </summary>
        public RegenreiheDO Regenreihe
        {
            // Throws if no series is selected (index -1); safe to read after OK because
            // cmdOK_Click requires a selection.
            get { return m_lstReihe[cmbRegenreihe.SelectedIndex]; }
        }
        /// <summary>
        /// Vom Anwender ausgewählter Regenschreiber
        /// </summary>
        public RegenschreiberDO Regenschreiber
        {
            get { return m_lstSchreiber[cmbRegenschreiber.SelectedIndex]; }
        }

        /// <summary>
        /// Dateiname der zu exportierenden Regendatei 
        /// </summary>
        public string Dateiname
        {
            get { return txtDateiname.Text; }
        }

        #endregion

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.RegendateiExportieren);
        }

        private void txtDateiname_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Relative names are resolved against the folder of the model database: a leading "."
            // is replaced by that folder, and a plain name such as "rain" becomes "<folder>\rain";
            // a drive letter, a "//" start or any backslash leaves the text as typed.
            if (String.IsNullOrEmpty(txtDateiname.Text)) return;
            FileInfo fi = new FileInfo(m_ExtranSystem.ModelDatabaseName);

            if (txtDateiname.Text.StartsWith(".")) 
                txtDateiname.Text = fi.DirectoryName + @"\" + txtDateiname.Text.Substring(1);
            else if ((txtDateiname.Text.Length < 2 || txtDateiname.Text[1] != ':') && !txtDateiname.Text.StartsWith("//") && 
                !txtDateiname.Text.Contains(@"\")) 
                    txtDateiname.Text = fi.DirectoryName + @"\" + txtDateiname.Text;
            // Only warns; e.Cancel is not set, so focus can still leave the box.
            if (!Directory.Exists(new FileInfo(txtDateiname.Text).DirectoryName))
            {
                MessageBox.Show("Verzeichnis existiert nicht.");
            }
            // Adds ".reg" when the whole path has no dot, e.g. "<folder>\rain" becomes
            // "<folder>\rain.reg".
            if (!txtDateiname.Text.Contains('.')) txtDateiname.Text += ".reg";
        }

        #region Felder
        /// <summary>
        /// System object that supplies both lists and the model database path used to resolve
        /// relative file names.
        /// </summary>
        private EvdaniaSystem m_ExtranSystem;

        private List<RegenreiheDO> m_lstReihe;
        private List<RegenschreiberDO> m_lstSchreiber;

        /// <summary>
        /// True only while Init rebinds the combo boxes; see cmbRegenreihe_SelectedIndexChanged.
        /// </summary>
        private bool m_bOnInit;
        #endregion
    }
}
