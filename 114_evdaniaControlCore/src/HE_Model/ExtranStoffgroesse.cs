/*
 * Holds a named, numbered entry with comment and unit; Einheit starts empty, while Name and
 * Kommentar start null.
 */
using System.Xml.Serialization;

namespace evdania.Control.Core.HE_Model;

public class ExtranStoffgroesse : INamedElement, IStoffNummer
{
    public string Name { get; set; }

    public string Kommentar { get; set; }

    public bool KannZeitversatz { get; set; }

    public int Nummer { get; set; }
    public string Einheit { get; set; } = string.Empty;
}
