/*
 * Builds an open-channel cross section for the chart from a profile's table. The constructor
 * copies the table pairs into TableValues and then derives the scaled points to draw from them.
 * This keeps drawn points and table indices in one-to-one order, with an extra closing point only
 * for a closed profile. Rectangle selection is checked against the table values rather than the
 * drawn points.
 */
using System.Collections.Generic;
using System.Linq;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.CrossSection;

namespace Evdania.HE_Editor.Core.CrossSectionChart.CrossSection
{
    /// <summary>
    /// A visualizable open channel.
    /// </summary>
    internal class VisualizableOpenChannel : VisualizableCrossSection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VisualizableOpenChannel"/> class.
        /// </summary>
        /// <param name="profil">Database instance.</param>
        public VisualizableOpenChannel(OffenesSonderprofilDO profil) : base(profil)
        {
            // Must run before CreateVisualizablePoints, which reads TableValues.
            CopyTable();
            this.VisualRepresentation = CreateVisualizablePoints();
        }

        /// <inheritdoc />
        public override IVisualizablePoints VisualRepresentation { get; }

        /// <inheritdoc />
        public override List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            List<int> result = new List<int>();
            // Collects the indices of table points inside the rectangle, in table order.
            for (int i = 0; i < this.TableValues.PointCount; i++)
            {
                IFogCrossSectionTablePoint tablePoint = this.TableValues[i];
                if (IsPointInExtent(tablePoint, upperLeft, bottomRight))
                {
                    result.Add(i);
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            return this.TableValues.Any(point => this.IsPointInExtent(point, upperLeft, bottomRight));
        }

        private IVisualizablePoints CreateVisualizablePoints()
        {
            IVisualizablePoints result = new FogVisualizablePoints();
            foreach (IFogCrossSectionTablePoint tablePoint in this.TableValues)
            {
                result.Add(new Point2D(tablePoint.X * this.VisualizingFactorX, tablePoint.Y * this.VisualizingFactorY));
            }

            // A closed profile repeats the first point at the end so that the outline is drawn
            // closed.
            if (this.Closed)
            {
                result.Add(result[0]);
            }

            return result;
        }

        /// <inheritdoc />
        protected sealed override void CopyTable()
        {
            foreach (var pair in this.m_profil.Tabelle)
            {
                // Each key becomes X and its value becomes Y.
                this.TableValues.AddValue(new CrossSectionTablePoint { X = pair.Key, Y = pair.Value });
            }
        }
    }
}
