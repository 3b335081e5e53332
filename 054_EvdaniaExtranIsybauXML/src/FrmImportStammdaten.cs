/*
 * Dialog that gathers the settings for an ISYBAU XML master-data import: a source XML file, a
 * target result database, a norm edition and the options held by the embedded options control.
 * When the user picks a file, the norm currently selected in the combo is pushed into the options
 * control, which then pre-reads that file. Changing the combo afterwards also updates the
 * control's norm. OK closes the dialog with DialogResult.OK only once a file, a database and a
 * master-data collective are set. The caller then reads the results through the read-only
 * properties, most of which pass straight through to the options control.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Basestructures;

namespace Evdania.Extran.IsybauXML
{
    public partial class FrmImportStammdaten : FrmBasis
    {
        /// <summary>
        /// Erzeugung der grafischen Oberfläche
        /// </summary>
        public FrmImportStammdaten()
        {
            InitializeComponent();
            // The combo lists every IsyBauNorm value. Selecting the first entry gives Norm a value
            // to cast from the start.
            // (each edition once: the enum holds further names of the editions)
            this.cmbFormat.DataSource = Enum.GetValues(typeof(IsyBauNorm)).Cast<IsyBauNorm>().Distinct().ToList();
            this.cmbFormat.SelectedIndex = 0;
            
        }

        public string Datenbank
        {
            get
            {
                return this.txtDatenbank.Text;
            }
            set
            {
                this.txtDatenbank.Text = value;
            }
        }

        public IsyBauNorm Norm
        {
            get
            {
                // DataSource is a plain list of IsyBauNorm with no ValueMember, so SelectedValue
                // is the boxed enum itself. The constructor selects index 0, so the cast has a
                // value from the start.
                return (IsyBauNorm)this.cmbFormat.SelectedValue;
            }
        }

        /// <summary>
        /// Auswählen der Erfassungsdatei
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdDatei_Click(object sender, EventArgs e)
        {
            OpenFileDialog f = new OpenFileDialog();
            f.Multiselect = false;
            f.CheckFileExists = true;
            f.Filter = Properties.Resources.DateiFilterXML;
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    this.txtDateiname.Text = f.FileName;
                    // The norm is handed to the control before PreReadFile runs, so the control
                    // holds the current combo selection while it reads the file.
                    this.ucOptionen.Norm = (IsyBauNorm)this.cmbFormat.SelectedValue;
                    this.ucOptionen.PreReadFile(f.FileName);
                }
                catch (EvdaniaUserCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // The cursor is reset before the message box so the wait cursor is not shown
                    // while the message is open.
                    this.Cursor = Cursors.Default;

                    // Clearing the name makes cmdOK_Click refuse to continue with a file whose
                    // pre-read failed.
                    this.txtDateiname.Text = string.Empty;
                    MessageBox.Show(this, ex.Message, string.Empty);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Liefert das angegebenen Stammdatenkollektiv.
        /// </summary>
        public string StammdatenKollektiv
        {
            get
            {
                return this.ucOptionen.StammdatenKollektiv;
            }
        }

        /// <summary>
        /// Liefert das angegebenen hydraulische Kollektiv.
        /// </summary>
        public string HydraulikdatenKollektiv
            {
            get
            {
                return this.ucOptionen.HydraulikdatenKollektiv;
            }
        }

        /// <summary>
        /// Flag, ob Profilnummern beibehalten werden sollen.
        /// </summary>
        public bool ProfilNrBeibehalten
        {
            get
            {
                return this.ucOptionen.ProfilNrBeibehalten;
            }
        }

        /// <summary>
        /// Flag, ob AP als Schacht importiert werden sollen wenn sie an einer Haltung hängen.
        /// </summary>
        public bool ApAlsSchachtWennAnHaltung
        {
            get
            {
                return this.ucOptionen.ApAlsSchachtWennAnHaltung;
            }
        }

        /// <summary>
        /// These flags and the other option properties are read from the options control on each
        /// access. They return whatever the control holds at the moment the caller asks.
        /// </summary>
        public bool HmGImportEinzeflflaechenInAg
        {
            get
            {
                return this.ucOptionen.HmGImportEinzeflflaechenInAg;
            }
        }
        public bool HmGImportSammelflaechenInAg
        {
            get
            {
                return this.ucOptionen.HmGImportSammelflaechenInAg;
            }
        }

        public bool HoGImportEinzelflflaechen
        {
            get
            {
                return this.ucOptionen.HoGImportEinzelflflaechen;
            }
        }
        public bool HoGImportSammelflaechen
        {
            get
            {
                return this.ucOptionen.HoGImportSammelflaechen;
            }
        }


        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The checks run in order: source file, target database, then master-data collective.
            // The first one that is missing shows its message and keeps the dialog open. The file
            // name is trimmed, so a name of only spaces counts as empty; the database name is not
            // trimmed.
            if (string.IsNullOrEmpty(this.txtDateiname.Text.Trim()))
            {
                MessageBox.Show(this, Properties.Resources.KeineDatei, "");
                return;
            }

            if (string.IsNullOrEmpty(this.txtDatenbank.Text))
            {
                MessageBox.Show(this, Properties.Resources.KeineZielDatei, "");
                return;
            }
            if (string.IsNullOrEmpty(this.ucOptionen.StammdatenKollektiv))
            {
                MessageBox.Show(this, Properties.Resources.KeinStammkollektiv, "");
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.ISYBAU2006DatenImportieren);
        }

        /// <summary>
        /// Liefert die Erfassungsdatei
        /// </summary>
        public string DateiName
        {
            get
            {
                return this.txtDateiname.Text;
            }
        }

        private void cmdSelectDatenbank_Click(object sender, EventArgs e)
        {
            SaveFileDialog f = new SaveFileDialog();
            // CheckFileExists is false so a database that does not exist yet can be named as the
            // target.
            f.CheckFileExists = false;

            f.Filter = EvdaniaInfo.ResultDatabaseFilter;
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.txtDatenbank.Text = f.FileName;
            }
        }

        private void ucOptionen_Load(object sender, EventArgs e)
        {

        }

        private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This keeps the control's norm in step with the combo. A file that was already
            // pre-read is not read again here.
            this.ucOptionen.Norm = (IsyBauNorm)this.cmbFormat.SelectedValue;
        }

    }
}
