using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Display colour of an element: the base colour, and the colours above (Overflow) and below
///     (Underflow) a limit.
/// </summary>
public class Elementfarbe : ElementBase
{
    public enum EFarbArt
    {
        Grundfarbe,
        Overflow,
        Underflow
    }

    [Browsable(false)]
    public EFarbArt Art { get; set; }

    [XmlAttribute]
    public int Red { get; set; }

    [XmlAttribute]
    public int Green { get; set; }

    [XmlAttribute]
    public int Blue { get; set; }

    [XmlAttribute]
    [DefaultValue(0.0)]
    public double Grenzwert { get; set; }

    [Browsable(false)]
    public Element Element { get; set; }
}
