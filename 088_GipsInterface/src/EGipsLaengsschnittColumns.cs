/*
 * Names the columns of the Laengsschnitt tables, and each captioned member carries its display
 * text in a Description attribute. Values are implicit and follow position, from Id at 0 to
 * RohroberkanteAussenHinten at 77, and the uncaptioned block follows without a gap from Abfluss at
 * 78. Nothing pins a value, so inserting or removing a member shifts every later number. Anything
 * stored or passed as an integer would then read as a different column; only appending after the
 * last member keeps existing numbers.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsLaengsschnittColumns
    {
        [Description("ID")]
        Id,

        [Description("Name")]
        Name,

        [Description("GipsNo")]
        GipsNo,

        /// <summary>
        /// The width columns sit at 3 and 4, while the matching height columns ProfiltypHoehe and
        /// ProfiltypAussendurchmesserHoehe are at 24 and 25, so related columns are not grouped by
        /// number.
        /// </summary>
        [Description("Profiltyp-Aussendurchmesser Breite")]
        ProfiltypAussendurchmesserBreite,

        [Description("Profiltyp-Breite")]
        ProfiltypBreite,

        [Description("Rechenlauf")]
        Rechenlauf,

        /// <summary>
        /// Caption and member name differ here, so display text must come from the Description
        /// attribute, not from the member name.
        /// </summary>
        [Description("Stationierungslänge")]
        StationierungsEntfernung,

        [Description("Entfernung")]
        Entfernung,

        /// <summary>
        /// EinbautiefeGelaende and EinbautiefeDeckel are 8 and 9; their averaged forms further down
        /// are 19 and 20.
        /// </summary>
        [Description("Einbautiefe Gelände")]
        EinbautiefeGelaende,

        [Description("Einbautiefe Deckel")]
        EinbautiefeDeckel,

        [Description("Rohrsohle")]
        Rohrsohle,

        [Description("OK Deckel")]
        OKDeckel,

        [Description("OK Gelände")]
        OKGelaende,

        [Description("Schachtstation")]
        SchachtStation,

        [Description("vMax")]
        vMax,

        [Description("qMax")]
        qMax,

        [Description("vVoll")]
        vVoll,

        [Description("qVoll")]
        qVoll,

        [Description("Kb/Kst-Wert")]
        kbKstWert,

        [Description("mittl. Einbautiefe Gelände")]
        mittlEinbautiefeGelaende,

        [Description("mittl. Einbautiefe Deckel")]
        mittlEinbautiefeDeckel,

        /// <summary>
        /// These three slope columns (21, 22, 23) follow the Promille, Prozent, 1:n order of
        /// EGipsGefaelleAngabe (0, 1, 2). As a result, 21 plus an EGipsGefaelleAngabe value names
        /// the matching column, e.g. Prozent (1) gives 22, SohlgefaelleProzent. This holds only
        /// while both orders stay unchanged.
        /// </summary>
        [Description("Sohlgefälle in Promille")]
        SohlgefaellePromille,

        [Description("Sohlgefälle in Prozent")]
        SohlgefaelleProzent,

        [Description("Sohlgefälle 1:n")]
        Sohlgefaelle1ZuN,

        [Description("Profiltyp-Höhe")]
        ProfiltypHoehe,

        [Description("Profiltyp-Höhe Aussendurchmesser ")]
        ProfiltypAussendurchmesserHoehe,

        [Description("Haltungslänge")]
        Haltungslaenge,

        [Description("Haltungsbezeichnung")]
        Haltungsbezeichnung,

        /// <summary>
        /// The water level columns 28 to 39 form four groups of three, each in plain, Oben, Unten
        /// order. The non-dry groups put relative (28 to 30) before absolute (31 to 33). The
        /// dry-weather groups reverse this, with absolute at 34 to 36 and relative at 37 to 39, so
        /// one offset does not carry over between them.
        /// </summary>
        [Description("relativer Wasserstand")]
        WasserstandRelativ,

        [Description("relativer Wasserstand oben")]
        WasserstandRelativOben,

        [Description("relativer Wasserstand unten")]
        WasserstandRelativUnten,

        [Description("absoluter Wasserstand")]
        WasserstandAbsolut,

        [Description("absoluter Wasserstand oben")]
        WasserstandAbsolutOben,

        [Description("absoluter Wasserstand unten")]
        WasserstandAbsolutUnten,

        [Description("absoluter Trockenwetterwasserstand")]
        WasserstandTrockenAbsolut,

        [Description("absoluter Trockenwetterwasserstand oben")]
        WasserstandTrockenAbsolutOben,

        [Description("absoluter Trockenwetterwasserstand unten")]
        WasserstandTrockenAbsolutUnten,

        [Description("relativer Trockenwetterwasserstand")]
        WasserstandTrockenRelativ,

        [Description("relativer Trockenwetterwasserstand oben")]
        WasserstandTrockenRelativOben,

        [Description("relativer Trockenwetterwasserstand unten")]
        WasserstandTrockenRelativUnten,

        [Description("RohrHoehe")]
        RohrHoehe,

        [Description("RohrBreite")]
        RohrBreite,

        [Description("Durchmesser")]
        Durchmesser,

        /// <summary>
        /// Coordinates 43 to 48 come in x/y pairs: the own point, then the last and the next
        /// Knickpunkt.
        /// </summary>
        [Description("x-Wert")]
        xCoordinate,

        [Description("y-Wert")]
        yCoordinate,

        [Description("x-Wert letzter Knickpunkt")]
        xLetzterKnickpunktCoordinate,

        [Description("y-Wert letzter Knickpunkt")]
        yLetzterKnickpunktCoordinate,

        [Description("x-Wert nächster Knickpunkt")]
        xNaechsterKnickpunktCoordinate,

        [Description("y-Wert nächster Knickpunkt")]
        yNaechsterKnickpunktCoordinate,

        [Description("Profiltyp")]
        Profiltyp,

        [Description("RefID")]
        Refid,

        [Description("Fließrichtung")]
        Fliessrichtung,

        [Description("Deckelhoehe")]
        Deckelhoehe,

        /// <summary>
        /// Farbe (53), Color (67) and FarbeSchraff (68) are three separate members with their own
        /// values and captions.
        /// </summary>
        [Description("Farbe")]
        Farbe,

        [Description("Sohlhoehe vorne")]
        SohlhoeheVorne,

        [Description("Sohlhoehe hinten")]
        SohlhoeheHinten,

        /// <summary>
        /// The four Fuellzeit columns run tVoll 56, tTrocken 57, tTrockenEinzel 58, tVollEinzel 59,
        /// so the single variants are in reverse order to the plain ones.
        /// </summary>
        [Description("Fuellzeit voll")]
        tVoll,

        [Description("Fuellzeit trocken")]
        tTrocken,

        [Description("Fuellzeit einzeln trocken")]
        tTrockenEinzel,

        [Description("Fuellzeit einzeln voll")]
        tVollEinzel,

        [Description("v trocken")]
        vTrocken,

        [Description("q trocken")]
        qTrocken,

        [Description("Strasse")]
        Strasse,

        [Description("Materialart")]
        Materialart,

        [Description("Druckdicht")]
        Druckdicht,

        [Description("Haltung-Kommentar")]
        Haltungskommentar,

        [Description("Wanddicke")]
        Wanddicke,

        [Description("Color")]
        Color,

        [Description("FarbeSchraff")]
        FarbeSchraff,

        /// <summary>
        /// The columns 69 to 77 form three triplets, plain, Vorne and Hinten, each ordered
        /// Ueberdeckungshoehe, RohrscheitelInnen, RohroberkanteAussen. A Vorne column is therefore
        /// 3 above its plain one and a Hinten column 6 above, e.g. Ueberdeckungshoehe 69 and
        /// UeberdeckungshoeheHinten 75.
        /// </summary>
        [Description("Überdeckungshöhe")]
        Ueberdeckungshoehe,

        [Description("Rohrscheitel innen")]
        RohrscheitelInnen,

        [Description("Rohroberkante außen")]
        RohroberkanteAussen,

        [Description("Überdeckungshöhe vorne")]
        UeberdeckungshoeheVorne,

        [Description("Rohrscheitel innen vorne")]
        RohrscheitelInnenVorne,

        [Description("Rohroberkante außen vorne")]
        RohroberkanteAussenVorne,

        [Description("Überdeckungshöhe hinten")]
        UeberdeckungshoeheHinten,

        [Description("Rohrscheitel innen hinten")]
        RohrscheitelInnenHinten,

        [Description("Rohroberkante außen hinten")]
        RohroberkanteAussenHinten,
        // Names 118/119's code uses from older schemes
        Abfluss, Abfluss_KumuliertSim, Abfluss_KumuliertTrocken, Abfluss_trocken, AbflussVollfuellung,
        /// <summary>
        /// This block has no captions. Names that resemble captioned members, such as
        /// COLUMN_DECKELHOEHE beside Deckelhoehe or Wanddicke_mm beside Wanddicke, are separate
        /// values, so a lookup by name keeps them apart.
        /// </summary>
        AbstandurkanteZurKanalDecke, AQuerschnittgeschw, BerechnungsKonformitaet, Bildschachtdurchmesser,
        COLUMN_ABZWCKNXKOR, COLUMN_ABZWCKNYKOR, COLUMN_ABZWCKSOHLLAGE, COLUMN_BERECHNUNG, COLUMN_DARSTELLUNGSART,
        COLUMN_DECKELHOEHE, COLUMN_DROSSELOBEN, COLUMN_DROSSELUNTEN, COLUMN_DRUCKDICHT, COLUMN_DURCHMESSER,
        COLUMN_EINBAUTIEFE, COLUMN_ENTFERNUNG, COLUMN_GELAENDEHOEHE, COLUMN_GROESSE1, COLUMN_HALTUNGSOBKEXT,
        COLUMN_ID, COLUMN_INVERTSONDERBAUWERK, COLUMN_NACHFOLGERXKOR, COLUMN_NACHFOLGERYKOR, COLUMN_NAME,
        COLUMN_OBJEKTKLASSE, COLUMN_PROFILART, COLUMN_PROFILHOEHE, COLUMN_PROFILTYP, COLUMN_SCHACHT_ZEICHENHOEHE,
        COLUMN_TROCKENWETTERSTANDLINKS, COLUMN_TROCKENWETTERSTANDRECHTS, COLUMN_VORGAENGERXKOR,
        COLUMN_VORGAENGERYKOR, COLUMN_WASSERSPIEGELLAGEOBEN, COLUMN_WASSERSPIEGELLAGEUNTEN, COLUMN_ZEICHENFARBE,
        COLUMN_ZEICHENFARBERGB, DECKELHOEHE_MAX_TWW_VON, DECKELHOEHE_MIN_TWW_VON, DeckelhoeheMaxBis,
        DeckelhoeheMaxVon, DeckelhoeheMinBis, DeckelhoeheMinVon, Deckelhoehenlage, DruckdichterDeckel, Einbautiefe,
        Element, Farbe_ID, Farbe_Schraffur_ID, FBNeu, FBNeuDN, FBNeuMaterial, FBNeuPlan, FBNeuRelevant, FBNeuSchacht,
        FBNeuStrasse, FBNeuStraßeRelevant, Fliesszeit, Fliesszeit_trocken, Gelaendehoehe, Geschwindigkeit,
        Geschwindigkeit_trocken, GeschwindigkeitVollfuellung, Haltungsname, Haltungsnummer,
        HochpunktAbsoluteEntfernung, HochpunktRelativeEntfernung, HochpunktRelativeHoehe, Hoehenlage, IdRechenlauf,
        Kantenentfernung, Kommentar, KritFuellungsgrad, MitFliessrichtung, NormWertLaenge, Nr, ObjektKlasse, OK,
        Profilbreite, Profilhoehe, ProfiltypKuerzel, Rauhigkeit, RechenlaufNr, RECHTS_SpitzenTWWRechtsFK,
        RHorADrosselLINKS, RHorADrosselRECHTS, RHorAOhneStrangLINKS, RHorAOhneStrangRECHTS, RHorBDrosselLINKS,
        RHorBDrosselRECHTS, RHorBOhneStrangLINKS, RHorBOhneStrangRECHTS, RHorCDrosselLINKS, RHorCDrosselRECHTS,
        RHorCOhneStrangLINKS, RHorCOhneStrangRECHTS, ROHR_DRP_ANZAHL, RohrBezeichnung, RohrDatenherkunft,
        RohrDruckHoehe, RohrGeschw, RohrID, RohrIsFirstRowOfTW, RohrKritFuellungsgrad, RohrNormVmax, RohrNormVmin,
        RohroberkanteAussenNach, RohroberkanteAussenVon, RohrPlusMinusVmax, RohrPlusMinusVmin, RohrQ,
        RohrscheitelInnenNach, RohrscheitelInnenVon, RohrSohleNach, RohrSohleVon, RohrSpiegelAktuRECHTS,
        RohrSpiegelDrosselLINKS, RohrSpiegelDrosselRECHTS, RohrSpiegelOhneStrangLINKS, RohrSpiegelOhneStrangRECHTS,
        RohrStation, RohrVersionsMeldung, SchachtID, SchachtStationiert, SOHLE_TWW_VON, Sohlhoehe, SOHLHOEHE_TWW_BIS,
        SOHLHOEHE_TWW_VON, SohlhoeheVonHaltung, TFliess, TrockenRelativOben, TrockenRelativUnten,
        TrockenWasserstandOben, TrockenWasserstandUnten, UeberdeckungNach, UeberdeckungVon, Vortriebszeit_RL_Ist,
        Vortriebszeit_RL_Prognose, Vortriebszeit_RL_Soll, Vortriebszeit_STiXRL_Versatz, Wanddicke_mm,
        WasserstandOben, WasserstandUnten, XPosition, XPositionKanteOben, XPositionKanteUnten, YPosition,
        YPositionKanteOben, YPositionKanteUnten
    }
}
