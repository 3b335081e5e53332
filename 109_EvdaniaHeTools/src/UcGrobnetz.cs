/*
 * A Windows Forms control that reduces a sewer network model by deleting side stub pipes, merging
 * short pipes, or both. Init copies the stored user settings into the controls and Exit writes
 * them back and saves them. The two file buttons pick the network file and the CSV log. cmdDoWork
 * checks the numeric inputs, opens the model and the log, runs the chosen steps, shows pipe and
 * manhole counts before and after, and saves the model. The Toggle methods and CheckedChanged
 * handlers enable each input only while the option it belongs to is checked.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Evdania.IO.Logger;

namespace Evdania.HeTools
{
    public partial class UcGrobnetz : UserControl
    {
        #region fields

        /// <summary>
        /// Extension used both for the log file name proposed after picking a network file and for
        /// the log file dialog filter.
        /// </summary>
        private const string LOGFILEEXTENSION = "csv";
        /// <summary>
        /// Replaced by a new instance on every run of cmdDoWork_Click and read again in its finally
        /// block.
        /// </summary>
        private Datenbank m_Datenbank;

        #endregion fields

        #region constructor

        public UcGrobnetz()
        {
            InitializeComponent();
        }
        #endregion constructor

        public void Init()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes, so these
            // assignments may or may not update the enabled states.
            chkPruefeQuerschnitt.Checked = Properties.Settings.Default.PruefeQuerschnitt;
            chkMergeKurzeHaltungen.Checked = Properties.Settings.Default.KurzeZusammenfassen;
            txtMaxLaenge.Text = Properties.Settings.Default.LaengeSeitlEinmuendung.ToString();
            chkDelSeitEinmHaltungen.Checked = Properties.Settings.Default.SeitlEinmundLoeschen;
            txtDateiIdbf.Text = Properties.Settings.Default.idbf;
            chkValidate.Checked = Properties.Settings.Default.ValidateOnOpen;
            txtLogDatei.Text = Properties.Settings.Default.csv;
            txtMaxHaltLaenge1.Text = Properties.Settings.Default.MaxHaltlaenge1;
            txtMaxHaltLaenge2.Text = Properties.Settings.Default.MaxHaltlaenge2;
            txtSohldifferenz.Text = Properties.Settings.Default.Sohldifferenz.ToString();
            chkBauwerke.Checked = Properties.Settings.Default.BauwerkeBehalten;
            chkMesselemente.Checked = Properties.Settings.Default.MesselementeBehalten;
            chkKanalart.Checked = Properties.Settings.Default.Kanalart;
            chkProfilhoehe.Checked = Properties.Settings.Default.MaxProfilNutzen;
            txtProfil.Text = Properties.Settings.Default.MaxProfil.ToString();
            chkSkip3KantenAnKnoten.Checked = Properties.Settings.Default.Skip3KantenAnKnoten;
            chkMehrAls1Abgehend.Checked = Properties.Settings.Default.MehrAls1AbgehendeHaltung;

            // Applied explicitly so the enabled states match the loaded settings even when no
            // CheckedChanged event fired. The profile fields follow through
            // ToggleDelSeitlEinmHaltungen.
            ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
            ToggleMergeKurzeHltungen();
            ToggleDelSeitlEinmHaltungen(chkDelSeitEinmHaltungen.Checked);
        }

        public void Exit()
        {
            Properties.Settings.Default.PruefeQuerschnitt = chkPruefeQuerschnitt.Checked;
            Properties.Settings.Default.KurzeZusammenfassen = chkMergeKurzeHaltungen.Checked;
            // Numeric settings are stored only if the text parses; otherwise the previous stored
            // value stays. The two maximum pipe lengths below are stored as raw text without
            // parsing.
            if (double.TryParse(txtMaxLaenge.Text, out double dLaenge))
                Properties.Settings.Default.LaengeSeitlEinmuendung = dLaenge;
            Properties.Settings.Default.SeitlEinmundLoeschen = chkDelSeitEinmHaltungen.Checked;
            Properties.Settings.Default.idbf = txtDateiIdbf.Text;
            Properties.Settings.Default.csv = txtLogDatei.Text;
            Properties.Settings.Default.ValidateOnOpen = chkValidate.Checked;
            Properties.Settings.Default.MaxHaltlaenge1 = txtMaxHaltLaenge1.Text;
            Properties.Settings.Default.MaxHaltlaenge2 = txtMaxHaltLaenge2.Text;
            if (int.TryParse(txtSohldifferenz.Text, out int iSohldifferenz))
                Properties.Settings.Default.Sohldifferenz = iSohldifferenz;
            Properties.Settings.Default.BauwerkeBehalten = chkBauwerke.Checked;
            Properties.Settings.Default.MesselementeBehalten = chkMesselemente.Checked;
            Properties.Settings.Default.Kanalart = chkKanalart.Checked;
            Properties.Settings.Default.MaxProfilNutzen = chkProfilhoehe.Checked;
            if (double.TryParse(txtProfil.Text, out double dMaxProfil))
                Properties.Settings.Default.MaxProfil = dMaxProfil;
            Properties.Settings.Default.Skip3KantenAnKnoten = chkSkip3KantenAnKnoten.Checked;
            Properties.Settings.Default.MehrAls1AbgehendeHaltung = chkMehrAls1Abgehend.Checked;
            Properties.Settings.Default.Save();
        }

        private void cmdSelectIdbf_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = "*.idbm|*.idbm";
                openDialog.CheckFileExists = true;
                openDialog.FilterIndex = 0;
                openDialog.Multiselect = false;
                openDialog.RestoreDirectory = true;

                if (openDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Picking a network file also overwrites the log path with the same directory
                    // and base name plus the csv extension, for example dir\net.idbm becomes
                    // dir\net.csv.
                    txtDateiIdbf.Text = openDialog.FileName;
                    // Vorschlag Logfile aus Netzfilename
                    txtLogDatei.Text = $@"{System.IO.Path.GetDirectoryName(openDialog.FileName)}\{System.IO.Path.GetFileNameWithoutExtension(openDialog.FileName)}.{LOGFILEEXTENSION}";
                }
            }
        }

        private void cmdSelLog_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openDialog = new OpenFileDialog())
            {
                openDialog.Filter = $@"*.{LOGFILEEXTENSION}|*.{LOGFILEEXTENSION}";
                openDialog.CheckFileExists = true;
                openDialog.FilterIndex = 0;
                openDialog.Multiselect = false;
                openDialog.RestoreDirectory = true;

                if (openDialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtLogDatei.Text = openDialog.FileName;
                }
            }
        }

        private void cmdDoWork_Click(object sender, EventArgs e)
        {
            // Statistics stay hidden unless this run gets through both steps.
            grpStatistik.Visible = false;
            // At least one of the two steps must be selected, otherwise nothing is done.
            if (!chkMergeKurzeHaltungen.Checked && !chkDelSeitEinmHaltungen.Checked)
            {
                MessageBox.Show("Mit nichts tun fertig.");
                return;
            }

            double dQueAbw;
            // Parsed on every run, even when the cross-section check is off, so the field needs a
            // number for any run to start.
            if (!double.TryParse(txtAbwProzQuer.Text, out dQueAbw))
            {
                MessageBox.Show("Numerischer Wert für prozentuale Abweichung Querschnitt erforderlich.");
                return;
            }

            double dMaxDistanz = 0.0;
            double dProfil = 0.0;
            if (chkDelSeitEinmHaltungen.Checked)
            {
                if (!double.TryParse(txtMaxLaenge.Text, out dMaxDistanz))
                {
                    MessageBox.Show("Numerischer Wert für max. Länge erforderlich.");
                    return;
                }
                // dProfil stays 0.0 when the profile height option is off, and that 0.0 is what
                // DoWork receives.
                if (chkProfilhoehe.Checked && !double.TryParse(txtProfil.Text, out dProfil))
                {
                    MessageBox.Show("Numerischer Wert für Profilhöhe erforderlich.");
                    return;
                }
            }

            double dMaxLaenge1 = 0.0;
            double dMaxLaenge2 = 0.0;
            int iMaxAnzahlGleicherKnoten = 0;
            if (chkMergeKurzeHaltungen.Checked)
            {                
                // Einlesen der max. Haltungslängen
                if (!double.TryParse(txtMaxHaltLaenge1.Text, out dMaxLaenge1) ||
                    !double.TryParse(txtMaxHaltLaenge2.Text, out dMaxLaenge2))
                {
                    MessageBox.Show("Numerischer Wert für MaxHaltLaengePauschal oder MaxHaltLaengeSohldifferenz erforderlich.");
                    return;
                }

                // Einlesen der Sohldifferenz
                if (!int.TryParse(txtSohldifferenz.Text, out iMaxAnzahlGleicherKnoten))
                {
                    MessageBox.Show("Ganze Zahl für Sohldifferenz eingeben.");
                    return;
                }

                // Only both limits being zero or negative is rejected. For example 0 and 50
                // passes, because one usable limit is enough.
                if (dMaxLaenge1 <= 0.0 && dMaxLaenge2 <= 0.0)
                {
                    MessageBox.Show("MaxHaltLaengePauschal oder MaxHaltLaengeSohldifferenz müssen > 0 sein.");
                    return;
                }
            }

            Cursor = Cursors.WaitCursor;
            // Cleared before the run so that btnInfoLog at the end reflects only messages from
            // this run.
            LoggerMsg.Clear();

            try
            {
                m_Datenbank = new Datenbank();

                // A model that could not be loaded (Open has shown or logged why) is neither
                // processed nor saved.
                if (!m_Datenbank.Open(txtDateiIdbf.Text, chkValidate.Checked))
                    return;

                // The log is written as Unicode (UTF-16). If it cannot be opened, no step runs and
                // the model is not saved.
                if (LoggerCSV.Instance.Open(txtLogDatei.Text, System.Text.Encoding.Unicode))
                {
                    // aktivieren der Grobnetzbearbeitung
                    m_Datenbank.System.ActiveGrobnetztool = true;

                    // Counts are taken before any step so they can be compared with the counts
                    // taken after both steps.
                    txtHaltungenVorher.Text = m_Datenbank.System.GetCount<RohrDO>().ToString();
                    txtSchaechteVorher.Text = m_Datenbank.System.GetCount<SchachtDO>().ToString();

                    if (chkDelSeitEinmHaltungen.Checked)
                    {
                        // Stub deletion runs before merging, so the merge works on the network
                        // with the stubs already removed.
                        DelStichhaltungen s = new DelStichhaltungen(m_Datenbank.System);
                        s.DoWork(dMaxDistanz, chkBauwerke.Checked, chkMesselemente.Checked, chkKanalart.Checked, dProfil);
                    }

                    if (chkMergeKurzeHaltungen.Checked)
                    {
                        // Validierung einschalten
                        if(chkValidate.Checked)
                        {
                            // Validation is switched on and run over the whole model only before
                            // the merge step, and only when the user asked for it.
                            m_Datenbank.System.DoValidation = true;
                            m_Datenbank.System.ValidateAll();
                        }
                        KurzeHaltungen s = new KurzeHaltungen(m_Datenbank.System);
                        s.DoWork(dQueAbw, chkPruefeQuerschnitt.Checked, dMaxLaenge1, dMaxLaenge2, chkSkip3KantenAnKnoten.Checked, iMaxAnzahlGleicherKnoten, chkBauwerke.Checked, chkMesselemente.Checked, chkKanalart.Checked, chkMehrAls1Abgehend.Checked);
                    }

                    txtHaltungenNachher.Text = m_Datenbank.System.GetCount<RohrDO>().ToString();
                    txtSchaechteNacher.Text = m_Datenbank.System.GetCount<SchachtDO>().ToString();
                    grpStatistik.Visible = true;

                    // Saved only after both steps have run: an exception in a step or a log that
                    // could not be opened leaves the network file as it was.
                    m_Datenbank.SaveIdbf();
                }
                else
                    MessageBox.Show("Ausgabedatei kann nicht geöffnet werden");
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The finally block also runs after the early return when Open fails. Each exit
                // path therefore clears the tool flag, closes the log, restores the cursor and
                // shows the done message.
                if (m_Datenbank.System != null)
                {
                    m_Datenbank.System.ActiveGrobnetztool = false;
                }

                LoggerCSV.Instance.Close();

                Cursor = Cursors.Default;
                MessageBox.Show("Fertig");

                // The info button is enabled only if this run produced messages to show.
                btnInfoLog.Enabled = LoggerMsg.HasMessages();
            }
        }

        private void chkPruefeQuerschnitt_CheckedChanged(object sender, EventArgs e)
        {
            ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
        }


        private void ToggleQuerschnittAFelder(bool state)
        {
            // The label, unit and percentage box for the cross-section deviation are switched
            // together.
            lblProzent.Enabled = lblMaxQuerschnitt.Enabled = txtAbwProzQuer.Enabled = state;
        }

        private void ToggleProfil(bool state)
        {
            lblProfil.Enabled = lblProfilUnit.Enabled = txtProfil.Enabled = state;
        }

        /// <summary>
        /// Every option that only matters for merging short pipes is enabled only while merging is
        /// checked.
        /// </summary>
        private void ToggleMergeKurzeHltungen()
        {
            // Validierung
            chkValidate.Enabled = chkMergeKurzeHaltungen.Checked;
            // 3 Kanten anschliessen
            chkSkip3KantenAnKnoten.Enabled = chkMergeKurzeHaltungen.Checked;
            // Prüfe Querschnitt
            chkPruefeQuerschnitt.Enabled = chkMergeKurzeHaltungen.Checked;
            chkMehrAls1Abgehend.Enabled = chkMergeKurzeHaltungen.Checked;
            label6.Enabled = label4.Enabled = txtMaxHaltLaenge1.Enabled = chkMergeKurzeHaltungen.Checked;
            label8.Enabled = label7.Enabled = txtMaxHaltLaenge2.Enabled = chkMergeKurzeHaltungen.Checked;
            label13.Enabled = label11.Enabled = txtSohldifferenz.Enabled = chkMergeKurzeHaltungen.Checked;
            // The cross-section fields need both merging and the cross-section check to be on.
            // Turning merging off disables them whatever their own checkbox says.
            if (chkMergeKurzeHaltungen.Checked)
                ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
            else
                ToggleQuerschnittAFelder(false);
        }

        private void chkMergeKurzeHaltungen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleMergeKurzeHltungen();
        }

        private void btnInfoLog_Click(object sender, System.EventArgs e)
        {
            LoggerMsg.Show();
        }

        private void chkProfilhoehe_CheckedChanged(object sender, EventArgs e)
        {
            ToggleProfil(chkProfilhoehe.Checked);
        }

        private void ToggleDelSeitlEinmHaltungen(bool state)
        {
            // The maximum length inputs and the profile height checkbox depend on stub deletion
            // being checked.
            chkProfilhoehe.Enabled = lblMaxLaenge.Enabled = lblMaxLaengeUnit.Enabled = txtMaxLaenge.Enabled = state;
            // Profile fields need both stub deletion and the profile height option to be on.
            // Without stub deletion they are disabled regardless.
            if (state)
                ToggleProfil(chkProfilhoehe.Checked);
            else
                ToggleProfil(false);
        }

        private void chkDelSeitEinmHaltungen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleDelSeitlEinmHaltungen(chkDelSeitEinmHaltungen.Checked);
        }
    }
}
