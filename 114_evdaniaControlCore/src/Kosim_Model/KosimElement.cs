using System.Xml.Serialization;

namespace evdania.Control.Core.Kosim_Model;

/// <summary>
///     Named element of a Kosim model, found by name through KosimModel.FindElement.
/// </summary>
public class KosimElement : INamedElement, IConnectionElement
{
    [XmlElement("Bezeichnung")]
    public string Name { get; set; }

    [XmlElement("Beschreibung")]
    public string Kommentar { get; set; }

    public bool KannZeitversatz { get; set; }
}

/// <summary>
///     Node of the Kosim network.
/// </summary>
public class KnotenKosim : KosimElement
{
}

/// <summary>
///     Catchment area of the Kosim model.
/// </summary>
public class FlaecheKosim : KosimElement
{
}

/// <summary>
///     Structure with overflow IDs for the tank overflow and the treated overflow.
/// </summary>
public class BauwerkKosim : KosimElement
{
    protected int _idBeckenueberlauf;
    protected int _idKlaerueberlauf;

    [XmlElement]
    public virtual int IDBeckenueberlauf
    {
        get => _idBeckenueberlauf;
        set => _idBeckenueberlauf = value;
    }

    [XmlElement]
    public virtual int IDKlaerueberlauf
    {
        get => _idKlaerueberlauf;
        set => _idKlaerueberlauf = value;
    }
}

/// <summary>
///     General data of a Kosim model; the time step length is in seconds.
/// </summary>
public class KosimGrunddaten
{
    public int Zeitschrittlaenge { get; set; }
}
