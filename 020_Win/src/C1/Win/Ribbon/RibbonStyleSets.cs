using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Runtime.InteropServices;
using C1.Framework;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Represents a collection of shared <see cref="Brush"/> objects used by a <see cref="RibbonStyle"/>.
	/// </summary>
	public class StyleBrushSet
	{
		/// <summary>
		/// Enum member names in declaration order, so index i matches the enum value i only while
		/// the enum values run 0, 1, 2 and so on. Index 0 is reserved and is never matched by name
		/// or changed by a setter.
		/// </summary>
		private static string[] g_names;
		private static int g_count;

		private RibbonStyle m_style;
		private Color[] m_colors;
		private BrushSource[] m_specBrushes;
		private Brush[] m_brushes;

		static StyleBrushSet()
		{
			g_names = Enum.GetNames(typeof(StyleBrush));
			g_count = g_names.Length;
		}

		private static bool TryGetIndex(string name, out int index)
		{
			if (!string.IsNullOrEmpty(name))
			{
				// Starts at 1 so the reserved slot 0 never resolves. A failed lookup also reports
				// index 0, so the caller cannot confuse a miss with a real entry.
				for (int i = 1; i < g_count; i++)
				{
					if (name.Equals(g_names[i], StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return true;
					}
				}
			}
			index = 0;
			return false;
		}

		/// <summary>
		/// The three arrays run in parallel and share one index per StyleBrush. A slot holds a
		/// fixed color, a BrushSource or neither, and m_brushes caches the brush built from it.
		/// </summary>
		internal StyleBrushSet(RibbonStyle style)
		{
			m_style = style;
			m_colors = new Color[g_count];
			m_specBrushes = new BrushSource[g_count];
			m_brushes = new Brush[g_count];
		}

		internal IBrushProvider CreateProvider(StyleBrush styleBrush)
		{
			return new BrushProvider(this, styleBrush);
		}

		internal IBrushProvider CreateProvider(StyleBrush styleBrush, Rectangle itemBounds)
		{
			return new BrushProvider(this, styleBrush, itemBounds);
		}

		/// <summary>
		/// Sets the color using the specified StyleBrush enumeration.
		/// </summary>
		/// <param name="styleBrush">The member of the StyleBrush enumeration corresponding to a color.</param>
		/// <param name="color">The new color.</param>
		public void SetColor(StyleBrush styleBrush, Color color)
		{
			int index = (int)styleBrush;
			// The index > 0 test keeps slot 0 unchanged. Setting the same color again does nothing
			// and sends no change notice.
			if (m_colors[index] != color && index > 0)
			{
				m_colors[index] = color;
				// A color and a source are exclusive, so the source is dropped. The cached brush
				// is disposed because it was built from the old value.
				m_specBrushes[index] = null;
				Brush b = m_brushes[index];  // existing brush needs disposal
				if (b != null)
				{
					m_brushes[index] = null;
					b.Dispose();
				}
				m_style.m_a(); // notify style of change.
			}
		}

		/// <summary>
		/// Gets a color using the specified StyleBrush enumeration.
		/// </summary>
		/// <param name="styleBrush">The member of the StyleBrush enumeration corresponding to a color.</param>
		/// <returns>The color.</returns>
		public Color GetColor(StyleBrush styleBrush)
		{
			return m_colors[(int)styleBrush];
		}

		/// <summary>
		/// Sets the Brush using the specified StyleBrush enumeration.
		/// </summary>
		/// <param name="styleBrush">The member of the StyleBrush enumeration corresponding to a Brush.</param>
		/// <param name="brush">The new Brush.</param>
		/// <remarks>Try to use a SolidBrush whenever possible: it improves performance.</remarks>
		public void SetBrush(StyleBrush styleBrush, Brush brush)
		{
			int index = (int)styleBrush;
			Brush oldBrush = m_brushes[index];
			if (oldBrush != brush && index > 0)
			{
				SolidBrush sb = brush as SolidBrush;
				// A SolidBrush keeps its color here so GetBrushColor can report it. Any other
				// brush leaves Color.Empty, and only the cached brush describes it.
				m_colors[index] = sb == null ? Color.Empty : sb.Color;
				m_specBrushes[index] = null;
				m_brushes[index] = brush;
				if (oldBrush != null)
				{
					oldBrush.Dispose();
				}
				m_style.m_a(); // notify style of change.
			}
		}

		// non public methods

		internal void SetBrushSource(StyleBrush styleBrush, BrushSource source)
		{
			int i = (int)styleBrush;
			// Equal sources are ignored, which spares a notice and the rebuild of the cached
			// brush.
			if ( !BrushSource.m_d(m_specBrushes[i], source) )
			{
				// A source replaces any fixed color. The color is cleared so GetBrush does not
				// prefer the stale color over the new source.
				m_colors[i] = Color.Empty;
				Brush brush = m_brushes[i];  // existing brush needs disposal
				if ( brush != null)
				{
					m_brushes[i] = null;
					brush.Dispose();
				}
				m_specBrushes[i] = source;
				m_style.m_a(); // notify style of change.
			}
		}

		/// <summary>
		/// Returns the Color without converting Empty color to Black.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal Color GetColor(int index)
		{
			return m_colors[index];
		}

		internal BrushSource GetBrushSource(int index)
		{
			return m_specBrushes[index];
		}

		internal Brush GetCachedBrush(int index)
		{
			return m_brushes[index];
		}

		internal void SetCachedBrush(int index, Brush brush)
		{
			m_brushes[index] = brush;
		}

		/// <summary>
		/// Slot 0 is skipped to keep the loop in step with the setters. Cached brushes are disposed
		/// because this set owns them. No change notice is sent.
		/// </summary>
		internal void ResetBrushes()
		{
			// clear all, but index 0

			for ( int i = 1; i<g_count; i++)
			{
				m_colors[i] = Color.Empty;
				m_specBrushes[i] = null;
				Brush brush = m_brushes[i];  // existing brush needs disposal
				if ( brush != null)
				{
					m_brushes[i] = null;
					brush.Dispose();
				}
			}
		}

		/// <summary>
		/// Resolves a brush lazily at draw time, so it always reflects the current state of the set
		/// rather than the state when the provider was made.
		/// </summary>
		private class BrushProvider : IBrushProvider
		{
			private StyleBrushSet m_brushSet;
			private int m_index;
			private Rectangle m_itemBounds;

			internal BrushProvider(StyleBrushSet brushSet, StyleBrush styleBrush)
			{
				m_brushSet = brushSet;
				m_index = (int)styleBrush;
			}

			internal BrushProvider(StyleBrushSet brushSet, StyleBrush styleBrush, Rectangle itemBounds)
			{
				m_brushSet = brushSet;
				m_index = (int)styleBrush;
				m_itemBounds = itemBounds;
			}

			/// <summary>
			/// True only for sources whose brush depends on bounds. GetBrush builds a new brush for
			/// each call for those, and the caller has to dispose it. Cached brushes must never be
			/// disposed by the caller.
			/// </summary>
			public bool DisposeBrushAfterUse
			{
				get
				{
					BrushSource source = m_brushSet.GetBrushSource(m_index);
					return source != null && source.xqn();
				}

			}

			public Brush GetBrush(Rectangle drawBounds)
			{
				// Lookup order: cached brush, then fixed color, then source. A new solid color
				// brush is cached for later calls.
				Brush brush = m_brushSet.GetCachedBrush(m_index);
				if ( brush != null)
				{
					return brush;
				}

				Color color = m_brushSet.GetColor(m_index);
				if ( !color.IsEmpty)
				{
					brush = new SolidBrush(color);
					m_brushSet.SetCachedBrush(m_index, brush);
					return brush;
				}
				BrushSource source = m_brushSet.GetBrushSource(m_index);
				if ( source != null)
				{
					// A source that is not bound to bounds gets one brush for the whole set, built
					// with empty bounds and cached.
					if ( !source.xqn())
					{
						brush = source.ctz(Rectangle.Empty);
						m_brushSet.SetCachedBrush(m_index, brush);
						return brush;
					}

					// Item bounds, when given, override the draw bounds. Every part of one item
					// then shares one gradient direction and extent.
					if ( m_itemBounds.Width > 0)
					{
						drawBounds = m_itemBounds;
					}
					drawBounds.Inflate(1,1);  // WPF's inflate render on right and bottom edge. Add 1 pixels to make it consistent for Gradient fill direction. 
					// Not cached, because the result depends on the bounds. DisposeBrushAfterUse
					// tells the caller to free it.
					return source.ctz(drawBounds);
				}
				else
				{
					// A slot with no brush, color or source yields null, and callers must handle
					// it.
					return null;
				}
			}

			public Color GetBrushColor()
			{
				Color color = m_brushSet.GetColor(m_index);
				if ( !color.IsEmpty)
				{
					return color;
				}

				// Only a plain color source can report one color. Gradient or other sources give
				// Color.Empty.
				ColorBrushSource colorSource = m_brushSet.GetBrushSource(m_index) as ColorBrushSource;
				if ( colorSource != null)
				{
					return colorSource.p_a;
				}
				else
				{
					return Color.Empty;
				}


			}
		}

	}

	/// <summary>
	/// Represents a collection of shared <see cref="Color"/> objects used by a <see cref="RibbonStyle"/>.
	/// </summary>
	public class StyleColorSet
	{
		private static string[] g_names;
		private static int g_count;

		private RibbonStyle m_style;
		private Color[] m_colors;
		private Brush[] m_brushes;

		static StyleColorSet()
		{
			g_names = Enum.GetNames(typeof(StyleColor));
			g_count = g_names.Length;
		}

		private static bool TryGetIndex(string name, out int index)
		{
			if (!string.IsNullOrEmpty(name))
			{
				for (int i = 1; i < g_count; i++)
				{
					if (name.Equals(g_names[i], StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return true;
					}
				}
			}
			index = 0;
			return false;
		}

		// ***** end static section *****


		internal StyleColorSet(RibbonStyle style)
		{
			m_style = style;
			m_colors = new Color[g_count];
			m_brushes = new Brush[g_count];
		}

		/// <summary>
		/// Gets or sets a color in the set.
		/// </summary>
		/// <param name="styleColor">The member of the StyleColor enumeration corresponding to a color.</param>
		/// <returns></returns>
		public Color this[StyleColor styleColor]
		{
			get
			{
				return m_colors[(int)styleColor];
			}
			set
			{
				int index = (int)styleColor;
				// Slot 0 is never written, and an equal value sends no notice. The old brush is
				// disposed because it shows the previous color.
				if (m_colors[index] != value && index > 0)
				{
					m_colors[index] = value;
					Brush b = m_brushes[index];  // existing brush needs disposal
					if (b != null)
					{
						m_brushes[index] = null;
						b.Dispose();
					}
					m_style.m_a(); // notify style of change.
				}
			}
		}

		/// <summary>
		/// Returns a shared Brush based on the color.
		/// </summary>
		/// <param name="styleColor">The member of the StyleColor enumeration corresponding to a color.</param>
		/// <returns></returns>
		public Brush GetBrush(StyleColor styleColor)
		{
			int index = (int)styleColor;
			Brush brush = m_brushes[index];
			// An empty color gives null rather than a transparent brush. Callers must check the
			// result.
			if (brush == null)
			{
				Color color = m_colors[index];  // do not convert from Empty to Transparency
				if ( !color.IsEmpty)
				{
					brush = new SolidBrush(color);
					m_brushes[index] = brush;
				}
			}
			return brush;
		}

		internal IBrushProvider CreateProvider(StyleColor styleColor)
		{
			return new ColorProvider(this, styleColor);
		}

		// ***** non public methods *****

		internal void ResetColors()
		{
			// clear all, but index 0

			for (int i = 1; i < g_count; i++)
			{
				m_colors[i] = Color.Empty;
				Brush brush = m_brushes[i];  // existing brush needs disposal
				if (brush != null)
				{
					m_brushes[i] = null;
					brush.Dispose();
				}
			}
		}

		/// <summary>
		/// Hands out the shared cached brush of the set, so DisposeBrushAfterUse is always false.
		/// </summary>
		private class ColorProvider : IBrushProvider
		{
			private StyleColorSet m_colorSet;
			private StyleColor m_styleColor;

			internal ColorProvider(StyleColorSet colorSet, StyleColor styleColor)
			{
				m_colorSet = colorSet;
				m_styleColor = styleColor;
			}

			public bool DisposeBrushAfterUse
			{
				get
				{
					return false;
				}
			}

			public Brush GetBrush(Rectangle drawBounds)
			{
				return m_colorSet.GetBrush(m_styleColor);
			}

			public Color GetBrushColor()
			{
				return m_colorSet[m_styleColor];
			}
		}
	}

	/// <summary>
	/// Represents a collection of integer constants used by a <see cref="RibbonStyle"/>.
	/// </summary>
	public class StyleConstSet
	{
		private static string[] g_names;
		private static int g_count;

		private RibbonStyle m_style;
		private int[] m_consts;

		static StyleConstSet()
		{
			g_names = Enum.GetNames(typeof(StyleConst));
			g_count = g_names.Length;
		}

		private static bool TryGetIndex(string name, out int index)
		{
			if (!string.IsNullOrEmpty(name))
			{
				for (int i = 1; i < g_count; i++)
				{
					if (name.Equals(g_names[i], StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return true;
					}
				}
			}
			index = 0;
			return false;
		}

		// ***** end static section *****


		internal StyleConstSet(RibbonStyle style)
		{
			m_style = style;
			m_consts = new int[g_count];
		}

		/// <summary>
		/// Gets or sets a constant in the RibbonStyle.
		/// </summary>
		/// <param name="styleConst">The member of the StyleConst enumeration corresponding to a constant.</param>
		/// <returns></returns>
		public int this[StyleConst styleConst]
		{
			get
			{
				return m_consts[(int)styleConst];
			}
			set
			{
				int index = (int)styleConst;
				// Negative values are clamped to 0 before the compare. Setting -5 when the value
				// is already 0 therefore does nothing and sends no notice.
				if (value < 0)
				{
					value = 0;
				}

				if (m_consts[index] != value && index > 0)
				{
					m_consts[index] = value;
					m_style.m_a(); // notify style of change.
				}
			}
		}

		// ***** non public methods *****



		internal void ResetValues()
		{
			// This also clears slot 0, which is harmless because the setter never makes that slot
			// non-zero. No change notice is sent.
			Array.Clear(m_consts, 0, g_count);
		}

	}

	/// <summary>
	/// Represents a collection of flags used by a <see cref="RibbonStyle"/>.
	/// </summary>
	public class StyleFlagSet
	{
		private static string[] g_names;
		private static int g_count;

		private RibbonStyle m_style;
		private BitArray m_flagArray;

		static StyleFlagSet()
		{
			g_names = Enum.GetNames(typeof(StyleFlag));
			g_count = g_names.Length;
		}

		private static bool TryGetIndex(string name, out int index)
		{
			if (!string.IsNullOrEmpty(name))
			{
				for (int i = 1; i < g_count; i++)
				{
					if (name.Equals(g_names[i], StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return true;
					}
				}
			}
			index = 0;
			return false;
		}

		// ***** end static section *****


		internal StyleFlagSet(RibbonStyle style)
		{
			m_style = style;
			// A bit per StyleFlag, all off to start. Slot 0 stays false because the setter skips
			// it.
			m_flagArray = new BitArray(g_count, false);
		}

		/// <summary>
		/// Gets or sets a flag in the RibbonStyle.
		/// </summary>
		/// <param name="styleFlag">The member of the StyleFlag enumeration corresponding to a flag.</param>
		/// <returns></returns>
		public bool this[StyleFlag styleFlag]
		{
			get
			{
				return m_flagArray[(int)styleFlag];
			}
			set
			{
				int index = (int)styleFlag;
				if (m_flagArray[index] != value && index > 0)
				{
					m_flagArray[index] = value;
					m_style.m_a(); // notify style of change.
				}
			}
		}

		// ***** non public methods *****

		internal void ClearFlags()
		{
			m_flagArray.SetAll(false);
		}

	}

	/// <summary>
	/// Represents a collection of font (rendering information) used by a <see cref="RibbonStyle"/>.
	/// </summary>
	public class StyleFontSet
	{
		private static string[] g_names;
		private static int g_count;

		private StyleFontDelta[] m_fontDeltas;

		static StyleFontSet()
		{
			g_names = Enum.GetNames(typeof(StyleFont));
			g_count = g_names.Length;
		}

		private static bool TryGetIndex(string name, out int index)
		{
			if (!string.IsNullOrEmpty(name))
			{
				for (int i = 1; i < g_count; i++)
				{
					if (name.Equals(g_names[i], StringComparison.OrdinalIgnoreCase))
					{
						index = i;
						return true;
					}
				}
			}
			index = 0;
			return false;
		}

		// ***** end static section *****


		internal StyleFontSet(RibbonStyle style)
		{
			// Unlike the other sets, slot 0 also gets a delta. Every index the indexer returns is
			// non-null.
			m_fontDeltas = new StyleFontDelta[g_count];
			for (int i = 0; i < g_count; i++)
			{
				m_fontDeltas[i] = new StyleFontDelta(style);
			}
		}

		/// <summary>
		/// Gets a font rendering definition in the set.
		/// </summary>
		/// <param name="styleFont">The member of the StyleFont enumeration corresponding to a font.</param>
		/// <returns></returns>
		public StyleFontDelta this[StyleFont styleFont]
		{
			get
			{
				return m_fontDeltas[(int)styleFont];
			}
		}

		internal void ResetDeltas()
		{
			for (int i = 0; i < g_count; i++)
			{
				m_fontDeltas[i].Reset();
			}
		}

	}

	/// <summary>
	/// Describes the modifications to the base font.
	/// </summary>
	public class StyleFontDelta
	{
		// ***** static section *****

		private RibbonStyle m_style;

		/// <summary>
		/// Cache from base font to derived font. The first base font lives in the two single
		/// fields, and this dictionary is only made once a second, different base font shows up.
		/// </summary>
		private Dictionary<Font, Font> m_fontDictionary;
		private Font m_nullCachedBaseFont;
		private Font m_nullCachedResultFont;

		[Flags]
		private enum FontField : int
		{
			/// <summary>
			/// Each bit marks a property that was set explicitly. A property whose bit is clear is
			/// taken from the base font in GetFont.
			/// </summary>
			None2 = 0,
			SpecificFontField = 0x01,
			FamilyNameField = 0x02,
			SizeField = 0x04,
			SizeFactorField = 0x08,
			SizeDeltaField = 0x10,
			MaxSizeField = 0x20,
			MinSizeField = 0x40,
			BoldField = 0x80,
			ItalicField = 0x100,
			StrikeoutField = 0x200,
			UnderlineField = 0x400,
		}
		private static FontFamily[] s_fontFamilies;

		static StyleFontDelta()
		{
			// A snapshot taken once per process. Fonts installed afterwards are not found by
			// GetFontFamily.
			using ( InstalledFontCollection ifc = new InstalledFontCollection())
			{
				s_fontFamilies = ifc.Families;
			}
		}

		private static FontFamily GetFontFamily(string name)
		{
			// Callers pass a non-null name, because FamilyName turns null into an empty string. An
			// empty name gives no family.
			if ( name.Length > 0)
			{
				foreach ( FontFamily ff in s_fontFamilies)
				{
					if ( name.Equals(ff.GetName(0), StringComparison.OrdinalIgnoreCase))
					{
						return ff;
					}
				}
			}
			return null;
		}

		// ***** end static section *****

		[StructLayout(LayoutKind.Auto)]
		private struct ScaleContext   // rendering modifier context
		{
			public float scaleFactorFont;
		}
		string m_familyName = string.Empty;
		float m_size = 9.0f;
		float m_minSize = Single.NaN;
		float m_maxSize = Single.NaN;
		float m_sizeFactor = 1.0f;
		float m_sizeDelta = 0.0f;
		FontStyle m_fontStyle = 0;

		internal StyleFontDelta(RibbonStyle style)
		{
			m_style = style;
		}

		internal bool IsEmpty()
		{
			return m_deltaFlags == FontField.None2;
		}
		FontField m_deltaFlags = FontField.None2;
		Font m_specificFont;

		/// <summary>
		/// Gets or sets the nearest matching system font for the <see cref="StyleFont"/>.
		/// </summary>
		public Font SpecificFont
		{
			get
			{
				return m_specificFont;
			}
			set
			{
				Font f = m_specificFont;
				// Setting null when the value is already null does nothing. Setting null otherwise
				// clears the field bit, so GetFont goes back to deltas from the base font.
				if ((f == null && value != null) ||
					(f != null && !f.Equals(value)))
				{
					m_specificFont = value;
					m_SetDelta(FontField.SpecificFontField, value != null);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the font family name to use in this style, if available.
		/// </summary>
		public string FamilyName
		{
			get
			{
				return m_familyName;
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}
				if ( !m_familyName.Equals(value, StringComparison.OrdinalIgnoreCase))
				{
					m_familyName = value;
					// The field bit is set only when the family is installed. An unknown name is
					// stored but ignored, so the base family is used.
					m_SetDelta(FontField.FamilyNameField, GetFontFamily(value) != null);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use bold font.
		/// </summary>
		public bool Bold
		{
			get
			{
				return (m_fontStyle & FontStyle.Bold) == FontStyle.Bold;
			}
			set
			{
				// The first assignment always marks the field, even when the value equals the
				// default. An explicit false then clears Bold inherited from the base font.
				if (!m_DeltaFlagsAreSet(FontField.BoldField) || Bold != value)
				{
					if (value)
					{
						m_fontStyle |= FontStyle.Bold;
					}
					else
					{
						m_fontStyle &= ~FontStyle.Bold;
					}
					m_SetDelta(FontField.BoldField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use italic font.
		/// </summary>
		public bool Italic
		{
			get
			{
				return (m_fontStyle & FontStyle.Italic) == FontStyle.Italic;
			}
			set
			{
				if (!m_DeltaFlagsAreSet(FontField.ItalicField) || Italic != value)
				{
					if (value)
					{
						m_fontStyle |= FontStyle.Italic;
					}
					else
					{
						m_fontStyle &= ~FontStyle.Italic;
					}
					m_SetDelta(FontField.ItalicField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use strikeout font.
		/// </summary>
		public bool Strikeout
		{
			get
			{
				return (m_fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout;
			}
			set
			{
				if (!m_DeltaFlagsAreSet(FontField.StrikeoutField) || Strikeout != value)
				{
					if (value)
					{
						m_fontStyle |= FontStyle.Strikeout;
					}
					else
					{
						m_fontStyle &= ~FontStyle.Strikeout;
					}
					m_SetDelta(FontField.StrikeoutField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use underline font.
		/// </summary>
		public bool Underline
		{
			get
			{
				return (m_fontStyle & FontStyle.Underline) == FontStyle.Underline;
			}
			set
			{
				if (!m_DeltaFlagsAreSet(FontField.UnderlineField) || Underline != value)
				{
					if (value)
					{
						m_fontStyle |= FontStyle.Underline;
					}
					else
					{
						m_fontStyle &= ~FontStyle.Underline;
					}
					m_SetDelta(FontField.UnderlineField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the font size for this style.
		/// </summary>
		public float Size
		{
			get
			{
				return m_size;
			}
			set
			{
				// Values outside 0.1 to 1000, NaN and infinity are silently ignored, and the
				// previous value stays.
				if (value < 0.1f || value > 1000.0f || Single.IsInfinity(value) || Single.IsNaN(value))
				{
					return;
				}
				if ( !m_DeltaFlagsAreSet(FontField.SizeField) || m_size != value)
				{
					m_size = value;
					m_SetDelta(FontField.SizeField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum allowed font size in em units for this style.
		/// </summary>
		public float MinSize
		{
			get
			{
				return m_minSize;
			}
			set
			{
				if (Single.IsNaN(value) || value < 0.1f || value > 1000.0f || Single.IsInfinity(value))
				{
					return;
				}
				if ( !m_DeltaFlagsAreSet(FontField.MinSizeField) || m_minSize != value)
				{
					m_minSize = value;
					m_SetDelta(FontField.MinSizeField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum allowed font size in em units for this style.
		/// </summary>
		public float MaxSize
		{
			get
			{
				return m_maxSize;
			}
			set
			{
				if (Single.IsNaN(value) || value < 0.1f || value > 1000.0f || Single.IsInfinity(value))
				{
					return;
				}
				if ( !m_DeltaFlagsAreSet(FontField.MaxSizeField) || m_maxSize != value)
				{
					m_maxSize = value;
					m_SetDelta(FontField.MaxSizeField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a multiplier for the font size in em units. Use it instead of the <see cref="Size"/> property to
		/// adjust the size for user scalable fonts and for adapting the size to local TwoLineText 
		/// height constraints.
		/// </summary>
		public float SizeFactor
		{
			get
			{
				return m_sizeFactor;
			}
			set
			{
				// No range check here. GetFont clamps the resulting size to 0.1 to 1000 unless
				// MinSize or MaxSize are set.
				if ( !m_DeltaFlagsAreSet(FontField.SizeFactorField) || m_sizeFactor != value)
				{
					m_sizeFactor = value;
					m_SetDelta(FontField.SizeFactorField, true);
					m_StateChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets an adjustment for the font size in em units. Use it instead of the <see cref="Size"/> property to
		/// adjust the size for user scalable fonts and for adapting the size to local TwoLineText 
		/// height constraints.
		/// </summary>
		public float SizeDelta
		{
			get
			{
				return m_sizeDelta;
			}
			set
			{
				if ( !m_DeltaFlagsAreSet(FontField.SizeDeltaField) || m_sizeDelta != value)
				{
					m_sizeDelta = value;
					m_SetDelta(FontField.SizeDeltaField, true);
					m_StateChanged();
				}
			}
		}

		// non public methods

		internal void ScaleFonts(int oldScale, int newScale)
		{
			// Cached results were built at the old scale, so all cached fonts are dropped.
			// Absolute sizes are scaled by the ratio; SizeFactor is already relative and stays as
			// it is. For example, 96 to 144 gives 1.5, so a Size of 9 becomes 13.5 and a SizeDelta
			// of 2 becomes 3.
			m_ClearDictionary();

			ScaleContext rmc = new ScaleContext { scaleFactorFont = (float)newScale / oldScale };

			if (this.m_DeltaFlagsAreSet(FontField.SpecificFontField))
			{
				// Goes through the property setter, so the field bit stays set and the caches are
				// cleared with a change notice.
				SpecificFont = new Font(SpecificFont.FontFamily, m_Multiply(SpecificFont.Size, ref rmc),
					SpecificFont.Style, SpecificFont.Unit, SpecificFont.GdiCharSet, SpecificFont.GdiVerticalFont );
			}

			if (m_DeltaFlagsAreSet(FontField.SizeField))
			{
				m_size = m_Multiply(m_size, ref rmc);
			}
			if (m_DeltaFlagsAreSet(FontField.MaxSizeField))
			{
				m_maxSize = m_Multiply(m_maxSize, ref rmc);
			}
			if (m_DeltaFlagsAreSet(FontField.MinSizeField))
			{
				m_minSize = m_Multiply(m_minSize, ref rmc);
			}
			if (m_DeltaFlagsAreSet(FontField.SizeDeltaField))
			{
				m_sizeDelta = m_Multiply(m_sizeDelta, ref rmc);
			}

		}

		/// <summary>
		/// Returns a Font based on the rendering instructions in the StyleFont.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <returns></returns>
		public Font GetFont(Font baseFont)
		{
			// A specific font wins outright, and baseFont is ignored even when it is null.
			if ( m_specificFont != null)
			{
				return m_specificFont;
			}

			if ( baseFont == null || m_deltaFlags == FontField.None2)
			{
				return baseFont;
			}

			// Fast path for the common case of one base font. Font.Equals compares by value, so
			// equal fonts hit the cache.
			if ( baseFont.Equals(m_nullCachedBaseFont))
			{
				return m_nullCachedResultFont;
			}

			Font cachedFont;
			// The dictionary is first made on the second distinct base font. Until then only the
			// single slot is used.
			if ( m_nullCachedBaseFont != null)
			{
				if ( m_fontDictionary == null)
				{
					m_fontDictionary = new Dictionary<Font, Font>();
				}
				else if (m_fontDictionary.TryGetValue(baseFont, out cachedFont))
				{
					return cachedFont;
				}
			}

			FontFamily f;

			if ( m_DeltaFlagsAreSet(FontField.FamilyNameField))
			{
				f = GetFontFamily(m_familyName);
			}
			else
			{
				f = baseFont.FontFamily;
			}

			float s;
			// An explicit Size overrides factor, delta and both limits. Otherwise, with a 9 pt
			// base, a factor of 1.2 and a delta of 1, the result is 11.8, then clamped to MinSize
			// and MaxSize, or to 0.1 to 1000 when those are unset.
			if ( m_DeltaFlagsAreSet(FontField.SizeField))
			{
				s = m_size;
			}
			else
			{
				s = baseFont.SizeInPoints;
				if ( m_DeltaFlagsAreSet(FontField.SizeFactorField))
				{
					s *= m_sizeFactor;
				}
				if ( m_DeltaFlagsAreSet(FontField.SizeDeltaField))
				{
					s += m_sizeDelta;
				}
				if ( m_DeltaFlagsAreSet(FontField.MinSizeField))
				{
					if ( s < m_minSize)
					{
						s = m_minSize;
					}
				}
				else if (s < 0.1f)
				{
					s = 0.1f;
				}
				if ( m_DeltaFlagsAreSet(FontField.MaxSizeField))
				{
					if ( s > m_maxSize)
					{
						s = m_maxSize;
					}
				}
				else if (s > 1000.0f)
				{
					s = 1000;
				}
			}
			// Each style bit that was set explicitly replaces the matching bit of the base font.
			// The other bits are inherited.
			FontStyle fs = baseFont.Style;
			if ( m_DeltaFlagsAreSet(FontField.BoldField))
			{
				fs &= ~FontStyle.Bold;
				fs |= m_fontStyle & FontStyle.Bold;
			}
			if ( m_DeltaFlagsAreSet(FontField.ItalicField))
			{
				fs &= ~FontStyle.Italic;
				fs |= m_fontStyle & FontStyle.Italic;
			}
			if ( m_DeltaFlagsAreSet(FontField.StrikeoutField))
			{
				fs &= ~FontStyle.Strikeout;
				fs |= m_fontStyle & FontStyle.Strikeout;
			}
			if ( m_DeltaFlagsAreSet(FontField.UnderlineField))
			{
				fs &= ~FontStyle.Underline;
				fs |= m_fontStyle & FontStyle.Underline;
			}

			// Some families lack some styles. Building a font with a missing style would fail, so
			// the nearest available style is used.
			if ( !f.IsStyleAvailable(fs))
			{
				fs = m_GetBestMatchingFontStyle(f,fs);
			}
			Font result = new Font(f, s, fs, GraphicsUnit.Point, 1, false);
			// Results are cached, so repeated calls return the same Font instance. Callers must
			// not dispose it.
			if ( m_nullCachedBaseFont != null)
			{
				m_fontDictionary.Add(baseFont, result);
			}
			else
			{
				m_nullCachedBaseFont = baseFont;
				m_nullCachedResultFont = result;
			}
			return result;
		}

		/// <summary>
		/// Resets (0) all changes to the style settings, so that it corresponds with the Renderer.
		/// </summary>
		public void Reset()
		{
			// When nothing was set there is nothing to do, and no change notice is sent.
			if (m_deltaFlags != FontField.None2)
			{
				m_ClearDictionary();
				m_fontDictionary = null;
				m_deltaFlags = FontField.None2;
				m_specificFont = null;
				m_familyName = string.Empty;
				m_fontStyle = 0;
				m_size = 9.0f;
				m_minSize = Single.NaN;
				m_maxSize = Single.NaN;
				m_sizeFactor = 1.0f;
				m_sizeDelta = 0.0f;
				m_style.m_a();
			}
		}

		private void m_SetDelta(FontField dfl, bool enabled)
		{
			if (enabled)
			{
				m_deltaFlags |= dfl;
			}
			else
			{
				m_deltaFlags &= ~dfl;
			}
		}

		private bool m_DeltaFlagsAreSet(FontField dfl)
		{
			return (m_deltaFlags & dfl) == dfl;
		}

		private void m_ClearDictionary()
		{
			if (m_fontDictionary != null)
			{
				m_fontDictionary.Clear();
			}
			m_nullCachedBaseFont = null;
			m_nullCachedResultFont = null;
		}

		/// <summary>
		/// Any change to a property makes every cached derived font stale, so all of them are
		/// dropped before the style is told.
		/// </summary>
		private void m_StateChanged()
		{
			m_ClearDictionary();
			m_style.m_a();
		}

		/// <summary>
		/// Keeps underline and strikeout and tries regular, italic, bold, then bold italic. Failing
		/// those it drops them too and tries the same four again. If none is available, the last
		/// try, bold italic, is returned as is.
		/// </summary>
		private static FontStyle m_GetBestMatchingFontStyle(FontFamily family, FontStyle style)
		{
			style &= ~(FontStyle.Bold | FontStyle.Italic);
			if ( !family.IsStyleAvailable(style))
			{
				style |= FontStyle.Italic;
				if ( !family.IsStyleAvailable(style))
				{
					style &= ~FontStyle.Italic;
					style |= FontStyle.Bold;
					if ( !family.IsStyleAvailable(style))
					{
						style |= FontStyle.Italic;
						if ( !family.IsStyleAvailable(style))
						{
							style = 0;
							if ( !family.IsStyleAvailable(style))
							{
								style = FontStyle.Italic;
								if ( !family.IsStyleAvailable(style))
								{
									style = FontStyle.Bold;
									if ( !family.IsStyleAvailable(style))
									{
										style |= FontStyle.Italic;
									}
								}
							}
						}
					}
				}
			}
			return style;
		}
		private static float m_Multiply(float value, ref ScaleContext rmc)
		{
			return value * rmc.scaleFactorFont;
		}
	}
}
