using Evdania.Gui.Controls.CrossSectionChart;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Specifies essential drawing routines
    /// </summary>
    /// <remarks>
    /// It's an equivalent of MATLAB (TM) <code>line(...)</code> and <code>text(...)</code>
    /// </remarks>
    internal interface ISimpleDrawer : System.IDisposable
    {
        /// <summary> Draw a line with a given drawing settings </summary>
        /// <param name="start"> Start point of the line </param>
        /// <param name="end"> End point of the line </param>
        /// <param name="setting"> Settings for drawing </param>
        void DrawLine(System.Drawing.Point start, System.Drawing.Point end, IFOGLineSetting setting);

        /// <summary> Draws a point at the specified coordinates </summary>
        /// <param name="location">Point to draw</param>
        /// <param name="symbolSize">Size of the mark</param>
        /// <param name="setting">AreaSetting for point visualization</param>
        void DrawPoint(System.Drawing.Point location, int symbolSize, IAreaSetting setting);

        /// <summary> Draws a circle around the specified point </summary>
        /// <param name="location">CircleCenter to draw</param>
        /// <param name="radius"> Radius of the circle</param>
        /// <param name="setting">AreaSetting for point visualization</param>
        void DrawCircle(System.Drawing.Point location, int radius, IAreaSetting setting);

        /// <summary> Draws a circle around the specified point </summary>
        /// <param name="location">CircleCenter to draw</param>
        /// <param name="radius"> Radius of the circle</param>
        /// <param name="setting"> Line setting for border.</param>
        void DrawCircle(System.Drawing.Point location, int radius, IFOGLineSetting setting);

        /// <summary> Draw a horizontal text string at a given physical point using the given font and unit alignment	</summary>
        /// /// <param name="location">Point to draw </param>
        /// <param name="text">Text to draw </param>
        /// /// <param name="setting">Text settings </param>
        void DrawHorizontalString(System.Drawing.Point location, string text, ITextSetting setting);

        /// <summary> Draw a horizontal text string given the location, the font, and the alignment</summary>
        /// /// <param name="location">Point to draw</param>
        /// <param name="text"> Text to draw </param>
        /// <param name="setting">Text settings </param>
        void DrawHorizontalString(ITextBinding location, string text, ITextSetting setting);

        /// <summary> Draw stretched bitmap at the given location </summary>
        /// /// <param name="image">Image to draw</param>
        /// <param name="rectangle">Rectangle, specifying the output area </param>
        void DrawImage(System.Drawing.Image image, System.Drawing.Rectangle rectangle);

        /// <summary> Returns the size of the string if it is drawn with the given font </summary>
        /// /// <param name="text">Text to draw</param>
        /// <param name="font">Font for text </param>
        System.Drawing.Size GetStringSize(string text, System.Drawing.Font font);


        /// <summary> When drawing scale the circles according to the units </summary>
        bool ScaleSymbolsAccordingToUnits { get; set; }

        /// <summary> Number of points per unit. Used during rendering in order to scale </summary>
        float PointsPerUnit { get; }
        /// <summary>
        /// Inverse of PointsPerUnit for symbol scaling. The result is an int, so fractional units
        /// are lost in the conversion.
        /// </summary>
        int ConvertFromPointsToUnits(float valueInPoints);

        /// <summary> Request the device context to cut output to given specified rectangle,
        /// clipping any non-intersecting device contexts </summary>
        /// <param name="clipRectangle">Rectangle in device units </param>
        /// <returns>Special token that must be Disposed after it useless or
        /// before drawing function ends. In spite of its name it is neither operation nor token </returns>
        IOperationToken RequestOutputClipingWithIntersection(System.Drawing.RectangleF clipRectangle);

        /// <summary>
        /// VisualChartArea must simply not use the drawer directly but rather
        /// via this function. This encapsulates drawer inside it. Then it would
        /// be choice of drawer (and its buffer) to decide whether it has to use
        /// MemoryBuffer to fake redrawing or he may not. GdiPlus drawer would
        /// need that because it directly writes to a bitmap. On the other hand
        /// OpenGL drawer would probably not need that (besides the fact that
        /// these days drawing to window happens via OpenGL itself). </summary>
        /// <param name="doDrawing">Delegate describing how one should draw his scene </param>
        /// <param name="bufferBitmap">Buffer to draw to</param>
        /// <param name="bufferBitmapIsObsolete">Set it to tru if you know that you have
        /// to redraw thin stuff while GdiPlus drawers don't know that and thing they
        /// may redraw the picture from the buffer. Hence this parameter </param>
        /// <param name="rectangle">Area to draw to.</param>
        void DrawViaBuffer(DrawMethod doDrawing, IFogBitmap bufferBitmap,
                           bool bufferBitmapIsObsolete, System.Drawing.Rectangle rectangle);
    }
}
