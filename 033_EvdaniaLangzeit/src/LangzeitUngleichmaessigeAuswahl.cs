using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    public static class LangzeitUngleichmaessigeAuswahl
    {
        public static void Auswahl(LangzeitParametersatzDO lzpar, List<LangzeitJeRegenschreiber> regenschreiberListe)
        {
            //Erst einmal die Ereignislisten der einzelnen Regenschreiber holen
            List<List<LangzeitEreignisseDO>> auswahlListen = new List<List<LangzeitEreignisseDO>>();
            foreach (LangzeitJeRegenschreiber lz in regenschreiberListe)
            {
                // Each list must be sorted by start time, because the enumerators below only ever
                // move forward.
                auswahlListen.Add(lz.GetEreignisListe());
            }

            //Alle Ereignisse aus dem Datenbanksatz holen
            var ereignisAlle = lzpar.GetSimpleEreignisListe();
            //Die Ergebnisvorhanden-Flags erstmal alle löschen--- brauchen wir anders...
            ereignisAlle.ForEach(e => e.ErgebnisVorhanden = false);

            //nun haben wir die einzelnen Listen (für jeden Regenschrieber), aber wir wollen immer gleiche
            //Ereignisse miteinander vergleichen können. Dazu brauchen wir einen Enumerator, der immer aktuell
            //wie die "ueberregnungListe" ist und lauter einzelne Enumeratoren für jeden Regenschreiber.
            //Der zeitliche Ablauf ist durch die einzelnen Enumeratoren sichergestellt, der Überregnungsenumerator
            //darf aber nur einzeln weiterrücken, wenn alle anderen Enumeratoren Ereignisbeginn und -ende kleiner
            //als der aktuelle Ereignisbeginn und -ende der Überregnungsliste sind...

            List<IEnumerator<LangzeitEreignisseDO>> enumeratorListe = new List<IEnumerator<LangzeitEreignisseDO>>();

            //erstmal alle Enumeratoren holen
            foreach (List<LangzeitEreignisseDO> listi in auswahlListen)
            {
                IEnumerator<LangzeitEreignisseDO> enu = listi.GetEnumerator();
                enu.Reset();
                // An empty list leaves Current undefined; the exception that follows is caught
                // below.
                enu.MoveNext();
                enumeratorListe.Add(enu);
            }

            //jede Überregnung anschauen
            foreach (LangzeitEreignisseDO ereignisGesamt in ereignisAlle)
            {
                //das Objekt, das die höchste WK bei den einzelnen Flächen hat
                LangzeitEreignisseDO ereignisMaxWK = null;
                // MinValue ensures the first matching event is taken even when its return period
                // is zero or negative.
                double maxWK = double.MinValue;

                //alle Listen durchgehen
                foreach (IEnumerator<LangzeitEreignisseDO> current in enumeratorListe)
                {
                    // Once a list runs past its end, the exception here keeps that enumerator on
                    // its last element and skips the gauge for this event.
                    try{
                    //bevor ein Gleichvergleich mit zweien unterschiedlichen Regenschreibern
                    //durchgeführt wird, muss konsolidiert werden,bzw. immer beim enerstenmal
                    //sichergestellt sein, dass die Enumeratoren zeitlich korrekt stehen.
                    while (current.Current.Beginn < ereignisGesamt.Beginn)
                    {
                        //einzelnes Regenereignis an die überregnung "abgeben"
                        current.MoveNext();
                    }

                    //Ist der Start- und der Endzeitpunkt der Einzelregenreihe im Zeitfenster des Überregnungsereignisses
                    if (current.Current.Beginn >= ereignisGesamt.Beginn
                      && current.Current.Ende <= ereignisGesamt.Ende)
                    {
                          //auf jeden Fall ist die Überregnung in der Datenbank vorhanden
                          //und muss somit nicht gelöscht werden!
                          ereignisGesamt.ErgebnisVorhanden = true;

                          //wenn die maximale Wiederkehrzeit hoeher ist, als die bisher hoechste, dann
                          //nehme diese für die Überregnungsberechnung
                          if (current.Current.MaxWiederkehrzeit > maxWK)
                          {
                            maxWK = current.Current.MaxWiederkehrzeit;
                            ereignisMaxWK = current.Current;
                          }
                    }
                    }catch(Exception)
                    {
                        //um den Enumerator auf dem letzten Element stehen zu lassen ... :(
                    }

                    //Man hat die Überregnung, welche für das Flaschenhalsprinzip benutzt wird ausgewählt
                    if (ereignisGesamt.ErgebnisVorhanden && ereignisMaxWK != null)
                    {
                        // Runs inside the gauge loop, so the profile is copied again each time the
                        // maximum changes; the last gauge's pass holds the overall maximum.
                        LangzeitEreignisseDO.CopyWiederkehrzeitprofil(ereignisMaxWK, ereignisGesamt);
                        ereignisGesamt.Regenreihe = ereignisMaxWK.Regenreihe;
                    }
                }
            }

            //Jetzt gibt es die Liste der zugeordneten Regenreihen im RegenschreiberZuordnungDO-Normalform
            //enthält einen Regenreihennamen für einen gegebenen Regenschreibernamen
            var regenschreiberZuordnung = lzpar.HystemRef.GetRegenschreiberZuordnung();

            //im Folgenden wird deshalb eine einfachere Dictionary aufgebaut
            Dictionary<string, string> zuordnungDict = new Dictionary<string, string>();
            foreach(var z in regenschreiberZuordnung)
            {
                // For a duplicate gauge name the first mapping wins.
                if (!zuordnungDict.ContainsKey(z.Regenschreiber))
                    zuordnungDict.Add(z.Regenschreiber, z.Regenreihe);
            }
 
            //die nicht benötigten Ereignisse werden in diesem Schritt in der Datenbank entfernt
            //bzw. falls vorhanden wird die zugeordnete Regenreihe eingetragen
            ereignisAlle.ForEach(delegate(LangzeitEreignisseDO e)
            {
                if (!e.ErgebnisVorhanden)
                {
                    // Overlay events without any single-gauge event inside them are deleted from
                    // the database.
                    lzpar.EvdaniaSystem.Delete(e);
                }
                else
                {
                    try
                    {
                        // If the name has no mapping, the KeyNotFoundException is swallowed and
                        // the rain series name stays as it was.
                        e.Regenreihe = zuordnungDict[e.Regenreihe];
                    }
                    catch (Exception) { }
                }
                // The flag is cleared again after use, because it only served as a marker in this
                // pass.
                e.ErgebnisVorhanden = false;
            });

            // Numbers are assigned again after deletion, so the remaining events count up without
            // gaps.
            lzpar.NummeriereEreignisliste();
        }
    }
}
