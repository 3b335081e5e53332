using System;
using System.ComponentModel;
using C1.Document.Serialization;
using System.Drawing;
using C1.Document.Util;
using GrapeCity.Documents.Drawing;
using C1.Interop;
using Point = C1.Interop.Point;

namespace C1.Document
{
    /// <summary>
    /// C1 brush, that represents any filling. For example, cover area with color using FillRectangle() method.
    /// </summary>
    public abstract class C1Brush : VisualPrimitive, C1.Document.Util.IC1Background
    {
        /// <summary>
        /// Gets whether the brush fills with a single color.
        /// </summary>
        internal abstract bool IsSolid
        {
            get;
        }

        /// <summary>
        /// Determines whether this brush paints the drawing area.
        /// </summary>
        /// <param name="bounds">Drawing area.</param>
        /// <returns>True - if may paint, otherwise false.</returns>
        public virtual bool IsVisible(Rect bounds)
        {
            // The base rule paints any non-empty area; derived brushes may add conditions.
            return !bounds.IsEmpty;
        }


        /// <summary>
        /// As a background, a brush reports a transparent colour and supplies itself through
        /// GetBrush instead.
        /// </summary>
        Color IC1Background.GetColor()
        {
            return C1Colors.Transparent;
        }

        C1Brush IC1Background.GetBrush()
        {
            return this;
        }


        IImage IC1Background.GetImage()
        {
            return null;
        }

        IImageAlign IC1Background.GetImageAlign()
        {
            return C1.Document.ImageAlign.Default;
        }

    }


    /// <summary>
    /// 纯色的笔刷
    /// </summary>
    public class C1SolidBrush : C1Brush
    {
        /// <summary>
        /// The default is transparent, so a brush built without a colour paints nothing visible.
        /// </summary>
        private static Color s_defaultColor = C1Colors.Transparent;
        private Color m_color = s_defaultColor;

        #region Object Model

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public C1SolidBrush()
        {
        }

        /// <summary>
        /// 颜色
        /// </summary>
        /// <param name="color">颜色</param>
        public C1SolidBrush(Color color)
        {
            this.m_color = color;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets color of the brush.
        /// </summary>
        public Color Color
        {
            get { return m_color; }
            set
            {
                // Unchanged values return early so no change notification is raised.
                if (m_color == value) return;

                m_color = value;

                // Call OnPropertyChanged() for properties
                // that has impact on rendering.
                OnPropertyChanged("Color");
            }
        }

        #endregion

        #region Implementation

        internal override bool IsSolid
        {
            get { return true; }
        }

        #endregion

        #region Serialization
        internal override IC1PropsTable GetPropsTable()
        {
            return s_propsTable;
        }

        private static readonly SolidBrushPropsTable s_propsTable = new SolidBrushPropsTable();
        internal class SolidBrushPropsTable : PropsTable<C1SolidBrush>
        {
            private const string ColorPropName = "Color";
            public SolidBrushPropsTable()
            {
                // The default colour is passed to the writer so it can omit a transparent colour;
                // the reader then keeps the field initializer value.
                RegisterProp(ColorPropName,
                    delegate (C1WriterBase w, C1SolidBrush o) { w.WriteColor(ColorPropName, o.m_color, C1SolidBrush.s_defaultColor); },
                    delegate (C1ReaderBase r, C1SolidBrush o) { o.m_color = r.ReadColor(); }
                );
            }
        }
        #endregion // Serialization

        #region IClonableObject

        public override int GetHashCodeInt()
        {
            return m_color.GetHashCode();
        }

        /// <summary>
        /// Sets the colour without raising a change notification, unlike the Color setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetColor(Color value)
        {
            this.m_color = value;
        }

        #endregion


        #region VisualPrimitive

        public override VisualPrimitive CreateSame()
        {
            // An empty brush is returned; AssignFrom copies the colour into it.
            return new C1SolidBrush();
        }

        public override void AssignFrom(VisualPrimitive source)
        {
            C1SolidBrush p = source as C1SolidBrush;
            if (p != null)
                this.m_color = p.m_color;
        }

        #endregion

        public override bool Compare(VisualPrimitive v)
        {

            C1SolidBrush brush = v as C1SolidBrush;
            // Colours are compared with AreColorsEqual rather than ==, so this can differ from the
            // GetHashCodeInt equality.
            return brush != null && C1.Interop.C1Colors.AreColorsEqual(this.m_color, brush.m_color);
        }
    }


    /// <summary>
    /// 渐变停止
    /// </summary>
    public class GradientStop : IC1Serializable
    {
        private double m_position;
        private Color m_color;

