using System.Collections.Generic;

namespace Evdania.Gui.Controls.CrossSectionChart.CrossSection
{
    /// <summary>
    /// Ordered point list; duplicates and nulls are kept as added.
    /// </summary>
    public sealed class CrossSectionTableValues : List<IFogCrossSectionTablePoint>, ITableValues
    {
        #region Properties
        /// <summary>
        /// Количество точек в списке
        /// </summary>
        public int PointCount => Count;
        #endregion

        /// <summary>
        /// Добавление точки в список
        /// </summary>
        /// <param name="value">Добавляемая точка</param>
        public void AddValue(IFogCrossSectionTablePoint value)
        {
            // Same as List.Add; PointCount always equals Count.
            Add(value);
        }
    }
}
