/*
 * Bundle of text, color, border, spacing, font, alignment and image settings for a flow element,
 * plus caption, header, footer and fallback sub-styles. Most setters act only when the value
 * changes and then call EnsureUnlocked, which throws for a locked style; locking spreads to the
 * sub-styles. Alignment, wrapping, clipping, trimming and direction live in a StringFormat whose
 * flags the setters edit. The spacing helpers pad, unpad, grow or shrink rectangles and sizes by
 * the outer, inner and base spacings together.
 */
using System;
using C1.Util;
using Color = System.Drawing.Color;
using RectangleF = System.Drawing.RectangleF;
using SizeF = System.Drawing.SizeF;

internal class TextStyle
{
	private readonly FlowLayout _layout;
	private string _text;
	private bool _locked;
	private Color _foreground;
	private Color _backColor;
	private Thickness _baseSpacing;
	private Thickness _effectiveBaseSpacing;
	private Thickness _innerSpacing;
	private Thickness _effectiveInnerSpacing;
	private Thickness _outerSpacing;
	private Thickness _effectiveOuterSpacing;
	private Font _font;
	private float _fontLineHeight;
	private bool _autoSize;
	private HorizontalAlignment _horAlignment;
	private VerticalAlignment _vertAlignment;
	private ContentAlignment _contAlignment;
	private ImageScaling _imageScaling;
	private string _formatString;
	private GrapeCity.Documents.Drawing.Image _image;
	private ContentAlignment _imageAlignment;
	private ImageScaling _imageFit;
	private SizeF _preferredSize;
	private float _rotation;
	private Background _background;
	private ByteState _direction;
	private StringFormat _format;
	private GrapeCity.Documents.Text.TextDecorations _decoration;
	private FlagSet _shape;
	private bool _rightToLeft;
	private bool _shrink;
	private IFlowElement _parent;
	private bool _hidden;
	private Thickness _padding;
	private bool _shrinkToFit;
	private TextStyle _captionStyle;
	private TextStyle _headerStyle;
	private TextStyle _footerStyle;
	private TextStyle _fallbackStyle;
	/// <summary>
	/// Shared by every TextStyle; the first style built while it is null and a layout is known
	/// claims it.
	/// </summary>
	private static TextStyle _defaultCache;
	public const float DefaultGap = 3f;
	/// <summary>
	/// -1 marks that no minimum is set.
	/// </summary>
	private float _minWidth = -1f;
	private float _minHeight = -1f;

	/// <summary>
	/// The layout comes from the argument, else from a FlowLayout parent, else from a RenderElement
	/// parent's Theme; any other parent leaves Layout null.
	/// </summary>
	internal TextStyle(IFlowElement parent, FlowLayout layout = null)
	{
		_parent = parent;
		if (layout != null)
		{
			_layout = layout;
		}
		else
		{
			var flowLayout = parent as FlowLayout;
			if (flowLayout != null)
			{
				_layout = flowLayout;
			}
			else
			{
				var element = parent as RenderElement;
				if (element != null)
					_layout = element.Theme;
			}
		}
		if (_defaultCache == null && Layout != null)
		{
			// The default style also becomes the layout's Parent, gets Arial 12 regular in black,
			// and is locked, so later guarded changes to it throw.
			_defaultCache = Layout.Parent = this;
			_defaultCache.TextFont = Font.Create("Arial", 12f, FontStyle.Regular);
			_defaultCache.ForeColor = Color.Black;
			_defaultCache.Locked = true;
		}
		_format = StringFormat.GenericDefault;
		// Clearing NoClip means Clipping reads true for a new style.
		_format.FormatFlags &= ~StringFormatFlags.LineLimit;
		_format.FormatFlags &= ~StringFormatFlags.NoClip;
		_imageFit = ImageScaling.TileStretch;
		_formatString = String.Empty;
		// A style whose parent is the layout itself skips these border, size and spacing defaults.
		if ((object)parent != _layout)
		{
			BorderColor = Color.Black;
			SidesStyle = IntCode.Code9;
			ImageFit = ImageScaling.TileStretch;
			MinWidth = MinHeight = -1f;
			Clipping = true;
			Thickness spacing;
			// With right-to-left still off, the spacing setters fill the effective fields with the
			// same values.
			InnerSpacing = spacing = OuterSpacing = Thickness.Empty;
			BaseSpacing = spacing;
			Background = Background.Empty;
		}
	}

