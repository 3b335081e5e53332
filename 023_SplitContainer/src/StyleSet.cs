/*
 * Theme for the split container. The static constructor loads one PNG per button or collapse
 * glyph, choosing the variant whose resource name ends with a suffix built from ScUtil.DpiMode. It
 * then builds the shared default Instance. The instance constructor fills an array of Style
 * objects, indexed by ScStyles, with alignment, cursor and image settings, plus disabled, hot and
 * pressed variants for some elements.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.SplitContainer;

internal class StyleSet : C1.Framework.Theme
{
	#region static members

	//--------------------------------------------------------------------------------
	//
	// Constants, static members
	//

	internal static readonly StyleSet Instance;
	/// <summary>
	/// These stay null when no resource matches their suffix. When several names match, the last
	/// one listed wins.
	/// </summary>
	internal static readonly Image CloseButtonImage;
	internal static readonly Image HorizontalCollapseLargeImage;
	internal static readonly Image HorizontalCollapseSmallImage;
	internal static readonly Image VerticalCollapseLargeImage;
	internal static readonly Image VerticalCollapseSmallImage;

	internal static readonly Color SplitterColor = Color.FromArgb(255, 160, 160, 180);
	internal static readonly Color BackgroundColor = Color.FromArgb(255, 248, 248, 255);
	internal static readonly Color ShadowColor = Color.FromArgb(255, 133, 133, 150);
	internal static readonly Color HighlightColor = Color.FromArgb(255, 160, 160, 180);
	internal static readonly Color TextColor = Color.FromArgb(255, 0, 0, 0);

	// static constructor
	static StyleSet()
	{
		Assembly ass = Assembly.GetExecutingAssembly();

		string[] resourceNames = ass.GetManifestResourceNames();
		// The enum member name becomes part of the suffix, so DpiMode.Dpi144 looks for names
		// ending in ".CloseBtnDpi144.png".
		var dpiSuffix = ScUtil.DpiMode.ToString();
		string suffixCloseBtn = ".CloseBtn" + dpiSuffix + ".png";
		string suffixHCLarge = ".HCLarge" + dpiSuffix + ".png";
		string suffixHCSmall = ".HCSmall" + dpiSuffix + ".png";
		string suffixVCLarge = ".VCLarge" + dpiSuffix + ".png";
		string suffixVCSmall = ".VCSmall" + dpiSuffix + ".png";

		for (int i = 0; i < resourceNames.Length; i++)
		{
			string resourceName = resourceNames[i];
			// The else-if chain assigns each resource name to at most one image.
			if (resourceName.EndsWith(suffixCloseBtn))
			{
				CloseButtonImage = new Bitmap(ass.GetManifestResourceStream(resourceName));
			}
			else if (resourceName.EndsWith(suffixHCLarge))
			{
				HorizontalCollapseLargeImage = new Bitmap(ass.GetManifestResourceStream(resourceName));
			}
			else if (resourceName.EndsWith(suffixHCSmall))
			{
				HorizontalCollapseSmallImage = new Bitmap(ass.GetManifestResourceStream(resourceName));
			}
			else if (resourceName.EndsWith(suffixVCLarge))
			{
				VerticalCollapseLargeImage = new Bitmap(ass.GetManifestResourceStream(resourceName));
			}
			else if (resourceName.EndsWith(suffixVCSmall))
			{
				VerticalCollapseSmallImage = new Bitmap(ass.GetManifestResourceStream(resourceName));
			}
		}

		// Created last, so the images above are already loaded when the instance is built.
		Instance = new StyleSet();
	}
	#endregion static members

	#region ctor

	//--------------------------------------------------------------------------------
	//
	// ctor
	//
	public StyleSet()
	{
		// One slot per ScStyles name. The indexer casts the enum to int, which requires the values
		// to run from 0 without gaps. Slots that are never assigned stay null.
		_styles = new Style[Enum.GetNames(typeof(ScStyles)).Length];

		// These two brushes are shared by the disabled variants below.
		Brush disabledBrush = new SolidBrush(Color.FromArgb(122, 134, 153));
		Brush backDisabledBrush = new SolidBrush(Color.FromArgb(193, 193, 193));
		Style style;

		// Collapsing area
		style = new Style();
		style.HorizontalAlignment = Alignment.Center;
		style.VerticalAlignment = Alignment.Center;
		this[ScStyles.CollapsingArea] = style;

		// Collapsing handle
		style = new Style();
		style.BackImageScaling = ImageScaling.None;
		style.Cursor = Cursors.Hand;
		this[ScStyles.CollapsingHandle] = style;

		// Fixed line
		style = new Style();
		this[ScStyles.FixedLine] = style;

		// Outer panel
		style = new Style();
		this[ScStyles.OuterPanel] = style;

		// Panel header
		style = new Style();
		style.VerticalAlignment = Alignment.Near;
		style.HorizontalAlignment = Alignment.Stretch;
		this[ScStyles.PanelHeader] = style;

		// Panel header text
		style = new Style();
		style.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
		style.WordWrap = false;
		this[ScStyles.PanelHeaderText] = style;
		// The clone is taken after the base settings are made, so the disabled variant keeps them
		// and differs only in its fore brush.
		style.Disabled = style.Clone();
		style.Disabled.ForeBrush = disabledBrush;

		// Panel host
		style = new Style();
		this[ScStyles.PanelHost] = style;

		// Panel text cell
		style = new Style();
		style.VerticalAlignment = Alignment.Center;
		style.HorizontalAlignment = Alignment.Stretch;
		this[ScStyles.PanelTextCell] = style;

		// Close button cell
		style = new Style();
		style.VerticalAlignment = Alignment.Center;
		this[ScStyles.CloseButtonCell] = style;

		// Close button
		style = new Style();
		style.BackImageAlignment = ImageAlignment.Center;
		style.BackImageScaling = ImageScaling.None;
		this[ScStyles.CloseButton] = style;
		// Hot and pressed start as plain copies of the close-button style.
		style.Hot = style.Clone();
		style.Pressed = style.Clone();

		// Splitter
		style = new Style();
		this[ScStyles.Splitter] = style;
		// A disabled splitter keeps the base settings but uses the grey back brush.
		style.Disabled = style.Clone();
		style.Disabled.BackBrush = backDisabledBrush;

		// View panel
		style = new Style();
		style.HorizontalAlignment = Alignment.Stretch;
		style.VerticalAlignment = Alignment.Stretch;
		this[ScStyles.ViewPanel] = style;
	}
	#endregion ctor

	//--------------------------------------------------------------------------------
	#region other APIs

	[System.Runtime.CompilerServices.IndexerName("p_a")]
	internal Style this[ScStyles styleElement]
	{
		// An enum value outside the array's range throws IndexOutOfRangeException, and an unset
		// slot returns null.
		get { return _styles[(int)styleElement]; }
		set { _styles[(int)styleElement]=(Style) value; }
	}
	#endregion other APIs

	//--------------------------------------------------------------------------------
	#region internal implementation

	/// <summary>
	/// The component type this theme is applicable for.
	/// </summary>
	protected override string ComponentType
	{
		// Names the component type this theme applies to.
		get { return "C1SplitContainer"; } 
	}

	private Style[] _styles;
	#endregion internal implementation
}
