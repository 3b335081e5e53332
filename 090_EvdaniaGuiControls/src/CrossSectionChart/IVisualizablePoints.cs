using System.Collections.Generic;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Points to be visualized. The most basic type of IGraphList. This class
    /// is used in IVisualDataSet and IVisualPointSet, while IVisualLineSet use
    /// IVisualLineList. This distinction is raised due to need to have pointer
    /// either to IVisualPointList or IVisualLineList within one function. 
    /// Class IVisualDataSet contains member IVisualizableItems.
    /// Class IVisualLineSet inherits from class IVisualDataSet,
    /// therefore it contains member IVisualizableItems. But IVisualLineSet needs
    /// proper list and uses member IVisualizableItems as a hack, storing in it
    /// same a reference to IVisualLineList. Note that IVisualizableItems is
    /// inherits from IGraphList now. It is absolutely pointeless. It is used
    /// within IVisualDataSet as type for member, while in IVisualLineSet can
    /// handle only IVisualLineList. And such collections do not inherit from
    /// one parent other than IList. So there are no sense in that.
    /// </summary>
    public interface IVisualizablePoints : IList<IPoint2D>
    {
        /// <summary>
        /// Count used for the drawn shape. It is separate from the IList Count, so the two need not
        /// be equal, and code that draws the shape should not assume they match.
        /// </summary>
        int ShapePointCount { get; }
    }
}
