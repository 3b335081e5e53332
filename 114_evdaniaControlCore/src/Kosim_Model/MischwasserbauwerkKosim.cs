/*
 * Overrides IDBeckenueberlauf and IDKlaerueberlauf so that their getters swap the stored values
 * when Typ is 2, while the setters store the values unswapped.
 */
using System.Xml.Serialization;

namespace evdania.Control.Core.Kosim_Model;

public class MischwasserbauwerkKosim : BauwerkKosim
{
    private int _typ;

    [XmlAttribute("mischwasserbauwerktyp")]
    public int Typ
    {
        get => _typ;
        set => _typ = value;
    }

    [XmlElement]
    public override int IDBeckenueberlauf
    {
        // Example: after setting IDBeckenueberlauf to 5 and IDKlaerueberlauf to 7, a Typ of 2
        // reads back 7 and 5.
        get => _typ == 2 ? _idKlaerueberlauf : _idBeckenueberlauf;
        set => _idBeckenueberlauf = value;
    }

    [XmlElement]
    public override int IDKlaerueberlauf
    {
        get => _typ == 2 ? _idBeckenueberlauf : _idKlaerueberlauf;
        set => _idKlaerueberlauf = value;
    }
}
