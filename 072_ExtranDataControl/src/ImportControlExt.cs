/*
 * Reads a fixed-column control parameter text file into a new control parameter set and attaches
 * it to the given EXTRAN parameter set. ReadFile checks the header version, then reads the pipe
 * names, paths, time step and detail flag. It then reads the measuring and control elements, whose
 * counts come from the file, and checks each control element's name against the model. While
 * reading, a validation handler marks the import as failed on errors and stamps the reader's row
 * on each result. Close releases the reader, and the file can be deleted after a completed read.
 */
using System;
using System.IO;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Evdania.Extran.Data.Net;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Extran.Data.Control.Properties;
using System.Text;
using ValidationType = Evdania.Basestructures.Enums.ValidationType;


namespace Extran.Data.Control
{
    /// <summary>
	/// InterfaceDatei control.ext einlesen
	/// </summary>
	public class ImportControlExt : ImportBasis, IImportControlExt
    {
        /// <summary>
        /// control.ext
        /// </summary>
        private FortranReaderMitException datei = null;

        /// <summary>
        /// zugehöriger Parametersatz
        /// muß im Datenmodell hinterlegt sein
        /// </summary>
        private ExtranParametersatzDO extpar;

        /// <summary>
        /// Löschen der Datei nachim Einlesen
        /// </summary>
        private bool dateiLoeschen = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportControlExt(string dateiname, bool deleteFile, EvdaniaSystem system, ExtranParametersatzDO extpar)
            :base(dateiname, system)
        {
            // When true, the end of ReadFile disposes the base and deletes the file.
            this.dateiLoeschen = deleteFile;
            // Receives the parsed control parameters at the end of ReadFile.
            this.extpar = extpar;
        }

