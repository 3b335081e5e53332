/*
 * Sizes selected circular pipes of a sewer model by running an external simulation several times
 * on a copy of the model. The constructor copies the system and derives three target utilisation
 * values. Start switches eligible circular pipes to a triangular special profile and runs a first
 * simulation. It then restores the original circles and reads each pipe's maximum flow area, taken
 * as peak discharge divided by velocity, from the result database. Three further runs each resize
 * the circles from the previous run's areas and the next utilisation value, and an optional fifth
 * run checks diameters rounded up to a profile list. The areas live in one dictionary shared by
 * the reading and resizing steps, collected messages go into the final result database, and
 * intermediate files are deleted unless debug mode is on.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Klasse für Bemessung iterativ
    /// </summary>
    public class BemessungIterativ
    {
        /// <summary>
        /// Model passed in by the caller; it serves as the source for the copy and for original
        /// pipe diameters and geometry, while all edits go to workSystem.
        /// </summary>
        private ExtranSystem originalSystem;
        /// <summary>
        /// Copy of the model, saved as a separate file next to the original; every profile change,
        /// node adjustment and simulation run happens on it.
        /// </summary>
        private ExtranSystem workSystem;
        /// <summary>
        /// Latest maximum flow area per pipe name. ReadMaxFlaeche fills it through
        /// AdjustAndSimulate_Parms.AmaxWerte, which holds this same instance, and
        /// KreisprofileSetzen reads it directly, so each resize uses the areas of the preceding
        /// run.
        /// </summary>
        private Dictionary<string, double> dictAMaxWerte = new Dictionary<string, double>();
        /// <summary>
        /// Design parameter set looked up by name in the copied system; when it is null, Start
        /// returns without doing anything.
        /// </summary>
        private BemessungParametersatzDO bemessungParametersatz;
        /// <summary>
        /// Never changed in this class, so a failed height check always leads to node adjustment
        /// through AutoAnpassung before a pipe is reverted.
        /// </summary>
        private bool autoAnpassung = true;
        /// <summary>
        /// Original Geometrie1MM per pipe name, filled from originalSystem in Start;
        /// KreisprofileSetzen never sets a diameter below it unless forced.
        /// </summary>
        private Dictionary<string, double> origDurchmesser = new Dictionary<string, double>();
        /// <summary>
        /// Name of the special profile built by CreateDreieckSonderprofil and assigned to the pipes
        /// for the first run.
        /// </summary>
        private const string dreieckSonderprofil = "939ABAF9-68B0-46C3-A0F1-08CE85";
        /// <summary>
        /// Height of that profile; its table runs from width 0 at height 0 to width 2 at this
        /// height.
        /// </summary>
        private const double dreieckSonderprofilHoehe = 1.0F;
        /// <summary>
        /// Pipes actually sized, as returned by ChangeKreisToDreickeckProfil; the list can be
        /// shorter than the parameter set's pipe list.
        /// </summary>
        private List<RohrDO> haltungenBemessung;
        private List<string> namenHaltungenBemessung;
        /// <summary>
        /// False in debug mode, which keeps the intermediate result files and the copied model
        /// database.
        /// </summary>
        private bool zwischenErgebnisseLoeschen = true;
        /// <summary>
        /// Total run count shown in the simulation window title: 5 when standard profiles or a
        /// profile list follow, otherwise 4.
        /// </summary>
        private int anzahlSimulationen;
        /// <summary>
        /// Three utilisation fractions from GetAuslaststungN, used in runs 2, 3 and 4 in that
        /// order.
        /// </summary>
        private List<double> auslastungN;
        /// <summary>
        /// Messages collected during sizing; reset in Start and written into the final result
        /// database by WriteErrorMessages.
        /// </summary>
        private List<ValidateResult> errorMessages;
        /// <summary>
        /// Liest oder setzt die Meldung
        /// </summary>
        public string Meldung { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="system"></param>
        /// <param name="parametersatz"></param>
        /// <param name="debugModus"></param>
        public BemessungIterativ(Business.Framework.EvdaniaSystem system, string parametersatz, bool debugModus)
        {
            // The cast throws for any system that is not an ExtranSystem.
            originalSystem = (ExtranSystem)system;

            // The parameter set is looked up in the copy, so later changes to it, such as the
            // output path set before each run, are made on the copy's objects.
            workSystem = CopySystem(originalSystem, parametersatz);
            bemessungParametersatz = workSystem.GetByName<BemessungParametersatzDO>(parametersatz);
            auslastungN = GetAuslaststungN(bemessungParametersatz.Auslastung);
            zwischenErgebnisseLoeschen = !debugModus;
        }

        /// <summary>
        /// Ermittelt die drei Auslastungswerte für die iterative Bemessung. Ist für die Genauigkeit thoerethisch erforderlich.
        /// </summary>
        /// <param name="auslastung"></param>
        /// <returns></returns>
        public List<double> GetAuslaststungN(double auslastung)
        {
            // Three zero-filled slots, so the results can be assigned by index.
            List<double> result = new List<double>(new double[3]);
            double a = auslastung;

            // Each value is a polynomial in the given utilisation, rounded and divided by 100. For
            // an input of 80, the first sum is -42.667 + 64 + 48.667 = 70, giving 0.70. The second
            // is -21.333 + 34.133 + 62.2 = 75, giving 0.75. The third is 1.067 + 76.933 = 78.0,
            // giving 0.78. The first two are rounded to whole numbers before the division.
            result[0] = (Math.Round((-1.0/12000.0)*a*a*a+(1.0/100)*a*a + (365.0/600.0)*a)/100);
            result[1] = Math.Round(((-1.0/24000.0)*a*a*a+(4.0/750.0)*a*a+ (311.0/400.0)*a))/100;
            // This one is rounded to one decimal place before the division, so it can carry three
            // decimals: a sum of 78.3 gives 0.783.
            result[2] = Math.Round((0.0001667*a*a+0.961667*a),1)/100;

            return result;
        }


        /// <summary>
        /// Hauptprozedur für die Bemessung
        /// </summary>
        public void Start()
        {
            // Reset on every call, so a repeated Start writes only its own messages.
            this.errorMessages = new List<ValidateResult>();
            try
            {
                if (this.bemessungParametersatz == null)
                {
                    return;
                }

                // Base result path: the Extran parameter set's output file name inside the model
                // database directory. Run 1 writes here, and runs 2 to 4 derive suffixed names
                // from it.
                string ergebnisPathOrg = Path.Combine(this.workSystem.ModelDatabase.DatabaseDirectory, (this.bemessungParametersatz.ExtranParametersatzRef).ErgebnisAusgabedatei);

                //erzeugt ein Sonderprofil Dreieck
                CreateDreieckSonderprofil(workSystem);

                //Nur Kreisbehälter werden iterativt bemessen
                //Liefert die effektiv zu bemessenden Haltungen. Die Liste kann weniger Haltungen enthalten, als in der Parametersatz-Liste steht
                haltungenBemessung = ChangeKreisToDreickeckProfil(workSystem, bemessungParametersatz.HaltungenRef?.GetAktiveHaltungen());
                // When no pipe qualifies, nothing is simulated or saved, and the copied model
                // database is kept.
                if (haltungenBemessung.Count == 0) return;

                //Liste ohne Referenzen, die zum Simulationsstart übergeben werden muss
                this.namenHaltungenBemessung = new List<string>();
                // Plain names used to match rows of the result database in ReadMaxFlaeche.
                this.haltungenBemessung.ForEach(ent => this.namenHaltungenBemessung.Add(ent.Name));


                foreach (var haltung in haltungenBemessung)
                {
                    var origHaltung = originalSystem.GetByName<RohrDO>(haltung.Name);
                    // Original diameters come from the unmodified system by name. Add throws on a
                    // duplicate name, which ends in the outer catch with the severe-error message.
                    origDurchmesser.Add(haltung.Name, origHaltung.Geometrie1MM);
                }

                anzahlSimulationen = (bemessungParametersatz.Standardprofile || (bemessungParametersatz.ProfilListeRef != null) ) ? 5 : 4;

                // One parameter object is reused and changed for all runs. Run 1 has no
                // utilisation, so the pipes keep their triangular profile for the simulation. It
                // writes to the base path and restores the original circles afterwards, before the
                // areas are read.
                var pars = new AdjustAndSimulate_Parms
                {
                    WorkSystem = workSystem,
                    Haltungen = haltungenBemessung,
                    NamenHaltungen = namenHaltungenBemessung,
                    Auslastung = null,
                    ErgebnisPathOrg = ergebnisPathOrg,
                    SetOrigDurchmesser = true,
                    AmaxWerte = dictAMaxWerte,
                    AnzahlSimulationen = anzahlSimulationen,
                    SimulationNo = 1,
                    ZwischenErgebnisLoeschen = this.zwischenErgebnisseLoeschen
                };

                string meldung;
                // Each run starts only if the previous one succeeded; a failure leaves its message
                // in meldung and skips all later runs.
                if (AdjustModellAndSimulate(pars, out meldung))
                {
                    // From run 2 on, the circles stay as resized, because restoring would reset
                    // the sizing to the original geometry.
                    pars.SetOrigDurchmesser = false;
                    pars.SimulationNo = 2;
                    // Runs 2 to 4 resize from the areas of the previous run using the three
                    // fractions in order, and each writes to its own suffixed result file.
                    pars.Auslastung = auslastungN[0];
                    if (AdjustModellAndSimulate(pars, out meldung))
                    {
                        pars.SimulationNo = 3;
                        pars.Auslastung = auslastungN[1];
                        if (AdjustModellAndSimulate(pars, out meldung))
                        {
                            pars.SimulationNo = 4;
                            pars.Auslastung = auslastungN[2];
                            // Run 4's result file is deleted only when a fifth run follows and
                            // debug mode is off; otherwise it is needed as the final result and is
                            // copied below.
                            pars.ZwischenErgebnisLoeschen = ((bemessungParametersatz.Standardprofile || (bemessungParametersatz.ProfilListeRef != null)) && this.zwischenErgebnisseLoeschen);

                            if (AdjustModellAndSimulate(pars, out meldung))
                            {
                                if (bemessungParametersatz.Standardprofile || (bemessungParametersatz.ProfilListeRef != null))
                                {
                                    //jetzt die Standardprofile setzten
                                    ApplyProfile(haltungenBemessung, bemessungParametersatz);

                                    // Run 5 resizes nothing and writes straight to the design
                                    // parameter set's own output file, which it keeps.
                                    pars.SimulationNo = 5;
                                    pars.Auslastung = null;
                                    pars.ErgebnisPathOrg = bemessungParametersatz.ErgebnisAusgabedatei; //nichts anpassen, weil die endgültigen Profile vorliegen
                                    pars.ZwischenErgebnisLoeschen = false;

                                    AdjustModellAndSimulate(pars, out meldung);
                                }
                                else
                                {
                                    // Without a profile list, run 4's suffixed result file becomes
                                    // the final result by being copied over the output file,
                                    // replacing any existing one.
                                    string pathShow = GetErgebnisPath(ergebnisPathOrg, auslastungN[2]);
                                    File.Copy(pathShow, bemessungParametersatz.ErgebnisAusgabedatei, true);
                                    if (this.zwischenErgebnisseLoeschen)
                                    {
                                        ZwischenErgebnisLoeschen(pathShow);
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the last run's message is kept; a successful run sets it to an empty
                // string, so Meldung then keeps its earlier value.
                if (!string.IsNullOrEmpty(meldung))
                {
                    Meldung = meldung;
                }

                // Saves the copy with its resized pipes, adjusted nodes and the comments added by
                // AddErrorMessage.
                workSystem.SaveModelDatabase();

                // Messages are written only when the final result database exists.
                if (bemessungParametersatz.ErgebnisdatenbankExistiert())
                {
                    WriteErrorMessages();
                }

                if (this.zwischenErgebnisseLoeschen)
                {
                    // Deletes the copied model file itself after it has been saved, unless in
                    // debug mode.
                    ZwischenErgebnisLoeschen(workSystem.ModelDatabaseName);
                }
            }
            catch (Exception e)
            {
                // Any exception in the steps above ends sizing with the generic severe-error
                // message; the exception text is only logged.
                Meldung = Resources.BemessungSchwereFehler;
                Log.Message("Fehler bei Bemessung");
                Log.Message(e.Message);
            }


        }


        private void WriteErrorMessages()
        {
            // A separate system instance is used just to open the final result database as a
            // report database.
            ExtranSystem extran = new ExtranSystem();
            extran.OpenReportDatabase(bemessungParametersatz.ErgebnisAusgabedatei);
            int minId = extran.ReportDatabase.GetMinIdMeldungen();
            // Gives the messages ids counting down from the smallest existing one: with a minimum
            // of -5 they get -6, -7 and so on. Interlocked.Decrement lowers the captured local and
            // returns the new value.
            errorMessages.ForEach(ent => ent.Id = System.Threading.Interlocked.Decrement(ref minId));

            try
            {
                // An export failure stops the remaining exports and is only logged; the database
                // is closed afterwards either way.
                errorMessages.ForEach(ent => ent.ExportToResultDB(extran.ReportDatabase));
            }
            catch (Exception e)
            {
                Log.Message(e.Message);
            }

            extran.CloseReportDatabase();

        }


        private string GetErgebnisPath(string ergebnisPathOrg, double? auslastung)
        {
            // Inserts the utilisation before the extension and removes commas from its text. Under
            // a culture with comma decimals, 0.75 turns "Erg.idbr" into "Erg_075.idbr". A null
            // utilisation throws.
            var ergebnisPath = ergebnisPathOrg.Replace(".idbr", "_" + auslastung.Value.ToString().Replace(",","") + ".idbr");
            return ergebnisPath;
        }

        /// <summary>
        /// Iterative Anpassung und Simulation
        /// </summary>
        /// <param name="parms">Parameter der Anpassung und Simulation; ist die Auslastung null, wird die Anpassung nicht ausgeführt</param>
        /// <param name="meldung"></param>
        /// <returns></returns>
        private bool AdjustModellAndSimulate(AdjustAndSimulate_Parms parms, out string meldung)
        {
            try
            { 
                bool result = true;
                meldung = "";

                // Without a utilisation, the run writes to the given path unchanged and the pipes
                // keep their current geometry.
                string ergebnisPath = parms.ErgebnisPathOrg;
                if (parms.Auslastung != null && parms.Haltungen != null)
                {
                    // Resizes the circles from the areas of the previous run before simulating;
                    // force is false, so diameters never drop below the originals.
                    KreisprofileSetzen(parms.Haltungen, parms.Auslastung.Value, false);
                    ergebnisPath = GetErgebnisPath(parms.ErgebnisPathOrg, parms.Auslastung);
                }

                // Any non-zero exit code of the simulation process is reported as a cancellation
                // by the user.
                if (StarteSimulation(parms.WorkSystem, bemessungParametersatz, ergebnisPath, parms.AnzahlSimulationen, parms.SimulationNo) != 0)
                {
                    meldung = Resources.BemessungAbortByUser;
                    return false;
                }

                // Checks the Extran parameter set whose output path StarteSimulation has just set
                // to ergebnisPath.
                if (!(this.bemessungParametersatz.ExtranParametersatzRef).ErgebnisdatenbankExistiert())
                {
                    meldung = ergebnisPath + " " + Resources.BemessungErgebnisdatenbankExistiertNicht;
                    result = false;
                }

                if (result)
                {
                    // Done only after run 1 and before the areas are read: the pipes go back to
                    // their original circles, while the areas still come from the
                    // triangular-profile run.
                    if (parms.SetOrigDurchmesser)
                    {
                        SetOrigDurchmesser(parms.Haltungen, originalSystem);
                    }


                    // Fails when no wanted pipe appears in the results. The count includes pipes
                    // whose area could not be computed, so rows that exist but cannot be used
                    // still pass.
                    if (ReadMaxFlaeche(parms.NamenHaltungen, parms.WorkSystem, ergebnisPath, parms.AmaxWerte) == 0)
                    {
                        meldung = ergebnisPath + " " + Resources.BemessungKeineBerechnungsergebnisseVorhanden;
                        result = false;
                    }

                    // Deletes this run's result file once its areas have been read.
                    if (parms.ZwischenErgebnisLoeschen)
                    {
                        ZwischenErgebnisLoeschen(ergebnisPath);
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                // Any exception ends the sizing chain with a fixed message and logs the exception.
                meldung = "Schwerer Fehler bei BemessungIterativ.AdjustAndSimulate";
                Log.Message(meldung);
                Log.Message(e);
                return false;
            }
        }


        private static void ZwischenErgebnisLoeschen(string path)
        {
            try
            {
                // Failures such as a locked file are only logged, so cleanup never stops the
                // sizing.
                File.Delete(path);
            }
            catch (Exception e)
            {
                Log.Message("Fehler beim Löschen von Zwischenergebnis " + path);
                Log.Message(e);
            }
        }

        /// <summary>
        /// setzt die in den originalen Haltungen gespeicherten Durchmesser
        /// </summary>
        /// <param name="haltungen"></param>
        /// <param name="original"></param>
        private void SetOrigDurchmesser(List<RohrDO> haltungen, EvdaniaSystem original)
        {
            foreach (RohrDO haltung in haltungen)
            {
                // Only a unique name match in the original system is restored; pipes with no match
                // or several matches stay as they are.
                EvdaniaBindingList<RohrDO> binding = original.GetBindingByName<RohrDO>(haltung.Name);
                if ((binding != null) && (binding.Count == 1))
                {
                    // Switches from the triangular profile back to a circle with the original
                    // geometry, then revalidates the pipe and recalculates it with
                    // RohrFullCalculator.
                    haltung.Profiltyp = EProfiltyp.Kreis;
                    haltung.Geometrie1 = binding[0].Geometrie1;
                    haltung.Geometrie2 = binding[0].Geometrie2;
                    haltung.Validate();
                    workSystem.RohrFullCalculator.CalcFull(haltung);
                }
            }
        }




        /// <summary>
        /// erzeugt das Sonderprofil Dreieck
        /// </summary>
        /// <param name="extranSystem"></param>
        private void CreateDreieckSonderprofil(ExtranSystem extranSystem)
        {
            // An existing profile with the same name is removed first, so each sizing starts with
            // a newly built one.
            SonderprofilDO profil = workSystem.GetByName<SonderprofilDO>(dreieckSonderprofil);
            if (profil != null)
            {
                extranSystem.Delete(profil);
            }
            profil = new SonderprofilDO();
            FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tbl = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            tbl.Add(new EvdaniaKeyValuePair<double, double>(0.0F, 0.0F));
            // Two points, with the key as height and the value as width, matching Profilhoehe and
            // Profilbreite below: width 0 at height 0 and width 2 at height 1.
            tbl.Add(new EvdaniaKeyValuePair<double, double>(dreieckSonderprofilHoehe, 2.0F));
            profil.Tabelle = tbl;
            profil.Normiert = false;
            profil.Name = dreieckSonderprofil;
            profil.Profilbreite = 2.0F;
            profil.Profilhoehe = dreieckSonderprofilHoehe;
            extranSystem.AddNew(profil);
            profil.Validate();
            extranSystem.SaveModelDatabase();
        }

        /// <summary>
        /// löscht das Sonderprofil Dreieck
        /// </summary>
        /// <param name="extranSystem"></param>
        private void DeleteDreieckSonderprofil(ExtranSystem extranSystem)
        {
            // Saves only when a profile was actually removed.
            SonderprofilDO profil = workSystem.GetByName<SonderprofilDO>(dreieckSonderprofil);
            if (profil != null)
            {
                extranSystem.Delete(profil);
                extranSystem.SaveModelDatabase();
            }
        }

        private bool AutoAnpassung(double hoehe, double Geometrie1, KnotenDO knoten)
        {
            try
            {
                // A missing node, or a node without Sohlhoehe0, cannot be adjusted and counts as
                // failure.
                if ((knoten == null) || (knoten.Sohlhoehe0 == null))
                    return false;


                // Lowers the node's invert to the pipe invert when the pipe lies deeper, comparing
                // at four decimals.
                double sohlhe = Math.Round(hoehe,4);
                if (sohlhe < Math.Round(knoten.Sohlhoehe,4))
                {
                    knoten.Sohlhoehe = sohlhe;
                }

                // Storage structures and outlets get their ground level raised to at least pipe
                // invert plus Geometrie1: 100.0 + 0.3 gives 100.3.
                if ((knoten is SpeicherbauwerkDO) || (knoten is AuslassDO))
                {
                    if (Math.Round(hoehe + Geometrie1, 3) > knoten.Gelaendehoehe)
                    {
                        knoten.Gelaendehoehe = Math.Round(hoehe + Geometrie1, 3);
                    }
                }

                // For a shaft, the ground level is raised when the pipe top is above the cover
                // level rather than above the ground level.
                SchachtDO sch = knoten as SchachtDO;
                if ((sch != null) && (Math.Round(hoehe + Geometrie1, 3) > sch.Deckelhoehe))
                {
                    knoten.Gelaendehoehe = Math.Round(hoehe + Geometrie1, 3);
                }
                knoten.ValidateClass();
                                 
                // Recomputes the crown after the invert change; cover and ground levels below it
                // are then set 0.01 above it, so a crown of 100.3 with a cover of 100.2 gives a
                // cover of 100.31.
                knoten.BerechneScheitelhoehe();
                bool scheitelAnpassung = false;

                if (knoten.Scheitelhoehe != null)
                {
                    if (knoten is SchachtDO)
                    {
                        SchachtDO schacht = knoten as SchachtDO;
                        // A level equal to double.MaxValue is always replaced as well.
                        if ((knoten.Scheitelhoehe > schacht.Deckelhoehe) || (schacht.Deckelhoehe == double.MaxValue))
                        {
                            schacht.Deckelhoehe = Math.Round((knoten.Scheitelhoehe.Value + 0.01),3);
                            scheitelAnpassung = true;
                        }
                    }


                    if ((knoten.Scheitelhoehe > knoten.Gelaendehoehe) || (knoten.Gelaendehoehe == double.MaxValue))
                    {
                        knoten.Gelaendehoehe = Math.Round(knoten.Scheitelhoehe.Value + 0.01, 3);

                        scheitelAnpassung = true;
                    }
                }

                //es kann sein, dass nur die Gelaendehoehe angepasst werden muss
                //Die Tabelle eines Speicherbauwerks könnte auch eingetstellt werden
                SpeicherbauwerkDO speicher = knoten as SpeicherbauwerkDO;
                // For a storage structure with a table, the ground level is raised to the top of
                // the table, and the table's last height is extended up to the ground level.
                // Invert 98, last key 1.5 and ground 100 give a new last key of 2.0.
                if ((speicher != null) && (speicher.Tabelle != null) && (speicher.Tabelle.Count > 0))
                {
                    var hoeheKeyValue = speicher.Tabelle[speicher.Tabelle.Count - 1].Key;

                    if (Math.Round(hoeheKeyValue + speicher.Sohlhoehe, 3) > speicher.Gelaendehoehe)
                    {
                        speicher.Gelaendehoehe = Math.Round(hoeheKeyValue + speicher.Sohlhoehe, 3);
                        scheitelAnpassung = true;
                    }

                    double hoeheTabelle = speicher.Tabelle[speicher.Tabelle.Count - 1].Key + speicher.Sohlhoehe;
                    if (Math.Round(hoeheTabelle - speicher.Gelaendehoehe, 3) < 0)
                    {
                        speicher.Tabelle[speicher.Tabelle.Count - 1].Key = Math.Round(speicher.Gelaendehoehe - speicher.Sohlhoehe, 3);
                        scheitelAnpassung = true;
                    }                 
                }

                // Keeps a shaft's cover level at least at its ground level.
                if ((sch != null) && (sch.Deckelhoehe < sch.Gelaendehoehe))
                {
                    sch.Deckelhoehe = sch.Gelaendehoehe;
                }

                if (scheitelAnpassung)
                {
                    knoten.ValidateClass();
                } 
            }
            catch (Exception e)
            {
                Log.Message(
                    "Schwerer Fehler bei BemessungIterativ.AutoAnpassung Hoehe=" + hoehe + " Geometrie1=" + Geometrie1 + " Knoten=" + knoten?.Name);
                Log.Message(e);
                // An exception leaves the node partly adjusted and reports failure.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Ändert das Profil der Kreishaltungen in das Sonderprofil Dreieck
        /// </summary>
        /// <param name="extranSystem"></param>
        /// <param name="whiteList">zu behandelnde Haltungen; bei null alle Haltungen des Systems</param>
        /// <returns>die effektiv zu bemessenden Haltungen</returns>
        private List<RohrDO> ChangeKreisToDreickeckProfil(ExtranSystem extranSystem, List<RohrDO> whiteList)
        {
            // Set to false when an adjacent storage structure fails CheckHoehenBisGOK; that sends
            // pipes into the adjustment branch below.
            bool cascade = true;
            IEnumerable<RohrDO> enm;
            if (whiteList == null)
                enm = extranSystem.GetEnum<RohrDO>();
            else
                enm = whiteList;

            List<RohrDO> resultList = new List<RohrDO>();
            foreach (RohrDO haltung in enm)
            {
                // Exact type match: objects of types derived from RohrDO are neither sized nor
                // validated here.
                if (haltung.GetType() == typeof(RohrDO))
                {
                    // Pipes whose Geometrie1 is within 1000 of double.MaxValue are skipped
                    // entirely.
                    if (Math.Abs(haltung.Geometrie1 - double.MaxValue) < 1000) continue;

                    // Kept to restore the circle if the profile change cannot be made consistent.
                    double origDurchmesserInMeter = haltung.Geometrie1;
                    // Only circular pipes whose planning status is neither Geplant nor
                    // Zubau_Bestand are sized; the others are only revalidated.
                    if ((haltung.Profiltyp == EProfiltyp.Kreis) && (haltung.Planungsstatus != EPlanungsstatus.Geplant) && (haltung.Planungsstatus != EPlanungsstatus.Zubau_Bestand))
                    {
                        //die Haltung darf bemessen werden
                        haltung.Profiltyp = EProfiltyp.Dreieck;
                        haltung.Sonderprofilbezeichnung = dreieckSonderprofil;

                        var kanteOben = haltung.SchachtObenRef as SpeicherbauwerkDO;
                        if (kanteOben != null && kanteOben.CheckHoehenBisGOK() == false)
                        {
                            cascade = false;
                        }
                        var kanteUnten = haltung.SchachtUntenRef as SpeicherbauwerkDO;
                        if (kanteUnten != null && kanteUnten.CheckHoehenBisGOK() == false)
                        {
                            cascade = false;
                        }

                        //einige Prüfungen, ob die Scheitelhoehe noch mit der Sohlhoehe verträglich ist
                        if ((cascade == false) || !haltung.CheckSohlhoeheExists(haltung.SohlhoeheUntenNullable) || !haltung.CheckSohlhoeheExists(haltung.SohlhoeheObenNullable) || !haltung.CheckSohlhoehe(haltung.SohlhoeheUntenNullable, haltung.SchachtUntenRef) ||
                            !haltung.CheckSohlhoehe(haltung.SohlhoeheObenNullable, haltung.SchachtObenRef) ||
                            !haltung.CheckScheitelhoehe(haltung.SohlhoeheUntenNullable, haltung.SchachtUntenRef) ||
                            !haltung.CheckScheitelhoehe(haltung.SohlhoeheObenNullable, haltung.SchachtObenRef) ||
                            !haltung.CheckScheitelhoehVsGOK(haltung.SohlhoeheUntenNullable, haltung.SchachtUntenRef) ||
                            !haltung.CheckScheitelhoehVsGOK(haltung.SohlhoeheObenNullable, haltung.SchachtObenRef)
                        )
                        {
                            // When any height check fails, the lower node and then the upper node
                            // are adjusted, and the pipe is revalidated. The pipe is sized only if
                            // all three steps succeed.
                            bool ok = true;
                            if (autoAnpassung == true)
                            {
                                ok = AutoAnpassung(haltung.SohlhoeheUntenOr0, haltung.Geometrie1, haltung.SchachtUntenRef);
                                if (ok)
                                {
                                    ok = AutoAnpassung(haltung.SohlhoeheObenOr0, haltung.Geometrie1, haltung.SchachtObenRef);
                                }
                                if (ok)
                                {
                                    ok = haltung.Validate();
                                }
                                if (ok)
                                {
                                    resultList.Add(haltung);
                                }
                            }
                            // On failure the circle is restored with its original dimension on
                            // both axes, and an error is recorded that is also prefixed to the
                            // pipe's comment.
                            if (!ok)
                            {
                                haltung.SonderprofilbezeichnungRef = null;
                                haltung.Profiltyp = EProfiltyp.Kreis;
                                haltung.Geometrie2 = haltung.Geometrie1 = origDurchmesserInMeter;
                                workSystem.RohrFullCalculator.CalcFull(haltung);

                                //Meldung schreiben
                                AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, haltung, Resources.BemessungAusgangsprofilKannNichtGesetztWerden);

                            }
                        }
                        else
                        {
                            resultList.Add(haltung);
                        }
                    }
                    // Runs for every RohrDO not skipped above, whether or not it was changed.
                    haltung.Validate();
                }
            }
            return resultList;
        }

        /// <summary>
        /// Liest aus der Ergebnisdatenbank die maximalen Fließflächen der Haltungen
        /// </summary>
        /// <param name="namenHaltungen"></param>
        /// <param name="work"></param>
        /// <param name="ausgabedatei"></param>
        /// <param name="amaxWerte"></param>
        /// <returns>Anzahl der gefundenen Haltungen</returns>
        private int ReadMaxFlaeche(List<string> namenHaltungen, ExtranSystem work, string ausgabedatei, Dictionary<string, double> amaxWerte)
        {
            // Counts the wanted pipes found in the results, including those whose area was not
            // stored.
            int result = 0;

            DirectDatabase modelDb;

            try
            {
                modelDb = new DirectDatabase();
                modelDb.Open(ausgabedatei);

                //lese Durchfluss
                string sql =
                    "SELECT Kante, Abs(Geschwindigkeit) AS Geschwindigkeit, max(Abs(Durchfluss)) AS Qmax FROM LAU_GL_EL GROUP BY KANTE";
                // One row per edge, with its peak absolute discharge and an absolute velocity from
                // the same group.
                DbDataReader reader = modelDb.ReadSelect(sql);
                while (reader.Read())
                {
                    string kanteName = reader.GetString(0);

                    // Rows for edges that are not being sized are ignored.
                    if (namenHaltungen.Contains(kanteName))
                    {
                        try
                        {
                            double V = Math.Abs(reader.GetDouble(1));
                            double Q = Math.Abs((double)reader.GetDouble(2));
                            // Flow area as discharge over velocity: Q = 0.3 and V = 1.5 give A =
                            // 0.2. Zero velocity with non-zero discharge gives infinity, which is
                            // not stored, so the pipe keeps its earlier area or has none.
                            double A = Q / V;
                            if (!Double.IsInfinity(A))
                            {
                                if (amaxWerte.ContainsKey(kanteName))
                                {
                                    amaxWerte[kanteName] = A;
                                }
                                else
                                {
                                    amaxWerte.Add(kanteName, A);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.Message("ReadMaxFlaeche inner");
                            Log.Message(e.Message);
                        }
                        // Counted even when the area was skipped or reading the row threw.
                        result++;
                    }
                }

                reader.Close();
                modelDb.Close();

            }
            catch (Exception e)
            {
                Log.Message("ReadMaxFlaeche");
                Log.Message(e.Message);
            }
            // Zero after an outer failure such as a missing file, which makes
            // AdjustModellAndSimulate fail; a failure part-way returns the count reached so far.
            return result;
        }

        /// <summary>
        /// Setzt die Kreisprofile anhand der ermittelten Wasserpegelflächne
        /// </summary>
        /// <param name="haltungen"></param>
        /// <param name="auslastung"></param>
        private void KreisprofileSetzen(List<RohrDO> haltungen, double auslastung, bool force = false)
        {
            const double pi = Math.PI;
            foreach (RohrDO haltung in haltungen)
            {
                // Pipes without a stored area keep their current geometry and profile type.
                if (dictAMaxWerte.ContainsKey(haltung.Name))
                {
                    // Kept to undo the resize if the pipe cannot be fitted to its nodes.
                    double origDurchmesserInMM = haltung.Geometrie1MM;
                    haltung.Profiltyp = EProfiltyp.Kreis;
                    try
                    {
                        double wert = dictAMaxWerte[haltung.Name] / auslastung;
                        // Diameter of a circle whose area is A divided by the utilisation, scaled
                        // by 1000 and rounded up. A = 0.05 at utilisation 0.7 gives 0.0714, and 2
                        // * sqrt(0.0714 / pi) * 1000 = 301.6, rounded up to 302.
                        double d = Math.Ceiling(2.0F * Math.Sqrt(wert / pi) * 1000);
                        double origDM = origDurchmesser[haltung.Name];
                        // The new diameter is used only when it exceeds the original; otherwise
                        // the original is set, so sizing never shrinks a pipe below its starting
                        // size.
                        bool setze = (d > origDM) || force;

                        haltung.Geometrie1MM = setze ? d : origDM;
                        haltung.Geometrie2MM = (setze ? d : origDM);
                        haltung.Validate();

                        workSystem.RohrFullCalculator.CalcFull(haltung);

                        // Same storage-structure and height checks as in
                        // ChangeKreisToDreickeckProfil, here with the Or0 invert values.
                        bool ok = true;

                        var kanteOben = haltung.SchachtObenRef as SpeicherbauwerkDO;
                        if (kanteOben != null && kanteOben.CheckHoehenBisGOK() == false)
                        {
                            ok = false;
                        }
                        var kanteUnten = haltung.SchachtUntenRef as SpeicherbauwerkDO;
                        if (kanteUnten != null && kanteUnten.CheckHoehenBisGOK() == false)
                        {
                            ok = false;
                        }

                        //einige Prüfungen, ob die Scheitelhoehe noch mit der Sohlhoehe verträglich ist
                        if ((ok == false) ||
                             !haltung.CheckSohlhoehe(haltung.SohlhoeheUntenOr0, haltung.SchachtUntenRef) ||
                             !haltung.CheckSohlhoehe(haltung.SohlhoeheObenOr0, haltung.SchachtObenRef) ||
                             !haltung.CheckScheitelhoehe(haltung.SohlhoeheUntenOr0, haltung.SchachtUntenRef) ||
                             !haltung.CheckScheitelhoehe(haltung.SohlhoeheObenOr0, haltung.SchachtObenRef) ||
                             !haltung.CheckScheitelhoehVsGOK(haltung.SohlhoeheUntenOr0, haltung.SchachtUntenRef) ||
                             !haltung.CheckScheitelhoehVsGOK(haltung.SohlhoeheObenOr0, haltung.SchachtObenRef)
                        )
                        {
                            bool autoAnpOk = true;
                            if (autoAnpassung == true)
                            {
                                autoAnpOk = AutoAnpassung(haltung.SohlhoeheUntenOr0, haltung.Geometrie1, haltung.SchachtUntenRef);
                                if (autoAnpOk)
                                {
                                    autoAnpOk = AutoAnpassung(haltung.SohlhoeheObenOr0, haltung.Geometrie1, haltung.SchachtObenRef);
                                }
                                if (autoAnpOk)
                                {
                                    autoAnpOk = haltung.Validate();
                                }
                            }
                            // If node adjustment fails, the diameter goes back to its value before
                            // this resize, which may itself come from an earlier run. The rejected
                            // diameter is named in the message.
                            if (!autoAnpOk)
                            {
                                haltung.Geometrie1MM = origDurchmesserInMM;
                                haltung.Geometrie2MM = origDurchmesserInMM;
                                string msg = Resources.BemessungAnpassungKannNichtAngewendetWerden + ": " + d + "mm";
                                //Meldung schreiben
                                AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, haltung, msg);
                                haltung.Validate();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure for one pipe is logged, and the loop continues with the next.
                        Log.Message("Fehler bei Haltung " + haltung.Name);
                        Log.Message(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Startet die Simulation über Batch
        /// </summary>
        private int StarteSimulation(ExtranSystem extranSystem, BemessungParametersatzDO bemessungParametersatz, string ergebnisPath, int anzahl, int no)
        {
            //lösche Ergebnisse
            try
            {
                // Removes any earlier file at the path, so the later existence check finds only a
                // file this run wrote, unless the deletion fails, which is only logged.
                if (new FileInfo(ergebnisPath).Exists)
                {
                    new FileInfo(ergebnisPath).Delete();
                }
            }
            catch (Exception e)
            {
                Log.Message("Fehler beim Löschen von " + ergebnisPath);
                Log.Message(e);
            }
            // The simulation takes its output path from the Extran parameter set, so the path is
            // set and saved in the copied model database before the process starts.
            bemessungParametersatz.ExtranParametersatzRef.ErgebnisAusgabedatei = ergebnisPath;
            extranSystem.SaveModelDatabase();

            //startet Simulation
            extranSystem.ValidateAll();

            Process simulationProcess = new Process();

            // The simulation executable is looked up in the directory of the assembly that
            // contains this code.
            string feldausgabenFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Arguments: the copied model database, the Extran parameter set name, a -close switch
            // and a window title with the run number, for example 2/5.
            string meldung = string.Format("-modeldb \"{0}\" -ext \"{1}\" -close -titel \"Bemessung Simulation {2}/{3}\"",
                EscapeArgument(extranSystem.ModelDatabaseName),
                EscapeArgument(bemessungParametersatz.ExtranParametersatz),
                no, anzahl);

            simulationProcess.StartInfo.FileName = feldausgabenFileName + @"\HE-Simulation.exe";
            simulationProcess.StartInfo.Arguments = meldung;
            simulationProcess.StartInfo.CreateNoWindow = true;

            simulationProcess.Start();
            // Blocks the calling thread until the simulation process ends, with no timeout.
            simulationProcess.WaitForExit();

            //read the exit code
            int returnValue = simulationProcess.ExitCode;

            //cleanup
            simulationProcess.Close();
            simulationProcess.Dispose();

            // AdjustModellAndSimulate treats 0 as success.
            return returnValue;
        }

        private static string EscapeArgument(string value)
        {
            // Backslash-escapes double quotes inside the quoted argument; null passes through and
            // String.Format renders it as empty.
            return value?.Replace("\"", "\\\"");
        }




        /// <summary>
        /// Kopiert das Ausgangssystem
        /// </summary>
        /// <param name="original"></param>
        /// <param name="parametersatzName"></param>
        /// <returns></returns>
        private ExtranSystem CopySystem(ExtranSystem original, string parametersatzName)
        {
            ExtranSystem copiedSystem = null;
            try
            {
                // The copy is placed next to the original model file; a path without directory
                // information gives null.
                FileInfo newFile = new FileInfo(original.ModelDatabaseName);
                if (newFile.DirectoryName == null)
                {
                    return null;
                }
                // For "Netz.idbm" and parameter set "P1" the copy is "Netz_Bem_P1.idbm"; an
                // existing file with that name is deleted first.
                string newFilePath = Path.Combine(newFile.DirectoryName, newFile.Name.Replace(".idbm", "") + "_Bem_" + parametersatzName + ".idbm");
                if (File.Exists(newFilePath))
                {
                    File.Delete(newFilePath);
                }
                var copiedIOManager = new ExtranIOManager();
                copiedIOManager.CreateExtranSystem();
                copiedIOManager.ExtranSystem.CreateModelDatabase(newFilePath, "");
                // After copying, the new system is pointed at the new file and SetAllCreated is
                // called before saving it there.
                original.CopySystem(copiedIOManager.ExtranSystem);
                copiedIOManager.ExtranSystem.ModelDatabaseName = newFilePath;
                copiedIOManager.ExtranSystem.SetAllCreated();
                copiedIOManager.ExtranSystem.SaveModelDatabase();
                copiedSystem = (ExtranSystem)copiedIOManager.ExtranSystem;
                // The copy shares the original's RohrFullCalculator, which is used whenever pipe
                // geometry changes.
                copiedSystem.RohrFullCalculator = original.RohrFullCalculator;
                
            }
            catch (Exception e)
            {
                Log.Message("BemessungIterativ.CopySystem");
                Log.Message(e);
            }

            // Null when any step failed; the exception is only logged.
            return copiedSystem;
        }



        private void ApplyProfile(List<RohrDO> haltungen, BemessungParametersatzDO parametersatz)
        {   
            // Nothing is applied without standard profiles or a custom list.
            if (!parametersatz.Standardprofile && (parametersatz.ProfilListeRef == null)) return;

            ProfilListeDO profilliste;
            // Standard profiles take precedence when both standard profiles and a custom list are
            // set.
            if (parametersatz.Standardprofile)
            {
                profilliste = ProfilListeDO.CreateDINListe();
            }
            else
            {
                profilliste = parametersatz.ProfilListeRef;
                // The custom list is sorted in place before use, because ApplyProfilListe takes
                // the first fitting entry.
                profilliste.Sort();
            }

            ApplyProfilListe(haltungen, profilliste);
        }

        public void ApplyProfilListe(List<RohrDO> haltungen, ProfilListeDO profilListe)
        {
            foreach (RohrDO haltung in haltungen)
            {
                if (haltung.Profiltyp == EProfiltyp.Kreis)
                {
                    foreach (int geom in profilListe.DurchmesserKreis)
                    {
                        // Each circular pipe gets the first list diameter not smaller than its
                        // current one, on both axes: with entries 300 and 400, 302 becomes 400. A
                        // pipe larger than every entry is left unchanged.
                        if (!(haltung.Geometrie1MM > geom))
                        {
                            haltung.Geometrie2MM = haltung.Geometrie1MM = geom;
                            break;
                        }
                    }
                }
            }
        }

        private void AddErrorMessage(Evdania.Basestructures.Enums.ValidationType typ, BusinessEntity entity, string property, string message, string errorNumber, string category)
        {
            ValidateResult vr = new ValidateResult();
            // Placeholder id; WriteErrorMessages assigns the final ones.
            vr.Id = -1;
            vr.Typ = typ;
            vr.Message = message;
            vr.ErrorNumber = errorNumber;
            vr.CommentID = 0;
            vr.Category = category;
            vr.Objektname = entity.Name;
            vr.Objekttyp = entity.GetDisplayName("");
            // The property display name is set only for a non-empty property name.
            if (!string.IsNullOrEmpty(property))
            {
                vr.Property = entity.GetDisplayName(property);
            }
            errorMessages.Add(vr);

        }


        private void AddErrorMessage(Evdania.Basestructures.Enums.ValidationType validationType, EvdaniaObjektDO entity, string meldung)
        {
            // Short form used during sizing: message and category carry the Bemessung prefix, with
            // no property and no error number.
            AddErrorMessage(validationType, entity, "", Resources.Bemessung + ": " + meldung, "", Resources.Bemessung);
            // Also prefixes the message to the object's own comment, which Start saves with the
            // copied model.
            entity.Kommentar = Resources.Bemessung + ": " + meldung + " " + entity.Kommentar;
        }


        /// <summary>
        /// wrapper für mehrere Werte
        /// </summary>
        class AdjustAndSimulate_Parms
        {
            public ExtranSystem WorkSystem { get; set; }
            public List<RohrDO> Haltungen { get; set; }
            public List<string> NamenHaltungen { get; set; }
            /// <summary>
            /// Null skips resizing and keeps the base result path.
            /// </summary>
            public double? Auslastung { get; set; }
            public string ErgebnisPathOrg { get; set; }
            public bool SetOrigDurchmesser { get; set; }
            /// <summary>
            /// The same dictionary instance as dictAMaxWerte, passed in by Start.
            /// </summary>
            public Dictionary<string, double> AmaxWerte { get; set; }
            public int AnzahlSimulationen { get; set; }
            public int SimulationNo { get; set; }
            public bool ZwischenErgebnisLoeschen { get; set; }
        }
    }
}
