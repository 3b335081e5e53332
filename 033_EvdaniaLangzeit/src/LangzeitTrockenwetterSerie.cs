/*
 * Rebuilds the dry-weather events of a long-term parameter set. It deletes the existing events,
 * then creates TWAnzahl groups spaced TWIntervall hours apart, each event spanning the whole
 * Extran simulation time. With a rule series, each group holds one event per rule of priority 0;
 * otherwise it holds one event. Event numbers run on across all groups.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    public static class LangzeitTrockenwetterSerie
    {
        public static void Erzeugen(LangzeitParametersatzDO lzpar)
        {
            // Deletion comes before the Extran check, so a set without an Extran reference ends up
            // with no events.
            lzpar.DeleteEreignisse();

            if(lzpar.ExtranRef == null)
                return;

            //schonmal Listen vorbereiten
            List<LangzeitEreignisseDO> erzeugteEreignisse = new List<LangzeitEreignisseDO>();

            //Wenn die Trockenwetterserie nicht aktiv ist, sind die Standardwerte anzuwenden
            if (!lzpar.TWTrockenserie)
            {
                // Without a dry series this gives exactly one event, starting at the untruncated
                // simulation start.
                lzpar.TWAnzahl = 1;
                lzpar.TWIntervall = 1;
            }

            //wenn eine Regelserie erzeugt werden soll, benötigen wir die Liste der Regeln,
            //die Prioritätszahl 0 haben
            List<RegelDO> regelListe = null;
            // If no rule has priority 0, the list is empty and the groups get no events at all.
            if(lzpar.TWRegelserie)
            {
                regelListe = lzpar.EvdaniaSystem.GetList<RegelDO>(r => r.Prioritaet == 0);
            }

            DateTime startZeit = lzpar.ExtranRef.SimulationAnfang;
            // Groups start at midnight. For example, a start at 06:30 with interval 24 and count 3
            // gives starts at 00:00 on the first three days.
            if (lzpar.TWTrockenserie)
                startZeit = startZeit.Date;
            TimeSpan zeitabstand = new TimeSpan(lzpar.TWIntervall, 0, 0);   //Intervall ist in Stunden
            // The duration is taken from the untruncated start, so with a dry series each event
            // ends earlier than the simulation end by the start's time of day.
            TimeSpan simulationsDauer = lzpar.ExtranRef.SimulationEnde - lzpar.ExtranRef.SimulationAnfang;

            int ereignisNr = 0;
            for (int i = 0; i < lzpar.TWAnzahl; i++ )
            {
                if (lzpar.TWRegelserie && regelListe != null)
                {
                    foreach (RegelDO r in regelListe)
                    {
                        // The pre-increment makes numbering start at 1; for example, two rules and
                        // three groups give numbers 1 to 6.
                        erzeugteEreignisse.Add(lzpar.NeuesTrockenwetterEreignis(++ereignisNr,startZeit, simulationsDauer,r.Name));
                    }
                }
                else
                {
                    erzeugteEreignisse.Add(lzpar.NeuesTrockenwetterEreignis(++ereignisNr, startZeit, simulationsDauer));
                }

                startZeit = startZeit + zeitabstand;
            }
        }


        /// <summary>
        /// Extension method that creates the event entity and uses its Id as text for the name.
        /// </summary>
        private static LangzeitEreignisseDO NeuesTrockenwetterEreignis(this LangzeitParametersatzDO lzpar, int nummer, DateTime anfangZeit, TimeSpan dauer, string regel = null)
        {
            LangzeitEreignisseDO ereignis = lzpar.EvdaniaSystem.CreateEntity<LangzeitEreignisseDO>();
            ereignis.LangzeitParametersatzRef = lzpar;
            ereignis.Nr = nummer;
            ereignis.Beginn = anfangZeit;
            ereignis.Dauer = dauer;
            ereignis.Name = "" + ereignis.Id;
            ereignis.EinzelRegel = regel;

            return ereignis;
        }
    }
}
