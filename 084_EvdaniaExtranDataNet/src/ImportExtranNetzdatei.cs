/*
 * Imports a fixed-column Extran network text file into the extranSystem model as catchments,
 * pipes, shafts, storage shafts, pumps, weirs, gates and outlets. ReadFile reads a header of eight
 * counts and then walks the sections in a fixed order, each ended by a row of ten asterisks. Each
 * record goes to a Read method that consumes its own lines from the shared reader datei. The tide
 * section fills listeTideImport before the weir and outlet sections look tides up by number, and
 * pipes create the shafts that later sections convert or refine. A validation handler stays
 * attached for the whole read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Format-specific import built on ImportFortranDatei, whose reader datei and fields
    /// gelaendeobjekteAnlegen, extranSystem and HatFehler are used throughout; ReadFile is the
    /// entry point and Close detaches the validation handler.
    /// </summary>
    public class ImportExtranNetzdatei : ImportFortranDatei
    {
        //Anzahl Datensätze im Kanalnetz
        int anzahlTeileinzugsgebiet;
        /// <summary>
        /// These header values are used as line strides rather than record counts: ReadFile skips
        /// that many lines before a section and, after each record, skips the value minus the lines
        /// the Read method consumed.
        /// </summary>
        int anzahlHaltung;
        int anzahlGrundSeitenauslass;
        int anzahlPumpe;
        int anzahlWehr;
        int anzahlSpeicherschacht;
        int anzahlFreierAuslass;
        int anzahlAuslassMitTidetor;

        /// <summary>
        /// Roughness approach flag from the header; 1 selects EKBWert.vorh for pipes, any other
        /// value Prandtl_Colebrook, and 0 also picks the double-trapezoid default roughness 0.04
        /// instead of 100.
        /// </summary>
        int rauigkeitsansatz;
        /// <summary>
        /// Trimmed text from the header's roughness line, stored as the model variable "Kommentar"
        /// when not empty.
        /// </summary>
        public string KennzeichnungKanalnetz;

        /// <summary>
        /// Tide tables keyed by tide number, created fresh per ReadFile call, filled by ReadTide
        /// and read by ReadWehr, ReadFreierAuslass and ReadAuslassTidetor; the tide section
        /// precedes those sections so the lookups can succeed.
        /// </summary>
        Dictionary<int, FullyObservableCollection<EvdaniaKeyValuePair<double, double>>> listeTideImport;

        /// <summary>
        /// Only loaded when gelaendeobjekteAnlegen is set, which is also the only case in which
        /// ReadHaltung passes it to FlaecheDO.CreateFromHaltung.
        /// </summary>
        HysParParametersatzDO hyspar;
        ExtranParametersatzDO extpar;
        public ImportExtranNetzdatei(string dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        { }
        /// <summary>
        /// Liest die  Netz-Datei und erzeugt die entsprecheden EvdaniaObjekte im Extran-Model
        /// </summary>
        protected override void ReadFile()
        {
            // The surface parameter set is fetched before any pipe is read because ReadHaltung
            // needs it for area generation.
            if (gelaendeobjekteAnlegen)
            {
                hyspar = extranSystem.GetFirst<HysParParametersatzDO>();
            }
            extpar = extranSystem.GetFirst<ExtranParametersatzDO>();

            // A failed Open ends the import with an exception naming the file, before any handler
            // is attached.
            if (!Open())
            {
                throw new EvdaniaImportException(string.Format(Properties.Resources.ExtranNetzdateiExistiertNicht, Dateiname));
            }
            // Attached for the whole read so every validation message raised while creating
            // entities is routed to ImportExtranNetzdatei_ValidationFailed; it is removed again at
            // the end and also in Close, and removing an equal delegate that is not attached does
            // nothing.
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(ImportExtranNetzdatei_ValidationFailed);
            var _info = new FileInfo(Dateiname);
            var length = _info.Length;
            // Progress is reported as current stream position against file length, starting at 0
            // here and updated after each section.
            FireImportEvent(0, length);
            this.listeTideImport = new Dictionary<int, FullyObservableCollection<EvdaniaKeyValuePair<double, double>>>();
            // A file that is already at end of stream is rejected with the "empty" message in the
            // else branch.
            if (!this.datei.EndOfStream)
            {
                // The first line holds eight integer counts in this fixed order; every section
                // below depends on this order.
                this.datei.NextLine();
                this.anzahlTeileinzugsgebiet = this.datei.I(5);
                this.anzahlHaltung = this.datei.I(5);
                this.anzahlGrundSeitenauslass = this.datei.I(5);
                this.anzahlPumpe = this.datei.I(5);
                this.anzahlWehr = this.datei.I(5);
                this.anzahlSpeicherschacht = this.datei.I(5);
                this.anzahlFreierAuslass = this.datei.I(5);
                this.anzahlAuslassMitTidetor = this.datei.I(5);

                // Two lines are passed over before the line that carries the roughness flag and
                // the network comment.
                this.datei.NextLine();
                this.datei.NextLine();

                this.rauigkeitsansatz = this.datei.I(1);

                // The comment takes the rest of the same line after the one-character roughness
                // flag.
                KennzeichnungKanalnetz = this.datei.A(79).Trim();
                if (!String.IsNullOrEmpty(KennzeichnungKanalnetz))
                {
                    VariablenDO.SetVariable(extranSystem, "Kommentar", KennzeichnungKanalnetz);
                }
                this.datei.NextLine();

                // Each section starts by skipping as many lines as its header value, then reads
                // the first name field; the loop stops at the asterisk terminator or at end of
                // file.
                this.datei.MoveLines(this.anzahlTeileinzugsgebiet);
                string strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    //Teileinzugsgebietnamen lesen
                    ReadTeileinzugsgebiet(strTemp);
                    // ReadTeileinzugsgebiet consumes one line, so skipping the count minus one
                    // lands on the next record's name.
                    this.datei.MoveLines(this.anzahlTeileinzugsgebiet - 1);
                    strTemp = this.datei.A(10);
                }

                // Moves past the terminator row before the next section; the same step precedes
                // each following section.
                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                this.datei.MoveLines(this.anzahlHaltung);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadHaltung(strTemp);
                    // ReadHaltung consumes four lines per pipe, hence the stride minus four.
                    this.datei.MoveLines(this.anzahlHaltung - 4);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                this.datei.MoveLines(this.anzahlGrundSeitenauslass);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadGrundSeitenAuslass(strTemp);
                    // ReadGrundSeitenAuslass consumes one line per outlet.
                    this.datei.MoveLines(this.anzahlGrundSeitenauslass - 1);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                this.datei.MoveLines(this.anzahlPumpe);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadPumpe(strTemp);
                    // ReadPumpe consumes four lines per pump.
                    this.datei.MoveLines(this.anzahlPumpe - 4);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                // The tide section has no header count; ReadTide reads a variable number of lines
                // itself, so no skip follows each record.
                this.datei.MoveLines(1);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadTide(strTemp);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                // Weirs come after tides so that an outlet generated for a weir can look up its
                // tide table.
                this.datei.MoveLines(this.anzahlWehr);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadWehr(strTemp);
                    this.datei.MoveLines(this.anzahlWehr - 1);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                this.datei.MoveLines(this.anzahlSpeicherschacht);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadSpeicherschacht(strTemp);
                    // ReadSpeicherschacht consumes two lines per storage shaft.
                    this.datei.MoveLines(this.anzahlSpeicherschacht - 2);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                // Free outlets follow storage shafts, so a name already read as a storage shaft is
                // converted to an outlet with a warning.
                this.datei.MoveLines(this.anzahlFreierAuslass);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadFreierAuslass(strTemp);
                    this.datei.MoveLines(this.anzahlFreierAuslass - 1);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                this.datei.MoveLines(this.anzahlAuslassMitTidetor);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadAuslassTidetor(strTemp);
                    this.datei.MoveLines(this.anzahlAuslassMitTidetor - 1);
                    strTemp = this.datei.A(10);
                }

                this.datei.NextLine();
                FireImportEvent(datei.BaseStream.Position, length);
                // The free-shaft section has no header count and ReadFreierSchacht consumes one
                // line per shaft.
                this.datei.MoveLines(1);
                strTemp = this.datei.A(10);
                while (strTemp != "**********" && !this.datei.EOF)
                {
                    ReadFreierSchacht(strTemp);
                    strTemp = this.datei.A(10);
                }
                FireImportEvent(datei.BaseStream.Position, length);

                //Sohlhöhen auslesen
                extranSystem.GetList<RohrDO>().ForEach(s =>
                {
                    // Runs after every section, including free shafts, so each pipe's shaft names
                    // are assigned again once all nodes exist.
                    s.SchachtUnten = s.SchachtUnten;
                    s.SchachtOben = s.SchachtOben;
                });

                //Scheitelhöhen berechnen
                KnotenDO.BerechneScheitelhoehe(extranSystem);

                //Pumpentabellen zuordnen
                PumpeDO.CreateTables(extranSystem);

            }
            else
            {
                // Only reached when the stream was empty right after opening.
                throw new EvdaniaImportException(string.Format(Properties.Resources.ExtranNetzdateiLeer, Dateiname));
            }

            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportExtranNetzdatei_ValidationFailed);

        }

        /// <summary>
        /// Any Error or Fatal result marks the import as failed, while warnings do not; every
        /// result, whatever its type, is stamped with the reader's current row.
        /// </summary>
        void ImportExtranNetzdatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                this.HatFehler = true;
            }
            if (datei != null)
            {
                e.Result.Zeile = datei.CurrentRow;
            }
        }
        /// <summary>
        /// The catchment name comes from the name field after its first five characters, followed
        /// by four numeric fields on the same line; one line is consumed.
        /// </summary>
        void ReadTeileinzugsgebiet(string strTemp)
        {
            var teilEinzugsgebietOut = extranSystem.CreateEntity<TeileinzugsgebietDO>();

            // For example a field "TEZG A01  " becomes "A01" once the first five characters are
            // dropped and trailing blanks trimmed.
            teilEinzugsgebietOut.Name = strTemp.Substring(5).TrimEnd();
            teilEinzugsgebietOut.Einwohnerdichte = this.datei.F(5, 2);
            teilEinzugsgebietOut.Wasserverbrauch = this.datei.F(5, 2);
            teilEinzugsgebietOut.Stundenmittel = this.datei.F(5, 2);
            teilEinzugsgebietOut.Fremdwasseranteil = this.datei.F(5, 2);

            this.datei.NextLine();
        }

        /// <summary>
        /// Reads one pipe over four lines: connection, heights and profile; catchment, inflow and
        /// optional surface data; extra profile data; coordinates. Shafts named by the pipe are
        /// fetched with the create flag, so later sections find them by name.
        /// </summary>
        void ReadHaltung(string strTemp)
        {

            var rohr = extranSystem.CreateEntity<RohrDO>();

            rohr.Name = strTemp.TrimEnd();

            var schachtOben = datei.A(10).TrimEnd();
            // knotenUnten holds the node named in the first shaft field and becomes the pipe's
            // SchachtOben; its Name is dereferenced without a null check, so the true flag is
            // relied on to return a node.
            var knotenUnten = extranSystem.GetByName<SchachtDO>(schachtOben, true);

            //neu für Hystem-Extran 8.1
            rohr.SchachtOben = knotenUnten.Name;

            var schachtUnten = datei.A(10).TrimEnd();
            // Likewise knotenOben holds the node named in the second field and becomes
            // SchachtUnten.
            var knotenOben = extranSystem.GetByName<SchachtDO>(schachtUnten, true);

            //neu für Hystem-Extran 8.1
            rohr.SchachtUnten = knotenOben.Name;
            rohr.SohlhoeheOben = this.datei.F(5, 2);
            // A shaft's invert is only ever lowered to a connecting pipe's invert, so after all
            // pipes it is the lowest invert that is below its previous value; for example 12.50
            // with a pipe end at 12.30 becomes 12.30.
            if (knotenUnten.Sohlhoehe > rohr.SohlhoeheObenOr0)
            {
                knotenUnten.Sohlhoehe = rohr.SohlhoeheObenOr0;
            }

            rohr.SohlhoeheUnten = this.datei.F(5, 2);
            if (knotenOben.Sohlhoehe > rohr.SohlhoeheUntenOr0)
            {
                knotenOben.Sohlhoehe = rohr.SohlhoeheUntenOr0;
            }

            // Cover and ground level are set to the same value, and each later pipe touching the
            // shaft overwrites them.
            knotenUnten.Deckelhoehe = knotenUnten.Gelaendehoehe = this.datei.F(5, 2);
            knotenOben.Deckelhoehe = knotenOben.Gelaendehoehe = this.datei.F(5, 2);

            rohr.Laenge = this.datei.F(5, 2);

            rohr.Rauigkeitsbeiwert = this.datei.F(5, 2);
            // The roughness value just read is kept; the header flag only selects which standard
            // approach applies.
            rohr.RauigkeitsbeiwertStandard(this.rauigkeitsansatz == 1 ? EKBWert.vorh : EKBWert.Prandtl_Colebrook);
            //Profil lesen
            rohr.Profiltyp = (EProfiltyp)this.datei.I(5);
            // The raw profile number is kept here because the Profiltyp may be replaced below.
            var profil = (int)rohr.Profiltyp;
            rohr.Geometrie1 = this.datei.F(5, 2);
            // A first dimension below 0.015, for example 0.01, marks the pipe out of service
            // rather than rejecting it.
            if (rohr.Geometrie1 < 0.015)
            {
                rohr.Planungsstatus = EPlanungsstatus.AusserBetrieb;
            }

            rohr.TemporProfilWidth = rohr.Geometrie2 = this.datei.F(5, 2);

            // Five columns between the second dimension and the end of the line are skipped.
            this.datei.X(5);

            //Sonderprofile und Egas werden als Type 68 mit Sonderprofilbezeichnung definiert
            if ((profil >= 100) && ((int)rohr.Profiltyp != 900) && ((int)rohr.Profiltyp != 901))
            {
                rohr.Sonderprofilbezeichnung = profil.ToString();
                rohr.Profiltyp = EProfiltyp.Unbekannt;
            }

            this.datei.NextLine();

            this.datei.X(10);
            string zaehler = this.datei.A(5).TrimEnd();
            if (zaehler.Length > 0)
            {
                TeileinzugsgebietDO tezg = extranSystem.GetByName<TeileinzugsgebietDO>(zaehler);
                // An unknown catchment reference is still recorded: the catchment is obtained with
                // the create flag and an error is logged against it, and the pipe keeps the name.
                if (tezg == null)
                {
                    tezg = extranSystem.GetByName<TeileinzugsgebietDO>(zaehler, true);
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, tezg, String.Empty, String.Format(Properties.Resources.TezgRefNichtVorhanden, zaehler), "Import");
                }
                rohr.Teileinzugsgebiet = zaehler;
                
            }
            // The read value is scaled by 0.001, so 5.00 becomes 0.005.
            rohr.KonstanterZufluss = this.datei.F(5, 2) * 0.001;
            rohr.Gesamtflaeche = this.datei.F(5, 2);

            // This value is not used further in the method.
            var tezgHystem = rohr.TeileinzugsgebietRef;

            #region Hy-Stem
            // Surface fields are read only when terrain objects are wanted; otherwise the rest of
            // the line is never read because NextLine moves on.
            if (gelaendeobjekteAnlegen)
            {
                //Generierung einer Fläche
                var hystemHaltung = extranSystem.GetByName<HaltungHystemDO>(rohr.Name, true);
                hystemHaltung.RohrRef = rohr;

                // Total area must be set before the impervious area so that the surface object can
                // derive its remaining values.
                hystemHaltung.Gesamtflaeche = rohr.Gesamtflaeche;//wird für die Berechnung der undurchlässigen Fläche benötigt
                hystemHaltung.UndurchlaessigeFlaeche = this.datei.F(5, 2);
                //Abfluss undurchlässig, wird nach dem Import vom Wert  UndurchlaessigeFlaeche berechnet
                this.datei.F(5, 2);
                short iRegenschreiberNr = (short)this.datei.I(2);
                hystemHaltung.RegenschreiberNr = iRegenschreiberNr;

                //Derzeit öfters vorkommende Datenprobleme abfangen
                int Neigungsklasse = this.datei.I(1);
                // Any slope class outside 1 to 5, for example 0 or 9, is replaced by class 2.
                if (Neigungsklasse < 1 || Neigungsklasse > 5)
                    Neigungsklasse = 2;
                hystemHaltung.Neigungsklasse = (ENeigungsklasse)Neigungsklasse;
                hystemHaltung.csWert = this.datei.I(1);
                hystemHaltung.cwWert = this.datei.I(1);
                // Standard values are applied before the flow-time, depression-loss and retention
                // fields, so those read values are assigned after it.
                hystemHaltung.SetzeStandardwerte();

                hystemHaltung.FliesszeitUndurchlaessig = this.datei.F(5, 2);
                hystemHaltung.FliesszeitDurchlaessig = this.datei.F(5, 2);
                hystemHaltung.MuldenverlustUndurchlaessig = this.datei.F(5, 2);
                hystemHaltung.MuldenverlustDurchlaessig = this.datei.F(5, 2);
                // Read only to advance past the field.
                this.datei.F(5, 2);  //MemBereich
                hystemHaltung.Rueckhalteparameter = this.datei.F(5, 2);
                FlaecheDO.CreateFromHaltung(hyspar, hystemHaltung, true);
            }
            #endregion

            this.datei.NextLine();

            this.datei.X(10);

            // Profiles 900 and 901 carry two extra dimensions on the third line; profile 901 then
            // reads five more values.
            if (((int)rohr.Profiltyp == 900) || ((int)rohr.Profiltyp == 901))
            {
                //Eigengestalt, zusätzliche Lesen
                rohr.Geometrie3 = this.datei.F(5, 2);
                rohr.Geometrie4 = this.datei.F(5, 2);
            }
            if ((int)rohr.Profiltyp == 901)
            {
                #region Doppeltrapez lesen
                double rr = this.datei.F(5, 2);
                // A zero roughness is replaced by 0.04 when the header flag is 0 and by 100
                // otherwise.
                if (rr == 0)
                {
                    if (this.rauigkeitsansatz == 0)
                    {
                        rr = 0.04;
                    }
                    else
                    {
                        rr = 100;
                    }
                }
                double hu = this.datei.F(5, 2);
                double b1 = this.datei.F(5, 2);
                double b2 = this.datei.F(5, 2);
                double b3 = this.datei.F(5, 2);

                rohr.DoppeltrapezBerechnen(this.extranSystem, rr, hu, b1, b2, b3);

                #endregion Doppeltrapez lesen
            }
            this.datei.NextLine();

            this.datei.X(10);

            // A coordinate replaces the shaft's value only if the shaft has none yet or the new
            // value is non-zero; so a later pipe giving 0 keeps 3500.000 from an earlier pipe,
            // while an unset coordinate may still become 0.
            var koord = this.datei.F(10, 3);
            if (knotenUnten.XKoordinate == null || koord != 0)
            {
                knotenUnten.XKoordinate = koord;
            }

            koord = this.datei.F(10, 3);
            if (knotenUnten.YKoordinate == null || koord != 0)
            {
                knotenUnten.YKoordinate = koord;
            }

            koord = this.datei.F(10, 3);
            if (knotenOben.XKoordinate == null || koord != 0)
            {
                knotenOben.XKoordinate = koord;
            }

            koord = this.datei.F(10, 3);
            if (knotenOben.YKoordinate == null || koord != 0)
            {
                knotenOben.YKoordinate = koord;
            }

            this.datei.NextLine();
        }

        /// <summary>
        /// Reads a bottom or side outlet from one line; its shafts are stored by name only, and it
        /// always gets a circular profile.
        /// </summary>
        void ReadGrundSeitenAuslass(string strTemp)
        {
            var auslass = extranSystem.CreateEntity<GrundSeitenauslassDO>();

            auslass.Name = strTemp.TrimEnd();
            auslass.SchachtOben = this.datei.A(10).TrimEnd();
            auslass.SchachtUnten = this.datei.A(10).TrimEnd();
            auslass.Typ = (EGrundSeitenauslass)this.datei.I(5);

            var area = datei.F(5, 2);
            // The area read is turned into a circle diameter d = 2·sqrt(A/π); an area of 0.785
            // gives about 1.00.
            auslass.Geometrie1 = Math.Sqrt(area / Math.PI) * 2.0;

            auslass.Auslassbeiwert = this.datei.F(5, 2);
            auslass.HoeheUnterkante = this.datei.F(5, 2);
            auslass.Profiltyp = EProfiltyp.Kreis;

            this.datei.NextLine();
        }

        /// <summary>
        /// Reads a pump over four lines and builds its switching tables. The first line holds name,
        /// shafts, type, volumes and control shaft; the second holds eight upper values; the third
        /// and fourth each hold four lower values.
        /// </summary>
        void ReadPumpe(string strTemp)
        {
            double s;
            double[] schaltschwellenOben = new double[8];
            double[] schaltschwellenUnten = new double[8];


            var pumpe = extranSystem.CreateEntity<PumpeDO>();

            pumpe.Name = strTemp.TrimEnd();
            pumpe.SchachtOben = this.datei.A(10).TrimEnd();
            pumpe.SchachtUnten = this.datei.A(10).TrimEnd();
            pumpe.Typ = (EPumpentyp)this.datei.I(5);
            // An unknown pump type is logged as an error and the pump is treated as Control so
            // that a table is still built.
            if(pumpe.Typ == EPumpentyp.Unbekannt)
            {
                extranSystem.Validator.AddErrorMessage(ValidationType.Error, pumpe, "Typ", Net.Properties.Resources.UnbekannterPumpentyp, "Import");
                pumpe.Typ = EPumpentyp.Control;
            }
            // Read only to advance past the field.
            this.datei.F(10, 2);  //Saugvolumen
            // The start volume s is the upper limit against which lower switching values are
            // checked for Control pumps.
            s = this.datei.F(10, 2); //Startvolumen
                          
            // Read only to advance past the field.
            this.datei.F(5, 2); //S_NZh
            pumpe.Steuerschacht = this.datei.A(10).TrimEnd();

            this.datei.NextLine();

            // The first ten columns of each threshold line are skipped.
            this.datei.A(10);
            int i;
            for (i = 0; i < 8; i++)
                schaltschwellenOben[i] = this.datei.F(5, 2);
            this.datei.NextLine();
            this.datei.A(10);
            for (i = 0; i < 4; i++)
                schaltschwellenUnten[i] = this.datei.F(10, 2);
            this.datei.NextLine();
            this.datei.A(10);
            for (i = 0; i < 4; i++)
                schaltschwellenUnten[i + 4] = this.datei.F(10, 2);
            this.datei.NextLine();

            // Table name derived from the pump name, so "P1" gets "TP_P1".
            pumpe.NameTabelle = "TP_" + pumpe.Name;

            double higherThanSoilAt;
            double soilLevel;
            // The reference level is the ground level of the control shaft, else of the upper
            // shaft, else 0.0; resolving the shaft depends on it having been read earlier, for
            // example by a pipe.
            if(pumpe.SteuerschachtRef != null)
            {
                var temp = pumpe.SteuerschachtRef.Sohlhoehe;
                soilLevel = pumpe.SteuerschachtRef.Gelaendehoehe;
            }
            else if(pumpe.SchachtObenRef != null)
            {
                var temp = pumpe.SchachtObenRef.Sohlhoehe;
                soilLevel = pumpe.SchachtObenRef.Gelaendehoehe;
            }
            else
            {
                soilLevel = 0.0;
            }
            // Only Control, OnLineWasserstandsdifferenz and T7 pumps get tables here; other types
            // keep none from this method.
            switch (pumpe.Typ)
            {
                case EPumpentyp.OnLineWasserstandsdifferenz:
                case EPumpentyp.Control:
                    {
                        if (pumpe.Typ == EPumpentyp.OnLineWasserstandsdifferenz)
                        {
                            // For water-level difference pumps the limit is the ground level
                            // instead of the start volume.
                            s = soilLevel;
                        }
                        // The first row starts at double.MinValue so every level maps to the first
                        // upper value.
                        higherThanSoilAt = double.MinValue;
                        pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                        pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(higherThanSoilAt, schaltschwellenOben[0]));
                        double wertunten = higherThanSoilAt;
                        // Lower values 0 to 3 pair with upper values 1 to 4 and are added only
                        // while ascending and not above s. With s = 10, lower 1, 2, 15, 0.5 and
                        // upper 0, 100, 200, 300, 400, the rows are (Min,0), (1,100), (2,200); 15
                        // gives an above-limit warning and 0.5 an ascending warning.
                        for (i = 0; i < 4; i++)
                        {
                            if (schaltschwellenUnten[i] <= s && wertunten <= schaltschwellenUnten[i])
                            {
                                pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schaltschwellenUnten[i], schaltschwellenOben[i + 1]));
                                wertunten = schaltschwellenUnten[i];
                            }
                            // Values equal to 999, 9 999 or 99 999 are exempt from the above-limit
                            // warning.
                            if (schaltschwellenUnten[i] > s && wertunten <= schaltschwellenUnten[i] && schaltschwellenUnten[i] != 999 && schaltschwellenUnten[i] != 9_999 && schaltschwellenUnten[i] != 99_999)
                            {
                                if (pumpe.Typ == EPumpentyp.OnLineWasserstandsdifferenz)
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.SchaltstufeUeberGelaende, schaltschwellenUnten[i], s), "Import");
                                }
                                else
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.SchachtstufeUeberGesamtvolumen, schaltschwellenUnten[i], s), "Import");
                                }
                            }
                            if (schaltschwellenUnten[i] <= s && wertunten > schaltschwellenUnten[i])
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.PumpeSchaltstufeAufsteigend, schaltschwellenUnten[i], wertunten), "Import");
                            }
                        }
                        // The falling table uses lower values 4 to 7 paired with upper values 1 to
                        // 4 (i − 3), so lower value 4 goes with upper value 1.
                        pumpe.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(higherThanSoilAt, schaltschwellenOben[0]));
                        wertunten = higherThanSoilAt;
                        for (i = 4; i < 8; i++)
                        {
                            if (schaltschwellenUnten[i] <= s && wertunten <= schaltschwellenUnten[i])
                            {
                                pumpe.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(schaltschwellenUnten[i], schaltschwellenOben[i - 3]));
                                wertunten = schaltschwellenUnten[i];
                            }
                            if (schaltschwellenUnten[i] > s && wertunten <= schaltschwellenUnten[i] && schaltschwellenUnten[i] != 999 && schaltschwellenUnten[i] != 9_999 && schaltschwellenUnten[i] != 99_999)
                            {
                                if (pumpe.Typ == EPumpentyp.OnLineWasserstandsdifferenz)
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.SchaltstufeUeberGelaende, schaltschwellenUnten[i], s), "Import");
                                }
                                else
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.SchachtstufeUeberGesamtvolumen, schaltschwellenUnten[i], s), "Import");
                                }
                            }
                            if (schaltschwellenUnten[i] <= s && wertunten > schaltschwellenUnten[i])
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.PumpeSchaltstufeAufsteigend, schaltschwellenUnten[i], wertunten), "Import");
                            }
                        }
                        break;
                    }
                // T7 pairs each lower value with the upper value of the same index, starting from
                // (lower 0, upper 0) without a MinValue row, and requires strictly ascending
                // values not above ground level.
                case EPumpentyp.T7:
                    {
                        pumpe.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                        pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schaltschwellenUnten[0], schaltschwellenOben[0]));
                        higherThanSoilAt = soilLevel;
                        double wertunten = schaltschwellenUnten[0];
                        for (i = 1; i < 8; i++)
                        {
                            // With ground level 5, lower 1, 2, 2, 6: row (2, upper 1) is added,
                            // the second 2 is skipped without warning, and 6 raises an
                            // above-ground warning.
                            if (schaltschwellenUnten[i] <= higherThanSoilAt && wertunten < schaltschwellenUnten[i])
                            {
                                pumpe.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schaltschwellenUnten[i], schaltschwellenOben[i]));
                                wertunten = schaltschwellenUnten[i];
                            }
                            if (schaltschwellenUnten[i] > higherThanSoilAt && wertunten < schaltschwellenUnten[i] && schaltschwellenUnten[i] != 999 && schaltschwellenUnten[i] != 9_999 && schaltschwellenUnten[i] != 99_999)
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.SchaltstufeUeberGelaende, schaltschwellenUnten[i], higherThanSoilAt), "Import");
                            }
                            if (schaltschwellenUnten[i] <= higherThanSoilAt && wertunten > schaltschwellenUnten[i])
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumpe, "", string.Format(Properties.Resources.PumpeSchaltstufeAufsteigend, schaltschwellenUnten[i], wertunten), "Import");
                            }
                        }

                        break;
                    }
            }
            pumpe.Typ = pumpe.Typ;
        }

        /// <summary>
        /// Reads one tide record: a header line, a line of optional Fourier coefficients, then
        /// anzWerte value pairs eight per line. Both the generated Fourier curve and the listed
        /// pairs go into the same table, which is registered under the tide number.
        /// </summary>
        void ReadTide(string strTemp)
        {
            AlteTide altetide = new AlteTide();
            // int.Parse throws on a number field that is not an integer, stopping the import.
            altetide.Nummer = int.Parse(strTemp.Substring(5));

            long k = this.datei.I(5);
            // A flag of 0 means the curve is built from Fourier coefficients; the interpolation
            // flag is true only for 1.
            altetide.BerechnungFourierkoeffizienten = (k == 0);

            k = this.datei.I(5);
            altetide.Interpolation = (k == 1);

            var anzWerte = this.datei.I(5);
            altetide.Periode = this.datei.F(7, 2);

            this.datei.NextLine();
            this.datei.X(5);
            // Read only to advance past the field.
            this.datei.I(5); //inhalt ohne Bedeutung

            if (altetide.BerechnungFourierkoeffizienten)
            {
                altetide.Fourierkoeffizient1 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient2 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient3 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient4 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient5 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient6 = this.datei.F(10, 6);
                altetide.Fourierkoeffizient7 = this.datei.F(10, 6);
                // The period is sampled at 48 evenly spaced times from 0 to 47·delta; a period of
                // 12 gives delta 0.25 and omega π/6 ≈ 0.5236.
                double delta = altetide.Periode / 48.0;
                double imp = 0.0;
                // The sine and cosine arguments use the angular frequency 2π divided by the period.
                double omega = 2 * Math.PI / altetide.Periode;
                for (int i = 0; i < 48; i++)
                {
                    // The value is a constant plus three sine and three cosine harmonics of the
                    // period.
                    double wert = (altetide.Fourierkoeffizient1) + (altetide.Fourierkoeffizient2) * Math.Sin(omega * imp) +
                        (altetide.Fourierkoeffizient3) * Math.Sin(2.0 * omega * imp) +
                        (altetide.Fourierkoeffizient4) * Math.Sin(3.0 * omega * imp) +
                        (altetide.Fourierkoeffizient5) * Math.Cos(omega * imp) +
                        (altetide.Fourierkoeffizient6) * Math.Cos(2.0 * omega * imp) +
                        (altetide.Fourierkoeffizient7) * Math.Cos(3.0 * omega * imp);

                    altetide.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(imp, wert));

                    imp += delta;
                }
            }
            this.datei.NextLine();
            if (anzWerte > 0)
            {
                for (int i = 0; i < anzWerte; i++)
                {
                    double valueX = this.datei.F(5, 2);
                    double valueY = this.datei.F(5, 2);
                    altetide.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(valueX, valueY));
                    // After every eighth pair a new line is started unless that pair was the last
                    // one; for example with 10 pairs, pairs 1–8 come from one line and 9–10 from
                    // the next, and the NextLine below ends the record.
                    if (((i + 1) % 8 == 0) && (i != anzWerte - 1))
                    {
                        this.datei.NextLine();
                    }
                }
                this.datei.NextLine();
            }
            // Dictionary.Add throws if the same tide number appears twice.
            this.listeTideImport.Add(altetide.Nummer, altetide.Tabelle);
        }
        /// <summary>
        /// Reads a weir from one line and maps its numeric type; types 20 and 21 convert it to a
        /// gate with a different field layout, and a weir without a lower shaft gets a generated
        /// outlet.
        /// </summary>
        void ReadWehr(string strTemp)
        {
            var wehr = extranSystem.CreateEntity<WehrDO>();
            SchieberDO schieber = null;

            wehr.Name = strTemp.TrimEnd();
            wehr.SchachtOben = this.datei.A(10).TrimEnd();
            wehr.SchachtUnten = this.datei.A(10).TrimEnd();
            var type = this.datei.I(5);
            // Types 5 to 8 are logged as warnings and imported as a rectangular gate (type 20).
            if (type >= 5 && type <= 8)
            {
                //noch nicht aufteilbarer Typ
                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, wehr, "Typ", Properties.Resources.AlterWehrtyp, "Import");
                type = 20;
            }
            switch (type)
            {
                case 1:
                {
                    wehr.Typ = EWehr.Seitenwehr;
                    wehr.Rueckschlagklappe = false;
                    break;
                }
                case 2:
                {
                    wehr.Typ = EWehr.Seitenwehr;
                    wehr.Rueckschlagklappe = true;
                    break;
                }
                case 3:
                {
                    wehr.Typ = EWehr.Querwehr;
                    wehr.Rueckschlagklappe = false;
                    break;
                }
                case 4:
                {
                    wehr.Typ = EWehr.Querwehr;
                    wehr.Rueckschlagklappe = true;
                    break;
                }
                // Types 10 and 11 only mark the weir movable and leave Typ unchanged; any code not
                // listed keeps the weir's defaults but its fields are still read below.
                case 10:
                case 11:
                {
                    wehr.Verfahrbar = true;
                    break; 
                }

                case 12: //Standardüberfall + Schiebergleichung
                {
                    wehr.Typ = EWehr.Seitenwehr;
                    break; 
                }
                case 13: //Standardüberfall + Schiebergleichung
                {
                    wehr.Typ = EWehr.Querwehr;
                    break; 
                }
                case 20: //Rechteckschieber
                { 
                    // Types 20 and 21 convert the weir into a gate and both receive
                    // SchieberVonOben_1, with a rectangular profile set below.
                    schieber = wehr.Convert<SchieberDO>();
                    schieber.Typ = ESchieber.SchieberVonOben_1;
                    break;
                }
                case 21: //Kreisschieber
                {
                    schieber = wehr.Convert<SchieberDO>();
                    schieber.Typ = ESchieber.SchieberVonOben_1;
                    break; 
                }
            }

            if (schieber != null)
            {
                schieber.Profiltyp = EProfiltyp.Rechteck;
                schieber.Nulllage = this.datei.F(5, 2);
                schieber.MaximaleHubhoehe = this.datei.F(5, 2);
                schieber.Geometrie2 = this.datei.F(5, 2);
                schieber.Auslassbeiwert = this.datei.F(5, 2);
                // Two fields are read only to advance past them.
                this.datei.I(5);
                this.datei.F(5, 2); //leere Container
                schieber.Rueckschlagklappe = false;
                schieber.Anfangsstellung = this.datei.F(5, 2);
                schieber.Verfahrgeschwindigkeit = this.datei.F(5, 2);
                 schieber.ReValidate();
            }
            else
            {
                wehr.Schwellenhoehe = this.datei.F(5, 2);
                // The second height is an absolute crest or top level, so Geometrie1 becomes the
                // height above the sill: sill 10.50 and 11.30 give 0.80.
                wehr.Geometrie1 = this.datei.F(5, 2) - wehr.Schwellenhoehe;
                wehr.Geometrie2 = this.datei.F(5, 2);
                wehr.Ueberfallbeiwert = this.datei.F(5, 2);
                int jj = this.datei.I(5);

                double zeitintervall = this.datei.F(5, 2);
                // Codes 10 and above that reach this branch are movable weirs, which read start
                // position and travel speed as two extra fields.
                if (type >= 10)
                {
                    //verfahrbares Wehr
                    wehr.Rueckschlagklappe = false;
                    wehr.Verfahrbar = true;
                    wehr.Anfangsstellung = this.datei.F(5, 2);
                    wehr.Verfahrgeschwindigkeit = this.datei.F(5, 2);
                }

                // As with pipes, a height below 0.015 marks the weir out of service.
                if (wehr.Geometrie1 < 0.015)
                {
                    wehr.Planungsstatus = EPlanungsstatus.AusserBetrieb;
                }

                //Schacht nachlegen falls noch nicht vorhanden
                if (wehr.SchachtUnten.Length == 0)
                {
                    var auslass = extranSystem.CreateEntity<AuslassDO>();
                    // The generated outlet is named "WR" plus its Id.
                    auslass.Name = "WR" + auslass.Id;
                    auslass.Kommentar = string.Format(Properties.Resources.AutomGenerierteFRAUSLASS, wehr.Name);
                    // Only the non-return-flap weir codes 2 and 4 give the generated outlet a
                    // flap.
                    if (type == 2 || type == 4)
                    {
                        auslass.Rueckschlagklappe = true;
                    }
                    wehr.SchachtUnten = auslass.Name;
                    if (wehr.SchachtObenRef != null)
                    {
                        auslass.Sohlhoehe = wehr.SchachtObenRef.Sohlhoehe;
                        auslass.Gelaendehoehe = wehr.SchachtObenRef.Gelaendehoehe;
                        // If the upper shaft has no coordinate, adding 10 keeps it null and ??
                        // makes it 0.0; otherwise the outlet sits 10 units offset in X and Y.
                        auslass.XKoordinate = wehr.SchachtObenRef.XKoordinate + 10.0 ?? 0.0;
                        auslass.YKoordinate = wehr.SchachtObenRef.YKoordinate + 10.0 ?? 0.0;
                    }
                    auslass.SetTyp(jj, zeitintervall, listeTideImport);
                    // SetTyp decides from jj and the interval whether the outlet is tidal; a tidal
                    // number missing from listeTideImport raises KeyNotFoundException, which is
                    // logged as an error instead of stopping the import.
                    if (auslass.Typ == EAuslasstyp.Tide)
                    {
                        try
                        {
                            auslass.Tabelle = listeTideImport[jj];
                            auslass.NameTabelle = "TT_" + jj;
                        }
                        catch (Exception)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Error, auslass, "Tabelle", String.Format(Properties.Resources.TideNichtGefunden, jj), "Import");
                        }
                    }
                }
            }
            this.datei.NextLine();
        }

        /// <summary>
        /// Reads a storage shaft over two lines of four height/volume pairs, converting an existing
        /// node of that name or creating a new one.
        /// </summary>
        void ReadSpeicherschacht(string strTemp)
        {
            strTemp = strTemp.TrimEnd();

            SpeicherschachtDO schacht = null;

            var knoten = extranSystem.GetByName<KnotenDO>(strTemp);
            if (knoten == null)
            {
                schacht = extranSystem.CreateEntity<SpeicherschachtDO>();
                schacht.Name = strTemp;
            }
            else
            {
                schacht = knoten.Convert<SpeicherschachtDO>();
            }
            double z;
            double maxY = double.MinValue;
            schacht.Typ = ESpeicherschacht.Tabellarisch;
            schacht.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            double y;
            for (int i = 0; i < 4; i++)
            {
                z = datei.F(5, 2);
                var zz = z;
                // Only the first pair may lower the invert, and it does so before any pair is made
                // relative, so a first height of 99.50 under invert 100.00 moves the invert to
                // 99.50 and that pair's relative height to 0.
                if (i == 0 && z < schacht.Sohlhoehe)
                {
                    schacht.Sohlhoehe = z;
                }
                // maxY collects the largest absolute height of all eight pairs, used as
                // full-filling height.
                maxY = Math.Max(maxY, z);
                y = this.datei.F(10, 2);
                //z ist absolut, muss relativ gemacht werden
                z = z - schacht.Sohlhoehe;
                // Pairs where both the value and the absolute height are 0 are treated as empty
                // and left out of the table.
                if ((y > 0.0) || (zz > 0.0))
                {
                    schacht.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(z, y));
                }
            }
            this.datei.NextLine();
            // The first ten columns of the second line are skipped.
            datei.A(10);
            for (int i = 0; i < 4; i++)
            {
                z = this.datei.F(5, 2);
                var zz = z;
                maxY = Math.Max(maxY, z);
                y = this.datei.F(10, 2);
                //z ist absolut, muss relativ gemacht werden
                z = z - schacht.Sohlhoehe;
                if ((y > 0.0) || (zz > 0.0))
                {
                    schacht.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(z, y));
                }
            }
            schacht.HoeheVollfuellung = maxY;
            // Ground level is raised to at least the full-filling height; for example heights up
            // to 102.50 lift a ground level of 102.00 to 102.50.
            if (schacht.Gelaendehoehe < schacht.HoeheVollfuellung)
            {
                schacht.Gelaendehoehe = schacht.HoeheVollfuellung;
            }
            schacht.NameTabelle = "TS_" + schacht.Name;

            this.datei.NextLine();
        }

        /// <summary>
        /// Reads a free outlet from one line: existing nodes of that name are converted, storage
        /// shafts with a warning, and the type and tide table come from the tide number and
        /// interval.
        /// </summary>
        void ReadFreierAuslass(string strTemp)
        {
            strTemp = strTemp.TrimEnd();
            AuslassDO auslass = null;
            var knoten = extranSystem.GetByName<KnotenDO>(strTemp);
            if (knoten == null)
            {
                auslass = extranSystem.CreateEntity<AuslassDO>();
                auslass.Name = strTemp;
            }
            else
            {
                var fehler = false;
                if(knoten is SpeicherschachtDO)
                {
                   fehler = true;
                }

                auslass = knoten.Convert<AuslassDO>();
                if(fehler)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, auslass, "", Properties.Resources.AuslassSpeicherschacht, "Import");
                }
                
            }
            int jj = this.datei.I(5);
            double zeitintervall = this.datei.F(5, 2);
            auslass.SetTyp(jj, zeitintervall, listeTideImport);
            if (auslass.Typ == EAuslasstyp.Tide)
            {
                try
                {
                    auslass.Tabelle = listeTideImport[jj];
                    auslass.NameTabelle = "TT_" + jj;
                }
                catch (Exception)
                {
                    // The error here is tagged "Extran" where the other tide lookups use "Import".
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, auslass, "Tabelle", String.Format(Properties.Resources.TideNichtGefunden, jj), "Extran");
                }
            }

            // Outlets from this section never get a flap; the tide-gate section below is the same
            // except that it sets one.
            auslass.Rueckschlagklappe = false;
            this.datei.NextLine();
        }

        /// <summary>
        /// Same reading as ReadFreierAuslass, but each outlet from this section always gets a
        /// non-return flap.
        /// </summary>
        void ReadAuslassTidetor(string strTemp)
        {
            strTemp = strTemp.TrimEnd();
            AuslassDO auslass = null;
            var knoten = extranSystem.GetByName<KnotenDO>(strTemp);
            if (knoten == null)
            {
                auslass = extranSystem.CreateEntity<AuslassDO>();
                auslass.Name = strTemp;
            }
            else
            {
                var fehler = false;
                if(knoten is SpeicherschachtDO)
                {
                    fehler = true;
                }

                auslass = knoten.Convert<AuslassDO>();
                if(fehler)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, auslass, "", Properties.Resources.AuslassSpeicherschacht, "Import");
                }
              
            }

            int jj = this.datei.I(5);
            double zeitintervall = this.datei.F(5, 2);
            auslass.SetTyp(jj, zeitintervall, listeTideImport);
            if (auslass.Typ == EAuslasstyp.Tide)
            {
                try
                {
                    auslass.Tabelle = listeTideImport[jj];
                    auslass.NameTabelle = "TT_" + jj;;
                }
                catch (Exception)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, auslass, "Tabelle", String.Format(Properties.Resources.TideNichtGefunden, jj), "Import");
                }
            }

            auslass.Rueckschlagklappe = true;
            this.datei.NextLine();

        }

        /// <summary>
        /// Reads a shaft given only by node data; an existing node keeps its kind and has its
        /// ground, invert and coordinates overwritten with the values read.
        /// </summary>
        void ReadFreierSchacht(string strTemp)
        {
            // The lookup uses the untrimmed field while a new shaft gets the trimmed name.
            var knoten = extranSystem.GetByName<KnotenDO>(strTemp);
            if (knoten == null)
            {
                knoten = extranSystem.CreateEntity<SchachtDO>();

                knoten.Name = strTemp.TrimEnd();
            }
            knoten.Gelaendehoehe = this.datei.F(10, 2);
            knoten.Sohlhoehe = this.datei.F(10, 2);

            knoten.XKoordinate = this.datei.F(15, 2);
            knoten.YKoordinate = this.datei.F(15, 2);
            // Cover height follows ground level only for plain shafts; other node kinds keep their
            // own.
            if (knoten is SchachtDO)
            {
                (knoten as SchachtDO).Deckelhoehe = knoten.Gelaendehoehe;
            }
            this.datei.NextLine();
        }
        /// <summary>
        /// Detaches the validation handler as well, so it is also removed when ReadFile ended with
        /// an exception before its own removal.
        /// </summary>
        public override void Close()
        {
            base.Close();
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(ImportExtranNetzdatei_ValidationFailed);
        }

        /// <summary>
        /// Holds one tide record while it is read; only Nummer and Tabelle are used after ReadTide
        /// finishes.
        /// </summary>
        private class AlteTide
        {
            public int Nummer;
            public bool BerechnungFourierkoeffizienten;
            public bool Interpolation;
            public double Periode;
            public double Fourierkoeffizient1;
            public double Fourierkoeffizient2;
            public double Fourierkoeffizient3;
            public double Fourierkoeffizient4;
            public double Fourierkoeffizient5;
            public double Fourierkoeffizient6;
            public double Fourierkoeffizient7;
            public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle;
            // the altetide knows its tidevalues

            public AlteTide()
            {
                // Created here so that both Fourier samples and listed pairs can be added without
                // a null check.
                this.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            }
        }
    }
}