	public FlowLayout Layout
	{
		get { return _layout; }
	}

	public IFlowRendering Rendering
	{
		get { return _layout.FlowRendering; }
	}

	public string Text
	{
		get { return _text; }
		set { _text = value; }
	}

	public IFlowElement Parent
	{
		get { return _parent; }
	}

	public bool Locked
	{
		get { return _locked; }
		// The lock spreads to whichever sub-styles are set; setting Locked itself is never
		// blocked.
		set
		{
			_locked = value;
			if (_captionStyle != null)
				_captionStyle.Locked = value;
			if (_headerStyle != null)
				_headerStyle.Locked = value;
			if (_fallbackStyle != null)
				_fallbackStyle.Locked = value;
			if (_footerStyle != null)
				_footerStyle.Locked = value;
		}
	}

	public bool RightToLeft
	{
		get { return _rightToLeft; }
		set
		{
			if (_rightToLeft != value)
			{
				_rightToLeft = value;
				EnsureUnlocked();
			}
		}
	}

	public GrapeCity.Documents.Text.TextDecorations TextDecorations
	{
		get { return _decoration; }
		set
		{
			if (_decoration != value)
			{
				_decoration = value;
				EnsureUnlocked();
			}
		}
	}

	public Color ForeColor
	{
		get { return _foreground; }
		set
		{
			if (_foreground != value)
			{
				_foreground = value;
				EnsureUnlocked();
			}
		}
	}

	public Color BackColor
	{
		get { return _backColor; }
		set
		{
			if (_backColor != value)
			{
				_backColor = value;
				EnsureUnlocked();
			}
		}
	}

	public GrapeCity.Documents.Drawing.Image BackgroundImage
	{
		get { return _image; }
		set
		{
			if ((object)_image != (object)value)
			{
				_image = value;
				EnsureUnlocked();
			}
		}
	}

	public ContentAlignment ImageAlignment
	{
		get { return _imageAlignment; }
		set
		{
			if (_imageAlignment != value)
			{
				_imageAlignment = value;
				EnsureUnlocked();
			}
		}
	}

	public ImageScaling ImageFit
	{
		get { return _imageFit; }
		set
		{
			if (_imageFit != value)
			{
				_imageFit = value;
				EnsureUnlocked();
			}
		}
	}

	public Thickness Padding
	{
		get { return _padding; }
		set
		{
			if (_padding != value)
			{
				_padding = value;
				EnsureUnlocked();
			}
		}
	}

	public Thickness EffectivePadding
	{
		get
		{
			// Right-to-left styles report the padding mirrored, computed on each read.
			if (!_rightToLeft)
			{
				return _padding;
			}
			return _padding.Mirror();
		}
	}

	public IntCode SidesStyle
	{
		get
		{
			// Returns the common style when all four sides match, else Code6.
			if (TopStyle == BottomStyle && RightStyle == LeftStyle && TopStyle == RightStyle)
			{
				return TopStyle;
			}
			return IntCode.Code6;
		}
		set
		{
			RightStyle = LeftStyle = value;
			TopStyle = BottomStyle = value;
		}
	}

	public IntCode TopStyle { get; set; }
	public IntCode RightStyle { get; set; }
	public IntCode BottomStyle { get; set; }
	public IntCode LeftStyle { get; set; }

