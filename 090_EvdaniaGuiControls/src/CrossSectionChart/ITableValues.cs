using System.Collections.Generic;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary> Used to be transferred to Native side in order to pass float point array </summary>
    public interface ITableValues : IEnumerable<IFogCrossSectionTablePoint>
    {
        /// <summary> It is allowed to add a value after construction </summary>
        void AddValue(IFogCrossSectionTablePoint value);

        /// <summary> Access a value by index </summary>
        IFogCrossSectionTablePoint this[int index] { get; }
        /// <summary>
        /// Number of points currently held; it can grow after construction through AddValue, so
        /// valid indexes for the indexer run from 0 to PointCount - 1.
        /// </summary>
        int PointCount { get; }
    }
}
