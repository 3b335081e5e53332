/*
 * Reads an ISYBAU96K sewer inventory file field by field, by fixed widths, and turns its records
 * into entities of the Evdania system passed to the constructor. ReadFile checks the tag and
 * version on the first header line and skips the two header lines. It then makes two passes over
 * the file. The first pass creates catchment areas from KT records and manholes from KS records.
 * The second pass rewinds and creates pipes, with their HYSTEM pipe data and areas, from KH
 * records. While reading, a validation handler flags the import as failed on errors and stamps the
 * current row onto each message; the static SonderprofileErzeugen works on two systems and does
 * not use the reader.
 */
namespace Evdania.Extran.Data.Net
{
    using System;
    using System.IO;
    using System.Text;
    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Simulation;
    using Evdania.IO;

    /// <summary>
    /// Import einer ISYBAU96K-Kanalbestandsdatei
    /// </summary>
    public class ImportIsybau96K : ImportBasis, IDisposable
    {
        /// <summary>
        /// Isybau96KNetzdatei
        /// </summary>
        private FortranReaderMitException datei;

        /// <summary>
        /// HYSTEM-Parameter
        /// </summary>
        private HysParParametersatzDO hyspar;

        /// <summary>
        /// Extran-Parameter
        /// </summary>
        private ExtranParametersatzDO extpar;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportIsybau96K" /> class.
        /// </summary>
        /// <param name="dateiname">Dateiname</param>
        /// <param name="system">temporäres EvdaniaSystem</param>
        public ImportIsybau96K(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
        }