	public bool HasBorder
	{
		// True when any side color has nonzero alpha, even if the sides differ.
		get { return TopColor.A > 0 || BottomColor.A > 0 || RightColor.A > 0 || LeftColor.A > 0; }
	}

	public Color BorderColor
	{
		get
		{
			// Mixed side colors read as Transparent, so reading BorderColor and writing it back
			// would set all four sides to Transparent.
			if (TopColor == BottomColor && RightColor == LeftColor && TopColor == RightColor)
			{
				return TopColor;
			}

			return Color.Transparent;
		}
		set
		{
			RightColor = LeftColor = value;
			TopColor = BottomColor = value;
		}
	}

	public Color TopColor { get; set; }
	public Color RightColor { get; set; }
	public Color BottomColor { get; set; }
	public Color LeftColor { get; set; }

	public bool Visible { get; set; }

	public Font TextFont
	{
		get { return _font; }
		set
		{
			// Compared by reference, so assigning an equal but distinct font still recomputes the
			// line height.
			if ((object)_font != (object)value)
			{
				_font = value;
				// A null font, or one with no metrics, leaves FontHeight at 0.
				_fontLineHeight = 0;
				if (value != null)
				{
					var metrics = value.GetOrLoadSubSet();
					if (metrics != null)
					{
						//calculate general line height 
						int lineHeight = metrics.ExternalLeading + metrics.Height;
						if (metrics.ExternalLeading == 0 &&
							metrics.InternalLeading > metrics.XHeight)
						{
							lineHeight = metrics.Height - metrics.InternalLeading;
						}

						_fontLineHeight = value.Size * lineHeight / 1000f;
					}
				}
				EnsureUnlocked();
			}
		}
	}

	public float FontHeight
	{
		get { return _fontLineHeight; }
	}

	public FlagSet Shape
	{
		get { return _shape; }
		set { _shape = value; }
	}

	public Thickness OuterSpacing
	{
		get { return _outerSpacing; }
		set
		{
			if (_outerSpacing != value)
			{
				_outerSpacing = value;
				// The mirrored copy reflects RightToLeft at the moment of assignment, so set
				// RightToLeft before the spacings.
				_effectiveOuterSpacing = _rightToLeft ? value.Mirror() : value;
			}
		}
	}

	public Thickness EffectiveOuterSpacing
	{
		get { return _effectiveOuterSpacing; }
	}

	public Thickness InnerSpacing
	{
		get { return _innerSpacing; }
		set
		{
			if (_innerSpacing != value)
			{
				_innerSpacing = value;
				// The same order rule as OuterSpacing applies.
				_effectiveInnerSpacing = _rightToLeft ? value.Mirror() : value;
			}
		}
	}

	public Thickness EffectiveInnerSpacing
	{
		get { return _effectiveInnerSpacing; }
	}

	public Background Background
	{
		get { return _background; }
		set
		{
			if (_background != value)
			{
				_background = value;
				EnsureUnlocked();
			}
		}
	}

	public Thickness BaseSpacing
	{
		get { return _baseSpacing; }
		set
		{
			if (_baseSpacing != value)
			{
				_baseSpacing = value;
				_effectiveBaseSpacing = _rightToLeft ? value.Mirror() : value;
				EnsureUnlocked();
			}
		}
	}

	public Thickness EffectiveBaseSpacing
	{
		get { return _effectiveBaseSpacing; }
	}

	public bool Shrink
	{
		get { return _shrink; }
		set { _shrink = value; }
	}

	public ByteState Direction
	{
		get { return _direction; }
		set
		{
			if (value != _direction)
			{
				_direction = value;
				// Off clears both the right-to-left and vertical flags; any other value sets both
				// together.
				var mask = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
				_format.FormatFlags = (value == ByteState.Off)
					? _format.FormatFlags & ~mask
					: _format.FormatFlags | mask;
				EnsureUnlocked();
			}
		}
	}

	public StringFormat Format
	{
		get { return _format; }
	}

