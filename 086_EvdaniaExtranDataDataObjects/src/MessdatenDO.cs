/*
 * Holds one measured time series (Datenreihe, inherited) together with the name of the network
 * element it belongs to, its time and value offsets and its flags, and writes these fields to the
 * database. For a simulation run, PrepareMessdatenSimulation copies the part of Datenreihe inside
 * [von, bis] into aktuelleListe, plus at most one value just before and one just after the window.
 * GetValueByTime and SearchValueByTime read from that list, and CloseMessdatenSimulation discards
 * it. Preparing does nothing while a list already exists, so Close must run before another window
 * can be prepared. BerechneAbweichung runs this whole cycle to compare model values with the
 * measurements, and the MessdatenUmwandeln_* methods edit Datenreihe in place and keep OffsetZeit
 * and OffsetMessdaten so the shifts can be undone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput("Messdaten", true)]
    [DBModel("Messdaten", true)]
    public class MessdatenDO : ZeitreiheDO, Evdania.Basestructures.ExtranDataObjectInterfaces.IMessdatenDO
    {
        #region attribute
        /// <summary>
        /// Name of the referenced element. It is the persisted key, and m_ElementRef is resolved
        /// from it; the *Old fields below hold the snapshot made by Copy2Old.
        /// </summary>
        protected string m_Element;
        protected string m_ElementOld;

        // Referenz auf das Objekt
        private ElementDO m_ElementRef;
        // Rule
        public static ValidationRule<MessdatenDO> ruleMessdatenElementRef;
        /// <summary>
        /// Sum of all time shifts applied by MessdatenUmwandeln_OffsetZeitpunkte, in whole minutes;
        /// ResetOffsetZeitpunkte shifts back by this amount and sets it to 0.
        /// </summary>
        protected long m_OffsetZeit;
        protected long m_OffsetZeitOld;
        /// <summary>
        /// Sum of all value shifts applied to the series, scaled along with the values by the unit
        /// conversions; ResetOffsetMessdaten subtracts it from every non-null value.
        /// </summary>
        protected double m_OffsetMessdaten;
        protected double m_OffsetMessdatenOld;
        protected bool m_OnlineAnpassung;
        protected bool m_OnlineAnpassungOld;
        protected bool m_MessdatenSteuernElement;
        protected bool m_MessdatenSteuernElementOld;
        /// <summary>
        /// Class-level rule set built in the static constructor and run by Validate and
        /// ValidateClass.
        /// </summary>
        public static ValidationRule<MessdatenDO> ruleMessdaten;
        public DateTime OnlineTime { get; set; } = DateTime.MaxValue;
        public double OnlineWert { get; set; } = Double.MinValue;
        #endregion

        #region properties
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("MessdatenDO_Element", -1, true, true, false, false, true, 30, true)]
        public string Element
        {
            get { return m_Element; }
            set
            {
                bool changed = false;
                // Trailing blanks are removed only when the owning system asks for it, so "K1 "
                // and "K1" count as the same name and do not mark the object modified.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Element)
                {
                    SetModified();
                    m_Element = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Element");
                }
                // Setzen der Referenz im Reference-Object
                SetReferenceName(ref m_ElementRef, m_Element);
                // The reference is resolved from the name and validated even when the name did not
                // change, so assigning the same name again re-links an ElementRef that was
                // missing.
                ruleMessdatenElementRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Element");
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("Element");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public ElementDO ElementRef
        {
            get { return m_ElementRef; }
            set
            {
                // Reference identity, not equality, decides whether a change happened.
                bool changed = !ReferenceEquals(value, m_ElementRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("ElementRef");
                }
                // SetReference may rewrite m_Element from the new object, so the old name is kept
                // to decide below whether an "Element" notification is needed as well.
                string oldElement = m_Element;
                SetReference(ref m_ElementRef, ref m_Element, value);
                ruleMessdatenElementRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("ElementRef");
                    if (oldElement != m_Element)
                    {
                        NotifyPropertyChanged("Element");
                    }
                }
            }
        }

        [ResultOutput("long")]
        [DBModel("long")]
        [Description("Auf diese Messdatenreihe angewendeter Offset auf die Zeitpunkte")]
        [Unit("min", "min", "Minute")]
        [EvdaniaMetaData("MessdatenDO_OffsetZeit", -1, false, true, true, false, false, -1, false)]
        public long OffsetZeit
        {
            get { return m_OffsetZeit; }
            set
            {
                // The flag is set and notifications are sent only on a real change, so assigning
                // the current value leaves the object unmodified.
                if (value != m_OffsetZeit)
                {
                    SetModified();
                    m_OffsetZeit = value;
                    NotifyPropertyChangedStarted("OffsetZeit");
                    NotifyPropertyChanged("OffsetZeit");
                    NotifyPropertyChangedFinished("OffsetZeit");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Auf diese Messdatenreihe angewendeter Offset auf die Messwerte")]
        [EvdaniaMetaData("MessdatenDO_OffsetMessdaten", 4, false, true, true, false, false, -1, false)]
        public double OffsetMessdaten
        {
            get { return m_OffsetMessdaten; }
            set
            {
                // Values are rounded to four decimals before the comparison, e.g. 0.123456 is
                // stored as 0.1235, and a later 0.12351 counts as no change.
                value = Math.Round(value, 4);
                if (value != m_OffsetMessdaten)
                {
                    SetModified();
                    m_OffsetMessdaten = value;
                    NotifyPropertyChangedStarted("OffsetMessdaten");
                    NotifyPropertyChanged("OffsetMessdaten");
                    NotifyPropertyChangedFinished("OffsetMessdaten");
                }
            }
        }

        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("MessdatenDO_OnlineAnpassung", -1, false, true, false, false, false, -1, true)]
        public bool OnlineAnpassung
        {
            get { return m_OnlineAnpassung; }
            set
            {
                if (value != m_OnlineAnpassung)
                {
                    SetModified();
                    m_OnlineAnpassung = value;
                    NotifyPropertyChangedStarted("OnlineAnpassung");
                    NotifyPropertyChanged("OnlineAnpassung");
                    NotifyPropertyChangedFinished("OnlineAnpassung");
                }
            }
        }

        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Messdaten steuern Element")]
        [EvdaniaMetaData("MessdatenDO_MessdatenSteuernElement", -1, false, true, false, false, false, -1, true)]
        public bool MessdatenSteuernElement
        {
            get { return m_MessdatenSteuernElement; }
            set
            {
                if (value != m_MessdatenSteuernElement)
                {
                    SetModified();
                    m_MessdatenSteuernElement = value;
                    NotifyPropertyChangedStarted("MessdatenSteuernElement");
                    NotifyPropertyChanged("MessdatenSteuernElement");
                    NotifyPropertyChangedFinished("MessdatenSteuernElement");
                }
            }
        }
        #endregion

        #region constructors
        public MessdatenDO()
        {
            // The handler registered here validates the newly referenced element each time
            // ElementRef raises its change notification.
            PropertyChanged += MessdatenDO_PropertyChanged;
        }
        #endregion

        public bool IsHeOnlineSim { get; set; }

        #region functions
        private void MessdatenDO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ElementRef matters here; the null-conditional call skips validation when the
            // reference was cleared.
            if (e.PropertyName == "ElementRef")
            {
                // Validate des Objekts beim DO
                ElementRef?.Validate();
            }
        }

        /// <summary>
        /// The base copy runs with reference setting switched off in the target system, then the
        /// flag is restored. CheckReferences on the copy then resolves ElementRef from the copied
        /// name against objects of the target system.
        /// </summary>
        public override BusinessEntity Clone(EvdaniaSystem ziel)
        {
            // Clonen ohne Referenzen
            bool tmpCheckReferences = ziel.SetReferences;
            ziel.SetReferences = false;
            BusinessEntity res = base.Clone(ziel);
            ziel.SetReferences = tmpCheckReferences;
            res.CheckReferences();
            return res;
        }

        /// <summary>
        /// Diese Liste enthält Paare von Zeitpunkten mit den jeweiligen Messwerten. Der erste Wert in chronologischer Reihenfolge ist dabei immer von SimulationVon.
        /// </summary>
        public List<KeyValuePair<DateTime, double>> AktuelleListe
        {
            // The live internal list: null before PrepareMessdatenSimulation and again after
            // CloseMessdatenSimulation.
            get { return aktuelleListe; }
        }

        /// <summary>
        /// A series with zero or one entry fails (e.g. one point gives false), while a null
        /// Datenreihe passes; the result feeds the count warning in ruleMessdaten.
        /// </summary>
        public bool CheckAnzahl()
        {
            if (Datenreihe != null && Datenreihe.Count < 2)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The check applies only when the measurements control an element that is set. Pumps and Q
        /// controllers need MesswerteZufluss, weirs need MesswerteWehr and gates need
        /// MesswerteSchieber. Any other pairing, including any other element type, fails, and every
        /// other case passes.
        /// </summary>
        public bool CheckMessdatenZuordnungTyp()
        {
            if (MessdatenSteuernElement && (ElementRef != null))
            {
                if (ElementRef is PumpeDO && Typ == EZeitreihe.MesswerteZufluss)
                {
                    return true;
                }
                else if (ElementRef is QReglerDO && Typ == EZeitreihe.MesswerteZufluss)
                {
                    return true;
                }
                else if (ElementRef is WehrDO && Typ == EZeitreihe.MesswerteWehr)
                {
                    return true;
                }
                else if (ElementRef is SchieberDO && Typ == EZeitreihe.MesswerteSchieber)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Anzahl der nicht ausgefallenen Messdaten
        /// </summary>
        public int AnzahlMessdaten
        {
            // Failed entries are stored in the list but not counted: five entries with two
            // failures give 3.
            get { return aktuelleListe == null ? 0 : aktuelleListe.Count - ausfaelle; }
        }

        /// <summary>
        /// Appends the entry, or puts it in front when first is true, and returns its value as the
        /// addend for the mean.
        /// </summary>
        private double AddValue(EvdaniaKeyValuePair<DateTime, double?> kvp, bool first = false)
        {
            double value;
            if (kvp.Value != null)
            {
                if (first)
                {
                    aktuelleListe.Insert(0, new KeyValuePair<DateTime, double>(kvp.Key, kvp.Value.Value));
                }
                else
                {
                    aktuelleListe.Add(new KeyValuePair<DateTime, double>(kvp.Key, kvp.Value.Value));
                }
                value = kvp.Value.Value;
            }
            else
            {
                // A null measurement becomes a failure: it is stored with the nullValue marker at
                // its time and counted in ausfaelle. It returns 0, so it adds nothing to the sum
                // that is averaged over AnzahlMessdaten.
                ausfaelle++;
                if (first)
                {
                    aktuelleListe.Insert(0, new KeyValuePair<DateTime, double>(kvp.Key, nullValue));
                }
                else
                {
                    aktuelleListe.Add(new KeyValuePair<DateTime, double>(kvp.Key, nullValue));
                }
                value = 0;
            }
            return value;
        }

        /// <summary>
        /// Bereitet eine Zeitreihe fuer die Simulation vor, ermittelt dabei einmalig den Zeitraum und Mittelwert
        /// </summary>
        /// <param name="von">Simulationsbeginn</param>
        /// <param name="bis">Simulationsende</param>
        public void PrepareMessdatenSimulation(DateTime von, DateTime bis)
        {
            // Runs only when no list is prepared, so a second call before CloseMessdatenSimulation
            // keeps the old window and mean even if von and bis differ.
            if (aktuelleListe == null && Datenreihe != null)
            {
                // Simulationszeitraum speichern
                this.von = von;
                this.bis = bis;

                // Variablen zurücksetzten
                double mw = 0;
                // Resets the failure counter and the list so that AnzahlMessdaten and the mean
                // describe this window only.
                ausfaelle = 0;
                aktuelleListe = new List<KeyValuePair<DateTime, double>>();

                // Initialisierungen;
                bool first = true; //Gibt an, ob es sich um den ersten Wert innerhalb der Simulationszeit handelt
                EvdaniaKeyValuePair<DateTime, double?> beforeVon = null; //Gibt den Wert für before von an; Ist null falls keiner vohanden ist
                EvdaniaKeyValuePair<DateTime, double?> behindBis = null; //Gibt den Wert für behindBis an; Ist null falls keiner vorhanden ist
                DateTime last = DateTime.MinValue; //Gibt den letzten behandelten Wert (innerhalb des Simulationszeitraums) an 
                DateTime first2 = DateTime.MinValue; //Gibt den ersten behandelten Wert (innerhalb des Simulationszeitraumse) an
                // Datenreihe must be in ascending time order, because the loop stops at the first
                // entry after bis. Example: entries 9:50=1, 10:05=2, 10:20=3, 10:40=4 with von
                // 10:00 and bis 10:30. 9:50 becomes beforeVon; at 10:05 it is added first, then
                // 10:05 and 10:20; 10:40 becomes behindBis and is added after the loop. The list
                // holds 4 entries and the mean is 10/4 = 2.5.
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    DateTime ditl = kvp.Key; //Der Zeitstempel des zu bearbeitenden KeyValue-Pairs

                    //Falls es Werte gibt welche nicht im Zeitbereich liegen. Falls der Key entweder kleiner als von oder bis bereits vergagen ist, so wird dieser Eintrag ignoriert 
                    if (ditl < von)
                    {
                        beforeVon = kvp;// Nimmt den letzion Eintrag() vor dem von an
                        continue;
                    }
                    // Only the first entry after bis is kept, so the window is bracketed on the
                    // right by one value.
                    if (ditl > bis)
                    {
                        behindBis = kvp; // Nimmt den ersten Eintrag nach dem Simulationszeitende an.
                        break;
                    }

                    if (first) // Im Falle des ersten Messdatums
                    {
                        first = false;
                        if (beforeVon != null && ditl > von) //Falls es einen Messwert vor von gab
                        {
                            mw += AddValue(beforeVon);
                            first2 = beforeVon.Key; //Dieser Wert ist jetzt der erste Messwert;
                        }
                        else
                        {
                            first2 = ditl; //In diesem Fall ist der erste Messwert der Erste für welchen tatsächlich Daten vorhanden sind.
                        }
                    }

                    // Every entry with von <= time <= bis goes into the list, in input order.
                    mw += AddValue(kvp);
                    last = ditl; //Setzt den letzten Wert. 
                }
                // When nothing lies inside the window, the last value before von still stands in
                // for the whole period.
                if (aktuelleListe.Count == 0 && beforeVon != null)
                {
                    mw += AddValue(beforeVon);
                    first2 = beforeVon.Key;
                }

                // The first value after bis is added unless the window ends exactly on a measured
                // point.
                if ((last != bis) && (behindBis != null))
                {
                    mw += AddValue(behindBis);
                }

                if ((first2 != von) && (beforeVon != null) && (first2 != beforeVon.Key))
                {
                    mw += AddValue(beforeVon, true);
                }

                // An empty list sets lastTime to MaxValue, so every GetValueByTime call returns
                // the stored lastValue (nullValue) without touching the list. Otherwise the cursor
                // starts fresh, and the range read from the list is fixed from its first and last
                // key.
                if (aktuelleListe.Count == 0)
                {
                    lastTime = DateTime.MaxValue;
                }
                else
                {
                    lastTime = DateTime.MinValue;

                    startZeit = aktuelleListe.First().Key;
                    endeZeit = aktuelleListe.Last().Key;

                }


                // Resets the sequential read state of GetValueByTime so the next call searches the
                // list from index 0.
                lastValue = nullValue;
                lastIndex = -1;

                // Mittelwert setzen
                if (AnzahlMessdaten > 0)
                {
                    // The mean covers the valid values in the list, including the bracketing
                    // values outside [von, bis]; with only failures the mean is 0.
                    mittelwert = mw / (AnzahlMessdaten);
                }
                else
                {
                    mittelwert = 0.0;
                }
            }
        }

        /// <summary>
        /// Vergleicht die reale Anzahl gültiger Werte der Zeitreihe
        /// </summary>
        /// <returns>True falls ein gültiger Wert gefunden wurde</returns>
        public bool MessdatenVorhanden()
        {
            // Only a valid value stamped inside [von, bis] counts. A list made only of bracketing
            // values, e.g. 9:50 and 10:40 for the window 10:00–10:30, gives false.
            if (aktuelleListe == null || AnzahlMessdaten == 0)
            {
                return false;
            }

            if (AnzahlMessdaten >= 1)
            {
                foreach (KeyValuePair<DateTime, double> kvp in aktuelleListe)
                {
                    if (kvp.Value != nullValue) // Nachfolgend muss noch das Datum für die Kombinationspunktmessdaten geprüft werden. Hintergrund ist die Situation dass es für den ersten Wert schon einen gültigen Wert gibt, somit das Bereitstellen der Messdaten nicht versucht wird und es darauffolgend zu einer Fehlermeldung kommt, da es keinen Wert zum von Datum gibt.
                    {
                        if (kvp.Key >= von && kvp.Key <= bis) { return true; }
                    }
                }
            }


            return false;
        }

        /// <summary>
        /// Schließt eine Zeitreihe für die Simulation (entfernt alle Zeiger welche für die Simulation benötigt werden)
        /// </summary>
        public void CloseMessdatenSimulation()
        {
            // Dropping the list is what allows the next PrepareMessdatenSimulation call to build a
            // new window.
            aktuelleListe = null;
        }

        /// <summary>
        /// Liefert den Mittelwert zurück.
        /// </summary>
        /// <returns>Mittelwert</returns>
        public double GetMittelwert()
        {
            return mittelwert;
        }

        /// <summary>
        /// Liefert den Messwert zum angeforderten Zeitpunkt.
        /// </summary>
        /// <param name="zeitpunkt">Zeitpunkt</param>
        /// <param name="usePrevIfNoHit">when true, than the previous value will be used if there is no matching time-value-pair, otherwise the next value is used</param>
        /// <returns>Messwert</returns>
        public double SearchValueByTime(DateTime zeitpunkt, bool usePrevIfNoHit = false)
        {
            // Only the key of the probe takes part in the search; the 0 value is a placeholder.
            KeyValuePair<DateTime, double> search = new KeyValuePair<DateTime, double>(zeitpunkt, 0);
            // The list must already be prepared and sorted for TimePointComparer, as
            // List.BinarySearch requires; a miss returns the bitwise complement of the insertion
            // index.
            int i = aktuelleListe.BinarySearch(search, TimePointComparer.Instance);
            // -1 is the complement of insertion index 0, meaning zeitpunkt lies before the first
            // entry, which yields nullValue.
            if (i == -1)
            {
                return nullValue;
            }
            else
            {
                int j;
                if (i < 0)
                {
                    j = ~i;
                }
                else
                {
                    j = i;
                }
                // An insertion point past the end means zeitpunkt lies after the last entry, which
                // also yields nullValue.
                if (j >= aktuelleListe.Count)
                {
                    return nullValue;
                }
                // On a miss the following entry is returned by default, or the preceding one if
                // requested. Example: keys 10:00 and 10:10, probe 10:05: i = -2 and j = 1, so the
                // default gives the 10:10 value and usePrevIfNoHit gives the 10:00 value.
                if (usePrevIfNoHit && i < 0 && j > 0)
                {
                    return aktuelleListe[j - 1].Value;
                }
                return aktuelleListe[j].Value;
            }
        }

        /// <summary>
        /// Online Anpassung gesetzt oder nicht.
        /// </summary>
        public bool OnlineGesetzt
        {
            get; set;
        }

        public OnlineAdjustmentOptions OnlineAdjustmentOptions { get; set; }

        /// <summary>
        /// Liefert den Messwert zum angeforderten Zeitpunkt.
        /// Falls es keinen Messwert zu diesem Zeitpunkt gibt, wird der erste Wert davor (rückwirkend) verwendet.
        /// </summary>
        /// <param name="zeitpunkt">Zeitpunkt</param>
        /// <returns>Messwert</returns>
        public double GetValueByTime(DateTime zeitpunkt)
        {
            #region Performance
            //Falls es der gleiche Zeitpunkt wie im vorhergehenden Zeitschritt ist, so ändert sich der Zeitpunkt nicht und es wird immer noch der selbe Wert verwendet.
            if (zeitpunkt > lastTime)
            {
                //Verfriht auf der Annahme dass zeitpunkte in zeitlicher abfolge abgehandelt werden

                //Falls der Zeitpunkt vor der Zeitreihe liegt wird ein nullValue zurückgegeben 
                if (zeitpunkt < startZeit)
                {
                    // Times before the first list entry give nullValue without advancing lastTime,
                    // so a later call for a valid time still searches normally.
                    lastValue = nullValue;

                    return lastValue;
                }

                //Falls der Zeitpunkt nach dem letzten Wert der Zeitreihe liegt, wird ein nullValue zurückgegeben und für alle weiteren Zeitpunkte beibehalten.
                else if (zeitpunkt > endeZeit)
                {
                    // Setting lastTime to MaxValue makes every later call skip the block above and
                    // return nullValue without searching.
                    lastValue = nullValue;
                    lastTime = DateTime.MaxValue;
                }
                else
                {
                    // Calls must come in ascending time order. A time that is not later than
                    // lastTime returns the cached lastValue, and lastIndex only ever moves
                    // forward. The first call after preparation walks from index 0; later calls
                    // continue from the stored index, so a pass over the whole run costs one walk
                    // of the list.
                    if (lastIndex == -1)
                    {
                        lastIndex = 0;
                        while (lastIndex != (aktuelleListe.Count - 1) && zeitpunkt >= aktuelleListe[lastIndex + 1].Key)
                        {
                            lastIndex++;
                        }
                        lastValue = aktuelleListe[lastIndex].Value;
                        lastTime = aktuelleListe[lastIndex].Key;
                    }
                    else
                    {
                        while (lastIndex != (aktuelleListe.Count - 1) && zeitpunkt >= aktuelleListe[lastIndex + 1].Key)
                        {
                            ++lastIndex;
                        }

                        lastValue = aktuelleListe[lastIndex].Value;
                        lastTime = aktuelleListe[lastIndex].Key;
                    }

                    // Between two valid neighbours the value is interpolated linearly, so the
                    // result is not a step function. If either neighbour is a failure, the value
                    // at lastIndex is kept unchanged, which may be nullValue.
                    if (lastIndex != aktuelleListe.Count - 1)
                    {
                        //Sollte das aktuelle Datum um zumindest eine Sekunde vom nächsten nach den nächsten  Date-Value-Paares unterscheiden so wird zwischen den vorhanden ein LinearInterpollat durchgeführt                    
                        double df_value1 = aktuelleListe[lastIndex + 1].Value;
                        if (lastValue != nullValue && df_value1 != nullValue)
                        {
                            DateTime df_t2 = aktuelleListe[lastIndex + 1].Key;


                            double df_dValue = df_value1 - lastValue;
                            TimeSpan df_dt = df_t2 - lastTime;
                            TimeSpan df_ts = zeitpunkt - lastTime;


                            // Example: entries 10:00=2 and 10:10=4 and zeitpunkt 10:05: dValue 2,
                            // dt 600 s, ts 300 s, so the result is 2 + 2/600·300 = 3. At exactly
                            // 10:10 the cursor moves to index 1 and returns 4.
                            lastValue = lastValue + (df_dValue / df_dt.TotalSeconds) * df_ts.TotalSeconds;
                        }

                    }
                    //Falls die Methode keinen Rechen- oder Sematischenfehlern unterliegt muss folgende Zuweisung nicht durchgeführt werdne
                    lastTime = zeitpunkt;
                }
            }
            #endregion

            return lastValue;
        }
        /// <summary>
        /// Percentage of the compared window covered by failed measurements, set by
        /// BerechneAbweichung.
        /// </summary>
        public double Ausfallzeit { get; private set; }

        /// <summary>
        /// Berechnet die Abweichung vom Modell zu den Messdaten innerhalb einer Messdatenreihen. 
        /// </summary>
        /// <param name="bis">Zeitpunkte für welchen die Abweichung ermittelt werden soll.
        /// Falls der gewünschte Zeitraum nicht vollständig innerhalb der Zeitreihe ist so wird der letztzulässige Wert (Die Messwerte haben ein Stepper interpation) verwendet bzw. wenn der erste Zeitpunkt der Zeitreihe um bis vor dem gewünschten Zeitpunkt liegt so wirt der Wert dazu herangezogen</param>
        /// <param name="modelldaten">Modelldaten mit den simulierten Messwerten. Beispielsatz: (Zeitpunkt, Messwert)</param>
        /// <returns>Abweichung vom Modell zu den Messdaten</returns>
        /// <remarks>Die Berechnung wird nach folgender Formel durchgeführt:
        /// R^2 = 1- Sum {i = 0 , n} ((x_sim,i - x_Mess,i)^2) / Sum{i = 0 , n} ((x_Sim,i - x_Mess,mittel)^2)
        /// 
        /// Legende:
        /// 
        /// x_sim,i Simulationswert des i-ten Zeitpunkts
        /// x_Mess,mittel Mittelwert aller Messwerte in der Ganglinie    </remarks>
        public double BerechneAbweichung(DateTime von, DateTime bis, List<KeyValuePair<DateTime, double>> modelldaten)
        {
            // The volume sums and Ausfallzeit start from zero on every call, because each call
            // prepares and closes its own window.
            Ausfallzeit = 0.0;
            double volumenSim = 0;
            double volumenMess = 0;


            // If a list is still prepared from an earlier call, this does nothing and the old
            // window and mean are used.
            PrepareMessdatenSimulation(von, bis);

            // With no valid value inside the window, the method returns NegativeInfinity as the
            // marker. Volumendifferenz, Volumenfehler and R2 keep their earlier values, and the
            // list stays prepared.
            if (!MessdatenVorhanden())
            {
                return Double.NegativeInfinity;
            }

            //Varaibeln (laut Formelliste 2014)
            double mittelWertMessdaten = GetMittelwert();

            //Dieser Schritt kann nur durchgeführt werden falls es auch Simulationswerte gibt. An dieser Stelle sind die Schritte bereits unter der Annahme dass wir zeitsynchron zwischen den Messdaten und den Simulationswerten abgleichen falls dies nicht erfolggt, so ist dies der Beginn des Performance-Problems
            double mittelwertSimulationsdaten = 0;
            // The model mean is taken over every model point, including points where no
            // measurement exists.
            foreach (KeyValuePair<DateTime, double> kvp in modelldaten)
            {
                mittelwertSimulationsdaten += kvp.Value;
            }
            mittelwertSimulationsdaten /= modelldaten.Count;

            double summeDifferenzenSimMessQuadrat = 0;
            double summeDifferenzenMessMittelQuadrart = 0;

            double r = 0;
            double summeImDenonimatorQuadrat = 0;
            double summeImNenneratorQuadrat = 0;
            double deltaT = 0;
            int zaehler = 0; //Muss verwendet werden da des sein kann dass wir nicht zum momentan verwendeten Zeitpunkt einen Messwert liefern können
            int ausfallzeitPunkte = 0;
            // modelldaten must be in ascending time order for GetValueByTime. zaehler follows the
            // position of kvpx, so modelldaten[zaehler + 1] is the next model point even after
            // skipped failures.
            foreach (KeyValuePair<DateTime, double> kvpx in modelldaten)
            {
                //Durhc die Vorkehrung dass im Fall ausgefallener Messwert als nullValue gesetzt werden und diese später durch eine Intepolation herausgesucht werden kann brauchen keine zusätzlichen Prüfwerte hier mehr mitgegeben werden.

                double x1 = GetValueByTime(kvpx.Key);
                // Points without a measured value are counted but left out of all sums; the count
                // itself is not used further here.
                if (x1 == nullValue)
                {
                    ausfallzeitPunkte++;
                    zaehler++;
                    continue;
                }
                double x2 = kvpx.Value;
                //Hinweiszutun dass das bereits schon auch für die letzte Zeitpunkt durchgeführt wurde... Falls dieser nciht mehr gefunden wurde so ist die nächste Abfrage==null und es wird gleich in der for each schleife die Berechnung durchgeführt...
                if (zaehler + 1 < modelldaten.Count)
                {
                    // Each pair is weighted by the time until the next model point, in seconds, so
                    // the volumes are left-rectangle sums. The last point gets weight 0.
                    deltaT = (modelldaten[zaehler + 1].Key - kvpx.Key).TotalSeconds;
                }
                else //Details für den letzten Wert 
                {
                    deltaT = 0;
                }
                zaehler++;

                // These two sums build the returned efficiency value: squared model errors, and
                // squared deviations of the measurements from the prepared mean.
                summeDifferenzenSimMessQuadrat = summeDifferenzenSimMessQuadrat + ((x2 - x1) * (x2 - x1));
                summeDifferenzenMessMittelQuadrart = summeDifferenzenMessMittelQuadrart + ((x1 - mittelWertMessdaten) * (x1 - mittelWertMessdaten));
                volumenSim = volumenSim + x2 * deltaT;
                volumenMess = volumenMess + x1 * deltaT;


                // These sums build the Pearson correlation below: the cross product of deviations
                // from both means and each side's squared deviations.
                r = r + (x2 - mittelwertSimulationsdaten) * (x1 - mittelWertMessdaten);
                summeImDenonimatorQuadrat = summeImDenonimatorQuadrat + (x2 - mittelwertSimulationsdaten) * (x2 - mittelwertSimulationsdaten);
                summeImNenneratorQuadrat = summeImNenneratorQuadrat + (x1 - mittelWertMessdaten) * (x1 - mittelWertMessdaten);
            }

            //Setzen der Globalen Eigenschaft..
            Ausfallzeit = GetRelativeDataGapTime(von, bis);

            //Schließt die Messdatenzeitreihe
            CloseMessdatenSimulation();

            // Ausfallzeit above had to be computed before closing, because GetRelativeDataGapTime
            // reads aktuelleListe and CloseMessdatenSimulation sets it to null.
            Volumendifferenz = volumenSim - volumenMess;
            // Example: simulated volume 110 and measured volume 100 give Volumendifferenz 10 and
            // Volumenfehler 10 %. With a measured volume of 0, the raw difference times 100 is
            // stored instead.
            if (volumenMess != 0.0)
            {
                Volumenfehler = Volumendifferenz / volumenMess * 100.0;
            }
            else
            {
                Volumenfehler = Volumendifferenz * 100.0;
            }

            // If either side has no spread, R2 is set to NegativeInfinity. Example: simulated 3, 3
            // against measured 2, 4 gives a zero model spread.
            if ((summeImNenneratorQuadrat != 0) && (summeImDenonimatorQuadrat != 0))
            {
                // r divided by the root of both squared sums is the Pearson correlation; squaring
                // it below gives the coefficient of determination stored in R2.
                R2 = r / (System.Math.Sqrt(summeImDenonimatorQuadrat) * System.Math.Sqrt(summeImNenneratorQuadrat));
                // ((Summe[(x_i,HEC-RAS - x_i,Extran) * (HEC-RAS-x_i,Extran)]) / (Wurzel(Summe[(x_i,Extran - x_i,Extran,mittel)²]))) /
                //      (Wurzel(Summe[(x_i,HEC-RAS - x_i,HEC-RAS,Mittel)²]))
                R2 = R2 * R2;
            }
            else
            {
                R2 = Double.NegativeInfinity;
            }

            // Measurements with no spread around their mean, or no usable points at all, return
            // NegativeInfinity.
            if (summeDifferenzenMessMittelQuadrart == 0.0)
            {

                return Double.NegativeInfinity;
            }

            // Example: measured 2 and 4 with mean 3, simulated 3 and 3: the error sum is 1+1=2 and
            // the spread sum is 1+1=2, so the result is 1 − 2/2 = 0; a perfect match gives 1.
            return (1 - summeDifferenzenSimMessQuadrat / summeDifferenzenMessMittelQuadrart);  // für R2
        }

        /// <summary>
        /// Needs a prepared, non-empty aktuelleListe; BerechneAbweichung calls it only after
        /// MessdatenVorhanden has confirmed data.
        /// </summary>
        private double GetRelativeDataGapTime(DateTime from, DateTime to)
        {
            double _totalSeconds = (to - from).TotalSeconds;    // relative Datenmenge;
            // A zero-length or reversed window gives 0 % and avoids dividing by zero.
            if (_totalSeconds < double.Epsilon)
            {
                return 0;
            }

            TimeSpan timespanGapTime = TimeSpan.Zero;

            // Bestimmung der Kandidaten, die sich eventuell im Zeitfenster [from,to] befinden sind
            int indexStart = 0; // Index des ersten Messwerts
            // Moves indexStart to the last entry at or before from, so an interval that starts
            // before from is still considered.
            while ((indexStart != aktuelleListe.Count - 1) && (from >= aktuelleListe[indexStart + 1].Key))
            {
                ++indexStart;
            }
            int indexEnd = aktuelleListe.Count - 1;  // Index des letzten Messwerts
            // Moves indexEnd to the first entry at or after to, so the last interval that reaches
            // into the window is included.
            while ((indexEnd != 0) && (to <= aktuelleListe[indexEnd - 1].Key))
            {
                --indexEnd;
            }

            // A failed entry counts as a gap from its own time to the next entry, clipped to
            // [from, to]. A failure at indexEnd has no following entry and adds nothing.
            for (int idx = indexStart; idx < indexEnd; ++idx)
            {
                if (aktuelleListe[idx].Value == nullValue)
                {
                    DateTime fromGapTime = aktuelleListe[idx].Key;
                    if (idx == indexStart && fromGapTime < from)
                    {
                        fromGapTime = from;
                    }
                    DateTime toGapTime = aktuelleListe[idx + 1].Key;
                    if (idx == indexEnd - 1 && toGapTime > to)
                    {
                        toGapTime = to;
                    }
                    TimeSpan timespan = toGapTime - fromGapTime;
                    timespanGapTime += timespan;
                }
            }

            double gapTimeInSeconds = timespanGapTime.TotalSeconds;
            // Example: entries 10:00 ok, 10:10 failed, 10:20 ok, 10:30 ok, window 10:00–10:30
            // (1800 s): the gap 10:10–10:20 is 600 s, giving 33.3 %.
            double relGapTime = 100.0 * gapTimeInSeconds / _totalSeconds;
            return relGapTime;
        }

        /// <summary>
        /// For ElementDO references, the series type decides which element class the name is
        /// resolved against. Other series types leave the reference unchanged, and the base version
        /// is never called for other reference types.
        /// </summary>
        public override void SetReferenceName<T>(ref T refVariable, string name)
        {
            if (typeof(T) == typeof(ElementDO))
            {
                if (Typ == EZeitreihe.Wasserstand)
                {
                    // If the current reference is not of the chosen class, the as cast passes null
                    // to the base method, and the result is cast back to T.
                    KnotenDO tmp = refVariable as KnotenDO;
                    base.SetReferenceName(ref tmp, name);
                    refVariable = tmp as T;
                }
                if (Typ == EZeitreihe.MesswerteZufluss)
                {
                    KanteDO tmp = refVariable as KanteDO;
                    base.SetReferenceName(ref tmp, name);
                    refVariable = tmp as T;
                }
                if (Typ == EZeitreihe.MesswerteSchieber)
                {
                    SchieberDO tmp = refVariable as SchieberDO;
                    base.SetReferenceName(ref tmp, name);
                    refVariable = tmp as T;
                }
                if (Typ == EZeitreihe.MesswerteWehr)
                {
                    WehrDO tmp = refVariable as WehrDO;
                    base.SetReferenceName(ref tmp, name);
                    refVariable = tmp as T;
                }
            }
        }

        /// <summary>
        /// Erstellen eines Objektes aus der MESSDATEN-Tabelle in der Datenbank.
        /// </summary>
        /// <param name="datenbank">Datenbank</param>
        /// <param name="system">Storage</param>
        /// <param name="name">Name</param>
        /// <returns>Messdaten</returns>
        public static MessdatenDO CreateFromDatabase(DirectDatabase datenbank, EvdaniaSystem system, string name)
        {
            // The object is fetched by name through the system first and then filled from the row;
            // if no row exists, null is returned instead of that object.
            MessdatenDO messdaten = system.GetByName<MessdatenDO>(name, true);
            // Single quotes in the name are doubled, e.g. a'b becomes a''b, so the name stays one
            // SQL string literal.
            string stmt = String.Format("SELECT Name, Typ, Intervallbreite, Regenbeginn, Regenende, Daten FROM Messdaten WHERE Name = '{0}'", name?.Replace("'", "''"));
            using (DbDataReader drResult = datenbank.ReadSelect(stmt))
            {
                if (drResult == null || !drResult.Read())
                {
                    return null;
                }
                else
                {
                    // Only these six columns are read; Element, the offsets and the flags keep
                    // whatever values the fetched object already had.
                    messdaten.Name = drResult.GetString(0);
                    messdaten.Typ = (EZeitreihe)drResult.GetInt32(1);
                    messdaten.Intervallbreite = drResult.GetInt32(2);
                    messdaten.Regenbeginn = drResult.GetDateTimeEvdania(3);
                    messdaten.Regenende = drResult.GetDateTimeEvdania(4);
                    object dbObject = drResult.GetValue(5);
                    messdaten.Datenreihe = ConvertByteArrayToDataSeries(dbObject as byte[]);
                }
            }
            return messdaten;
        }

        public void MessdatenUmwandeln_Wasserstand_mSohle2mNN()
        {
            // Only water-level series linked to a node are converted. This change is not recorded
            // in OffsetMessdaten, so ResetOffsetMessdaten does not undo it.
            if (ElementRef != null && Typ == EZeitreihe.Wasserstand && ElementRef is KnotenDO)
            {
                double sohle = (ElementRef as KnotenDO).Sohlhoehe;
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        // Entries are changed in place in Datenreihe, and failed entries stay
                        // null.
                        kvp.Value += sohle;
                    }
                }
                SetModified();
            }
        }

        /// <summary>
        /// Works only on water-level series: 1500 mm becomes 1.5 m.
        /// </summary>
        public void MessdatenUmwandeln_Wasserstand_mm2m()
        {
            if (Typ == EZeitreihe.Wasserstand)
            {
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        kvp.Value = kvp.Value / 1000;
                    }
                    // SetModified runs once per entry, so an empty series is not marked modified.
                    SetModified();
                }
                // The stored offset is scaled like the values, e.g. 100 becomes 0.1, so a later
                // reset subtracts it in the new unit.
                if (OffsetMessdaten != 0)
                {
                    OffsetMessdaten = OffsetMessdaten / 1000;
                }
            }
        }

        /// <summary>
        /// Works only on water-level series: 150 cm becomes 1.5 m, and the stored offset is scaled
        /// the same way.
        /// </summary>
        public void MessdatenUmwandeln_Wasserstand_cm2m()
        {
            if (Typ == EZeitreihe.Wasserstand)
            {
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        kvp.Value = kvp.Value / 100;
                    }
                    SetModified();
                }
                if (OffsetMessdaten != 0)
                {
                    OffsetMessdaten = OffsetMessdaten / 100;
                }
            }
        }

        /// <summary>
        /// Works only on MesswerteZufluss series: 250 l/s becomes 0.25 m³/s, and the offset is
        /// scaled with it.
        /// </summary>
        public void MessdatenUmwandeln_Durchfluss_ls2cbms()
        {
            if (Typ == EZeitreihe.MesswerteZufluss)
            {
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        kvp.Value = kvp.Value / 1000;
                    }
                    SetModified();
                }
                if (OffsetMessdaten != 0)
                {
                    OffsetMessdaten = OffsetMessdaten / 1000;
                }
            }
        }

        /// <summary>
        /// Works only on Zufluss series, the reverse direction: 0.25 m³/s becomes 250 l/s.
        /// </summary>
        public void MessdatenUmwandeln_Zufluss_cbms2ls()
        {
            if (Typ == EZeitreihe.Zufluss)
            {
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        kvp.Value = kvp.Value * 1000;
                    }
                    SetModified();
                }

                if (OffsetMessdaten != 0)
                {
                    OffsetMessdaten = OffsetMessdaten * 1000;
                }
            }
        }

        /// <summary>
        /// Values outside the limits become failures (null), and a null limit disables that side.
        /// With lower 0 and upper 10: −1 and 12 become null, while 0, 5 and 10 stay.
        /// </summary>
        public void MessdatenUmwandeln_Ausfallgrenzwerte(double? grenzwertOben, double? grenzwertUnten)
        {
            bool isModified = false;
            foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
            {
                if (kvp.Value != null)
                {
                    if (grenzwertUnten != null)
                    {
                        if (kvp.Value < grenzwertUnten)
                        {
                            kvp.Value = null;
                            isModified = true;
                        }
                    }
                    if (grenzwertOben != null)
                    {
                        // The lower check may already have cleared the value, so it is tested for
                        // null again before comparing with the upper limit.
                        if (kvp.Value != null)
                        {
                            if (kvp.Value > grenzwertOben)
                            {
                                kvp.Value = null;
                                isModified = true;
                            }
                        }
                    }
                }
            }
            if (isModified)
            {
                SetModified();
            }
        }

        /// <summary>
        /// Adds offset to every non-null value and adds it to OffsetMessdaten, which rounds to four
        /// decimals. Applying 0.5 twice stores 1.0, which ResetOffsetMessdaten subtracts again.
        /// </summary>
        public void MessdatenUmwandeln_OffsetMessdaten(double offset)
        {
            foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
            {
                if (kvp.Value != null)
                {
                    kvp.Value = kvp.Value + offset;
                }
            }
            SetModified();

            OffsetMessdaten += offset;
        }

        /// <summary>
        /// Shifts the start, the end and every key by delta_t. Datenreihe is replaced with a new
        /// list of new pairs that carry the old values, so order and failures are kept.
        /// </summary>
        public void MessdatenUmwandeln_OffsetZeitpunkte(TimeSpan delta_t)
        {
            if (delta_t.Ticks != 0)
            {
                Regenbeginn = Regenbeginn.Add(delta_t);
                Regenende = Regenende.Add(delta_t);

                List<EvdaniaKeyValuePair<DateTime, double?>> tempDatenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

                for (int i = 0; i < Datenreihe.Count; i++)
                {
                    DateTime tempZeitpunkt = Datenreihe[i].Key.Add(delta_t);
                    tempDatenreihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(tempZeitpunkt, Datenreihe[i].Value));
                }
                Datenreihe = tempDatenreihe;
                SetModified();

                // Only whole minutes are recorded, because the cast truncates: a shift of 90 s
                // adds 1 to OffsetZeit.
                OffsetZeit += ((long)delta_t.TotalMinutes);
            }
        }

        /// <summary>
        /// Undoes all recorded value shifts at once and is skipped when the offset is already 0.
        /// </summary>
        public void ResetOffsetMessdaten()
        {
            if (OffsetMessdaten != 0)
            {
                foreach (EvdaniaKeyValuePair<DateTime, double?> kvp in Datenreihe)
                {
                    if (kvp.Value != null)
                    {
                        // OffsetMessdaten is read on each pass but stays constant until it is
                        // cleared after the loop.
                        kvp.Value = kvp.Value - OffsetMessdaten;
                    }
                }
                SetModified();

                OffsetMessdaten = 0;
            }
        }

        /// <summary>
        /// Shifts the start, the end and all keys back by OffsetZeit minutes, rebuilds Datenreihe
        /// as a new list, then sets the counter to 0.
        /// </summary>
        public void ResetOffsetZeitpunkte()
        {
            if (OffsetZeit != 0)
            {
                Regenbeginn = Regenbeginn.AddMinutes(-OffsetZeit);
                Regenende = Regenende.AddMinutes(-OffsetZeit);

                List<EvdaniaKeyValuePair<DateTime, double?>> tempDatenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

                for (int i = 0; i < Datenreihe.Count; i++)
                {
                    DateTime tempZeitpunkt = Datenreihe[i].Key.AddMinutes(-OffsetZeit);
                    tempDatenreihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(tempZeitpunkt, Datenreihe[i].Value));
                }
                Datenreihe = tempDatenreihe;
                SetModified();

                OffsetZeit = 0;
            }
        }

        /// <summary>
        /// Typ changes only when the text matches an EZeitreihe name; on no match it stays as it
        /// was and false is returned.
        /// </summary>
        public bool TrySetEnumZeitreiheTyp(string zeitreihenTyp)
        {
            EZeitreihe resultResType;
            bool resultBool = CheckCanConvertToEnumZeitreiheTyp(zeitreihenTyp, out resultResType);
            if (resultBool)
            {
                Typ = resultResType;
            }
            return resultBool;
        }

        public string GetZeitreiheTyp()
        {
            return Enum.GetName(typeof(EZeitreihe), Typ);
        }

        /// <summary>
        /// The text is matched against enum names, not display texts, ignoring case, and the
        /// canonical name is returned: "wasserstand" gives "Wasserstand".
        /// </summary>
        public bool TryParseTypDisplaynameToTypEnumName(string typDisplayName, out string typEnumName)
        {
            typEnumName = string.Empty;

            EZeitreihe eTyp;
            bool resultBool = CheckCanConvertToEnumZeitreiheTyp(typDisplayName, out eTyp);
            if (resultBool)
            {
                typEnumName = Enum.GetName(typeof(EZeitreihe), eTyp);
            }

            return resultBool;
        }

        /// <summary>
        /// resType stays Leer unless a name matches; the comparison lower-cases both sides, so
        /// "MESSWERTEWEHR" matches MesswerteWehr.
        /// </summary>
        private bool CheckCanConvertToEnumZeitreiheTyp(string zeitreihenTyp, out EZeitreihe resType)
        {
            bool resultBool = false;

            string[] enumNames = Enum.GetNames(typeof(EZeitreihe));

            resType = EZeitreihe.Leer;

            foreach (string enumName in enumNames)
            {
                if (zeitreihenTyp.ToLower().Equals(enumName.ToLower()))
                {
                    resultBool = Enum.TryParse(enumName, out resType);
                    break;
                }
            }
            return resultBool;
        }

        /// <summary>
        /// Builds a daily curve from two values per day. For each pair of entries it computes a
        /// rise and a set hour from the date and position, then fills the whole day from midnight
        /// with points every interpolationIntervallMin minutes. The result either replaces this
        /// series or goes into a new one.
        /// </summary>
        public void MessdatenUmwandeln_SinusInterpolation(int interpolationIntervallMin, double longitudeDegrees, double latitudeDegrees, double smDegrees, bool neueDatenreiheAnlegen)
        {
            // Throws unless every day has exactly two entries, which also makes the count even so
            // that index i + 1 below exists.
            CheckDatenreihe();

            // Th starts as the higher value of the first day; from the second day on it is the
            // previous day's maximum.
            double Th_letzte = Math.Max(Datenreihe[0].Value.Value, Datenreihe[1].Value.Value);
            double Th = Th_letzte;  // anfangs heißt Th = Th_letzte;

            List<EvdaniaKeyValuePair<DateTime, double?>> temporaereDatenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            // The two entries of a day must be adjacent, which holds for a time-sorted series, and
            // non-null, because .Value.Value throws on a failed entry.
            for (int i = 0; i < Datenreihe.Count; i = i + 2)
            {
                double Tmin = Math.Min(Datenreihe[i].Value.Value, Datenreihe[i + 1].Value.Value);
                double Tmax = Math.Max(Datenreihe[i].Value.Value, Datenreihe[i + 1].Value.Value);

                double lat_rad = latitudeDegrees * Math.PI / 180;
                double delta = getDelta(Datenreihe[i].Key.DayOfYear);
                double hourAngle = getHourAngle(delta, lat_rad);
                double Hsr = getHsr(longitudeDegrees, hourAngle, smDegrees);
                double Hss = getHss(longitudeDegrees, hourAngle, smDegrees);

                double Hmin = Hsr;
                // The curve has its minimum at the rise hour and its maximum three hours before
                // the set hour.
                double Hmax = Hss - 3;

                // Integer division: 60 minutes gives 24 points per day, and 7 minutes gives 205
                // points, ending before midnight; 0 throws DivideByZeroException.
                int numberOfIntervalls = getNumOfIntervalls(interpolationIntervallMin);
                DateTime neuesStartdatum = new DateTime(Datenreihe[i].Key.Year, Datenreihe[i].Key.Month, Datenreihe[i].Key.Day, 0, 0, 0);
                for (int j = 0; j < numberOfIntervalls; j++)
                {
                    DateTime neuerZeitpunkt = neuesStartdatum.AddMinutes(j * interpolationIntervallMin);
                    double H = neuerZeitpunkt.Hour + neuerZeitpunkt.Minute / 60.0;

                    // Before the minimum hour the curve starts from the previous day's level, so
                    // deltaT1 uses Th rather than today's maximum.
                    double deltaT1 = Th - Tmin;
                    double neueTemp = sinusInterpolation(H, Hmin, Hmax, Tmin, Tmax, deltaT1);

                    temporaereDatenreihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(neuerZeitpunkt, neueTemp));
                }
                Th = Tmax;  // danach heißt Th = Tmax;
            }
            SetInterpolierteDatenreihe(neueDatenreiheAnlegen, temporaereDatenreihe);
        }

        private void SetInterpolierteDatenreihe(bool neueDatenreiheAnlegen, List<EvdaniaKeyValuePair<DateTime, double?>> temporaereDatenreihe)
        {
            // With neueDatenreiheAnlegen the points go into a new object; otherwise the Datenreihe
            // of this object is overwritten.
            MessdatenDO messdaten = getMessdaten(neueDatenreiheAnlegen);
            messdaten.Datenreihe = temporaereDatenreihe;
            if (Datenreihe.Any())
            {
                var sortierteMessreihe = messdaten.Datenreihe.OrderBy(dp => dp.Key).ToList();
            }
        }

        /// <summary>
        /// Entries are grouped by their short date string, so two entries at different times on the
        /// same date fall into one group.
        /// </summary>
        private void CheckDatenreihe()
        {
            // alle Einträge mit gleichem Datum aber anderer Uhrzeit gruppieren
            var duplicatedDays = Datenreihe.GroupBy(dp => String.Format("{0:d}", dp.Key));

            // jeder Tag soll genau 2 Einträge enthalten
            if (!duplicatedDays.All(grp => grp.Count() == 2))
            {
                throw new InvalidDataException(Resources.MessdatenSinusInterpolationGenau2DatenpunkteProTag);
            }
        }

        private MessdatenDO getMessdaten(bool neueDatenreiheAnlegen)
        {
            MessdatenDO messdaten;
            if (neueDatenreiheAnlegen)
            {
                // The new series is created through the system and named after this one with
                // "_interpoliert", as type MesswerteInterpoliert; for a name Pegel1 that is
                // Pegel1_interpoliert.
                messdaten = EvdaniaSystem.CreateEntity<MessdatenDO>();
                messdaten.Name = Name + "_interpoliert";
                messdaten.Typ = EZeitreihe.MesswerteInterpoliert;
            }
            else
            {
                messdaten = this;
            }
            return messdaten;
        }

        private int getNumOfIntervalls(int interpolationIntervallMin)
        {
            // 1440 minutes per day divided by the step, rounded down.
            return (24 * 60) / interpolationIntervallMin;
        }

        /// <param name="H">unabhängige Variable, gibt die gesuchte Uhrzeit an wo die Sinuswellfunktion interpoliert werden soll</param>
        /// <param name="HMin">Uhrzeit für den Minimalwert</param>
        /// <param name="HMax">Uhrzeit für den Maximalwert</param>
        /// <param name="TMin">Value value für den Minimaltemperaturwert</param>
        /// <param name="TMax">Value value für den Maximaltemperaturwert</param>
        /// <param name="deltaT1">Tmax - T(H-1) is für Th = T(H-1)  die sinusInterpolierte ersatztemperatur mi</param>
        private double sinusInterpolation(double H, double HMin, double HMax, double TMin, double TMax, double deltaT1)
        {
            // Three pieces meet at HMin (value TMin) and HMax (value TMax). Between them, at H =
            // HMin the sine is sin(−π/2) = −1, giving TMin, and at H = HMax it is +1, giving TMax.
            double T;
            if (H < HMin)
            {
                // Before HMin the sine argument runs from the night length down to 0, so the curve
                // ends at exactly TMin when H reaches HMin.
                double sinwert = Math.Sin(Math.PI * (HMin - H) / (HMin + 24 - HMax));
                T = TMin + deltaT1 / 2 * sinwert;
            }
            else if (HMin <= H && H <= HMax)
            {
                // With HMin 6 and HMax 15, Hmitte is 10.5; there the sine is 0 and the result is
                // the midpoint between TMin and TMax.
                double Hmitte = (HMin + HMax) / 2;
                double sinwert = Math.Sin(Math.PI * (Hmitte - H) / (HMin - HMax));

                double Tmitte = (TMin + TMax) / 2;
                double deltaT = TMax - TMin;
                T = Tmitte + deltaT / 2 * sinwert;
            }
            else if (H > HMax)
            {
                double deltaT = TMax - TMin;
                // After HMax the curve starts at TMax and falls by at most half the day's range,
                // reached halfway to the next day's HMin.
                double sinwert = Math.Sin(Math.PI * (H - HMax) / (HMin + 24 - HMax));
                T = TMax - deltaT / 2 * sinwert;
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(H));
            }
            return T;
        }

        /// <summary>
        /// Bei hourAngle handelt es sich um den "halben Tagesbogen"
        /// </summary>
        private double getHsr(double longitudeDegrees, double hourAngle, double standardMeridian)
        {
            // Example: longitude equal to the standard meridian gives a correction of 0, so an
            // hourAngle of 6 gives 6.
            double korrekturLreal_Lstand = 4 * (longitudeDegrees - standardMeridian);
            double hsr = 12 - hourAngle + korrekturLreal_Lstand / 60;
            return hsr;
        }

        private double getHss(double longitudeDegrees, double hourAngle, double standardMeridian)
        {
            // Same correction as getHsr, added after noon instead of before: with correction 0 and
            // hourAngle 6 the result is 18.
            double korrekturLreal_Lstand = 4 * (longitudeDegrees - standardMeridian);
            double hss = 12 + hourAngle + korrekturLreal_Lstand / 60;
            return hss;
        }

        /// <summary>
        /// The cosine is 1 at day 172, where the result equals c1; it is used below as an angle in
        /// radians for Math.Tan.
        /// </summary>
        private double getDelta(int dayOfYear)
        {
            double c1 = 0.40927970959267024;
            double c2 = Math.Cos(0.01721420632103996 * (172 - dayOfYear));
            return c1 * c2;
        }

        private double getHourAngle(double delta, double latitude)
        {
            // The product can leave [−1, 1], where Acos would give NaN, so it is clamped: ≤ −1
            // maps to π and ≥ 1 maps to 0.
            double helper = -Math.Tan(delta) * Math.Tan(latitude);

            if (helper <= -1)
            {
                helper = Math.PI;
            }
            else if (helper >= 1)
            {
                helper = 0;
            }
            else
            {
                helper = Math.Acos(helper);
            }

            // Radians become degrees and then hours at 15 degrees per hour: Acos(0) = π/2 is 90°,
            // which gives 6 hours, and π gives 12.
            double hourAngle = 180.0 / Math.PI / 15 * helper;  // Umrechnung in Stunden

            return hourAngle;
        }
        #endregion
        #region overrides
        public override int GetHelpId()
        {
            return 0;
        }
        /// <summary>
        /// Both flags being true means this type is written to the result table and to the model
        /// table.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        protected override string ResultTable
        {
            get { return "Messdaten"; }
        }

        /// <summary>
        /// Binds the result-table columns, which are the model columns without the colour fields.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Element"].Value = Element;
            // A missing reference is stored as DBNull, not as an Id.
            if (ElementRef != null)
            {
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            }
            else
            {
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            }
            command.Parameters["@OffsetZeit"].Value = OffsetZeit;
            command.Parameters["@OffsetMessdaten"].Value = OffsetMessdaten;
            command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
            command.Parameters["@MessdatenSteuernElement"].Value = MessdatenSteuernElement;
            command.Parameters["@Daten"].Value = Daten;
            command.Parameters["@Regenbeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenbeginn);
            command.Parameters["@Regenende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenende);
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Only commands that declare @Original_Id, such as updates keyed by the old Id,
            // receive it; others would fail on the lookup.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput { get { return true; } }
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Element"].Value = Element;
            if (ElementRef != null)
            {
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            }
            else
            {
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            }
            command.Parameters["@OffsetZeit"].Value = OffsetZeit;
            command.Parameters["@OffsetMessdaten"].Value = OffsetMessdaten;
            command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
            command.Parameters["@MessdatenSteuernElement"].Value = MessdatenSteuernElement;
            command.Parameters["@Daten"].Value = Daten;
            command.Parameters["@Regenbeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenbeginn);
            command.Parameters["@Regenende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Regenende);
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@Typ"].Value = Typ;
            // Only the model-table command carries the colour fields.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Snapshot of every persisted field. ElementRef is not copied, because CopyFromOld
        /// rebuilds it from the restored name.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ElementOld = m_Element;
            m_OffsetZeitOld = m_OffsetZeit;
            m_OffsetMessdatenOld = m_OffsetMessdaten;
            m_OnlineAnpassungOld = m_OnlineAnpassung;
            m_MessdatenSteuernElementOld = m_MessdatenSteuernElement;
            m_DatenOld = m_Daten;
            m_RegenbeginnOld = m_Regenbeginn;
            m_RegenendeOld = m_Regenende;
            m_IntervallbreiteOld = m_Intervallbreite;
            m_TypOld = m_Typ;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }
        /// <summary>
        /// Restores through the property setters, so each changed field raises notifications and
        /// marks the object modified, the Element setter re-resolves ElementRef, and
        /// OffsetMessdaten is rounded again.
        /// </summary>
        protected override void CopyFromOld()
        {
            Element = m_ElementOld;
            OffsetZeit = m_OffsetZeitOld;
            OffsetMessdaten = m_OffsetMessdatenOld;
            OnlineAnpassung = m_OnlineAnpassungOld;
            MessdatenSteuernElement = m_MessdatenSteuernElementOld;
            Daten = m_DatenOld;
            Regenbeginn = m_RegenbeginnOld;
            Regenende = m_RegenendeOld;
            Intervallbreite = m_IntervallbreiteOld;
            Typ = m_TypOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// The attribute type picks the column set: ResultOutputAttribute binds the result columns,
        /// and every other type binds the model columns.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// &amp;= does not short-circuit, so ruleMessdaten always runs and reports its messages
        /// even when the base validation has already failed.
        /// </summary>
        public override bool Validate()
        {
            bool result = base.Validate();

            // ValidationRules:
            result &= ruleMessdaten.IsValid(this);
            return result;
        }

        /// <summary>
        /// Same combination as Validate, using the base class-level check instead.
        /// </summary>
        public override bool ValidateClass()
        {
            bool result = base.ValidateClass();

            // ValidationRules:
            result &= ruleMessdaten.IsValid(this);
            return result;
        }

        /// <summary>
        /// Clone relies on this to link the copy's ElementRef to an object in its own system.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            // Setzen der Referenz im Reference-Object
            SetReferenceName(ref m_ElementRef, m_Element);
            // Validate des Objektes
            ruleMessdatenElementRef.IsValid(this);
        }
        #endregion

        /// <summary>
        /// Builds both rules once per type. The lambdas read the static fields when they run, so
        /// the rules can refer to themselves.
        /// </summary>
        static MessdatenDO()
        {
            // RuleElementRef
            Func<MessdatenDO, ValidateResult> MessdatenElemRef_Validate = entity => ruleMessdatenElementRef.Validate(entity, entity.m_ElementRef);
            // An unresolved element name gives only a warning, because the reference is optional.
            ruleMessdatenElementRef = new ValidationRule<MessdatenDO>(MessdatenElemRef_Validate, new CheckElement[]
            {
                new CheckReference(){Reference = nameof(Element), Typ = ValidationType.Warning, Optional = true, Category = "EXTRAN", ErrorNumber = ""}
            }, nameof(ruleMessdatenElementRef).GetHashCode(), nameof(Element));

            Func<MessdatenDO, ValidateResult> MessdatenVerteilung_Validate = entity => ruleMessdaten.Validate(entity, entity.Name);
            // Ties the series checks to Name: too few points and an element with a mismatched type
            // give warnings, and a duplicate series gives an error.
            ruleMessdaten = new ValidationRule<MessdatenDO>(MessdatenVerteilung_Validate, new CheckElement[]
            {
                new CheckCondition<MessdatenDO>
                { Condition = Me => Me.CheckAnzahl(), Typ = ValidationType.Warning,
                    Message = EvdaniaObjektDO.GetResourceString("MessdatenDO_CV_ConditionClassValidator1")},
                new CheckUnique<MessdatenDO>{Typ = ValidationType.Error},
                new CheckCondition<MessdatenDO>
                { Condition = Me => Me.CheckMessdatenZuordnungTyp(),
                    Typ = ValidationType.Warning, Category="EXTRAN",
                    Message = EvdaniaObjektDO.GetResourceString("MessdatenDO_CV_ConditionClassValidator2")}
            }, nameof(ruleMessdaten).GetHashCode(), "");
        }

        /// <summary>
        /// Marker for a failed measurement inside aktuelleListe and for "no value" from the
        /// lookups. It is compared with ==, so callers must test for this exact value.
        /// </summary>
        public static readonly double nullValue = -1e+111;
        private DateTime startZeit;
        private DateTime endeZeit;
        /// <summary>
        /// Simulation window built by PrepareMessdatenSimulation; startZeit and endeZeit are its
        /// first and last keys.
        /// </summary>
        private List<KeyValuePair<DateTime, double>> aktuelleListe;
        private double mittelwert;
        /// <summary>
        /// Number of failed entries in aktuelleListe, subtracted in AnzahlMessdaten.
        /// </summary>
        private int ausfaelle;

        // für die Berechnung der Abweichung von M zu S werden noch paar Extra informationen gespeichert werden

        public double Volumendifferenz;
        /// <summary>
        /// R2 holds the squared correlation from BerechneAbweichung, or NegativeInfinity when
        /// either side has no spread; Volumenfehler holds the volume difference in percent.
        /// </summary>
        public double R2;
        public double Volumenfehler;

        private DateTime lastTime; //Merkt sich den letzten verwendeten Zeitpunkt, damit ist man in der Lage aus dem Stunden einen neuen berechneten Wert dazu zu interpolieren
        private double lastValue; //Merkt sich den letzten verwendeten Wert
        /// <summary>
        /// −1 means no position found yet, so the next GetValueByTime call searches from the start
        /// of the list.
        /// </summary>
        private int lastIndex; //Merkt sich den Index des Letzten verwendeten Wertes

        /// <summary>
        /// Beginn der Simulation laut PrepareMessdatenSimulation
        /// </summary>
        private DateTime von;
        /// <summary>
        /// Ende der Simulation laut PrepareMessdatenSimulation
        /// </summary>
        private DateTime bis;
    }
}