        /// <summary>
        /// Lesen der ISYBAU96K-Datei
        /// </summary>
        protected override void ReadFile()
        {
            // Either parameter set may be absent, so either field can be null; ReadHaltung checks
            // extpar for null before using it for the roughness default.
            hyspar = extranSystem.GetFirst<HysParParametersatzDO>();
            extpar = extranSystem.GetFirst<ExtranParametersatzDO>();

            // A missing file gets one chance through the base class's directory hint, which may
            // change Dateiname; the second check then throws if the file is still missing.
            if (!File.Exists(Dateiname))
            {
                this.UseDirectoryHint();
            }

            if (!File.Exists(Dateiname))
            {
                throw new EvdaniaImportException(string.Format(Properties.Resources.Isybau96KNetzdateiExistiertNicht, Dateiname));
            }

            // Subscribed before any reading so that every validation message raised during the
            // import gets a row number and can set HatFehler; the finally block always removes the
            // handler again.
            this.extranSystem.Validator.ValidationFailed += this.ImportIsybau96KNetzdatei_ValidationFailed;
            try
            {
                // The file is decoded with the system's default ANSI code page, not UTF-8.
                this.datei = new FortranReaderMitException(Dateiname, Encoding.Default);

                FileInfo info = new FileInfo(Dateiname);
                // The total for progress counts the file length twice, once for each of the two
                // full passes made below.
                long gesamtLaenge = info.Length * 2;

                // Reports zero progress before the first line is read.
                this.FireImportEvent(0, gesamtLaenge);

                // A file with no content at all is rejected before any field is read.
                if (datei.EndOfStream)
                {
                    throw new EvdaniaImportException(string.Format(Properties.Resources.Isybau96kNetzdateiLeer, Dateiname));
                }
                else
                {
                    // Prüfung des KD-Satzes
                    string ds = datei.A(2);
                    // Only the first two columns of the first line are checked; after trimming
                    // they must be exactly "K", otherwise the file is not treated as ISYBAU96K.
                    if (ds.Trim() != "K")
                    {
                        throw new EvdaniaImportException(string.Format(Properties.Resources.KeineIsybau96KDatei, Dateiname));
                    }

                    // Prüfung der Versionsnummer
                    ds = datei.A(4).Trim();
                    // The four-column version field must match one of the six accepted codes
                    // exactly, after trimming; any other value rejects the file.
                    if (ds != "0196" && ds != "0601" && ds != "0504" && ds != "0205" && ds != "0705" && ds != "0306")
                    {
                        throw new EvdaniaImportException(string.Format(Properties.Resources.KeineIsybau96KDatei, Dateiname));
                    }

                    // restliche KD-Satzfelder überspringen
                    datei.X(1); // Importprogramm-Indentifikator
                    datei.A(10); // Programm-Version
                    datei.A(10); // Erstelldatum
                    datei.X(10); // Softwarehersteller
                    datei.A(15); // Objektbearbeiter
                    datei.A(10); // Adressat
                    datei.A(10); // Physik-Bezeichnung
                    // The remaining KD fields are consumed only to keep the column position in
                    // step; their values are discarded before moving to the KP line.
                    datei.NextLine();

                    // restliche KP-Satzfelder überspringen
                    datei.A(2); // Satzart
                    datei.A(10); // Ordnungsmerkmal
                    datei.A(10); // Auftraggeber
                    datei.A(15); // Projektbezeichnung
                    datei.A(15); // Projektadresse
                    datei.A(10); // Maßstab Plan
                    datei.A(5); // Netzart
                    datei.A(13); // RW-Netz-Länge
                    // After this the reader stands on the first data line, which both passes rely
                    // on.
                    datei.NextLine();

                    // First pass: only KT and KS tags are handled, and any other record line is
                    // skipped by the NextLine below.
                    while (!datei.EOF)
                    {
                        ds = datei.A(2);
                        switch (ds)
                        {
                            case "KT":
                                // ReadTezg reads only the current line, so the NextLine below
                                // moves straight to the next record.
                                this.ReadTezg();
                                break;
                            case "KS":
                                // ReadSchacht consumes three lines and leaves the reader on the
                                // third, so the NextLine below moves past the whole record.
                                this.ReadSchacht();
                                break;
                        }

                        datei.NextLine();
                        // Progress is reported after every line using the stream position.
                        FireImportEvent(datei.BaseStream.Position, gesamtLaenge);
                    }

                    // noch mal von vorne lesen, um eine eventuelle Durchmesserbeschreibung aus einem alten ISYBAU DV-Satz zu ermitteln.
                    datei.Reset();
                    // These two NextLine calls skip the KD and KP header lines again after the
                    // rewind, so the second pass starts at the first data line.
                    datei.NextLine();
                    datei.NextLine();

                    // Second pass: only KH records are read here, so every pipe is created after
                    // all manholes and catchment areas, whatever their order in the file.
                    while (!datei.EOF)
                    {
                        ds = datei.A(2);
                        if (ds == "KH")
                        {
                            // Like ReadSchacht, this consumes three lines and leaves the reader on
                            // the third.
                            this.ReadHaltung();
                        }

                        datei.NextLine();
                        FireImportEvent(datei.BaseStream.Position, gesamtLaenge);
                    }
                }
            }
            finally
            {
                // The handler is removed even when an exception is thrown, so it does not keep
                // stamping rows on later validations of the shared system.
                this.extranSystem.Validator.ValidationFailed -= this.ImportIsybau96KNetzdatei_ValidationFailed;
                this.datei.Close();
            }
        }

