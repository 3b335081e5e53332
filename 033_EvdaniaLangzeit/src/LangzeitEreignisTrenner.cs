using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Trenner für Regenereignisse
    /// </summary>
    public class LangzeitEreignisTrenner
    {
        /// <summary>
        /// Liste der Dauerstufen
        /// </summary>
        private List<LangzeitDauerstufe> stufenListe;

        /// <summary>
        /// Liste der Ereignisse (ungefiltert)
        /// </summary>
        private List<LangzeitEreignisseDO> ereignisliste;

        /// <summary>
        /// Langzeit-Parametersatz
        /// </summary>
        private LangzeitParametersatzDO lzParameter;

        /// <summary>
        /// Anfangszeitpunkt
        /// </summary>
        private DateTime anfangZeit = DateTime.MinValue;

        /// <summary>
        /// letzte Ereigniszeit und -Niederschlag
        /// </summary>
        private DateTime lastZeit = DateTime.MinValue;
        /// <summary>
        /// Anfangszeit der trockenzeit
        /// </summary>
        private DateTime anfangTrocken = DateTime.MinValue;
        /// <summary>
        /// Nummer des Ereignisses (läuft hoch)
        /// </summary>
        private int nr = 0;
        /// <summary>
        /// gesamter Regen in mm
        /// </summary>
        private double summe = 0;

        /// <summary>
        /// Niederschlag der Trockenzeitschritte innerhalb eines Ereignisses
        /// </summary>
        private double summeTrocken = 0;

        /// <summary>
        /// innerhalb eines Ereignisses ?
        /// </summary>
        private bool regen = false;

        /// <summary>
        /// Niederschlagstrennwert (unterhalb dieses Werts wird von Trockenzeit ausgegangen)
        /// </summary>
        private double niederschlagTrennwert = 0;

        /// <summary>
        /// Mindestregenmenge eines wichtigen Ereignisses
        /// </summary>
        private double mindestregensumme = 0;

        /// <summary>
        /// Mindest-Trockenzeit zwischen Ereignissen
        /// </summary>
        private System.TimeSpan trockenZeit = new TimeSpan();

        /// <summary>
        /// Intervallbreite der Zeitreihe
        /// </summary>
        private System.TimeSpan intervallbreite = new TimeSpan();

        /// <summary>
        /// Zusätzliche Auswahlmethode für die Ereignisse
        /// </summary>
        private LangzeitEreignisTrennung.AuswahlFunktion auswahlMethode;

        /// <summary>
        /// Setter/Getter für die Auswahlmethode
        /// </summary>
        public LangzeitEreignisTrennung.AuswahlFunktion AuswahlMethode
        {
            get { return auswahlMethode; }
            set { auswahlMethode = value; }
        }


        /// <summary>
        /// RegenreihendBezeichnung für die Ereignisse hinterlegen. Um diese auslesen zu können ist ein getter vonnöten.
        /// </summary>
        public string Regenreihe { get; set; }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lz">Langzeit-Parametersatz</param>
        /// <param name="zeitschrittLaenge">Breite des Zeitschritts in der Zeitreihe</param>
        public LangzeitEreignisTrenner(LangzeitParametersatzDO lz, double zeitschrittLaenge)
        {
            lzParameter = lz;
            lzParameter.ResetEreignisNr(); //neue Zählung der Ereignisse
            //Liste der Dauerstufen in DB + aktuelle Zeitschrittlänge      

            stufenListe = LangzeitDauerstufe.CreateStufenliste(lzParameter, (int)zeitschrittLaenge);

            ereignisliste = new List<LangzeitEreignisseDO>();

            // The threshold is given per 5 minutes and scaled to the step length, e.g. 0.1 mm with
            // 10-minute steps gives 0.2 mm.
            if (lzParameter.ArtRelevanterWert == ELangzeitRelevanterWert.EffektivRegen)
                niederschlagTrennwert = (lzParameter.Effektivregen / 5.0) * zeitschrittLaenge;
            else
                niederschlagTrennwert = (lzParameter.Trockenaequivalent / 5.0) * zeitschrittLaenge;

            mindestregensumme = lzParameter.Mindestregensumme;
            trockenZeit = lzParameter.Trockenzeit;

            intervallbreite = new System.TimeSpan(0, (int)zeitschrittLaenge, 0);

            Regenreihe = String.Empty;

        }
        /// <summary>
        /// Betrachtung eines Zeitschritts
        /// </summary>
        /// <param name="zeitpunkt">Zeitpunkt</param>
        /// <param name="niederschlag">Niederschlag im Zeitschritt</param>
        public void Step(DateTime zeitpunkt, double niederschlag)
        {
            // At the first step lastZeit is set to the current time, so a dry period cannot start
            // at DateTime.MinValue.
            if (lastZeit == DateTime.MinValue)
                lastZeit = zeitpunkt;

            // Only rain above the threshold opens or continues an event; anything at or below it
            // counts as a dry step.
            if (niederschlag > niederschlagTrennwert) //Regenzeitschritt
            {
                if (!regen)
                {
                    anfangZeit = zeitpunkt; //Anfangszeit ist hier das "aktuelle" Zeitschritt des Regens (wobei es noch nicht Summiert wurde)
                    summe = 0;
                    summeTrocken = 0;
                    regen = true;
                }

                // Niederschlag aufsummieren
                anfangTrocken = System.DateTime.MinValue;
                summe += niederschlag;
                // Rain from the dry steps is added only once the event goes on, so the trailing
                // dry tail is left out of the sum.
                summe += summeTrocken;
                summeTrocken = 0;

                stufenListe.ForEach(d => d.Next(niederschlag));
            }
            else //Trockenzeitschritt
            {
                if (regen) //Trockenzeit-Zeitschritt innerhalb eines Ereignisses pruefen
                {
                    // The dry spell counts from the last step before the first dry one.
                    if (anfangTrocken == System.DateTime.MinValue)
                        anfangTrocken = lastZeit;

                    TimeSpan timeDifference = zeitpunkt - anfangTrocken;

                    // The event ends when the dry spell reaches the minimum dry time; its end is
                    // moved back to the last rain step plus one interval.
                    if (timeDifference >= trockenZeit)
                    {
                        //Ereignis beendet
                        regen = false;

                        // ist das Ereignis relevant?
                        if ((lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Grenzwertmethode && summe >= mindestregensumme) ||
                          lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit || lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
                        {
                            // Langzeitevent setzen und in liste schreiben
                            LangzeitEreignisseDO l = lzParameter.NeuesEreignis(++nr, anfangZeit, lastZeit - timeDifference + intervallbreite, summe, stufenListe, intervallbreite);
                            l.Regenreihe = Regenreihe;
                            ereignisliste.Add(l);
                        }
                        else
                        {
                            //irrelevantes Ereignis verwerfen
                            stufenListe.ForEach(d => d.Reset());
                        }
                    }
                    else
                    {
                        //Trockenzeit-Zeitschritt: Regen wird erst dann aufsummiert, wenn das Ereignis danach fortgesetzt wird
                        summeTrocken += niederschlag;
                        // Dry steps still reach the duration levels so their windows stay
                        // continuous.
                        stufenListe.ForEach(d => d.Next(niederschlag));
                    }
                }
            }
            lastZeit = zeitpunkt;
        }

        /// <summary>
        /// Abschluss der Zeitreihe
        /// </summary>
        public void Finish()
        {
            // An event still open at the end of the series is closed at lastZeit without the
            // dry-time check.
            if (regen)
            {
                if ((lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Grenzwertmethode && summe >= mindestregensumme) || lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit || lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
                {
                    LangzeitEreignisseDO l = lzParameter.NeuesEreignis(++nr, anfangZeit, lastZeit, summe, stufenListe, intervallbreite);
                    l.Regenreihe = Regenreihe;
                    ereignisliste.Add(l);
                }
            }

            // Extra selection may delete events, so they are numbered again afterwards.
            if (auswahlMethode != null)
            {
                //Zusätzliche Ereignisauswahl nach gegebener Methode
                auswahlMethode(lzParameter, ereignisliste);
                //Ereignisse neu nummerieren
                lzParameter.NummeriereEreignisliste();
            }
        }
    }
}