        private const string PositionPropName = "Position";
        private const string ColorPropName = "Color";

        #region Object Model

        /// <summary>
        /// Parameterless constructor for deserialization, which then fills position and colour.
        /// </summary>
        private GradientStop()
        {
        }

        /// <summary>
        /// 渐变停止
        /// </summary>
        /// <param name="position">位置</param>
        /// <param name="color">颜色</param>
        public GradientStop(double position, Color color)
        {
            this.m_position = position;
            this.m_color = color;
        }

        /// <summary>
        /// The argument order is swapped compared with the public constructor, to tell the two
        /// overloads apart.
        /// </summary>
        internal GradientStop(Color color, double position)
            : this(position, color)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a relative (proportional) position of the gradient stop.
        /// </summary>
        public double Position
        {
            get { return m_position; }
        }

        /// <summary>
        /// Gets a color of the gradient stop.
        /// </summary>
        public Color Color
        {
            get { return m_color; }
            internal set { m_color = value; }
        }

        #endregion

        #region Implementation

        internal double PositionRaw
        {
            get { return m_position; }
        }

        /// <summary>
        /// 判断该色标是否等价于其他色标
        /// </summary>
        /// <param name="obj">检测的色标</param>
        /// <returns>如果色标的位置、颜色都等价，返回真，否则返回假</returns>
        public override bool Equals(object obj)
        {
            // Position uses exact double equality, so 0.5 and 0.5000001 are different stops.
            var other = obj as GradientStop;
            return other != null &&
                this.m_position == other.Position &&
                C1.Interop.C1Colors.AreColorsEqual(this.m_color, other.m_color);
        }

        public override int GetHashCode()
        {
            // The cast truncates the position, so positions from 0 to 1 all hash to 0 and 1.0
            // hashes to 1; the hash then depends mostly on the colour.
            return ((int)this.m_position) ^ m_color.GetHashCode();
        }

        #endregion

        #region IC1Serializable
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer">写对象</param>
        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            writer.WriteDouble(GradientStop.PositionPropName, this.m_position);
            writer.WriteColor(GradientStop.ColorPropName, this.m_color);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="reader">度对象</param>
        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            // Properties are read in the order written: position first, then colour. A missing
            // property keeps the current value.
            if (reader.ReadProp())
                this.m_position = reader.ReadDouble();
            if (reader.ReadProp())
                this.m_color = reader.ReadColor();
        }

