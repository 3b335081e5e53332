/*
 * Declares the contracts the cross-section chart is built on. They cover settings for axes,
 * rulers, lines and points, and areas that resize, draw and form a tree. They also cover mark
 * arrays for axis ticks, one- and two-dimensional domains, bitmaps and time conversion, and the
 * editing and cross-section objects. Seven interfaces are public, among them IPoint2D and
 * IChartEditor; the rest are internal. AxisRuler shows the usual flow: it takes
 * IAxisRulerAreaSetting, IAxisMarkArray and ISignedAxisMarkArray values, hands them to its child
 * areas and lays the children out through IResizableArea.Resize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    #region IAxisArea, IAxisAreaSetting, IAxisRulerAreaSetting, IAxisMarkArray
    /// <summary>
    /// Pairs a border line style with a symbol radius; ICrossingSectionSetting uses it for section
    /// points.
    /// </summary>
    internal interface IAreaSetting
    {
        IFOGLineSetting Border { get; }
        int RadiusSymbol { get; }
    }

    /// <summary>
    /// AxisRuler has a GetRequiredWidth with this same signature, which sums its children's widths.
    /// </summary>
    internal interface IAxisArea : IResizableArea
    {
        int GetRequiredWidth(ISimpleDrawer simpleDrawer);
    }

    /// <summary>
    /// Extends IDisposable, so an implementation is released through Dispose.
    /// </summary>
    internal interface IAxisAreaSetting : IDisposable
    {
        bool IsVisible { get; }
        IAxisRulerAreaSetting AxisRuler { get; }
        ITextSetting Text { get; }
    }

    /// <summary>
    /// Holds integer marks; Add takes one value, an array or another mark array, and the indexer
    /// reads and writes by position. AxisRuler passes these marks only to MarkLine.
    /// </summary>
    internal interface IAxisMarkArray
    {
        int Count { get; }
        void Add(int point);
        void Add(int[] points);
        void Add(IAxisMarkArray points);
        int Get(int index);
        void Clear();
        int this[int index] { set; get; }
    }

    /// <summary>
    /// The ruler settings that AxisRuler hands to both MarkLine and MarkTitle.
    /// </summary>
    internal interface IAxisRulerAreaSetting : IDisposable
    {
        IFOGLineSetting Line { get; }
        ITextSetting Text { get; }
        int LineAreaBreadth { get; }
        bool IsDrawMajorMarks { get; }
        bool IsDrawMinorMarks { get; }
        bool IsDrawUnits { get; }
        bool IsDrawValues { get; }
    }
    #endregion

    /// <summary>
    /// Editing operations on a cross section's vertices, where position arguments are vertex
    /// indices, as the MoveVertex docs state; RemoveVertices takes a List&lt;int&gt; of indices.
    /// </summary>
    public interface IChartEditor
    {
        void WriteCoordinates(IPoint2D point);
        void AddVertex(IPoint2D point);
        void RemoveVertices(List<int> verticeIndices);
        IPoint2D GetCoordinatesAtPosition(int position);

        void MoveVisualization(int position, IPoint2D toVertex);
        /// <summary>
        /// Move a specific vertex to a specific point
        /// </summary>
        /// <param name="fromPoint">point of the vertex to move (the given coordinates must lay inside the destination rectangle (shown control)</param>
        /// <param name="toPoint">point to move the vertex to (the given coordinates must lay inside the destination rectangle (shown control)</param>
        /// <param name="position">Index of the vertex to move</param>
        void MoveVertex(IPoint2D fromPoint, IPoint2D toPoint, int position);
        void InsertVertex(int position, IPoint2D vertex);
    }

    #region ICrossSectionAreaAdvanced, ICrossSectionWorkAreaSetting, ICrossingSectionSetting
    internal interface ICrossSectionAreaAdvanced : IGraphArea, IResizableArea
    {
        IVisualizablePoints PointsToVisualize { get; }
    }

    /// <summary>
    /// Groups the settings for both axes with the line and point settings of the section; it is
    /// disposable like the axis settings it holds.
    /// </summary>
    internal interface ICrossSectionWorkAreaSetting : IDisposable
    {
        IAxisAreaSetting AxisX { get; }
        IAxisAreaSetting AxisY { get; }
        ICrossingSectionSetting Construct { get; }
    }

    internal interface ICrossingSectionSetting
    {
        IFOGLineSetting SectionLine { get; }
        IAreaSetting SectionPoint { get; }
    }
    #endregion

    #region IDomain1D, IDomain2D
    /// <summary>
    /// One interval given by MinX, SizeX, MaxX and MiddleX, all settable; Zoom, ZoomToSize, ZoomIn,
    /// ZoomOut and Scale each return bool.
    /// </summary>
    internal interface IDomain1D
    {
        double MinX { get; set; }
        double SizeX { get; set; }
        double MaxX { get; set; }
        double MiddleX { get; set; }
        bool Contains(double x);
        bool Contains(IDomain1D domain1D);
        bool IsIntersected(IDomain1D domain1D);
        IDomain1D UnionWith(IDomain1D domain1D);
        IDomain1D UnionWith(double x);
        bool Zoom(double alpha);
        bool ZoomToSize(double size);
        bool ZoomIn(IDomain1D domain1D);
        bool ZoomOut(IDomain1D domain1D);
        bool Scale(double from, double to);
    }

    /// <summary>
    /// Builds on IExtent2D's MinX, MinY, SizeX and SizeY with max, middle and point views, per-axis
    /// IDomain1D access, union, containment, zoom and translation.
    /// </summary>
    internal interface IDomain2D : IExtent2D
    {
        IPoint2D Min { get; set; }
        ISize2D Size { get; set; }
        bool IsEmpty { get; }
        double MaxX { get; set; }
        double MaxY { get; set; }
        IPoint2D Max { get; set; }
        double MiddleX { get; set; }
        double MiddleY { get; set; }
        IPoint2D Middle { get; set; }
        double MaxSizeX { get; set; }
        double MaxSizeY { get; set; }
        IPoint2D MaxSize { get; set; }
        IDomain1D DomainX { get; set; }
        IDomain1D DomainY { get; set; }
        void Set(double pointX, double pointY, double sizeX, double sizeY);
        void Set(IPoint2D location, ISize2D size);
        void Set(IDomain2D domain2D);
        bool Contains(double x, double y);
        bool Contains(IPoint2D point);
        bool Contains(IDomain2D testr);
        void UnionWith(IDomain2D domain);
        void UnionWith(double minX, double minY, double maxX, double maxY);
        void UnionWith(double x, double y);
        void UnionWith(IPoint2D point);
        bool IsIntersected(IDomain2D domain2D);
        bool Zoom(double alpha);
        bool ZoomIn(IDomain2D domain2D);
        bool ZoomOut(IDomain2D domain2D);
        bool Translate(IPoint2D fromPoint, IPoint2D toPoint);
        bool Translate(double intervalX, double intervalY);
    }
    #endregion

    #region IExtent2D, IFOGLineSetting
    /// <summary>
    /// A public rectangle given by a corner and two sizes; IDomain2D extends it.
    /// </summary>
    public interface IExtent2D
    {
        double MinX { get; set; }
        double MinY { get; set; }
        double SizeX { get; set; }
        double SizeY { get; set; }
    }

    /// <summary>
    /// A line style given by width, System.Drawing color, DashStyle and an end-arrow flag; it is
    /// used for borders, ruler lines and section lines.
    /// </summary>
    internal interface IFOGLineSetting
    {
        int Width { get; set; }
        Color Color { get; set; }
        DashStyle DashStyle { get; set; }
        bool AddArrowToEnd { get; set; }
    }
    #endregion

    #region IFogBitmap
    /// <summary>
    /// Defines methods and properties for an image (bitmap) container.
    /// </summary>
    internal interface IFogBitmap
    {
        Bitmap Bitmap { get; set; }

        // Create bitmaps of specific size and color and draw some default
        // graphics.
        void CreateBitmap(Size size, Color color);
        void CreateBitmap(Size size, Color color, Graphics graphics);
        void CreateDefaultBitmap();
        void CreateDefaultBitmap(Graphics graphics);
        void CreateTransparentBitmap(Size size, Graphics graphics);
        void CreateTransparentBitmap(Size size);

        void Dispose();
        int Hbitmap { get; }

        bool IsSameSize(int width, int height);
        bool IsTransparentBackground { get; set; }
        Graphics MakeGraphics();
        void MakeTransparent(int xPixel, int yPixel);
        void LoadFromAssemblyHierarchy(Type type, string bitmapName);
    }
    #endregion

    /// <summary>
    /// The selection queries take two rectangle corners; GetSelectedPoints returns a
    /// List&lt;int&gt;, and HasSelectedPoints reports only a bool.
    /// </summary>
    public interface IFogCrossSection : IFogVisualSpecialObject
    {
        string Name { get; }
        ITableValues TableValues { get; }
        List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight);
        bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight);
    }

    public interface IFogCrossSectionTablePoint
    {
        double X { get; set; }
        double Y { get; set; }
    }

    #region IFogTimeInfoConverter
    /// <summary>
    /// Converts between seconds and strings, both as a whole value and as separate date and time
    /// parts.
    /// </summary>
    internal interface IFogTimeInfoConverter
    {
        double GetTimeInSecodsFromString(string timeAsString);
        string GetTimeAsStringFromSeconds(double timeInSeconds);
        string GetDatePartAsStringFromSeconds(double timeInSeconds);
        string GetTimePartAsStringFromSeconds(double timeInSeconds);
    }
    #endregion

    #region IFogVisualSpecialObject, IFogVisualizableSpecialObject
    public interface IFogVisualSpecialObject
    {
        IVisualizablePoints VisualRepresentation { get; }
    }

    public interface IFogVisualizableSpecialObject
    {
        IFogVisualSpecialObject VisualizableObject { get; set; }
        IVisualizablePoints VisualRepresentation { get; }
    }
    #endregion

    /// <summary>
    /// Areas form a tree through ParentArea and ChildAreas; IsNeedResize and IsNeedRedraw are the
    /// flags AxisRuler sets when its type or marks change.
    /// </summary>
    internal interface IGraphArea : IResizableArea
    {
        bool IsNeedResize { get; set; }
        bool IsNeedRedraw { get; set; }
        bool IsChildNeedRedraw { get; }
        void CheckIfChildrenNeedRedraw();
        List<IGraphArea> ChildAreas { get; }
        IGraphArea ParentArea { get; set; }

        void Draw(ISimpleDrawer simpleDrawer);
    }

    public interface IPoint2D
    {
        double X { get; set; }
        double Y { get; set; }
    }

    /// <summary>
    /// Resize receives the new rectangle and a drawer; AxisRuler uses the drawer to convert points
    /// into units.
    /// </summary>
    internal interface IResizableArea
    {
        Rectangle AreaBoundary { get; }
        void Resize(Rectangle newBoundary, ISimpleDrawer simpleDrawer);
    }

    /// <summary>
    /// Like IAxisMarkArray, but each entry is an ISignedMark that pairs a mark with a label;
    /// AxisRuler gives it to both child areas.
    /// </summary>
    internal interface ISignedAxisMarkArray
    {
        int Count { get; }
        void Add(int point, string label);
        void Add(ISignedAxisMarkArray signedMarks);
        ISignedMark Get(int index);
        void Clear();
        ISignedMark this[int index] { set; get; }
    }

    internal interface ISignedMark
    {
        int Mark { get; set; }
        string Label { get; set; }
    }
}