	public bool WordWrap
	{
		// Wrapping is on whenever NoWrap is absent from the flags.
		get { return (_format.FormatFlags & StringFormatFlags.NoWrap) == 0; }
		set
		{
			if (WordWrap != value)
			{
				_format.FormatFlags = value
					? _format.FormatFlags & ~StringFormatFlags.NoWrap
					: _format.FormatFlags | StringFormatFlags.NoWrap;
				EnsureUnlocked();
			}
		}
	}

	public StringTrimming Trimming
	{
		get { return _format.Trimming; }
		set
		{
			if (_format.Trimming != value)
			{
				_format.Trimming = value;
				EnsureUnlocked();
			}
		}
	}

	public string FormatString
	{
		get { return _formatString; }
		set
		{
			// Null is stored as an empty string, so FormatValue can test its Length.
			if (value == null)
				value = String.Empty;
			if (_formatString != value)
			{
				_formatString = value;
				EnsureUnlocked();
			}
		}
	}

	public float Rotation
	{
		get { return _rotation; }
		set
		{
			if (_rotation != value)
			{
				_rotation = value;
				EnsureUnlocked();
			}
		}
	}

	public SizeF Size
	{
		get { return _preferredSize; }
		set
		{
			if (_preferredSize != value)
			{
				_preferredSize = value;
				EnsureUnlocked();
			}
		}
	}

	public float MinWidth
	{
		get { return _minWidth; }
		set
		{
			if (_minWidth != value)
			{
				_minWidth = value;
				EnsureUnlocked();
			}
		}
	}

	public float MinHeight
	{
		get { return _minHeight; }
		set
		{
			if (_minHeight != value)
			{
				_minHeight = value;
				EnsureUnlocked();
			}
		}
	}

	public bool Clipping
	{
		get { return (_format.FormatFlags & StringFormatFlags.NoClip) == 0; }
		set
		{
			if (Clipping != value)
			{
				_format.FormatFlags = value
					? _format.FormatFlags & ~StringFormatFlags.NoClip
					: _format.FormatFlags | StringFormatFlags.NoClip;
				EnsureUnlocked();
			}
		}
	}

	public bool AutoSize
	{
		get { return _autoSize; }
		set
		{
			if (_autoSize != value)
			{
				_autoSize = value;
				EnsureUnlocked();
			}
		}
	}

	public HorizontalAlignment HorizontalAlign
	{
		get { return _horAlignment; }
		set
		{
			if (_horAlignment != value)
			{
				_horAlignment = value;
				switch (value)
				{
					case HorizontalAlignment.Left:
						// Left and Right are swapped in the StringFormat when right-to-left is on
						// at assignment time, while the getter returns the value as given.
						_format.Alignment = _rightToLeft ? HorizontalAlignment.Right : HorizontalAlignment.Left;
						break;

					case HorizontalAlignment.Right:
						_format.Alignment = _rightToLeft ? HorizontalAlignment.Left : HorizontalAlignment.Right;
						break;

					default:
						_format.Alignment = value;
						break;
				}
				EnsureUnlocked();
			}
		}
	}

	public VerticalAlignment VerticalAlign
	{
		get { return _vertAlignment; }
		set
		{
			if (_vertAlignment != value)
			{
				// The vertical alignment is stored both here and as the StringFormat line
				// alignment.
				_vertAlignment = _format.LineAlignment = value;
				EnsureUnlocked();
			}
		}
	}

	public ContentAlignment ContentPlacement
	{
		get { return _contAlignment; }
		set
		{
			if (_contAlignment != value)
			{
				// ContentPlacement and ContentPosition share this field, so setting one changes
				// the other.
				_contAlignment = value;
				EnsureUnlocked();
			}
		}
	}

	public bool ShrinkToFit
	{
		get { return _shrinkToFit; }
		set
		{
			if (_shrinkToFit != value)
			{
				_shrinkToFit = value;
				EnsureUnlocked();
			}
		}
	}

