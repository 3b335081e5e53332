using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Model object with a name that is unique in its owner's map; a rename goes through Rename so
///     that the owner can rekey its map.
/// </summary>
public class UniqueName : ElementBase
{
    protected string _name;

    [XmlAttribute]
    public string Name
    {
        get => _name;
        set => Rename(value);
    }

    protected virtual void Rename(string newName)
    {
        if (newName == _name) return;
        _name = newName;
        OnPropertyChanged(nameof(Name));
    }

    public override string ToString() => Name;
}
