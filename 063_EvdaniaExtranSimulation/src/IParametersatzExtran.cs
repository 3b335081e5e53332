using System;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Parametersatz für Ereignisberechnungen mit Extran
    /// </summary>
    public interface IParametersatzExtran
    {
        ERoutingModell RoutingModell { get; set; }

        /// <summary>
        /// siehe detaillierte Erläuterung im Handbuch;
        /// prinzipiell wird der Wert berechnet (Automatisch),
        /// kann aber mit globaler oder individueller Vorgabe überschrieben werden
        /// </summary>
        ESchachtoberflaechenberechnung Schachtoberflaechenberechnung { get; set; }

        /// <summary>
        /// siehe detaillierte Erläuterung im Handbuch;
        /// Überstaufläche eines Schachtes kann individuell genau vorgegeben, global genähert
        /// oder auch ganz ohne Überstaufläche gesetzt werden
        /// </summary>
        ESchachtueberstauflaeche Schachtueberstauflaeche { get; set; }

        /// <summary>
        /// Global value that goes with GlobaleVorgabe in Schachtueberstauflaeche. It is nullable.
        /// </summary>
        double? GlobaleSchachtueberstauflaeche { get; set; }

        double? GlobaleSchachtoberflaeche { get; set; }

        /// <summary>
        /// Wasserrückführung: "Stauraum/Schacht wird vor dem Überstau gefüllt"
        /// </summary>
        bool Wasserrueckfuehrung { get; set; }

        /// <summary>
        /// maximale Anzahl an Stauiterationen,
        /// nach dieser Anzahl wird das Ergebnis akzeptiert, egal wie groß der Fehler ist
        /// </summary>
        int MaxEinstauiterationen { get; set; }

        /// <summary>
        /// maximale Höhendifferenz am 1D-Anschlussknoten bei Einstauberechnung;
        /// nach dieser Abweichung wird das Ergebnis akzeptiert, egal, wie oft iteriert wurde
        /// </summary>
        double HoehendifferenzEinstauiteration { get; set; }


        /// <summary>
        /// Trockenwetterzufluss durchführen
        /// </summary>
        bool TrockenwetterzuflussJa { get; set; }

        /// <summary>
        /// alle Schnittstellenwerte (Regen, Grundwasser etc.) werden für alle Simulationsschritte
        /// 0 gesetzt, bis auf Trockenwetterzufluss
        /// </summary>
        bool NurTrockenwetterzufluss { get; set; }


        /// <summary>
        /// führt nach dem Start der Simulation (vor dem ersten Simulationsschritt) einen
        /// einmaligen TW-Zufluss-Simulationsschritt aus;
        /// danach werden alle Schnittstellenwerte (Regen, Grundwasser etc.) für alle Simulationsschritte 
        /// 0 gesetzt (wie bei Trockenwetterzufluss)
        /// </summary>
        bool NurTrockenwetterInit { get; set; }


        /// <summary>
        /// Überspringt das Routing im stabilen Zustand um die Rechenzeit zu beschleunigen.
        /// Ist der Zufluss seit einer definierten Anzahl von Zeitschritten stabil wird das
        /// Routing übersprungen und die Ergebnisse des stabilen Zustands übernommen.
        /// </summary>
        bool UeberspringeStabilenZustand { get; set; }

        /// <summary>
        /// Variabler Zeitschritt (bei stabilen Zustand)
        /// </summary>
        bool VariablerZeitschritt { get; set; }

        /// <summary>
        /// These three time-step settings are nullable.
        /// </summary>
        double? CourantFaktor { get; set; }
        double? MinimalerZeitschritt { get; set; }
        double? ZeitschrittRohrverlaengerung { get; set; }

        /// <summary>
        /// Uses EAbflussGrenzkriterium, whose zero default is Gefaelle.
        /// </summary>
        EAbflussGrenzkriterium GrenzabflussKriterium { get; set; }

        /// <summary>
        ///  // HOTSTART
        /// </summary>
        bool HotStart { get; set; }

        /// <summary>
        /// tägliche Verdunstungsrate in [mm]
        /// </summary>
        double? Verdunstungsrate { get; set; }

        /// <summary>
        /// minimale Durchflussänderung für das nächste Routing im stabilen Zustand [m3/s]
        /// </summary>
        double TWMinDurchflussaenderung { get; set; }

        /// <summary>
        /// Zeitschritt für das nächste Routing im stabilen Zustand
        /// </summary>
        TimeSpan TWZeitschritt { get; set; }

        /// <summary>
        /// Routing-Modell für das nächste Routing im stabilen Zustand
        /// </summary>
        ERoutingModell TWRoutingModell { get; set; }

        /// <summary>
        /// Vorlaufzeit für Bestimmung der maximalen Durchflussänderung bei Trockenwetter
        /// </summary>
        TimeSpan TWVorlauf { get; set; }

        /// <summary>
        /// Anzahl der gleichen Zeitschritte im stabilen Zustand bei Trockenwetter
        /// </summary>
        int TWKonstanteZeitschritte { get; set; }

        /// <summary>
        /// 'Abbruchkriterium für das Routing' im stabilen Zustand des Trockenwetterabfluss
        /// </summary>
        bool TWMitAbbruchkriterien { get; set; }

        /// <summary>
        /// 'Perfekte Pumpen' für zufluss-abhängige Pumpen im stabilen Zustand
        /// </summary>
        bool TWIdealePumpen { get; set; }

        /// <summary>
        /// Doppelt-Trapez-Ansatz nach SWMM verwenden (false: eigener)
        /// </summary>
        bool AnsatzDoppeltrapezSWMM { get; set; }

        /// <summary>
        /// kürzeste Rohrlänge für die Ermittlung von kleinsten internen Zeitschritten
        /// z.B. im Fall, dass jedes Rohr nur einen Schritt fürs Einschwingen benötigt;
        /// Wert ist m
        /// </summary>
        double? Mindesthaltungslaenge { get; set; }



        /// <summary>
        /// SlotAnsatz nach Preissmann verwenden
        /// </summary>
        bool PreissmannSlot { get; set; }
      
        /// <summary>
        /// DäpfungBeschleuningung berücksichtigen
        /// </summary>
        bool DaempfungBeschleunigung { get; set; }

      

        bool Wandschubspannung { get; set; }
       
        /// <summary>
        /// Get-only, unlike the settable nullable Verdunstungsrate.
        /// </summary>
        double Verdunstungshoehe { get;}

        /// <summary>
        /// The arrays are get-only references, but their elements can still be written through
        /// them.
        /// </summary>
        double[] VerdunstungMonat { get; }
        double[] VerdunstungStunde { get;}


        /// <summary>
        /// OnlineAdjustmentOptions.ApplyTo writes this flag and the three values below.
        /// </summary>
        bool OnlineAnpassung { get; set; }
        //Wert in Minuten
        int? OnlineAnpassungDauer { get; set; }
        /// <summary>
        /// Seconds. ApplyTo copies MaxMeasurementAgeSeconds here, which Validate requires to be
        /// greater than zero.
        /// </summary>
        double OnlineAnpassungMaxMessdatenAge { get; set; }
        /// <summary>
        /// Percent. ApplyTo multiplies the 0 to 1 weight by 100; for example, 0.25 becomes 25.
        /// </summary>
        double OnlineAnpassungAbsenkungZiel { get; set; }
      
    }
}
