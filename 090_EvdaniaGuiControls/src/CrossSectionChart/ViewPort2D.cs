/*
 * Two-dimensional mapping between a physical domain and a device rectangle for the chart. Any
 * change of either port, or of the physical domain by union, zoom or translation, sets
 * m_isNeedRecalcMarks and recomputes the per-pixel scales m_deltaX and m_deltaY, which every
 * conversion method uses. X maps left to right, while Y is inverted so that larger physical values
 * sit higher on screen. ViewPortX and ViewPortY expose the same mapping as one-dimensional view
 * ports, and GenerateMarks hands them to the label strategy to build axis marks. Degenerate device
 * rectangles fall back to a 100 by 100 default. Domains assigned through PhysicalPort are clamped
 * so that sides stay at or below 1e12, and sides under 1e-3 become 2e-3.
 */
using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class ViewPort2D : IViewPort2D, IViewPortDeviceConverter
    {
        #region Константы

        /// <summary>
        /// Fallback device rectangle, used when a port is empty or has a zero side.
        /// </summary>
        private static readonly Rectangle DEFAULT_DEVICE_PORT = new Rectangle(0, 0, 100, 100);
        private static readonly IDomain2D DEFAULT_PHYSICAL_PORT = new Domain2D(0, 0, 100, 100);
        private const int DEFAULT_AMOUNT_OF_MARKS_ON_AXIS = 10;
        /// <summary>
        /// Upper bound on each physical side, applied by GetRestriction to domains assigned through
        /// PhysicalPort.
        /// </summary>
        private const double MAX_SIDE_PHYSICAL_PORT = 1e12;
        /// <summary>
        /// Sides below this bound are widened to twice its value, 2e-3, not to the bound itself.
        /// </summary>
        private const double MIN_SIDE_PHYSICAL_PORT = 1e-3;

        #endregion

        #region Поля

        private Rectangle m_devicePort = Rectangle.Empty;
        private IDomain2D m_physicalPort; // если изменили это - нужно перещелкнуть метки осей
        private double m_deltaX;
        private double m_deltaY;

        /// <summary>
        /// Set whenever the mapping changes and cleared by GenerateMarks, even when mark generation
        /// fails.
        /// </summary>
        private bool m_isNeedRecalcMarks = true;
        private readonly ISignedAxisMarkArray m_signedAxisMarkX = new SignedAxisMarkArray();
        private readonly IAxisMarkArray m_axisMarkX = new AxisMarkArray();
        private readonly ISignedAxisMarkArray m_signedAxisMarkY = new SignedAxisMarkArray();
        /// <summary>
        /// Not readonly, because AxisMarkY can be replaced through its setter.
        /// </summary>
        private IAxisMarkArray m_axisMarkY = new AxisMarkArray();

        private readonly LabelStrategy m_labelStrategy = new LabelStrategy();
        /// <summary>
        /// The mark counts returned by the label strategy are stored here and passed back in on the
        /// next GenerateMarks call.
        /// </summary>
        private int m_recommendedXMarksAmount = DEFAULT_AMOUNT_OF_MARKS_ON_AXIS;
        private int m_recommendedYMarksAmount = DEFAULT_AMOUNT_OF_MARKS_ON_AXIS;

        #endregion

        #region Инициализация

        /// <summary>
        /// The default physical port is copied, so in-place changes to this instance's domain do
        /// not alter the shared static default.
        /// </summary>
        public ViewPort2D()
            : this(new Domain2D(DEFAULT_PHYSICAL_PORT.MinX, DEFAULT_PHYSICAL_PORT.MinY, DEFAULT_PHYSICAL_PORT.SizeX, DEFAULT_PHYSICAL_PORT.SizeY), DEFAULT_DEVICE_PORT)
        { }

        public ViewPort2D(IDomain2D physicalPort, Rectangle devicePort)
        {
            // The physical domain is taken as given, without the size restriction that the
            // PhysicalPort setter applies.
            m_physicalPort = physicalPort;
            m_devicePort = NormRect(devicePort);
            IsRestrictionUsed = true;
            // With a null domain nothing is computed and m_physicalPort stays null. The
            // PhysicalPort setter ignores assignments in that state, while setting DevicePort
            // installs the default domain.
            if (m_physicalPort != null)
            {
                RecalculatePhysicalToDeviceRatio();
            }
        }
        #endregion

        #region Properties

        public static Rectangle DefaultDevicePort => DEFAULT_DEVICE_PORT;
        public static IDomain2D DefaultPhysicalPort => DEFAULT_PHYSICAL_PORT;

        /// <summary>
        /// Returns an equivalent rectangle with non-negative width and height: (50, 20, -30, 10)
        /// becomes (20, 20, 30, 10).
        /// </summary>
        public static Rectangle NormRect(Rectangle rect)
        {
            Rectangle res;
            res = new Rectangle();

            if (rect.Width < 0)
            {
                res.X = rect.X + rect.Width;
                res.Width = -rect.Width;
            }
            else
            {
                res.X = rect.X;
                res.Width = rect.Width;
            }

            if (rect.Height < 0)
            {
                res.Y = rect.Y + rect.Height;
                res.Height = -rect.Height;
            }
            else
            {
                res.Y = rect.Y;
                res.Height = rect.Height;
            }

            return res;
        }

        #endregion

        #region IViewPort2D Members

        public Rectangle DevicePort
        {
            get
            {
                // Rectangle.IsEmpty is true only when position and size are all zero, so this
                // replaces only the all-zero rectangle.
                if (m_devicePort.IsEmpty)
                {
                    m_devicePort = DefaultDevicePort;
                }
                return m_devicePort;
            }
            set
            {
                // A rectangle with a zero side but a non-zero position is not IsEmpty;
                // RecalculatePhysicalToDeviceRatio below replaces that case with the default too.
                m_devicePort = NormRect(value);
                if (m_devicePort.IsEmpty)
                {
                    m_devicePort = DefaultDevicePort;
                }
                m_isNeedRecalcMarks = true;
                RecalculatePhysicalToDeviceRatio();
            }
        }

        public IDomain2D PhysicalPort
        {
            get => m_physicalPort;
            set
            {
                // While the stored domain is null, the assignment is ignored entirely.
                if (m_physicalPort != null)
                {
                    // A null or empty value keeps the current domain, but the marks are still
                    // flagged and the scales recomputed.
                    if (value != null && !value.IsEmpty)
                    {
                        m_physicalPort = GetRestriction(value);
                    }
                    m_isNeedRecalcMarks = true;
                    RecalculatePhysicalToDeviceRatio();
                }
            }
        }

        public ISignedAxisMarkArray SignedAxisMarkX => m_signedAxisMarkX;

        public IAxisMarkArray AxisMarkX => m_axisMarkX;

        public IFogTimeInfoConverter TimeInfoConverter { get; set; }

        /// <summary>
        /// Mark generation reads the current scales through ViewPortX and ViewPortY, and the Y axis
        /// is generated with the vertical flag set.
        /// </summary>
        public void GenerateMarks(ISimpleDrawer simpleDrawer, Font fontX, Font fontY, string textX, string textY)
        {
            try
            {
                m_recommendedXMarksAmount = m_labelStrategy.GenerateMarks(simpleDrawer, fontX, ViewPortX, m_signedAxisMarkX, m_axisMarkX, m_recommendedXMarksAmount, false, textX);
                m_recommendedYMarksAmount = m_labelStrategy.GenerateMarks(simpleDrawer, fontY, ViewPortY, m_signedAxisMarkY, m_axisMarkY, m_recommendedYMarksAmount, true, textY);
                m_isNeedRecalcMarks = false;
            }
            catch (Exception)
            {
                // The flag is also cleared on failure, so a failed generation is not repeated
                // until the mapping changes again.
                m_isNeedRecalcMarks = false;
            }
        }

        /// <summary>
        /// Each read builds a fresh ViewPort1D snapshot, so later changes to this view port do not
        /// affect it. If building it throws, a mapping of 0 to 100 over 100 pixels is returned
        /// instead.
        /// </summary>
        public IViewPort1D ViewPortX
        {
            get
            {
                try
                {
                    return new ViewPort1D(PhysicalPort.MinX, PhysicalPort.SizeX, DevicePort.X, DevicePort.Width);
                }
                catch
                {
                    return new ViewPort1D(0.0, 100.0, 0, 100);
                }
            }
        }

        public IViewPort1D ViewPortY
        {
            get
            {
                try
                {
                    // The Reverse direction matches ConvertToDeviceY, with the physical minimum at
                    // the bottom of the device rectangle.
                    return new ViewPort1D(PhysicalPort.MinY, PhysicalPort.SizeY, DevicePort.Y, DevicePort.Height, TypeViewPortDirection.Reverse);
                }
                catch
                {
                    return new ViewPort1D(0.0, 100.0, 0, 100, TypeViewPortDirection.Reverse);
                }
            }
        }

        public void AddToVisiblePort(IPoint2D point2D)
        {
            if (point2D != null)
            {
                // The port is grown in place and the deltas are recalculated.
                m_physicalPort.UnionWith(point2D);
                m_isNeedRecalcMarks = true;
                RecalculatePhysicalToDeviceRatio();
            }
        }

        public void AddToVisiblePort(IDomain2D domain2D)
        {
            if (domain2D != null)
            {
                // Grows the domain in place to include domain2D and recomputes the scales; a null
                // argument changes nothing.
                m_physicalPort.UnionWith(domain2D);
                m_isNeedRecalcMarks = true;
                RecalculatePhysicalToDeviceRatio();
            }
        }

        public bool IsVisibleInPhysical(IPoint2D point)
        {
            return PhysicalPort.Contains(point);
        }

        public bool IsVisibleInDevice(Point point)
        {
            // Rectangle.Contains includes the left and top edges but excludes the right and bottom
            // ones.
            return DevicePort.Contains(point);
        }

        public Point ConvertToDevice(IPoint2D point)
        {
            if (point == null)
            {
                // A null point maps to the origin, which cannot be told apart from a real point at
                // device (0, 0).
                return Point.Empty;
            }

            return new Point(ConvertToDeviceX(point.X), ConvertToDeviceY(point.Y));
        }

        public Point ConvertToDevice(double x, double y)
        {
            return new Point(ConvertToDeviceX(x), ConvertToDeviceY(y));
        }

        public Rectangle ConvertToDevice(IDomain2D domain)
        {
            Rectangle result = Rectangle.Empty;
            if (domain != null)
            {
                // The Y origin is the device position of MinY, which is the bottom edge, and the
                // height comes out negative; NormRect then flips it so the rectangle extends
                // upward. With MinY 0 and SizeY 50 over device top 5 and height 100, a domain with
                // MinY 0 and SizeY 10 gives Y 105 and height -20, normalized to Y 85 and height
                // 20.
                result = new Rectangle(
                    ConvertToDeviceX(domain.MinX),
                    ConvertToDeviceY(domain.MinY),
                    ConvertToDeviceIntervalX(domain.SizeX),
                    ConvertToDeviceIntervalY(domain.SizeY));
            }
            return NormRect(result);
        }

        public int ConvertToDeviceX(double pointX)
        {
            try
            {
                // Physical MinX 0 and SizeX 100 over device left 10 and width 200 give delta 0.5,
                // so x 20 maps to 20 / 0.5 + 10 = 50.
                return (int)((pointX - PhysicalPort.MinX) / m_deltaX + DevicePort.Left);
            }
            catch
            {
                return 0;
            }
        }

        public int ConvertToDeviceY(double pointY)
        {
            try
            {
                // The axis is inverted: with MinY 0, SizeY 50, device top 5 and height 100 (delta
                // 0.5), y 10 maps to 100 - 20 + 5 = 85, and MinY itself maps to the bottom edge at
                // 105.
                return DevicePort.Height - (int)((pointY - PhysicalPort.MinY) / m_deltaY) + DevicePort.Top;
            }
            catch
            {
                return 0;
            }
        }

        public int ConvertToDeviceIntervalX(double pointX)
        {
            try
            {
                return (int)(pointX / m_deltaX);
            }
            catch
            {
                return 0;
            }
        }

        public int ConvertToDeviceIntervalY(double pointY)
        {
            try
            {
                // The result is negative because device Y grows downward: a physical length of 10
                // with delta 0.5 gives -20.
                return -(int)(pointY / m_deltaY);
            }
            catch
            {
                return 0;
            }
        }

        public IDomain2D ConvertToPhysical(Rectangle rect)
        {
            // No normalization is done. For an ordinary rectangle the Y origin is the top edge,
            // which maps to the larger physical y, and the height maps to a negative size: with
            // the scales above, Y 85 and height 20 give MinY 10 and SizeY -10.
            return new Domain2D(ConvertToPhysicalX(rect.X),
                                ConvertToPhysicalY(rect.Y),
                                ConvertToPhysicalIntervalX(rect.Width),
                                ConvertToPhysicalIntervalY(rect.Height));
        }

        public IPoint2D ConvertToPhysical(Point point)
        {
            return new Point2D(ConvertToPhysicalX(point.X),
                               ConvertToPhysicalY(point.Y));
        }

        public double ConvertToPhysicalX(int pointX)
        {
            try
            {
                return PhysicalPort.MinX + m_deltaX * (pointX - DevicePort.Left);
            }
            catch
            {
                return PhysicalPort.MinX;
            }
        }

        public double ConvertToPhysicalY(int pointY)
        {
            try
            {
                // Inverse of ConvertToDeviceY: device 85 gives 0 + 0.5 * (105 - 85) = 10.
                return PhysicalPort.MinY + m_deltaY * (DevicePort.Bottom - pointY);
            }
            catch
            {
                return PhysicalPort.MinY;
            }
        }

        public double ConvertToPhysicalIntervalX(int pointX)
        {
            return m_deltaX * pointX;
        }

        public double ConvertToPhysicalIntervalY(int pointY)
        {
            return -m_deltaY * pointY;
        }
        #endregion

        #region Переопределенные методы

        public bool Zoom(double alpha)
        {
            // The domain's own Zoom decides whether anything changed, and only then are the marks
            // flagged and the scales recomputed.
            bool result = PhysicalPort.Zoom(alpha);
            if (result)
            {
                m_isNeedRecalcMarks = true;
                RecalculatePhysicalToDeviceRatio();
            }
            return result;
        }

        public bool Scale(IPoint2D from, IPoint2D to)
        {
            // Moves the domain with Translate from one physical point to the other; a null point
            // returns false without calling it.
            bool result = from != null && to != null && PhysicalPort.Translate(from, to);
            if (result)
            {
                m_isNeedRecalcMarks = true;
                RecalculatePhysicalToDeviceRatio();
            }
            return result;
        }

        public override string ToString()
        {
            return $"Device port: {DevicePort}, Physical port: {PhysicalPort}";
        }
        #endregion

        #region IViewPort2D Members


        public ISignedAxisMarkArray SignedAxisMarkY => m_signedAxisMarkY;

        public IAxisMarkArray AxisMarkY
        {
            get => m_axisMarkY;
            set
            {
                m_axisMarkY = value;
                m_isNeedRecalcMarks = true;
            }
        }

        /// <summary>
        /// Set to true in the constructor, which the default constructor chains to, so
        /// GetRestriction always clamps.
        /// </summary>
        private bool IsRestrictionUsed { get; }

        #endregion

        #region Private Members

        private IDomain2D GetRestriction(IDomain2D domain)
        {
            if (IsRestrictionUsed)
            {
                // теоретически, сторона может оказаться бесконечной, что не есть хорошо. ФОГ-59 в тесте (обнаружен при тестировании сортировки)
                if (domain.SizeX > MAX_SIDE_PHYSICAL_PORT)
                {
                    // This clamp writes into the domain that was passed in, before the copy below
                    // is made.
                    domain.SizeX = MAX_SIDE_PHYSICAL_PORT;
                }

                if (domain.SizeY > MAX_SIDE_PHYSICAL_PORT)
                {
                    domain.SizeY = MAX_SIDE_PHYSICAL_PORT;
                }

                // The lower bound is applied to this copy only: a side of 1e-4 becomes 2e-3 here.
                IDomain2D retval = new Domain2D(domain.MinX, domain.MinY, domain.SizeX, domain.SizeY);

                if (retval.SizeX < MIN_SIDE_PHYSICAL_PORT)
                {
                    retval.SizeX = 2.0 * MIN_SIDE_PHYSICAL_PORT;
                }
                if (retval.SizeY < MIN_SIDE_PHYSICAL_PORT)
                {
                    retval.SizeY = 2.0 * MIN_SIDE_PHYSICAL_PORT;
                }

                return retval;
            }

            return domain;
        }

        private void RecalculatePhysicalToDeviceRatio()
        {
            if (m_physicalPort == null)
            {
                // A null domain is replaced here by a copy of the default; this is how the
                // DevicePort setter makes a view port created with a null domain usable.
                m_physicalPort = new Domain2D(DEFAULT_PHYSICAL_PORT.MinX, DEFAULT_PHYSICAL_PORT.MinY, DEFAULT_PHYSICAL_PORT.SizeX, DEFAULT_PHYSICAL_PORT.SizeY);
            }

            // Device rectangles with a zero width or height are replaced by the default 100 by
            // 100, so the divisions below never divide by zero.
            if (m_devicePort.IsEmpty || m_devicePort.Width == 0 || m_devicePort.Height == 0)
            {
                m_devicePort = DefaultDevicePort;
            }

            if (DevicePort.Width != 0)
            {
                // Physical units per pixel; every conversion method divides or multiplies by these
                // scales.
                m_deltaX = PhysicalPort.SizeX / DevicePort.Width;
            }
            else
            {
                m_deltaX = 1.0;
            }

            if (DevicePort.Height != 0)
            {
                m_deltaY = PhysicalPort.SizeY / DevicePort.Height;
            }
            else
            {
                m_deltaY = 1.0;
            }
        }

        #endregion
    }
}
