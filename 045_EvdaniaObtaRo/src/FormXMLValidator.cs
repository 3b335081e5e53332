using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
    /// <summary>
    /// This is a dialog for the validation of a certain XML file against a certain XSD schema.
    /// </summary>
    internal partial class FormXmlValidator : FrmSettingsBasis
    {
        /// <summary>
        /// Constructor for the dialog.
        /// </summary>
        public FormXmlValidator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the dialog that takes the name of the schema file to take as an argument.
        /// The schema setting is set invisible and the parameter strSchema is used for validation.
        /// </summary>
        /// <param name="strSchema">Name of the schema file to take for validation.</param>
        /// <exception cref="System.IO.FileNotFoundException">Thrown in case if the supplied schema file could not be found.</exception>
        public FormXmlValidator(string strSchema)
        {
            // The existence check runs before InitializeComponent, so a missing schema aborts
            // construction before any control is created.
            if (System.IO.File.Exists(strSchema) == false)
                throw new System.IO.FileNotFoundException();

            InitializeComponent();

            // These two steps must follow InitializeComponent, which creates txtSchema and
            // panelSchema. With the panel hidden the user cannot change the schema, so the path
            // passed in is the one used.
            txtSchema.Text = strSchema;
            panelSchema.Visible = false;
        }

        /// <summary>
        /// Gets and sets the schema file to be taken for validation.
        /// </summary>
        public String SchemaDatei
        {
            // The value is whatever the user typed or picked, and it is not checked until OK is
            // clicked.
            get { return txtSchema.Text; }
            set { txtSchema.Text = value; }
        }

        /// <summary>
        /// Gets the XML file to be taken for validation.
        /// </summary>
        public String XmlDatei
        {
            get { return txtXmlDatei.Text; }
        }

        /// <summary>
        /// Event handler for the Select Schema button.
        /// Shows an OpenFileDialog for selecting a schema from the file system for validation.
        /// </summary>
        /// <param name="sender">Object the event stemmed from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdSelectSchema_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Resource.DateifilterXSD;
                // The dialog itself refuses names of files that do not exist.
                dialog.CheckFileExists = true;
                dialog.FilterIndex = 0;
                dialog.Multiselect = false;
                dialog.RestoreDirectory = true;

                // The text box changes only on OK, so cancelling keeps the previous path.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtSchema.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Event handler for the select XML file button.
        /// Shows an OpenDialog for selecting the XML file for validation.
        /// </summary>
        /// <param name="sender">Object the event stemmed from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdSelectXmlFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = Resource.DateiFilterXML;
                dialog.CheckFileExists = true;
                dialog.FilterIndex = 0;
                dialog.Multiselect = false;
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtXmlDatei.Text = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Event handler for the cancel button. Closes the dialog without doing anything.
        /// </summary>
        /// <param name="sender">Object the event stemmed from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Event handler for the OK button. Closes the dialog and starts the validation process.
        /// </summary>
        /// <param name="sender">Object the event stemmed from.</param>
        /// <param name="e">Event arguments.</param>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // DialogResult.OK is set only when both paths named existing files at the moment of
            // the click. The schema is checked first, so when both are missing only the schema
            // message appears. After either message the dialog stays open.
            if (System.IO.File.Exists(txtSchema.Text) == false)
            {
                MessageBox.Show(Resource.SchemaNichtGesetzt, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (System.IO.File.Exists(txtXmlDatei.Text) == false)
            {
                MessageBox.Show(Resource.XmlDateiNichtGesetzt, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Setting DialogResult before Close makes ShowDialog return OK to the caller.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.XMLValidierungAufrufen);
        }

        private void FormXmlValidator_Shown(object sender, EventArgs e)
        {
            // Owner is assigned when the dialog is shown with an owner, so it is read here rather
            // than in the constructor.
            SetIconOfParentDialog();
        }

        /// <summary>
        /// Macht das Icon des aufrufenden Dialogs zum Icon des eigenen Dialogs, falls der
        /// aufrufende Dialog ein Icon hat.
        /// Dies ist notwendig, falls der Main-Dialog provideform auf unsichtbar gestellt wird
        /// (damit die Titelzeile im Batchmodus nicht sinnlos blinkt).
        /// </summary>
        private void SetIconOfParentDialog()
        {
            // The icon is copied only when the owner shows one. If reading it throws, the dialog
            // keeps its own icon setting.
            try
            {
                // Das try wegen externem Zugriff auf machine.config in "Owner.ShowIcon"
                if (Owner != null && Owner != null && Owner.ShowIcon)
                {
                    Icon = Owner.Icon;
                    ShowIcon = true;
                }
            }
            catch
            {
            }
        }
    }
}
