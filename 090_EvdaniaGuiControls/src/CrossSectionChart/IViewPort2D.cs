using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Converting from Device to Physical coordinates and vice versa in 2D case
    /// </summary>
    /// <summary>
    /// Interface specifying 2D view port behavior. It would be extremely odd if it has
    /// less properties and methods than its 1D child.
    /// Definitely methods ConvertToDevice and ConvertToPhysical should be specialized.
    /// In 1D case it was semi-typed. Now it should be strictly specialized.
    /// </summary>
    internal interface IViewPort2D : IViewPortDeviceConverter
    {
        /// <summary>
        /// Aggregated port to control the physical boundaries of the view port
        /// Encaspulate 2 IScalers in 2 IPorts1D
        /// </summary>
        IDomain2D PhysicalPort { get; set; }

        /// <summary> Defines the axis marks according to the physical x view extent </summary>
        ISignedAxisMarkArray SignedAxisMarkX { get; }

        /// <summary> Defines the axis mark array for broken axis </summary>
        IAxisMarkArray AxisMarkX { get; }

        /// <summary>
        /// Converter used when axis values are times rather than plain numbers; it is settable, so
        /// it can be replaced after construction.
        /// </summary>
        IFogTimeInfoConverter TimeInfoConverter { get; set; }

        /// <summary> View Port for X axis </summary>
        IViewPort1D ViewPortX { get; }

        /// <summary> View Port for Y axis </summary>
        IViewPort1D ViewPortY { get; }

        /// <summary> Defines the axis marks according to the physical y view extent </summary>
        ISignedAxisMarkArray SignedAxisMarkY { get; }

        /// <summary> Defines the axis mark array for broken y axis </summary>
        IAxisMarkArray AxisMarkY { get; set; }

        /// <summary>
        /// Generate marks for the axis: define the number, positions, and text of marks.
        /// For prototyping implementation it uses various Set_VisualData... functions
        /// for x- and y-axes, respectively.
        /// </summary>
        void GenerateMarks(ISimpleDrawer simpleDrawer, Font fontX, Font fontY, string textX, string textY);

        /// <summary>
        /// Expand the view port in order to ensure that the point visible.
        /// Thi sfunctions extends the dimensions without change of coordinates; ie Y extent may
        /// increase even though X-values do not change at all.
        /// </summary>
        /// <param name="point2D">Point to add</param>
        void AddToVisiblePort(IPoint2D point2D);

        /// <summary>
        /// Expand the view port in order to ensure that the rectangle visible.
        /// Thi sfunctions extends the dimensions without change of coordinates; ie Y extent may
        /// increase even though X-values do not change at all.
        /// </summary>
        /// <param name="domain2D">The domain2 d.</param>
        void AddToVisiblePort(IDomain2D domain2D);

        /// <summary> Determines whether the specified point (in physical coordinates) is visible </summary>
        /// <param name="point">The point in physical coordinates</param>
        bool IsVisibleInPhysical(IPoint2D point);

        /// <summary> Determines whether the specified point (in device coordinates) is visible </summary>
        /// <param name="point">The point in device coordinates</param>
        bool IsVisibleInDevice(Point point);

        /// <summary> Convert from physical to device coordinates </summary>
        /// <param name="point">A point in physical coordinates</param>
        Point ConvertToDevice(IPoint2D point);

        /// <summary> Convert from physical to device coordinates </summary>
        /// <param name="x">Physical x coordinate</param>
        /// <param name="y">Physical y coordinate</param>
        Point ConvertToDevice(double x, double y);

        /// <summary> Convert a physical domain to a device rectangle </summary>
        /// <param name="domain">Domain in physical coordinates</param>
        Rectangle ConvertToDevice(IDomain2D domain);

        /// <summary> Convert a device rectangle to a physical domain </summary>
        /// <param name="rect">Rectangle in device coordinates</param>
        IDomain2D ConvertToPhysical(Rectangle rect);

        /// <summary> Convert from device to physical coordinates </summary>
        /// <param name="point">A point in device coordinates</param>
        IPoint2D ConvertToPhysical(Point point);

        /// <summary> Convert point from device x to physical space x </summary>
        /// <param name="pointX"></param>
        double ConvertToPhysicalX(int pointX);

        /// <summary> Convert point from device y to physical space y </summary>
        /// <param name="pointY"></param>
        double ConvertToPhysicalY(int pointY);

        /// <summary> Convert 'length' along x direction from device to physical space </summary>
        /// <param name="pointX"></param>
        double ConvertToPhysicalIntervalX(int pointX);

        /// <summary> Convert 'length' along y direction from device to physical space </summary>
        /// <param name="pointY"></param>
        double ConvertToPhysicalIntervalY(int pointY);

        /// <summary> Zooms the view port by the given factor </summary>
        bool Zoom(double alpha);

        /// <summary>
        /// Rescales the view port so that the physical span from one point to the other becomes the
        /// visible area. The bool result, like Zoom's, reports whether the view port accepted the
        /// change.
        /// </summary>
        bool Scale(IPoint2D from, IPoint2D to);
    }
}
