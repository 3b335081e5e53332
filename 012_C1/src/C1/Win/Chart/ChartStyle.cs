using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using C1.Chart;
using C1.Win.Chart.Localization;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace C1.Win.Chart
{
    internal interface IStyleFilter
    {
        bool ShouldBeShownInChartDesigner(string propertyName);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ChartStyleConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// When the value implements IStyleFilter, only the properties it accepts are listed. Any
        /// other value gets the base property set unchanged.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var properties = base.GetProperties(context, value, attributes);

            var item = value as IStyleFilter;
            if (item != null)
            {
                var filteredProperties = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor property in properties)
                {
                    if (item.ShouldBeShownInChartDesigner(property.Name))
                    {
                        filteredProperties.Add(property);
                    }
                }

                return new PropertyDescriptorCollection(filteredProperties.ToArray());
            }

            return properties;
        }
    }

    /// <summary>
    /// Defines styles to be applied to the chart elements that represents a part of <see cref="FlexChart"/>.
    /// </summary>
    [TypeConverter(typeof(ChartStyleConverter))]
    public class ChartStyle : INotifyPropertyChanged, IStyleFilter
    {
        /// <summary>
        /// Each instance copies these into its fallback fields at construction. Changing a static
        /// default therefore affects only styles created afterwards.
        /// </summary>
        static internal Color DefaultStrokeColor = Color.Empty;
        static internal Color DefaultFillColor = Color.Empty;
        static internal float DefaultStrokeWidth = 1.0f;
        static internal bool DefaultVerticalText = false;
        static internal Font DefaultFont = null;
        Brush _stroke;
        Brush _fill;
        float _strokeWidth = 1.0f;
        LinePatternEnum _linePattern = LinePatternEnum.Solid;
        Font _font;
        bool _verticalText;
        float[] _strokeDashPattern;

        /// <summary>
        /// Names in this list are hidden from the designer. If the list contains "Font", FromStyle
        /// also keeps the current font. Null or empty hides nothing.
        /// </summary>
        string[] _editableProperties;

        Color _fallbackStrokeColor = DefaultStrokeColor;
        Color _fallbackFillColor = DefaultFillColor;
        float _fallbackStrokeWidth = DefaultStrokeWidth;
        bool _fallbackVerticalText = DefaultVerticalText;
        Font _fallbackFont = DefaultFont;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartStyle"/> class.
        /// </summary>
        public ChartStyle()
        {
        }

        internal ChartStyle(params string[] editableProperties)
        {
            _editableProperties = editableProperties;
        }

        /// <summary>
        /// Gets or sets the stroke brush of element.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [C1Description("ChartStyle.Stroke", "Gets or sets the stroke brush of element.")]
        public Brush Stroke
        {
            get { return _stroke; }
            set
            {
                if (_stroke != value)
                {
                    _stroke = value;
                    OnPropertyChanged("Stroke");
                }
            }
        }

        /// <summary>
        /// Gets or sets the stroke color.
        /// </summary>
        [C1Description("ChartStyle.StrokeColor", "Gets or sets the stroke color.")]
        public Color StrokeColor
        {
            get
            {
                // Only a SolidBrush maps to a color. Any other brush reads as Color.Empty, and
                // with the default Empty fallback it is then not serialized through StrokeColor.
                if (Stroke is SolidBrush)
                {
                    return ((SolidBrush)Stroke).Color;
                }
                return Color.Empty;
            }
            set
            {
                if (value.IsEmpty)
                {
                    Stroke = null;
                }
                else
                {
                    // A new brush is created on every assignment. The reference check in Stroke
                    // therefore always sees a change, and PropertyChanged fires even for the same
                    // color. Color.Empty clears the brush instead.
                    Stroke = new SolidBrush(value);
                }
            }
        }

        internal Color FallbackStrokeColor
        {
            get { return _fallbackStrokeColor; }
            set { _fallbackStrokeColor = value; }
        }

        /// <summary>
        /// This method is called by the designer; it indicates whether the StrokeColor property has been changed.
        /// </summary>
        /// <returns>B<see cref="Boolean"/> indicating whether the StrokeColor property has been changed.</returns>
        protected internal bool ShouldSerializeStrokeColor()
        {
            // Serialized only when the color differs from the fallback. With the default Empty
            // fallback, a style without a solid stroke is not written.
            return !object.Equals(StrokeColor, FallbackStrokeColor);
        }

        /// <summary>
        /// This method is called by the designer; it resets the StrokeColor property to its default value
        /// (stored in the FallbackStrokeColor property).
        /// </summary>
        protected internal void ResetStrokeColor()
        {
            // With the default Empty fallback this sets Stroke to null.
            StrokeColor = FallbackStrokeColor;
        }

        /// <summary>
        /// Gets or sets the fill brush of element.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [C1Description("ChartStyle.Fill", "Gets or sets the fill brush of element.")]
        public Brush Fill
        {
            get { return _fill; }
            set
            {
                if (_fill != value)
                {
                    _fill = value;
                    OnPropertyChanged("Fill");
                }
            }
        }

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        [C1Description("ChartStyle.FillColor", "Gets or sets the fill color.")]
        public Color FillColor
        {
            get
            {
                // As with StrokeColor, a non-solid fill brush reads as Color.Empty.
                if (Fill is SolidBrush)
                {
                    return ((SolidBrush)Fill).Color;
                }
                return Color.Empty;
            }
            set
            {
                if (value.IsEmpty)
                {
                    Fill = null;
                }
                else
                {
                    // A new brush every time, so PropertyChanged fires even when the color is
                    // unchanged.
                    Fill = new SolidBrush(value);
                }
            }
        }

        internal Color FallbackFillColor
        {
            get { return _fallbackFillColor; }
            set { _fallbackFillColor = value; }
        }

        /// <summary>
        /// This method is called by the designer; it indicates whether the FillColor property has been changed.
        /// </summary>
        /// <returns>B<see cref="Boolean"/> indicating whether the FillColor property has been changed.</returns>
        protected internal bool ShouldSerializeFillColor()
        {
            return !object.Equals(FillColor, FallbackFillColor);
        }

        /// <summary>
        /// This method is called by the designer; it resets the FillColor property to its default value
        /// (stored in the FallbackFillColor property).
        /// </summary>
        protected internal void ResetFillColor()
        {
            FillColor = FallbackFillColor;
        }

        /// <summary>
        /// Gets or sets the stroke width.
        /// </summary>
        [C1Description("ChartStyle.StrokeWidth", "Gets or sets the stroke width.")]
        public float StrokeWidth
        {
            get { return _strokeWidth; }
            set
            {
                if (_strokeWidth != value)
                {
                    _strokeWidth = value;
                    OnPropertyChanged("StrokeWidth");
                }
            }
        }

        internal float FallbackStrokeWidth
        {
            get { return _fallbackStrokeWidth; }
            set { _fallbackStrokeWidth = value; }
        }

        /// <summary>
        /// This method is called by the designer; it indicates whether the StrokeWidth property has been changed.
        /// </summary>
        /// <returns>B<see cref="Boolean"/> indicating whether the StrokeWidth property has been changed.</returns>
        protected internal bool ShouldSerializeStrokeWidth()
        {
            // Compares boxed floats. The default width of 1 equals the default fallback of 1, so
            // an untouched width is not serialized.
            return !object.Equals(StrokeWidth, FallbackStrokeWidth);
        }

        /// <summary>
        /// This method is called by the designer; it resets the StrokeWidth property to its default value
        /// (stored in the FallbackStrokeWidth property).
        /// </summary>
        protected internal void ResetStrokeWidth()
        {
            StrokeWidth = FallbackStrokeWidth;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text should be rendered vertically.
        /// </summary>
        [C1Description("ChartStyle.VerticalText", "Gets or sets a value indicating whether the text should be rendered vertically.")]
        public bool VerticalText
        {
            get { return _verticalText; }
            set
            {
                if (_verticalText != value)
                {
                    _verticalText = value;
                    OnPropertyChanged("VerticalText");
                }
            }
        }

        internal bool FallbackVerticalText
        {
            get { return _fallbackVerticalText; }
            set { _fallbackVerticalText = value; }
        }

        /// <summary>
        /// This method is called by the designer; it indicates whether the VerticalText property has been changed.
        /// </summary>
        /// <returns>B<see cref="Boolean"/> indicating whether the VerticalText property has been changed.</returns>
        protected internal bool ShouldSerializeVerticalText()
        {
            return !object.Equals(VerticalText, FallbackVerticalText);
        }

        /// <summary>
        /// This method is called by the designer; it resets the VerticalText property to its default value
        /// (stored in the FallbackVerticalText property).
        /// </summary>
        protected internal void ResetVerticalText()
        {
            VerticalText = FallbackVerticalText;
        }

        /// <summary>
        /// Gets or sets the stroke dash pattern.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        [C1Description("ChartStyle.StrokeDashPattern", "Gets or sets the stroke dash pattern.")]
        public float[] StrokeDashPattern
        {
            get { return _strokeDashPattern; }
            set
            {
                if (_strokeDashPattern != value)
                {
                    _strokeDashPattern = value;
                    OnPropertyChanged("StrokeDashPattern");
                }
            }
        }

        /// <summary>
        /// The pattern between of bars or columns drawn.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(LinePatternEnum.Solid)]
        [C1Description("ChartStyle.LinePattern", "Gets or sets the Line Pattern.")]
        public LinePatternEnum LinePattern
        {
            get { return _linePattern; }
            set
            {
                if (_linePattern != value)
                {
                    _linePattern = value;
                    OnPropertyChanged("LinePatternEnum");
                }
            }
        }

        /// <summary>
        /// Gets or sets the font of the chart element.
        /// </summary>
        [C1Description("ChartStyle.Font", "Gets or sets the font of the chart element.")]
        public Font Font
        {
            get { return _font; }
            set
            {
                if (_font != value)
                {
                    _font = value;
                    OnPropertyChanged("Font");
                }
            }
        }

        /// <summary>
        /// Fires when property value has changed.
        /// </summary>
        [C1Description("ChartStyle.PropertyChanged", "Fires when property value has changed.")]
        public event PropertyChangedEventHandler PropertyChanged;

        internal Font FallbackFont
        {
            get { return _fallbackFont; }
            set { _fallbackFont = value; }
        }

        /// <summary>
        /// This method is called by the designer; it indicates whether the Font property has been changed.
        /// </summary>
        /// <returns>B<see cref="Boolean"/> indicating whether the Font property has been changed.</returns>
        protected internal bool ShouldSerializeFont()
        {
            return !object.Equals(Font, FallbackFont);
        }

        /// <summary>
        /// This method is called by the designer; it resets the Font property to its default value
        /// (stored in the FallbackFont property).
        /// </summary>
        protected internal void ResetFont()
        {
            Font = FallbackFont;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public _Style ToStyle()
        {
            var pattern = new _Style
            {
                Fill = Fill,
                Font = Font,
                Stroke = Stroke,
                StrokeThickness = StrokeWidth,
                VerticalText = VerticalText
            };

            if (StrokeDashPattern != null)
            {
                // An explicit dash pattern takes precedence over LinePattern. Its floats are
                // widened to doubles.
                pattern.StrokePattern = StrokeDashPattern.Select(i => (double)i).ToArray();
            }
            else
            {
                // line pattern enum
                pattern.StrokePattern = GetPatternDashes();
            }

            return pattern;
        }

        /// <summary>
        /// Solid and any unlisted value return null. None returns an empty array, which callers
        /// receive as distinct from null.
        /// </summary>
        internal double[] GetPatternDashes()
        {
            double[] dashes;
            switch (_linePattern)
            {
                case LinePatternEnum.Dot:
                    dashes = new double[] { 2, 2 };
                    break;
                case LinePatternEnum.DashDot:
                    dashes = new double[] { 2, 2, 1, 2 };
                    break;
                case LinePatternEnum.DashDotDot:
                    dashes = new double[] { 2, 2, 1, 2, 1, 2 };
                    break;
                case LinePatternEnum.Dash:
                    dashes = new double[] { 1, 2 };
                    break;
                case LinePatternEnum.None:
                    dashes = new double[] { };
                    break;
                default:
                    dashes = null;
                    break;
            }
            return dashes;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FromStyle(_Style style)
        {
            // Only colors stored as int ARGB values become solid brushes. Any other stored value
            // clears the brush.
            Stroke = style.Stroke is int ? new SolidBrush(Color.FromArgb((int)style.Stroke)) : null;
            Fill = style.Fill is int ? new SolidBrush(Color.FromArgb((int)style.Fill)) : null;
            // The cast truncates, so a thickness of 2.7 becomes a width of 2.
            StrokeWidth = (int)style.StrokeThickness;

            // The font is copied only when "Font" is not listed. Because of the `as` cast, a value
            // that is not a Font sets Font to null. VerticalText and the dash settings are never
            // touched here.
            if (_editableProperties == null || _editableProperties.Length == 0 || _editableProperties.FirstOrDefault(p => p == "Font") == null)
            {
                Font = style.Font as Font;
            }
        }

        /// <summary>
        /// PropertyChanged is null while nothing is subscribed, hence the check before raising it.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        bool IStyleFilter.ShouldBeShownInChartDesigner(string propertyName)
        {
            // Returns true unless the name is listed, so the constructor argument lists properties
            // to hide rather than properties to show.
            return _editableProperties == null || !_editableProperties.Contains(propertyName);
        }
    }
}
