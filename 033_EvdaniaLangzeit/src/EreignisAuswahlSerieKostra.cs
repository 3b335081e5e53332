using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Klasse für die Ereignisauswahl nach der Methode "SerieKostra" (Regen zwischen "Passt noch" nach KOSTRA ...)
    /// 
    /// Als Einstellung im Langzeit-Parametersatz ist dabei vorgegeben:
    /// * Minimale Regensumme (in mm). Ereignisse mit weniger Niederschlag werden ignoriert
    /// * Regendauer in min. Das Ereignis wird in den Rasterelementen der KOSTRA-Tabelle eingeordnet
    /// </summary>
    public class EreignisAuswahlSerieKostra : LangzeitEreignisAuswahl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        public EreignisAuswahlSerieKostra(LangzeitParametersatzDO lzpar)
            : base(lzpar)
        {
            lzTrennung.AuswahlMethode = Auswahl;
        }
        /// <summary>
        /// Auswahlmethode
        /// 
        /// Die Ereignisse werden nach der KOSTRA-Statistik ausgewählt.
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        /// <param name="ereignisliste">Regenereignisse, aus denen ausgewählt wird</param>
        public static void Auswahl(LangzeitParametersatzDO lzpar, List<LangzeitEreignisseDO> ereignisliste)
        {
            // An empty list is skipped so the KOSTRA statistics never run without events.
            if (ereignisliste.Count > 0)
            {
                RegenutilLangzeit util = new RegenutilLangzeit();
                util.DoEreignisAuswahlNachMethodeKostraStatistik(lzpar, ereignisliste, lzpar.EvdaniaSystem);
            }
        }
    }
}
