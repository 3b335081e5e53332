/*
 * Holds the object whose points a view area draws, along with its construction settings, and
 * computes the physical extent those points occupy. Setting ObjectToVisualize marks the area for
 * resizing and gives the same object to each child area of this class, whose setter repeats the
 * push for its own children. ConstructSettings is passed on through an overridable hook.
 */
namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class SimpleXySingleViewPortArea : SingleViewPortGraphArea, ICrossSectionAreaAdvanced
    {
        protected ICrossingSectionSetting m_constructSettings;
        private IFogVisualizableSpecialObject m_visualizableObject;

        public IFogVisualizableSpecialObject ObjectToVisualize
        {
            get => m_visualizableObject;
            set
            {
                m_visualizableObject = value;
                IsNeedResize = true;
                TransferVisualizableObjectToChildren();
            }
        }

        public virtual void TransferVisualizableObjectToChildren()
        {
            foreach (var childGraphArea in ChildAreas)
            {
                if (childGraphArea is SimpleXySingleViewPortArea simpleXySingleViewPortArea)
                {
                    simpleXySingleViewPortArea.ObjectToVisualize = ObjectToVisualize;
                }
            }
        }

        public IVisualizablePoints PointsToVisualize => ObjectToVisualize?.VisualRepresentation;

        public ICrossingSectionSetting ConstructSettings
        {
            get => m_constructSettings;
            set
            {
                m_constructSettings = value;
                TransferConstructSettingsToChildren();
            }
        }

        /// <summary>
        /// Does nothing here; SimpleXyWorkAreaAdvanced overrides it to pass the settings to its
        /// draw area.
        /// </summary>
        public virtual void TransferConstructSettingsToChildren()
        {
        }

        /// <summary>
        /// Falls back to DefaultExtent when there is no object, no points, or no extent could be
        /// built, so callers get a non-null domain.
        /// </summary>
        protected IDomain2D CalculateDataExtent()
        {
            if (PointsToVisualize == null) return DefaultExtent;
            return CalculateDataExtent(PointsToVisualize) ?? DefaultExtent;
        }

        protected IDomain2D CalculateDataExtent(IVisualizablePoints pointsToVisualize)
        {
            IDomain2D result = null;
            if (pointsToVisualize == null || pointsToVisualize.ShapePointCount == 0) return null;
            foreach (IPoint2D point in pointsToVisualize)
            {
                if (result == null)
                {
                    // Each point contributes a box reaching 0.001 past it on every side, so a
                    // single point still yields a 0.002 by 0.002 domain rather than a zero-sized
                    // one; points (1, 2) and (3, 5) start from (0.999, 1.999) and then merge the
                    // box (2.999, 4.999)-(3.001, 5.001) through UnionWith.
                    result = new Domain2D(new Point2D(point.X - 0.001, point.Y - 0.001), new Size2D(0.002, 0.002));
                }
                else
                {
                    result.UnionWith(point.X - 0.001, point.Y - 0.001, point.X + 0.001, point.Y + 0.001);
                }
            }

            return result;
        }

        /// <summary>
        /// Minimum corner (-50, -50) with size 100 on both axes, a square centred on the origin.
        /// </summary>
        protected virtual IDomain2D DefaultExtent => new Domain2D(-50, -50, 100, 100);
    }
}