        /// <summary>
        /// Dateiinhalt einlesen und in das Datenmodell überführen
        /// </summary>
        protected override void ReadFile()
        {
            // StreamReader öffnen
            if (!File.Exists(Dateiname))
            {
                // Runs only when the given path does not exist; the second check then decides
                // whether the import fails.
                base.UseDirectoryHint();
            }

            if (!File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(string.Format(Resources.ControlExtDateiExistiertNicht, Dateiname));
            }
            // The file is opened with the system default encoding first, and the 8.3 format keeps
            // that encoding.
            datei = new FortranReaderMitException(Dateiname, Encoding.Default);

            // EVDANIA STEUERUNG EXTRANPARAMETER
            string versionCheck = datei.CurrentLine;
            // Only these two exact header lines are accepted; any other first line, even with
            // trailing spaces, rejects the file.
            if (versionCheck != "EVDANIA STEUERUNG EXTRANPARAMETER 8.3" && versionCheck != "EVDANIA STEUERUNG EXTRANPARAMETER 8.6")
            {
                throw new EvdaniaImportException(string.Format(Resources.KeineControlExtDatei, Dateiname));
            }
            else if (versionCheck == "EVDANIA STEUERUNG EXTRANPARAMETER 8.6")
            {
                // Fallunterscheidung: Einlesen von neuer control.ext oder alter control.ext
                this.datei.Close();
                // Reopening as UTF-8 restarts at the header line, so both versions are at the same
                // position before the advances below.
                datei = new FortranReaderMitException(Dateiname, Encoding.UTF8);
            }

            // EVDANIA CONTROL STEUERPARAMETER 
            extranSystem.Validator.ValidationFailed += ImportControlExt_ValidationFailed;

            // Leerzeile oder Header

            datei.NextLine();
            // These two advances skip the header and the following line, so the pipe names are
            // read from the third line.
            datei.NextLine();

            // Steuerungsparameter
            ControlExtranParametersatzDO controlParameter = extranSystem.CreateEntity<ControlExtranParametersatzDO>();
            // The read pipe name is trimmed only at the end, while the write pipe name is trimmed
            // on both sides.
            controlParameter.NamedPipeLesen = datei.A(80).TrimEnd(); datei.NextLine();
            controlParameter.NamedPipeSchreiben = datei.A(80).Trim(); datei.NextLine();
            // Only the directory of the given path is stored, with a relative path resolved
            // against the process working directory.
            controlParameter.Path2Control = Path.GetDirectoryName(Path.GetFullPath(datei.A(255).Trim())); datei.NextLine();
            controlParameter.ControlParFile = datei.A(255).Trim(); datei.NextLine();
            // Leerzeile 
            datei.NextLine();

            // Laenge Zeitschritt 
            controlParameter.LaengeZeitschritt = datei.I(5); datei.NextLine();

            // Leerzeile 
            datei.NextLine();

            // Detaillierte Ausgabe 
            controlParameter.Detailausgabe = datei.I(1) == 1;
            // The detail flag is true only for the value 1; these two advances skip its line and
            // the blank line after it.
            datei.NextLine();
            datei.NextLine();

            // Anzahl Messelemente Anzahl Steuerelemente
            int messelementCount = datei.I(5); datei.X(1);
            // Each count is a 5-character integer followed by one separator column; for example, "
            // 3     2" gives 3 measuring elements and 2 control elements.
            int controlCount = datei.I(5); datei.X(1);
            datei.NextLine();

            //  Namen der Messelemente   ZI         Modul      
            datei.NextLine();
            // Each line holds a 30-character name, a separator, a 2-digit type code and, for the
            // rain, area rain, flow and inflow types, a 10-character offset.
            for (int i = 0; i < messelementCount; i++)
            {
                ControlMesselementDO messelement = extranSystem.CreateEntity<ControlMesselementDO>();
                messelement.Name = datei.A(30).Trim(); datei.X(1);
                messelement.Typ = (ControlMesselementDO.ETypControlMesselement)datei.I(2); datei.X(1);
                if (messelement.Typ == ControlMesselementDO.ETypControlMesselement.Niederschlag ||
                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.Gebietsniederschlag ||
                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.Abfluss ||
                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.InflowNormalDf01Vdim2 ||
                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.InflowNormalHex6Vdim2 ||
                    messelement.Typ == ControlMesselementDO.ETypControlMesselement.InflowNormalHex8Vdim2)
                {
                    try
                    {
                        string offsetString = datei.A(10).Trim();
                        // For the rain and area rain types, the text P0Y is stored as
                        // TimeSpan.MinValue rather than zero. Any other text is parsed as an XML
                        // duration; for example, PT2H gives two hours.
                        messelement.Zeitversatz = (messelement.Typ == ControlMesselementDO.ETypControlMesselement.Niederschlag || messelement.Typ == ControlMesselementDO.ETypControlMesselement.Gebietsniederschlag) && offsetString == "P0Y" ? TimeSpan.MinValue : XmlConvert.ToTimeSpan(offsetString);
                    }
                    catch (FormatException)
                    {
                        // Offset text that XmlConvert rejects with a FormatException falls back to
                        // a zero offset instead of aborting the import.
                        messelement.Zeitversatz = TimeSpan.Zero;
                    }
                }
                // The reader advances once per element, so any offset column on lines of other
                // types is never read.
                datei.NextLine();
                controlParameter.ListeMesselemente.Add(messelement);
            }

            // Steuerorganfreigabe Name Typ Änderungsmaß
            datei.NextLine();
            // Each control line holds a 2-digit release flag, a 30-character name, a 2-digit type
            // code and a 10-column change rate.
            for (int i = 0; i < controlCount; i++)
            {
                ControlSteuerelementDO steuerung = extranSystem.CreateEntity<ControlSteuerelementDO>();
                // A release flag of 0 sets SollwertIgnorieren; any other value leaves it false.
                steuerung.SollwertIgnorieren = datei.I(2) == 0; datei.X(1);
                steuerung.Name = datei.A(30).Trim(); datei.X(1);
                steuerung.Typ = (ControlSteuerelementDO.ETypControlSteuerelement)datei.I(2); datei.X(1);
                steuerung.Aenderungsmass = datei.F(10, 2);
                datei.NextLine();
                // The element is added to the list before its name is checked, so an unresolved
                // name still ends up in the list alongside a validation error.
                controlParameter.ListeSteuerelemente.Add(steuerung);

                // Each listed type is looked up by name in the matching model object class, and no
                // lookup is made for any other type.
                switch (steuerung.Typ)
                {
                    case ControlSteuerelementDO.ETypControlSteuerelement.Pumpe:
                        if (extranSystem.GetByName<PumpeDO>(steuerung.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementPumpeNichtVorhanden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.Schieber:
                        if (extranSystem.GetByName<SchieberDO>(steuerung.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementSchieberNichtVorhanden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.Wehr:
                        if (extranSystem.GetByName<WehrDO>(steuerung.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementWehrNichtVoranden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.SchieberDurchfluss:
                        QReglerDO qRegler = extranSystem.GetByName<QReglerDO>(steuerung.Name);
                        if (qRegler == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementSchieberDurchflussNichtVorhanden, "Control");
                        }
                        else
                        {
                            // For flow regulators the change rate read from the file is also
                            // copied onto the model object; level regulators get the same below.
                            qRegler.Aenderungsmass = steuerung.Aenderungsmass;
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.SchieberWasserstand:
                        HReglerDO hRegler = extranSystem.GetByName<HReglerDO>(steuerung.Name);
                        if (hRegler == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementSchieberWasserstand, "Control");
                        }
                        else
                        {
                            hRegler.Aenderungsmass = steuerung.Aenderungsmass;
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.WehrDurchfluss:
                        if (extranSystem.GetByName<WehrDO>(steuerung.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementWehrNichtVoranden, "Control");
                        }
                        break;
                    case ControlSteuerelementDO.ETypControlSteuerelement.WehrTriton:
                        // Auswertung ist identisch mit WehrKeys
                        if (extranSystem.GetByName<WehrDO>(steuerung.Name) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, steuerung, "Name", Resources.SteuerelementWehrNichtVoranden, "Control");
                        }
                        break;
                }
            }

            // The parameter set is attached only after both lists are read, so an exception
            // earlier leaves extpar unchanged.
            extpar.ControlParameter = controlParameter;


            // Detaching the handler stops later validations from setting this import's error flag
            // or row.
            extranSystem.Validator.ValidationFailed -= ImportControlExt_ValidationFailed;

            if (this.dateiLoeschen)
            {
                // The base is disposed before the file is deleted, and this is reached only when
                // ReadFile runs to its end.
                base.Dispose();
                File.Delete(Dateiname);
            }

        }

        /// <summary>
        /// Called for each validation result while subscribed, including the name checks in
        /// ReadFile. Only Error and Fatal results set HatFehler, but every result receives the
        /// reader's current row.
        /// </summary>
        void ImportControlExt_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                base.HatFehler = true;
            }
            if (datei != null)
            {
                // NextLine runs before the name checks, so the row recorded for a missing control
                // element is the reader's position after that element's line.
                e.Result.Zeile = this.datei.CurrentRow;
            }
        }

        /// <summary>
        /// Datei wieder schließen
        /// </summary>
        public override void Close()
        {
            // Setting the field to null makes later calls do nothing and stops the validation
            // handler from recording rows.
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

    }
}
