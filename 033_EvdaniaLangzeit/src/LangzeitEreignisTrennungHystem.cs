using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Klasse zur Ermittlung der Ereignisse für eine Hystem-Simulation
    /// </summary>
    public class LangzeitEreignisTrennungHystem : LangzeitEreignisTrennung
    {
        #region Felder
        /// <summary>
        /// Klasse zur Ermittlung der überregneten Flächen
        /// </summary>
        private LZCreateEventsFlaechen createEventsFlaechen;
        /// <summary>
        /// gibt an, ob für die Ereignisauswahl der Nettoanteil des Regens verwendet werden soll,
        /// kommt vom Parameterset
        /// </summary>
        private bool useNetto;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lzParameter">Langzeitparametersatz</param>
        /// <param name="hystemZeitschritt">Zeitschritt des Hystem-Modells</param>
        public LangzeitEreignisTrennungHystem(LangzeitParametersatzDO lzParameter, double hystemZeitschritt)
            : base(lzParameter, hystemZeitschritt)
        {
            createEventsFlaechen = new LZCreateEventsFlaechen();

            // Regensumme and Sortierung both use the ranking method; other kinds leave no extra
            // selection.
            if (lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Grenzwertmethode || lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit)
                AuswahlMethode = EreignisAuswahlSerie.Auswahl;
            else if (lzParameter.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
                AuswahlMethode = EreignisAuswahlSerieKostra.Auswahl;
            
            
            // Cleared after the base constructor so gauges added by surfaces are accepted even in
            // simple mode; PrepareSimulation may set it again.
            gleichmaessigeUeberregnung = false;
            useNetto = lzParameter.ArtRelevanterWert == ELangzeitRelevanterWert.EffektivRegen;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Flaeche hinzufügen
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <returns>TRUE, wenn alles OK war, false sonst</returns>
        public bool AddFlaeche(FlaecheDO flaeche)
        {
            // The surface's gauge is registered before the surface itself; duplicates are ignored.
            AddRegenschreiber(flaeche.RegenschreiberRef);
            bool b = createEventsFlaechen.AddFlaeche(flaeche);
            return b;
        }
        /// <summary>
        /// Flächenbilanz abschließen
        /// </summary>
        public void FlaechenBilanz()
        {
            createEventsFlaechen.FinishSimulation();
        }
        /// <summary>
        /// bereitet die Simulation vor
        /// </summary>
        public void PrepareSimulation()
        {
            // With exactly one gauge the run switches to simple overregnung on that gauge's
            // series.
            if (regenschreiberLangzeit.Count == 1)
            {
                lzParameter.RegenreiheRef = regenschreiberLangzeit.First().Key.Regenreihe;
                gleichmaessigeUeberregnung = true;
                trenner.Regenreihe = lzParameter.Regenreihe;
            }
        }
        /// <summary>
        /// Setzen des Regens und Rechen mit der Fläche
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <param name="brutto">Brutto-Regenwert</param>
        /// <param name="netto">Netto-Regenwert</param>
        public void StepRegen(FlaecheDO flaeche, double brutto, double netto)
        {
            createEventsFlaechen.StepRegen(flaeche, brutto, netto);
            // The value chosen for separation depends on the relevant quantity: effective rain
            // uses the net value, otherwise the gross one.
            StepRegen(flaeche.RegenschreiberRef, useNetto ? netto : brutto);

        }
        /// <summary>
        /// Aktionen bei der Auswahl
        /// </summary>
        protected override void AuswahlFinish()
        {
            // With one gauge or none the selection already ran on the overall separator.
            if (regenschreiberLangzeit.Count > 1)
                base.AuswahlFinish();
        }
        #endregion
    }
}