        /// <summary>
        /// 属性读取
        /// </summary>
        /// <param name="reader">度对象</param>
        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
            // Nothing to do here.
        }
        #endregion
    }


    /// <summary>
    /// 渐变停止集合列表
    /// </summary>
    public class GradientStopCollection : NotifyCollection<GradientStop>, IC1SerializableCollection
    {
        #region IC1SerializableCollection

        /// <summary>
        /// The untyped add from deserialization throws if the item is not a GradientStop.
        /// </summary>
        void IC1SerializableCollection.Add(object item)
        {
            Add((GradientStop)item);
        }
        #endregion // IC1SerializableCollection
    }


    /// <summary>
    /// 渐变笔刷
    /// </summary>
    public abstract class C1GradientBrush : C1Brush
    {
        private GradientStopCollection m_gradientStops;


        #region Object Model
        public C1GradientBrush()
        {
            // Subscribed in the constructor, so every edit of the stops raises a "GradientStops"
            // change on the brush.
            this.m_gradientStops = new GradientStopCollection();
            this.m_gradientStops.CollectionChanged += new NotifyCollectionEventHandler(OnGradientStopsChanged);
        }

        // Called when collection changed.
        private void OnGradientStopsChanged(object sender, NotifyCollectionEventArgs e)
        {
            OnPropertyChanged("GradientStops");
        }

        #endregion

        #region Implementation

        internal override bool IsSolid
        {
            get { return false; }
        }

        #endregion // Implementation

        #region Serialization
        internal class GradientBrushPropsTable<T0> : PropsTable<T0> where T0 : C1GradientBrush
        {
            private const string GradientStopsPropName = "GradientStops";
            public GradientBrushPropsTable()
            {
                // Stops are read straight into the existing collection, so each one added raises a
                // change notification.
                RegisterProp(GradientStopsPropName,
                    delegate (C1WriterBase w, T0 o) { w.WriteCollection(GradientStopsPropName, o.m_gradientStops, false, false, false, true); },
                    delegate (C1ReaderBase r, T0 o) { r.ReadCollection(o.m_gradientStops, (Type)null); }
                );
            }
        }
        #endregion

        #region IClonableObject
        public override int GetHashCodeInt()
        {
            // Find xor for all parameters.
            int hash = 0;
            // XOR keeps the hash independent of stop order, while Compare checks order; reordered
            // stops hash equal but compare unequal.
            for (int i = 0; i < m_gradientStops.Count; i++)
            {
                hash ^= m_gradientStops[i].GetHashCode();
            }
            return hash;
        }

        public override void AssignFrom(VisualPrimitive source)
        {
            C1GradientBrush p = source as C1GradientBrush;
            if (p != null)
            {
                // GradientStop instances are shared with the source rather than copied; their
                // Color has an internal setter.
                m_gradientStops.Clear();
                foreach (GradientStop s in p.m_gradientStops)
                    m_gradientStops.Add(s);
            }
        }
        #endregion // IClonableObject



        public override bool Compare(VisualPrimitive v)
        {
            var brush = v as C1GradientBrush;
            // Stops are compared in order and count, so the same stops in a different order are
            // not equal.
            if (brush == null || brush.m_gradientStops.Count != this.m_gradientStops.Count)
                return false;
            for (var i = 0; i < this.m_gradientStops.Count; i++)
            {
                if (!this.m_gradientStops[i].Equals(brush.m_gradientStops[i]))
                    return false;
            }
            return true;
        }



        /// <summary>Gets a collection that contains the color and relative position of gradient stops.</summary>
        public GradientStopCollection GradientStops
        {
            get { return m_gradientStops; }
        }


        #region Convenient Access To Gradient Stops

        /// <summary>Gets or sets a starting color of the gradient.</summary>
        public Color Color1
        {
            // Returns transparent when there are no stops.
            get { return (m_gradientStops.Count >= 1) ? m_gradientStops[0].Color : C1Colors.Transparent; }
            set
            {
                // check for starting gradient stop position
                if (m_gradientStops.Count < 1 || m_gradientStops[0].Position != 0d)
                {
                    // A new stop at 0 is inserted ahead of any existing first stop whose position
                    // is not 0, so the list grows by one.
                    m_gradientStops.Insert(0, new GradientStop(0d, value));
                }
                else
                {
                    // Stops cannot be changed in place, so the stop is replaced, which raises a
                    // Set notification.
                    m_gradientStops[0] = new GradientStop(0d, value);
                }
                // with "GradientStops" property notify not needed because m_gradientStops.CollectionChanged was traped by C1GradientBrush
            }
        }


        /// <summary>Gets or sets an ending color of the gradient.</summary>
        public Color Color2
        {
            // At least two stops are needed, so with a single stop the end colour reads as
            // transparent.
            get { return (m_gradientStops.Count >= 2) ? m_gradientStops[m_gradientStops.Count - 1].Color : C1Colors.Transparent; }
            set
            {
                // check for ending gradient stop position
                if (m_gradientStops.Count < 2 || m_gradientStops[m_gradientStops.Count - 1].Position != 1d)
                {
                    // Appended after the existing stops, so the end stop at 1 is always last.
                    m_gradientStops.Add(new GradientStop(1d, value));
                }
                else
                {
                    m_gradientStops[m_gradientStops.Count - 1] = new GradientStop(1d, value);
                }
                // with "GradientStops" property notify not needed because m_gradientStops.CollectionChanged was traped by C1GradientBrush
            }
        }

        #endregion // Convenient Access To Gradient Stops

    }

    /// <summary>
    /// A <see cref="C1RadialBrush"/> describes the formation of a ring of colors, radiating outward. 
    /// You control the spread of colors in a radial gradient by defining color points (from the base class) 
    /// on a radius measured as a proportional distance.
    /// </summary>
    public class C1RadialBrush : C1GradientBrush
    {
        /// <summary>
        /// Relative coordinates; (0.5, 0.5) is the middle of the filled area.
        /// </summary>
        private static readonly Point s_defaultCenter = new Point(0.5, 0.5);
        private Point m_center = s_defaultCenter;

        #region Serialization
        internal override IC1PropsTable GetPropsTable()
        {
            return s_propsTable;
        }
        private static readonly RadialBrushPropsTable s_propsTable = new RadialBrushPropsTable();
        internal class RadialBrushPropsTable : C1GradientBrush.GradientBrushPropsTable<C1RadialBrush>
        {
            private const string CenterPropName = "Center";
            public RadialBrushPropsTable()
            {
                // A centre equal to the default is left out when writing; reading keeps the
                // initializer default.
                RegisterProp(CenterPropName,
                    delegate (C1WriterBase w, C1RadialBrush o) { w.WritePoint(CenterPropName, o.m_center, C1RadialBrush.s_defaultCenter); },
                    delegate (C1ReaderBase r, C1RadialBrush o) { o.m_center = r.ReadPoint(); }
                );
            }
        }
        #endregion // Serialization

        #region VisualPrimitive
        public override int GetHashCodeInt()
        {
            return base.GetHashCodeInt() ^ m_center.GetHashCode();
        }

        public override VisualPrimitive CreateSame()
        {
            return new C1RadialBrush();
        }

        public override void AssignFrom(VisualPrimitive source)
        {
            // The base copies the stops from any gradient brush; the centre is copied only from a
            // radial one.
            base.AssignFrom(source);
            C1RadialBrush p = source as C1RadialBrush;
            if (p != null)
                m_center = p.m_center;
        }



        public override bool Compare(VisualPrimitive v)
        {
            C1RadialBrush brush = v as C1RadialBrush;
            // Both the concrete type and the centre must match before the stops are compared.
            return brush != null && this.m_center == brush.m_center && base.Compare(v);
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets a relative (proportional) center of the gradient.
        /// </summary>
        public Point Center
        {
            get { return m_center; }
            set
            {
                // Unchanged values return early; the change raised below is reported under the
                // "Color" property name.
                if (m_center == value) return;

                m_center = value;

                // Call OnPropertyChanged() for properties
                // that has impact on rendering.
                OnPropertyChanged("Color");
            }
        }

        /// <summary>
        /// Gets or sets the center color of the gradient.
        /// </summary>
        public Color CenterColor
        {
            // The centre colour is the first stop, so setting it can insert a stop at 0.
            get { return Color1; }
            set { Color1 = value; }
        }

        /// <summary>
        /// Gets or sets the surround color of the gradient.
        /// </summary>
        public Color SurroundColor
        {
            // The surround colour is the last stop, at position 1.
            get { return Color2; }
            set { Color2 = value; }
        }
        #endregion

    }



    /// <summary>
    /// A <see cref="C1LinearBrush"/>describes the formation of a freeform gradient,
    /// fluidly changing between two or more colors along a line.
    /// </summary>
    public class C1LinearBrush : C1GradientBrush
    {
        /// <summary>
        /// The default runs left to right across the vertical middle, from (0, 0.5) to (1, 0.5).
        /// </summary>
        private static readonly Point s_defaultStartPoint = new Point(0, 0.5);
        private static readonly Point s_defaultEndPoint = new Point(1, 0.5);

        private Point m_startPoint = s_defaultStartPoint;
        private Point m_endPoint = s_defaultEndPoint;

        #region VisualPrimitive
        public override int GetHashCodeInt()
        {
            return base.GetHashCodeInt() ^ this.m_startPoint.GetHashCode() ^ this.m_endPoint.GetHashCode();
        }

        public override VisualPrimitive CreateSame()
        {
            return new C1LinearBrush();
        }

        public override void AssignFrom(VisualPrimitive source)
        {
            // The base copies the stops; the points are copied only when the source is also
            // linear.
            base.AssignFrom(source);
            C1LinearBrush p = source as C1LinearBrush;
            if (p != null)
            {
                m_startPoint = p.m_startPoint;
                m_endPoint = p.m_endPoint;
            }
        }

        public override bool Compare(VisualPrimitive v)
        {
            var brush = v as C1LinearBrush;
            // Both points must match exactly, in addition to the stops, for two linear brushes to
            // be equal.
            return brush != null && this.m_startPoint == brush.m_startPoint && this.m_endPoint == brush.m_endPoint && base.Compare(v);
        }
        #endregion // VisualPrimitive

        #region Public Properties

        /// <summary>
        /// Gets a start of the gradient.
        /// </summary>
        public Point StartPoint
        {
            get { return m_startPoint; }
            set
            {
                if (m_startPoint == value) return;
                m_startPoint = value;
                OnPropertyChanged("StartPoint");
            }
        }

        /// <summary>
        /// Gets an end of the gradient.
        /// </summary>
        public Point EndPoint
        {
            get { return m_endPoint; }
            set
            {
                if (m_endPoint == value) return;
                m_endPoint = value;
                OnPropertyChanged("EndPoint");
            }
        }

        /// <summary>
        /// Gets or sets a start color of the gradient.
        /// </summary>
        public Color StartColor
        {
            get { return Color1; }
            set { Color1 = value; }
        }

        /// <summary>
        /// Gets or sets an end color of the gradient.
        /// </summary>
        public Color EndColor
        {
            get { return Color2; }
            set { Color2 = value; }
        }
        #endregion

        #region Serialization
        internal override IC1PropsTable GetPropsTable()
        {
            return s_propsTable;
        }
        private static readonly LinearBrushPropsTable s_propsTable = new LinearBrushPropsTable();
        internal class LinearBrushPropsTable : C1GradientBrush.GradientBrushPropsTable<C1LinearBrush>
        {
            private const string StartPointPropName = "StartPoint";
            private const string EndPointPropName = "EndPoint";
            public LinearBrushPropsTable()
            {
                // Points equal to their defaults are left out when writing.
                RegisterProp(StartPointPropName,
                    delegate (C1WriterBase w, C1LinearBrush o) { w.WritePoint(StartPointPropName, o.m_startPoint, C1LinearBrush.s_defaultStartPoint); },
                    delegate (C1ReaderBase r, C1LinearBrush o) { o.m_startPoint = r.ReadPoint(); }
                );
                RegisterProp(LinearBrushPropsTable.EndPointPropName,
                    delegate (C1WriterBase w, C1LinearBrush o) { w.WritePoint(LinearBrushPropsTable.EndPointPropName, o.m_endPoint, C1LinearBrush.s_defaultEndPoint); },
                    delegate (C1ReaderBase r, C1LinearBrush o) { o.m_endPoint = r.ReadPoint(); }
                );
            }
        }
        #endregion // Serialization
    }


    /// <summary>
    /// An internal C1 class, that represents the hyperlink attributes structure:
    /// BackColor, ForeColor and Underline.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1HyperlinkAttrs
    {
        private Nullable<bool> m_underline;
        private Color m_backColor = C1Colors.Transparent;
        private Color m_foreColor = C1Colors.Transparent;

        /// <summary>
        /// Shared static defaults; the instances have no setters, so they can be shared.
        /// </summary>
        private static C1HyperlinkAttrs s_visitedDefault = new C1HyperlinkAttrs(
            C1Colors.Transparent, C1Colors.Magenta, null);

        private static C1HyperlinkAttrs s_normalDefault = new C1HyperlinkAttrs(
            C1Colors.Transparent, C1Colors.Blue, null);

        /// <summary>
        /// Hover only sets underline; both colours stay transparent.
        /// </summary>
        private static C1HyperlinkAttrs s_hoverDefault = new C1HyperlinkAttrs(true);

        #region Object Model
        public C1HyperlinkAttrs()
        {
        }

        /// <summary>
        /// C1HyperlinkAttrs类的构造方法
        /// </summary>
        /// <param name="backColor">背景色</param>
        /// <param name="foreColor">前景色</param>
        /// <param name="underline">下划线</param>
        public C1HyperlinkAttrs(Color backColor, Color foreColor, Nullable<bool> underline)
        {
            this.m_backColor = backColor;
            this.m_foreColor = foreColor;
            this.m_underline = underline;
        }

        /// <summary>
        /// C1HyperlinkAttrs类的构造方法
        /// </summary>
        /// <param name="underline">下划线</param>
        public C1HyperlinkAttrs(Nullable<bool> underline)
        {
            this.m_underline = underline;
        }
        #endregion

        #region Implementation
        public override bool Equals(object obj)
        {
            var otherAttrs = obj as C1HyperlinkAttrs;
            if (otherAttrs == null)
                return false;
            // Nullable comparison treats two nulls as equal and null as unequal to false.
            return
                otherAttrs.m_backColor == this.m_backColor &&
                otherAttrs.m_foreColor == this.m_foreColor &&
                otherAttrs.m_underline == this.m_underline;
        }

        public override int GetHashCode()
        {
            return this.m_backColor.GetHashCode() ^ this.m_foreColor.GetHashCode() ^ this.m_underline.GetHashCode();
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// XAML - [em]BackColor[/em] attribute
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
        }

        /// <summary>
        /// XAML - [em]ForeColor[/em] attribute
        /// </summary>
        public Color ForeColor
        {
            get { return m_foreColor; }
        }

        /// <summary>
        /// XAML - [em]Underline[/em] attribute
        /// </summary>
        public Nullable<bool> Underline
        {
            get { return m_underline; }
        }

        /// <summary>
        /// Gets default attributes for the visited hyperlink.
        /// </summary>
        static public C1HyperlinkAttrs VisitedDefault
        {
            get { return s_visitedDefault; }
        }

        /// <summary>
        /// Gets default attributes for the inactive hyperlink.
        /// </summary>
        static public C1HyperlinkAttrs NormalDefault
        {
            get { return s_normalDefault; }
        }

        /// <summary>
        /// Gets default attributes for mouse hovering on the hyperlink.
        /// </summary>
        static public C1HyperlinkAttrs HoverDefault
        {
            get { return s_hoverDefault; }
        }

        #endregion

    }
}
