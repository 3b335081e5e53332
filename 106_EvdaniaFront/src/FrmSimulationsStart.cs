/*
 * Collects the settings for starting a simulation from a model database file and hands them back
 * as a SimParameter together with the DialogResult. Choosing a path or leaving the path box opens
 * the database (cached in dbIdbf, systemIdbf and openIdbfFilename until OK or Cancel) and fills
 * the three parameter-set combos; WriteInfo then shows the selected sets' comments. The kind
 * chosen in cmbSimArt decides which combos are visible and which fields cmdOk_Click checks. The
 * checkbox states and the kind index are restored from Einstellungen in the constructor and stored
 * back when the form closes; callers set the SimParameter property after construction to preset
 * the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.Front
{
    public partial class FrmSimulationsStart : Gui.Controls.FrmBasis
    {
        /// <summary>
        /// True only while SetMember rebinds a combo; cmbSimArt_SelectedIndexChanged and
        /// SimArtComboChanged return early meanwhile, because binding fires SelectedIndexChanged
        /// before SelectedValue is usable.
        /// </summary>
        private bool m_bComboTypLoading;

        private bool m_bComboRlStartLoading;
        /// <summary>
        /// Holds the preset passed in through the SimParameter property; cmdOk_Click replaces it
        /// with the new parameters, which the caller then reads through the same property.
        /// </summary>
        private SimParameter m_SimPar;

        /// <summary>
        /// Positions captured from the designer layout in the constructor. HideHystemParameter
        /// moves the Extran label and combo into the Hystem slot while Hystem is hidden and back
        /// afterwards; the Zebev controls sit in the Hystem slot permanently.
        /// </summary>
        private System.Drawing.Point m_poExtparLabelPos;
        private System.Drawing.Point m_poExtparComboPos;
        private System.Drawing.Point m_poHysparLabelPos;
        private System.Drawing.Point m_poHysparComboPos;

        private const string ENDL = "\r\n";

        /// <summary>
        /// Shared settings object that supplies and receives the remembered checkbox states and the
        /// cmbSimArt index.
        /// </summary>
        private Einstellungen m_Einstellungen;

        /// <summary>
        /// Opened by OpenDatabase and reused while openIdbfFilename still equals the path box;
        /// CloseIdbf closes and clears all three on OK and Cancel.
        /// </summary>
        private DirectDatabase dbIdbf;
        private ExtranSystem systemIdbf;
        private string openIdbfFilename;

        /// <summary>
        /// Re-entry guard: WriteInfo may select an entry in cmbHyspar, which raises
        /// cmbPar_SelectedIndexChanged and so calls WriteInfo again; the flag makes that nested
        /// call return at once.
        /// </summary>
        private bool m_bOnWritingInfo = false;
        /// <summary>
        /// Set by WriteInfo when the selected Extran set is a combined run; cmdOk_Click copies it
        /// into the parameters for the Extran kind.
        /// </summary>
        private bool m_bExtranParallel;

        /// <summary>
        /// Last kind read by SimArtComboChanged; ShowBatchfields uses it to build the proposed
        /// batch file name.
        /// </summary>
        private SimulationsArt m_SimArt;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public FrmSimulationsStart()
        {
            // Must run first, since the positions read below come from the designer layout.
            InitializeComponent();

            m_bComboRlStartLoading = false;

            // Merken der Labelpositionen
            m_poExtparLabelPos = lblExtpar.Location;
            m_poExtparComboPos = cmbExtpar.Location;
            m_poHysparLabelPos = lblHyspar.Location;
            m_poHysparComboPos = cmbHyspar.Location;

            // Zebev shares the Hystem slot; SimArtComboChanged never shows the Hystem and Zebev
            // combos at the same time.
            cmbZebpar.Location = m_poHysparComboPos;
            lblZebpar.Location = m_poHysparLabelPos;

            // Order matters: PrepareCombos binds cmbSimArt before RestoreLastSettings assigns its
            // SelectedIndex.
            m_Einstellungen = Einstellungen.GetInstance();
            PrepareCombos();
            RestoreLastSettings();
        }

        private void RestoreLastSettings()
        {
            // A stored index outside 0..3 throws; the empty catch lets the dialog open anyway, but
            // the remaining lines of the block are skipped and the defaults stay. Setting
            // SelectedIndex raises cmbSimArt_SelectedIndexChanged, which updates visibility and
            // the info text.
            try
            {
                chkShowWindowOnStart.Checked = m_Einstellungen.ShowSimWindowOnStart;
                chkWarten.Checked = m_Einstellungen.WaitCheckboxState;
                cmbSimArt.SelectedIndex = m_Einstellungen.SimStartComboIndex;
                DisEnableWartenCheckBox();
                ShowBatchfields();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs whenever the form closes, so the settings are stored after both OK and Cancel.
        /// </summary>
        private void FrmSimulationsStart_FormClosing(object sender, FormClosingEventArgs e)
        {
            StoreLastSettings();
        }

        private void FrmSimulationsStart_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the three remembered values back; the next constructor reads them in
        /// RestoreLastSettings.
        /// </summary>
        private void StoreLastSettings()
        {
            m_Einstellungen.ShowSimWindowOnStart = chkShowWindowOnStart.Checked;
            m_Einstellungen.WaitCheckboxState = chkWarten.Checked;
            m_Einstellungen.SimStartComboIndex = cmbSimArt.SelectedIndex;
        }

        /// <summary>
        /// Parameter für einen Start einer Simulation.
        /// </summary>
        internal SimParameter SimParameter
        {
            get
            {
                return m_SimPar;
            }
            set
            {
                // The setter fills the controls from the new value at once, so it must be used
                // after the form is constructed.
                m_SimPar = value;
                PresetParamValues();
            }
        }

        /// <summary>
        /// Setzt die Parameter für das letzte Simulationsmodell, sofern diese in die aktuellen Fenster-Parameter-Kombi passen.
        /// </summary>
        private void PresetParamValues()
        {
            // Fills the path, reloads the combos from that database, picks the kind from which
            // parameter strings are non-empty, then selects the named sets. The indices follow
            // PrepareArtCombo's order: 0 Rechenlauf, 1 Hystem, 2 Extran, 3 Zebev. Example:
            // ExtranParameter "E1" with an empty HystemParameter fails the first test and takes
            // index 2.
            try
            {
                if (m_SimPar.SimulationStartTyp == (int)SimStartTyp.ModellDb)
                {
                    txtParameterdatei.Text = m_SimPar.Modelldatenbank;
                }

                // Done before selecting, so the combos already hold the names read from the
                // database.
                FillCombos(m_SimPar.SimulationStartTyp);
                m_bComboRlStartLoading = true;
                if (m_SimPar.SimulationStartTyp == (int)SimStartTyp.ModellDb)
                {
                    if (!string.IsNullOrEmpty(m_SimPar.ExtranParameter) &&
                        !string.IsNullOrEmpty(m_SimPar.HystemParameter))
                    {
                        cmbSimArt.SelectedIndex = 0; //Rechenlauf
                    }
                    else if (!string.IsNullOrEmpty(m_SimPar.ExtranParameter))
                    {
                        cmbSimArt.SelectedIndex = 2; //Extran
                    }
                    else if (!string.IsNullOrEmpty(m_SimPar.HystemParameter))
                    {
                        cmbSimArt.SelectedIndex = 1; //Hystem
                    }
                    else if (!string.IsNullOrEmpty(m_SimPar.ZebevParameter))
                    {
                        cmbSimArt.SelectedIndex = 3; //Zebev
                    }

                    // A name the combo does not contain clears that combo's selection; see
                    // SelectComboBoxEntry.
                    SelectComboBoxEntry(cmbExtpar, m_SimPar.ExtPar);
                    SelectComboBoxEntry(cmbHyspar, m_SimPar.HysPar);
                    SelectComboBoxEntry(cmbZebpar, m_SimPar.ZebPar);
                }
            }
            catch (System.Exception ex)
            {
                // Any error is shown to the user; the finally block still resets the flag.
                MessageBox.Show(this, ex.Message);
            }
            finally
            {
                m_bComboRlStartLoading = false;
            }
        }

        /// <summary>
        /// Eventhandler für den OK-Button.
        /// Erzeugt die SimParameter mit allen zum Start einer Simulation erforderlichen Einstellungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Checks run in order: path given, file exists, batch file given and not too long.
            // Each failure shows a message and returns, leaving the dialog open and m_SimPar
            // unchanged.
            if (txtParameterdatei.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                return;
            }

            if (!File.Exists(txtParameterdatei.Text))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.DateiExistsNot, txtParameterdatei.Text), "");
                return;
            }

            if (chkOnlyBatch.Checked)
            {
                if (string.Empty == txtBatchdatei.Text)
                {
                    MessageBox.Show(this, Properties.Resources.BatchdateiFehlt, "");
                    return;
                }
                // A batch path longer than 255 characters is reported using the message of a
                // PathTooLongException, and the dialog stays open.
                if (txtBatchdatei.Text.Length > 255)
                {
                    try
                    {
                        throw new PathTooLongException();
                    }
                    catch (PathTooLongException pathEx)
                    {
                        MessageBox.Show(this, pathEx.Message, "");
                        return;
                    }
                }
            }

            SimParameter parameter = new SimParameter();
            parameter.OnlyBatchFile = chkOnlyBatch.Checked;
            parameter.SimulationStartTyp = SimStartTyp.ModellDb;
            parameter.Batchdatei = txtBatchdatei.Text;

            if (parameter.SimulationStartTyp == (int)SimStartTyp.ModellDb)
            {
                parameter.Modelldatenbank = txtParameterdatei.Text;

                // The cast works because cmbSimArt's ValueMember "IntValue" holds the int value of
                // a SimulationsArt.
                if ((SimulationsArt)cmbSimArt.SelectedValue == SimulationsArt.Rechenlauf)
                {
                    parameter.Rechenlauf = true;
                    parameter.Warte = chkWarten.Checked;

                    parameter.ExtranParameter = cmbExtpar.Text;
                    // When the chosen Extran set is a combined run, the request becomes an
                    // Extran-only parallel run: RunExt and ExtranParallel are set, Rechenlauf,
                    // Warte and RunHys are cleared. IsLaufParallel opens its own connection to the
                    // file for this check.
                    if ((parameter.SimulationStartTyp == (int)SimStartTyp.ModellDb) &&
                        IsLaufParallel(parameter.SimulationStartTyp))
                    {
                        parameter.RunExt = true;
                        parameter.ExtranParallel = true;
                        parameter.Rechenlauf = parameter.Warte = parameter.RunHys = false;
                    }

                    // The Hystem name is still copied in the parallel case, and both names must be
                    // non-empty to continue.
                    parameter.HystemParameter = cmbHyspar.Text;
                    if (parameter.ExtranParameter.Length == 0)
                    {
                        MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                        return;
                    }
                    if (parameter.HystemParameter.Length == 0)
                    {
                        MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                        return;
                    }
                }
                else if ((SimulationsArt)cmbSimArt.SelectedValue == SimulationsArt.Extran)
                {
                    parameter.RunExt = true;
                    parameter.ExtranParameter = cmbExtpar.Text;
                    // Taken from the flag set by the last WriteInfo run.
                    parameter.ExtranParallel = m_bExtranParallel;
                    if (parameter.ExtranParameter.Length == 0)
                    {
                        MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                        return;
                    }
                }
                else if ((SimulationsArt)cmbSimArt.SelectedValue == SimulationsArt.Hystem)
                {
                    parameter.RunHys = true;
                    parameter.HystemParameter = cmbHyspar.Text;
                    if (parameter.HystemParameter.Length == 0)
                    {
                        MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                        return;
                    }
                }
                else if ((SimulationsArt)cmbSimArt.SelectedValue == SimulationsArt.Zebev)
                {
                    parameter.RunZeb = true;
                    parameter.ZebevParameter = cmbZebpar.Text;
                    if (parameter.ZebevParameter.Length == 0)
                    {
                        MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                        return;
                    }
                }
            }
            else
            {
                parameter.RunZeb = true;
                parameter.ZebevParameter = txtParameterdatei.Text;
                if (parameter.ZebevParameter.Length == 0)
                {
                    MessageBox.Show(Properties.Resources.AngabenUnvollstaendig);
                    return;
                }
            }

            // Reached only after all checks pass; the cached database is released before the form
            // hides, and the caller reads the result through SimParameter.
            m_SimPar = parameter;
            DialogResult = DialogResult.OK;
            CloseIdbf();
            Hide();
        }

        /// <summary>
        /// Eventhandler für den Auswahl-Button.
        /// Öffnet einen Dialog zum Auswählen der Modelldatenbank.
        /// </summary>
        private void cmdSelectParameterdatei_Click(object sender, EventArgs e)
        {
            // Cancelling the file dialog returns without reloading, so the combos keep their
            // previous entries; a chosen file triggers a full reload.
            OpenFileDialog oDial = new OpenFileDialog();
            oDial.Multiselect = false;
            oDial.CheckFileExists = true;
            oDial.Filter = EvdaniaInfo.ModelDatabaseFilterAllowingHe7Alternative;

            if (oDial.ShowDialog() == DialogResult.OK)
            {
                txtParameterdatei.Text = oDial.FileName;
            }
            else
            {
                return;
            }
            FillCombos(SimStartTyp.ModellDb);
        }

        private void cmdBatchdatei_Click(object sender, EventArgs e)
        {
            // Opens in the model database's folder when a path is given and asks before
            // overwriting an existing file.
            SaveFileDialog oDial = new SaveFileDialog();
            oDial.CheckFileExists = false;
            oDial.CheckPathExists = true;
            oDial.OverwritePrompt = true;
            if (!string.IsNullOrEmpty(txtParameterdatei.Text))
                oDial.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(txtParameterdatei.Text));
            oDial.Filter = Properties.Resources.BatchDateien;

            if (oDial.ShowDialog() == DialogResult.OK)
            {
                txtBatchdatei.Text = oDial.FileName;
            }
        }

        /// <summary>
        /// Closes whichever objects exist, then clears all three fields so the next OpenDatabase
        /// opens afresh; calling it again is a no-op.
        /// </summary>
        private void CloseIdbf()
        {
            if (dbIdbf != null)
            {
                dbIdbf.Close();
            }
            dbIdbf = null;
            if (systemIdbf != null)
            {
                systemIdbf.Close();
            }
            systemIdbf = null;
            openIdbfFilename = null;
        }
        
        private void OpenDatabase()
        {
            // Cache hit: the same path with both objects present reuses the open database.
            if (dbIdbf != null && openIdbfFilename == txtParameterdatei.Text && systemIdbf != null)
                return;

            CloseIdbf();
            bool updatingSuccessfull = true;
            systemIdbf = new ExtranSystem();
            // With SQLite as the default manager the file may be converted first; a false result
            // throws, and FillCombos' catch then clears the path box.
            if (DirectDatabase.DefaultDbManagerType == EnumDbManagerType.Sqlite)
                updatingSuccessfull = systemIdbf.UpdateToSqliteIfFirebird(txtParameterdatei.Text, true, true, true);
            if (!updatingSuccessfull)
                throw new EvdaniaDatabaseException("");
            
            // If the given file is gone but a file with the same name and extension "idbm" exists,
            // the path box switches to it, e.g. "net.idbf" becomes "net.idbm".
            if (!File.Exists(txtParameterdatei.Text) && File.Exists(Path.ChangeExtension(txtParameterdatei.Text, "idbm")))
                txtParameterdatei.Text = Path.ChangeExtension(txtParameterdatei.Text, "idbm");

            // Recorded after any switch, so the cache test above compares against the name
            // actually opened.
            openIdbfFilename = txtParameterdatei.Text;
            dbIdbf = new DirectDatabase();
            dbIdbf.Open(txtParameterdatei.Text);

            // Loads five kinds of parameter sets; FillCombos and WriteInfo read lists and single
            // sets by name from systemIdbf.
            systemIdbf.FillFromModelDatabase<ExtranParametersatzDO>(dbIdbf);
            systemIdbf.FillFromModelDatabase<HystemParametersatzDO>(dbIdbf);
            systemIdbf.FillFromModelDatabase<HysParParametersatzDO>(dbIdbf);
            systemIdbf.FillFromModelDatabase<ZebevParametersatzDO>(dbIdbf);
            systemIdbf.FillFromModelDatabase<Extran2DParametersatzDO>(dbIdbf);
        }

        /// <summary>
        /// Lädt die in der ausgewählten Modelldatenbank vorhandenen ExTRAN- und Hystempramatersätze in die Combobox.
        /// </summary>
        private void FillCombos(SimStartTyp simstart)
        {
            ExtranIOManager ioMan = new ExtranIOManager();

            // Cleared up front, so an empty path or a failure leaves empty combos and no info
            // text.
            txtBoxInfo.Text = string.Empty;
            cmbExtpar.Items.Clear();
            cmbHyspar.Items.Clear();
            cmbZebpar.Items.Clear();
            try
            {
                if (simstart == (int)SimStartTyp.ModellDb)
                {
                    // handle for input database:
                    if (string.IsNullOrEmpty(txtParameterdatei.Text)) return;

                    OpenDatabase();

                    // read Extran Parameter sets
                    List<ExtranParametersatzDO> extransets = systemIdbf.GetList<ExtranParametersatzDO>();
                    cmbExtpar.Items.AddRange(extransets.Select(n => n.Name).ToArray());
                    // The combos are Sorted, so the first entry is the alphabetically first name.
                    // Each selection raises cmbPar_SelectedIndexChanged and so WriteInfo, before
                    // the final WriteInfo call below.
                    SelectFirstComboBoxEntry(cmbExtpar);

                    // read Hystem Parameter sets
                    List<HystemParametersatzDO> hystemsets = systemIdbf.GetList<HystemParametersatzDO>();
                    cmbHyspar.Items.AddRange(hystemsets.Select(n => n.Name).ToArray());
                    SelectFirstComboBoxEntry(cmbHyspar);

                    List<ZebevParametersatzDO> zebsets = systemIdbf.GetList<ZebevParametersatzDO>();
                    cmbZebpar.Items.AddRange(zebsets.Select(n => n.Name).ToArray());
                    SelectFirstComboBoxEntry(cmbZebpar);

                    // write parameterset infos
                    WriteInfo(simstart);
                }
            }
            catch (Exception exp)
            {
                // The message is shown only if non-empty; the path box is cleared in every error
                // case.
                if (!string.IsNullOrEmpty(exp.Message))
                {
                    MessageBox.Show(this, exp.Message, "");
                }
                txtParameterdatei.Text = string.Empty;
            }
        }

        /// <summary>
        /// Opens a separate connection to the path, loads only the Extran sets and returns
        /// KombinierterRechenlauf of the set named in cmbExtpar. It returns false for another start
        /// type, for a kind other than Extran or Rechenlauf, for an empty name, or for a name not
        /// found.
        /// </summary>
        private bool IsLaufParallel(SimStartTyp starttyp)
        {
            if (starttyp != (int)SimStartTyp.ModellDb)
                return false;

            bool res = false;
            SimulationsArt simart = (SimulationsArt)cmbSimArt.SelectedValue;

            DirectDatabase db = new DirectDatabase();
            db.Open(txtParameterdatei.Text);
            ExtranSystem esys = new ExtranSystem();
            if (!string.IsNullOrEmpty(cmbExtpar.Text) &&
                (simart == SimulationsArt.Extran || simart == SimulationsArt.Rechenlauf))
            {
                esys.FillFromModelDatabase<ExtranParametersatzDO>(db);
                ExtranParametersatzDO extpar;
                extpar = esys.GetByName<ExtranParametersatzDO>(cmbExtpar.Text);
                if (extpar != null)
                    res = extpar.KombinierterRechenlauf;
            }
            if (db.IsOpen)
                db.Close();
            return res;
        }


        /// <summary>
        /// Schreibt die Infos zu den gewählten Parametersätzen auf die Oberfläche.
        /// </summary>
        private void WriteInfo(SimStartTyp simstart)
        {
            if (m_bOnWritingInfo)
                return;

            m_bOnWritingInfo = true;

            // Reset on every run, so the lock from an earlier combined-run selection is lifted
            // once the selection changes.
            m_bExtranParallel = false;
            cmbHyspar.Enabled = true;
            ExtranParametersatzDO extpar = null;
            HystemParametersatzDO hysetpar = null;

            SimulationsArt simart = (SimulationsArt)cmbSimArt.SelectedValue;

            if (simstart == (int)SimStartTyp.ModellDb && !string.IsNullOrEmpty(txtParameterdatei.Text))
            {
                OpenDatabase();

                if (!string.IsNullOrEmpty(cmbExtpar.Text))
                {
                    if (simart == SimulationsArt.Extran || simart == SimulationsArt.Rechenlauf)
                    {
                        extpar = systemIdbf.GetByName<ExtranParametersatzDO>(cmbExtpar.Text);

                        // A combined run selects the Hystem set named by the Extran set, unchecks
                        // and disables chkWarten and disables cmbHyspar; an Extran set with no
                        // Hystem set named shows an error instead.
                        if (extpar.KombinierterRechenlauf == true)
                        {
                            m_bExtranParallel = true;
                            if (!string.IsNullOrEmpty(extpar.HystemParametersatz))
                            {
                                // This selection raises cmbPar_SelectedIndexChanged, whose nested
                                // WriteInfo call stops at the m_bOnWritingInfo guard.
                                SelectComboBoxEntry(cmbHyspar, extpar.HystemParametersatz);
                                chkWarten.Checked = chkWarten.Enabled = cmbHyspar.Enabled = false;
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.FehlerParallelAberKeinHysparZugeordent, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(cmbHyspar.Text))
                {
                    if (simart == SimulationsArt.Hystem || simart == SimulationsArt.Rechenlauf)
                    {
                        hysetpar = systemIdbf.GetByName<HystemParametersatzDO>(cmbHyspar.Text);
                    }
                }

                if (!string.IsNullOrEmpty(cmbZebpar.Text))
                {
                    if (simart == SimulationsArt.Zebev)
                    {
                        systemIdbf.GetByName<ZebevParametersatzDO>(cmbZebpar.Text);
                    }
                }
            }

            // Text order: Extran comment 1, the parallel-run line when combined, Extran comment 2,
            // then both Hystem comments; empty when neither set was looked up.
            StringBuilder sb = new StringBuilder();
            if (extpar != null)
            {
                sb.AppendLine(extpar.Kommentar1);
                if (extpar.KombinierterRechenlauf)
                    sb.AppendLine(Properties.Resources.ParallelerRechenlauf);
                sb.AppendLine(extpar.Kommentar2);
            }
            if (hysetpar != null)
            {
                sb.AppendLine(hysetpar.Kommentar1);
                sb.AppendLine(hysetpar.Kommentar2);
            }
            txtBoxInfo.Text = sb.ToString();

            m_bOnWritingInfo = false;
        }

        /// <summary>
        /// Wählt den 1. Eintrag in der angegebenen ComboBox aus.
        /// </summary>
        private void SelectFirstComboBoxEntry(ComboBox cmb)
        {
            // An empty combo keeps SelectedIndex at -1.
            if (cmb.Items.Count > 0)
            {
                cmb.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Versucht in der ComboBox,die im Parameter enthaltene Zeichenfolge zu selektieren
        /// </summary>
        /// <param name="strParName">eingelesener Parameter-string</param>
        private void SelectComboBoxEntry(ComboBox cmb, string strParName)
        {
            // IndexOf gives -1 for a missing name, so a non-empty combo ends up with no selection;
            // an empty combo is left as it is.
            int iIndex = cmb.Items.IndexOf(strParName);

            if (cmb.Items.Count > 0)
            {
                cmb.SelectedIndex = iIndex;
            }
        }

        /// <summary>
        /// Eventhandler für den Abbruch-Button.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the settings are stored on Cancel as well.
            this.DialogResult = DialogResult.Cancel;
            CloseIdbf();
            this.Close();
        }

        /// <summary>
        /// Eventhandler für das Wechseln der Simulationsart.
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">EventArgs</param>
        private void cmbSimArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while SetMember rebinds the combo.
            if (m_bComboTypLoading) return;

            SimArtComboChanged();
            WriteInfo(SimStartTyp.ModellDb);
        }

        /// <summary>
        /// Eventhandler für das Ändern der Combobox mit den Einträgen, ob gespeichert oder die Datei auszuwählen ist, wo die Parameter gespeichert sind.
        /// Bereitet die Combobox zur Auswahl der Simulation (Extran, Hystem, Rechenlauf) vor
        /// </summary>
        private void RechenlaufstartComboChanged()
        {
            // Applies the remembered kind index, enables the kind combo and sets the path label
            // text. Assigning the index raises cmbSimArt_SelectedIndexChanged.
            if (!m_bComboTypLoading)
            {
                cmbSimArt.SelectedIndex = m_Einstellungen.SimStartComboIndex;
                DisableSimulationsArtCombo(false);
                lblParameterdatei.Text = Properties.Resources.Modelldatenbank;
            }
        }

        /// <summary>
        /// Bereitet alle Comboboxes auf der Oberfläche für die aktuelle Datei vor.
        /// </summary>
        private void PrepareCombos()
        {
            // Order matters: bind the kind combo, apply the remembered index, then show or hide
            // the combos for the resulting kind.
            PrepareArtCombo();
            RechenlaufstartComboChanged();
            SimArtComboChanged();
        }

        /// <summary>
        /// Befüllt die Combobox ´cmbSimArt mit den verfügbaren EInträgen.
        /// </summary>
        private void PrepareArtCombo()
        {
            // This order fixes the indices that PresetParamValues and SimStartComboIndex rely on:
            // 0 Rechenlauf, 1 Hystem, 2 Extran, 3 Zebev.
            List<ComboObject> starttypliste = new List<ComboObject>();
            starttypliste.Add(new ComboObject((int)SimulationsArt.Rechenlauf, Properties.Resources.SimArtRechenlauf));
            starttypliste.Add(new ComboObject((int)SimulationsArt.Hystem, Properties.Resources.SimArtHystem));
            starttypliste.Add(new ComboObject((int)SimulationsArt.Extran, Properties.Resources.SimArtExtran));
            starttypliste.Add(new ComboObject((int)SimulationsArt.Zebev, Properties.Resources.SimArtZebev));
            SetMember(cmbSimArt, starttypliste, (int)SimulationsArt.Rechenlauf);
        }

        /// <summary>
        /// Hilfsmethode für die Comboboxes
        /// </summary>
        /// <param name="cmb"></param>
        /// <param name="list"></param>
        /// <param name="iIndex"></param>
        private void SetMember(ComboBox cmb, List<ComboObject> list, int iIndex)
        {
            // Assigning DataSource and SelectedIndex raises SelectedIndexChanged; the flag keeps
            // the handlers out until binding is complete.
            m_bComboTypLoading = true;

            cmb.DataSource = null;
            cmb.DataSource = list;
            cmb.DisplayMember = "DisplayName";
            cmb.ValueMember = "IntValue";
            cmb.SelectedIndex = iIndex;

            m_bComboTypLoading = false;
        }

        /// <summary>
        /// Eventhandler für Änderung in Combobox zur Auswahl der Art der Simulation.
        /// Entscheidet, welche Parametersatz-Comboboxes angezeigt werden.
        /// </summary>
        private void SimArtComboChanged()
        {
            if (m_bComboTypLoading) return;

            // Stored for ShowBatchfields, which reads the kind without consulting the combo.
            m_SimArt = (SimulationsArt)cmbSimArt.SelectedValue;

            SimStartTyp simstart = SimStartTyp.ModellDb;

            if (simstart == SimStartTyp.ModellDb)
            {
                // Rechenlauf shows Extran and Hystem, Extran shows only Extran, Hystem shows only
                // Hystem, and Zebev shows only Zebev.
                switch ((SimulationsArt)(cmbSimArt.SelectedValue))
                {
                    case SimulationsArt.Rechenlauf:
                        HideHystemParameter(false);
                        HideExtranParameter(false);
                        HideZebevParameter(true);
                        break;
                    case SimulationsArt.Extran:
                        HideHystemParameter(true);
                        HideExtranParameter(false);
                        HideZebevParameter(true);
                        break;
                    case SimulationsArt.Hystem:
                        HideHystemParameter(false);
                        HideExtranParameter(true);
                        HideZebevParameter(true);
                        break;
                    case SimulationsArt.Zebev:
                        HideExtranParameter(true);
                        HideHystemParameter(true);
                        HideZebevParameter(false);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                HideHystemParameter(true);
                HideExtranParameter(true);
                HideZebevParameter(true);
            }

            DisEnableWartenCheckBox();
            // simstart is fixed to ModellDb above, so the open button is enabled here.
            cmdOpen.Enabled = (simstart == SimStartTyp.ModellDb);

        }

        /// <summary>
        /// The wait checkbox is enabled only for Rechenlauf; for every other kind it is disabled.
        /// </summary>
        private void DisEnableWartenCheckBox()
        {
            if ((SimulationsArt)(cmbSimArt.SelectedValue) == SimulationsArt.Rechenlauf)
            {
                chkWarten.Enabled =  true;
            }
            else
            {
                chkWarten.Enabled = false;
            }
        }

        /// <summary>
        /// Disable and hide controls to decide ins simulation-type and creation-type
        /// </summary>
        /// <param name="bHide"></param>
        private void DisableSimulationsArtCombo(bool bHide)
        {
            cmbSimArt.Enabled = !bHide;
            lblSimArt.Enabled = !bHide;
        }

        /// <summary>
        /// Blendet die mit Hystem verbundenen Steuerelemente ein oder aus.
        /// </summary>
        /// <param name="bHide">Flag für Auenden.</param>
        private void HideHystemParameter(bool bHide)
        {
            //Hauptmodellparameter auswaehlen Ausblenden
            cmbHyspar.Visible = !bHide;
            lblHyspar.Visible = !bHide;
            // With Hystem hidden, the Extran controls move into the Hystem slot so the visible
            // combo stays in the same place; otherwise they return to their own slot.
            if(bHide)
            {
                cmbExtpar.Location = m_poHysparComboPos;
                lblExtpar.Location = m_poHysparLabelPos;
            }
            else
            {
                cmbExtpar.Location = m_poExtparComboPos;
                lblExtpar.Location = m_poExtparLabelPos;
            } 
        }

        /// <summary>
        /// Blendet die mit Extran verbundenen Steuerelemente ein oder aus.
        /// </summary>
        /// <param name="bHide">Flag für Ausenden.</param>
        private void HideExtranParameter(bool bHide)
        {
            cmbExtpar.Visible = !bHide;
            lblExtpar.Visible = !bHide;
        }
        
        /// <summary>
        /// Blendet die mit Zebev verbundenen Steuerelemente ein oder aus.
        /// </summary>
        /// <param name="bHide">Flag für Ausenden.</param>
        private void HideZebevParameter(bool bHide)
        {
            cmbZebpar.Visible = !bHide;
            lblZebpar.Visible = !bHide;
        }

        /// <summary>
        /// Eventhandler für die Auswahl von Extran-, Hystem-, Zebev- oder eines kombinierten Rechenlauf-Parametersatz.
        /// Zeigt die zugehörigen Info an.
        /// </summary>
        /// <param name="sender">Auslöser des Events</param>
        /// <param name="e">EventArgs</param> 
        private void cmbPar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by the Extran, Hystem and Zebev combos.
            WriteInfo(SimStartTyp.ModellDb);
        }

        /// <summary>
        /// Eventhandler für Hilfe-Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.SimulationStarten);
        }

        private void chkOnlyBatch_CheckedChanged(object sender, EventArgs e)
        {
            ShowBatchfields();
        }

        /// <summary>
        /// Shows the batch panel and, when a path is set, proposes "&lt;database name&gt;_&lt;set
        /// name&gt;.cmd" in the database's folder; for Rechenlauf the set name is "Extran-Hystem".
        /// Example: "net.idbm" with sets "E1" and "H1" gives "net_E1-H1.cmd". Runs only on checkbox
        /// changes and on restore, not when a set changes.
        /// </summary>
        private void ShowBatchfields()
        {
            panBatchfields.Visible = chkOnlyBatch.Checked;
            if (!string.IsNullOrEmpty(txtParameterdatei.Text) &&
            chkOnlyBatch.Checked)
            {
                string filename = Path.GetFileNameWithoutExtension(txtParameterdatei.Text);
                string parametersetname = "";
                switch (m_SimArt)
                {
                    case SimulationsArt.Extran:
                        parametersetname = cmbExtpar.Text;
                        break;
                    case SimulationsArt.Hystem:
                        parametersetname = cmbHyspar.Text;
                        break;
                    case SimulationsArt.Zebev:
                        parametersetname = cmbZebpar.Text;
                        break;
                    case SimulationsArt.Rechenlauf:
                        parametersetname = cmbExtpar.Text + "-" + cmbHyspar.Text;
                        break;
                    default:
                        break;
                }              
                string batchfilename = string.Format("{0}_{1}.cmd", filename, parametersetname);
                // Characters that are invalid in file names are removed from the file name part
                // only, e.g. a set name "A:B" becomes "AB".
                string sanitisedbatchfilename = string.Join("", batchfilename.Split(Path.GetInvalidFileNameChars()));
              
                txtBatchdatei.Text = Path.Combine(Path.GetDirectoryName(txtParameterdatei.Text), sanitisedbatchfilename);
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            // Starts the editor executable from the application's startup folder, passing the
            // quoted database path, then ends this application.
            if (!string.IsNullOrEmpty(txtParameterdatei.Text))
            {
                Process heEditorProcess = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = Application.StartupPath + "\\HE-Editor.exe";
                startInfo.Arguments= "\"" + txtParameterdatei.Text + "\"";
                heEditorProcess.StartInfo = startInfo;
                heEditorProcess.Start();
                Application.Exit();
            }
        }

        /// <summary>
        /// Only warns; e.Cancel is not set, so focus may still leave the box.
        /// </summary>
        private void txtParameterdatei_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtParameterdatei.Text) &&
                    !System.IO.File.Exists(txtParameterdatei.Text))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.DateiExistsNot, txtParameterdatei.Text), "");
                return;
            }
        }

        /// <summary>
        /// Reloads the combos only for an existing file, which resets each combo to its first
        /// entry; OpenDatabase reuses the open database when the path is unchanged.
        /// </summary>
        private void txtParameterdatei_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtParameterdatei.Text))
            {
                return;
            }
            FileInfo fi = new FileInfo(txtParameterdatei.Text);
            if (fi.Exists)
            {
                FillCombos(SimStartTyp.ModellDb);
            }
        }
    }
}