	public ContentAlignment ContentPosition
	{
		get { return _contAlignment; }
		set
		{
			if (_contAlignment != value)
			{
				_contAlignment = value;
				EnsureUnlocked();
			}
		}
	}

	public ImageScaling ImageFitMode
	{
		get { return _imageScaling; }
		set
		{
			// This field is separate from ImageFit; the two are not linked.
			if (_imageScaling != value)
			{
				_imageScaling = value;
				EnsureUnlocked();
			}
		}
	}

	public bool Hidden
	{
		get { return _hidden; }
		set
		{
			if (_hidden != value)
			{
				_hidden = value;
				EnsureUnlocked();
			}
		}
	}

	/// <summary>
	/// The FlowLayout constructor clears this before it builds its root style.
	/// </summary>
	public static TextStyle Default
	{
		get { return _defaultCache; }
		internal set { _defaultCache = value; }
	}

	public TextStyle CaptionStyle
	{
		get { return _captionStyle; }
		set
		{
			if ((object)_captionStyle != (object)value)
			{
				_captionStyle = value;
				EnsureUnlocked();
			}
		}
	}

	public TextStyle HeaderStyle
	{
		get { return _headerStyle; }
		set
		{
			if ((object)_headerStyle != (object)value)
			{
				_headerStyle = value;
				EnsureUnlocked();
			}
		}
	}

	public TextStyle FooterStyle
	{
		get { return _footerStyle; }
		set
		{
			if ((object)_footerStyle != (object)value)
			{
				_footerStyle = value;
				EnsureUnlocked();
			}
		}
	}

	public TextStyle FallbackStyle
	{
		get { return _fallbackStyle; }
		set
		{
			if ((object)_fallbackStyle != (object)value)
			{
				_fallbackStyle = value;
				EnsureUnlocked();
			}
		}
	}

	/// <summary>
	/// Sets the given font, or TextFont when null, on the rendering and returns the height of a
	/// measured "X"; the rendering keeps that font afterwards.
	/// </summary>
	public float MeasureHeight(Font font = null)
	{
		((IRendering)Rendering).SetFont(font ?? TextFont);
		var size = ((IRendering)Rendering).MeasureString("X", 0d);
		return (float) size.Item2;
	}

	public RectangleF PadRect(RectangleF rc)
	{
		// Spacings are applied outer, then inner, then base, each told whether the style is
		// right-to-left.
		rc = _outerSpacing.NApply(rc, _rightToLeft);
		rc = _innerSpacing.NApply(rc, _rightToLeft);
		rc = _baseSpacing.NApply(rc, _rightToLeft);
		return rc;
	}

	public SizeF ExpandSize(SizeF total)
	{
		return ExpandDimensions(total.Width, total.Height);
	}

	public SizeF ExpandDimensions(float width, float height)
	{
		// All three spacings add up; width 100 with horizontal outer 4, base 2 and inner 6 gives
		// 112.
		width += _outerSpacing.Horizontal + _baseSpacing.Horizontal + _innerSpacing.Horizontal;
		height += _outerSpacing.Vertical + _baseSpacing.Vertical + _innerSpacing.Vertical;
		return new SizeF(width, height);
	}

	public float ExpandWidth(float width)
	{
		return width + _outerSpacing.Horizontal + _baseSpacing.Horizontal + _innerSpacing.Horizontal;
	}

	public float ExpandHeight(float height)
	{
		return height + _outerSpacing.Vertical + _baseSpacing.Vertical + _innerSpacing.Vertical;
	}

	public RectangleF UnpadRect(RectangleF rc)
	{
		// Removes the spacings in the same order PadRect applies them.
		rc = _outerSpacing.NRemove(rc, _rightToLeft);
		rc = _innerSpacing.NRemove(rc, _rightToLeft);
		rc = _baseSpacing.NRemove(rc, _rightToLeft);
		return rc;
	}

