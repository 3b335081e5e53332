using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Xml;
using C1.Framework;
using C1.Win.Ribbon.Localization;


namespace C1.Win.Ribbon
{
	/// <summary>
	/// Defines options for back button of <see cref="C1BackstageView"/> control.
	/// </summary>
	[TypeConverter(typeof(GenericExpandableConverter))]
	public class BackButtonSettings
	{
		private C1BackstageView _owner;
		/// <summary>
		///  Constructor.
		/// </summary>
		internal BackButtonSettings(C1BackstageView owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the back button of <see cref="C1BackstageView"/> is enabled.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("BackButtonSettings.Enabled", "The value indicating whether the C1BackstageView back button is enabled.")]
		[DefaultValue(true)]
		public bool Enabled
		{
			// Enabled has no storage of its own; it reads and writes the owner's core back-button
			// settings, so it reflects any change made there.
			get { return Core.OwnerItem; }
			set { Core.OwnerItem = value; }
		}

		private AppMenuPane Core
		{
			get { return _owner.Core.backButtonSettings; }
		}
	}

	/// <summary>
	/// Provides settings for more button of <see cref="C1Ribbon"/> control in a simplified view state.
	/// You can use this object to customize its appearance and behavior.
	/// </summary>
	[TypeConverter(typeof(GenericExpandableConverter))]
	public class MoreButtonSettings
	{
		internal void ReadXml(XmlNode node)
		{
			// A missing "toolTip" value reads as an empty string, which matches the property's
			// default.
			ToolTip = XmlUtil.Read(node, "toolTip", "");
		}

		internal void WriteXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("moreButton");

			// The last argument is the default value, and it matches the string ReadXml falls back
			// to, so a write followed by a read gives back the same tooltip.
			XmlUtil.Write(writer, "toolTip", ToolTip, "");

			writer.WriteEndElement();
		}

		/// <summary>
		/// Restores the declared default value, an empty string, for designer reset support.
		/// </summary>
		internal void ResetToolTip()
		{
			ToolTip = string.Empty;
		}

		/// <summary>
		/// Gets or sets the ToolTip string for the button that displays the <see cref="C1Ribbon"/> in the simplified view state.
		/// </summary>
		[C1Category("Behavior")]
		[C1Description("MoreButtonSettings.ToolTip", "The ToolTip string of more button for simplified view.")]
		[DefaultValue("")]
		public string ToolTip { get; set; } = string.Empty;
	}


	/// <summary>
	/// Represents an item of <b>RibbonColorPalette</b> related to a specific color of a specific color button.
	/// </summary>
	/// <seealso cref="RibbonColorPalette">RibbonColorPalette Class</seealso>
	public class RibbonColorPaletteEntry
	{
		private RibbonColorPalette _palette;
		private Color _color;
		private string _colorName;
		private string _description;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPaletteEntry"/> class.
		/// </summary>
		/// <param name="palette"> The <see cref="RibbonColorPalette"/> that contains this entry.</param>
		/// <param name="color"> This entry's color.</param>
		internal RibbonColorPaletteEntry(RibbonColorPalette palette, Color color)
		{
			_palette = palette;
			_color = color;

			// Only named colors carry a name. An ARGB-built color gets an empty name, even when
			// its value equals a known color.
			if (color.IsNamedColor)
				_colorName = color.Name;
			else
				_colorName = string.Empty;

			_description = string.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPaletteEntry"/> class.
		/// </summary>
		/// <param name="palette"> The <see cref="RibbonColorPalette"/> that contains this entry.</param>
		/// <param name="color"> This entry's color.</param>
		/// <param name="colorName"> A name identifying the <b>Color</b>.</param>
		internal RibbonColorPaletteEntry(RibbonColorPalette palette, Color color, string colorName)
			:
			this(palette, color, colorName, string.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonColorPaletteEntry"/> class.
		/// </summary>
		/// <param name="palette"> The <see cref="RibbonColorPalette"/> that contains this entry.</param>
		/// <param name="color"> This entry's color.</param>
		/// <param name="colorName"> A name identifying the <paramref name="color"/>.</param>
		/// <param name="description"> The short description of this entry.</param>
		internal RibbonColorPaletteEntry(RibbonColorPalette palette, Color color, string colorName, string description)
		{
			// Unlike the color-only constructor, this one stores the given name and description as
			// passed, without deriving the name from the color, so null may be stored.
			_palette = palette;
			_color = color;
			_colorName = colorName;
			_description = description;
		}

		/// <summary>
		/// Gets the <see cref="RibbonColorPalette"/> that contains this entry.
		/// </summary>
		public RibbonColorPalette Palette
		{
			get { return _palette; }
		}

		/// <summary>
		/// Gets this entry's color.
		/// </summary>
		public Color Color
		{
			get { return _color; }
		}

		/// <summary>
		/// Gets a name identifying the <see cref="Color"/>.
		/// </summary>
		public string ColorName
		{
			get { return _colorName; }
		}

		/// <summary>
		/// Gets the short description of this entry.
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		/// <summary>
		/// Sets the <see cref="Color"/> of this <b>RibbonColorPaletteEntry</b> object.
		/// </summary>
		/// <param name="color"> The new <b>Color</b> of this <b>RibbonColorPaletteEntry</b>.</param>
		public void SetColor(Color color)
		{
			_color = color;

			// Resets the name to match the new color and discards any custom name set earlier,
			// following the same rule as the color-only constructor.
			if (color.IsNamedColor)
				_colorName = color.Name;
			else
				_colorName = string.Empty;
		}

		/// <summary>
		/// Sets the <see cref="Color"/> and <see cref="ColorName"/> of this <b>RibbonColorPaletteEntry</b> object.
		/// </summary>
		/// <param name="color"> The new <b>Color</b> of this <b>RibbonColorPaletteEntry</b>.</param>
		/// <param name="colorName"> The new color name of this <b>RibbonColorPaletteEntry</b>.</param>
		public void SetColor(Color color, string colorName)
		{
			_color = color;
			// The given name is stored as-is even when it differs from the color's own name.
			_colorName = colorName;
		}
	}
}
