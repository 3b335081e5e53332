using System;
using System.Collections.Generic;
using System.Linq;

using Evdania.Extran.Simulation;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.CrossSection;

namespace Evdania.HE_Editor.Core.CrossSectionChart.CrossSection
{
    /// <summary>
    /// Visualizable cross section for the cross section chart of the flow chart control.
    /// </summary>
    internal abstract class VisualizableCrossSection : IFogCrossSection, IFogVisualSpecialObject
    {
        /// <summary>
        /// Database instance of the cross section profile.
        /// </summary>
        protected readonly ISonderprofil m_profil;

        #region IFogCrossSection Member
        /// <inheritdoc />
        public string Name
        {
            get
            {
                return this.m_profil.Name;
            }
        }

        /// <inheritdoc />
        public ITableValues TableValues { get; }
        #endregion

        /// <summary>
        /// Gets factor for the visualizing of the x values of the cross section.
        /// </summary>
        /// <value>Double value..</value>
        protected double VisualizingFactorX { get; set; }

        /// <summary>
        /// Gets factor for the visualizing of the y values of the cross section.
        /// </summary>
        /// <value>Double value..</value>
        protected double VisualizingFactorY { get; set; }

        /// <summary>
        /// Gets a value indicating whether [is closed geometry].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is closed geometry]; otherwise, <c>false</c>.
        /// </value>
        protected bool Closed
        {
            get
            {
                return this.m_profil.Geschlossen;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualizableCrossSection"/> class.
        /// </summary>
        /// <param name="profil">Database instance of the cross section.</param>
        protected VisualizableCrossSection(ISonderprofil profil)
        {
            // Both factors start at 1, so drawn coordinates equal table values until a subclass
            // changes them.
            this.m_profil = profil;
            this.VisualizingFactorX = 1;
            this.VisualizingFactorY = 1;
            // Created here, before any subclass constructor runs, because subclasses call
            // CopyTable from their constructors and fill this instance.
            this.TableValues = new CrossSectionTableValues();
        }

        /// <inheritdoc />
        public abstract IVisualizablePoints VisualRepresentation { get; }

        /// <inheritdoc />
        public abstract List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight);

        /// <inheritdoc />
        public abstract bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight);

        /// <summary>
        /// Copies the data from the database into <see cref="TableValues"/>.
        /// </summary>
        protected abstract void CopyTable();

        /// <summary>
        /// Creates a new drawing point.
        /// </summary>
        /// <param name="x">x parameter of the point.</param>
        /// <param name="y">y parameter of the point.</param>
        /// <returns>new drawing point.</returns>
        protected IPoint2D CreateNewDrawingPoint(double x, double y)
        {
            return new Point2D(x, y);
        }

        /// <summary>
        ///  Determines whether the specified point is in the extent.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="upperLeft">The upper left corner.</param>
        /// <param name="bottomRight">The bottom right corner.</param>
        /// <returns>true if point is inside the extent</returns>
        protected bool IsPointInExtent(IFogCrossSectionTablePoint point, IPoint2D upperLeft, IPoint2D bottomRight)
        {
            // Y grows upwards here: upperLeft must hold the larger Y and bottomRight the smaller
            // one. All bounds are inclusive. Example: upperLeft (0,10) and bottomRight (5,2)
            // contain (5,2). With the corners swapped, no point matches.
            return point.X >= upperLeft.X && point.X <= bottomRight.X && point.Y <= upperLeft.Y && point.Y >= bottomRight.Y;
        }

        /// <summary>
        /// Determines whether the specified point is in the extent.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="upperLeft">The upper left corner.</param>
        /// <param name="bottomRight">The bottom right corner.</param>
        /// <returns>true if point is inside the extent</returns>
        protected bool IsPointInExtent(IPoint2D point, IPoint2D upperLeft, IPoint2D bottomRight)
        {
            // Same rule as the table-point overload, but applied to drawn coordinates. These
            // differ from table values wherever a subclass scales or mirrors them.
            return point.X >= upperLeft.X && point.X <= bottomRight.X && point.Y <= upperLeft.Y && point.Y >= bottomRight.Y;
        }
    }
}
