/*
 * Init adds a Bereich.CreateAusfall range, but only when BereichMap is not empty.
 */
namespace evdania.Control.Core.Model;

/// <summary>
///     Berechnetes Element
/// </summary>
public class BerechnetesElement : ControlElement
{
    public override void Init()
    {
        if (BereichMap.Count > 0)
        {
            Add(Bereich.CreateAusfall());
        }
    }
}
