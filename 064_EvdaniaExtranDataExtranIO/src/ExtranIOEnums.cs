using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.ExtranIO
{
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParLernenVerfahrenZeit
    {
        Linear,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParLernenVerfahrenRaum
    {
        Exponentiell,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParLernenKostenTyp
    {
        tezg,

        schacht,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum BauwerkExtranTypType
    {
        Haltung,

        Schacht,

        Speicherschacht,

        Wehr,

        Pumpe,

        Schieber,

        Auslass,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum BedingungVergleichType
    {
        [XmlEnumAttribute("=")]
        Item,

        [XmlEnumAttribute("<=")]
        Item1,

        [XmlEnumAttribute(">=")]
        Item2,

        [XmlEnumAttribute("<")]
        Item3,

        [XmlEnumAttribute(">")]
        Item4,

        [XmlEnumAttribute("!=")]
        Item5,

        [XmlEnumAttribute("<>")]
        Item6,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParRegelinterpreterElementSimbaDatentransfer
    {
        Nein,

        Lesen,

        Schreiben,

        LesenSchreiben,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParRegelinterpreterRegelpaketElementKostenfaktorWelcher
    {
        Element,

        Sollwertänderung,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ControlParRegelinterpreterRegelpaketPaketbedingungArt
    {
        Bereich,

        Ausfall,

        Manuell,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum KlickbereichDarstellungType
    {
        Name,

        Istwert,

        Sollwert,

        Kosten,

        IstwertBalkenHorizontal,

        IstwertBalkenVertikal,

        IstwertSteuerungHorizontal,

        IstwertSteuerungVertikal,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        AnimationDarstellung,

        Bereichsdiagramm,

        Diagramm,

        Einstau,

        Elementansicht,

        Hintergrundbitmap,

        Regeldiagramm,

        Regeln,

        Tabelle,

        Zusammenfassung,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum SimulationsprogrammType
    {
        Extran,

        Kosim,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum StandardregelungType
    {
        NichtFestgelegt,

        VorherigerZeitschritt,

        LokaleSteuerung,

        Minimum,

        Maximum,

        Standardwert,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum StörungTypType
    {
        Intervall,

        Kontinuierlich,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum TypMesselementType
    {
        AllgemeinesMessgerät,

        Wasserstand,

        Durchfluss,

        Niederschlag,

        Gebietsniederschlag,

        GebietsniederschlagKosim,

        Temperatur,

        Windrichtung,

        Windgeschwindigkeit,

        Luftdruck,

        Güteparameter1,

        Güteparameter2,

        Güteparameter3,

        Güteparameter4,

        Güteparameter5,

        Güteparameter6,

        Tendenz,

        Prognose,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum TypSteuerelementType
    {
        Sonstiges,

        Schieber,

        VerfahrbaresWehr,

        SchieberDurchfluss,

        VerfahrbaresWehrDurchfluss,

        SchieberWasserstand,

        VerfahrbaresWehrWasserstand,

        Pumpe,

        Zustand,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum AlgorithmusDefuzzyType
    {
        Schwerpunktmethode,

        ModifizierteSchwerpunktmethode,

        SchwerpunktmethodeFlächenberücksichtigung,

        ModifizierteSchwerpunktmethodeFlächenberücksichtigung,

        MaxMittel,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum AlgorithmusInferenzType
    {
        MaxInferenz,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum AlgorithmusUndType
    {
        Minimum,

        Lukasiewicz,

        ArithmetischesMittel,

        HamacherProdukt,

        AlgebraischesProdukt,

        EinsteinProdukt,
    }
}
