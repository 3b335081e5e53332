using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Win.TreeView.Localization;

namespace C1.Win.TreeView
{
    /// <summary> 
    /// A HeaderStyle contains the text, font, foreground color, background color and alignment 
    /// properties that describe how a column header is displayed. 
    /// </summary> 
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HeaderStyle : NodeCellStyle
    {
        #region Fields

        /// <summary>
        /// The default values are what ShouldSerialize and Reset compare against; they start from
        /// Control.DefaultFont and the enum and bool defaults, and CopyFromWithReset replaces them
        /// with the source style's values.
        /// </summary>
        private Font defaultFont;
        private HorizontalAlignment defaultHorzAlign;
        private VerticalAlignment defaultVertAlign;
        private bool defaultWordWrap;

        private Font _font;
        private HorizontalAlignment _horzAlign;
        private VerticalAlignment _vertAlign;
        private bool _wordWrap;

        #endregion

        #region Constructor

        /// <summary> 
        /// Creates an instance of a HeaderStyle object. 
        /// </summary> 
        public HeaderStyle()
         : base()
        {
            _font = defaultFont = Control.DefaultFont;
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        [C1Description("HeaderStyle.Font", "Gets or sets the font.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font Font
        {
            get { return _font; }
            set { SetPropertyValue<Font>(ref _font, value, "Font"); }
        }

        /// <summary>
        /// Indicates whether the font should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeFont()
        {
            // A font counts as changed only when it differs from the current default, which may be
            // inherited from a parent style rather than Control.DefaultFont.
            return !this.Font.Equals(defaultFont);
        }

        /// <summary>
        /// Resets font.
        /// </summary>
        protected internal void ResetFont()
        {
            Font = defaultFont;
        }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        [C1Description("HeaderStyle.HorizontalAlign", "Gets or sets the horizontal alignment.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public HorizontalAlignment HorizontalAlign
        {
            get { return _horzAlign; }
            set { SetPropertyValue<HorizontalAlignment>(ref _horzAlign, value, "HorizontalAlign"); }
        }

        /// <summary>
        /// Indicates whether horizontal alignment should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeHorizontalAlign()
        {
            return !this.HorizontalAlign.Equals(defaultHorzAlign);
        }

        /// <summary>
        /// Resets horizontal align.
        /// </summary>
        protected internal void ResetHorizontalAlign()
        {
            HorizontalAlign = defaultHorzAlign;
        }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        [C1Description("HeaderStyle.VerticalAlign", "Gets or sets the vertical alignment.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public VerticalAlignment VerticalAlign
        {
            get { return _vertAlign; }
            set { SetPropertyValue<VerticalAlignment>(ref _vertAlign, value, "VerticalAlign"); }
        }

        /// <summary>
        /// Indicates whether vertical alignment should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeVerticalAlign()
        {
            return !this.VerticalAlign.Equals(defaultVertAlign);
        }

        /// <summary>
        /// Resets vertical align.
        /// </summary>
        protected internal void ResetVerticalAlign()
        {
            VerticalAlign = defaultVertAlign;
        }

        /// <summary>
        /// Gets or sets whether text should be allowed to wrap.
        /// </summary>
        [C1Description("HeaderStyle.WordWrap", "Gets or sets whether text should be allowed to wrap.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool WordWrap
        {
            get { return _wordWrap; }
            set { SetPropertyValue<bool>(ref _wordWrap, value, "WordWrap"); }
        }

        /// <summary> 
        /// Indicates whether the WordWrap should be persisted. 
        /// </summary> 
        protected internal bool ShouldSerializeWordWrap()
        {
            return !this.WordWrap.Equals(defaultWordWrap);
        }

        /// <summary> 
        /// Resets the WordWrap property to the default value. 
        /// </summary> 
        protected internal void ResetWordWrap()
        {
            this.WordWrap = defaultWordWrap;
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal override bool ShouldSerialize()
        {
            // The style is persisted if the base style or any header property differs from its
            // default.
            return base.ShouldSerialize() || ShouldSerializeFont() || ShouldSerializeHorizontalAlign() ||
              ShouldSerializeVerticalAlign() || ShouldSerializeWordWrap();
        }

        /// <summary>
        /// Resets style to the default values.
        /// </summary>
        protected internal override void Reset()
        {
            base.Reset();
            ResetFont();
            ResetHorizontalAlign();
            ResetVerticalAlign();
            ResetWordWrap();
        }

        #endregion

        #region Internal

        // copies properties of node cell style
        internal override void CopyFrom(NodeCellStyle source)
        {
            base.CopyFrom(source);

            // Throws InvalidCastException if source is not a HeaderStyle.
            Font = ((HeaderStyle)source).Font;
            HorizontalAlign = ((HeaderStyle)source).HorizontalAlign;
            VerticalAlign = ((HeaderStyle)source).VerticalAlign;
            WordWrap = ((HeaderStyle)source).WordWrap;
        }

        internal override void CopyFromWithReset(NodeCellStyle source, bool loadAll = false)
        {
            base.CopyFromWithReset(source, loadAll);

            // Whether each property still held its default must be recorded before the defaults
            // are replaced; afterwards the comparison would be against the new values.
            var fontEx = !ShouldSerializeFont();
            var halignEx = !ShouldSerializeHorizontalAlign();
            var valignEx = !ShouldSerializeVerticalAlign();
            var wordWrapEx = !ShouldSerializeWordWrap();

            // The source style's current values become this style's defaults, so later
            // ShouldSerialize checks compare against the inherited values.
            defaultFont = ((HeaderStyle)source).Font;
            defaultHorzAlign = ((HeaderStyle)source).HorizontalAlign;
            defaultVertAlign = ((HeaderStyle)source).VerticalAlign;
            defaultWordWrap = ((HeaderStyle)source).WordWrap;

            // With loadAll, properties that still held their old default follow the new default;
            // properties set explicitly keep their value.
            if (loadAll && fontEx)
                ResetFont();
            if (loadAll && halignEx)
                ResetHorizontalAlign();
            if (loadAll && valignEx)
                ResetVerticalAlign();
            if (loadAll && wordWrapEx)
                ResetWordWrap();
        }

        #endregion

        #region Overridden methods

        /// <summary> 
        /// Determines whether the specified object is identical to the current object. 
        /// </summary> 
        /// <param name="obj">Object to compare with.</param> 
        /// <returns> 
        /// true if the specified object is identical to the current object; otherwise, false. 
        /// </returns> 
        public override bool Equals(object obj)
        {
            if (obj is HeaderStyle)
            {
                var off = (HeaderStyle)obj;
                // Fonts are compared by reference with ==, so two equal fonts held in different
                // objects do not make the styles equal.
                return
                  ((this.Font == off.Font) &&
                  (this.VerticalAlign == off.VerticalAlign) &&
                  (this.WordWrap == off.WordWrap) &&
                  (this.HorizontalAlign == off.HorizontalAlign) &&
                  base.Equals(obj));
            }
            else
                return base.Equals(obj);
        }

        /// <summary> 
        /// Gets the hash. 
        /// </summary> 
        /// <returns> 
        /// Hashcode of the object. 
        /// </returns> 
        public override int GetHashCode()
        {
            // Only the base hash is used, which stays consistent with Equals because equal header
            // styles also have equal base parts.
            return base.GetHashCode();
        }

        /// <summary> 
        /// A string representation of the object. 
        /// </summary> 
        /// <returns>Style compiled from appropriate properties.</returns> 
        public override string ToString()
        {
            return "Style of column header";
        }

        #endregion

        /// <summary>
        /// Both the current font and the default font are scaled, so a font left at its default
        /// still counts as default afterwards. The field is set directly, so no property change is
        /// raised; a factor of 1.5 turns a 10pt font into 15pt.
        /// </summary>
        internal void ScaleFonts(float scaleFactorFont)
        {
            _font = new Font(_font.FontFamily, ScaleFontSize(_font.Size), _font.Style, _font.Unit, _font.GdiCharSet, _font.GdiVerticalFont);
            defaultFont = new Font(defaultFont.FontFamily, ScaleFontSize(defaultFont.Size), defaultFont.Style, defaultFont.Unit, defaultFont.GdiCharSet, defaultFont.GdiVerticalFont);

            float ScaleFontSize(float value)
            {
                return value * scaleFactorFont;
            }
        }
    }
}
