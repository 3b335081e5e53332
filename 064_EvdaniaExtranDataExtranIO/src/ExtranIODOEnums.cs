using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.ExtranIO
{
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum WertartType
    {
        Float,

        Integer,

        ListeFloat,

        Bool,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum AuslassWohinType
    {
        Unbekannt,

        Kläranlage,

        Vorfluter,

        anderesTeilnetz,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum BauwerkAblaufType
    {
        keinAblauf,

        normal,

        Überlauf,

        überGelände,
    }
    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum BauwerkZulaufType
    {
        keinZulauf,

        normal,

        überGelände,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum FormelartType
    {
        ArithmetischesMittel,

        Differenz,

        Old,

        Summe,

        SummeTag,

        SummeMonat,

        SummeJahr,

        Steigung,

        Maximum,

        Minimum,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum GrenzwertFormelType
    {
        Addieren,

        Minimum,

        Maximum,

        Mittelwert,
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [SerializableAttribute()]
    public enum GrenzwertReaktionType
    {
        Proportional,

        Sequentiell,
    }
}
