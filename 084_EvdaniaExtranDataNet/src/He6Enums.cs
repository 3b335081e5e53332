namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Einheit des Rauheitsbeiwerts einer Haltung in der HE6-Datenbank (Spalte "Einheit Rauhigkeit"); der HE6-Import
    /// liest 1 als Rauigkeitsansatz der Haltung.
    /// </summary>
    public enum EIErauheitAnzeige : byte
    {
        /// <summary>betriebliche Rauheit kb in mm (Prandtl-Colebrook)</summary>
        ckb = 0,
        /// <summary>Rauheitsbeiwert nach dem Rauigkeitsansatz der Haltung</summary>
        ECA = 1
    }

    /// <summary>
    /// Wehrtyp der HE6-Datenbank, wie der HE6-Import ihn liest: 1/2 breitkronig (trapezförmig), 3/4 scharfkantig
    /// (rechteckig), die geraden mit Rückschlagklappe; 5/6 die beweglichen Wehre.
    /// </summary>
    public enum EIEWehrtyp : byte
    {
        Breitkroniges_Wehr = 1,
        Rueckschlagklappe = 2,
        Scharfkantiges_Wehr = 3,
        Krempe_Rueckschlagklappe = 4,
        Wehrmodell1_Abfluss = 5,
        Wehrmodell2_Abfluss = 6
    }

    /// <summary>Typ eines Auslasses in der HE6-Datenbank (Tabelle Auslaß, Spalte Typ).</summary>
    public enum eAuslassTyp : byte
    {
        Frei = 1,
        Ganglinie = 2
    }

    /// <summary>
    /// Kanalart einer Haltung in der HE6-Datenbank: K Freispiegel, D Druckabfluss; M Misch-, R Regen-, S Schmutzwasser
    /// (geschrieben wird der Name).
    /// </summary>
    public enum entwaesserungsart
    {
        KM, KR, KS, DM, DR, DS, SO
    }
}
