using System;
using System.Collections.Generic;
using System.Linq;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.CrossSection;

namespace Evdania.HE_Editor.Core.CrossSectionChart.CrossSection
{
    /// <summary>
    /// A visualizable special cross section.
    /// </summary>
    internal class VisualizableSpecialCrossSection : VisualizableCrossSection
    {
        /// <summary>
        /// Maps each drawn point back to the table row it came from. Both mirrored points of a row
        /// map to the same row.
        /// </summary>
        private readonly Dictionary<IPoint2D, int> m_visualPointToTablePointDictionary;
        private readonly EvdaniaProfilBindingList m_bindingList;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualizableSpecialCrossSection" /> class.
        /// </summary>
        /// <param name="profil">Database instance.</param>
        /// <param name="bindingList">The binding list.</param>
        public VisualizableSpecialCrossSection(SonderprofilDO profil, EvdaniaProfilBindingList bindingList) : base(profil)
        {
            this.m_visualPointToTablePointDictionary = new Dictionary<IPoint2D, int>();
            this.m_bindingList = bindingList;
            CopyTable();

            this.VisualRepresentation=CreateVisualizablePoints();
        }

        /// <inheritdoc />
        public override IVisualizablePoints VisualRepresentation { get; }

        /// <summary>
        /// Gets the selected points.
        /// </summary>
        /// <param name="upperLeft">The upper left corner.</param>
        /// <param name="bottomRight">The bottom right corner.</param>
        /// <returns>
        /// List of points that are located in the rectangle.
        /// </returns>
        public override List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            // A set is used because the left and right points of one row would otherwise report
            // that row index twice.
            HashSet<int> result = new HashSet<int>();
            foreach (IPoint2D point in this.VisualRepresentation)
            {
                if (IsPointInExtent(point, upperLeft, bottomRight) && this.m_visualPointToTablePointDictionary.ContainsKey(point))
                {
                    result.Add(this.m_visualPointToTablePointDictionary[point]);
                }
            }

            return result.ToList();
        }

        /// <summary>
        /// Determines wheather any point is selected.
        /// </summary>
        /// <param name="upperLeft">The upper left corner.</param>
        /// <param name="bottomRight">The bottom right corner.</param>
        /// <returns>
        /// <c>true</c> if a point is in range; otherwise, <c>false</c>.
        /// </returns>
        public override bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            return this.VisualRepresentation.Any(point => this.IsPointInExtent(point, upperLeft, bottomRight));
        }

        /// <summary>
        /// Gets the table coordinates from visual coordinates.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <returns>the real x value of the cross section.</returns>
        public double GetTableCoordinatesFromVisualCoordinates(double x)
        {
            // Inverts the halving and mirroring: a drawn x of -1.5 or 1.5 gives a table width of
            // 3. VisualizingFactorX is not applied, so this holds only while that factor is 1.
            return Math.Abs(2 * x);
        }

        /// <summary>
        /// Gets number of visual points without the duplicated close point.
        /// </summary>
        /// <value>The amount of visual points.</value>
        public int VisualRepresentationCountIgnoringClosePoint
        {
            get
            {
                // A closed outline ends with a repeat of its first point, which is not counted
                // here.
                return this.Closed ? this.VisualRepresentation.Count - 1 : this.VisualRepresentation.Count;
            }
        }

        private IVisualizablePoints CreateVisualizablePoints()
        {
            IVisualizablePoints result = new FogVisualizablePoints();
            // An empty table gives an empty outline. This also keeps result[0] below from being
            // read on an empty list.
            if (this.TableValues.PointCount == 0)
            {
                return result;
            }

            int i = 0;
            for (int j = 0; j < this.TableValues.PointCount; j++)
            {
                IFogCrossSectionTablePoint point = this.TableValues[j];
                // The table X is the full width, and each side is drawn at half of it. Example:
                // X=4, Y=1 gives (-2,1) and (2,1).
                double resultingX = (point.X / 2 * this.VisualizingFactorX);
                IPoint2D leftSidePoint = CreateNewDrawingPoint(-resultingX, point.Y * this.VisualizingFactorY);
                IPoint2D rightSidePoint = CreateNewDrawingPoint(resultingX, point.Y * this.VisualizingFactorY);
                // Left points are inserted at the front and right points appended, so the list
                // forms one continuous outline. Example: rows 0,1,2 give L2,L1,L0,R0,R1,R2.
                result.Insert(0, leftSidePoint);
                this.m_visualPointToTablePointDictionary[leftSidePoint] = j;
                // Only the first row is checked. If it has width 0, both sides fall on the same
                // point, which is kept once.
                if (i != 0 || !leftSidePoint.Equals(rightSidePoint))
                {
                    result.Add(rightSidePoint);
                    this.m_visualPointToTablePointDictionary[rightSidePoint] = j;
                }

                i++;
            }

            if (this.Closed)
            {
                result.Add(result[0]);
            }

            return result;
        }

        /// <inheritdoc />
        protected sealed override void CopyTable()
        {
            foreach (var pair in this.m_bindingList)
            {
                // The binding list holds height as Key and width as Value, the reverse of the open
                // channel table.
                this.TableValues.AddValue(new CrossSectionTablePoint { X = pair.Value, Y = pair.Key });
            }
        }
    }
}
