using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Verantwortlich für das bilden der Menge der Langzeitereignisse aus der verwendeten/simulierten Regenreihe (siehe Langzeitbeschreibung)
    /// </summary>
    public class LangzeitEreignisTrennung : IDisposable
    {
        /// <summary>
        /// Ereignisauswahlmethode
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        /// <param name="ereignisListe">Liste der Regenereignisse</param>
        public delegate void AuswahlFunktion(LangzeitParametersatzDO lzpar, List<LangzeitEreignisseDO> ereignisListe);
        /// <summary>
        /// Langzeitberechnung je Regenschreiber
        /// </summary>
        protected Dictionary<RegenschreiberDO, LangzeitJeRegenschreiber> regenschreiberLangzeit = new Dictionary<RegenschreiberDO, LangzeitJeRegenschreiber>();       
        /// <summary>
        /// Langzeit-Parametersatz
        /// </summary>
        protected LangzeitParametersatzDO lzParameter;
        /// <summary>
        /// Trenner für die Regenereignisse
        /// </summary>
        protected LangzeitEreignisTrenner trenner;
        /// <summary>
        /// Zeitschritt in der Regenreihe [min]
        /// </summary>
        protected double zeitschrittlaenge;
        /// <summary>
        /// gibt an, ob gleichmäßige Überregnung vorliegt
        /// </summary>
        protected bool gleichmaessigeUeberregnung;
        /// <summary>
        /// größter Regenwert im aktuellen Zeitschritt
        /// </summary>
        private double maxWert;
        /// <summary>
        /// Setter/Getter für AuswahlMethode
        /// </summary>
        public AuswahlFunktion AuswahlMethode { get; set; }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        /// <param name="zeitschrittlaenge">Zeitschritt in der Regenreihe [min]</param>
        public LangzeitEreignisTrennung(LangzeitParametersatzDO lzpar, double zeitschrittlaenge)
        {
            lzParameter = lzpar;

            this.zeitschrittlaenge = zeitschrittlaenge;

            // Existing events of the parameter set are deleted before a new separation starts.
            lzParameter.DeleteEreignisse();

            trenner = new LangzeitEreignisTrenner(lzParameter, zeitschrittlaenge);
            AuswahlMethode = null;

            // With simple overregnung gauges are never added; only the overall separator runs.
            gleichmaessigeUeberregnung = (lzpar.ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig);
            if (gleichmaessigeUeberregnung)
                trenner.Regenreihe = lzParameter.Regenreihe;
        }
        /// <summary>
        /// Regenschreiber hinzufügen, wenn rs.null ist, wird nichts gemacht
        /// </summary>
        /// <param name="rs">Regenschreiber</param>
        public void AddRegenschreiber(RegenschreiberDO rs)
        {
            // Null, duplicate gauges and simple overregnung are ignored. AuswahlMethode is copied
            // at adding, so it has to be set before gauges are added.
            if (rs != null && !regenschreiberLangzeit.ContainsKey(rs) && !gleichmaessigeUeberregnung)
                regenschreiberLangzeit.Add(rs, new LangzeitJeRegenschreiber(lzParameter, zeitschrittlaenge, AuswahlMethode, rs));
        }
        /// <summary>
        /// beendet die Berechnung, speichert die Ergebnisse
        /// </summary>
        /// <param name="endeZeit">letzter Zeitpunkt</param>
        public virtual void Finish(DateTime endeZeit)
        {
            foreach (LangzeitJeRegenschreiber l in regenschreiberLangzeit.Values)
                l.Finish(endeZeit);

            // With at most one gauge the selection runs on the overall separator; with several it
            // runs per gauge instead.
            if (regenschreiberLangzeit.Count <= 1)   // gleichmäßige Überregnung wird hier simuliert!!!
            {
                trenner.AuswahlMethode = AuswahlMethode;
            }
            // RegenEnde must be set before trenner.Finish, because the selection uses the length
            // of the series.
            lzParameter.RegenEnde = endeZeit;
            trenner.Finish();
            if (!gleichmaessigeUeberregnung)
                AuswahlFinish();
        }

        /// <summary>
        /// Aktionen bei der Auswahl
        /// </summary>
        protected virtual void AuswahlFinish()
        {
            LangzeitUngleichmaessigeAuswahl.Auswahl(lzParameter, new List<LangzeitJeRegenschreiber>(regenschreiberLangzeit.Values));
        }
        /// <summary>
        /// bereitet Simulationsschritt vor
        /// </summary>
        public virtual void PrepareStep()
        {
            maxWert = 0;
        }
        /// <summary>
        /// Regeneingabe
        /// </summary>
        /// <param name="rs">Regenschreiber (null bei gleichmäßiger Überregnung)</param>
        /// <param name="brutto">Regenwert in mm</param>
        public void StepRegen(RegenschreiberDO rs, double brutto)
        {
            // The overall separator sees the largest value of all gauges in the step; PrepareStep
            // must reset it before each step.
            if (brutto > maxWert)
                maxWert = brutto;
            if (rs != null && regenschreiberLangzeit.ContainsKey(rs))
                regenschreiberLangzeit[rs].StepRegen(brutto);
        }
        /// <summary>
        /// führt einen Schritt aus
        /// </summary>
        /// <param name="zeitpunkt">Zeitpunkt</param>
        public void Step(DateTime zeitpunkt)
        {
            foreach (LangzeitJeRegenschreiber l in regenschreiberLangzeit.Values)
                l.Step(zeitpunkt);
            trenner.Step(zeitpunkt, maxWert);
        }
        /// <summary>
        /// Ressourcen freigeben
        /// </summary>
        public void Dispose()
        {
            foreach (LangzeitJeRegenschreiber l in regenschreiberLangzeit.Values)
                l.Dispose();
            regenschreiberLangzeit.Clear();
        }

    }
}
