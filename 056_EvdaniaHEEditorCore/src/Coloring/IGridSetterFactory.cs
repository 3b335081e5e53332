using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.HE_Editor.Core.Coloring
{
    /// <summary>
    /// Fabrik für das anlegen der Grid-Setter.
    /// </summary>
    public interface IGridSetterFactory
    {
        /// <summary>
        /// Result setters work on a direct database, editor setters on the loaded system.
        /// </summary>
        GridSetterErgebnis GetGridSetterErgebnis(DirectDatabase directDatabase);
        GridSetterHeEditor GetGridSetter(ExtranSystem extranSystem);
    }
}
