/*
 * Holds one titled group of checkable parts. The list starts empty and callers fill it.
 */
using System.Collections.Generic;

namespace Evdania.Gips.Core;

public class ObjekteUebertragenGrouping : ICheckedGrouping
{
    public string DisplayName { get; set; }

    public List<ICheckedPart> Parts { get; set; }

    public ObjekteUebertragenGrouping(string displayName)
    {
        DisplayName = displayName;
        Parts = new List<ICheckedPart>();
    }
}
