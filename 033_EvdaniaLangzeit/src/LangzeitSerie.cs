/*
 * Creates the events of a long-term series, choosing the path from the kind of parameter set. An
 * HE series selected by overflow frequency or by limit value goes through EreignisAuswahlSerie. An
 * HE series selected by KOSTRA statistics is first checked and then goes through
 * EreignisAuswahlSerieKostra. A dry-weather series goes to LangzeitTrockenwetterSerie. The method
 * returns false only when the KOSTRA record is absent; every other path that completes returns
 * true.
 */
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;


namespace Evdania.Langzeit
{
    public static class LangzeitSerie
    {
        public static bool Erzeugen(LangzeitParametersatzDO lzpar, IRegenutilKostra regenutilKostra)
        {
            // Standard series with event selection from the rain series by overflow frequency or by
            // minimum rain sum (the methods the long-term window offers besides KOSTRA statistics).
            if (lzpar.Art == ELangzeitArt.HESerie
                && (lzpar.RegenreiheRef != null || lzpar.ArtUeberregnung != ELangzeitArtUeberregung.Kostra)
                && (lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Ueberstauhaeufigkeit || lzpar.ArtEreignisauswahl == EArtEreignisauswahl.Grenzwertmethode))
            {
                // The finally block disposes the series whether Erzeugen succeeds or throws, and
                // the exception still reaches the caller.
                EreignisAuswahlSerie serie = new EreignisAuswahlSerie(lzpar);
                try
                {
                    serie.Erzeugen();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    serie.Dispose();
                }
            }
            else if (lzpar.Art == ELangzeitArt.HESerie
                && (lzpar.RegenreiheRef != null || lzpar.ArtUeberregnung != ELangzeitArtUeberregung.Kostra)
                && lzpar.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
            {

                // A missing KOSTRA record makes the method return false, where the other faulty
                // cases below throw.
                if (lzpar.KostraDatensatzRef == null)
                    return false;   //Kostradatensatz ist noch nicht in die Datenbank geschrieben, da die Initialisierung abgebrochen wurde!

                // A record with errors aborts the run, as does a grid position its type does not
                // accept; a null row or column is checked as 0.
                if(lzpar.KostraDatensatzRef.HasErrors)
                    throw new Exception(Properties.Resources.KOSTRAenthaeltFehler);
                KostraDO kostradatensatz = lzpar.KostraDatensatzRef;
                if (!regenutilKostra.IsValidRastefeld(kostradatensatz.Typ, kostradatensatz.Zeile.GetValueOrDefault(), kostradatensatz.Spalte.GetValueOrDefault()))
                    throw new Exception(Properties.Resources.KeineGueltigeRasterkoordinate);

                // Disposed in the finally block on every outcome, as in the branch above.
                EreignisAuswahlSerieKostra serie = new EreignisAuswahlSerieKostra(lzpar);
                try
                {
                    serie.Erzeugen();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    serie.Dispose();
                }
            }else if(lzpar.Art == ELangzeitArt.TrockenwetterSerie)
            {
                LangzeitTrockenwetterSerie.Erzeugen(lzpar);
            }
            // Also reached when no branch matched, for example an HE series with no rain series
            // and KOSTRA overlay; nothing is created, yet the result is true.
            return true;
        }
    }
}
