using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    
    /// <summary>
    /// Art der Objekttabelle, von der Elemente zur Anzeige in einer Detailansicht kommen.
    /// Ansichten
    /// </summary>
    [GeneratedCode("System.Xml", "4.8.9037.0")]
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public enum TypTabelleObjekttyp
    {
        Undefiniert,

        Kante,

        Knoten,

        Einzeleinleiter,

        Aussengebiet,

        Bauwerk,

        Regenschreiber,

        Einzelflaeche,

        Einzugsflaeche,

        Regenwasserbehandlung,

        Strassenablauf,

        Flurstueck,

        ProfilListe,

        Notiz,

        Risikoklasse
    }
}
