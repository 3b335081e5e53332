// The base of the visual style descriptors (VsdOffice2007, Office2007Style), which no file of the
// part declares, written from the descriptors that derive from it and from the renderers that
// read it: the colours of a bar, its brushes and pens.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.Command
{
    public abstract class VisualStyleDescriptor : IDisposable
    {
        private readonly IC1StyledControl _control;

        protected VisualStyleDescriptor(IC1StyledControl control)
        {
            _control = control;
            InternalReset();
        }

        /// <summary>The descriptor a styled control paints with: the Office 2007 palette, the one the tree holds.</summary>
        internal static VisualStyleDescriptor CreateStyleDescriptor(IC1StyledControl control)
        {
            return new Office2007Style(control);
        }

        internal IC1StyledControl Control => _control;

        public void Reset()
        {
            InternalReset();
            _control?.StyleDescriptorChanged();
        }

        protected virtual void InternalReset() { }

        public virtual void Dispose() { }

        public virtual Color DefaultBackColor => System.Drawing.SystemColors.Control;
        public virtual Color DefaultBackHiColor => System.Drawing.SystemColors.Highlight;
        public virtual Color DefaultForeColor => System.Drawing.SystemColors.ControlText;
        public virtual Color DefaultForeHiColor => System.Drawing.SystemColors.HighlightText;

        /// <summary>The control's own colour where it set one, else the default.</summary>
        public Color BackColor => Pick(_control?.BackColor, DefaultBackColor);
        public Color BackHiColor => Pick(_control?.BackHiColor, DefaultBackHiColor);
        public Color ForeColor => Pick(_control?.ForeColor, DefaultForeColor);
        public Color ForeHiColor => Pick(_control?.ForeHiColor, DefaultForeHiColor);
        public virtual Color ForeDisColor => System.Drawing.SystemColors.GrayText;

        public virtual Color DefaultPageCaptionForeColor => DefaultForeColor;
        public virtual Color SpecialPageCaptionForeColor => DefaultForeColor;
        public virtual Color DefaultPageBackColor => DefaultBackColor;
        public virtual Color SpecialPageBackColor => DefaultBackColor;
        public virtual Color DefaultPageArrowColor => DefaultForeColor;
        public virtual Color DefaultPageArrowColorHot => DefaultForeColor;
        public virtual Color DefaultPageArrowColorPressed => DefaultForeColor;
        public virtual Color SpecialPageArrowColor => DefaultForeColor;
        public virtual Color SpecialPageArrowColorHot => DefaultForeColor;
        public virtual Color SpecialPageArrowColorPressed => DefaultForeColor;

        private static Color Pick(Color? own, Color fallback)
        {
            return own.HasValue && !own.Value.IsEmpty ? own.Value : fallback;
        }

        public Brush CreateBrush(Color color) => new SolidBrush(color);

        public Brush CreateForeBrush(Color color) => new SolidBrush(color);

        public Pen CreatePen(Color color) => new Pen(color);

        public Pen CreatePen(Color color, float width) => new Pen(color, width);

        /// <summary>The background image of the bar.</summary>
        public Image BackImage => _control?.Control?.BackgroundImage;

        /// <summary>The bar shows its background image in the image column of its menus too.</summary>
        public bool BackImageInImageBar => (_control as C1ToolBar)?.BackImageInImageBar ?? (_control as C1MainMenu)?.BackImageInImageBar ?? false;

        /// <summary>The main menu takes the look of the merged child form's menu.</summary>
        internal void m_e(VisualStyleDescriptor source, Color back, Color fore, Color backHi, Color foreHi, System.Windows.Forms.ImageLayout layout, Image image)
        {
            if (_control is C1MainMenu menu)
            {
                menu.BackColor = back;
                menu.ForeColor = fore;
                menu.BackHiColor = backHi;
                menu.ForeHiColor = foreHi;
                menu.BackgroundImageLayout = layout;
                menu.BackgroundImage = image;
            }
            Reset();
        }

        /// <summary>A top-down gradient from the first colour to the second (vertical when the flag is false).</summary>
        public Brush CreateBrush(Color top, Color bottom, Rectangle r, bool horizontal)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return new SolidBrush(top);
            return new LinearGradientBrush(r, top, bottom, horizontal ? 0f : 90f);
        }

        /// <summary>A gradient through the colours at the given relative positions (0..1).</summary>
        public Brush CreateBrush(Color[] colors, float[] positions, Rectangle r, bool horizontal)
        {
            if (colors == null || colors.Length == 0)
                return new SolidBrush(DefaultBackColor);
            if (colors.Length == 1 || r.Width <= 0 || r.Height <= 0)
                return new SolidBrush(colors[0]);
            LinearGradientBrush brush = new LinearGradientBrush(r, colors[0], colors[colors.Length - 1], horizontal ? 0f : 90f);
            if (positions != null && positions.Length == colors.Length)
                brush.InterpolationColors = new ColorBlend { Colors = colors, Positions = positions };
            return brush;
        }

        internal Brush CreateTopDownBrush(VsdOffice2007.BtnColors colors, Rectangle r, bool horizontal)
        {
            return CreateBrush(colors.TopDownColors, colors.TopDownPositions, r, horizontal);
        }
    }
}
