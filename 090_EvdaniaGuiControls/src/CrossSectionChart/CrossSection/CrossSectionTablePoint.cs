/*
 * Holds one table point as a mutable pair of X and Y coordinates, both zero after the
 * parameterless constructor.
 */
namespace Evdania.Gui.Controls.CrossSectionChart.CrossSection
{
    public sealed class CrossSectionTablePoint : IFogCrossSectionTablePoint
    {
        #region Properties
        public double X { get; set; }

        public double Y { get; set; }
        #endregion

        /// <summary>
        /// Создание экземпляра благозаполненного класса CrossSectionTablePoint
        /// </summary>
        public CrossSectionTablePoint()
        {
        }
    }
}
