/*
 * Holds barcode appearance settings and delegates measuring and drawing to a BarcodeEncoderBase
 * chosen by Mode. Setting Mode replaces the encoder and fetches a fresh Options layout from it.
 * TryGetSize and DrawTo reset the scope before delegating. Sizes exchanged with the encoder are in
 * 1/300-inch units, which DrawTo and CreateMetafile convert to and from device units. CreateBitmap
 * rasterizes the metafile at the reference Graphics' resolution.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

#nullable disable
internal class ImageExporter
{
	internal const float DefaultRotation = 0f;
	internal const RenderMode DefaultMode = RenderMode.AutoRotation;
	internal const bool DefaultFlip = false;
	internal const string DefaultFontName = "Courier New";
	internal const float DefaultFontSize = 8.0f;
	internal static readonly Color DefaultForeColor = Color.Black;
	internal static readonly Color DefaultBackColor = Color.Transparent;
	/// <summary>
	/// One static font instance is shared as the initial TextFont of every exporter.
	/// </summary>
	internal static readonly Font DefaultFont = new Font(DefaultFontName, DefaultFontSize);

	private string _label;
	private float _rotation;
	private bool _flipped;
	private ToggleState _scope;
	private int _scopeIndex;
	private BarcodeLayout _options;
	private BarcodeEncoderBase _encoder;
	private Color _foreColor = DefaultForeColor;
	private Color _backColor = DefaultBackColor;
	private RenderMode _mode = RenderMode.AutoRotation;
	private Font _font = DefaultFont;

	public ImageExporter()
	{
		// Set to an out-of-range value first so that the change check in the Mode setter passes
		// and the encoder and Options get created.
		this._mode = (RenderMode)(-1);
		this.Mode = RenderMode.AutoRotation;
	}

	protected internal void SetScope(ToggleState scope, int scopeIndex)
	{
		this._scope = scope;
		this._scopeIndex = scopeIndex;
	}

	internal bool IsBarStyleEnabled
	{
		get
		{
			return this._encoder.SupportsChecksum;
		}
	}

	internal bool IsBarStyleActive
	{
		get
		{
			return this._encoder.SupportsAlternateText;
		}
	}

	internal float ScaleX
	{
		get
		{
			return this._encoder.HorizontalMargin;
		}
		set
		{
			this._encoder.HorizontalMargin = value;
		}
	}

	internal float ScaleY
	{
		get
		{
			return this._encoder.VerticalMargin;
		}
		set
		{
			this._encoder.VerticalMargin = value;
		}
	}

	/// <summary>
	/// Reports the encoder's measured size, in 1/300-inch units as CreateMetafile treats it, and
	/// returns false when measuring fails.
	/// </summary>
	public bool TryGetSize(out SizeF size)
	{
		this._scope = ToggleState.Default;
		this._scopeIndex = -1;

		return this._encoder.TryMeasure(out size);
	}

	public bool DrawTo(Graphics g, float width, float height)
	{
		this._scope = ToggleState.Default;
		this._scopeIndex = -1;

		// Converts device units to 1/300 inch: 96 units at 96 DPI becomes 300.
		width = width / g.DpiX * 300.0f;
		height = height / g.DpiY * 300.0f;

		return this._encoder.TryDraw(g, width, height);
	}

	public Image CreateMetafile(Graphics g, EmfType emfType)
	{
		SizeF size;
		if (!this.TryGetSize(out size))
			return null;

		// Converts the measured size to device pixels and adds 1 to cover truncation: 600 units at
		// 96 DPI gives 193 pixels.
		Rectangle imageRect = new Rectangle(
			0, 0, (int)(size.Width * g.DpiX / 300.0f) + 1,
			(int)(size.Height * g.DpiY / 300.0f) + 1);

		// The reference Graphics' device context sets the metafile's resolution and is released
		// right after construction.
		Metafile metafile = new Metafile(
			g.GetHdc(), imageRect, MetafileFrameUnit.Pixel, emfType);

		// Release the device context.
		g.ReleaseHdc();

		using (Graphics gm = Graphics.FromImage(metafile))
		{
			this.DrawTo(gm, 0f, 0f);
		}

		return metafile;
	}

	public Bitmap CreateBitmap(Graphics g, EmfType emfType)
	{
		Image image = CreateMetafile(g, emfType);
		if (image == null)
			return null;

		// The bitmap is tagged with the reference DPI so its physical size matches the metafile's.
		Bitmap metaBitmap = new Bitmap(image);
		metaBitmap.SetResolution(g.DpiX, g.DpiY);
		return metaBitmap;
	}

	public ToggleState Scope
	{
		get { return this._scope; }
	}

	public int ScopeIndex
	{
		get { return this._scopeIndex; }
	}

	public string Label
	{
		get { return this._label; }
		set { this._label = value; }
	}

	public float Rotation
	{
		get { return this._rotation; }
		set { this._rotation = value; }
	}

	public bool IsRotated
	{
		get
		{
			// The modulo keeps the sign, hence the Abs: 360 and -720 count as unrotated, 90 as
			// rotated, and anything within 0.01 of a full turn as unrotated.
			return Math.Abs(this._rotation % 360f) >= 0.01;
		}
	}

	public Color ForeColor
	{
		get { return this._foreColor; }
		set { this._foreColor = value; }
	}

	public Color BackColor
	{
		get { return this._backColor; }
		set { this._backColor = value; }
	}

	public RenderMode Mode
	{
		get { return this._mode; }
		set
		{
			// Assigning the current mode again keeps the existing encoder and Options; an unlisted
			// value throws ArgumentException after _mode has already changed.
			if (this._mode != value)
			{
				this._mode = value;
				switch (this._mode)
				{
					case RenderMode.AutoRotation:
						this._encoder = new DefaultRenderStrategy(this);
						break;
					case RenderMode.Two_PagePortrait:
						this._encoder = new Code39Barcode(this);
						break;
					case RenderMode.Four_PagePortrait:
						this._encoder = new Code93Encoder(this);
						break;
					case RenderMode.LandscapeLeft:
						this._encoder = new CodabarEncoder(this);
						break;
					case RenderMode.Two_PageLandscapeLeft:
						this._encoder = new Ean13Encoder(this);
						break;
					case RenderMode.Four_PageLandscapeLeft:
						this._encoder = new Ean8Encoder(this);
						break;
					case RenderMode.LandscapeRight:
						this._encoder = new TiledRenderStrategy(this);
						break;
					case RenderMode.Two_PageLandscapeRight:
						this._encoder = new PostnetBarcode(this);
						break;
					case RenderMode.Four_PageLandscapeRight:
						this._encoder = new CheckDigitBarcode(this);
						break;
					case RenderMode.Portrait_UpsideDown:
						this._encoder = new FourStateBarcode(this);
						break;
					case RenderMode.LandscapeLeft_LandscapeRight:
						this._encoder = new Gs1128Encoder(this);
						break;
					default:
						throw new ArgumentException();
				}

				// Options is replaced along with the encoder, so references taken from an earlier
				// Options no longer affect the current encoder.
				this._options = this._encoder.CreateLayout();
			}
		}
	}

	public bool IsFlipped
	{
		get { return this._flipped; }
		set { this._flipped = value; }
	}

	public Font TextFont
	{
		get { return this._font; }
		set { this._font = value; }
	}

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public BarcodeLayout Options
	{
		get { return this._options; }
	}
}

/// <summary>
/// Layout options carrying a line spacing value, which defaults to 3.125.
/// </summary>
internal class LineSpacingOptions : BarcodeLayout
{
	internal const float DefaultSpacing = 3.125f;

	private float _spacing = DefaultSpacing;

	public LineSpacingOptions()
	{
		// The spacing comes from a virtual call, so a subclass override runs before that
		// subclass's constructor body and can rely only on its field initializers.
		this._spacing = GetDefaultSpacing();
	}

	protected virtual float GetDefaultSpacing()
	{
		return LineSpacingOptions.DefaultSpacing;
	}

	public float Spacing
	{
		get { return this._spacing; }
		set { this._spacing = value; }
	}
}
