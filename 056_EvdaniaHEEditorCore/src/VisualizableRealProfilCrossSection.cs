using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Basestructures;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.CrossSection;
using Evdania.HE_Editor.Core.CrossSectionChart.CrossSection;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Memory of a single cross section which holds all its data and allows visualisation
	/// of the cross section depending on the type.
	/// </summary>
	internal class VisualizableRealProfilCrossSection : VisualizableCrossSection
	{
		// data values:
		private BindingList<EvdaniaKeyValuePair<double, double>> m_bindingList;

        /// <summary>
        /// Builds the drawable outline from the given width/height pairs; the list is read only
        /// once here, so later edits to it do not change this profile.
        /// </summary>
        public VisualizableRealProfilCrossSection(ISonderprofil profil, BindingList<EvdaniaKeyValuePair<double, double>> bindingList) : base(profil)
        {
            m_bindingList = bindingList;

            // Werte Kopieren:
			CopyTable();

			// Runs after CopyTable because the outline is read from TableValues, which is empty
			// until the copy fills it.
			VisualRepresentation = CreateVisualizablePoints();
		}

		private IVisualizablePoints CreateVisualizablePoints()
		{
			IVisualizablePoints points = new FogVisualizablePoints();

            // An empty table yields an empty outline; the closing step below indexes points[0] and
            // would throw on an empty list.
            if (TableValues.PointCount == 0)
            {
                return points;
            }

            for (int i = 0; i < TableValues.PointCount; i++)
            {
                IFogCrossSectionTablePoint tablePoint = TableValues[i];

                IPoint2D newPoint = CreateNewDrawingPoint(tablePoint.X * VisualizingFactorX,
                    tablePoint.Y * VisualizingFactorY);
                
                // Inserting at the front reverses the table order, so the last table point is
                // drawn first; three rows A, B, C become C, B, A.
                points.Insert(0, newPoint);
            }

			// A closed profile repeats its first drawn point at the end, so C, B, A becomes C, B,
			// A, C.
			if (Closed)
			{
				points.Add(points[0]);
			}

            return points;
        }

		/// <summary>
		/// Copies current data into this current profile.
		/// </summary>
		protected sealed override void CopyTable()
		{
			foreach (EvdaniaKeyValuePair<double, double> pair in m_bindingList)
            {
				TableValues.AddValue(new CrossSectionTablePoint()
				{
					X = pair.Key,
					Y = pair.Value
                });
            }
		}		
		
        public override IVisualizablePoints VisualRepresentation { get; }

        /// <summary>
        /// Not implemented!
		/// </summary>
        public override List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
		{
			return new List<int>();
		}

		/// <summary>
		/// Not implemented!
		/// </summary>
		public override bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
		{
			return false;
		}
	}
}
