using Evdania.Basestructures.Attributes;
using Evdania.Gips.HydrZustandsklassifizierung;
using Evdania.Gips.LangzeitThemenplan;


namespace Evdania.Gips
{
    /// <summary>
    /// Ausgewählte Flächentypen aus GIPS 5. Diese Klasse wird für import aus einer CDB verwendet.
    /// </summary>
    enum EGips5Flaechentyp
    {
        #region Typen, welche eine Datenbankverknüpfung erfordert
        /// <summary>
        /// Members marked with NeedsDO require a linked database object; the ones below do not.
        /// </summary>
        [NeedsDO()]
        Haus,
        [NeedsDO()]
        Platz,
        [NeedsDO()]
        Gras,
        [NeedsDO()]
        Strasse,
        [NeedsDO()]
        Fluss,
        [NeedsDO()]
        See,
        #endregion

        #region Sonst. Flächentypen
        Flaeche,
        Flurstueck,
        Flur,
        Orte,
        Ortsteil,
        Berechnungsgrenze,
        Hochpunkt,
        Isolinie,
        #endregion
    };

    /// <summary>
    /// Chooses whether an assignment targets plain areas or areas together with land parcels.
    /// </summary>
    public enum EFlaechenZuweisenTyp
    {
        Flaeche,
        FlaecheFlurstueck
    }

    /// <summary>
    /// Variante zur Aktion der Flächenreduzierung Überschüssiger Teil von unbefestigten Flächen wird reduziert
    /// </summary>
    public enum EDifferenzflaechenFlurstueckAssistent_AktionReduzieren
    {
        /// <summary>
        /// Überschüssiger Teil von unbefestigten Flächen wird reduziert
        /// </summary>
        UnbefestigteFlaechenReduzieren,

        /// <summary>
        /// Überschüssiger Teil von befestigten Flächen wird reduziert
        /// </summary>
        BefestigteFlaechenReduzieren,

        /// <summary>
        /// Überschüssiger Teil von befestigten und unbefestigten Flächen wird reduziert
        /// </summary>
        BeideReduzieren
    }

    /// <summary>
    /// Variante zur Aktion der Flächenauffüllung
    /// </summary>
    public enum EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen
    {
        /// <summary>
        /// Flurstückfläche wird mit Einzelflächen aufgefüllt
        /// </summary>
        MitEinzelflaechenAuffuellen,

        /// <summary>
        /// Befestigte Flächen werden vergrößert
        /// </summary>
        BefestigteFlaechenVergroessern
    }

    /// <summary>
    /// Option für die Verarbeitung anzuwendender Elemente
    /// </summary>
    public enum EDifferenzflaechenFlurstueckAssistent_Anwenden
    {
        /// <summary>
        /// Flächenangleich wird mit der Option "Flurstück" angewendet
        /// </summary>
        Flurstueck,
        /// <summary>
        /// Flächenangleich wird mit der Option "Gruppe" angewendet
        /// </summary>
        Gruppe,
        /// <summary>
        /// Flächenangleich wird mit der Option "Alle" angewendet
        /// </summary>
        Alle
    }

    /// <summary>
    /// Export scope: the current selection, its group or all elements.
    /// </summary>
    public enum EExport3dElementauswahl
    {
        Selection,
        Group,
        All
    }

    /// <summary>
    /// Members are declared in version order, so their numeric values rise with the version.
    /// </summary>
    public enum EBcVersion
    {
        V21,
        V22,
        V23,
        V24,
        V25,
        V26
    }
}

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    /// <summary>
    /// Auswahl des Bemessungsverfahren
    /// </summary>
    public enum HydrZVerfahren
    {
        /// <summary>
        /// Überstau
        /// </summary>
        [TableNames("LZHALTUNGUEBERSTAU,LZKNOTENUEBERSTAU2")]
        Ueberstau,

        /// <summary>
        /// Überflutung
        /// </summary>
        [TableNames("LZHALTUNGUEBERFLUTUNG,LZKNOTENUEBERFLUTUNG")]
        Ueberflutung,

        /// <summary>
        /// ZEBEV - Überlastung und Bettung
        /// </summary>
        [TableNames("LZHALTUNGUEBERSTAU,LZKNOTENUEBERSTAU2")]
        Zebev
    }
}

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Kind of value shown in a long-term theme plan.
    /// </summary>
    public enum ThemaTyp
    {
        Anzahl,
        Haeufigkeit,
        Volumen,
        Dauer,
        HundV
    }
}
