/*
 * Reads a fixed-column text control file into a new control parameter set and attaches it to the
 * given EXTRAN parameter object. ReadFile checks the header version and reads the pipe names,
 * paths, time step and detail flag. It then reads two counted blocks: measurement elements, then
 * control elements. Each control element is looked up by name among the model objects in the
 * system, and missing ones are reported to the validator. While reading, a handler on the
 * validator's ValidationFailed event sets the error flag and stamps the reader's current row on
 * each result. Close releases the reader and clears the field.
 */
#region Namensraum

using System;
using System.IO;
using System.Text;
using System.Xml;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;

#endregion Namensraum

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Datenimport für das EXTRAN-Modell (EXTRAN.BLO).
    /// </summary>
    public class ImportControlExt : ImportBasis
    {
        #region Attribute

        /// <summary>
        /// EXTRAN.BLOK-Datei.
        /// </summary>
        private FortranReaderMitException datei;

        /// <summary>
        /// Datenobjekt mit Parametern der EXTRAN-Anwendung.
        /// </summary>
        private ExtranParametersatzDO extpar;

        /// <summary>
        /// Schalter, ob Datei nach dem Import gelöscht wird.
        /// </summary>
        private bool dateiLoeschen;

        #endregion Attribute

        #region Konstruktor

        /// <summary>
        /// Initialisierung der Importklasse für EXTRAN.BLO.
        /// </summary>
        /// <param name="dateiname">Name und Pfad der Datei</param>
        /// <param name="deleteFile">Schalter, ob Datei nach dem Import gelöscht wird.</param>
        /// <param name="system">Verweis auf System.</param>
        /// <param name="extpar">Datenobjekt mit Parametern der EXTRAN-Anwendung.</param>
        public ImportControlExt(string dateiname, bool deleteFile, EvdaniaSystem system, ExtranParametersatzDO extpar)
            : base(dateiname, system)
        {
            // Read only at the end of ReadFile; when true, the import file is removed after a
            // completed read.
            this.dateiLoeschen = deleteFile;
            // ReadFile writes its result into this object only after every line has been read, so
            // an exception during reading leaves its ControlParameter as it was.
            this.extpar = extpar;
        }

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// Zu importierende Datei einlesen und Bild des Berechnungsnetzes erzeugen.
        /// </summary>
        protected override void ReadFile()
        {
            // If the file is not found under the given name, the directory hint is tried first.
            if (!File.Exists(Dateiname))
            {
                UseDirectoryHint();
            }

            // The second check covers the case where the hint did not lead to an existing file;
            // only then is the import aborted.
            if (!File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(string.Format(Resources.ControlExtDateiExistiertNicht, Dateiname));
            }

            // The file is first opened with the system default encoding just to read the header
            // line. Only the two exact header strings are accepted, so any extra character rejects
            // the file.
            this.datei = new FortranReaderMitException(Dateiname, Encoding.Default);
            string Version = datei.CurrentLine;
            if (Version != "EVDANIA STEUERUNG EXTRANPARAMETER 8.3" && Version != "EVDANIA STEUERUNG EXTRANPARAMETER 8.6")
            {
                throw new EvdaniaImportException(string.Format(Resources.KeineControlExtDatei, Dateiname));
            }
            // Version 8.6 files are reopened as UTF-8 so that names and paths decode correctly.
            // The new reader starts again at the header line, which the following NextLine skips.
            if (Version == "EVDANIA STEUERUNG EXTRANPARAMETER 8.6")
            {
                datei.Close();
                datei = new FortranReaderMitException(Dateiname, Encoding.UTF8);
            }

            // Subscribed before any entity is created or validated so every message gets a row
            // number; it is removed again near the end of ReadFile.
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(ImportControlExt_ValidationFailed);
            // Moves past the header; the next advance skips one further line that is not
            // evaluated.
            datei.NextLine();

            datei.NextLine();

            ControlExtranParametersatzDO controlParametersatz = extranSystem.CreateEntity<ControlExtranParametersatzDO>();

            controlParametersatz.NamedPipeLesen = datei.A(80).TrimEnd();
            datei.NextLine();
            controlParametersatz.NamedPipeSchreiben = datei.A(80).Trim();
            datei.NextLine();
            // The stored value is only the directory: the path from the file is made absolute
            // against the current working directory, so "ctrl\run.par" with working directory
            // C:\work yields C:\work\ctrl.
            controlParametersatz.Path2Control = Path.GetDirectoryName(Path.GetFullPath(datei.A(255).Trim()));
            datei.NextLine();
            controlParametersatz.ControlParFile = datei.A(255).Trim();
            datei.NextLine();
            datei.NextLine();

            controlParametersatz.LaengeZeitschritt = datei.I(5);
            datei.NextLine();

            datei.NextLine();
            // Only the digit 1 switches detail output on; any other value means off.
            controlParametersatz.Detailausgabe = (datei.I(1) == 1);
            datei.NextLine();

            datei.NextLine();

            // Two 5-column counts separated by one column; the first gives the number of
            // measurement element lines, and the second the number of control element lines that
            // follow.
            int AnzZeitreihenEinlesen = datei.I(5); datei.X(1);
            int AnzZeitreihenMesselemente = datei.I(5); datei.X(1);
            datei.NextLine();
            // One more line is skipped before the first measurement element.
            datei.NextLine();

            for (int i = 0; i < AnzZeitreihenEinlesen; i++)
            {
                ControlMesselementDO messelement = extranSystem.CreateEntity<ControlMesselementDO>();
                // Line layout: 30-column name, gap, 2-column type code, gap, and for the six
                // listed types a 10-column time offset.
                messelement.Name = datei.A(30).Trim();
                datei.X(1);

                messelement.Typ = (ControlMesselementDO.ETypControlMesselement)datei.I(2);
                datei.X(1);
                if (messelement.Typ == ControlMesselementDO.ETypControlMesselement.Pumpendrehzahl ||
                        messelement.Typ == ControlMesselementDO.ETypControlMesselement.SchieberOeffnung ||
                        messelement.Typ == ControlMesselementDO.ETypControlMesselement.Stauklappen_Segment ||
                        messelement.Typ == ControlMesselementDO.ETypControlMesselement.CSO_Ablauf ||
                        messelement.Typ == ControlMesselementDO.ETypControlMesselement.CSO_Stauhoehe ||
                        messelement.Typ == ControlMesselementDO.ETypControlMesselement.Wehr
                   )
                {
                    // The offset column is parsed as an XML/ISO 8601 duration such as "PT5M" (five
                    // minutes); empty or malformed text raises FormatException.
                    try
                    {
                        string atext = datei.A(10).Trim();
                        // For pump speed and gate opening, "P0Y" yields TimeSpan.MinValue as a
                        // distinct marker, while the other four types convert "P0Y" to a zero
                        // offset.
                        messelement.Zeitversatz = (messelement.Typ == ControlMesselementDO.ETypControlMesselement.Pumpendrehzahl ||
                                                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.SchieberOeffnung) &&
                                                    atext == "P0Y" ? TimeSpan.MinValue : XmlConvert.ToTimeSpan(atext);
                    }
                    catch (FormatException)
                    {
                        // Zeitversatz ist am Ende der Zeile optional
                        messelement.Zeitversatz = TimeSpan.Zero;
                    }
                }
                // Elements whose type has no offset leave the rest of the line unread.
                datei.NextLine();
                controlParametersatz.ListeMesselemente.Add(messelement);

            }
            // Skips the single line that separates the two blocks.
            datei.NextLine();

            for (int i = 0; i < AnzZeitreihenMesselemente; i++)
            {
                ControlSteuerelementDO steuerelement = extranSystem.CreateEntity<ControlSteuerelementDO>();
                // A 0 in the first field marks the setpoint as ignored; any other value keeps it.
                steuerelement.SollwertIgnorieren = datei.I(2) == 0; datei.X(1);
                steuerelement.Name = datei.A(30).Trim(); datei.X(1);
                steuerelement.Typ = (ControlSteuerelementDO.ETypControlSteuerelement)datei.I(2); datei.X(1);
                // Change rate, read as a 10-column floating-point field with 2 decimals.
                steuerelement.Aenderungsmass = datei.F(10, 2);
                datei.NextLine();
                controlParametersatz.ListeSteuerelemente.Add(steuerelement);

                // Each control element is kept in the list whether or not its model object exists.
                // A missing object adds an Error, which through the handler sets HatFehler.
                switch (steuerelement.Typ)
                {
                    case ControlSteuerelementDO.ETypControlSteuerelement.Pumpe:
                        if (extranSystem.GetByName<PumpeDO>(steuerelement.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                     steuerelement, "Name", Resources.SteuerelementPumpeNichtVorhanden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.Schieber:
                        if (extranSystem.GetByName<SchieberDO>(steuerelement.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                     steuerelement, "Name", Resources.SteuerelementSchieberNichtVorhanden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.Wehr:
                        if (extranSystem.GetByName<WehrDO>(steuerelement.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                     steuerelement, "Name", Resources.SteuerelementWehrNichtVoranden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.SchieberDurchfluss:
                        // Flow and level regulators also receive the change rate into the found
                        // model object; pumps, gates and weirs are only checked for existence.
                        QReglerDO qRegler = extranSystem.GetByName<QReglerDO>(steuerelement.Name);
                        if (qRegler == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                     steuerelement, "Name", Resources.SteuerelementSchieberDurchflussNichtVorhanden, "Control");
                        }
                        else
                        {
                            qRegler.Aenderungsmass = steuerelement.Aenderungsmass;
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.SchieberWasserstand:
                        HReglerDO wsRegler = extranSystem.GetByName<HReglerDO>(steuerelement.Name);
                        if (wsRegler == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                   steuerelement, "Name", Resources.SteuerelementSchieberWasserstand, "Control");
                        }
                        else
                        {
                            wsRegler.Aenderungsmass = steuerelement.Aenderungsmass;
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.WehrDurchfluss:
                    // Both weir variants are checked against weir objects with the same message.
                    case ControlSteuerelementDO.ETypControlSteuerelement.WehrWasserstand:
                        if (extranSystem.GetByName<WehrDO>(steuerelement.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,
                                                                     steuerelement, "Name", Resources.SteuerelementWehrNichtVoranden, "Control");
                        }
                        break;
                    // Unknown type codes are kept without any check.
                    default:
                        break;
                }
                
            }
            // Set only after both blocks were read without exception.
            extpar.ControlParameter = controlParametersatz;
            // The handler is detached so later validations of other imports do not change this
            // object's state.
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportControlExt_ValidationFailed);
            if (dateiLoeschen)
            {
                // The object is disposed first and the file is deleted afterwards. Deletion
                // happens only when the whole read completed.
                Dispose();

                File.Delete(Dateiname);
            }
        }


        /// <summary>
        /// Validierungsergebnis aus Validator an das Import-Objekt weitergeben.
        /// Dadurch ist im Anschluss an die Validierung an dieser Stelle auch 
        /// die aktuelle Zeilennummer in der Datei bei den Validierungsergebnissen verfügbar.
        /// </summary>
        /// <param name="sender">Wer löst den Event aus (Validator)</param>
        /// <param name="e">Übergabeparameter (im Wesentlichen ValidationResult)</param>
        private void ImportControlExt_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Only Error and Fatal set the flag; warnings leave it unchanged, and the flag is
            // never reset here.
            if (e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Error || 
                e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Fatal)
            {
                HatFehler = true;
            }
            
            // The row is stamped only while a reader is open; after Close the field is null and
            // results keep their row.
            if (this.datei != null)
            {
                e.Result.Zeile = this.datei.CurrentRow;
            }
        }

        public override void Close()
        {
            if (this.datei != null)
            {
                // Setting the field to null makes further calls do nothing and tells the
                // validation handler that no row is available.
                this.datei.Close();
                this.datei.Dispose();
                this.datei = null;
            }
        }

        #endregion Methoden
        
    }
}
