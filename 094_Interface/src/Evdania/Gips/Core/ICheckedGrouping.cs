using System.Collections.Generic;

namespace Evdania.Gips.Core
{
    /// <summary>
    /// Eine benannte Gruppe an- und abwählbarer Teile.
    /// </summary>
    public interface ICheckedGrouping
    {
        string DisplayName { get; set; }
        List<ICheckedPart> Parts { get; set; }
    }
}
