/*
 * A dialog that imports colourings from a file chosen in the filename control into the target
 * query given to the constructor. Clicking Import first checks that the name is not empty and
 * differs from the target's Filename. It then opens the file as a DirectDatabase and checks that
 * both colouring tables answer a max(ID) query. Finally it runs ImportEinfaerbungen, with a
 * handler that appends a line to the read-only result box for each reported read or write step.
 * IsAcad is handed to the importer, so it has to be set before the button is clicked. The database
 * is closed in a finally block.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

namespace Evdania.Gui.Forms
{
    public partial class FrmEinfaerbenImport : Controls.FrmBasis
    {
        #region Member

        /// <summary>
        /// The target of the import. Its Filename is compared with the chosen file so that a file
        /// is not imported into itself.
        /// </summary>
        private EinfaerbungAbfrage abfrage;

        private bool _isAcad;

        #endregion

        #region Properties

        /// <summary>
        /// Passed unchanged to ImportEinfaerbungen, which uses it when creating the condition
        /// tables.
        /// </summary>
        public bool IsAcad
        {
            get { return _isAcad; }
            set { _isAcad = value; }
        }

        /// <summary>
        /// Set only to true, by btnImport_Click after a run that returned true. A later failed run
        /// leaves it unchanged.
        /// </summary>
        public bool ImportErfolgreich { get; private set; }

        #endregion

        #region Konstruktoren

        public FrmEinfaerbenImport(EinfaerbungAbfrage abfrage)
        {
            InitializeComponent();

            txtDateiname.Filter = Properties.Resources.ImportFilterIdbf;
            this.abfrage = abfrage;
        }

        #endregion

        #region Import

        private bool ImportEinfaerbungen(string fileName)
        {
            // Each run starts with an empty result box, so messages from an earlier attempt are
            // not mixed in.
            tbResult.Clear();
            AddLine(Properties.Resources.ImportEinfaerbungenStart + fileName);
            bool result = false;
            DirectDatabase directDatabase = new DirectDatabase();

            try
            {
                string message = String.Empty;
                // Opening the file, the table check and the import share one try block. A file
                // that cannot be opened or read therefore ends in the generic read-error line
                // below.
                directDatabase.Open(fileName);
                if (Check(directDatabase, ref message))
                {
                    EinfaerbungAbfrage sourceAbfrage = new IdbfEinfaerbungAbfrage(directDatabase);
                    ImportEinfaerbungen import = new ImportEinfaerbungen(sourceAbfrage, abfrage, IsAcad);
                    import.EinfaerbungenVerarbeitung += OnEinfaerbungenVerarbeitet;
                    // Execute fills message only when the source list cannot be read. Outcomes for
                    // single colourings arrive through OnEinfaerbungenVerarbeitet instead.
                    result = import.Execute(ref message);
                    if (result)
                    {
                        AddResultLine(import.Result);

                    }
                    else
                    {
                        AddLine(message);
                    }
                    import.EinfaerbungenVerarbeitung -= OnEinfaerbungenVerarbeitet;
                }
                else
                {
                    AddLine(message);
                }
            }
            catch (Exception e)
            {
                AddLine(String.Format(Properties.Resources.ImportEinfaerbungenDateiLesefehler, fileName));
                Log.Message(e);
            }
            finally
            {
                // Closing in finally releases the source file even after an exception.
                directDatabase.Close();
            }

            return result;
        }

        /// <summary>
        /// Chooses one of four status texts from the read/successfull pair. For example, read=false
        /// with successfull=true gives the "written" text, and read=true with successfull=false
        /// gives the "not read" text.
        /// </summary>
        private void OnEinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull)
        {
            string successString = String.Empty;
            if (successfull)
            {
                successString = read ? Properties.Resources.ImportEinfaerbungenErfolgreichGelesen : Properties.Resources.ImportEinfaerbungenErfolgreichGeschrieben;
            }
            else
            {
                successString = read ? Properties.Resources.ImportEinfaerbungenNichtGelesen : Properties.Resources.ImportEinfaerbungenNichtGeschrieben; 
            }
            
            string message = String.Format(Properties.Resources.ImportEinfaerbungenMeldung, einfaerbung.Internername, successString);
            AddLine(message);
        }

        /// <summary>
        /// Validates the chosen name before any file is opened. It returns false with a message for
        /// an empty name or for the target's own file.
        /// </summary>
        private bool Check(string filename, ref string message)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(filename))
            {
                if (filename != abfrage.Filename)
                {
                    result = true;
                }
                else
                {
                    message = Properties.Resources.ImportEinfaerbungenGleicherDateiname;
                }
            }
            else
            {
                message = Properties.Resources.ImportEinfaerbungenLeererDateiname;
            }
            return result;
        }

        private bool Check(DirectDatabase directDatabase, ref string message)
        {
            bool result = false;
            // && stops at the first failing probe, so the einfaerbung table is only queried if
            // einfaerbebedingung could be read.
            if (DatabaseTools.CheckTable(directDatabase, "einfaerbebedingung", "ID") &&
                DatabaseTools.CheckTable(directDatabase, "einfaerbung", "ID"))
            {
                result = true;
            }
            else
            {
                message = Properties.Resources.ImportEinfaerbungenDateiOhneEinfaerbungen;
            }
            return result;
        }

        private void AddResultLine(ImportEinfaerbungen.ImportResult result)
        {
            string line = "";
            // PadLeft on an empty string yields a run of 20 dashes. A run of 20 equals signs
            // closes the summary below.
            AddLine(line.PadLeft(20, '-'));
            // Number is the sum of successes and both error counts, as computed in ImportResult.
            AddLine(Properties.Resources.ImportEinfaerbungenGesamt + result.Number);
            AddLine(Properties.Resources.ImportEinfaerbungenFehler + result.Errors);
            AddLine(Properties.Resources.ImportEinfaerbungenErfolgreich + result.Successes);
            AddLine(Properties.Resources.ImportEinfaerbungenDauer + result.Duration.ToString());
            AddLine(line.PadLeft(20, '='));
        }

        private void AddLine(string message)
        {
            tbResult.AppendText(message + Environment.NewLine);
        }

        #endregion
        #region Eventhandling

        private void btnImport_Click(object sender, EventArgs e)
        {
            string message = string.Empty;
            // The filename checks run first, so a warning box appears without touching any
            // database.
            if(Check(txtDateiname.Filename, ref message))
            {
                if (ImportEinfaerbungen(txtDateiname.Filename))
                {
                    ImportErfolgreich = true;
                }
            }
            else
            {
                // The dialog uses the form's own title as its caption.
                MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Closing does not reset ImportErfolgreich, so the caller can read it afterwards.
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at the topic for this import.
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.Gui.Controls.EvdaniaHelp.HelpFile, HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.ImportEinfaerbungen);          
        }

        #endregion
    }
}
