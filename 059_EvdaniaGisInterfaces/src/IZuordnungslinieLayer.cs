/*
 * Layer contract for IZuordnungslinie objects: adding, deleting by an id list, clearing, filtering
 * via GetVisibleFunc, applying a scheme, refreshing and toggling visibility.
 */
using System.Collections.Generic;

namespace Evdania.Gis.Interfaces
{
    public interface IZuordnungslinieLayer
    {
        bool IgnoreApplyScheme { get; set; }
        void ApplyScheme();
        void ApplyFilter(GetVisibleFunc func);
        void Clear();
        void Delete(List<int> liste);
        void Add(IZuordnungslinie zl);
        void Refresh();
        bool LegendItemVisible { get; set; }
        bool IsVisible { get; set; }
    }
}
