/*
 * Dialog that loads options from the system variable "Grobnetz", shows them in its controls,
 * checks them, and then changes the loaded ExtranSystem. The constructor fills `settings` before
 * the Load event calls Init, which copies the settings into the controls and sets which controls
 * are enabled. The start button runs Validate to build a GrobnetzParameter, then runs
 * DelStichhaltungen and then KurzeHaltungen, and writes the SchachtDO and RohrDO counts from
 * before and after into the result box. Closing the form by any path calls SaveSettings, which
 * copies the controls back into `settings` and stores them serialized.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Assistenten.Grobnetz;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public partial class FrmGrobnetzAssistent : Form
    {
        /// <summary>
        /// Extension offered by the save dialog, which turns it into the filter "*.csv|*.csv".
        /// </summary>
        const string LOGFILEEXTENSION = "csv";
        /// <summary>
        /// System being edited; the settings variable, the group list, the counts and both
        /// processing steps all use it.
        /// </summary>
        private ExtranSystem m_system = null;
        /// <summary>
        /// Synchronised with the controls only at two points: Init copies settings into the
        /// controls, and SaveSettings copies the controls into settings.
        /// </summary>
        private GrobnetzSettings settings;

        /// <summary>
        /// InitializeComponent must run before InitCombos, which fills cmbGruppe. When no stored
        /// variable exists, SaveSettings runs before Init, so it copies the controls' designer
        /// state into the new settings. If any numeric box fails to parse, the exception is logged
        /// and the variable stays unset.
        /// </summary>
        public FrmGrobnetzAssistent(ExtranSystem system)
        {
            InitializeComponent();

            m_system = system;
            InitCombos();

            string grobnetzString = VariablenDO.GetVariable(m_system, "Grobnetz");
            if (!String.IsNullOrEmpty(grobnetzString))
            {
                settings = GrobnetzSettings.Deserialize(grobnetzString);
            }
            else
            {
                settings = new GrobnetzSettings();
                SaveSettings();
            }
        }

        /// <summary>
        /// Each entry is a Tuple, so DisplayMember "Item1" shows the name and ValueMember "Item2"
        /// holds the GruppeDO.
        /// </summary>
        private void InitCombos()
        {
            cmbGruppe.DisplayMember = "Item1";
            cmbGruppe.ValueMember = "Item2";
            cmbGruppe.Items.Clear();
            foreach (var item in m_system.GetList <GruppeDO>())
            {
                // Groups whose name starts with '{' are left out of the list.
                if (item.Name[0] != '{') //Nicht die technischen Gruppen anzeigen
                    cmbGruppe.Items.Add(new Tuple<string, GruppeDO>(item.Name, item));
            }
            // An empty entry with a null group is appended and selected, so "no group" is the
            // default. Because the designer sets Sorted, Add returns the entry's sorted position,
            // and that position is what gets selected.
            cmbGruppe.SelectedIndex = cmbGruppe.Items.Add(new Tuple<string, GruppeDO>(string.Empty, null));
        }

        #region Events

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GrobnetzAssistent);
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel and makes it the form's CancelButton,
        /// so Escape also closes the form; closing then triggers SaveSettings.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only picks a path for the log file; the file itself is opened later by cmdDoWork_Click.
        /// </summary>
        private void cmdSelLog_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = string.Format("*.{0}|*.{0}", LOGFILEEXTENSION);
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtLogDatei.Text = dialog.FileName;
                }
            }
        }
        private void FrmGrobnetzAssistent_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value actually changes. The three
        /// Toggle calls at the end therefore set the enabled states explicitly. For example, a
        /// stored true on an already-checked box raises no event.
        /// </summary>
        public void Init()
        {
            chkPruefeQuerschnitt.Checked = settings.PruefeQuerschnitt;
            chkMergeKurzeHaltungen.Checked = settings.KurzeZusammenfassen;
            txtMaxLaenge.Text = settings.LaengeSeitlEinmuendung.ToString();
            chkDelSeitEinmHaltungen.Checked = settings.SeitlEinmundLoeschen;
            txtLogDatei.Text = settings.csv;

            txtMaxHaltLaenge1.Text = settings.MaxHaltlaenge1.ToString();
            txtMaxHaltLaenge2.Text = settings.MaxHaltlaenge2.ToString();
            txtSohldifferenz.Text = settings.Sohldifferenz.ToString();

            chkBauwerke.Checked = settings.BauwerkeBehalten;
            chkMesselemente.Checked = settings.MesselementeBehalten;
            chkKanalart.Checked = settings.Kanalart;

            chkProfilhoehe.Checked = settings.MaxProfilNutzen;
            txtProfil.Text = settings.MaxProfil.ToString();

            chkSkip3KantenAnKnoten.Checked = settings.Skip3KantenAnKnoten;
            chkMehrAls1Abgehend.Checked = settings.MehrAls1AbgehendeHaltung;

            // The group is restored by its display text, not by the GruppeDO object.
            cmbGruppe.Text = settings.Gruppe;

            ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
            ToggleMergeKurzeHltungen();
            ToggleDelSeitlEinmHaltungen(chkDelSeitEinmHaltungen.Checked);
        }
        /// <summary>
        /// Property assignments happen one by one. If a parse throws, the properties assigned
        /// before it keep their new values and SetVariable is skipped. MaxHaltlaenge1 and
        /// MaxHaltlaenge2 use int.Parse, so text such as "12.5" throws here, although Validate
        /// accepts it as a double.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                settings.PruefeQuerschnitt = chkPruefeQuerschnitt.Checked;
                settings.KurzeZusammenfassen = chkMergeKurzeHaltungen.Checked;
                settings.LaengeSeitlEinmuendung = double.Parse(txtMaxLaenge.Text);
                settings.SeitlEinmundLoeschen = chkDelSeitEinmHaltungen.Checked;
                settings.csv = txtLogDatei.Text;

                settings.MaxHaltlaenge1 = int.Parse(txtMaxHaltLaenge1.Text);
                settings.MaxHaltlaenge2 = int.Parse(txtMaxHaltLaenge2.Text);
                settings.Sohldifferenz = double.Parse(txtSohldifferenz.Text);

                settings.BauwerkeBehalten = chkBauwerke.Checked;
                settings.MesselementeBehalten = chkMesselemente.Checked;
                settings.Kanalart = chkKanalart.Checked;

                settings.MaxProfilNutzen = chkProfilhoehe.Checked;
                settings.MaxProfil = double.Parse(txtProfil.Text);

                settings.Skip3KantenAnKnoten = chkSkip3KantenAnKnoten.Checked;
                settings.MehrAls1AbgehendeHaltung = chkMehrAls1Abgehend.Checked;

                settings.Gruppe = cmbGruppe.Text;

                VariablenDO.SetVariable(m_system, "Grobnetz", settings.Serialize());
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a failed save does not stop the form from closing.
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Enabled only when at least one of the two actions is chosen, which is the same rule
        /// Validate enforces.
        /// </summary>
        private void ToggleStartButton()
        {
            cmdDoWork.Enabled = chkMergeKurzeHaltungen.Checked || chkDelSeitEinmHaltungen.Checked;
        }
        /// <summary>
        /// The profile box needs both this section and chkProfilhoehe to be on. That is why it
        /// follows chkProfilhoehe only when state is true.
        /// </summary>
        private void ToggleDelSeitlEinmHaltungen(bool state)
        {
            ToggleStartButton();
            chkProfilhoehe.Enabled = lblMaxLaenge.Enabled = lblMaxLaengeUnit.Enabled = txtMaxLaenge.Enabled = state;

            if (state)
                ToggleProfil(chkProfilhoehe.Checked);
            else
                ToggleProfil(false);
        }
        private void ToggleQuerschnittAFelder(bool state)
        {
            lblMaxQuerschnitt.Enabled = lblProzent.Enabled = txtAbwProzQuer.Enabled = state;
        }
        private void ToggleProfil(bool state)
        {
            lblProfilUnit.Enabled = txtProfil.Enabled = state;
        }

        /// <summary>
        /// Every option in the short-segment section follows chkMergeKurzeHaltungen. The
        /// cross-section fields also need chkPruefeQuerschnitt, so they are enabled only when both
        /// boxes are checked.
        /// </summary>
        private void ToggleMergeKurzeHltungen()
        {
            ToggleStartButton();
            chkSkip3KantenAnKnoten.Enabled = chkMergeKurzeHaltungen.Checked;
            chkPruefeQuerschnitt.Enabled = chkMergeKurzeHaltungen.Checked;
            chkMehrAls1Abgehend.Enabled = chkMergeKurzeHaltungen.Checked;

            lblMaxLaengeKuzeHaltungen.Enabled = lblM2.Enabled = txtMaxHaltLaenge1.Enabled = chkMergeKurzeHaltungen.Checked;
            lblMaxHaltSohldifferenz.Enabled = lblM.Enabled = txtMaxHaltLaenge2.Enabled = chkMergeKurzeHaltungen.Checked;
            lblSohldifferenz.Enabled = lblM2.Enabled = txtSohldifferenz.Enabled = chkMergeKurzeHaltungen.Checked;

            if (chkMergeKurzeHaltungen.Checked)
                ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
            else
                ToggleQuerschnittAFelder(false);
        }

        /// <summary>
        /// The designer also attaches this handler to checkBox11, but the handler reads
        /// chkDelSeitEinmHaltungen, not the sender.
        /// </summary>
        private void chkDelSeitEinmHaltungen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleDelSeitlEinmHaltungen(chkDelSeitEinmHaltungen.Checked);
        }

        /// <summary>
        /// Also attached to checkBox13; the handler reads chkMergeKurzeHaltungen, not the sender.
        /// </summary>
        private void chkMergeKurzeHaltungen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleMergeKurzeHltungen();
        }

        /// <summary>
        /// Also attached to checkBox12; the handler reads chkPruefeQuerschnitt, not the sender.
        /// </summary>
        private void chkPruefeQuerschnitt_CheckedChanged(object sender, EventArgs e)
        {
            ToggleQuerschnittAFelder(chkPruefeQuerschnitt.Checked);
        }

        /// <summary>
        /// No change is made unless Validate succeeds. Property-changed and entity-deleted
        /// notifications of the network view are suspended during the run and resumed in finally.
        /// The deletion step always runs before the merge step when both are chosen.
        /// </summary>
        private void cmdDoWork_Click(object sender, EventArgs e)
        {
            GrobnetzParameter parameters;
            if (!Validate(out parameters))
                return;

            bool errors = false;
            Cursor = Cursors.WaitCursor;

            var editView = EditorManager.Manager.NetzansichtOwner.GetView() as Evdania.Gui.Forms.IEditorView;
            if (editView != null)
                editView.SuspendPropertyChanged();

            if (editView != null)
                editView.SuspendOnEntityDeleted();

            // Messages are cleared per run, so btnInfoLog afterwards reflects only this run.
            LoggerMsg.Clear();

            try
            {
                // Ausgabedatei
                if (chkCreateLogfile.Checked && !LoggerCSV.Instance.Open(txtLogDatei.Text, System.Text.Encoding.Unicode))
                {
                    MessageBox.Show(Resources.KannAusgabedateiNichtOeffnen);
                }
                else
                {
                    // Ergebnisinfos vorher
                    txtErgebnis.Text = string.Format(Evdania.HE_Editor.Core.Properties.Resources.FrmGrobnetzAssistentVorher,
                                                     m_system.GetCount<SchachtDO>().ToString(),
                                                     m_system.GetCount<RohrDO>().ToString());
                    txtErgebnis.Text += Environment.NewLine;

                    // The flag is set only for the duration of the processing, and the finally
                    // block clears it again.
                    m_system.ActiveGrobnetztool = true;

                    // Seitlich einmündende Haltungen
                    if (parameters.SeitlichEinmuendendeHaltungenLoeschen)
                    {
                        DelStichhaltungen doWork = new DelStichhaltungen(m_system);
                        doWork.DoWork(parameters);
                    }

                    // Kurze Haltungen zusammenfassen
                    if (parameters.KurzeHaltungenZusammenfassen)
                    {
                        KurzeHaltungen doWork = new KurzeHaltungen(m_system);
                        doWork.DoWork(parameters);
                    }

                    // Ergebnisinfos nachher
                    txtErgebnis.Text += string.Format(Evdania.HE_Editor.Core.Properties.Resources.FrmGrobnetztAssistentNachher,
                                                      m_system.GetCount<SchachtDO>().ToString(),
                                                      m_system.GetCount<RohrDO>().ToString());
                }
            }
            catch (Exception ex)
            {
                // An exception from either step is logged and shown, and it suppresses the
                // completion message. Changes made before the exception stay in the system.
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                errors = true;
            }
            finally
            {
                if (m_system != null)
                {
                    m_system.ActiveGrobnetztool = false;
                }

                // Called on every run, including runs where no log file was opened.
                LoggerCSV.Instance.Close();

                if (editView != null)
                    editView.ResumePropertyChanged(false, false);

                if (editView != null)
                    editView.ResumeOnEntityDeleted();

                Cursor = Cursors.Default;

                // Enabled when the run produced messages.
                btnInfoLog.Enabled = LoggerMsg.HasMessages();
            }

            // Ende
            if (!errors)
                MessageBox.Show(Resources.FrmGrobnetzAssistentVerarbeitungAbgeschlossen);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with one message. The
        /// percentage box is parsed even when its section is disabled. Values for a disabled
        /// section stay 0. Number parsing uses the current culture.
        /// </summary>
        private bool Validate(out GrobnetzParameter parameters)
        {
            parameters = null;

            if (chkCreateLogfile.Checked && txtLogDatei.Text.Trim().Length < 1)
            {
                MessageBox.Show(Resources.DateinamenEingeben);
                return false;
            }

            if (!chkMergeKurzeHaltungen.Checked && !chkDelSeitEinmHaltungen.Checked)
            {
                MessageBox.Show(Resources.BitteWaehlenAktion);
                return false;
            }

            // Querschnitt
            double prozentualeAbweichung;
            if (!Double.TryParse(txtAbwProzQuer.Text, out prozentualeAbweichung))
            {
                MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich,
                    lblMaxQuerschnitt.Text));
                return false;
            }


            double maxLaenge = 0;
            double maxProfil = 0;

            if (chkDelSeitEinmHaltungen.Checked)
            {
                if (!Double.TryParse(txtMaxLaenge.Text, out maxLaenge))
                {
                    MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich,
                        lblMaxLaenge.Text));
                    return false;
                }

                if (chkProfilhoehe.Checked)
                {
                    if (!Double.TryParse(txtProfil.Text, out maxProfil))
                    {
                        MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich, chkProfilhoehe.Text));
                        return false;
                    }
                }
            }

            // Parameter
            double maxHaltungLaengePauschal = 0;
            double maxHaltLengthSohldifferenz = 0;
            int sohldifferenz = 0;

            if (chkMergeKurzeHaltungen.Checked)
            {
                if (!Double.TryParse(txtMaxHaltLaenge1.Text, out maxHaltungLaengePauschal))
                {
                    MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich,
                        lblMaxLaengeKuzeHaltungen.Text));
                    return false;
                }

                if (!Double.TryParse(txtMaxHaltLaenge2.Text, out maxHaltLengthSohldifferenz))
                {
                    MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich,
                        lblMaxHaltSohldifferenz.Text));
                    return false;
                }

                // Parsed as an integer here, although SaveSettings stores it as a double. For
                // example, "0.5" fails this check and shows the numeric-value message.
                if (!Int32.TryParse(txtSohldifferenz.Text, out sohldifferenz))
                {
                    MessageBox.Show(String.Format(Resources.NumerischerWertFeldErforderlich,
                        lblSohldifferenz.Text));
                    return false;
                }
                // Both lengths must be greater than 0. The percentage and the Sohldifferenz value
                // have no range check.
                if (maxHaltungLaengePauschal <= 0)
                {
                    MessageBox.Show(String.Format(Resources.WertGroesser0FeldErf,
                        lblMaxLaengeKuzeHaltungen.Text));
                    return false;
                }
                if (maxHaltLengthSohldifferenz <= 0)
                {
                    MessageBox.Show(String.Format(Resources.WertGroesser0FeldErf,
                        lblMaxHaltSohldifferenz.Text));
                    return false;
                }
            }

            // Collects both sections' values into one object. Each processing step receives the
            // whole object and can see both action flags.
            parameters = new GrobnetzParameter()
            {
                // Seitl. einmündende Haltungn löschen
                MaxProfil = maxProfil,
                MaxLaenge = maxLaenge,

                // Kurze Haltungen zusammenfassen
                ProzentualeAbweichung = prozentualeAbweichung,
                MaxHaltungLaengePauschal = maxHaltungLaengePauschal,
                MaxHaltLengthSohldifferenz = maxHaltLengthSohldifferenz,
                Sohldifferenz = sohldifferenz,
                Gruppe = cmbGruppe.Text,

                BauwerkeBehalten = chkBauwerke.Checked,
                MesselementeBehalten = chkMesselemente.Checked,
                UnterschiedlicheKanalartZusammenfassen = chkKanalart.Checked,

                PruefeQuerschnitt = chkPruefeQuerschnitt.Checked,
                Skip3KantenAnKnoten = chkSkip3KantenAnKnoten.Checked,
                MehrAls1Abgehend = chkMehrAls1Abgehend.Checked,

                SeitlichEinmuendendeHaltungenLoeschen = chkDelSeitEinmHaltungen.Checked,
                KurzeHaltungenZusammenfassen = chkMergeKurzeHaltungen.Checked,
            };
            return true;
        }

        /// <summary>
        /// Shows the collected messages, using this form's icon for that display.
        /// </summary>
        private void btnInfoLog_Click(object sender, EventArgs e)
        {
            LoggerMsg.Show(Icon);
        }

        /// <summary>
        /// Runs on every close path, so the current control values are stored even if the user
        /// never started a run.
        /// </summary>
        private void FrmGrobnetzAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        #endregion

        private void chkProfilhoehe_CheckedChanged(object sender, EventArgs e)
        {
            ToggleProfil(chkProfilhoehe.Checked);
        }

        /// <summary>
        /// Read-only pair of a display name and an arbitrary tag object, both fixed when it is
        /// constructed.
        /// </summary>
        private class ComboBoxItemGruppe
        {
            private string m_strName; //Name als Anzeig des Items
            private object m_Tag; //Tag Objekt für zusätzliche Informationen

            public ComboBoxItemGruppe(string strName, object Tag)
            {
                m_strName = strName;
                m_Tag = Tag;
            }

            public object Tag
            {
                get { return m_Tag; }
            }

            public string Name
            {
                get { return m_strName; }
            }
        }

    }
}
