/*
 * Implements IGridSetterFactory by returning a new grid setter on each call: a result grid setter
 * over the given DirectDatabase, or an editor grid setter bound to the given ExtranSystem.
 */
using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.HE_Editor.Core.Coloring;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class GridSetterFactory : IGridSetterFactory
    {
        public GridSetterErgebnis GetGridSetterErgebnis(DirectDatabase directDatabase)
        {
            return new GridSetterErgebnis(directDatabase, true);
        }

        public GridSetterHeEditor GetGridSetter(ExtranSystem extranSystem)
        {
            return new GridSetterHeEditor(extranSystem);
        }
    }
}
