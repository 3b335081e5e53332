/*
 * Supplies the editor's coloring with this module's setters: GetGridSetterErgebnis wraps a
 * DirectDatabase in a GridSetterErgebnisGips, and GetGridSetter wraps an ExtranSystem in a
 * GridSetterGips.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Coloring;
using Evdania.Coloring;
using Evdania.Extran.Database;

namespace Evdania.Gips.Coloring
{
    public class GridSetterFactory : Evdania.HE_Editor.Core.Coloring.IGridSetterFactory
    {
        public GridSetterErgebnis GetGridSetterErgebnis(DirectDatabase directDatabase)
        {
            return new GridSetterErgebnisGips(directDatabase);
        }

        public Evdania.HE_Editor.Core.Coloring.GridSetterHeEditor GetGridSetter(ExtranSystem extranSystem)
        {
            return new GridSetterGips(extranSystem);
        }
    }

}
