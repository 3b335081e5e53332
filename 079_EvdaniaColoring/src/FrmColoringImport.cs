/*
 * Copies colorings of one category from a separately chosen model or result database into the
 * target reached through IEinfaerbungReadWrite, logging each step in the read-only result box.
 * Both public constructors run the private one first, which sets up the file picker and labels;
 * they differ only in whether one subcategory or a list of them is imported. On an import click
 * the filename is checked, the source database is opened and checked for the coloring tables and a
 * matching mode, then each subcategory is read, cleaned, listed and written to the target. After a
 * successful import, ImportErfolgreich is set and the source file is remembered in a static
 * dictionary, so later dialogs for the same target start on that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Coloring.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;
using File = System.IO.File;

namespace Evdania.Coloring
{
    public partial class FrmColoringImport : FrmBasis
    {
        /// <summary>
        /// Target that receives the imported colorings; its FileName() and Modus also form the key
        /// for the remembered source file.
        /// </summary>
        private readonly IEinfaerbungReadWrite _readWriteTarget;

        /// <summary>
        /// Speichert, welche Datei bei jeder Session mit welcher Datei referenziert
        /// wird. So wird verhindert, dass man mehrmals die selbe Datei wählt und diese
        /// bei jedem Import aufs neue, erneut auswählen muss.
        /// </summary>
        private static readonly Dictionary<string, FileInfo> DictImportDatei = new Dictionary<string, FileInfo>();
        /// <summary>
        /// Exactly one of _subKategorie and _listSubKategories is set, depending on the public
        /// constructor used, and that choice selects the Import overload in ImportEinfaerbungen.
        /// </summary>
        private readonly EKategorie _kategorie;
        private readonly ESubKategorie? _subKategorie;
        private readonly List<ESubKategorie> _listSubKategories;

        /// <summary>
        /// File name and mode are concatenated, so the same database file opened in two modes keeps
        /// a separate remembered source file.
        /// </summary>
        private string GetKey(IEinfaerbungReadWrite readWriteTarget)
        {
            return readWriteTarget.FileName() + readWriteTarget.Modus;
        }

        /// <summary>
        /// Set to true after any successful import and never reset while the form lives; the dialog
        /// stays open, so callers read this after closing.
        /// </summary>
        public bool ImportErfolgreich { get; private set; }

        #region Construktoren

        /// <summary>
        /// With a list there is no single subcategory to show, so the selection label pair is
        /// hidden.
        /// </summary>
        public FrmColoringImport(
            IEinfaerbungReadWrite readWriteTarget,
            EKategorie kategorie, List<ESubKategorie> listSubKategories)
            : this(readWriteTarget, kategorie)
        {
            _listSubKategories = listSubKategories;
            lblAuswahl.Visible = false;
            lblAuswahlErgebnis.Visible = false;
        }

        public FrmColoringImport(
            IEinfaerbungReadWrite readWriteTarget,
            EKategorie kategorie, ESubKategorie subKategorie)
            : this(readWriteTarget, kategorie)
        {
            _subKategorie = subKategorie;
            // The Value access is safe here because the field was assigned on the line above.
            lblAuswahlErgebnis.Text = SubKategorie.DisplayName(_subKategorie.Value);
        }

        /// <summary>
        /// Runs before the public constructors' bodies, so InitializeComponent has created the
        /// labels they change.
        /// </summary>
        private FrmColoringImport(IEinfaerbungReadWrite readWriteTarget, EKategorie kategorie)
        {
            _kategorie = kategorie;
            _readWriteTarget = readWriteTarget;
            InitializeComponent();
            txtDateiname.Filter = EvdaniaInfo.ModelOrResultDatabaseFilter;
            //Wenn eine andere Datei ausgewählt wurde, diese im Dialog auswählen
            var importFile = DictImportDatei.ContainsKey(GetKey(readWriteTarget)) 
                ? DictImportDatei[GetKey(readWriteTarget)] : null;
            // A remembered file is reused only while it still exists on disk; otherwise browsing
            // starts in the target database's directory.
            if (importFile is { Exists: true })
                txtDateiname.Filename = DictImportDatei[GetKey(readWriteTarget)].FullName;
            else
                //Ansonsten einfach das Verzeichnis der Ziel-Datei im Dialog auswählen
                txtDateiname.InitialDirectory = new FileInfo(readWriteTarget.FileName()).DirectoryName;

            lblModeErgebnis.Text = readWriteTarget.Modus;
            var file = new FileInfo(readWriteTarget.FileName());
            lblDateiErgebnis.Text = file.Name;
            toolTip1.SetToolTip(lblDateiErgebnis, file.FullName);
            lblKategorieErgebnis.Text = Kategorie.DisplayName(kategorie);
            // Appends the kind of target database to the designer text; only result databases also
            // show their mode.
            lblDateiname.Text += @" " + (readWriteTarget.IsModelldatenbank()
                ? Resources.Modelldatenbank
                : Resources.Ergebnisdatenbank + " (" + readWriteTarget.Modus + ")");
            SetVisibleDateiLabels(true);
        }

        #endregion Construktoren

        private void SetVisibleDateiLabels(bool onOff)
        {
            lblDatei.Visible = onOff;
            lblDateiErgebnis.Visible = onOff;
            lblArt.Visible = onOff;
            lblModeErgebnis.Visible = onOff;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ImportEinfaerbungen);
        }

        /// <summary>
        /// Fails on an empty name and on the target's own file, so a database is never imported
        /// into itself; message is written only on failure.
        /// </summary>
        private bool Check(string filename, ref string message)
        {
            var result = false;
            if (!string.IsNullOrEmpty(filename))
            {
                if (filename != _readWriteTarget.FileName())
                    result = true;
                else
                    message = Resources.ImportEinfaerbungenGleicherDateiname;
            }
            else
                message = Resources.ImportEinfaerbungenLeererDateiname;
            return result;
        }

        /// <summary>
        /// The source counts as a coloring database only if both coloring tables exist with an ID
        /// column.
        /// </summary>
        private bool Check(DirectDatabase directDatabase, ref string message)
        {
            var result = false;
            if (DatabaseTools.CheckTable(directDatabase, "einfaerbebedingung2", "ID") &&
               DatabaseTools.CheckTable(directDatabase, "einfaerbung2", "ID"))
                result = true;
            else
                message = Resources.ImportEinfaerbungenDateiOhneEinfaerbungen;
            return result;
        }

        private void AddLine(string message)
        {
            tbResult.AppendText(message + Environment.NewLine);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            var message = string.Empty;
            if (Check(txtDateiname.Filename, ref message))
            {
                var importFile = new FileInfo(txtDateiname.Filename);
                if (ImportEinfaerbungen(txtDateiname.Filename))
                {
                    ImportErfolgreich = true;
                    // The source file is remembered only after a successful import, not when
                    // validation or import fails.
                    DictImportDatei[GetKey(_readWriteTarget)] = importFile;
                }
            }
            else
                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Returns false on any failure; the finally block closes the source database on every
        /// path, including the early return for an unsuitable mode.
        /// </summary>
        private bool ImportEinfaerbungen(string fileName)
        {
            tbResult.Clear();
            AddLine(Resources.ImportEinfaerbungenStart + fileName);

            var result = false;
            var directDatabase = new DirectDatabase();
            try
            {
                var message = string.Empty;
                directDatabase.Open(fileName);
                if (Check(directDatabase, ref message))
                {
                    //Mode bestimmen
                    var mode = _readWriteTarget.Modus == "BESTAND" ? "HE-Modell" : _readWriteTarget.Modus;
                    // No program info for the mode means the source holds no data of that kind, so
                    // the import stops before anything is read.
                    if (directDatabase.GetProgInfo(mode) == null)
                    {
                        AddLine(Resources.ImportEinfaerbenUnpassendeDaten + ": " + Resources.Art + " = " + mode);
                        return false;
                    }

                    var sourceReadWrite = new EinfaerbungReadWriteDirect(directDatabase, mode);
                    DatabaseTools.LogMessage = Evdania.IO.Logger.Log.Message;
                    if (_subKategorie != null)
                        result = Import(sourceReadWrite, _kategorie, (ESubKategorie)_subKategorie);
                    else
                        result = Import(sourceReadWrite, _kategorie, _listSubKategories);
                }
                else
                    AddLine(message);
            }
            catch (Exception ex)
            {
                // Errors from opening, reading or writing land here; result keeps its earlier
                // value, which is false unless Import had already returned.
                AddLine(string.Format(Resources.ImportEinfaerbungenDateiLesefehler, fileName));
                Evdania.IO.Logger.Log.Message(ex);
            }
            finally
            {
                directDatabase.Close();
            }
            return result;
        }

        /// <summary>
        /// Every subcategory is processed, because ForEach does not stop early; the result is true
        /// if any of them had colorings. Example: for [A, B] where only B has entries, A adds
        /// nothing and B sets result to true.
        /// </summary>
        private bool Import(EinfaerbungReadWriteDirect sourceReadWrite, EKategorie kategorie, List<ESubKategorie> liste)
        {
            // Einfärbung verarbeiten
            var result = false;
            liste.ForEach(ent =>
            {
                if (ImportSubKategorie(sourceReadWrite, kategorie, ent))
                    result = true;
            });

            if (!result)
                AddLine(Resources.KeineZuImportieredeEinfaerbung);
            return result;
        }

        private bool Import(EinfaerbungReadWriteDirect sourceReadWrite, EKategorie kategorie, ESubKategorie subKategorie)
        {
            // Einfaerbung verarbeiten
            if (ImportSubKategorie(sourceReadWrite, _kategorie, subKategorie))
            {
                return true;
            }

            // The subcategory is shown by its enum name here, not by its display name.
            AddLine(subKategorie + ": " + Resources.KeineEinfaerbungVorhanden);
            return false;
        }

        /// <summary>
        /// Returns true whenever the source held any entries, even if all of them were later
        /// removed as having no conditions; then nothing is written and the summary line reports 0.
        /// </summary>
        private bool ImportSubKategorie(
            EinfaerbungReadWriteDirect sourceReadWrite, EKategorie kategorie,
            ESubKategorie subKategorie)
        {
            var result = false;
            var einfaerbungen = sourceReadWrite.Read(kategorie, subKategorie);
            if (einfaerbungen.ListEinfaerbungen != null && einfaerbungen.ListEinfaerbungen.Count != 0)
            {
                // we have some freaks in the old databases: remove them
                for (var i = einfaerbungen.ListEinfaerbungen.Count - 1; i >= 0; i--)
                {
                    if (einfaerbungen.ListEinfaerbungen[i].EinfaerbeBedingungen == null ||
                        einfaerbungen.ListEinfaerbungen[i].EinfaerbeBedingungen.Count == 0)
                    {
                        einfaerbungen.ListEinfaerbungen.RemoveAt(i);
                    }
                }
                if (einfaerbungen.ListEinfaerbungen.Count != 0)
                {
                    einfaerbungen.ListEinfaerbungen.ForEach(einf =>
                        {
                            // Falls back to the internal name when the display name is empty or
                            // whitespace.
                            if (!string.IsNullOrWhiteSpace(einf.DisplayName))
                                AddLine(einf.DisplayName);
                            else
                                AddLine(einf.InternerName);
                        });
                    // Written only when at least one coloring with conditions remains.
                    _readWriteTarget.Write(einfaerbungen, kategorie, subKategorie);
                }
                else
                {
                    AddLine(Resources.KeineEinfaerbungVorhanden);
                }

                // The count is taken after removal, so it shows how many colorings were actually
                // written.
                AddLine(SubKategorie.DisplayName(subKategorie) + @" " + string.Format(Resources.EinfaerbungenImportiert, einfaerbungen.ListEinfaerbungen.Count));
                result = true;
            }
            return result;
        }
    }
}
