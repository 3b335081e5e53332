/*
 * Defines the ISYBAU code lists as enums whose numbers end up in the XML, as the writers show by
 * casting members to int. A member without an explicit value takes the previous value plus one.
 * Where a list starts at 1, default(T) is 0 and names no member. Some lists skip numbers, or reuse
 * the same names with different numbers, so a value only has meaning together with its enum type.
 */
namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Entspricht isy05:Objektart
    /// </summary>
    public enum Objektart
    {
        /// <summary>
        /// Same names and values as AnlagenTyp: Kante is 1 and Knoten is 2.
        /// </summary>
        Kante = 1,
        Knoten = 2
    }

    /// <summary>
    /// Art der Anlage
    /// </summary>
    public enum AnlagenTyp
    {
        Kante = 1,
        Knoten = 2
    }

    /// <summary>
    /// entspricht isy05:TypKanten
    /// </summary>
    public enum KantenTyp
    {
        /// <summary>
        /// Starts at 0, so Haltung is both the first code and the default; Gerinne is 3.
        /// </summary>
        Haltung=0,
        Leitung,
        Rinne,
        Gerinne
    }

    /// <summary>
    /// entspricht isy05:KnotenTyp
    /// </summary>
    public enum KnotenTyp
    {
        /// <summary>
        /// schacht is 0, AnschlPunkt 1 and Bauwerk 2. The literal 2 that the weir and infiltration
        /// writers write as KnotenTyp is Bauwerk.
        /// </summary>
        schacht = 0,
        AnschlPunkt,
        Bauwerk,
        // Name the pump and gate writers use
    }

    /// <summary>
    /// entpricht isy05:Schachtart
    /// </summary>
    public enum Schachtart
    {
        /// <summary>
        /// Runs from 0 to 6, ending with FiktAuslass; Normal is the default.
        /// </summary>
        Normal = 0,
        speicher,
        FreierAuslass,
        SpeicherUndFrAuslass,
        AuslassMitTide,
        SpeicherUndAuslassMitTide,
        FiktAuslass
    }

    /// <summary>
    /// entspricht isy05:IsyProfilArt
    /// </summary>
    public enum IsyProfilArt
    {
        /// <summary>
        /// Every member is numbered explicitly, from 0 to 23 without gaps.
        /// </summary>
        Kreisprofil = 0,
        Eiprofil_HB_3_2 = 1,
        Maulprofil_HB_16_2 = 2,
        Rechteckprofil = 3,
        Kreisprofil_doppelwandig = 4,
        Rechteckprofil_offen = 5,
        Eiprofil_HB_ungleich_3_2 = 6,
        Maulprofil_HB_ungleich_16_2 = 7,
        Trapezprofil = 8,
        Doppeltrapezprofil = 9,
        U_foermig = 10,
        Bogenfoermig = 11,
        oval = 12,
        andereProfilart = 13,
        EiUeberhoeht = 14,
        EiBreit = 15,
        EiGedrueckt = 16,
        MaulUeberhoeht = 17,
        MaulGedrueckt = 18,
        MaulGestreckt = 19,
        MaulGestaucht = 20,
        Parabel = 21,
        Drachen = 22,
        KreisGestreckt = 23
    }

    /// <summary>
    /// Kanalart nach ATV-A 110
    /// </summary>
    public enum KanalartA110Isy
    {
        /// <summary>
        /// Values 1 to 5; DrosselRelingstreckenDruckrohrleitung is 5.
        /// </summary>
        Transportkanal = 1,
        SammelkanalBisDN1000,
        SammelkanalGroesserDN1000,
        MauerwerkOderOrtbeton_Sonderprofile,
        DrosselRelingstreckenDruckrohrleitung
    }

    /// <summary>
    /// entspricht isy05:Rauhigkeitsansatz
    /// </summary>
    public enum Rauigkeitsansatz
    {
        /// <summary>
        /// Prandtl is 1 and Manning is 2.
        /// </summary>
        Prandtl = 1,
        Manning
    }

    /// <summary>
    /// entspricht isy05:Berechnungsverfahren
    /// </summary>
    public enum Berechnungsverfahren
    {
        /// <summary>
        /// Vereinfacht is 1 and Hydrodynamisch is 2.
        /// </summary>
        Vereinfacht = 1,
        Hydrodynamisch
    }

    #region Berechnungsverfahren

    /// <summary>
    /// entspricht isy05:BerVerfahren
    /// </summary>
    public enum BerVerfahren
    {
        /// <summary>
        /// Values 1 to 7; SonstVerfahren is 7.
        /// </summary>
        VereinfBerEinzelstrang = 1,
        VereinfBerZeb,
        HydrodynEinzelregen,
        HydrodynRegenserie,
        HydrolMitKontSim,
        HydrolVereinfacht,
        SonstVerfahren
    }

    /// <summary>
    /// entspricht isy05:ArtZielgroesse
    /// </summary>
    public enum ArtZielgroesse
    {
        /// <summary>
        /// Values 1 to 6; ZulUeberstaumenge is 6.
        /// </summary>
        Mindestdurchmesser = 1,
        Auslastungsgrad,
        Regenhaeufigkeit,
        ZulUeberstauhaeufigkeit,
        ZulUeberflutungshaeufigkeit,
        ZulUeberstaumenge
    }

    /// <summary>
    /// entspricht isy05:ArtEinstauhoehe
    /// </summary>
    public enum ArtEinstauhoehe
    {
        /// <summary>
        /// EinstauHoeheAmZulaufschacht is 1 and WasserstDiffSoSu is 2.
        /// </summary>
        EinstauHoeheAmZulaufschacht = 1,
        WasserstDiffSoSu
    }

    /// <summary>
    /// entspricht isy05:EinheitZielgroesse
    /// </summary>
    public enum EinheitZielgroesse
    {
        /// <summary>
        /// Millimeter is 1, up to Prozent at 5.
        /// </summary>
        Millimeter = 1,
        LiterProSek,
        Kubikmeter,
        ProJahr,
        Prozent
    }

    /// <summary>
    /// entspricht isy05:ArtErgebnisse
    /// </summary>
    public enum ArtErgebnisse
    {
        BerechnungsErg = 1,
        Klassifizierung
    }

    #endregion Berechnungsverfahren

    #region Flächen

    /// <summary>
    /// entspricht isy05:Flaechenart
    /// </summary>
    public enum Flaechenart
    {
        /// <summary>
        /// EinzelOderElementar is 1, Sammel 2 and Haupt 3.
        /// </summary>
        EinzelOderElementar =1,
        Sammel,
        Haupt
    }

    /// <summary>
    /// entspricht isy05:Flaecheneigenschaft
    /// </summary>
    public enum Flaecheneigenschaft
    {
        /// <summary>
        /// Values 1 to 5; KeineInfo is 5.
        /// </summary>
        befestigt = 1,
        teilbefestigt,
        unbefestigt,
        natürlich,
        KeineInfo
    }

    /// <summary>
    /// entspricht isy05:Flaechenfunktion
    /// </summary>
    public enum Flaechenfunktion
    {
        /// <summary>
        /// unbekannt is 5, a separate code from sonstige at 4.
        /// </summary>
        Dach = 1,
        Gruen,
        Verkehr,
        sonstige,
        unbekannt
    }

    /// <summary>
    /// entspricht isy05:ZuflussArtSW
    /// </summary>
    public enum ZuflussArtSW
    {
        /// <summary>
        /// unbekannt is -1 and haeuslich restarts at 1, so gewerblich is 2, industriell is 3, and 0
        /// names no member.
        /// </summary>
        unbekannt = -1,
        haeuslich = 1,
        gewerblich,
        industriell
    }

    #endregion Flächen

    /// <summary>
    /// entspricht isy05:Kollektivart
    /// </summary>
    public enum Kollektivart
    {
        /// <summary>
        /// Stammdaten is 1, up to Kostendaten at 5.
        /// </summary>
        Stammdaten = 1,
        Zustandsdaten,
        Hydraulikdaten,
        Betriebsdaten,
        Kostendaten
    }

    /// <summary>
    /// entspricht isy05:StammdatenTyp
    /// </summary>
    public enum StammdatenTyp
    {
        BautechnischerBestand = 1,
        HydrErsatzsystem
    }

    /// <summary>
    /// entspricht isy05:ModellierungsArt
    /// </summary>
    public enum ModellierungsArt
    {
        Knoten = 1,
        Element
    }

    /// <summary>
    /// entspricht isy05:IsyVersickerungAnlTyp
    /// </summary>
    public enum IsyVersickerungAnlTyp
    {
        /// <summary>
        /// Values 1 to 5, then 7 and 8, then 10; 6 and 9 name no member.
        /// </summary>
        Flächenversickerung = 1,
        Muldenversickerung,
        Rohrversickerung,
        Rigolenversickerung,
        RohrRigolenVersickerung,
        Schachtversickerung = 7,
        Beckenversickerung,
        Teich = 10
    }

    /// <summary>
    /// entspricht isy05:Drosseltyp
    /// </summary>
    public enum Drosseltyp
    {
        /// <summary>
        /// Funktional is 1 and Tabellarisch is 2.
        /// </summary>
        Funktional = 1,
        Tabellarisch
    }

    #region Pumpen

    /// <summary>
    /// entspricht isy05:PumpenTyp
    /// </summary>
    public enum PumpenTyp
    {
        /// <summary>
        /// OffLineMitSumpfUndSchaltstufen is 1, up to Ideal at 5.
        /// </summary>
        OffLineMitSumpfUndSchaltstufen=1,
        OnlineMitSchaltstufen,
        OnlineMitKennLinie,
        OnlineMitWasserstandsdiff,
        Ideal
    }

    #endregion Pumpen

    #region Wehr/Überlauf

    /// <summary>
    /// entspricht isy05:Wehrtyp  (Bauwerktypen bei Wehr/Überlauf)
    /// </summary>
    public enum WehrtypIsy
    {
        /// <summary>
        /// The numeric suffix of each name equals its value, 1 to 8. This is the type that
        /// Enums.GetWehrtypIsy supplies for the weir master data.
        /// </summary>
        Quer_1=1,
        Seiten_2,
        QuerMitRueckKlap_3,
        SeitenMitRueckKlap_4,
        QuerMitBewSchwelle_5,
        SeitenMitBewSchwelle_6,
        InFliessRichtng_7,
        InFliessRichtBewSchwell_8
    }

    /// <summary>
    /// entspricht isy05:WehrTyp
    /// </summary>
    public enum HydrWehrtypIsy
    {
        /// <summary>
        /// Six values, 1 to 6, in a different order than WehrtypIsy: the backflow flap variant
        /// comes second. A number therefore cannot be carried over from WehrtypIsy unchanged.
        /// </summary>
        Querwehr = 1,
        QuerwehrMitRueckstauklappe,
        Seitenwehr,
        SeitenwehrMitRueckstauklappe,
        VerfahrbaresQuerwehr,
        VerfahrbaresSeitenwehr
    }

    /// <summary>
    /// Wehrtyp HE
    /// </summary>
    public enum WehrTypHE
    {
        /// <summary>
        /// The four values equal the first four of HydrWehrtypIsy.
        /// </summary>
        Quer_1 = 1,
        QuerMitRueckstauklappe_2,
        Seiten_3,
        SeitenMitRueckstauklappe_4
    }

    #endregion Wehr

    #region Schieber

    /// <summary>
    /// entspricht isy05:SchieberTypIsy
    /// </summary>
    public enum SchieberTypIsy
    {
        /// <summary>
        /// The suffix of each name equals its value, 1 to 6.
        /// </summary>
        AmEnde_1 = 1,
        AmAnf_2,
        MitteHaltung_3,
        OhneDruckDiDeckel_4,
        VonUntAmEnde_5,
        VonUntAmAnf_6
    }

    /// <summary>
    /// entspricht isy05:SchieberTypHE
    /// </summary>
    public enum SchieberTypHE
    {
        /// <summary>
        /// Values 10 to 13, then 20 and 21; the suffix of each name is its value.
        /// </summary>
        VonUntAnZufHalt_10 = 10,
        VonUntAnAbfHalt_11,
        VerfbQuerWehr_12,
        VerfbSeitWehr_13,
        VonObAnZufHalt_20 = 20,
        VonObAnAbfHalt_21
    }

    /// <summary>
    /// entspricht isy05:Schieberfunktion
    /// </summary>
    public enum Schieberfunktion
    {
        /// <summary>
        /// Absperrung is 1, up to Abschlagsregulierung at 3.
        /// </summary>
        Absperrung = 1,
        Durchflussregulierung,
        Abschlagsregulierung
    }

    #endregion Schieber

    /// <summary>
    /// Entspricht isy05:IsyFreiAuslass
    /// </summary>
    public enum IsyFreiAuslasstyp
    {
        /// <summary>
        /// FreierAuslass is 1 and MitRuestauklappe is 2.
        /// </summary>
        FreierAuslass = 1,
        MitRuestauklappe
    }

    #region Ablauf

    /// <summary>
    /// entspricht isy05:Ablaufart
    /// </summary>
    public enum Ablaufart
    {
        /// <summary>
        /// Values 1 to 12; sonstige is 12.
        /// </summary>
        FreierAblauf=1,
        Rohrdrossel,
        Druckleitung,
        Hydroslide,
        Wirbeldrossel,
        AutomKlappe,
        Drosselwaage,
        GesteuerterSchieber,
        AblaufUeberPumpen,
        Lochblende,
        Heber,
        sonstige
    }

    #endregion Ablauf

    #region Regler

    /// <summary>
    /// entspricht isy05:ReglerTyp
    /// </summary>
    public enum ReglerTyp
    {
        /// <summary>
        /// HRegler is 1 and QRegler is 2.
        /// </summary>
        HRegler = 1,
        QRegler
    }

    #endregion Regler

    /// <summary>
    /// Unterteilform eines Schachts
    /// </summary>
    public enum IsySchachtUnterteilform
    {
        /// <summary>
        /// No explicit values, so R is 0, E is 1, O is 2 and Z is 3.
        /// </summary>
        R, E, O, Z
    }

    /// <summary>
    /// entspricht Geoobjektart
    /// </summary>
    public enum Geoobjektart
    {
        /// <summary>
        /// Explicit, sparse codes; numbers between them, such as 2 or 15, name no member.
        /// </summary>
        SchachtRund = 1,
        Haltung = 4,
        Leitung = 5,
        AnschlusspunktAllgemein = 9,
        Speichereinrichtung = 14,
        Auslaufbauwerk = 17,
        Pumpe = 18,
        Wehr = 19,
        Drossel = 20,
        Schieber = 21,
        Versickerungsteich = 25,
        Versickerungsrohr = 27,
        Versickerungsschacht = 28,
        Rechen = 41,
        Sieb = 42,
    }

    /// <summary>
    /// entspricht isy05:Status
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// Starts at 0, so vorhanden is the default; rueckgebaut is 6.
        /// </summary>
        vorhanden = 0,
        geplant,
        fiktiv,
        ausserBetrieb,
        verfuellt,
        sonstige,
        rueckgebaut
    }



    /// <summary>
    /// entspricht isy05:HeRechelaufTyp
    /// </summary>
    public enum HeRechelaufTyp
    {
        /// <summary>
        /// Values 1 to 5; Isybau is 5.
        /// </summary>
        extran = 1,
        Hystem,
        HystemUndExtran,
        Zebev,
        Isybau
    }

    #region  hydrodynamische Berechnung

    /// <summary>
    /// entspricht isy05:ArtSimulationsablauf
    /// </summary>
    public enum Verfahrensart
    {
        /// <summary>
        /// Values 1 to 7; DimKanNetzUfSerienSim is 7.
        /// </summary>
        DimRegRueckHaltNV=1 ,
        DimRegRueckHaltBV,
        BemKanNetzZebev,
        DimKanNetzusEinzelReg,
        DimKanNetzUfEinzelReg,
        DimKanNetzUsSerienSim,
        DimKanNetzUfSerienSim
    }

    /// <summary>
    /// entspricht isy05:HydrObjecttyp
    /// </summary>
    public enum HydrObjectTyp
    {
        /// <summary>
        /// Values 1 to 12, from Haltung to Regler; Speicherbauwerk is 8.
        /// </summary>
        Haltung = 1,
        Leitung,
        Gerinne,
        pumpe,
        wehr,
        schieber,
        schacht,
        Speicherbauwerk,
        gsauslass,
        frauslass,
        Drossel,
        Regler

    }
    #endregion
}