        /// <summary>
        /// Einlesen eines KT-Satzes
        /// </summary>
        private void ReadTezg()
        {
            // These two columns follow the KT tag already read by the loop; they are read only to
            // advance the position.
            datei.I(2); // Satzart
            datei.X(1); // Freifeld

            // TEZG-Name
            string name = datei.A(5).TrimEnd();
            // A blank name creates no catchment area; a warning with the row is logged, and the
            // rest of the line is left unread.
            if (!string.IsNullOrEmpty(name))
            {
                var teileinzugsgebiet = extranSystem.CreateEntity<TeileinzugsgebietDO>();
                teileinzugsgebiet.Name = name;

                datei.X(1); // freie Konfliktzahl
                teileinzugsgebiet.Einwohnerdichte = datei.F(6, 2); // EWD
                teileinzugsgebiet.Wasserverbrauch = datei.F(6, 2); // Wasserverbrauch
                teileinzugsgebiet.Stundenmittel = datei.F(5, 2); // qt,hM

                datei.X(1); // freier Wert

                // Abschätzung der Differenz qt,M -> qt,häusl
                double fremdwasser = 0;
                // The percentage read here is converted into an infiltration share relative to the
                // domestic part: share = q / (100 - q) * 100, rounded to two places. Example: 20
                // gives 20 / 80 * 100 = 25; 50 gives 100.
                double qtMNVK = datei.F(7, 2);
                // Zero or negative values leave the share at 0.
                if (qtMNVK > 0)
                {
                    double diff = 100 - qtMNVK;
                    if (diff > 0)
                    {
                        fremdwasser = (qtMNVK / diff) * 100;
                    }
                    else
                    {
                        // At 100 or more the divisor would be zero or negative, so the share is
                        // capped at 100.
                        fremdwasser = 100;
                    }

                    fremdwasser = Math.Round(fremdwasser, 2);
                }

                teileinzugsgebiet.Fremdwasseranteil = fremdwasser;
            }
            else
            {
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Warning, name, "Teileinzugsgebiet", string.Format(Properties.Resources.Isybau96kTezgNameFehlt, "Teileinzugsgebiet", this.datei.CurrentRow));
            }
        }

        /// <summary>
        /// Konvertieren des HYSTEM-PLanungsstatus in den Extran-Planungsstatus
        /// </summary>
        /// <param name="IsyPlanungsstatus">Isybau-Planungsstatus</param>
        /// <returns>Extran-Planungsstatus</returns>
        private EPlanungsstatus ConvertPlanungsstatus(int IsyPlanungsstatus)
        {
            // Codes below 5 are shifted up by one onto the enum, e.g. 0 becomes the member with
            // value 1 and 4 the member with value 5; 5 or more maps to Vorhanden.
            if (IsyPlanungsstatus < 5)
            {
                return (EPlanungsstatus)(IsyPlanungsstatus + 1);
            }
            else
            {
                return EPlanungsstatus.Vorhanden;
            }
        }

        /// <summary>
        /// Einlesen eines KS-Satzes
        /// </summary>
        private void ReadSchacht()
        {
            // The entity is created before any check, so it stays in the system even when the
            // three lines later prove to be out of order.
            SchachtDO schacht = extranSystem.CreateEntity<SchachtDO>();
            // Each of the three lines carries its own sequence number (1, 2, 3); a mismatch only
            // logs a warning, and reading goes on by position.
            int type = datei.I(2);

            // Bei HYSTEM ist der Schachtname auf zehn Stellen festgelegt
            string name = datei.A(10).TrimEnd();
            if (type != 1)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Schacht", name, datei.CurrentRow), "Import");
            }

