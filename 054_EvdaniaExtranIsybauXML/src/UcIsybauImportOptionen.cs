/*
 * User control for the options of an ISYBAU network import, exposed through
 * INetzImportIsybauOptionen. PreReadFile detects the norm from the file, picks the matching
 * importer, checks the schema with the user's consent, and pre-reads the collective lists into
 * m_Kollektive to fill the master-data combo. Selecting a master-data collective refills the
 * hydraulics combo with the hydraulic collectives bound to it by name. Three pairs of check boxes
 * keep at least one box of each pair checked, and the getters pass the box states and selected
 * names to the importer.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Gui.Controls;
using Evdania.Basestructures;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Combo item pairing a collective with its display text. Both combos bind to it through the
    /// strings "DisplayName" and "Object", so renaming these properties silently breaks the
    /// binding.
    /// </summary>
    class ComboObject
    {
        private KollektivInfos m_Info;
        private string m_strText;

        public ComboObject(KollektivInfos ki, string strText)
        {
            m_Info = ki;
            m_strText = strText;
        }
        public string DisplayName { get { return m_strText; } set { m_strText = value; } }
        public KollektivInfos Object { get { return m_Info; } }
    }

    public partial class UcIsybauImportOptionen : UserControl, INetzImportIsybauOptionen
    {
        /// <summary>
        /// Passed by ref to PreRead, which may fill or replace it. Clear only empties it.
        /// </summary>
        private Kollektive m_Kollektive;

        public UcIsybauImportOptionen()
        {
            InitializeComponent();
            m_Kollektive = new Kollektive();
        }

        /// <summary>
        /// Resets the file info and both combos, but keeps m_strFilename, Norm and all check boxes
        /// as they are.
        /// </summary>
        public void Clear()
        {
            m_Kollektive.Clear();
            txtDateiInfo.Text = string.Empty;
            txtInfoHydraulikdaten.Text = string.Empty;
            txtInfoStammdaten.Text = string.Empty;
            cmbStammdatenkollektive.Items.Clear();
            cmbHydraulikdatenkollektive.Items.Clear();

            SetIsybauVersionInfo(string.Empty);
        }

        /// <summary>
        /// The group's visibility follows the parsed version: it shows for any version whose enum
        /// value is at or above ISYBAU_2013. This call comes after the Norm setter in PreReadFile,
        /// so its test overrides the setter's exact 2013 test.
        /// </summary>
        private void SetIsybauVersionInfo(string versionText)
        {
            lbIsybauVersion.Text = versionText;

            var kanalVer = Evdania.Extran.IsybauXML.Enums.IsyXmlVersionString2Enum(versionText);
            gbHautflaechen.Visible = kanalVer >= IsyBauNorm.ISYBAU_2013;
            label3.Visible = !string.IsNullOrEmpty(versionText);
        }

        /// <summary>
        /// Kept for cmdCheckFile_Click. It is set before Clear, which does not reset it.
        /// </summary>
        private string m_strFilename = string.Empty;
        /// <summary>
        /// Fails in three ways: an Exception when the file is not an ISYBAU file, an
        /// EvdaniaUserCanceledException when the user rejects a file that breaks the schema, and an
        /// Exception carrying ValidationError when PreRead fails. The check button is enabled
        /// before any of these steps.
        /// </summary>
        public void PreReadFile(string strFilename)
        {
            m_strFilename = strFilename;
            cmdCheckFile.Enabled = true;

            Clear();

            string fileIsybauVersion;

            StammImporterBase stammImporter;

            IsyBauNorm? norm = null;
            {
                // The norm must come back non-null. The message in tmp is appended to the
                // exception text.
                if (StammImporterBase.TryReadIsybauVersion(strFilename, ref norm, out var tmp, out fileIsybauVersion) &&
                    norm != null)
                {
                    Norm = norm.Value;
                    SetIsybauVersionInfo(fileIsybauVersion);
                }
                else
                {
                    throw new Exception(Resources.MeldungDateiIstKeineIsybauDatei + Environment.NewLine + tmp);
                }
            }

            // Any norm other than 2006 and 2013 is read with the 2017 importer.
            if (Norm == IsyBauNorm.ISYBAU_2006)
            {
                stammImporter = new StammImporter();
            }
            else if (Norm == IsyBauNorm.ISYBAU_2013)
            {
                stammImporter = new Evdania.Extran.IsybauXML.ImportStamm2013.StammImporter2013();
            }
            else
            {
                stammImporter = new Evdania.Extran.IsybauXML.ImportStamm2013.StammImporter2017();
            }


            // Validation runs on the path before Open, so a schema error is reported before any
            // reading.
            stammImporter.Validate(strFilename);
            if (!stammImporter.IsValid)
            {
                // A schema error does not stop the import by itself. Answering Yes goes on with
                // the invalid file, and No cancels through EvdaniaUserCanceledException.
                if (MessageBox.Show(this, Resources.MeldungSchemaFehler1 +
                    "\t\n" + Resources.MeldungSchemaFehler2 + " : " + stammImporter.ValidationError + "\t\n\t\n" +
                    Resources.MeldungSchemaFehler3, "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    throw new EvdaniaUserCanceledException();
                }
            }

            stammImporter.Open(strFilename, Norm);

            if (stammImporter.PreRead(ref m_Kollektive))
            {
                cmbStammdatenkollektive.Items.Clear();
                cmbHydraulikdatenkollektive.Items.Clear();
                foreach (KollektivInfos ki in m_Kollektive.StammdatenKollektive)
                {
                    cmbStammdatenkollektive.Items.Add(new ComboObject(ki, ki.Name));
                }
                cmbStammdatenkollektive.DisplayMember = "DisplayName";
                cmbStammdatenkollektive.ValueMember = "Object";

                txtDateiInfo.Text = m_Kollektive.GetInfo();
                // With no master-data collectives, the combo stays empty and StammdatenKollektiv
                // returns an empty string.
                if (m_Kollektive.StammdatenKollektive.Count == 0)
                {
                    MessageBox.Show(this, Resources.KeineStammdaten, "");
                    return;
                }
                else
                {
                    try
                    {
                        // Setting the index fires cmbStammdatenkollektive_SelectedIndexChanged,
                        // which fills the hydraulics combo. That is why the count check below can
                        // find items. Exceptions from these handlers are swallowed.
                        cmbStammdatenkollektive.SelectedIndex = 0;
                        if (cmbHydraulikdatenkollektive.Items.Count > 0)
                        {
                            cmbHydraulikdatenkollektive.SelectedIndex = 0;
                        }
                    }
                    catch { }
                }
            }
            else
            {
                throw new Exception(stammImporter.ValidationError);
            }
        }

        private void cmbHydraulikdatenkollektive_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = cmbHydraulikdatenkollektive.SelectedIndex;
            // Clearing the items sets the index to -1. Such a change is ignored here, so the info
            // text keeps its last value.
            if (iIndex >= 0)
            {
                txtInfoHydraulikdaten.Text = ((ComboObject)cmbHydraulikdatenkollektive.Items[iIndex]).Object.GetInfo();
            }
        }

        /// <summary>
        /// The setter shows the main-area group only for exactly ISYBAU_2013.
        /// </summary>
        [System.ComponentModel.Category("EVDANIA"), System.ComponentModel.Description("Isybau Norm (2006 oder 2013)"),
            System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public IsyBauNorm Norm { get { return m_IsyBauNorm; } set { m_IsyBauNorm = value; gbHautflaechen.Visible = (m_IsyBauNorm == IsyBauNorm.ISYBAU_2013); } }
        private IsyBauNorm m_IsyBauNorm = IsyBauNorm.ISYBAU_2006;

        /// <summary>
        /// Returns the combo text, which is the collective's Name through DisplayName.
        /// </summary>
        public string StammdatenKollektiv
        {
            get
            {
                if (cmbStammdatenkollektive.SelectedIndex >= 0)
                {
                    return cmbStammdatenkollektive.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool ApAlsSchachtWennAnHaltung
        {
            get { return chkImportAPsAnKanten.Checked; }
        }
        public bool HauptFlImportEinzel
        {
            get { return chkHauptImportEinzel.Checked; }
        }
        public bool HauptFlImportSammel
        {
            get { return chkHauptImportSammel.Checked; }
        }
        public bool HmGImportEinzeflflaechenInAg
        {
            get { return chkHmGImportBefEinzelflaechenAg.Checked; }
        }
        public bool HmGImportSammelflaechenInAg
        {
            get { return chkHmGImportBefSammelflaechenAg.Checked; }
        }
        public bool HoGImportEinzelflflaechen
        {
            get { return chkHoGImportEinzelflaechen.Checked; }
        }
        public bool HoGImportSammelflaechen
        {
            get { return chkHoGImportSammelflaechen.Checked; }
        }
        public string HydraulikdatenKollektiv
        {
            get
            {
                if (cmbHydraulikdatenkollektive.SelectedIndex >= 0)
                {
                    return cmbHydraulikdatenkollektive.Text;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public bool ProfilNrBeibehalten
        {
            get { return chkKeepProfilIds.Checked; }
        }
        // This control offers neither option (they belong to the 2024 import): both stay off.
        public bool AbflussparameterErzeugen => false;
        public bool RealeProfilgeometrien => false;

        /// <summary>
        /// The hydraulics combo is always cleared and refilled with each hydraulic collective whose
        /// StammNameHydrKollektiv equals the selected text. After a user change, none of them is
        /// selected until the user picks one, so HydraulikdatenKollektiv returns empty.
        /// </summary>
        private void cmbStammdatenkollektive_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Hier Text aller Stammdatenkollektive (cmbStammdatenkollektive) auslesen und ermitteln, welche darunter liegenden Hydraulikkollektive dazu passen
            //diese in cmbHydraulikdatenkollektive eintragen

            int iIndex = cmbStammdatenkollektive.SelectedIndex;
            if (iIndex >= 0)
            {
                txtInfoStammdaten.Text = ((ComboObject)cmbStammdatenkollektive.Items[iIndex]).Object.GetInfo();
            }

            cmbHydraulikdatenkollektive.Items.Clear();
            if (m_Kollektive.HydraulikKollektive.Count > 0)
            {
                foreach (KollektivInfos ki in m_Kollektive.HydraulikKollektive)
                {
                    if (ki.StammNameHydrKollektiv == cmbStammdatenkollektive.Text)
                    {
                        cmbHydraulikdatenkollektive.Items.Add(new ComboObject(ki, ki.Name));
                    }
                }
                cmbHydraulikdatenkollektive.DisplayMember = "DisplayName";
                cmbHydraulikdatenkollektive.ValueMember = "Object";
            }
        }

        /// <summary>
        /// The schema path comes from a settings format string filled with the startup path and
        /// chosen by Norm; any norm other than 2013 and 2006 takes the 2017 schema. Any exception,
        /// including a missing schema, ends in the FehlerDateiLesen message. The cursor is reset on
        /// both paths.
        /// </summary>
        private void cmdCheckFile_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            string strSchema = string.Empty;
            if (Norm == IsyBauNorm.ISYBAU_2013)
            {
                strSchema = string.Format(Settings.Default.IsyBau2013Schema, Evdania.Gui.Controls.HelperClassGeneral.StartupPath);
            }
            else if (Norm == IsyBauNorm.ISYBAU_2006)
            {
                strSchema = string.Format(Settings.Default.IsyBau2006Schema, Evdania.Gui.Controls.HelperClassGeneral.StartupPath);
            }
            else
            {
                strSchema = string.Format(Settings.Default.IsyBau2017Schema, Evdania.Gui.Controls.HelperClassGeneral.StartupPath);
            }

            try
            {
                Evdania.ObtaRo.XmlValidator validator = new Evdania.ObtaRo.XmlValidator(strSchema, m_strFilename);
                bool bValid = validator.Validate();
                this.Cursor = Cursors.Default;

                if (!bValid)
                {
                    // The error dialog gets the parent as owner only when the control sits
                    // directly on a Form.
                    if (this.Parent is Form)
                        validator.ShowErrorDialog(this.Parent as Form);
                    else
                        validator.ShowErrorDialog();
                }
                else
                {
                    MessageBox.Show(this, Resources.KeineFehler, string.Empty);
                }
            }
            catch (Exception )
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(this, Resources.FehlerDateiLesen, string.Empty);
            }
        }

        /// <summary>
        /// Unchecking one box checks its partner, so each pair keeps at least one box checked.
        /// Setting the partner to true fires its handler, which does nothing because that box is
        /// checked, so there is no loop. Example: with both boxes checked, unchecking Einzel leaves
        /// Sammel on; unchecking Sammel next re-checks Einzel.
        /// </summary>
        private void chkHoGImportEinzelflaechen_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHoGImportEinzelflaechen.Checked == false)
            {
                chkHoGImportSammelflaechen.Checked = true;
            }
        }

        private void chkHoGImportSammelflaechen_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHoGImportSammelflaechen.Checked == false)
            {
                chkHoGImportEinzelflaechen.Checked = true;
            }
        }

        /// <summary>
        /// Same pairing rule for the two boxes of the second group.
        /// </summary>
        private void chkHmGImportBefEinzelflaechenAg_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHmGImportBefEinzelflaechenAg.Checked == false)
            {
                chkHmGImportBefSammelflaechenAg.Checked = true;
            }
        }

        private void chkHmGImportBefSammelflaechenAg_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHmGImportBefSammelflaechenAg.Checked == false)
            {
                chkHmGImportBefEinzelflaechenAg.Checked = true;
            }
        }

        /// <summary>
        /// Same pairing rule for the main-area boxes.
        /// </summary>
        private void chkHauptImportSammel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHauptImportSammel.Checked == false)
            {
                chkHauptImportEinzel.Checked = true;
            }
        }

        private void chkHauptImportEinzel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHauptImportEinzel.Checked == false)
            {
                chkHauptImportSammel.Checked = true;
            }
        }
    }
}
