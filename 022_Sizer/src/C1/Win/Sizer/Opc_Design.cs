/*
 * Models the splitter gap that follows a grid row or column while it is dragged, and wraps the
 * owning control's shared Style in two property-grid objects for border and gradient settings. A
 * Splitter is built from a band and computes the strip just past that band's far edge. It records
 * the strip's starting offset, and from then on the strip moves only along the drag axis as Shift
 * is set. The grid subtracts Extent from Shift to find how far to resize the band. Border and
 * Gradient hold no values of their own: each property reads and writes the owner's Style and then
 * asks the owner to refresh.
 */
using System;
using System.ComponentModel;
using D = System.Drawing;
using System.Windows.Forms;
using D2D = System.Drawing.Drawing2D;
using C1.Framework;
using C1.Win.Sizer.Localization;

namespace C1.Win.Sizer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Splitter : IDragInfo
    {
        private D.Rectangle area;
        private int extent;
        private ISizerItem item;
        private IDragInfo self;

        // CTOR for grid splitters
        internal Splitter(ISizerItem band)
        {
            // A null band is rejected at once, since every later step reads its position, size and
            // bounds.
            if (band == null)
                throw new ArgumentNullException("band");

            // save target objects
            this.item = band;
            // Holds this instance as IDragInfo so that the explicitly implemented Shift can be
            // read later in the constructor.
            this.self = this;

            // prospective bounds on mouse down
            int sw = band.Items.Owner.SizerControl.SplitterWidth;
            int x, y, w, h;
            // A row's splitter is a horizontal strip that spans the row's width just below it, and
            // a column's is a vertical strip just to its right. For example, a row at Position 10
            // with Size 40 and a splitter width of 4 gives a strip at Y 50 that is 4 pixels tall.
            if (this.item is Row)
            {
                x = band.Bounds.X;
                y = band.Position + band.Size;
                w = band.Bounds.Width;
                h = sw;
            }
            else
            {
                x = band.Position + band.Size;
                y = band.Bounds.Y;
                w = sw;
                h = band.Bounds.Height;
            }
            area = new D.Rectangle(x, y, w, h);
            // Extent keeps the starting offset along the drag axis (50 in the example above), so
            // it must be read only after area is built; Shift minus Extent is then the distance
            // dragged.
            this.extent = this.self.Shift;
        }

		/// <summary>
		/// Gets a reference to the <see cref="Band"/> that this <see cref="Splitter"/> represents.
		/// </summary>
		[Browsable(false)]
    	[EditorBrowsable(EditorBrowsableState.Never)]
    	public Band Band { get { return item as Band; } }

		#region ** IDragInfo

		ISizerItem IDragInfo.Item { get { return item; } }
		D.Rectangle IDragInfo.Area
		{
			get { return area; }
		}

		int IDragInfo.Extent
		{
			get { return extent; }
		}

		/// <summary>
		/// Shift is the strip's current offset along the drag axis, which is Y for rows and X for
		/// columns; setting it moves the strip without changing its size.
		/// </summary>
		int IDragInfo.Shift
		{
			get { return (item is Row) ? area.Y : area.X; }
			set
			{
				// update drag position
				if (item is Row)
					area.Y = value;
				else
					area.X = value;
			}
		}
		#endregion
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class Border : IBorderStyle
    {
        /// <summary>
        /// Values are kept in the owner's Style rather than in this object, so they are shared with
        /// the control.
        /// </summary>
        private ISizerControl owner;

        /// <summary>
        /// Internal constructor visible from other classes in the assembly.
        /// </summary>
        internal Border(ISizerControl owner)
        {
            this.owner = owner;
        }

        [C1Category("Border")]
        [DefaultValue(typeof(Corners), "0")]
		[C1Description("Border.Corners", "Gets or sets the radii of the control corners.")]
        public Corners Corners
        {
            get { return SharedStyle.Corners; }
            set { SharedStyle.Corners = value; m_DidChange(); }
        }
        [C1Category("Border")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
		[C1Description("Border.Thickness", "Gets or sets the thickness of the border around the control.")]
        public Padding Thickness
        {
            get { return SharedStyle.Border; }
            // Unlike Corners and Color, a thickness change calls ApplyLayout instead of
            // PerformLayoutPass; the grid also adds Thickness to Padding when it computes its
            // frame.
            set { SharedStyle.Border = value; owner.ApplyLayout(); }
        }
        [C1Category("Border")]
        [DefaultValue(typeof(D.Color), "Black")]
		[C1Description("Border.Color", "Gets or sets the border color.")]
        public D.Color Color
        {
            get { return SharedStyle.BorderColor; }
            set { SharedStyle.BorderColor = value; m_DidChange(); }
        }

        /// <summary>
        /// Gets the shared <see cref="Style"/> object.
        /// </summary>
        Style SharedStyle { get { return owner.Style; } }

        // fire change event
        void m_DidChange()
        {
            owner.PerformLayoutPass();
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Gradient : IGradientSettings
    {
        /// <summary>
        /// Gradient values are likewise kept in the owner's Style, which is shared with the
        /// control.
        /// </summary>
        private C1Sizer owner;

        /// <summary>
        /// Internal constructor visible from other classes in the assembly.
        /// </summary>
        internal Gradient(C1Sizer owner)
        {
            this.owner = owner;
        }

        #region ** Gradients

        [C1Category("Gradient")]
        [DefaultValue(typeof(D.Color), "Transparent")]
		[C1Description("Gradient.BackColor2", "Gets or sets the secondary color used to build the background gradient.")]
        public D.Color BackColor2
        {
            get { return SharedStyle.BackColor2; }
            set { SharedStyle.BackColor2 = value; m_DidChange(); }
        }
        [C1Category("Gradient")]
        [DefaultValue(GradientMode.Horizontal)]
		[C1Description("Gradient.Mode", "Gets or sets the type of gradient used to paint the background.")]
        public GradientMode Mode
        {
            get { return SharedStyle.GradientMode; }
            set { SharedStyle.GradientMode = value; m_DidChange(); }
        }
		[C1Category("Gradient")]
		[DefaultValue(true)]
		[C1Description("Gradient.GammaCorrection", "Gets or sets whether to apply gamma correction to the background gradient.")]
		public bool GammaCorrection
		{
			get { return SharedStyle.GammaCorrection; }
			set { SharedStyle.GammaCorrection = value; m_DidChange(); }
		}
		[C1Category("Gradient")]
        [DefaultValue(null)]
		[C1Description("Gradient.Blend", "Gets or sets the Blend object used to paint the background gradient.")]
        [TypeConverter(typeof(BlendConverter))]
        public D2D.Blend Blend
        {
            get { return SharedStyle.GradientBlend; }
            set { SharedStyle.GradientBlend = value; m_DidChange(); }
        }
		[C1Category("Gradient")]
		[DefaultValue(typeof(D.Point), "50,50")]
		[C1Description("Gradient.Center", "Gets or sets the Point that represents the center of a radial gradient background in percentage units.")]
		[TypeConverter(typeof(D.PointConverter))]
		public D.Point Center
		{
			get { return SharedStyle.GradientCenter; }
			set { SharedStyle.GradientCenter = value; m_DidChange(); }
		}

		/// <summary>
		/// Gets the <see cref="Style"/> object that is shared with the <see cref="C1Sizer"/>.
		/// </summary>
		Style SharedStyle { get { return owner.Style; } }

		// fire change event
		void m_DidChange()
        {
			// Gradient changes only invalidate the owner for a repaint, and no layout pass is run.
			owner.Invalidate();
        }
        #endregion
    }
}
