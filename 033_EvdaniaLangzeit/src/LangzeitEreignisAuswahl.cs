/*
 * Turns rain series into long-term rain events by feeding 5-minute precipitation values through a
 * LangzeitEreignisTrennung. Each time step runs PrepareStep, then one StepRegen per gauge (or one
 * with a null gauge), then Step with the timestamp, and a single Finish with the end time closes
 * the run. Uniform rainfall reads one series from the parameter set. The two radar/line modes take
 * one series per gauge from the Hystem parameter set's gauge assignments, built either from a rain
 * grid or from stored series. Dispose restores saved gauge references on areas and outer areas
 * when a rain grid is set, then releases the separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Langzeit.Properties;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Klasse zum Anlegen der Langzeitereignisse aus einer Regenreihe
    /// </summary>
    public class LangzeitEreignisAuswahl : IDisposable
    {
        /// <summary>
        /// Langzeit-Parametersatz
        /// </summary>
        protected LangzeitParametersatzDO lzpar;
        /// <summary>
        /// Trenner für die Niederschlagsereignisse
        /// </summary>
        protected LangzeitEreignisTrennung lzTrennung;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        public LangzeitEreignisAuswahl(LangzeitParametersatzDO lzpar)
        {
            this.lzpar = lzpar;
            
            // Creating the separator already deletes the events stored in lzpar. The 5.0 is the
            // step width in minutes matching the Niederschlag5Min values read in Erzeugen, and
            // derived classes set lzTrennung.AuswahlMethode after this runs.
            lzTrennung = new LangzeitEreignisTrennung(lzpar,5.0);
        }
        /// <summary>
        /// Ereignisse anlegen
        /// </summary>
        public void Erzeugen()
        {                                   
            // Hier muss je nach Art der Überregnung nach verschiedenen Ereignissen gesucht werden:
            // einfache Überregnung: eine Regenreihe wird in 5-min-Schritten durchlaufen
            // ungleichmäßige Überregnung: die Regenreihen aller Regenschreiber werden parallel durchlaufen
            if (lzpar.ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig)
            {
                // Without an own time period only the start is reset to the series start, while
                // RegenEnde keeps its current value.
                if (!lzpar.UseOwnTimePeriod) // neuer Simulationslauf?
                {
                    lzpar.RegenBeginn = lzpar.RegenreiheRef.Regenbeginn;
                }

                // Values inside [RegenBeginn, RegenEnde] are stepped, both ends included, and the
                // loop stops at the first value after RegenEnde, which assumes ascending
                // timestamps.
                foreach (EvdaniaKeyValuePair<DateTime, double> regenWert in lzpar.RegenreiheRef.Niederschlag5Min(true))
                {
                    if (regenWert.Key >= lzpar.RegenBeginn && regenWert.Key <= lzpar.RegenEnde)
                    {
                        lzTrennung.PrepareStep();
                        // With a null gauge no per-gauge computation runs, and the separator only
                        // sees this value as the step maximum; values at or below 0 leave that
                        // maximum at 0.
                        lzTrennung.StepRegen(null, regenWert.Value);
                        lzTrennung.Step(regenWert.Key);
                    }
                    if (regenWert.Key > lzpar.RegenEnde)
                        break;
                }
                // Finish also writes the given end back into lzpar.RegenEnde.
                lzTrennung.Finish(lzpar.RegenEnde);
            }
            else if (lzpar.ArtUeberregnung == ELangzeitArtUeberregung.linieToRadar || lzpar.ArtUeberregnung == ELangzeitArtUeberregung.radarToLinie)
            {
                HystemParametersatzDO hp = lzpar.HystemRef;
                // Without a Hystem parameter set nothing is stepped or finished, so no events
                // exist after the constructor deleted the old ones; an ArtUeberregnung outside the
                // three handled values likewise produces none.
                if (hp == null) return;

                //HyStEM----------------
                List<IEnumerator<EvdaniaKeyValuePair<DateTime, double>>> rsrEnum = new List<IEnumerator<EvdaniaKeyValuePair<DateTime, double>>>();
                List<RegenschreiberDO> regenschreiberListe = new List<RegenschreiberDO>();
                List<RegenschreiberZuordnungDO> rszum;

                if (hp.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
                {
                    if (hp.RegenrasterRef == null)
                        return;
                    // Any failure while loading radar data ends the creation and is passed on to
                    // the caller.
                    try
                    {
                        // Existing gauge assignments are removed before the grid cells are built;
                        // if the list read afterwards is empty, the radar branch throws.
                        hp.DeleteRegenschreiberZuordnung();

                        RegenrasterDO rar = hp.RegenrasterRef;

                        DateTime beginn = lzpar.UseOwnTimePeriod ? lzpar.RegenBeginn : hp.RegenrasterRef.Beginn;
                        DateTime ende = lzpar.UseOwnTimePeriod ? lzpar.RegenEnde : hp.RegenrasterRef.Ende;

                        // Regenraster inkl. Radar-Daten ermitteln
                        rar.ErzeugeZellen(beginn, ende, hp, false); 

                        DateTime? start = null;
                        DateTime? end = null;
                        rar.GetRepositoryInfo(start, end, true); 
                        rar.Validate();
                    }
                    catch (Exception) //Radardaten konnten nicht korrekt geladen werden
                    {
                        throw;
                    }
                }

                // A copy of the assignments is taken, and its order fixes the order of gauges in
                // every step.
                rszum = new List<RegenschreiberZuordnungDO>(hp.GetRegenschreiberZuordnung());
                
                //Radarzeitreihenherkunft wird verwendet
                if (hp.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
                {   
                    if (rszum.Any() == false)
                        throw new InvalidOperationException("Aus Radardaten konnte keine Regenschreiberzuordnung erstellt werden");

                    //Regenbeginn und Regenende des Regenrasters übernehmen
                    DateTime beginn = lzpar.UseOwnTimePeriod ? lzpar.RegenBeginn : hp.RegenrasterRef.Beginn;
                    DateTime ende = lzpar.UseOwnTimePeriod ? lzpar.RegenEnde : hp.RegenrasterRef.Ende;
                    
                    if (!lzpar.UseOwnTimePeriod)
                        lzpar.RegenBeginn = beginn;
                   
                    foreach (RegenschreiberZuordnungDO rsz in rszum)
                        lzTrennung.AddRegenschreiber(rsz.RegenschreiberRef);

                    List<DateTime> keyList = new List<DateTime>();
                    // The time axis comes from the first assignment's series alone; the other
                    // series are only looked up by these timestamps.
                    foreach (EvdaniaKeyValuePair<DateTime, double> regenWert in rszum[0].RegenreiheRef.Niederschlag5Min(true))
                        keyList.Add(regenWert.Key);

                    //Eine Stelle am Ende der Liste löschen, wenn diese groesser als Ende ist
                    if (keyList.Any() && keyList.Last() >= ende)
                        keyList.RemoveAt(keyList.Count - 1);

                    Dictionary<RegenreiheDO, Dictionary<DateTime, double>> regenreihenAlsDictionaries = new Dictionary<RegenreiheDO, Dictionary<DateTime, double>>();
                    //Die Regenreihen in Dictionaries umwandeln, damit lookups effizienter sind
                    foreach (RegenschreiberZuordnungDO rsz in rszum)
                    {
                        // Only positive values are stored, so a zero and a missing timestamp both
                        // read back as 0 in the stepping loop.
                        regenreihenAlsDictionaries[rsz.RegenreiheRef] = new Dictionary<DateTime, double>();
                        Dictionary<DateTime, double> regenReiheDico = regenreihenAlsDictionaries[rsz.RegenreiheRef];
                        foreach (EvdaniaKeyValuePair<DateTime, double> regenWert in rsz.RegenreiheRef.Niederschlag5Min(true))
                            if (regenWert.Value > 0)
                                regenReiheDico[regenWert.Key] = regenWert.Value;
                    }

                    foreach (DateTime tz in keyList)
                    {
                        lzTrennung.PrepareStep();
                        foreach (RegenschreiberZuordnungDO rsz in rszum)
                        {
                            double val;
                            if (!regenreihenAlsDictionaries[rsz.RegenreiheRef].TryGetValue(tz, out val))
                                val = 0;

                            lzTrennung.StepRegen(rsz.RegenschreiberRef, val);
                        }
                        lzTrennung.Step(tz);
                    }

                    // The end is one interval after the last step so that this step's 5 minutes
                    // count; an empty keyList makes Last() throw InvalidOperationException.
                    DateTime end1 = keyList.Last() + new System.TimeSpan(0, 5, 0);
                    lzTrennung.Finish(end1);
                }
                else //Zeitreihe wird verwendet
                {
                    foreach (RegenschreiberZuordnungDO rsz in rszum)
                    {
                        // With an own time period each series is cut to [RegenBeginn, RegenEnde),
                        // with the end excluded.
                        List<EvdaniaKeyValuePair<DateTime, double>> regenreiheVondzu = rsz.RegenreiheRef.Niederschlag5Min(true);

                        if (lzpar.UseOwnTimePeriod)                            
                            regenreiheVondzu = regenreiheVondzu.Where(r => r.Key >= lzpar.RegenBeginn && r.Key < lzpar.RegenEnde).ToList();

                        IEnumerator<EvdaniaKeyValuePair<DateTime, double>> thisRegen = regenreiheVondzu.GetEnumerator();
                        // Each enumerator is moved onto its first element so that Current can be
                        // compared below.
                        thisRegen.MoveNext();
                        rsrEnum.Add(thisRegen);

                        // The gauge object itself gets the assigned series, which changes the
                        // shared RegenschreiberDO.
                        rsz.RegenschreiberRef.Regenreihe = rsz.RegenreiheRef;
                        regenschreiberListe.Add(rsz.RegenschreiberRef);
                    }
                    // The start is the latest first timestamp of all series. For example, series
                    // starting 00:00 and 00:10 give 00:10. The one-tick offset lets a series
                    // starting exactly at RegenBeginn still win the comparison.
                    DateTime beginn = lzpar.UseOwnTimePeriod ? lzpar.RegenBeginn - new TimeSpan(1) : DateTime.MinValue;
                    foreach (IEnumerator<EvdaniaKeyValuePair<DateTime, double>> rsrE in rsrEnum)
                    {
                        if (rsrE.Current.Key > beginn)
                            beginn = rsrE.Current.Key;
                    }
                    
                    if (!lzpar.UseOwnTimePeriod)
                        lzpar.RegenBeginn = beginn; // richtigen Regenanfang vorgeben

                    foreach (RegenschreiberDO rs in regenschreiberListe)
                        lzTrennung.AddRegenschreiber(rs);
                    // irrelevante einträge löschen
                    foreach (IEnumerator<EvdaniaKeyValuePair<DateTime, double>> rsrE in rsrEnum)
                    {
                        bool mhn = true;
                        // Every enumerator is advanced to the common start; a series that ends
                        // before reaching it aborts with RegenreihenPassenNicht.
                        while (mhn && rsrE.Current.Key < beginn)
                            mhn = rsrE.MoveNext();
                        if (!mhn)
                            throw new InvalidOperationException(Resources.RegenreihenPassenNicht);
                    }

                    bool weiter = true;
                    DateTime end = DateTime.MinValue;
                    // All series are stepped in lockstep, one element each per iteration. tz is
                    // taken from the last enumerator, so the series are assumed to share
                    // timestamps. The loop ends after the step in which any series runs out, which
                    // means the shortest series sets the end.
                    while (weiter)
                    {
                        DateTime tz = DateTime.MinValue;
                        lzTrennung.PrepareStep();
                        int n = 0;
                        foreach (IEnumerator<EvdaniaKeyValuePair<DateTime, double>> rsrE in rsrEnum)
                        {
                            tz = rsrE.Current.Key;
                            // regenschreiberListe and rsrEnum were filled in the same loop, so
                            // index n pairs each enumerator with its gauge.
                            lzTrennung.StepRegen(regenschreiberListe[n], rsrE.Current.Value);
                            n++;
                            weiter &= rsrE.MoveNext();
                        }
                        lzTrennung.Step(tz);
                        end = tz;
                    }
                    // One interval is added so that the last stepped 5 minutes count toward the
                    // end.
                    end = end + new System.TimeSpan(0, 5, 0); // letzten Zeitschritt noch berücksichtigen
                    lzTrennung.Finish(end);
                }

            }
        }
        #region Dispose
        /// <summary>
        /// Speicher freigeben und alle IDisposable-Member disposen
        /// </summary>
        public void Dispose()
        {
            // Only with a rain grid set are assignments and temporary objects deleted and saved
            // gauge references copied back.
            if (lzpar.HystemRef!=null && lzpar.HystemRef.RegenrasterRef != null)
            {
                lzpar.HystemRef.DeleteRegenschreiberZuordnungUndTemporaereObjekte();
                // wiederherstellen, falls Regenschreiber temporär geändert wurden
                foreach (FlaecheDO f in lzpar.EvdaniaSystem.GetEnum<FlaecheDO>())
                    if (f.RegenschreiberRefSave != null)
                        f.RegenschreiberRef = f.RegenschreiberRefSave;

                foreach (AussengebietDO a in lzpar.EvdaniaSystem.GetEnum<AussengebietDO>())
                    if (a.RegenschreiberRefSave != null)
                        a.RegenschreiberRef = a.RegenschreiberRefSave;
            }
            if (lzTrennung != null)
                lzTrennung.Dispose();
            // Setting the field to null keeps a second Dispose from disposing the separator again.
            lzTrennung = null;
        }

        #endregion
    }
}
