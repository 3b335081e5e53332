using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Simulated fault of an element: from a start step on (continuous) or in repeating intervals,
///     the element fails (value 0) or gets a fixed or random value.
/// </summary>
public class Stoerung : ElementBase
{
    public enum EStoerungArt
    {
        Kontinuierlich,
        Intervall
    }

    [XmlAttribute]
    public EStoerungArt Art { get; set; }

    [XmlAttribute]
    public int Startzeitschritt { get; set; }

    /// <summary>
    ///     Steps the fault lasts; 0 means to the end.
    /// </summary>
    [XmlAttribute]
    public int Dauer { get; set; }

    /// <summary>
    ///     Steps without fault between two intervals.
    /// </summary>
    [XmlAttribute]
    public int DauerKorrekt { get; set; }

    [XmlAttribute]
    public double Wert { get; set; }

    [XmlAttribute]
    public bool Zufall { get; set; }

    [Browsable(false)]
    public int IntervallStart { get; set; }

    [Browsable(false)]
    public int IntervallEnde { get; set; }

    [Browsable(false)]
    public ControlElement Element { get; set; }

    /// <summary>
    ///     The first interval starts at the start step.
    /// </summary>
    public void ResetProtokoll()
    {
        IntervallStart = Startzeitschritt;
        IntervallEnde = Startzeitschritt + Dauer;
    }
}
