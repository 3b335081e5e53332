/*
 * Wraps a network element as a strand entry. Its name reads and writes the element's name, and it
 * keeps a pending new name and the previous one for renaming.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core;

public class StrangObjekt : IStrangObjekt
{
    private bool knoten;

    /// <summary>
    /// When an element is set, its type decides and the stored flag is ignored.
    /// </summary>
    public bool IsKnoten
    {
        get
        {
            if (Element != null)
                return (Element is KnotenDO);

            return this.knoten;
        }
        set => this.knoten = value;
    }

    public string TypName { get; set; }

    public string Name
    {
        get => Element.Name;
        set => Element.Name = value;
    }

    public string NeuerName { get; set; }

    public string AlterName { get; set; }

    public bool Ok { get; set; }

    public string Message { get; set; }

    public ElementDO Element { get; set; }
}
