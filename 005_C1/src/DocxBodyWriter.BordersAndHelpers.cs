/*
 * Serializes border settings into WordprocessingML XML and maps library enums, numbers, colors,
 * dates, part paths and image encodings to the strings DOCX markup expects. WriteBorders is the
 * only instance member: it writes one border container element through an XmlWriter and calls
 * ToBorderStyle and ToColor for every edge it emits. The other helpers are static and side-effect
 * free, except the two zip helpers, which move the given stream's position before handing it to
 * the archive. Most converters fall back to a neutral string ("none", "clear", "png" or the empty
 * string) for enum values they do not list.
 */
using System;

using System.Collections.Generic;

using System.Drawing;

using System.Text;

using System.Xml;

using C1.Word;

using C1.Word.Objects;

using C1.Word.Canvas;



using System.Globalization;

using C1.Zip;

using System.IO;


using System.Threading.Tasks;



/// <summary />
internal partial class DocxBodyWriter
{
	/// <summary>
	/// Writes a border container named s1 holding top, bottom, left, right, insideH, insideV and,
	/// for diagonal-capable objects, tr2bl and tl2br children. When bd is a cell, an edge with zero
	/// width falls back to the cell's row and then to the cell's OwnerDocument, but only where that
	/// edge lies on the outside of the table. When bdNil is true, an outer edge with no width and
	/// no style is still written with val="nil"; the inside and diagonal children ignore bdNil.
	/// </summary>
	void WriteBorders(System.Xml.XmlWriter xmlw, string s1, C1.Word.Objects.RtfBorderObject bd, bool bdNil)
	{
		const string wordNs = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

		// Null unless bd is a table cell; every row and owner fallback below is skipped when this
		// is null.
		C1.Word.Objects.RtfCell cell = bd as C1.Word.Objects.RtfCell;

		// With no own edge width and bdNil false, a non-cell writes nothing at all. A cell still
		// writes a container if its row or owner has any edge width, so the inherited borders can
		// be emitted.
		if (!bdNil && bd.TopBorderWidth <= 0 && bd.BottomBorderWidth <= 0 && bd.LeftBorderWidth <= 0 && bd.RightBorderWidth <= 0)
		{
			if (cell == null)
				return;
			if (!bdNil && cell.Row.TopBorderWidth <= 0 && cell.Row.BottomBorderWidth <= 0 && cell.Row.LeftBorderWidth <= 0 && cell.Row.RightBorderWidth <= 0 &&
				cell.OwnerDocument.TopBorderWidth <= 0 && cell.OwnerDocument.BottomBorderWidth <= 0 && cell.OwnerDocument.LeftBorderWidth <= 0 && cell.OwnerDocument.RightBorderWidth <= 0)
				return;
		}

		// Once opened here, the container is written even if every edge test below fails, which
		// leaves an empty element.
		xmlw.WriteStartElement(s1, wordNs);

		float w32;
		RtfBorderObject bdObj = bd;

		// The top edge inherits from the row first; the owner's top is used only for a cell in row
		// 0, so inner rows do not repeat the outer table edge.
		if (bdObj.TopBorderWidth == 0 && cell != null)
			bdObj = cell.Row.TopBorderWidth > 0 ? cell.Row : (cell.Row.Index == 0 ? cell.OwnerDocument : bdObj);
		// A style other than None is enough to emit the edge even at zero width; ToBorderStyle
		// maps Undefined to "single", so such an edge still draws.
		if (bdNil || bdObj.TopBorderWidth > 0 || bdObj.TopBorderStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("top", wordNs);
			if (bdObj.TopBorderWidth > 0 || bdObj.TopBorderStyle != C1.Word.RtfBorderStyle.None)
			{
				// Widths are multiplied by 8 to give w:sz in eighths of a point, e.g. a 1.5 pt
				// border gives sz="12".
				w32 = 8 * bdObj.TopBorderWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.TopBorderStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Spacing is rounded to a whole number because w:space takes integer points; 2.6
				// becomes "3".
				xmlw.WriteAttributeString("w", "space", wordNs, ((int)System.Math.Round(bdObj.TopSpace)).ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Opaque black is passed as the default, so a black border is written as
				// color="auto" rather than an explicit value.
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.TopBorderColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));
			}
			else
				xmlw.WriteAttributeString("w", "val", wordNs, "nil");
			xmlw.WriteEndElement();
		}

