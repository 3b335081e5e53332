using System;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Node DTO. Wasserstand and Validate come from INetzobjektDTO.
    /// </summary>
    public interface IKnotenDTO : INetzobjektDTO
    {
        /// <summary>
        /// wie Aktualisiere, setzt aber gleich die aktuellen Geschwindigkeiten
        /// bzw. Abflüsse der ein- und ausgehenden directNode
        /// </summary>
        void  GetCurrentData();

        /// <summary>
        /// Abfluss im Schachtelement im aktuellen Zeitschritt
        /// </summary>
        double AktuellerAbfluss { get; }

        double Zufluss { get; }

        double Volumen { get; }

        double Ueberstauflaeche { get; set; }

        double Oberflaeche { get; }

        double AktuellerDurchfluss { get; set; }

        //Werte aus Instream
        double MaximalerDurchfluss { get; }

        double OnlineAnpassungVolumen { get; }

        double ExternerZufluss { get; set; }

        double TrockenwetterZufluss { get; set; }

        /// <summary>
        /// Setter and getters address the same concentration slot by index.
        /// </summary>
        void StoffkonzentrationSet(int index, double value);

        double StoffkonzentrationGet(int index);
        double StoffkonzentrationMinGet(int index);
        double StoffkonzentrationMaxGet (int index);

        /// <summary>
        /// There are separate index-based setters for external, surface and dry-weather quality.
        /// The index must match the one used by StoffkonzentrationSet.
        /// </summary>
        void ExternGueteKonzentrationSet(int index, double value);

        double Oberflaechenzufluss { get; set; }

        double Grundwasserzufluss { get; set; }

        /// <summary>
        /// Set-only. The water level goes in, and GrundwasserkopplungZufluss below is the get-only
        /// counterpart.
        /// </summary>
        double GrundwasserkopplungWasserstand { set; }

        double GrundwasserkopplungZufluss { get; }

        void OberflaecheGueteKonzentrationSet(int index, double value);

        void TrockenwetterGueteKonzentrationSet(int index, double value);

        /// <summary>
        /// Writable, while MaximalesUeberstauVolumen below is get-only.
        /// </summary>
        double UeberstauVolumen { get; set; }

        double MaximalesUeberstauVolumen { get; }

        double MaximalerWasserstand { get; }

        double AnzahlZeitkritisch { get; }

        double SummeZufluss { get; }

        double SummeAbfluss { get; }

        double Volumenfehler { get; }

        //Muss public gesetzt werden können für Bilanzierung im dynamischen Modell
        //Wird nur für Schächte gesetzt
        bool ExchangeNodeRiso { get; set; }

        //Muss public gesetzt werden können für Bilanzierung im dynamischen Modell
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoInflow { get; set; }

        //muss public gesetzt werden können für Bilanzierung im dynamischen Modell
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoWaterLevel { get; set; }

        double SinglePipeVelocity { get; }

        double NodeArea1d { get; }

        /// <summary>
        /// Get-only, like the other Riso overflow and outflow values, except OutflowHorizontal.
        /// </summary>
        double ExchangeNodeRisoOverflow { get; }

        // eingehende Abflussvolumen des Unterevaporationsbilanzknoten (B_AusfluesseOhneWri, B_UeberstauOhneEinstauMit2D)
        double ExchangeNodeRisoOutflow { get; }

        // ausgehende Abflussvolumen nach Simulationsschritt (B_AusfluesseMitWri, B_UeberstauMitEinstauMit2D)
        double ExchangeNodeRisoOutflowHorizontal { get; set; }

        /// <summary>
        /// Get-only totals. The External variants below have setters so callers can write them.
        /// </summary>
        double ExchangeNodeRisoBilanzIn { get; }

        //Muss public gesetzt werden können für Bilanzierung im dynamischen Modell
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoBilanzInExternal { get; set; }

        //Muss public gesetzt werden können für Bilanzierung im dynamischen Modell
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoBilanzOutExternal { get; set; }

        //Muss public gesetzt werden können für ermittlung von Zufluss-Abfluss innerhalb eines Extran Simulationsschrittes
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoDirectManholeInflowExternal { get; set; }

        //Muss public gesetzt werden können für ermittlung von Zufluss-Abfluss innerhalb eines Extran Simulationsschrittes
        //Wird nur für Schächte gesetzt
        double ExchangeNodeRisoDirectManholeOutflowExternal { get; set; }

        /// <summary>
        /// Get-only, like ExchangeNodeRisoBilanzIn.
        /// </summary>
        double ExchangeNodeRisoBilanzOut { get; }

        double ExchangeNodeRisoBilanzOutNetMin { get; }

        double ExchangeNodeRisoBilanzOutNetMax { get; }

        DateTime ZeitpunktMaximalerWasserstand { get; }
        DateTime ZeitpunktMaximalerDurchfluss { get; }
        /// <summary>
        /// Implementers must match this exact member name, which differs from the other Zeitpunkt
        /// members.
        /// </summary>
        DateTime ZeitpunkMaximalesUeberstauVolumen { get; }

        double Einstaudauer { get; }
        double Ueberstaudauer { get; }
        double AbflussvolumenSumme { get; }
        double MaximaleKapazitaet { get; }

        /// <summary>
        /// Three entry points start online adjustment; only the second takes explicit options.
        /// </summary>
        void OnlineAnpassung(double wasserstand);

        /// <summary>
        /// The options can be checked beforehand with OnlineAdjustmentOptions.Validate.
        /// </summary>
        void OnlineAnpassung(double wasserstand, OnlineAdjustmentOptions options);

        void OnlineAnpassungMitAusblendung(double wasserstand);

        /// <summary>
        /// Takes no arguments, unlike the three starting calls above.
        /// </summary>
        void OnlineAnpassungStop();

        double MinSurfArea { get; }

        /// <summary>
        /// Mittlere Konzentration eines Stoffs (gesamt, netto ohne Trockenwetteranteil, 85-Perzentil)
        /// </summary>
        double Mittelkonzentration(int index);
        double MittelkonzentrationNetto(int index);
        double Mittelkonzentration85(int index);
        double Mittelkonzentration85Netto(int index);

        /// <summary>
        /// Abgegebene Fracht eines Stoffs: gesamt, über den Überlauf, und je Bilanzkategorie (EMWABilanz)
        /// </summary>
        double Abgabefracht(int index);
        double AbgabefrachtUeberlauf(int index);
        double AbgabefrachtProtokoll(int index, int kategorie);
    }
}
