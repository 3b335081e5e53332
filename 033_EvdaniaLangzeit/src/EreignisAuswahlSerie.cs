using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
	/// Klasse für die Ereignisauswahl nach der Methode "Serie"
	/// 
	/// Die Wiederkehrzeiten werden dabei nach folgender Formel ermittelt 
	/// (vgl. Handbuch) : m die Anzahl der "guten" Ereignisse, die ausgewählt werden,
	/// alle anderen Ereignisse werden "verschlechtert", 
    /// lzpar.Jahreregenreihe heißt im Handbuch J0,
	/// sigma-i-m bedeutet r, also der Rang innerhalb der ausgewählten Ereignisse, d.h. r ist von 1 bis m.
    /// 
    /// T(i) = (m+0.2)*J0/((r-0.4)*m)
	/// </summary>
    public class EreignisAuswahlSerie : LangzeitEreignisAuswahl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        public EreignisAuswahlSerie(LangzeitParametersatzDO lzpar)
            : base(lzpar)
        {
            // Registers the ranking as the extra selection run by the separator when the rain
            // series is finished.
            lzTrennung.AuswahlMethode = Auswahl;
        }
        /// <summary>
        /// Auswahlmethode
        /// </summary>
        /// <param name="lzpar">Langzeit-Parametersatz</param>
        /// <param name="ereignisliste">Regenereignisse, aus denen ausgewählt wird</param>
        public static void Auswahl(LangzeitParametersatzDO lzpar, List<LangzeitEreignisseDO> ereignisliste)
        {
            int ausgewaehlt = 0;
            // Sortierung keeps only the ranked top events; every other kind ranks the whole list
            // and deletes nothing.
            if (lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit)
            {
                ereignisliste.ForEach(e => e.ErgebnisVorhanden = false);
                // Number kept is ceil(2.71 * years * exceedance frequency), e.g. 10 years and 0.2
                // per year give ceil(5.42) = 6, capped at the list size.
                ausgewaehlt = (int)Math.Ceiling(2.71 * lzpar.GetJahreRegenreihe() * lzpar.Ueberstauhaeufigkeit);
                if (ausgewaehlt > ereignisliste.Count)
                    ausgewaehlt = ereignisliste.Count;
            }
            else
                ausgewaehlt = ereignisliste.Count;

            int[] stufen = LangzeitDauerstufe.GetDauerstufen(lzpar);
            foreach (int stufe in stufen)
            {
                // Regenereignisse für die Dauerstufe sortieren und die Ränge vergeben
                ereignisliste.Sort((x, y) => y.GetRegenstufe(stufe).CompareTo(x.GetRegenstufe(stufe)));
                int platz = 0;
                int regenStart = 0;
                // Stays true past the cut-off while the following events tie the last selected
                // depth, so tied events are all kept.
                bool gleich = true;
                while (platz < ereignisliste.Count)
                {
                    if (gleich && lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit)
                        ereignisliste[platz].ErgebnisVorhanden = true;
                    double regentiefe = ereignisliste[platz].GetRegenstufe(stufe);
                    // rang übergeben
                    double wieder = (ausgewaehlt + 0.2) * lzpar.GetJahreRegenreihe() / ((regenStart + 1 - 0.4) * ausgewaehlt);
                    ereignisliste[platz].SetWiederkehrzeit(stufe, wieder);
                    platz++;
                    if (platz < ereignisliste.Count)
                    {
                        if (ereignisliste[platz].GetRegenstufe(stufe) != regentiefe)
                            regenStart = platz;
                    }
                    // Only after m events have been marked is it checked whether the next one
                    // still ties; otherwise marking stops for this level.
                    if (platz >= ausgewaehlt && gleich)
                    {
                        if (platz < ereignisliste.Count)
                            gleich = ereignisliste[platz].GetRegenstufe(stufe) == regentiefe;
                        else
                            gleich = false;
                    }
                }
            }
            // löschen der überflüssigen Ereignisse
            if (lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit)
                ereignisliste.ForEach(e =>
                {
                    // An event survives if it was selected in at least one duration level; the
                    // flag is reset afterwards for later use.
                    if (!e.ErgebnisVorhanden)
                        lzpar.EvdaniaSystem.Delete(e);
                    e.ErgebnisVorhanden = false;
                });
        }
    }
}