	public SizeF ShrinkSize(SizeF rc)
	{
		return ShrinkDimensions(rc.Width, rc.Height);
	}

	public SizeF ShrinkDimensions(float width, float height)
	{
		width -= _outerSpacing.Horizontal + _baseSpacing.Horizontal + _innerSpacing.Horizontal;
		height -= _outerSpacing.Vertical + _baseSpacing.Vertical + _innerSpacing.Vertical;
		// Results are clamped at zero, so width 10 less 12 of spacing gives 0; the Expand methods
		// do not clamp.
		return new SizeF(Math.Max(width, 0), Math.Max(height, 0));
	}

	public float ShrinkWidth(float width)
	{
		width -= _outerSpacing.Horizontal + _baseSpacing.Horizontal + _innerSpacing.Horizontal;
		return Math.Max(width, 0);
	}

	public float ShrinkHeight(float height)
	{
		height -= _outerSpacing.Vertical + _baseSpacing.Vertical + _innerSpacing.Vertical;
		return Math.Max(height, 0);
	}

	public TextStyle CloneFor(IFlowElement parent, bool noElements = false)
	{
		// MemberwiseClone is shallow, so sub-styles and images are shared until replaced below.
		var io = (TextStyle) MemberwiseClone();
		// This assigns the parent on the clone; the source style keeps its own parent.
		io._parent = parent;
		// The StringFormat is cloned so flag changes on the copy do not reach the source.
		io._format = _format.Clone();
		// Unlocking comes before the resets below, whose guarded setters would otherwise throw on
		// a copy of a locked style.
		io.Locked = false;
		if (noElements)
		{
			io.InnerSpacing = default(Thickness);
			io.BaseSpacing = default(Thickness);
			io.OuterSpacing = default(Thickness);
			io.BackgroundImage = null;
			io.Visible = false;
			io.Rotation = 0f;
			io.Background = new Background(0);
		}
		// Sub-styles are cloned for the new parent only when the source has no parent; otherwise
		// the copy keeps sharing them.
		if (_parent == null)
		{
			if (io.CaptionStyle != null)
				io.CaptionStyle = io.CaptionStyle.CloneFor(parent, false);
			if (io.HeaderStyle != null)
				io.HeaderStyle = io.HeaderStyle.CloneFor(parent, false);
			if (io.FooterStyle != null)
				io.FooterStyle = io.FooterStyle.CloneFor(parent, false);
			if (io.FallbackStyle != null)
				io.FallbackStyle = io.FallbackStyle.CloneFor(parent, false);
		}
		return io;
	}

	/// <summary>
	/// Strings return unchanged; other IFormattable values use FormatString with the current
	/// culture when it is set, so 3.5 with "0.00" gives "3.50" in a culture with a dot separator;
	/// null gives an empty string.
	/// </summary>
	public string FormatValue(object text)
	{
		var s1 = text as string;
		if (s1 != null)
			return s1;
		var s2 = text as IFormattable;
		if (s2 != null && FormatString.Length > 0)
		{
			return s2.ToString(FormatString, System.Globalization.CultureInfo.CurrentCulture);
		}
		if (text == null)
			return String.Empty;
		return text.ToString();
	}

	/// <summary>
	/// Every guarded setter calls this, so a locked style such as Default makes them throw.
	/// </summary>
	internal void EnsureUnlocked()
	{
		if (_locked)
			throw new Exception("Cannot change locked style.");
	}

	[System.ComponentModel.Browsable(false)]
	public bool IsUnset()
	{
		// Returns false only when this style and all four sub-styles are missing or not visible; a
		// visible caption, header or footer falls through to true.
		if (!Visible)
		{
			if (CaptionStyle == null || !CaptionStyle.Visible)
				if (HeaderStyle == null || !HeaderStyle.Visible)
					if (FooterStyle == null || !FooterStyle.Visible)
						return FallbackStyle != null && FallbackStyle.Visible;
		}
		return true;
	}
}