            schacht.Name = name;
            datei.A(10); // Objektnummer
            schacht.XKoordinate = datei.F(11, 3);
            schacht.YKoordinate = datei.F(11, 3);
            datei.X(1); // Koordinaten-Identifikator
            datei.X(1); // Deckelhöhen-Identifikator
            schacht.Deckelhoehe = datei.F(8, 3);
            // The ground level is not read from the file; it copies the cover level.
            schacht.Gelaendehoehe = schacht.Deckelhoehe;
            datei.X(1); // BauArt-Identifikator
            datei.X(1); // Datenherkunft Geometrie
            try
            {
                // If the one-column status cannot be parsed, an Error is logged, which sets
                // HatFehler through the handler, and the manhole keeps its default status.
                schacht.Planungsstatus = this.ConvertPlanungsstatus(datei.I(1));
            }
            catch (Exception ex)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Error, "Planungstatus", "Schacht", ex.Message, string.Empty, "Import");
            }

            datei.X(1);
            // The comment keeps its trailing blanks because it is not trimmed.
            schacht.Kommentar = datei.A(20);
            // Moves to the second of the three KS lines.
            datei.NextLine();

            datei.A(2); // Satzart

            // Bei HYSTEM ist der Schachtname auf zehn Stellen festgelegt
            type = datei.I(2); // zweiter Satz 19,2
            string checkName = datei.A(10).TrimEnd();
            if (type != 2)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Schacht", name, datei.CurrentRow), "Import");
            }

            // The name repeated on each follow-up line must match the first one after trailing
            // blanks are trimmed; a mismatch is only a warning.
            if (name != checkName)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, string.Format(Properties.Resources.Isybau96kNameWechselt, "Schacht", name, datei.CurrentRow), "Import");
            }

            datei.A(2); // Knotenlast-Flag 37,2
            datei.A(1); // Zulaessigkeit fuer eigene Identifizierung des gemessenen QM 41,1
            datei.X(5); // Wasserstand 42,5
            datei.X(5); // Sohlhoehe 47,5

            datei.A(1); // Lage 52,1
            datei.X(5); // GleichmDeckst 53,5
            datei.X(5); // MinMaxDeckst 58,5

            datei.A(1); // Schachtform 63,1
            datei.A(1); // Datenherkunft Geometrie 64,1

            // The first dimension is scaled by 1000 and truncated to an integer, e.g. 1.25 becomes
            // 1250.
            schacht.Durchmesser = (int)(datei.F(5, 2) * 1000); // Ausmass 1 65,5
            datei.X(5); // Ausmass 2 70,5
            datei.X(5); // bordFluessModell 75,5
            // The bottom level is taken from the 8-column field starting at column 80.
            schacht.Sohlhoehe = datei.F(8, 3); // HoeheWasserOMR 80,8
            datei.X(1); // Zulaessigkeit fuer Verbindung einer Haltung nicht am Schacht 88,1
            datei.X(2); // Sammeldaueranzahl 89,2
            datei.X(4); // Zeitpunkt Hydrographenanschluss 91,4
            datei.A(10); // Haltungsname 95,10
            // Moves to the third KS line.
            datei.NextLine();

            datei.A(2); // Satzart

            // Bei HYSTEM ist der Schachtname auf zehn Stellen festgelegt
            type = datei.I(2);
            checkName = datei.A(10).TrimEnd();
            if (type != 3)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Schacht", name, datei.CurrentRow), "Import");
            }

            if (name != checkName)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, string.Format(Properties.Resources.Isybau96kNameWechselt, "Schacht", name, datei.CurrentRow), "Import");
            }

            // The third line's fields after the name are all read only to advance the position,
            // and the reader is left on this line for the caller's NextLine.
            datei.A(4);
            datei.X(1);
            datei.A(4);
            datei.X(1);
            datei.A(4);
            datei.X(1);
            datei.A(4);
            datei.X(1);
            datei.X(1);
            datei.A(1);
            datei.X(1);
            datei.A(7);
            datei.X(1);
            datei.A(1);
            datei.A(1);
            datei.X(1);
        }

        /// <summary>
        /// Einlesen eines KH-Satzes
        /// </summary>
        private void ReadHaltung()
        {
            // As with manholes, the pipe entity exists from here on, even if the record's lines
            // turn out to be out of order.
            RohrDO rohr = extranSystem.CreateEntity<RohrDO>();

            int type = datei.I(2);

            // Bei HYSTEM ist der Haltungsname auf zehn Stellen festgelegt
            string name = datei.A(10).TrimEnd();

            if (type != 1)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Haltung", name, datei.CurrentRow), "Import");
            }

            rohr.Name = name;
            datei.A(10); // Objektnummer
            // The end manholes are stored as trimmed names only; nothing here checks that such
            // manholes exist.
            rohr.SchachtOben = datei.A(10).TrimEnd(); // Schachtname oben
            rohr.SchachtUnten = datei.A(10).TrimEnd(); // Schachtname unten

            rohr.SohlhoeheOben = datei.F(8, 3);
            rohr.SohlhoeheUnten = datei.F(8, 3);
            datei.X(1); // Sohlhöhen-Identifikator
            datei.X(1); // Daten-Herkunft Laenge

            string sonderprofil;
            // The two-column profile code is mapped by GetProfiltyp; only unknown codes return a
            // special-profile name, which is then stored.
            rohr.Profiltyp = this.GetProfiltyp(datei.I(2), name, out sonderprofil);
            if (sonderprofil != null)
            {
                rohr.Sonderprofilbezeichnung = sonderprofil;
            }

            // Both geometry values are read as four-digit integers and stored unscaled.
            rohr.Geometrie1MM = datei.I(4);
            rohr.Geometrie2MM = datei.I(4);
            datei.X(1); // Sonderkanal
            rohr.Laenge = datei.F(7, 2);
            datei.NextLine();

            datei.A(2); // Satzart

            type = datei.I(2);

            // Bei HYSTEM ist der Haltungsname auf zehn Stellen festgelegt
            string checkName = datei.A(10).TrimEnd();
            if (type != 2)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Haltung", name, datei.CurrentRow), "Import");
            }

            if (name != checkName)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, string.Empty, string.Format(Properties.Resources.Isybau96kNameWechselt, "Haltung", name, datei.CurrentRow), "Import");
            }

            try
            {
                rohr.Planungsstatus = this.ConvertPlanungsstatus(datei.I(1));
            }
            catch (Exception ex)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Error, "Planungstatus", "Haltung", ex.Message, string.Empty, "Import");
            }

            // Two letters encode the flow regime (first) and the sewer kind (second). Example:
            // "KM" gives free-surface flow and combined sewage. Unknown letters leave that
            // property unchanged, and a value that is not exactly two characters long sets neither
            // property.
            var tmp = datei.A(2);
            if (tmp.Length == 2)
            {
                switch (tmp[1])
                {
                    case 'M':
                        rohr.Kanalart = EKanalart.Mischwasser;
                        break;
                    case 'S':
                        rohr.Kanalart = EKanalart.Schmutzwasser;
                        break;
                    case 'R':
                        rohr.Kanalart = EKanalart.Regenwasser;
                        break;
                }

                switch (tmp[0])
                {
                    case 'D':
                        rohr.Abflussart = EAbflussart.Druckabfluss;
                        break;
                    case 'K':
                        rohr.Abflussart = EAbflussart.Freispiegelabfluss;
                        break;
                }
            }

            datei.X(2); // Zone

            // Alte Hystem-Dateien haben kein Material-Attribut
            datei.X(1);
            // The four-column material code is mapped by Mdb6Helper.GetKanalart.
            var mdb6mat = datei.A(4);
            // A blank material field, as in older files, becomes Unbekannt.
            if (string.IsNullOrEmpty(mdb6mat.Trim()))
            {
                rohr.Materialart = EMaterialart.Unbekannt;
            }
            else
            {
                rohr.Materialart = Mdb6Helper.GetKanalart(mdb6mat);
            }

            datei.X(1);
            datei.X(4);
            datei.X(1);
            // The 30-column street name is looked up by its trimmed text, with the same create
            // flag as the HaltungHystemDO lookup below; a blank field leaves StrasseRef unset.
            string strassename = datei.A(30);
            if (strassename.Trim().Length > 0)
            {
                rohr.StrasseRef = this.extranSystem.GetByName<StrasseDO>(strassename.Trim(), true);
            }

            datei.X(1);
            datei.X(1);
            datei.X(1); // Fliessrichtungs-Icon
            datei.NextLine();

            datei.A(2); // Satzart

            type = datei.I(2);

            // Bei HYSTEM ist der Haltungsname auf zehn Stellen festgelegt
            checkName = datei.A(10).TrimEnd();
            if (type != 3)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, string.Empty, string.Format(Properties.Resources.Isybau96kRecordReihenfolge, "Haltung", name, datei.CurrentRow), "Import");
            }

            if (name != checkName)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, string.Empty, string.Format(Properties.Resources.Isybau96kNameWechselt, "Haltung", name, datei.CurrentRow), "Import");
            }

            // A blank catchment name leaves Teileinzugsgebiet unset, and this also decides below
            // whether Einzugsgebiet is filled.
            string teileinzugsgebiet = datei.A(5).TrimEnd();
            if (teileinzugsgebiet.Length > 0)
            {
                rohr.Teileinzugsgebiet = teileinzugsgebiet;
            }

            // dazugehörige HaltungHystemDO zunächst suchen und ggf. erzeugen
            HaltungHystemDO haltungHystem = this.extranSystem.GetByName<HaltungHystemDO>(rohr.Name, true);
            // Links the HYSTEM data to the pipe just read, whether that data was found by name or
            // newly created.
            haltungHystem.RohrRef = rohr;

            haltungHystem.Gesamtflaeche = datei.F(6, 3);
            rohr.Gesamtflaeche = haltungHystem.Gesamtflaeche;
            haltungHystem.UndurchlaessigeFlaeche = datei.F(6, 3);

            // Einzugsgebiet copies the total area only for pipes that name a catchment area.
            if (!string.IsNullOrEmpty(rohr.Teileinzugsgebiet))
            {
                rohr.Einzugsgebiet = rohr.Gesamtflaeche;
            }

            datei.X(6); // Ausmass
            int nki = datei.I(1); // 103 1
            // Only slope classes 1 to 5 are accepted. Any other value, e.g. 0 or 7, falls back to
            // class eins and logs a warning that includes the value read and the row.
            if (nki < 1 || nki > 5)
            {
                haltungHystem.Neigungsklasse = ENeigungsklasse.eins;
                this.extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Neigungsklasse", string.Format(Properties.Resources.Isybau96NeigungNotInList, "Haltung", name, nki, (int)ENeigungsklasse.eins, datei.CurrentRow), "Import");
            }
            else
            {
                haltungHystem.Neigungsklasse = (ENeigungsklasse)nki;
            }

            // Called only after the areas and slope class are set, because it builds the area
            // object from this HaltungHystemDO and the HYSTEM parameters.
            FlaecheDO.CreateFromHaltung(hyspar, haltungHystem, true);

            datei.X(7); // MTFsol,flaechengew,L / MTFsol,flaechengew,aus / MTFmaxTGaus,feiertag / MTFsolMo-Fr,L / MTFsolSa,L / MTFsolSo,L

            double tmcSchmutzwasser = 0;
            double tmcRegenwasser = 0;

            // Both constant inflows are read with one decimal and divided by 1000, e.g. 12.5
            // becomes 0.0125.
            tmcSchmutzwasser = datei.F(5, 1);
            tmcSchmutzwasser = tmcSchmutzwasser / 1000;
            datei.X(5);
            tmcRegenwasser = datei.F(5, 1);
            tmcRegenwasser = tmcRegenwasser / 1000;
            datei.X(5); // MTFzuLautMo-Fr,L / MTFzulaMo-Fr,aus
            datei.X(5); // MTFzuLautSa,L / MTFzulaSa,aus
            datei.X(5); // MTFzuLautSo,L / MTFzulaSo,aus
            datei.X(5);

            // Haltung muss vor dem Konstanteninitialisieren durchmesser und laenge gesetzt haben.
            switch (rohr.Kanalart)
            {
                case EKanalart.Regenwasser:
                    rohr.KonstanterZufluss = tmcRegenwasser;
                    break;
                case EKanalart.Schmutzwasser:
                    rohr.KonstanterZufluss = tmcSchmutzwasser;
                    break;
                case EKanalart.Mischwasser:
                    rohr.KonstanterZufluss = tmcSchmutzwasser + tmcRegenwasser;
                    break;
            }

            // Only a roughness that is still zero gets a default.
            if (rohr.Rauigkeitsbeiwert == 0)
            {
                if (this.extpar != null)
                {
                    // The default follows the roughness method of the Extran parameter set when
                    // one exists; without it, Prandtl-Colebrook with a value of 1.5 is used.
                    rohr.RauigkeitsbeiwertStandard(this.extpar.Rauigkeitsansatz);
                }
                else
                {
                    rohr.RauigkeitsbeiwertStandard(EKBWert.Prandtl_Colebrook);
                    rohr.Rauigkeitsbeiwert = 1.5;
                }

            }
        }

        /// <summary>
        /// Profiltyp für Hystem ermitteln
        /// </summary>
        /// <param name="iProfilTyp">Zeichen Profiltyp</param>
        /// <param name="strBezeichnung">Strukturname</param>
        /// <param name="sonderprofil">Name für Sonderprofil zurückliefern</param>
        /// <returns>Profiltyp für Eintrag</returns>
        private EProfiltyp GetProfiltyp(int iProfilTyp, string strBezeichnung, out string sonderprofil)
        {
            // Set to null first, so callers can test it to see whether a special profile was
            // found.
            sonderprofil = null;
            switch (iProfilTyp)
            {
                // Codes 0 and 4 both map to a circular profile.
                case 0:
                case 4:
                    return EProfiltyp.Kreis;
                case 1:
                    return EProfiltyp.Ei;
                case 2:
                    return EProfiltyp.MaulUsa;
                case 3:
                    return EProfiltyp.Rechteck;
                default:
                    // Any other code becomes a special profile whose name is the code as text,
                    // e.g. 17 gives "17".
                    sonderprofil = iProfilTyp.ToString();
                    return EProfiltyp.Sonderprofil;
            }
        }

        /// <summary>
        /// ValidationFailed der EvdaniaImportExportBasis
        /// </summary>
        /// <param name="sender">Absender</param>
        /// <param name="e">Ereignisargumente</param>
        private void ImportIsybau96KNetzdatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Only Error and Fatal results mark the import as failed; warnings do not.
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                this.HatFehler = true;
            }

            // Once the reader exists, each message gets the row being read at the time.
            if (this.datei != null)
            {
                e.Result.Zeile = this.datei.CurrentRow;
            }
        }

        /// <summary>
        /// Objekte für alle importierten Sonderprofile in entsprechendem System erzeugen.
        /// </summary>
        /// <param name="importSystem">System, in dem die Profilbeschreibung enthalten sind.</param>
        /// <param name="orgSystem">System, in dem importSystem gemmergt werden soll</param>
        public static void SonderprofileErzeugen(EvdaniaSystem importSystem, EvdaniaSystem orgSystem)
        {
            // A snapshot of the import system's profile list is taken before the loop starts.
            KanteProfilDO[] kanteProfilList = importSystem.GetList<KanteProfilDO>().ToArray();
            foreach (var kanteProfil in kanteProfilList)
            {
                // A profile is handled only when an entry with the same name already exists in the
                // target system and the imported profile carries a special-profile name.
                var checkBy = orgSystem.GetByName<KanteProfilDO>(kanteProfil.Name);
                if (checkBy != null && !string.IsNullOrEmpty(kanteProfil.Sonderprofilbezeichnung))
                {
                    // DO je Sonderprofil prüfen
                    var sopfDO = orgSystem.GetByName<SonderprofilDO>(kanteProfil.Sonderprofilbezeichnung, true);
                    // Only a special profile that the lookup has just created gets the default
                    // long name; an existing one keeps its own.
                    if (sopfDO.StateModelDB == BaseEntity.ERecordState.Created)
                    {
                        sopfDO.Langbezeichnung = Properties.Resources.Isybau96Sonderprofil;
                    }

                    // An open special profile switches the target system's entry, not the imported
                    // one, to Sonderprofil_neu.
                    if (sopfDO is OffenesSonderprofilDO)
                    {
                        checkBy.Profiltyp = EProfiltyp.Sonderprofil_neu;
                    }
                }
            }
        }
    }
}
