/*
 * Computes pollutant concentrations for the runoff parameters of a model. If no runoff volume is
 * entered by hand, it runs a HYSTEM simulation and reads each runoff parameter's water balance.
 * Without a rain grid, that simulation runs on a reduced substitute model built by
 * ErzeugeErsatzmodell; otherwise it runs on the full system. The volumes, matched by parameter
 * name, feed SetKonzentrationenBelKategorien for one or all runoff parameters, and messages go to
 * a log callback. The report event handler creates a status dialog on the first simulation event,
 * and BerechneKonzentrationen closes it when it ends; the progress fields are shared between the
 * two.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Extran.Gui;
using Evdania.Basestructures.Enums;
using System.Drawing;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Holds the source system and an optional parent form; the progress fields are instance state
    /// that lives across one BerechneKonzentrationen call.
    /// </summary>
    public class SfAssistentWorker
    {
        /// <summary>
        /// Source model: its areas and rain assignments are read, and its runoff parameters receive
        /// the computed concentrations.
        /// </summary>
        private ExtranSystem m_extranSystem;
        /// <summary>
        /// May be null; in that case no progress handler is attached, because the handler reads
        /// this form's icon.
        /// </summary>
        private Form m_parentform;
        /// <summary>
        /// Created lazily by the first report event and set back to null in the finally block of
        /// BerechneKonzentrationen, so each run opens a new dialog.
        /// </summary>
        private FrmStatus fortschritt;
        /// <summary>
        /// Year of the first dated simulation event; 0 means not yet known.
        /// </summary>
        private int startJahr;
        /// <summary>
        /// Year and month of the last event, kept so the dialog is updated only when either
        /// changes.
        /// </summary>
        private int letztesJahr;
        private int letzterMonat;

        public SfAssistentWorker(Form parentform, ExtranSystem extranSystem)
        {
            m_extranSystem = extranSystem;
            m_parentform = parentform;
        }

        // bildet aus dem Parametersatz ein verkleinertes Ersatzsystem: 2 Knoten, eine Kante mit Länge 100m, die zugeordneten Regenreihen, je Kombination Abflussparameter/Regenschreiber/Neigung eine Fläche
        public ExtranSystem ErzeugeErsatzmodell(HystemParametersatzDO hyspar)
        {
            ExtranSystem extranSystemErsatzmodell;
            // Takes the 32 hex digits of a new GUID and keeps the first 24, giving unique names to
            // the generated nodes, pipe and areas.
            string NewName()
            {
                return Guid.NewGuid().ToString("N").Substring(0, 24);
            }
            // Captures extranSystemErsatzmodell, which is assigned only below, so this may only be
            // called after that assignment. It returns the entity it was given, and callers use
            // that object to set references.
            T Uebernehmen<T>(T entity) where T : IBusinessEntity
            {
                entity.EvdaniaSystem = extranSystemErsatzmodell;
                extranSystemErsatzmodell.AddCopy(entity);
                return entity;
            }
            // Keeps only connected areas that have both a runoff parameter and a rain gauge, and
            // sums their sizes per (runoff parameter, gauge, slope class). Example: two such areas
            // of 0.5 and 1.2 with the same triple become one group of 1.7.
            var gruppen = (from f in m_extranSystem.GetEnum<FlaecheDO>() where f.IstVerbunden && f.ParametersatzRef != null && f.RegenschreiberRef != null group f by new { Abflussparameter = f.ParametersatzRef, Regenschreiber = f.RegenschreiberRef, f.Neigungsklasse }
                             into g
                             select new { g.Key.Abflussparameter, g.Key.Regenschreiber, g.Key.Neigungsklasse, TotalSize = g.Sum(f => f.Groesse) }).ToList();

            // Ersatzsystem anlegen
            extranSystemErsatzmodell = new ExtranSystem();
            // Looks the gauge up by name first, so a gauge used by several assignments or groups
            // is cloned only once.
            RegenschreiberDO UebernehmeRegenschreiber(RegenschreiberDO original)
            {
                RegenschreiberDO copy = extranSystemErsatzmodell.GetByName<RegenschreiberDO>(original.Name);
                if (copy == null)
                    copy = Uebernehmen(original.Clone<RegenschreiberDO>());

                return copy;
            }
            // The top node is a shaft and the bottom node an outlet, both with invert 0 and a top
            // of 1.0, joined by a single pipe below.
            var knotenOben = extranSystemErsatzmodell.CreateEntity<SchachtDO>();
            knotenOben.Name = NewName();
            knotenOben.Sohlhoehe = 0.0;
            knotenOben.Deckelhoehe = 1.0;
            var knotenUnten = extranSystemErsatzmodell.CreateEntity<AuslassDO>();
            knotenUnten.Name = NewName();
            knotenUnten.Sohlhoehe = 0.0;
            knotenUnten.Gelaendehoehe = 1.0;
            // Level circular pipe, 100 long, with zero invert at both ends; every substitute area
            // drains into it.
            var haltung = extranSystemErsatzmodell.CreateEntity<RohrDO>();
            haltung.Name = NewName();
            haltung.SchachtObenRef = knotenOben;
            haltung.SchachtUntenRef = knotenUnten;
            haltung.SohlhoeheOben = 0;
            haltung.SohlhoeheUnten = 0;
            haltung.Profiltyp = EProfiltyp.Kreis;
            haltung.Geometrie1MM = 100;
            haltung.Laenge = 100;
            // The new set keeps the name of hyspar because the caller finds it again with
            // GetByName; only the simulation start and end are copied.
            var parametersatz = extranSystemErsatzmodell.CreateEntity<HystemParametersatzDO>();
            parametersatz.Name = hyspar.Name;
            parametersatz.SimulationAnfang = hyspar.SimulationAnfang;
            parametersatz.SimulationEnde = hyspar.SimulationEnde;
            // Evaporation is cloned together with its time pattern, and the clones are linked to
            // each other and to the new parameter set.
            var verdunstung = hyspar.VerdunstungRef;
            if (verdunstung != null)
            {
                var verdCopy = Uebernehmen(verdunstung.Clone<VerdunstungDO>());
                var zeitmusterVerd = verdunstung.ZeitmusterRef;
                if (zeitmusterVerd != null)
                {
                    verdCopy.ZeitmusterRef = Uebernehmen(zeitmusterVerd.Clone<ZeitmusterDO>());
                }
                parametersatz.VerdunstungRef = verdCopy;
            }

            // Regenzuordnungen klonen
            foreach (var zuordnung in m_extranSystem.GetEnum<RegenschreiberZuordnungDO>().Where(x => x.HystemParametersatzRef == hyspar))
            {
                var reihe = extranSystemErsatzmodell.GetByName<RegenreiheDO>(zuordnung.RegenreiheRef.Name);
                if (reihe == null)
                {
                    reihe = Uebernehmen(zuordnung.RegenreiheRef.Clone<RegenreiheDO>());
                }
                var kopie = zuordnung.Clone<RegenschreiberZuordnungDO>();
                kopie.HystemParametersatzRef = parametersatz;
                kopie.RegenreiheRef = reihe;
                kopie.RegenschreiberRef = UebernehmeRegenschreiber(zuordnung.RegenschreiberRef);
                Uebernehmen(kopie);
            }
            // Keyed by the original runoff parameter, so a parameter that appears in several
            // groups (different gauge or slope class) is cloned once and shared.
            var clonedAPs = new Dictionary<AbflussParameterDO, AbflussParameterDO>();
            foreach (var item in gruppen)
            {
                // One area per group carries the summed size, slope class and copied gauge, with a
                // fixed storage constant of 0.001.
                var flaeche = extranSystemErsatzmodell.CreateEntity<FlaecheDO>();
                flaeche.Name = NewName();
                flaeche.Groesse = item.TotalSize;
                flaeche.HaltungRef = haltung;
                flaeche.Speicherkonstante = 0.001;
                flaeche.Neigungsklasse = item.Neigungsklasse;
                flaeche.RegenschreiberRef = UebernehmeRegenschreiber(item.Regenschreiber);

                if (!clonedAPs.TryGetValue(item.Abflussparameter, out var copiedAP))
                {
                    copiedAP = Uebernehmen(item.Abflussparameter.Clone<AbflussParameterDO>());
                    // The soil class is reused by name if an earlier clone already brought it into
                    // the substitute model.
                    if (copiedAP.BodenklasseRef != null)
                    {
                        var bkl = extranSystemErsatzmodell.GetByName<BodenklasseDO>(copiedAP.BodenklasseRef.Name);
                        if (bkl == null)
                        {
                            bkl = Uebernehmen(copiedAP.BodenklasseRef.Clone<BodenklasseDO>());
                        }
                        copiedAP.BodenklasseRef = bkl;
                    }
                    clonedAPs.Add(item.Abflussparameter, copiedAP);
                }
                flaeche.ParametersatzRef = copiedAP;
            }
            return extranSystemErsatzmodell;
        }

        /// <summary>
        /// BerechneKonzentrationen setzt für das in stoff angegebenen Schadstoff die Konzentrationen in den Abflussparametern
        /// </summary>
        /// <param name="hps"></param>
        /// <param name="stoff"></param>
        /// <param name="aps"></param>
        /// <param name="dJahre"></param>
        /// <param name="bVerwendeAbflVol"></param>
        /// <param name="dAbflVol"></param>
        /// <param name="bAlleAbflParameter"></param>
        /// <param name="dBelKat1"></param>
        /// <param name="dBelKat2"></param>
        /// <param name="dBelKat3"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool BerechneKonzentrationen(HystemParametersatzDO hps, string stoff, AbflussParameterDO aps, double dJahre, bool bVerwendeAbflVol, double dAbflVol, bool bAlleAbflParameter, double dBelKat1, double dBelKat2, double dBelKat3, Action<string> log)
        {
            bool ergebnis = true;

            try
            {
                // Validation runs first; any result at error level or above throws into the outer
                // catch, which logs it and returns false.
                m_extranSystem.ValidateAll();
                if (m_extranSystem.Validator.ResultList.Any(r => r.Typ >= ValidationType.Error))
                {
                    throw new Exception(Properties.Resources.DasModellEnthaeltFehlerVorAusfuehrungAssistent);
                }

                // Für alle Abflussparameter Abfluss aus der HYSTEM-Simulation ermitteln, falls keine Abflussvolumina manuell vorgegeben wurden
                Dictionary<string, double> abflussvolumina = new Dictionary<string, double>();
                var alleAbflussparameter = m_extranSystem.GetEnum<AbflussParameterDO>();
                foreach (AbflussParameterDO abflussparameter in alleAbflussparameter)
                {
                    abflussvolumina.Add(abflussparameter.Name, bVerwendeAbflVol ? dAbflVol : 0.0);
                }

                if (!bVerwendeAbflVol)
                {
                    // Für den Parametersatz die Jahre berechnen
                    dJahre = (hps.SimulationEnde - hps.SimulationAnfang).TotalDays / 365.0;

                    ExtranSystem templateSystem = null;
                    ExtranSystem kopiertesSystem = m_extranSystem;
                    HystemParametersatzDO kopierteParameter = hps;
                    try
                    {
                        // vereinfachen (dh 100m Haltung, etc): Ersatzmodell bilden
                        if (hps.RegenrasterRef == null)
                        {
                            templateSystem = ErzeugeErsatzmodell(hps);
                            kopiertesSystem = templateSystem;
                            kopierteParameter = kopiertesSystem.GetByName<HystemParametersatzDO>(hps.Name);
                        }

                        var simManager = new HystemSimulationManager();
                        if (m_parentform != null)
                        {
                            simManager.ReportEvent += simulation_ReportEvent;
                        }
                        simManager.RunForSfAssistent(kopierteParameter, kopiertesSystem);

                        // Results are read from the simulation manager's system and matched back
                        // to the source parameters by name; only entries with a water balance
                        // overwrite the value.
                        foreach (AbflussParameterDO abflussparameter in simManager.ExtranSystem.GetEnum<AbflussParameterDO>())
                        {
                            if (abflussparameter.Wasserbilanz != null)
                            {
                                // The stored volume is the balance's Abfluss times 10. The logged
                                // value divides it by dJahre, or is NaN if area times years is not
                                // positive. Example: Abfluss 50 gives 500, and with dJahre 10 the
                                // log shows 50.00.
                                abflussvolumina[abflussparameter.Name] = abflussparameter.Wasserbilanz.Abfluss * 10.0;
                                double abfluss_mm = abflussparameter.Wasserbilanz.Flaeche * dJahre > 0 ? abflussvolumina[abflussparameter.Name] / dJahre : double.NaN;
                                log(abflussparameter.Name + " : " + Properties.Resources.Abfluss + " = " + abfluss_mm.ToString("N2") + " m³/(ha * a)" + Environment.NewLine);
                            }
                            else
                            {
                                log($"{abflussparameter.Name} : {Properties.Resources.Abfluss} = {abflussvolumina[abflussparameter.Name]:N2} m³/(ha * a){Environment.NewLine}");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Returning false here still runs both finally blocks, so the substitute
                        // model and the progress dialog are closed.
                        Evdania.IO.Logger.Log.Message(ex);
                        log(ex.Message);
                        return false;
                    }
                    finally
                    {
                        // Only a substitute model is closed; when the full system was simulated,
                        // templateSystem stays null and the source system stays open.
                        templateSystem?.Close();
                    }
                }
                else
                {
                    log(Properties.Resources.Abflussvolumen + " : " + dAbflVol.ToString() + Environment.NewLine);
                }

                // Konzentrationen berechnen für den ausgewählten Abflussparameter oder für alle
                if (bAlleAbflParameter)
                {
                    foreach (AbflussParameterDO abflussparameter in alleAbflussparameter)
                    {
                        double abfluss = abflussvolumina[abflussparameter.Name];
                        if (abfluss > 0.0)
                        {
                            string stoffMeldung = string.Empty;
                            abflussparameter.SetKonzentrationenBelKategorien(stoff, dJahre, abfluss, dBelKat1, dBelKat2, dBelKat3, ref stoffMeldung);
                            log(stoffMeldung);
                        }
                        else
                        {
                            log(abflussparameter.Name + Properties.Resources.OhneAbflussKeineKonzBerechnung + Environment.NewLine);
                        }
                    }
                }
                else
                {
                    // A single parameter must be given when not all are processed; the thrown
                    // message ends up in the log and the result is false.
                    if (aps == null)
                    {
                        throw new Exception("Abflussparameter nicht gesetzt trotz Option 'Nur bestimmter AbflussParameter'");
                    }
                    double abfluss = abflussvolumina[aps.Name];
                    if (abfluss > 0.0)
                    {
                        string stoffMeldung = string.Empty;
                        aps.SetKonzentrationenBelKategorien(stoff, dJahre, abfluss, dBelKat1, dBelKat2, dBelKat3, ref stoffMeldung);
                        log(stoffMeldung);
                    }
                    else
                    {
                        log(aps.Name + Properties.Resources.OhneAbflussKeineKonzBerechnung + Environment.NewLine);
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                log(ex.Message + Environment.NewLine);
                ergebnis = false;
            }
            finally
            {
                // Runs on success and failure alike; nulling the field makes the next simulation
                // event create a new dialog.
                if (fortschritt != null)
                {
                    fortschritt.Close();
                    fortschritt = null;
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Ausgabe des Simulationsfortschritts auf ein Fortschrittsdialog
        /// </summary>
        /// <param name="args">Argumente für den Erstellungsfortschritt</param>
        private void simulation_ReportEvent(ReportEventArgs args)
        {
            // The first event only creates and shows the dialog and sets the section to the
            // preparation text; cancel checks and progress updates start with the second event.
            if (fortschritt == null)
            {
                fortschritt = new FrmStatus();
                fortschritt.Icon = m_parentform.Icon;
                fortschritt.MitFortschrittsanzeige = true;
                fortschritt.Text = Properties.Resources.SimulationHystem;
                fortschritt.AbschnittBeschriftung = Properties.Resources.ZeitraumJahr;
                // startJahr is set here only if the first event is dated; otherwise the
                // dated-event branch below sets it when it is still 0.
                if (args.simulationszeit.HasValue)
                {
                    startJahr = args.simulationszeit.Value.Year;
                }
                letztesJahr = 0;
                letzterMonat = 0;
                if (m_parentform != null)
                {
                    // Places the dialog at the parent's left edge, centred vertically.
                    // StartPosition Manual is needed so WinForms uses this location.
                    fortschritt.Location = new Point(m_parentform.Location.X, m_parentform.Location.Y + m_parentform.Height / 2 - fortschritt.Height / 2);
                }
                fortschritt.StartPosition = FormStartPosition.Manual;
                fortschritt.Show(m_parentform);
                fortschritt.Abschnitt = Properties.Resources.Vorbereitung;
            }
            else
            {
                // A cancel request in the dialog is passed back to the simulation through the
                // event arguments.
                if (fortschritt.Abbruch)
                {
                    args.abbruch = true;
                }
                if (args.simulationszeit.HasValue)
                {
                    // The first dated event sets year and month and shows month of 12; e.g. March
                    // gives 3 of 12.
                    if (startJahr == 0)
                    {
                        startJahr = args.simulationszeit.Value.Year;
                        int monat = args.simulationszeit.Value.Month;
                        fortschritt.SetFortschritt(monat, 12);
                        fortschritt.Abschnitt = startJahr.ToString();
                        letztesJahr = startJahr;
                        letzterMonat = monat;
                    }
                    else
                    {
                        int aktuellesJahr = args.simulationszeit.Value.Year;
                        int aktuellerMonat = args.simulationszeit.Value.Month;
                        // The section label changes only on a new year. The bar is set and
                        // DoEvents runs only on a new month, which lets the dialog repaint and
                        // take cancel clicks during the simulation.
                        if (aktuellesJahr != letztesJahr)
                        {
                            fortschritt.Abschnitt = aktuellesJahr.ToString();
                        }
                        if (aktuellerMonat != letzterMonat)
                        {
                            fortschritt.SetFortschritt(aktuellerMonat, 12);
                            Application.DoEvents();
                        }
                        letztesJahr = aktuellesJahr;
                        letzterMonat = aktuellerMonat;
                    }
                }
            }
        }
    }
}
