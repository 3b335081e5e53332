/*
 * Names a target element by string and tags it with one of eight EMessdatenTyp values; Typ
 * defaults to Wasserstand, the first value.
 */
namespace evdania.Control.Core.HE_Model;

public class ExtranMesselement : ExtranElement
{
    public enum EMessdatenTyp
    {
        Wasserstand,
        Zufluss,
        Niederschlag,
        Durchfluss,
        Regenvorhersage,
        Temperatur,
        SteuerungHoeheRelativ,
        SteuerungHoeheAbsolut
    }

    public EMessdatenTyp Typ { get; set; }
    public string ElementName { get; set; }
}
