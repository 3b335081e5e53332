using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Langzeitart DB
    /// </summary>
    public enum ELangzeitArt
    {
        /// <summary>
        /// Explicit numbers; keep them stable so stored values keep their meaning.
        /// </summary>
        HESerie = 0,
        HEEinzelereignis = 1,
        ZebevSerie = 2,
        TrockenwetterSerie = 3,
        // Names 033's long-term series use
        Dauerlinien = 4,
        Langzeitserie_und_Dauerlinien = 5,
        Niederschlag = 6,
        Statistik = 7,
        // Method names 084's long-term result exports use
        Zeitbeiwertverfahren = 8, ZeitbereichVollstaendig = 9, ZeitbereichVereinfacht = 10,
        // Name 064 uses
        Deterministisch = 11,
        // Kinds 071's long-term export dialog tells apart (water quality, runoff model)
        guete = 12, abfluss = 13,
        // Kinds 056's long-term pages tell apart: events imported from a list, the frequency check, quantiles of a
        // long series and of events, overflow volumes
        Importiert = 14, Haeufigkeit = 15, QuantileLang = 16, Quantilen = 17, Ueberstauvolumen = 18
    }

    /// <summary>
    /// Langzeitart Auswertung
    /// </summary>
    public enum ELangzeitArtAuswertung
    {
        /// <summary>
        /// einfach at 0 is the default of an unset value.
        /// </summary>
        einfach = 0,
        Isybau2001 = 1,
        Isybau2006 = 2,
        // Evaluations 084's long-term CSV export tells apart
        Dauerstau = 3, Zulauf = 4
    }


    /// <summary>
    /// Langzeitart Überregnung DB
    /// </summary>
    public enum ELangzeitArtUeberregung
    {
        /// <summary>
        /// Explicit values; new kinds should take fresh numbers.
        /// </summary>
        Gleichmaessig = 0,
        Ungleichmaessig = 1,
        Hystemvorlauf = 2,
        // Names 033's event selection uses: rain from KOSTRA only, rain gauge series to radar raster and back
        Kostra = 3, linieToRadar = 4, radarToLinie = 5,
        // Overflow from a rain series (lz-result's check asks for the series reference)
        K_Reihe = 6,
        // Kinds 056's long-term pages ask for: one local rain (it needs the set's rain series), the rain series
        // counted per rain gauge
        Inselregen = 7, Regenzaehleranzahl = 8
    }

    /// <summary>
    /// Langzeitnachweis 2001 DB
    /// </summary>
    public enum ELangzeitNachweis2001
    {
        /// <summary>
        /// Numbering starts at 1, so the default 0 of an unset field matches no member.
        /// </summary>
        Aussengebiete = 1,
        Unterkunftsbereich = 2,
        Werkstattbereich = 3,
        Schutzbeduerftig = 4
    }

    /// <summary>
    /// Langzeitnachweis 2006 DB
    /// </summary>
    public enum ELangzeitNachweis2006
    {
        /// <summary>
        /// Explicit values; keep them unchanged.
        /// </summary>
        Ueberstau = 0,
        Ueberflutung = 1
    }

    /// <summary>
    /// Langzeit relevanter Wert DB
    /// </summary>
    public enum ELangzeitRelevanterWert
    {
        /// <summary>
        /// Explicit values; keep them unchanged.
        /// </summary>
        BruttoRegen = 0,
        EffektivRegen = 1,
        // Maximum (hydraulic rainfall) or volume, as LangzeitParametersatzDO sets them.
        Maximum = 2,
        Volumen = 3
    }
}