		// Each edge starts again from bd, because the previous edge may have replaced bdObj with
		// the row or owner.
		bdObj = bd;

		// The bottom edge uses the owner only for the last row, where Index equals Rows.Count - 1.
		if (bdObj.BottomBorderWidth == 0 && cell != null)
			bdObj = cell.Row.BottomBorderWidth > 0 ? cell.Row : (cell.Row.Index == cell.OwnerDocument.Rows.Count - 1 ? cell.OwnerDocument : bdObj);
		if (bdNil || bdObj.BottomBorderWidth > 0 || bdObj.BottomBorderStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("bottom", wordNs);
			if (bdObj.BottomBorderWidth > 0 || bdObj.BottomBorderStyle != C1.Word.RtfBorderStyle.None)
			{
				w32 = 8 * bdObj.BottomBorderWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.BottomBorderStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "space", wordNs, ((int)System.Math.Round(bdObj.BottomSpace)).ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.BottomBorderColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));
			}
			else
				xmlw.WriteAttributeString("w", "val", wordNs, "nil");
			xmlw.WriteEndElement();
		}

		bdObj = bd;

		// Only the first cell of a row inherits a left edge; if the row has no left width it takes
		// the owner's, even when that is also zero.
		if (bdObj.LeftBorderWidth == 0 && cell != null && cell.Index == 0)
			bdObj = cell.Row.LeftBorderWidth > 0 ? cell.Row : cell.OwnerDocument;
		if (bdNil || bdObj.LeftBorderWidth > 0 || bdObj.LeftBorderStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("left", wordNs);
			if (bdObj.LeftBorderWidth > 0 || bdObj.LeftBorderStyle != C1.Word.RtfBorderStyle.None)
			{
				w32 = 8 * bdObj.LeftBorderWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.LeftBorderStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "space", wordNs, ((int)System.Math.Round(bdObj.LeftSpace)).ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.LeftBorderColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));
			}
			else
				xmlw.WriteAttributeString("w", "val", wordNs, "nil");
			xmlw.WriteEndElement();
		}

		bdObj = bd;

		// Mirrors the left-edge rule for the last cell in the row.
		if (bdObj.RightBorderWidth == 0 && cell != null && cell.Index == cell.Row.Cells.Count - 1)
			bdObj = cell.Row.RightBorderWidth > 0 ? cell.Row : cell.OwnerDocument;
		if (bdNil || bdObj.RightBorderWidth > 0 || bdObj.RightBorderStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("right", wordNs);
			if (bdObj.RightBorderWidth > 0 || bdObj.RightBorderStyle != C1.Word.RtfBorderStyle.None)
			{
				w32 = 8 * bdObj.RightBorderWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.RightBorderStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "space", wordNs, ((int)System.Math.Round(bdObj.RightSpace)).ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.RightBorderColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));
			}
			else
				xmlw.WriteAttributeString("w", "val", wordNs, "nil");
			xmlw.WriteEndElement();
		}

		// Inside gridlines come from bd when it has a width, otherwise from the row when it has
		// one, otherwise from the owner; unlike the outer edges, this does not depend on the
		// cell's position.
		bdObj = bd.HorizontalGridWidth > 0 ? bd : (cell == null ? bd : (cell.Row.HorizontalGridWidth > 0 ? cell.Row : cell.OwnerDocument));
		if (bdObj.HorizontalGridWidth > 0 || bdObj.HorizontalGridStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("insideH", wordNs);

			w32 = 8 * bdObj.HorizontalGridWidth;

			xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.HorizontalGridStyle));
			xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// Inside and diagonal lines always write a space of 0 instead of reading a spacing
			// value.
			xmlw.WriteAttributeString("w", "space", wordNs, "0");
			xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.HorizontalGridColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));

			xmlw.WriteEndElement();
		}

		bdObj = bd.VerticalGridWidth > 0 ? bd : (cell == null ? bd : (cell.Row.VerticalGridWidth > 0 ? cell.Row : cell.OwnerDocument));
		if (bdObj.VerticalGridWidth > 0 || bdObj.VerticalGridStyle != C1.Word.RtfBorderStyle.None)
		{
			xmlw.WriteStartElement("insideV", wordNs);

			w32 = 8 * bdObj.VerticalGridWidth;

			xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(bdObj.VerticalGridStyle));
			xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
			xmlw.WriteAttributeString("w", "space", wordNs, "0");
			xmlw.WriteAttributeString("w", "color", wordNs, ToColor(bdObj.VerticalGridColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));

			xmlw.WriteEndElement();
		}

		// Diagonals are written only when bd itself supports them; the cast of the row and owner
		// to RtfDiagonalObject in the fallback depends on those types supporting diagonals as
		// well.
		if (bd is RtfDiagonalObject)
		{
			RtfDiagonalObject dd = (RtfDiagonalObject)bd;

			// The forward diagonal is written as tr2bl (top-right to bottom-left), using the same
			// bd, row, owner fallback as the gridlines.
			dd = dd.ForwardDiagonalWidth > 0 ? dd : (cell == null ? dd : (cell.Row.ForwardDiagonalWidth > 0 ? cell.Row : cell.OwnerDocument));
			if (dd.ForwardDiagonalWidth > 0 || dd.ForwardDiagonalStyle != C1.Word.RtfBorderStyle.None)
			{
				xmlw.WriteStartElement("tr2bl", wordNs);

				w32 = 8 * dd.ForwardDiagonalWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(dd.ForwardDiagonalStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "space", wordNs, "0");
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(dd.ForwardDiagonalColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));

				xmlw.WriteEndElement();
			}

			// Reset to bd so the backward diagonal does not inherit the fallback chosen for the
			// forward one.
			dd = (RtfDiagonalObject)bd;

			// The backward diagonal is written as tl2br (top-left to bottom-right).
			dd = dd.BackwardDiagonalWidth > 0 ? dd : (cell == null ? dd : (cell.Row.BackwardDiagonalWidth > 0 ? cell.Row : cell.OwnerDocument));
			if (dd.BackwardDiagonalWidth > 0 || dd.BackwardDiagonalStyle != C1.Word.RtfBorderStyle.None)
			{
				xmlw.WriteStartElement("tl2br", wordNs);

				w32 = 8 * dd.BackwardDiagonalWidth;

				xmlw.WriteAttributeString("w", "val", wordNs, ToBorderStyle(dd.BackwardDiagonalStyle));
				xmlw.WriteAttributeString("w", "sz", wordNs, w32.ToString(System.Globalization.CultureInfo.InvariantCulture));
				xmlw.WriteAttributeString("w", "space", wordNs, "0");
				xmlw.WriteAttributeString("w", "color", wordNs, ToColor(dd.BackwardDiagonalColor, System.Drawing.Color.FromArgb(255, 0, 0, 0)));

				xmlw.WriteEndElement();
			}
		}

		// Closes the s1 container opened above.
		xmlw.WriteEndElement();
	}

	/// <summary>
	/// Sets the stream's position to the given offset and then adds it as an entry named fileName,
	/// so the entry's data is taken from that offset; the stream must be seekable.
	/// </summary>
	private static void AddZipEntry(C1ZipFile file, Stream fileData, string fileName, int position = 3)
	{
		fileData.Position = position;
		file.Entries.Add(fileData, fileName);
	}

	/// <summary>
	/// Asynchronous counterpart of AddZipEntry, with the same offset step; the position is set
	/// before the await, so the caller must not move the stream until the returned task completes.
	/// </summary>
	private static async Task AddZipEntryAsync(C1ZipFile file, Stream fileData, string fileName, int position = 3)
	{
		fileData.Position = position;
		await file.Entries.AddAsync(fileData, fileName);
	}

	#region  静态成员

	#region  自定义辅助方法

	/// <summary>
	/// Maps a shape line style to a DrawingML compound line value; unlisted styles give the empty
	/// string.
	/// </summary>
	private static string ToCompoundLineType(C1.Word.Canvas.ShapeLineStyle obj)
	{
		switch (obj)
		{
			case C1.Word.Canvas.ShapeLineStyle.Simple:
				return "sng";
			case C1.Word.Canvas.ShapeLineStyle.Double:
				return "dbl";
			case C1.Word.Canvas.ShapeLineStyle.ThickThin:
				return "thickThin";
			case C1.Word.Canvas.ShapeLineStyle.ThinThick:
				return "thinThick";
			case C1.Word.Canvas.ShapeLineStyle.Triple:
				return "tri";
		}
		return "";
	}

	/// <summary>
	/// Maps a dash style to a DrawingML preset dash name; Dash, Dot and their combinations use the
	/// sys-prefixed presets, while the Short, Long and SquareDot styles use the plain presets.
	/// </summary>
	private static string ToPresetDash(C1.Word.Canvas.ShapeDashedLineStyle obj)
	{
		switch (obj)
		{
			case C1.Word.Canvas.ShapeDashedLineStyle.Solid:
				return "solid";
			case C1.Word.Canvas.ShapeDashedLineStyle.Dash:
				return "sysDash";
			case C1.Word.Canvas.ShapeDashedLineStyle.Dot:
				return "sysDot";
			case C1.Word.Canvas.ShapeDashedLineStyle.DashDot:
				return "sysDashDot";
			case C1.Word.Canvas.ShapeDashedLineStyle.DashDotDot:
				return "sysDashDotDot";
			case C1.Word.Canvas.ShapeDashedLineStyle.SquareDot:
				return "dot";
			case C1.Word.Canvas.ShapeDashedLineStyle.ShortDash:
				return "dash";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDash:
				return "lgDash";
			case C1.Word.Canvas.ShapeDashedLineStyle.ShortDashDot:
				return "dashDot";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDashDot:
				return "lgDashDot";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDashDotDot:
				return "lgDashDotDot";
		}
		return "";
	}

	/// <summary>
	/// Gives the same dash styles as space-separated numeric patterns. Solid and any unlisted style
	/// both return the empty string, so callers cannot tell them apart.
	/// </summary>
	private static string ToDashPattern(C1.Word.Canvas.ShapeDashedLineStyle obj)
	{
		switch (obj)
		{
			case C1.Word.Canvas.ShapeDashedLineStyle.Solid:
				return "";
			case C1.Word.Canvas.ShapeDashedLineStyle.Dash:
				return "3 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.Dot:
				return "1 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.DashDot:
				return "3 1 1 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.DashDotDot:
				return "3 1 1 1 1 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.SquareDot:
				return "2 2";
			case C1.Word.Canvas.ShapeDashedLineStyle.ShortDash:
				return "2 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDash:
				return "4 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.ShortDashDot:
				return "2 1 1 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDashDot:
				return "4 1 1 1";
			case C1.Word.Canvas.ShapeDashedLineStyle.LongDashDotDot:
				return "4 1 1 1 1 1";
		}
		return "";
	}

	/// <summary>
	/// Formats with two decimals in the invariant culture, then drops a leading zero or a
	/// whole-number ".00" suffix: 0.5 gives ".50", -0.25 gives "-.25", 3 gives "3", and 2.5 stays
	/// "2.50".
	/// </summary>
	private static string FormatNumber(float v)
	{
		if (v == 0)
			return "0";

		string s = v.ToString("F2", CultureInfo.InvariantCulture);
		if (s.StartsWith("0."))
			s = s.Substring(1);
		else if (s.StartsWith("-0."))
			s = "-" + s.Substring(2);
		else if (s.EndsWith(".00"))
			s = s.Substring(0, s.Length - 3);

		return s;;
	}

	/// <summary>
	/// Appends "pt" to FormatNumber's output, e.g. 1.5 gives "1.50pt"; zero is returned as a bare
	/// "0" with no unit.
	/// </summary>
	private static string FormatPoints(float v)
	{
		if (v == 0)
			return "0";

		return string.Format("{0}pt", FormatNumber(v));
	}

	/// <summary>
	/// Converts points to twips (20 per point) and rounds, e.g. 1.5 gives "30"; Math.Round rounds
	/// midpoints to even, so 0.025 pt gives "0".
	/// </summary>
	private static string ToTwips(float v)
	{
		return ((int)System.Math.Round(v * 20)).ToString();
	}

	/// <summary>
	/// Maps list types to OOXML number formats; unlisted types and None both give "none".
	/// </summary>
	private static string ToNumberFormat(C1.Word.RtfListType t)
	{
		switch (t)
		{
			case C1.Word.RtfListType.ArabicNumeral:
				return "decimal";
			case C1.Word.RtfListType.Bullet:
				return "bullet";
			case C1.Word.RtfListType.LowerLetter:
				return "lowerLetter";
			case C1.Word.RtfListType.UpperLetter:
				return "upperLetter";
			case C1.Word.RtfListType.LowerRomanNumeral:
				return "lowerRoman";
			case C1.Word.RtfListType.UpperRomanNumeral:
				return "upperRoman";
			case C1.Word.RtfListType.EnclosedCircle:
				return "decimalEnclosedCircle";
			case C1.Word.RtfListType.FullWidthBullet:
				return "aiueoFullWidth";
			case C1.Word.RtfListType.OrdinalNumber:
				return "ordinal";
			case C1.Word.RtfListType.OrdinalTextNumber:
				return "ordinalText";
			case C1.Word.RtfListType.CardinalTextNumber:
				return "cardinalText";
			// All four zero-padded numeral types share "decimalZero", so their different padding
			// widths are not kept.
			case C1.Word.RtfListType.ZeroArabicNumeral:
			case C1.Word.RtfListType.Zero2ArabicNumeral:
			case C1.Word.RtfListType.Zero3ArabicNumeral:
			case C1.Word.RtfListType.Zero4ArabicNumeral:
				return "decimalZero";
			case C1.Word.RtfListType.None:
				return "none";
			default:
				return "none";
		}
	}
	/// <summary>
	/// Justify maps to "both"; Undefined and any unlisted alignment give "none".
	/// </summary>
	private static string ToJustification(C1.Word.RtfHorizontalAlignment t)
	{
		switch (t)
		{
			case C1.Word.RtfHorizontalAlignment.Undefined:
				return "none";
			case C1.Word.RtfHorizontalAlignment.Left:
				return "left";
			case C1.Word.RtfHorizontalAlignment.Right:
				return "right";
			case C1.Word.RtfHorizontalAlignment.Center:
				return "center";
			case C1.Word.RtfHorizontalAlignment.Justify:
				return "both";
		}
		return "none";
	}
	/// <summary>
	/// Maps underline styles to w:u values; unlisted styles give "none".
	/// </summary>
	private static string ToUnderline(C1.Word.RtfUnderlineStyle t)
	{
		switch (t)
		{
			case C1.Word.RtfUnderlineStyle.None:
				return "none";
			case C1.Word.RtfUnderlineStyle.Single:
				return "single";
			case C1.Word.RtfUnderlineStyle.ByWord:
				return "words";
			case C1.Word.RtfUnderlineStyle.Double:
				return "double";
			case C1.Word.RtfUnderlineStyle.Dotted:
				return "dotted";
			case C1.Word.RtfUnderlineStyle.Hidden:
				return "hidden";
			case C1.Word.RtfUnderlineStyle.Thick:
				return "thick";
			case C1.Word.RtfUnderlineStyle.Dash:
				return "dash";
			case C1.Word.RtfUnderlineStyle.DashedHeavy:
				return "dashedHeavy";
			case C1.Word.RtfUnderlineStyle.DashLong:
				return "dashLong";
			case C1.Word.RtfUnderlineStyle.DashLongHeavy:
				return "dashLongHeavy";
			case C1.Word.RtfUnderlineStyle.Dot:
				return "dot";
			case C1.Word.RtfUnderlineStyle.DotDash:
				return "dotDash";
			case C1.Word.RtfUnderlineStyle.DotDashHeavy:
				return "dashDotHeavy";
			case C1.Word.RtfUnderlineStyle.DotDotDash:
				return "dotDotDash";
			case C1.Word.RtfUnderlineStyle.DotDotDashHeavy:
				return "dashDotDotHeavy";
			case C1.Word.RtfUnderlineStyle.Wave:
				return "wave";
			case C1.Word.RtfUnderlineStyle.WavyDouble:
				return "wavyDouble";
			case C1.Word.RtfUnderlineStyle.WavyHeavy:
				return "wavyHeavy";
			default:
				return "none";
		}
	}
	/// <summary>
	/// Maps border styles to w:val names; ThickThin, ThinThick and ThinThickThin map to the
	/// small-gap variants.
	/// </summary>
	private static string ToBorderStyle(C1.Word.RtfBorderStyle t)
	{
		switch (t)
		{
			case C1.Word.RtfBorderStyle.None:
				return "none";
			// Undefined is written as a single line, so an edge whose style was never set still
			// draws once WriteBorders decides to emit it.
			case C1.Word.RtfBorderStyle.Undefined:
			case C1.Word.RtfBorderStyle.Single:
				return "single";
			case C1.Word.RtfBorderStyle.DoubleThick:
				return "doubleThick";
			case C1.Word.RtfBorderStyle.Shadowed:
				return "shadowed";
			case C1.Word.RtfBorderStyle.Dotted:
				return "dotted";
			case C1.Word.RtfBorderStyle.Dashed:
				return "dashed";
			case C1.Word.RtfBorderStyle.DashSmall:
				return "dashSmallGap";
			case C1.Word.RtfBorderStyle.Hairline:
				return "hairline";
			case C1.Word.RtfBorderStyle.Triple:
				return "triple";
			case C1.Word.RtfBorderStyle.Double:
				return "double";
			case C1.Word.RtfBorderStyle.DotDash:
				return "dotDash";
			case C1.Word.RtfBorderStyle.DotDotDash:
				return "dotDotDash";
			case C1.Word.RtfBorderStyle.ThickThin:
				return "thickThinSmallGap";
			case C1.Word.RtfBorderStyle.ThinThick:
				return "thinThickSmallGap";
			case C1.Word.RtfBorderStyle.ThinThickThin:
				return "thinThickThinSmallGap";
			case C1.Word.RtfBorderStyle.ThickThinMedium:
				return "thickThinMediumGap";
			case C1.Word.RtfBorderStyle.ThinThickMedium:
				return "thinThickMediumGap";
			case C1.Word.RtfBorderStyle.ThinThickThinMedium:
				return "thinThickThinMediumGap";
			case C1.Word.RtfBorderStyle.ThickThinLarge:
				return "thickThinLargeGap";
			case C1.Word.RtfBorderStyle.ThinThickLarge:
				return "thinThickLargeGap";
			case C1.Word.RtfBorderStyle.ThinThickThinLarge:
				return "thinThickThinLargeGap";
			case C1.Word.RtfBorderStyle.Wavy:
				return "wave";
			case C1.Word.RtfBorderStyle.DoubleWavy:
				return "doubleWave";
			case C1.Word.RtfBorderStyle.DashDotStroked:
				return "dashDotStroked";
			case C1.Word.RtfBorderStyle.Emboss:
				return "threeDEmboss";
			case C1.Word.RtfBorderStyle.Engrave:
				return "threeDEngrave";
			default:
				return "none";
		}
	}

	/// <summary>
	/// Named hatch patterns map directly; Automatic maps to "clear", which gives no pattern.
	/// </summary>
	private static string ToShading(C1.Word.RtfPatternType t)
	{
		switch (t)
		{
			case C1.Word.RtfPatternType.Automatic:
				return "clear";
			case C1.Word.RtfPatternType.Solid:
				return "solid";
			case C1.Word.RtfPatternType.DarkHorizontal:
				return "horzStripe";
			case C1.Word.RtfPatternType.DarkVertical:
				return "vertStripe";
			case C1.Word.RtfPatternType.DarkForwardDiagonal:
				return "reverseDiagStripe";
			case C1.Word.RtfPatternType.DarkBackwardDiagonal:
				return "diagStripe";
			case C1.Word.RtfPatternType.DarkCross:
				return "horzCross";
			case C1.Word.RtfPatternType.DarkDiagonalCross:
				return "diagCross";
			case C1.Word.RtfPatternType.Horizontal:
				return "thinHorzStripe";
			case C1.Word.RtfPatternType.Vertical:
				return "thinVertStripe";
			case C1.Word.RtfPatternType.ForwardDiagonal:
				return "thinReverseDiagStripe";
			case C1.Word.RtfPatternType.BackwardDiagonal:
				return "thinDiagStripe";
			case C1.Word.RtfPatternType.Cross:
				return "thinHorzCross";
			case C1.Word.RtfPatternType.DiagonalCross:
				return "thinDiagCross";
		}
		// Any other value is matched by its enum name: a name such as Percent12_5 has "Percent"
		// removed, underscores turned into dots, is parsed as 12.5 and truncated to "pct12".
		string s = t.ToString();
		if (s.StartsWith("Percent"))
		{
			s = s.Substring(7).Replace('_', '.');
			try
			{
				int p = (int)Convert.ToSingle(s, System.Globalization.CultureInfo.InvariantCulture);
				return string.Format("pct{0}", p);
			}
			catch
			{
				;
			}
		}
		return "clear";
	}

	/// <summary>
	/// Only three wrap types have their own names; all others give "default".
	/// </summary>
	private static string ToWrapType(C1.Word.Canvas.ShapeWrapType t)
	{
		switch (t)
		{
			case C1.Word.Canvas.ShapeWrapType.Around:
				return "square";
			case C1.Word.Canvas.ShapeWrapType.Through:
				return "through";
			case C1.Word.Canvas.ShapeWrapType.Tight:
				return "tight";
			default:
				return "default";
		}
	}

	/// <summary>
	/// Unlisted fill types are written as their enum name in lower case, so renaming an enum member
	/// changes the output.
	/// </summary>
	private static string ToFillType(C1.Word.Canvas.FillType t)
	{
		switch (t)
		{
			case C1.Word.Canvas.FillType.Picture:
				return "frame";
			case C1.Word.Canvas.FillType.ShadeScale:
				return "gradient";
			case C1.Word.Canvas.FillType.Solid:
				return "solid";
			default:
				return t.ToString().ToLower();
		}
	}

	/// <summary>
	/// Returns "auto" when c has exactly the same alpha, red, green and blue as def; any other
	/// color is passed to m_au.
	/// </summary>
	private static string ToColor(System.Drawing.Color c, System.Drawing.Color def)
	{
		if (c.A == def.A && c.B == def.B && c.G == def.G && c.R == def.R)
			return "auto";
		else
			return C1.Word.C1WordDocument.m_au(c);
	}

	/// <summary>
	/// Uses the shortest invariant form and removes only a leading "0", e.g. 0.25 gives ".25";
	/// negative values such as -0.25 keep their zero.
	/// </summary>
	private static string FormatFraction(float v)
	{
		var r = v.ToString(CultureInfo.InvariantCulture);
		if (r.StartsWith("0."))
			return r.Substring(1);
		else
			return r;
	}

	/// <summary>
	/// Gives a base name for a package part: only paths that start with "media" or end in ".xml"
	/// are parsed, and every other path gives "hyperlink".
	/// </summary>
	private static string GetPartBaseName(string path)
	{
		if (path.StartsWith("media") || path.EndsWith(".xml"))
		{
			StringBuilder sb = new StringBuilder();
			// A path separator discards what has been collected so far, and the first digit or dot
			// ends the scan; "word/header1.xml" gives "header" and "media/image12.png" gives
			// "image".
			foreach (char ch in path)
			{
				if (ch == '/' || ch == '\\')
					sb.Remove(0, sb.Length);
				else if (char.IsDigit(ch) || ch == '.')
					break;
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}
		return "hyperlink";
	}

	/// <summary>
	/// Produces an ISO 8601 UTC timestamp in the form yyyy-MM-ddTHH:mm:ssZ.
	/// </summary>
	private static string FormatUtcDate(DateTime date)
	{
		// The "u" format writes a space between date and time, and the next line replaces it with
		// 'T'; ToUniversalTime treats an Unspecified kind as local time.
		StringBuilder sb = new StringBuilder(date.ToUniversalTime().ToString("u"));
		sb.Replace(' ', 'T');
		return sb.ToString();
	}

	#endregion

	/// <summary>
	/// Picks a file extension for an image encoding; the encoding is normalized first, JPEG becomes
	/// "jpeg" rather than "jpg", and unlisted encodings fall back to "png".
	/// </summary>
	private static string GetImageExtension(GrapeCity.Documents.Drawing.ImageEncoding format)
	{
		format = C1.Word.Objects.RtfPicture.NormalizeEncoding(format);
		if (format == GrapeCity.Documents.Drawing.ImageEncoding.Tiff)
			return "tif";
		else if (format == GrapeCity.Documents.Drawing.ImageEncoding.Icon)
			return "ico";
		else if (format == GrapeCity.Documents.Drawing.ImageEncoding.Jpeg)
			return "jpeg";
		else if (format == GrapeCity.Documents.Drawing.ImageEncoding.Png)
			return "png";
		else if (format == GrapeCity.Documents.Drawing.ImageEncoding.Gif)
			return "gif";
		else if (format == GrapeCity.Documents.Drawing.ImageEncoding.Bmp)
			return "bmp";
		else
			return "png";
	}

	#endregion
}
