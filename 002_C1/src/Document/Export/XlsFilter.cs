/*
 * Converts a laid-out, paginated render document into one Excel worksheet by treating each
 * rendered fragment as a rectangle in twips and snapping those rectangles to a grid. BuildWorkbook
 * walks the selected pages and sends each fragment through RenderFragmentObject. Its type-specific
 * renderers append CellInfo records to _objects while AddBound collects their distinct edges. The
 * edges become row heights and column widths, each record is then mapped to a row and column span,
 * and ResetCells writes values, merged styles, merged ranges and pictures. The _docLeft/_docTop
 * origin is shared state that nested areas shift and restore, and each step reads what the
 * previous one built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Drawing;
using C1.Excel;
using System.Drawing;
using System.Globalization;
using C1.Util;
using C1.Interop;
using C1.Word.Objects;

namespace C1.Document.Export
{
	/// <summary>
	/// Filter to export MS Excel files with file name extension *.xls, *.xlsx
	/// </summary>
	/// <remarks>
	/// <para>This filter uses C1XLBook library to export document into Microsoft Excel file format (xls/xlsx).</para>
	/// <para>Note that not all features will be exported exactly as they were displayed in document.
	/// Some features may be exported with another transformation. These features should be fixed, added
	/// and/or improved over time.</para>
	/// </remarks>
	public class XlsFilter : StructureFilter
	{
		/// <summary>
		/// Twips are the working unit for all cell geometry; 20 twips make one point, so AddBound's
		/// merge distance is TwipsPerPoint times a tolerance.
		/// </summary>
		private const int TwipsPerPoint = 20;
		private const int PointsPerInch = 72;
		/// <summary>
		/// Points subtracted from each page margin in ExportToX2 before it is converted to inches;
		/// a margin at or below this becomes zero.
		/// </summary>
		private const double extra_horizontal_spacing_left_page = 25.2;
		/// <summary>
		/// Vertical gap in twips inserted between consecutive pages, which are stacked one under
		/// another on the same sheet.
		/// </summary>
		private const int extra_vertical_spacing_between_pages = 300;
		internal const float DefaultScaleX = 1f;
		internal const float DefaultScaleY = 1f;

		/// <summary>
		/// Workbook built by BuildWorkbook; only its first sheet receives content.
		/// </summary>
		private C1XLBook _ex_book;
		private XLSheet _ex_sheet;
		/// <summary>
		/// Page being rendered; RenderFragmentObject records its index, and ProcessHyperlink reads
		/// its number and page count.
		/// </summary>
		private C1Page _page;
		/// <summary>
		/// Every exported cell, image and line in creation order. Later passes rely on that order:
		/// AddCell inspects the last entry, and AdjustRowsColsBoundaries resumes its row scan from
		/// the previous cell.
		/// </summary>
		private List<CellInfo> _objects;
		/// <summary>
		/// Render objects already exported, mapped to the page index where they were met. An object
		/// found here is skipped, so only its first fragment produces output.
		/// </summary>
		private Dictionary<RenderObject, int> _renderToObjects;
		/// <summary>
		/// Origin in twips added to fragment coordinates. Area and section renderers move it to
		/// their own corner while their children render and restore it afterwards, and
		/// BuildWorkbook moves _docTop down for each page after the first.
		/// </summary>
		private int _docLeft;
		private int _docTop;
		/// <summary>
		/// Row and column of the last cell that already had a grid position when it was added.
		/// </summary>
		private int _consequent_row;
		private int _consequent_col;
		private int _page_width_in_twip;
		private int _page_height_in_twip;
		/// <summary>
		/// Named cells looked up by ProcessHidedyperlink when a hyperlink starts with '#'.
		/// </summary>
		private Dictionary<string, CellInfo> _styles;
		/// <summary>
		/// Sorted twip positions of horizontal edges; each gap between neighbours becomes one row
		/// height. _colsBoundaries does the same for columns.
		/// </summary>
		private List<int> _rowsBoundaries;
		private List<int> _colsBoundaries;
		/// <summary>
		/// Number of cells that already carried a row and column when added; BuildWorkbook runs
		/// AdjustRowsColsBoundaries only when this differs from the cell count.
		/// </summary>
		private int _counter;
		/// <summary>
		/// Cleared as soon as any RenderValue with an explicit format is met. From then on,
		/// ResetCells stops guessing formats from text and only processes cells that carry their
		/// own Format.
		/// </summary>
		private bool _detectFormats = true;

		/// <summary>
		/// Optional sign, digits with at most one '.', and an optional trailing '%'. It also
		/// matches the empty string and a lone '.', which is why callers test for both separately.
		/// </summary>
		private static readonly Regex s_number = new Regex("^((?'sign'\\+|\\-|)(?'num'\\d*\\.?\\d*)(?'unit'%)?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
		/// <summary>
		/// Like s_number, but it allows a '$' before the sign or after the number and no percent
		/// sign.
		/// </summary>
		private static readonly Regex s_currency = new Regex("^((?'cur'\\$|)(?'sign'\\+|\\-|)(?'num'\\d*\\.?\\d*)(?'unit'\\$|)?)()$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
		/// <summary>
		/// Month/day/year with a one- or two-digit month and day and an optional two- to four-digit
		/// year; DetectFormatDateTimeValue maps a match to the "date" keyword.
		/// </summary>
		private static readonly Regex s_shortDateTime = new Regex("^((?'month'\\d{1,2})/(?'day'\\d{1,2})/(?'year'\\d{2,4})?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
		/// <summary>
		/// The same date followed by hours and minutes, mapped to a date-and-time Excel format.
		/// </summary>
		private static readonly Regex s_longDateTime = new Regex("^((?'month'\\d{1,2})/(?'day'\\d{1,2})/(?'year'\\d{2,4}) (?'hour'\\d{1,2}):(?'minute'\\d{1,2}):(?'second'\\d{1,2})?)$", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

		#region ** options

		/// <summary>
		/// File type Excel 97-2003 (xls) or Excel 2007 and later (xlsx).
		/// </summary>
		public bool OpenXml { get; set; } = true;
		/// <summary>
		/// Export images and text to separate layers.
		/// </summary>
		/// <remarks>
		/// When true, text is exported into excel cells, whereas images are exported as floating objects.
		/// When false, all objects are exported inside excel cells.
		/// </remarks>
		public bool PictureLayer
		{
			get { return _pictureLayer; }
			set { _pictureLayer = value; }
		}
		/// <summary>
		/// When set, pictures stay off the grid. AddCell adds no edges for them,
		/// AdjustRowsColsBoundaries gives them no row, and ResetCells turns them into shapes placed
		/// at their twip position.
		/// </summary>
		bool _pictureLayer = false;

		/// <summary>
		/// 修正字体缩放比例
		/// </summary>
		public float FontScaling {
			get { return _fontScaling; }
			set { _fontScaling = value; }
		}
		/// <summary>
		/// Multiplier applied to every font size in GetStyle before the size is truncated to one
		/// decimal place.
		/// </summary>
		float _fontScaling = 1;

		/// <summary>
		/// Tolerance, from 0 to 10, used when aligning object edges to rows and columns.
		/// </summary>
		public int Tolerance
		{
			get { return _tolerance; }
			set
			{
				// Values outside 0..10 are rejected. The value widens edge snapping in AddBound
				// and row and column matching through ToleranceFactor.
				if (value < 0 || value > 10)
					throw new ArgumentException(Strings.XlsFilterInvalidToleranceValue, "Tolerance");
				_tolerance = value;
			}
		}
		int _tolerance;

		#endregion

		#region ** interface
		/// <summary>
		/// Specifies name of the Excel worksheet that will contain exported data.
		/// </summary>
		public string SheetName
		{
			get
			{
				return _sheetName;
			}
			set
			{
				_sheetName = value;
			}
		}
		private string _sheetName;

		/// <summary>
		/// Gets or sets a value indicating whether the rows of the page header are frozen.
		/// </summary>
#pragma warning disable IDE0022 // Use block body for method
		public bool FreezePageHeader { get; set; } = false;
#pragma warning restore IDE0022 // Use block body for method

		/// <summary>
		/// Specifies whether the document always be paginated. It is the FALSE value by default.
		/// </summary>
		/// <returns></returns>
		public override bool IsPaginated()
		{
			// The whole document goes to one sheet, so the export is not paginated; pages are
			// stacked vertically instead.
			return false;
		}

		#endregion

		#region ** overrides

		/// <summary>
		/// Perform the export operation.
		/// </summary>
		protected override void InternalExport(IExecutionContext context)
		{
			// Builds the whole workbook in memory, then saves it in the binary or Open XML format
			// that BuildWorkbook returns.
			C1.Excel.FileFormat fileFormat = BuildWorkbook();
			_ex_book.Save(GetMainStream(), fileFormat);
		}

		/// <summary>
		/// Runs the whole pipeline: page settings, fragment collection per page, row and column
		/// sizing, grid mapping and writing. The collections are recreated here, while _docTop,
		/// _counter and _detectFormats keep whatever values they already hold.
		/// </summary>
		internal C1.Excel.FileFormat BuildWorkbook()
		{
			_ex_book = new C1XLBook();
			// Excel 2007 mode also raises the row and column limits that CellInfo checks.
			if (OpenXml)
				_ex_book.CompatibilityMode = C1.Excel.CompatibilityMode.Excel2007;
			_ex_sheet = _ex_book.Sheets[0];
			if (!string.IsNullOrEmpty(SheetName))
				_ex_sheet.Name = SheetName;

			_styles = new Dictionary<string, CellInfo>();
			_renderToObjects = new Dictionary<RenderObject, int>();
			_objects = new List<CellInfo>();
			_rowsBoundaries = new List<int>();
			_colsBoundaries = new List<int>();

			// An explicitly set DocumentInfo wins over the document's own.
			DocumentInfo docInfo = DocumentInfo != null ? DocumentInfo : Document.DocumentInfo;
			if (docInfo != null)
			{
				_ex_book.Author = docInfo.Author;
			}

			// Orientation and margins are applied before any content; without page settings
			// nothing is changed.
			ExportToX2(_ex_sheet, PageSettings);

			OutputRange range = Range;
			for (int p = 0; p < Pages.Count; p++)
			{
				// An inverted range walks the pages from last to first.
				int pageIndex = (range != null && range.Inverted) ? Pages.Count - p - 1 : p;

				_page = Pages[pageIndex];
				if (range == null || range.Contains(_page.PageNo))
				{
					// From the second page on, content starts 300 twips below the lowest row edge
					// collected so far; with a last edge at 15000 the next page begins at 15300.
					if (_page.PageIndex > 0)
						_docTop = (_rowsBoundaries.Count > 0 ? _rowsBoundaries[_rowsBoundaries.Count - 1] : 0) + extra_vertical_spacing_between_pages;

					foreach (RenderFragment fragment in _page.Fragments)
					{
						RenderFragmentObject(fragment);
					}
				}
			}

			// Row heights and column widths must be on the sheet before AdjustRowsColsBoundaries,
			// which reads them back to place cells.
			ApplyRowsColsBoundaries();

			// Cells start without a row, so _counter normally stays zero and the mapping runs
			// whenever any cell was collected. With nothing collected, both values are zero and
			// the mapping is skipped.
			if (_counter != _objects.Count)
				AdjustRowsColsBoundaries();

			ResetCells();

			if (!OpenXml)
				return C1.Excel.FileFormat.Biff8;
			else
				return C1.Excel.FileFormat.OpenXml;
		}

		#endregion

		/// <summary>
		/// Range types are not offered, although BuildWorkbook still honours a Range that is set.
		/// </summary>
		public override bool CanExportRange(OutputRangeType rangeType)
		{
			return false;
		}

		#region ** private methods

		static float PointToTwip(double value)
		{
			return (float)Unit.Convert(Utils.ToTwips(value, 96.00), UnitTypeEnum.Twip, 96.00);
		}

		static float GetUnitSting(UnitTypeEnum type, double value)
		{
			return (float)Unit.Convert(value, type, 96.00);
		}

		/// <summary>
		/// Returns the size in points, or the fallback when no size is given.
		/// </summary>
		static float ConvertSizeTypeInPt(Unit size, double theValue)
		{
			if (size != null)
			{
				return (float)size.Convert(UnitTypeEnum.Point);
			}
			return (float)theValue;
		}

		/// <summary>
		/// Converts the fragment's bounds from the document's measurement units to twips. Zero or
		/// negative coordinates and sizes become 0, because ToTwip uses 0 as the floor here.
		/// </summary>
		private RectangleF GetExtent(RenderFragment fragment)
		{
			if (fragment == null)
				return RectangleF.Empty;
			Rect rc = fragment.Bounds;
			int x = ToTwip(rc.Left, 0);
			int y = ToTwip(rc.Top, 0);
			int width = ToTwip(rc.Width, 0);
			int height = ToTwip(rc.Height, 0);
			return new RectangleF(x, y, width, height);
		}

		/// <summary>
		/// Unlike the fragment overload, this one yields points, not twips.
		/// </summary>
		private RectangleF GetExtent(C1Position position)
		{
			if (position == null)
				return RectangleF.Empty;

			float x = ConvertSizeTypeInPt(position.X, 0);
			float y = ConvertSizeTypeInPt(position.Y, 0);
			float width = ConvertSizeTypeInPt(position.Width, 0);
			float height = ConvertSizeTypeInPt(position.Height, 0);

			return new RectangleF(x, y, width, height);
		}
		/// <summary>
		/// The fragment's rendered bounds take precedence over the object's declared position.
		/// </summary>
		private RectangleF GetBounds(RenderObject ro, RenderFragment rf = null)
		{
			if (rf != null)
			{
				return GetExtent(rf);
			}

			if (ro != null)
			{
				return GetExtent(ro.Position as C1Position);
			}

			return RectangleF.Empty;
		}

		/// <summary>
		/// Values not above minVal return minVal unchanged, so callers use minVal as a floor: 0 for
		/// coordinates, 1 for line thickness, and -1 to let zero through. The comparison is made in
		/// document units before conversion, so with minVal 1 any width up to one unit returns 1
		/// twip.
		/// </summary>
		int ToTwip(Double val, int minVal)
		{
			if (val > minVal)
			{
				return (int)Math.Round(Unit.Convert(val, Document.MeasurementUnits, UnitTypeEnum.Twip));
			}
			return minVal;
		}

		/// <summary>
		/// Natural size in twips at 1440 per inch: 192 pixels at 96 dpi give 2880 twips. A missing
		/// resolution counts as 96 dpi. The first value comes from the pixel width, the second from
		/// the pixel height.
		/// </summary>
		static C1.Interop.Size GetImageSize(GcBitmap img)
		{
			float dpiX = img.DpiX;
			float dpiY = img.DpiY;

			if (dpiX == 0) dpiX = 96;
			if (dpiY == 0) dpiY = 96;

			int h = (int)Math.Round(img.PixelWidth * 1440 / dpiX);
			int w = (int)Math.Round(img.PixelHeight * 1440 / dpiY);

			C1.Interop.Size size = new C1.Interop.Size(h, w);
			return size;
		}

		static System.Drawing.Size GetImageSize(GrapeCity.Documents.Drawing.Image img)
		{
			float dpiX = img.HorizontalResolution;
			float dpiY = img.VerticalResolution;

			if (dpiX == 0) dpiX = 96;
			if (dpiY == 0) dpiY = 96;

			int h = (int)Math.Round(img.Width * 1440 / dpiX);
			int w = (int)Math.Round(img.Height * 1440 / dpiY);

			System.Drawing.Size size = new System.Drawing.Size(h, w);
			return size;
		}

		/// <summary>
		/// Fills page and date markers in exported text from the current page. [Pages] and [Page]
		/// are replaced first. If either replacement changed the text, ampersands and quotes are
		/// stripped so that an expression reads as plain text.
		/// </summary>
		private void ProcessHyperlink(StringBuilder sb, C1Hyperlink hyperlink)
		{
			int pageNo = _page.PageNo;
			int pageCount = _page.PageCount;

			int length = sb.Length;

			string pageStr = "[Page]";
			string pageCountStr = "[Pages]";
			//处理pageCount
			sb.Replace(pageCountStr, pageCount.ToString());

			//处理pageNo
			sb.Replace(pageStr, pageNo.ToString());

			// A change is detected by comparing lengths only. For example, "Page " & [Page] on
			// page 3 becomes "Page " & 3, then "Page "3, then Page 3.
			if (length != sb.Length)
			{
				sb.Replace(" & ", string.Empty);
				sb.Replace("&", string.Empty);
				sb.Replace("\"", string.Empty);
			}

			string pageNOStr = "[PageNo]";
			string pageCountStr1 = "[PageCount]";

			sb.Replace(pageNOStr, pageNo.ToString());
			sb.Replace(pageCountStr1, pageCount.ToString());
			// Both date markers use the current local time at the moment of export.
			sb.Replace("[GeneratedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
			sb.Replace("[PrintedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
		}
		/// <summary>
		/// Uses the fragment's twip bounds and its object's style. The cell gets no value, so it
		/// carries only a background and borders.
		/// </summary>
		private CellInfo AddCell(RenderFragment fragment)
		{
			RenderObject ro = fragment.RenderObject;
			RectangleF me = GetExtent(fragment);
			return AddCell(ro.Style, (int)me.Left, (int)me.Top, (int)me.Width, (int)me.Height);
		}
		private CellInfo AddCell(Style style, int left, int top, int width, int height)
		{
			// A zero-sized fragment produces no cell and returns null, which callers such as
			// RenderFragment(RenderArea) check.
			if (width == 0 || height == 0)
				return null;

			CellInfo cell = new CellInfo(GetStyle(style), null, _docLeft + left, _docTop + top, width, height);

			CellInfo cellPrev = GetPrevCell();
			// If the previous cell is an empty box with left and top borders wider than 80 twips,
			// no back color, and one border color on all four sides, its border color becomes its
			// back color. A frame drawn with very thick lines then shows as a filled block.
			if (cellPrev != null && cellPrev.LeftBorderWidth > 80 && cellPrev.TopBorderWidth > 80 && cellPrev.IsEmpty && IsEmptyColor(cellPrev.CellStyle.BackColor) &&
				//可能是背景背线条的情况
				cellPrev.CellStyle.BorderColorLeft == cellPrev.CellStyle.BorderColorTop && cellPrev.CellStyle.BorderColorLeft == cellPrev.CellStyle.BorderColorRight
				&& cellPrev.CellStyle.BorderColorLeft == cellPrev.CellStyle.BorderColorBottom
				)
			{
				//可能是背景背线条的情况
				cellPrev.CellStyle.BackColor = cellPrev.CellStyle.BorderColorLeft;
			}

			// Records half the left and top border widths, which RenderFragment(RenderArea) uses
			// to move child content inside the border.
			SetBoundsStyles(cell, style);

			AddCell(cell);

			return cell;

		}

		/// <summary>
		/// Builds a cell for a line that has no area. A line wider than it is tall becomes a top
		/// border, otherwise a left border, in the line's color and with a style chosen by its
		/// width.
		/// </summary>
		private CellInfo AddCellLine(ILine lineStyle, int left, int top, int width, int height)
		{
			C1.Excel.XLStyle excelStyle = new C1.Excel.XLStyle(_ex_book);

			if (width > height)
			{
				excelStyle.BorderColorTop = lineStyle.Color;
				excelStyle.BorderTop = GetLineStyle(lineStyle);
			}
			else
			{
				excelStyle.BorderColorLeft = lineStyle.Color;
				excelStyle.BorderLeft = GetLineStyle(lineStyle);
			}

			CellInfo cell = new CellInfo(excelStyle, null, _docLeft + left, _docTop + top, width, height);

			AddCell(cell);

			return cell;
		}

		/// <summary>
		/// The fragment is rasterized at 96 dpi and stored as the cell value, which makes the cell
		/// a picture.
		/// </summary>
		private CellInfo AddImage(RenderFragment fragment)
		{
			GrapeCity.Documents.Drawing.IImage img = GetImageFromFragment(fragment, new C1.Interop.Point(96d, 96d));

			RenderObject ro = fragment.RenderObject;
			RectangleF me = GetExtent(fragment);

			return AddImage(img, ro.Style, (int)me.Left, (int)me.Top, (int)me.Width, (int)me.Height);
		}
		private CellInfo AddImage(GrapeCity.Documents.Drawing.IImage image, Style style, int left, int top, int width, int height)
		{
			CellInfo cell = new CellInfo(GetStyle(style), image, _docLeft + left, _docTop + top, width, height);
			AddCell(cell);
			return cell;
		}
		private CellInfo AddCell(string text, Style style, int left, int top, int width, int height)
		{
			// GetStyle is asked to include borders here. A null text becomes an empty string, so
			// text cells never count as empty.
			CellInfo cell = new CellInfo(GetStyle(style, text, true), string.IsNullOrEmpty(text) ? string.Empty : text, _docLeft + left, _docTop + top, width, height)
			{ Styled = true };
			AddCell(cell);
			return cell;
		}
		/// <summary>
		/// For an area fragment, a cell is added for the area's own box, then each child fragment
		/// renders with the origin at that box's corner plus half its border widths. The finally
		/// block restores the origin even if a child throws. A zero-sized area adds no cell and so
		/// skips its children. Without a fragment, child objects are dispatched with none, which
		/// registers them as exported even though most renderers then add nothing.
		/// </summary>
		private void RenderFragment(RenderArea area, RenderFragment fragmentParent = null)
		{
			if (fragmentParent != null && area != fragmentParent.RenderObject)
				throw new Exception(s_notLinkedArea);

			// Convert fragments in top-down order
			if (fragmentParent != null)
			{
				int left = _docLeft, top = _docTop;
				try
				{
					CellInfo cell = AddCell(fragmentParent);
					if (cell != null)
					{
						_docLeft = cell.Left + cell.LeftBorderWidth;
						_docTop = cell.Top + cell.TopBorderWidth;

						if (fragmentParent.ChildFragments != null)
						{
							for (int i = 0, _nFragmentCount = fragmentParent.ChildFragments.Count; i < _nFragmentCount; i++)
							{
								RenderFragment fragment = fragmentParent.ChildFragments[i];
								RenderFragmentObject(fragment.RenderObject, fragment);
							}
						}
					}
				}
				finally
				{
					_docLeft = left;
					_docTop = top;
				}
			}
			else
			{
				foreach (RenderObject renderObject in area.ChildObjects)
				{
					RenderFragmentObject(renderObject);
				}
			}
		}

		/// <summary>
		/// Sections add no cell of their own; they only shift the origin by the fragment's position
		/// while their children render, then restore it.
		/// </summary>
		private void RenderFragment(RenderSection section, RenderFragment fragmentParent = null)
		{
			if (fragmentParent != null && section != fragmentParent.RenderObject)
				throw new Exception(s_notLinkedArea);

			// Convert fragments in top-down order
			if (fragmentParent != null)
			{
				int left = _docLeft, top = _docTop;
				try
				{
					RectangleF me = GetExtent(fragmentParent);
					_docLeft += (int)me.Left;
					_docTop += (int)me.Top;

					if (fragmentParent.ChildFragments != null)
					{
						for (int i = 0, _nFragmentCount = fragmentParent.ChildFragments.Count; i < _nFragmentCount; i++)
						{
							RenderFragment fragment = fragmentParent.ChildFragments[i];
							RenderFragmentObject(fragment.RenderObject, fragment);
						}
					}
				}
				finally
				{
					_docLeft = left;
					_docTop = top;
				}
			}
			else
			{
				foreach (RenderObject renderObject in section.ChildObjects)
				{
					RenderFragmentObject(renderObject);
				}
			}
		}

		private void RenderImage(RenderImage image, RenderFragment fragment = null)
		{
			RenderImage(image.Image, image, fragment);
		}

		/// <summary>
		/// Only fragment-based images are exported; without a fragment nothing is added.
		/// </summary>
		private void RenderImage(GrapeCity.Documents.Drawing.IImage image, RenderObject ro, RenderFragment fragment = null)
		{
			if (fragment != null)
			{
				AddImage(fragment);
				return;
			}
		}

		/// <summary>
		/// Builds the RTF paragraph format: font, alignment (near keeps the default), background
		/// from the back color or else the brush, and text flow. Rotations within half a degree of
		/// 90 or 270 set a vertical flow, and a vertical WritingMode, applied afterwards, wins over
		/// them.
		/// </summary>
		private RtfParagraph RtfStart(Style style)
		{
			RtfParagraph paragraph = new RtfParagraph();
			paragraph.Font = GetFont(style);

			// Horizontal text alignment
			switch (style.TextAlignHorz)
			{
				case AlignHorzEnum.Center: paragraph.Alignment = C1.Word.RtfHorizontalAlignment.Center; break;
				case AlignHorzEnum.Far: paragraph.Alignment = C1.Word.RtfHorizontalAlignment.Right; break;
				case AlignHorzEnum.Justify:
				case AlignHorzEnum.JustifyChars: paragraph.Alignment = C1.Word.RtfHorizontalAlignment.Justify; break;
			}

			// Back color
			System.Drawing.Color backColor = style.BackColor;
			if (backColor.A > 0)
				paragraph.BackFilling = backColor;
			else if (style.Brush != null)
				paragraph.BackFilling = GetBrushColor(style.Brush);

			if (style.Rotation != 0)
			{
				// Rotations within half a degree of 90 or 270 map to a text flow. WritingMode
				// below overrides these when it is set.
				if (Math.Abs(style.Rotation - 90) < 0.5)
				{
					paragraph.TextFlow = C1.Word.RtfTextFlow.btLr;
				}

				if (Math.Abs(style.Rotation - 270) < 0.5)
				{
					paragraph.TextFlow = C1.Word.RtfTextFlow.TbRl;
				}
			}

			switch (style.WritingMode)
			{
				case WritingMode.VerticalRightToLeft:
					paragraph.TextFlow = C1.Word.RtfTextFlow.TbRl;
					break;
				case WritingMode.VerticalLeftToRight:
					paragraph.TextFlow = C1.Word.RtfTextFlow.btLr;
					break;
			}

			// Word wrap
			paragraph.WordWrap = style.WordWrap;

			return paragraph;
		}

		/// <summary>
		/// Colors with zero alpha count as unset and are left off the run; subscript and
		/// superscript come from TextPosition.
		/// </summary>
		private static RtfString RtfString(string text, Style style)
		{
			C1.Util.Font font = GetFont(style);
			RtfString rtf = new RtfString(text, font);
			if (style != null)
			{
				if (style.ForeColor.A > 0)
					rtf.ForeColor = style.ForeColor;
				if (style.BackColor.A > 0)
					rtf.BackColor = style.BackColor;
				else if (style.Brush != null)
					rtf.BackColor = GetBrushColor(style.Brush);

				switch (style.TextPosition)
				{
					case TextPositionEnum.Normal:
						break;
					case TextPositionEnum.Subscript: rtf.Subscript = true; break;
					case TextPositionEnum.Superscript: rtf.Superscript = true; break;
				}
			}
			return rtf;
		}

		/// <summary>
		/// Renders paragraph fragment.
		/// </summary>
		private void RenderParagraph(RenderParagraph paragraph, RenderFragment fragment = null)
		{
			// With child fragments, the paragraph's cell holds only its box, and each child
			// fragment is rendered as its own object before the method returns without building
			// text.
			CellInfo cell = null;
			if (fragment != null)
			{
				cell = AddCell(fragment);

				if (fragment.ChildFragments != null)
				{
					for (int i = 0, _nFragmentCount = fragment.ChildFragments.Count; i < _nFragmentCount; i++)
					{
						RenderFragment fragment2 = fragment.ChildFragments[i];
						RenderFragmentObject(fragment2.RenderObject, fragment2);
					}
					return;
				}
			}

			// Otherwise the content runs are collected into one RTF paragraph. Its RTF string
			// becomes the cell value, which IsRtf recognizes later.
			C1.Word.C1WordDocument doc = new C1.Word.C1WordDocument();
			RtfParagraph par = RtfStart(paragraph.Style);
			foreach (RenderParagraphObject o in paragraph.Content)
			{

				if (o is RenderParagraphValue || o is RenderParagraphText)
				{
					Style style;
					C1Hyperlink hyperlink;

					string ptext = string.Empty;

					if (o is RenderParagraphValue)
					{
						RenderParagraphValue value = (RenderParagraphValue)o;
						hyperlink = value.Hyperlink;
						style = value.Style;
						ptext = value.Text;
					}
					else
					{
						RenderParagraphText text = (RenderParagraphText)o;
						hyperlink = text.Hyperlink;
						style = text.Style;
						ptext = text.Text;
					}

					if (!string.IsNullOrEmpty(ptext))
					{
						ptext = ProcessText(ptext, hyperlink);
						bool first = false;
						// Each '\n' in a run splits it, with an empty RtfString added before every
						// part after the first: "a\nb" adds "a", "" and "b".
						foreach (string part in ptext.Split(new char[] { '\n' }))
						{
							if (first)
								par.Add(new RtfString(""));

							var v = RtfString(part, style);

							par.Add(v);
							first = true;
						}
					}
				}
			}
			// Without a fragment no cell exists, and the RTF built above is discarded.
			if (cell != null)
			{
				doc.Add(par);
				cell.Value = doc.ToRtfText();
				// Only unrotated cells pick up the text flow. Bottom-to-top adds 180 degrees and
				// moves left alignment to the right; top-to-bottom adds 90 degrees with
				// right-to-left reading.
				if (cell != null && cell.CellStyle != null && cell.CellStyle.Rotation == 0)
				{
					switch (par.TextFlow)
					{
						case C1.Word.RtfTextFlow.btLr:
							if (cell.CellStyle.AlignHorz == XLAlignHorz.Left)
								cell.CellStyle.AlignHorz = XLAlignHorz.Right;
							cell.CellStyle.Direction = XLReadingDirection.LeftToRight;
							cell.CellStyle.Rotation = cell.CellStyle.Rotation + 180;
							break;
						case C1.Word.RtfTextFlow.TbRl:
							cell.CellStyle.Direction = XLReadingDirection.RightToLeft;
							cell.CellStyle.Rotation = cell.CellStyle.Rotation + 90;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Renders text fragment.
		/// </summary>
		private void RenderTextBase(RenderTextBase text, RenderFragment fragment = null)
		{
			// Only RenderValue objects are exported; other text objects add nothing.
			if (text is RenderValue)
			{
				RenderValue value = text as RenderValue;
				CellInfo cell = AddText(value.Text, text, fragment);
				if (cell != null)
				{
					if (!string.IsNullOrEmpty(value.Format))
					{
						// Force formating.
						_detectFormats = false;
						// The _detectFormats flag cleared just above is global. After the first
						// formatted value, ResetCells stops guessing formats for every cell,
						// including cells added earlier.
						cell.Format = value.Format;
						// The cell keeps the format string and gets the raw value. Built-in
						// numeric types become a double, and text that parses as an invariant
						// number, such as "12.5", becomes 12.5. "12%" and "1,000" stay text
						// because the parse or the regex rejects them.
						var d = value.Value;
						if (d is byte || d is sbyte || d is int || d is short || d is int || d is long || d is uint || d is ushort || d is uint || d is ulong || d is decimal || d is float || d is double)
						{
							cell.Value = Convert.ToDouble(d);
						}
						else
						{
							var strText = d == null ? string.Empty : d.ToString();
							double number;
							if (!string.IsNullOrWhiteSpace(strText) && (s_number.Match(strText).Success) && !strText.Equals(NumberFormatInfo.InvariantInfo.NumberDecimalSeparator)
								&& double.TryParse(strText, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
							{
								cell.Value = number;
							}
						}

					}
				}
			}
		}

		/// <summary>
		/// Returns null without a fragment, since the cell's position comes only from the fragment.
		/// </summary>
		private CellInfo AddText(string text, RenderObject ro, RenderFragment fragment = null)
		{
			if (fragment != null)
			{
				RectangleF me = GetExtent(fragment);
				return AddCell(text, ro.Style, (int)me.Left, (int)me.Top, (int)me.Width, (int)me.Height);
			}
			else
			{
				return null;
			}
		}

		private void RenderRtf(RenderRtf rtf, RenderFragment fragment)
		{
			RenderRtf(rtf.Rtf, rtf.Style, fragment);
		}

		/// <summary>
		/// The RTF text becomes the cell value as it is; IsRtf later recognizes it by its "{\rtf"
		/// prefix.
		/// </summary>
		private void RenderRtf(string rtf, Style style, RenderFragment fragment = null)
		{
			if (fragment != null)
			{
				RectangleF me = GetExtent(fragment);
				AddCell(rtf, style, (int)me.Left, (int)me.Top, (int)me.Width, (int)me.Height);
			}
		}

		private void RenderShape(RenderShape shape, RenderFragment fragment = null)
		{
			RectangleF me = GetBounds(shape, fragment);
			if (fragment != null && me.Width > 0 && me.Height > 0)
			{
				var type = shape.ShapeType;
				// Plain rectangles behind the content (negative ZOrder), with no background image
				// and no visible border, become ordinary cells showing only their back color.
				// Other rectangles and other shape types are rasterized. Lines with an area are
				// rasterized only when PictureLayer is on and are otherwise dropped.
				if (type == ShapeType.Unknown || type == ShapeType.Rectangle)
				{
					// 对于图形对象处理
					if (shape.ZOrder < 0 && shape.Style.BackgroundImage == null && !NeedRenderShape(shape.Style))
						AddCell(fragment);
					else
						AddImage(fragment);
				}
				else if (PictureLayer || type != ShapeType.Line)
				{
					AddImage(fragment);
				}
				return;
			}

			// 有时候连接线有宽带，但无尺寸，且不会单独绘制，因些只好手工处理
			if (shape.ShapeType == ShapeType.Line && shape.Style.ShapeLine != null)
			{
				// Reached when a fragment has zero width or height. An unslanted line becomes a
				// border cell at least one twip thick: vertical when its width is zero, horizontal
				// when its height is zero. Slanted lines add nothing.
				LineShape lineShape = (LineShape)shape.Shape;
				ILine lineStyle = shape.Style.ShapeLine;

				switch (lineShape.LineSlant)
				{
					case LineSlantEnum.NoSlant:
						if (me.Width == 0)
						{
							int width = lineStyle != null ? ToTwip(lineStyle.Width, 1) : 1;
							AddCellLine(lineStyle, (int)me.Left, (int)me.Top, width, (int)me.Height);
						}
						else if (me.Height == 0)
						{
							int height = lineStyle != null ? ToTwip(lineStyle.Width, 1) : 1;
							AddCellLine(lineStyle, (int)me.Left, (int)me.Top, (int)me.Width, height);
						}
						break;
				}
			}
		}

		private void RenderFragmentObject(RenderFragment fragment)
		{
			RenderFragmentObject(fragment.RenderObject, fragment);
		}

		/// <summary>
		/// Central dispatcher. Each render object is registered before rendering, so repeated
		/// visits and later fragments of the same object are ignored. Types are tested in order and
		/// the first match wins. Objects of any other type are rasterized from their fragment and
		/// then unregistered, so each of their fragments is exported.
		/// </summary>
		private void RenderFragmentObject(RenderObject ro, RenderFragment fragment = null)
		{
			if (ro == null)
				return;

			if (fragment != null && ro != fragment.RenderObject)
				throw new Exception(s_notLinkedArea);

			if (_renderToObjects.ContainsKey(ro))
				return;

			// Registration comes before rendering, so nested renderers cannot reach the same
			// object again.
			_renderToObjects.Add(ro, _page.PageIndex);
			int countPrev = _objects.Count;

			if (ro is RenderParagraph)
			{
				RenderParagraph(ro as RenderParagraph, fragment);
			}
			else if (ro is RenderRtf)
			{
				RenderRtf(ro as RenderRtf, fragment);
			}
			else if (ro is RenderTextBase) // Render text including RenderValue.
			{
				RenderTextBase(ro as RenderTextBase, fragment);
			}
			else if (ro is RenderShape) // Render shapes, such as Rectangle, RoundRect and Ellipse.
			{
				RenderShape(ro as RenderShape, fragment);
			}
			else if (ro is RenderArea) // Render as area, such as Area, Section.
			{
				RenderFragment(ro as RenderArea, fragment);
			}
			else if (ro is RenderSection) // Render as area, such as Area, Section.
			{
				RenderFragment(ro as RenderSection, fragment);
			}
			else if (ro is RenderImage)// Render a image.
			{
				RenderImage(ro as RenderImage, fragment);
			}
			else if (fragment != null)
			{
				AddImage(fragment);

				_renderToObjects.Remove(ro);
			}

			// Cells produced by a page header object (tag 1 or 3) are flagged; ResetCells uses the
			// last flagged row to freeze the header.
			if (countPrev < _objects.Count && IsPageHeaderElement(ro))
			{
				for (int i = countPrev; i < _objects.Count; i++)
				{
					_objects[i].PageBreak = true;
				}
			}
		}

		/// <summary>
		/// Scales snapping distances: 0.8 at Tolerance 0 and 5.8 at Tolerance 10. At Tolerance 0,
		/// the indent in AdjustRowsColsBoundaries is (int)(20 * 0.8) = 16 twips.
		/// </summary>
		private float ToleranceFactor
		{
			get { return _tolerance / 2f + 0.8f; }
		}

		// Gets differences between cell value and text that should be set.
		private object _text_diff(CellInfo cell, XLCell xlCell)
		{
			if (cell.IsRtf)
				return cell.Value;

			return _text_diff(cell != null ? cell.Value : null, xlCell);
		}

		/// <summary>
		/// Combines a new value with what a sheet cell already holds. An empty side yields the
		/// other. An existing image wins when it exceeds Tolerance pixels in both directions, and a
		/// new image wins under the same test. Otherwise the existing value is printed as text and
		/// the new text is appended with no separator: "Total" and "42" give "Total42". Numbers
		/// print through double, booleans as 1 or 0, dates in UTC, and exceptions as their message.
		/// </summary>
		private object _text_diff(object sText, XLCell xlCell)
		{
			object cell_value = xlCell.Value;
			if (cell_value == null || cell_value == System.DBNull.Value || cell_value.Equals(string.Empty))
				return sText;

			if (sText == null || sText == System.DBNull.Value || sText.Equals(string.Empty))
				return cell_value;

			if (cell_value is GcBitmap &&
				((GcBitmap)cell_value).PixelWidth > Tolerance &&
				((GcBitmap)cell_value).PixelHeight > Tolerance)
				return cell_value;

			if (cell_value is GrapeCity.Documents.Drawing.Image &&
				((GrapeCity.Documents.Drawing.Image)cell_value).Width > Tolerance &&
				((GrapeCity.Documents.Drawing.Image)cell_value).Height > Tolerance)
				return cell_value;

			if (sText is GcBitmap)
			{
				if (((GcBitmap)sText).PixelWidth > Tolerance && ((GcBitmap)sText).PixelHeight > Tolerance)
					return sText;
				return cell_value;
			}

			if (sText is GrapeCity.Documents.Drawing.Image)
			{
				if (((GrapeCity.Documents.Drawing.Image)sText).Width > Tolerance && ((GrapeCity.Documents.Drawing.Image)sText).Height > Tolerance)
					return sText;
				return cell_value;
			}

			var ns = false;
			var s = sText.ToString();
			if (cell_value is string)
			{
				return (string)cell_value + (ns ? Environment.NewLine : "") + s;
			}
			if (cell_value is byte || cell_value is sbyte || cell_value is short || cell_value is ushort || cell_value is int ||
				cell_value is uint || cell_value is long || cell_value is ulong || cell_value is float || cell_value is double || cell_value is decimal)
			{
				return Convert.ToDouble(cell_value).ToString() + (ns ? Environment.NewLine : "") + s;
			}
			if (cell_value is bool)
			{
				bool bval = (bool)cell_value;
				return (bval ? 1 : 0).ToString() + (ns ? Environment.NewLine : "") + s;
			}
			if (cell_value is DateTime)
			{
				DateTime t = (DateTime)cell_value;
				t = t.ToUniversalTime();
				return t.ToString() + (ns ? Environment.NewLine : "") + s;
			}
			if (cell_value is Exception)
			{
				return ((Exception)cell_value).Message + (ns ? Environment.NewLine : "") + s;
			}
			return s;
		}

		// Processes a text to export to excel. Mainly changes TABs insets with spaces.
		private string ProcessText(string text, C1Hyperlink hyperlink)
		{
			// Tabs become eight spaces and page and date markers are filled in.
			// Environment.NewLine sequences and carriage returns are then all turned into '\n', so
			// with a CRLF newline "a\r\nb" gives "a\nb". Null or empty input gives "".
			if (text == null || text.Length == 0)
				return "";
			StringBuilder sb = new StringBuilder(text);

			sb.Replace("\t", new String(' ', 8));

			ProcessHyperlink(sb, hyperlink);

			sb.Replace(Environment.NewLine, "\r");
			sb.Replace('\r', '\n');

			return sb.ToString();
		}

		// Convert LineStype to XLLineStyle
		private XLLineStyle GetLineStyle(ILine line)
		{
			// Maps width and dash style to an Excel border. Zero width or no dash gives none. 40
			// twips (2 pt) or more gives thick or medium dashed styles, 20 twips (1 pt) or less
			// gives thin ones, and anything between gives medium ones; a solid 1.5 pt line (30
			// twips) gives Medium.
			int width = ToTwip(line.Width, -1);
			if (width == 0 || line.Style == DashStyle.None)
				return XLLineStyle.None;
			if (width >= 40)
				switch (line.Style)
				{
					case DashStyle.Dash: return XLLineStyle.Dashed;
					case DashStyle.DashDot: return XLLineStyle.MediumDashDotted;
					case DashStyle.DashDotDot: return XLLineStyle.MediumDashDotDotted;
					case DashStyle.Dot: return XLLineStyle.Dotted;
					default: return XLLineStyle.Thick;
				}
			if (width <= 20)
				switch (line.Style)
				{
					case DashStyle.Dash: return XLLineStyle.Dashed;
					case DashStyle.DashDot: return XLLineStyle.ThinDashDotted;
					case DashStyle.DashDotDot: return XLLineStyle.ThinDashDotDotted;
					case DashStyle.Dot: return XLLineStyle.Dotted;
					default: return XLLineStyle.Thin;
				}

			switch (line.Style)
			{
				case DashStyle.Dash: return XLLineStyle.MediumDashed;
				case DashStyle.DashDot: return XLLineStyle.MediumDashDotted;
				case DashStyle.DashDotDot: return XLLineStyle.MediumDashDotDotted;
				case DashStyle.Dot: return XLLineStyle.Dotted;
				default: return XLLineStyle.Medium;
			}
		}
		// Gets cell style
		private C1.Excel.XLStyle GetX2Style(int row, int col)
		{
			// Replaces the cell's style with a clone, or with a new style, and returns it, so the
			// caller's edits leave the style object the cell held before unchanged.
			C1.Excel.XLStyle style = _ex_sheet[row, col].Style;
			if (style != null)
				style = style.Clone();
			else
				style = new C1.Excel.XLStyle(_ex_book);

			_ex_sheet[row, col].Style = style;

			return style;
		}
		// Gets cell style
		private C1.Excel.XLStyle GetStyle(Style style, string text = null, bool force_wordwrap = true)
		{
			return GetStyle(style, null, text, force_wordwrap);
		}
		// Gets cell style
		private C1.Excel.XLStyle GetStyle(Style style, C1.Excel.XLStyle excelStyle, string text = null, bool force_wordwrap = true)
		{
			// Translates a document style into a new Excel style, or into a clone of excelStyle
			// when one is given. Rotation is the sum of the mapped Rotation and TextAngle, so 30
			// and 30 give 60. Vertical right-to-left writing forces 180 and prefixes the font name
			// with '@' for text that XLTextLayout reports as vertical. Borders are copied only
			// when force_wordwrap is set.
			bool clone = excelStyle != null;
			if (clone)
				excelStyle = excelStyle.Clone();
			else
				excelStyle = new C1.Excel.XLStyle(_ex_book);

			bool isTextVertical = false;

			// Rotation
			excelStyle.Rotation = GetXLStyleRotate(style.Rotation);
			excelStyle.Rotation = excelStyle.Rotation + GetXLStyleRotate(style.TextAngle);
			switch (style.WritingMode)
			{
				case WritingMode.VerticalRightToLeft:
					isTextVertical = XLTextLayout.IsVertical(text);
					if (!isTextVertical)
						excelStyle.Direction = XLReadingDirection.RightToLeft;
					excelStyle.Rotation = 180;
					break;
				case WritingMode.VerticalLeftToRight:
					if (excelStyle.AlignHorz == XLAlignHorz.Left)
						excelStyle.AlignHorz = XLAlignHorz.Right;
					excelStyle.Direction = XLReadingDirection.LeftToRight;
					excelStyle.Rotation = excelStyle.Rotation + 90;
					break;
			}

			// Font
			C1.Util.Font font = GetFont(style);
			// The font is rebuilt for new styles, vertical text or a changed font. Its size is
			// scaled by FontScaling, truncated to one decimal place and kept at least 1: 10.5 pt
			// at 0.95 gives 9.9.
			if (isTextVertical || !clone || (font != null && !font.Equals(excelStyle.Font)))
				excelStyle.Font = new C1.Excel.XLFont((isTextVertical ? "@" : string.Empty) + font.Name,
													 (float)Math.Max(1, Math.Truncate(10.0f * font.Size * _fontScaling) / 10),
													 font.Bold,
													 font.Italic,
													 font.Strikeout,
													 C1.Excel.XLFontScript.None,
													 font.Underline ? C1.Excel.XLUnderlineStyle.Single : C1.Excel.XLUnderlineStyle.None,
													 excelStyle.ForeColor,
													 font.GdiCharSet);
			// Fore Color
			excelStyle.ForeColor = style.ForeColor;

			// Back Color
			System.Drawing.Color backColor = style.BackColor;
			if (backColor.A > 0)
				excelStyle.BackColor = backColor;
			else if (style.Brush != null)
				excelStyle.BackColor = GetBrushColor(style.Brush);

			// Horizontal text alignment

			switch (style.TextAlignHorz)
			{
				case AlignHorzEnum.Near: excelStyle.AlignHorz = XLAlignHorz.Left; break;
				case AlignHorzEnum.Center: excelStyle.AlignHorz = XLAlignHorz.Center; break;
				case AlignHorzEnum.Far: excelStyle.AlignHorz = XLAlignHorz.Right; break;
				case AlignHorzEnum.Justify: excelStyle.AlignHorz = XLAlignHorz.Justify; break;
				default: excelStyle.AlignHorz = XLAlignHorz.Left; break;
			}

			// Vertical text alignment
			switch (style.TextAlignVert)
			{
				case AlignVertEnum.Top: excelStyle.AlignVert = XLAlignVert.Top; break;
				case AlignVertEnum.Center: excelStyle.AlignVert = XLAlignVert.Center; break;
				case AlignVertEnum.Bottom: excelStyle.AlignVert = XLAlignVert.Bottom; break;
				case AlignVertEnum.Justify: excelStyle.AlignVert = XLAlignVert.Justify; break;
				default: excelStyle.AlignVert = XLAlignVert.Undefined; break;
			}

			// Indent
			if (style.Padding.Left > 0)
				excelStyle.Indent = (int)Math.Round(style.Padding.Left / 180d);

			// Wrap text
			excelStyle.WordWrap = style.WordWrap;

			// RTL
			if (style.RightToLeft)
			{
				// Right-to-left reading overrides the alignment chosen above.
				excelStyle.Direction = XLReadingDirection.RightToLeft;
				excelStyle.AlignHorz = XLAlignHorz.Right;
			}


			// Borders
			if (force_wordwrap)
				SetStyleBorders(excelStyle, style);
			return excelStyle;
		}
		// Converts XL style to angle.
		private static int GetXLStyleRotate(float angle)
		{
			// Folds an angle into 0..180. Angles from 0 to 90 and from above 90 to 180 pass
			// through, -90 to below 0 become 90 minus the angle (-30 gives 120), above 180 to 270
			// lose 90 (225 gives 135), above 270 to 360 lose 270 (300 gives 30), and anything else
			// gives 0.
			if (angle >= 0 && angle <= 90)
				return (int)Math.Round(angle);
			else if (angle < 0 && angle >= -90)
				return (int)Math.Round(90 - angle);
			else if (angle > 90 && angle <= 180)
				return (int)Math.Round(angle);
			else if (angle > 180 && angle <= 270)
				return (int)Math.Round(angle - 90);
			else if (angle > 270 && angle <= 360)
				return (int)Math.Round(angle - 270);
			return 0;
		}

		// Checks if need to render shape (if no borders then shape should not be rendered)
		private bool NeedRenderShape(Style style)
		{
			// A shape counts as drawn when any side has a border with positive width and a
			// non-zero dash style.
			if (style == null)
				return false;

			ILine lineStyle = style.Borders.Left;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
				return true;

			lineStyle = style.Borders.Top;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
				return true;

			lineStyle = style.Borders.Right;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
				return true;

			lineStyle = style.Borders.Bottom;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
				return true;

			return false;
		}

		// Checks if cell merging is be hindered by border colors
		private bool NeedRenderBorder(C1.Excel.XLStyle style, C1.Excel.XLCellRange rangeMerged, C1.Excel.XLCellRange rangeCurrent)
		{
			// True when style draws a colored border on a side where rangeCurrent lies inside
			// rangeMerged rather than on its edge, so keeping the larger merge would hide that
			// border.
			if (style == null)
				return false;

			if (rangeMerged.RowFrom != rangeCurrent.RowFrom && style.BorderTop != XLLineStyle.None && !IsEmptyColor(style.BorderColorTop))
				return true;

			if (rangeMerged.ColumnFrom != rangeCurrent.ColumnFrom && style.BorderLeft != XLLineStyle.None && !IsEmptyColor(style.BorderColorLeft))
				return true;

			if (rangeMerged.ColumnTo != rangeCurrent.ColumnTo && style.BorderRight != XLLineStyle.None && !IsEmptyColor(style.BorderColorRight))
				return true;

			if (rangeMerged.RowTo != rangeCurrent.RowTo && style.BorderBottom != XLLineStyle.None && !IsEmptyColor(style.BorderColorBottom))
				return true;

			return false;
		}

		// Set borders styles from preview style to excel style.
		private void SetStyleBorders(C1.Excel.XLStyle excelStyle, Style previewStyle)
		{
			if (previewStyle == null)
				return;

			ILine lineStyle = previewStyle.Borders.Left;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
			{
				excelStyle.BorderColorLeft = lineStyle.Color;
				excelStyle.BorderLeft = GetLineStyle(lineStyle);
			}

			lineStyle = previewStyle.Borders.Top;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
			{
				excelStyle.BorderColorTop = lineStyle.Color;
				excelStyle.BorderTop = GetLineStyle(lineStyle);
			}

			lineStyle = previewStyle.Borders.Right;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
			{
				excelStyle.BorderColorRight = lineStyle.Color;
				excelStyle.BorderRight = GetLineStyle(lineStyle);
			}

			lineStyle = previewStyle.Borders.Bottom;
			if (lineStyle != null && lineStyle.Width > 0 && lineStyle.Style != 0)
			{
				excelStyle.BorderColorBottom = lineStyle.Color;
				excelStyle.BorderBottom = GetLineStyle(lineStyle);
			}
		}

		/// <summary>
		/// Stores half of each left and top border width in twips; a border that converts to 40
		/// twips stores 20.
		/// </summary>
		private void SetBoundsStyles(CellInfo cell, Style style)
		{
			var lineStyle = style.Borders.Left;
			if (lineStyle != null && lineStyle.Width > 0)
				cell.LeftBorderWidth = ToTwip(lineStyle.Width / 2, 0);

			lineStyle = style.Borders.Top;
			if (lineStyle != null && lineStyle.Width > 0)
				cell.TopBorderWidth = ToTwip(lineStyle.Width / 2, 0);
		}

		// Adds index to sorted by value list. If value with Tolerance already
		// exists then adding is not performed.
		private void AddBound(List<int> list, int value, int tolerance)
		{
			// Binary search finds the insertion point, and an exact match is kept only once. A new
			// value is dropped when a neighbour lies within 20 * tolerance * ToleranceFactor
			// twips. At Tolerance 0 with tolerance 1 that is 16 twips: with 1000 stored, 1010 is
			// dropped and 1020 is inserted.
			int index = list.BinarySearch(value);
			if (index < 0)
			{
				int start_index = ~index;
				// Only the closest smaller and closest larger entries around the insertion point
				// are checked.
				for (int i = Math.Max(0, start_index - 1); i < Math.Min(list.Count, start_index + 1); i++)
				{
					if (Math.Abs(list[i] - value) < (int)(TwipsPerPoint * tolerance * ToleranceFactor))
					{
						return;
					}
				}
				list.Insert(start_index, value);
				list.Sort();
			}
		}
		// Gets previously added cell
		private CellInfo GetPrevCell()
		{
			if (_objects.Count > 0)
				return _objects[_objects.Count - 1];

			return null;
		}

		// Adds cell object to list of objects
		private void AddCell(CellInfo cell)
		{
			// Registers a cell: default sheet, rotation cleared for empty cells unless it is 0 or
			// 180, and its edges added to the grid. Pictures on the picture layer and placeholders
			// add no edges, so they never shape rows or columns.
			if (cell.Sheet == null)
				cell.Sheet = _ex_sheet;

			_objects.Add(cell);

			if (cell.Value == null && cell.CellStyle != null && cell.CellStyle.Rotation != 0 && cell.CellStyle.Rotation != 180)
				cell.CellStyle.Rotation = 0;

			// Only cells that already have a position count toward _counter.
			if (cell.Row >= 0 && cell.Column >= 0 && cell.RowCount > 0 && cell.ColumnCount > 0)
			{
				_counter++;
				_consequent_row = cell.Row;
				_consequent_col = cell.Column;
			}

			if (PictureLayer && cell.IsPicture || cell.Placeholder)
				return;

			AddCellBoundaries(cell);
		}

		/// <summary>
		/// Adds row and column boundaries of the cell and of the placeholders preceding it.
		/// </summary>
		private void AddCellBoundaries(CellInfo cell)
		{
			// The walk back over preceding cells stops at the first one that is not a non-text
			// placeholder. Placeholders are skipped below, so only non-placeholder cells add
			// edges.
			List<CellInfo> cells = new List<CellInfo>();
			for (int i = _objects.Count - (cell != null ? 2 : 1); i >= 0; i--)
			{
				CellInfo prevCell = _objects[i];
				if (!prevCell.Placeholder || prevCell.Value is string)
					break;
				cells.Add(prevCell);
			}
			if (cell != null)
				cells.Add(cell);

			foreach (CellInfo item in cells)
			{
				if (!item.Placeholder)
				{
					// Wide-tolerance cells snap at 2 * Tolerance and others at Tolerance / 4,
					// never below 1; Tolerance 6 gives 12 or 1.
					int tolerance = item.WideTolerance ? Math.Max(1, 2 * Tolerance) : Math.Max(1, Tolerance / 4);
					AddBound(_rowsBoundaries, item.Top, tolerance);
					// A cell rotated by an angle that is not a multiple of 90 and taller than 3 *
					// Tolerance twips also gets a row edge at its middle.
					if (item.CellStyle != null && item.CellStyle.Rotation % 90 != 0 && item.Bottom - item.Top > 3 * Tolerance)
						AddBound(_rowsBoundaries, (item.Top + item.Bottom) / 2, tolerance);

					AddBound(_rowsBoundaries, item.Bottom, tolerance);

					// Row stays -1 until AdjustRowsColsBoundaries runs, so cells added during
					// collection always contribute column edges.
					if (item.Row <= 0)
					{
						AddBound(_colsBoundaries, item.Left, tolerance);
						AddBound(_colsBoundaries, item.Right, tolerance);
					}
				}
			}
		}
		// Applies rows and columns widths and heights.
		private void ApplyRowsColsBoundaries()
		{
			// Each gap between consecutive edges becomes one row or column: edges 500, 800 and
			// 1400 give rows of 300 and 600 twips. Counts are capped at 1048575 rows and 18277
			// columns.
			int rows = Math.Min(_rowsBoundaries.Count - 1, 1048575);
			for (int i = 0; i < rows; i++)
			{
				int rowHeight = _rowsBoundaries[i + 1] - _rowsBoundaries[i];
				_ex_sheet.Rows[i].Height = rowHeight;
			}

			int cols = Math.Min(_colsBoundaries.Count - 1, 18277);
			for (int i = 0; i < cols; i++)
			{
				int colWidth = _colsBoundaries[i + 1] - _colsBoundaries[i];
				_ex_sheet.Columns[i].Width = colWidth;
			}
		}

		/// <summary>
		/// Assigns rows and columns to the cells.
		/// </summary>
		private void AdjustRowsColsBoundaries()
		{
			// For each cell, row heights are added up until the running position reaches the
			// cell's top, or the running end reaches its bottom, within indentSize. The span then
			// grows until the end reaches the bottom. Columns are matched the same way starting
			// from column 0. The row scan resumes from the previous cell unless this cell starts
			// higher, in which case it restarts at row 0.
			Stack<CellInfo> stackOfRanged = new Stack<CellInfo>();
			int top = 0;
			int row = 0;
			for (int index1 = 0; index1 < _objects.Count; index1++)
			{
				CellInfo currentCell = _objects[index1];
				if (currentCell.Sheet != _ex_sheet)
					continue;

				if (PictureLayer && currentCell.IsPicture)
					continue;

				// Cells within this many twips of a row or column edge snap to it: 16 twips at
				// Tolerance 0, 56 at Tolerance 4.
				int indentSize = (int)(TwipsPerPoint * ToleranceFactor);
				if (currentCell.Top < top)
				{
					top = 0;
					row = 0;
				}
				int numY = top;
				// 1. performs for rows ajustment
				for (int i = row; i < _ex_sheet.Rows.Count; i++)
				{
					int height = _ex_sheet.Rows[i].Height;
					// Rows without an explicit height count as 255 twips here, and columns without
					// one count as 1000.
					if (height == -1)
					{
						height = 255;
					}

					if (numY >= currentCell.Top - indentSize || numY + height >= currentCell.Bottom - indentSize)
					{
						currentCell.Row = row = i;
						top = currentCell.Top;
						for (int j = i; j < _ex_sheet.Rows.Count; j++)
						{
							if (numY + height >= currentCell.Bottom - indentSize)
							{
								currentCell.RowCount = j - i + 1;
								break;
							}

							numY += height + 1;
							height = _ex_sheet.Rows[j + 1].Height;
							if (height == -1)
							{
								height = 255;
							}
						}
						break;
					}
					else
					{
						numY += height;
					}
				}
				// 2. performs for cols ajustment
				int numX = 0;
				for (int i = 0; i < _ex_sheet.Columns.Count; i++)
				{
					int width = _ex_sheet.Columns[i].Width;
					if (width == -1)
					{
						width = 1000;
					}
					if (numX >= currentCell.Left - indentSize || numX + width >= currentCell.Right - indentSize)
					{
						currentCell.Column = i;
						for (int j = i; j < _ex_sheet.Columns.Count; j++)
						{
							if (numX + width >= currentCell.Right - indentSize)
							{
								currentCell.ColumnCount = j - i + 1;
								break;
							}

							numX += width + 1;
							width = _ex_sheet.Columns[j + 1].Width;
							if (width == -1)
							{
								width = 1000;
							}
						}
						break;
					}
					else
					{
						numX += width;
					}
				}
				// Fix some problems
				if (currentCell.Row == -1)
					currentCell.Row = Math.Max(0, _ex_sheet.Rows.Count - 1);
				// A cell not matched by the scans lands on the last row or column.
				if (currentCell.Column == -1)
					currentCell.Column = Math.Max(0, _ex_sheet.Columns.Count - 1);

				// An empty, styled cell spanning several rows or columns is kept on a stack as a
				// background. When the next cell fits wholly inside the background on top, that
				// background is marked unstyled and popped, so ResetCells paints its style cell by
				// cell instead of merging it over the content.
				CellInfo cellTemp = stackOfRanged.Count > 0 ? stackOfRanged.Peek() : null;
				if (cellTemp != null && currentCell.Row >= cellTemp.Row && currentCell.LastRow <= cellTemp.LastRow &&
					currentCell.Column >= cellTemp.Column && currentCell.LastColumn <= cellTemp.LastColumn)
				{
					cellTemp.Styled = false;
					stackOfRanged.Pop();
				}

				if ((currentCell.RowCount > 1 || currentCell.ColumnCount > 1) && currentCell.Styled && currentCell.IsEmpty)
					stackOfRanged.Push(currentCell);
			}
		}

		/// <summary>
		/// Writes the collected cells into the sheet: values, styles, merged ranges and pictures.
		/// </summary>
		private void ResetCells()
		{
			// Merged ranges that absorbed later cells, listed with those cells, so that a merge
			// removed for a hidden border can be replaced by its inner cells' ranges.
			Dictionary<XLCellRange, List<CellInfo>> rangedCells = new Dictionary<XLCellRange, List<CellInfo>>();
			int from = 0;
			int prevRow = -1;

			for (int i = 0; i < _objects.Count; i++)
			{
				CellInfo item = _objects[i];
				if (item.Sheet != _ex_sheet)
					continue;

				// Rows of page header cells; the last one found decides how many rows are frozen.
				if (item.PageBreak)
					prevRow = item.Row;

				// 1. for pictures
				if (PictureLayer && item.IsPicture)
				{
					AddPictureShape(item, false);
				}
				else if (item.Value is RenderParagraph)
				{
					XLCell cell = _ex_sheet[item.Row, item.Column];
					RenderParagraph p = item.Value as RenderParagraph;
					FillCellFromParagraph(cell, p);
				}
				else
				{
					// Empty cells carry no rotation into the sheet.
					if (item.IsEmpty)
						item.CellStyle.Rotation = 0;

					// 2. for cell values
					if (_detectFormats)
					{
						ApplyFormatOutlookStyle(item);
					}
					else if (!string.IsNullOrEmpty(item.Format))
					{
						DetectFormatTableStyle(item);
					}

					// Unstyled backgrounds copy their style onto each covered cell. Borders go
					// only to the cells on the outer edge, and a picture is added once at the
					// first cell.
					if (!item.Styled)
					{
						for (int i1 = 0; i1 < item.RowCount; i1++)
						{
							for (int j =0; j< item.ColumnCount; j++)
							{
								if (i1 == 0 && j==0 && item.IsPicture)
								{
									AddPictureShape(item, true);
								}
								XLStyle xlStyle = GetX2Style(item.Row + i1, item.Column + j);
								// left border
								if (j == 0 && item.CellStyle.BorderLeft != XLLineStyle.None)
								{
									xlStyle.BorderColorLeft = item.CellStyle.BorderColorLeft;
									xlStyle.BorderLeft = item.CellStyle.BorderLeft;
								}
								// top border
								if (i1 == 0 && item.CellStyle.BorderTop != XLLineStyle.None)
								{
									xlStyle.BorderColorTop = item.CellStyle.BorderColorTop;
									xlStyle.BorderTop = item.CellStyle.BorderTop;
								}
								// right border
								if (j == item.ColumnCount - 1 && item.CellStyle.BorderRight != XLLineStyle.None)
								{
									xlStyle.BorderColorRight = item.CellStyle.BorderColorRight;
									xlStyle.BorderRight = item.CellStyle.BorderRight;
								}
								// bottom border
								if (i1 == item.RowCount - 1 && item.CellStyle.BorderBottom != XLLineStyle.None)
								{

									xlStyle.BorderColorBottom = item.CellStyle.BorderColorBottom;
									xlStyle.BorderBottom = item.CellStyle.BorderBottom;
								}

								// Font
								if (!ReferenceEquals(item.CellStyle.Font, _ex_book.DefaultFont))
								{
									// The comparison is by identity, so any font object other than
									// the book's default instance is copied.
									xlStyle.Font = item.CellStyle.Font;
								}
								// Fore color
								if (item.CellStyle.ForeColor.A > 0)
								{
									xlStyle.ForeColor = item.CellStyle.ForeColor;
								}
								// Fill pattern color
								if (item.CellStyle.PatternColor.A > 0 &&
									item.CellStyle.BackPattern != XLPattern.None)
								{
									xlStyle.PatternColor = item.CellStyle.PatternColor;
									xlStyle.BackPattern = item.CellStyle.BackPattern;
								}
								// Back color
								if (item.CellStyle.BackColor.A > 0)
								{
									xlStyle.BackColor = item.CellStyle.BackColor;
								}
								// Format
								if (item.CellStyle.Format != string.Empty)
								{
									xlStyle.Format = item.CellStyle.Format;
								}
								// Alignment	
								xlStyle.AlignHorz = item.CellStyle.AlignHorz;
								xlStyle.AlignVert = item.CellStyle.AlignVert;
								xlStyle.WordWrap = item.CellStyle.WordWrap;
								xlStyle.Rotation = item.CellStyle.Rotation;
								// Indent
								xlStyle.Indent = item.CellStyle.Indent;
							}
						}
					}
					else
					{
						XLCell cell = _ex_sheet[item.Row, item.Column];
						object old_value = cell.Value;
						// The new value is merged with whatever earlier cells wrote to this sheet
						// cell.
						cell.Value = _text_diff(item, cell);

						if (cell.Style == null)
						{
							cell.Style = item.CellStyle.Clone();
						}
						else
						{
							// dropCellText decides whether the incoming style overrides the
							// existing one. It does when a value lands in an empty cell (an empty
							// string does not count), when the text repeats the cell's text, or
							// when the row height is within Tolerance of the item height.
							// Otherwise the incoming style only fills unset attributes.
							bool dropCellText = item.Value != null && old_value == null;
							if (item.Value is string)
							{
								bool ufEmpty = string.IsNullOrEmpty(item.Value as string);
								if (dropCellText)
									dropCellText = !ufEmpty;
								else if (!ufEmpty && cell.Text.Equals((string)item.Value))
								{
									dropCellText = true;
								}
							}

							if (!dropCellText)
							{
								dropCellText = Math.Abs(_ex_sheet.Rows[item.Row].Height - item.Height) <= Tolerance;
							}
							// Items spanning several rows clone the existing style before merging,
							// leaving the original object untouched.
							cell.Style = GetStyle(cell.Style, item.CellStyle, item.RowCount > 1, dropCellText, BorderSides.All);
						}
						cell.Hyperlink = ProcessHidedyperlink(item);
						// Merging is attempted only when the value is new or changed. The test
						// compares references, so a newly boxed value counts as changed.
						if (old_value == null || old_value != cell.Value)
						{
							if ((item.RowCount > 1 || item.ColumnCount > 1))
							{
								bool create_merge = true;
								XLCellRange range = new XLCellRange(item.Row, item.Row + item.RowCount - 1,
																		item.Column, item.Column + item.ColumnCount - 1);
								// Existing merges are scanned from the one matched last (from),
								// not from the start.
								for (int n = from; n < _ex_sheet.MergedCells.Count; n++)
								{
									XLCellRange range2 = _ex_sheet.MergedCells[n];
									// Inside an existing merge, two outcomes are possible. If this
									// cell was empty and its border would be hidden, the outer
									// merge is removed and the ranges recorded for it are added
									// back. Otherwise the item is recorded under that merge and no
									// new merge is made.
									if (range2.Contains(range))
									{
										if (old_value == null && NeedRenderBorder(item.CellStyle, range2, range))
										{
											_ex_sheet.MergedCells.Remove(range2);
											if (rangedCells.ContainsKey(range2))
											{
												foreach (CellInfo rangedCell in rangedCells[range2])
												{
													_ex_sheet.MergedCells.Add(rangedCell.Row, rangedCell.Column, rangedCell.RowCount, rangedCell.ColumnCount);
												}
											}
										}
										else
										{
											if (!rangedCells.ContainsKey(range2))
												rangedCells.Add(range2, new List<CellInfo>());

											rangedCells[range2].Add(item);

											create_merge = false;
										}
										from = n;
										break;
									}
									// When the item overlaps an existing merge, an empty item
									// gives up merging. Otherwise the existing range's last rows,
									// then its last columns, are trimmed until it no longer
									// overlaps. The scan moves to the next range if the range
									// still spans rows and its last row is taller than the
									// snapping threshold, and the range is removed once one column
									// is left.
									if (range2.Intersects(range))
									{
										if (item.Value == null)
										{
											create_merge = false;
											break;
										}
										while (range2.RowCount > 1)
										{
											range2.RowTo--;
											if (!range2.Intersects(range))
												break;
										}
										if (range2.RowCount > 1)
										{
											if (_ex_sheet.Rows[range2.RowTo].Height > (int)(TwipsPerPoint * ToleranceFactor))
												continue;
											range2.RowTo++;
										}
										while (range2.ColumnCount > 1)
										{
											range2.ColumnTo--;
											if (!range2.Intersects(range))
												break;
										}

										if (range2.ColumnCount <= 1)
										{
											_ex_sheet.MergedCells.RemoveAt(n);
											break;
										}
									}
								}

								if (create_merge)
								{
									// A merge is also refused when a covered cell already shows
									// text and has a visible left or top border inside the span.
									for (int i1 = 0; i1 < item.RowCount; i1++)
									{
										for (int j = 0; j < item.ColumnCount; j++)
										{
											if (i1 > 0 || j > 0)
											{
												XLCell innerCell = _ex_sheet[item.Row + i1, item.Column + j];
												XLStyle innerStyle = innerCell.Style;
												if (innerCell.Text.Length > 0 && innerStyle != null)
												{
													if (j > 0 && innerStyle.BorderLeft != XLLineStyle.None && innerStyle.BorderColorLeft.A > 0)
													{
														create_merge = false;
														break;
													}
													if (i1 > 0 && innerStyle.BorderTop != XLLineStyle.None && innerStyle.BorderColorTop.A > 0)
													{
														create_merge = false;
														break;
													}
												}
											}
										}
									}
								}

								if (create_merge)
								{
									// After merging, covered cells take the anchor's style with
									// borders limited to the sides on the span's edge; the
									// top-right cell of a 2x2 range gets top and right.
									_ex_sheet.MergedCells.Add(item.Row, item.Column, item.RowCount, item.ColumnCount);
									for (int i1 = 0; i1 < item.RowCount; i1++)
									{
										for (int j = 0; j < item.ColumnCount; j++)
										{
											if (i1 > 0 || j > 0)
											{
												BorderSides sides = BorderSides.None2;
												XLCell innerCell = _ex_sheet[item.Row + i1, item.Column + j];
												if (i1 == 0)
													sides |= BorderSides.Top;
												if (j == 0)
													sides |= BorderSides.Left;
												if (i1 == item.RowCount - 1)
													sides |= BorderSides.Bottom;
												if (j == item.ColumnCount - 1)
													sides |= BorderSides.Right;
												innerCell.Style = GetStyle(innerCell.Style, cell.Style, true, item.Value != null && !item.IsPicture, sides);
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Content left in covered cells of each merge is moved out. Pictures become shapes
			// anchored at their own cell. Other values are appended to the anchor through
			// _text_diff, and when the covered value is the one kept, the anchor also takes its
			// style.
			foreach (XLCellRange rObj in _ex_sheet.MergedCells)
			{
				XLCell row = _ex_sheet[rObj.RowFrom, rObj.ColumnFrom];

				for (int i = 0; i < rObj.RowCount; i++)
					for (int j = 0; j < rObj.ColumnCount; j++)
					{
						if (i > 0 || j > 0)
						{
							XLCell innerCell = _ex_sheet[rObj.RowFrom + i, rObj.ColumnFrom + j];
							if (innerCell.Value is XLPictureShape)
							{
								_ex_sheet.Shapes.Add((XLPictureShape)innerCell.Value);
								innerCell.Value = null;
							}
							else if (innerCell.Value is GcBitmap)
							{
								XLPictureShape xlShape = new XLPictureShape((GcBitmap)innerCell.Value);
								xlShape.Row = rObj.RowFrom + i;
								xlShape.Column = rObj.ColumnFrom + j;
								_ex_sheet.Shapes.Add(xlShape);
								innerCell.Value = null;
							}
							else if (innerCell.Value is GrapeCity.Documents.Drawing.Image)
							{
								XLPictureShape xlShape = new XLPictureShape((GrapeCity.Documents.Drawing.Image)innerCell.Value);
								xlShape.Row = rObj.RowFrom + i;
								xlShape.Column = rObj.ColumnFrom + j;
								_ex_sheet.Shapes.Add(xlShape);
								innerCell.Value = null;
							}
							else if (innerCell.Value != null)
							{
								object oldValue = _text_diff(innerCell.Value, row);
								if (row.Value != oldValue && oldValue == innerCell.Value)
								{
									row.Style = innerCell.Style;
								}
								row.Value = oldValue;
								innerCell.Value = null;
							}
						}
					}
			}

			// Freezes every row up to and including the last page header row.
			if (FreezePageHeader && prevRow >= 0)
			{
				_ex_sheet.Rows.Frozen = prevRow + 1;
			}
		}

		/// <summary>
		/// Tags 1 and 3 mark page header objects.
		/// </summary>
		private static bool IsPageHeaderElement(RenderObject renderObject)
		{
			if (renderObject.Tag != null && renderObject.Tag is int)
			{
				int tagValue = (int)renderObject.Tag;
				return tagValue == 1 || tagValue == 3;
			}

			return false;
		}

		/// <summary>
		/// A '#name' link becomes an internal reference to the named cell: row 4 and column 2 on
		/// Sheet1 give "#Sheet1!C5". Unknown names give null, and other links pass through
		/// unchanged.
		/// </summary>
		private string ProcessHidedyperlink(CellInfo cell)
		{
			if (cell.Hyperlink == null || cell.Hyperlink.Length == 0)
				return null;

			string hyperlink = cell.Hyperlink;

			if (hyperlink.StartsWith("#"))
			{
				string link = hyperlink.Substring(1);
				if (_styles.ContainsKey(link))
				{
					CellInfo item = _styles[link];
					return "#" + item.Sheet.Name + "!" + GetColumnLetters(item.Column) + (item.Row + 1).ToString();
				}
				else
					return null;
			}
			else
				return hyperlink;
		}

		/// <summary>
		/// Converts a zero-based column index to letters, producing at most two: 0 gives "A", 25
		/// gives "Z", 26 gives "AA" and 27 gives "AB".
		/// </summary>
		internal static string GetColumnLetters(int iCol)
		{
			char second = (char)(iCol % 26 + 65);
			int first = iCol / 26;

			if (first == 0)
				return second.ToString();
			else
				return ((char)(first + 64)).ToString() + second.ToString();
		}

		/// <summary>
		/// Sets page settings of the Excel sheet.
		/// </summary>
		/// <param name="sheet">Excel sheet.</param>
		/// <param name="settings">Page settings to set to Excel sheet.</param>
		private void ExportToX2(XLSheet sheet, C1PageSettings settings)
		{
			// Init
			if (settings == null)
				return;

			// Page settings
			sheet.PrintSettings.Landscape = settings.Landscape;
			// Page size is stored in twips, from points times 20.
			_page_width_in_twip = (int)Math.Round(TwipsPerPoint * ConvertSizeTypeInPt(settings.Width, 0));
			_page_height_in_twip = (int)Math.Round(TwipsPerPoint * ConvertSizeTypeInPt(settings.Height, 0));

			// Page margins
			float marginLeft = 1 * ConvertSizeTypeInPt(settings.LeftMargin, 0);      // Left
			float marginTop = 1 * ConvertSizeTypeInPt(settings.TopMargin, 0);        // Top
			float marginRight = 1 * ConvertSizeTypeInPt(settings.RightMargin, 0);    // Right
			float marginBottom = 1 * ConvertSizeTypeInPt(settings.BottomMargin, 0);  // Bottom

			// Each margin shrinks by 25.2 points, is floored at 0 and is then converted to inches:
			// a 72-point margin gives (72 - 25.2) / 72 = 0.65 inch.
			sheet.PrintSettings.MarginLeft = Math.Max(0, marginLeft - extra_horizontal_spacing_left_page) / PointsPerInch;
			sheet.PrintSettings.MarginTop = Math.Max(0, marginTop - extra_horizontal_spacing_left_page) / PointsPerInch;
			sheet.PrintSettings.MarginRight = Math.Max(0, marginRight - extra_horizontal_spacing_left_page) / PointsPerInch;
			sheet.PrintSettings.MarginBottom = Math.Max(0, marginBottom - extra_horizontal_spacing_left_page) / PointsPerInch;

		}

		// Check font without pattern and formatting
		private static bool IsDefaultFont(XLFont excelFont)
		{
			// default font
			if (excelFont == null)
				return true;

			// only default font without attributes
			if (excelFont.FontName.Equals("Arial") && excelFont.FontSize == 10)
				return true;

			return false;
		}

		// Check font without pattern and formatting
		private static bool IsDefaultFont(C1.Util.Font comboFont)
		{
			// default font
			if (comboFont == null)
				return true;

			// only default font without attributes
			if (comboFont.Name.Equals("Arial") && comboFont.Size == 10)
				return true;

			return false;
		}
		#endregion

		#region --- EnhancemenXls Version2

		/// <summary>
		/// Merges toCopyXlStyle into toApplyXlStyle. A missing target becomes a clone of the
		/// source, and force_wordwrap clones the target first and keeps its rotation when non-zero.
		/// With dropCellText, the source's set attributes override the target; without it, they
		/// only fill unset or default ones. Borders are copied only on the sides in lineStyleType
		/// where the target has none. Fill pattern, direction and locking are copied whenever the
		/// source sets them.
		/// </summary>
		private C1.Excel.XLStyle GetStyle(C1.Excel.XLStyle toApplyXlStyle, C1.Excel.XLStyle toCopyXlStyle,
			bool force_wordwrap = false, bool dropCellText = true, BorderSides lineStyleType = BorderSides.All)
		{
			if (toApplyXlStyle == null)
			{
				toApplyXlStyle = toCopyXlStyle.Clone();
				return toApplyXlStyle;
			}

			if (force_wordwrap)
				toApplyXlStyle = toApplyXlStyle.Clone();

			//Font
			if (toCopyXlStyle.Font != null)
			{
				if (dropCellText || IsDefaultFont(toApplyXlStyle.Font))
					toApplyXlStyle.Font = toCopyXlStyle.Font;
			}

			//ForeColor
			if (!IsEmptyColor(toCopyXlStyle.ForeColor))
			{
				if (dropCellText || IsEmptyColor(toApplyXlStyle.ForeColor) || IsDefaultForeColor(toApplyXlStyle.ForeColor))
					toApplyXlStyle.ForeColor = toCopyXlStyle.ForeColor;
			}

			//BackColor
			if (!IsEmptyColor(toCopyXlStyle.BackColor))
			{
				if (dropCellText || IsEmptyColor(toApplyXlStyle.BackColor) || IsDefaultBackColor(toApplyXlStyle.BackColor))
					toApplyXlStyle.BackColor = toCopyXlStyle.BackColor;
			}

			if (toCopyXlStyle.Format != null)
			{
				if (dropCellText || string.IsNullOrEmpty(toApplyXlStyle.Format))
					toApplyXlStyle.Format = toCopyXlStyle.Format;
			}

			// AlignHorz
			if (toCopyXlStyle.AlignHorz != XLAlignHorz.Undefined)
			{
				if (dropCellText || toApplyXlStyle.AlignHorz == XLAlignHorz.Undefined)
					toApplyXlStyle.AlignHorz = toCopyXlStyle.AlignHorz;
			}

			//AlignVert
			if (toCopyXlStyle.AlignVert != XLAlignVert.Undefined)
			{
				if (dropCellText || toApplyXlStyle.AlignVert == XLAlignVert.Undefined)
					toApplyXlStyle.AlignVert = toCopyXlStyle.AlignVert;
			}

			//Indent
			if (toCopyXlStyle.Indent != 0)
			{
				if (dropCellText || toApplyXlStyle.Indent == 0)
					toApplyXlStyle.Indent = toCopyXlStyle.Indent;
			}

			// Wrap text
			toApplyXlStyle.WordWrap = toCopyXlStyle.WordWrap;

			//Rotation
			if (!force_wordwrap || toApplyXlStyle.Rotation == 0)
			{
				if (toCopyXlStyle.Rotation != 0)
					toApplyXlStyle.Rotation = toCopyXlStyle.Rotation;
			}

			// Borders
			if ((lineStyleType & BorderSides.Left) != BorderSides.None2 && toCopyXlStyle.BorderLeft != XLLineStyle.None && toApplyXlStyle.BorderLeft == XLLineStyle.None)
			{
				toApplyXlStyle.BorderColorLeft = toCopyXlStyle.BorderColorLeft;
				toApplyXlStyle.BorderLeft = toCopyXlStyle.BorderLeft;
			}
			if ((lineStyleType & BorderSides.Top) != BorderSides.None2 && toCopyXlStyle.BorderTop != XLLineStyle.None && toApplyXlStyle.BorderTop == XLLineStyle.None)
			{
				toApplyXlStyle.BorderColorTop = toCopyXlStyle.BorderColorTop;
				toApplyXlStyle.BorderTop = toCopyXlStyle.BorderTop;
			}
			if ((lineStyleType & BorderSides.Right) != BorderSides.None2 && toCopyXlStyle.BorderRight != XLLineStyle.None && toApplyXlStyle.BorderRight == XLLineStyle.None)
			{
				toApplyXlStyle.BorderColorRight = toCopyXlStyle.BorderColorRight;
				toApplyXlStyle.BorderRight = toCopyXlStyle.BorderRight;
			}
			if ((lineStyleType & BorderSides.Bottom) != BorderSides.None2 && toCopyXlStyle.BorderBottom != XLLineStyle.None && toApplyXlStyle.BorderBottom == XLLineStyle.None)
			{
				toApplyXlStyle.BorderColorBottom = toCopyXlStyle.BorderColorBottom;
				toApplyXlStyle.BorderBottom = toCopyXlStyle.BorderBottom;
			}

			// Border colors and diagonals follow only when the incoming text wins.
			if (dropCellText)
			{
				if ((lineStyleType & BorderSides.Left) != BorderSides.None2 && !IsEmptyColor(toCopyXlStyle.BorderColorLeft) && IsEmptyColor(toApplyXlStyle.BorderColorLeft))
					toApplyXlStyle.BorderColorLeft = toCopyXlStyle.BorderColorLeft;
				if ((lineStyleType & BorderSides.Top) != BorderSides.None2 && !IsEmptyColor(toCopyXlStyle.BorderColorTop) && IsEmptyColor(toApplyXlStyle.BorderColorTop))
					toApplyXlStyle.BorderColorTop = toCopyXlStyle.BorderColorTop;
				if ((lineStyleType & BorderSides.Right) != BorderSides.None2 && !IsEmptyColor(toCopyXlStyle.BorderColorRight) && IsEmptyColor(toApplyXlStyle.BorderColorRight))
					toApplyXlStyle.BorderColorRight = toCopyXlStyle.BorderColorRight;
				if ((lineStyleType & BorderSides.Bottom) != BorderSides.None2 && !IsEmptyColor(toCopyXlStyle.BorderColorBottom) && IsEmptyColor(toApplyXlStyle.BorderColorBottom))
					toApplyXlStyle.BorderColorBottom = toCopyXlStyle.BorderColorBottom;

				if (toCopyXlStyle.Diagonal != XLDiagonalFlags.None)
				{
					toApplyXlStyle.Diagonal = toCopyXlStyle.Diagonal;
				}
				if (toCopyXlStyle.DiagonalStyle != XLLineStyle.None)
				{
					toApplyXlStyle.DiagonalStyle = toCopyXlStyle.DiagonalStyle;
				}
				if (!IsEmptyColor(toCopyXlStyle.DiagonalColor))
				{
					toApplyXlStyle.DiagonalColor = toCopyXlStyle.DiagonalColor;
				}
			}

			// Applay fill for text cells
			if (toCopyXlStyle.BackPattern != XLPattern.None)
			{
				toApplyXlStyle.BackPattern = toCopyXlStyle.BackPattern;
			}
			if (!IsEmptyColor(toCopyXlStyle.PatternColor))
			{
				toApplyXlStyle.PatternColor = toCopyXlStyle.PatternColor;
			}

			// Direction
			if (toCopyXlStyle.Direction != XLReadingDirection.Context)
			{
				toApplyXlStyle.Direction = toCopyXlStyle.Direction;
			}

			if (toCopyXlStyle.Locked != false)
			{
				toApplyXlStyle.Locked = true;
			}

			return toApplyXlStyle;
		}

		[Flags]
		private enum BorderSides
		{
			None2 = 0x00,
			Left = 0x01,
			Top = 0x02,
			Right = 0x04,
			Bottom = 0x08,
			All = Left | Top | Right | Bottom,
		}

		/// <summary>
		/// Places a picture as a floating shape. With setCellPosition, the shape is anchored to the
		/// cell and sized to the smaller of the image's natural twip size and the cell. It is then
		/// offset inside the first column and row by alignment: centering gives columnWidth / 2 -
		/// width, so a 600-twip picture in a 2000-twip column starts at 400. Without
		/// setCellPosition, the shape uses the cell's sheet-wide twip position and size.
		/// </summary>
		private void AddPictureShape(CellInfo cell, bool setCellPosition)
		{
			bool isTemporary = false;
			GcBitmap img = (cell.Value as GrapeCity.Documents.Drawing.IImage)?.ToGcBitmap(out isTemporary);
			int left = cell.Left;
			int top = cell.Top;
			int width = cell.Width;
			int height = cell.Height;

			if (setCellPosition)
			{
				var imgSize = GetImageSize(img);
				width = (int)Math.Min(imgSize.Width, cell.Width);
				height = (int)Math.Min(imgSize.Height, cell.Height);
				var columnWidth = _ex_sheet.Columns[cell.Column].Width;
				if (columnWidth == -1)
						columnWidth = _ex_sheet.DefaultColumnWidth;
				
				var rowHeight = _ex_sheet.Rows[cell.Row].Height;
				if (rowHeight == -1) rowHeight = _ex_sheet.DefaultRowHeight;

				if (width < columnWidth)
				{
					if (cell.CellStyle.AlignHorz == XLAlignHorz.Center)
					{
						left = columnWidth / 2 - width;
					}
					else if (cell.CellStyle.AlignHorz == XLAlignHorz.Right)
					{
						left = columnWidth - width;
					}
				}
				if (height < rowHeight)
				{
					if (cell.CellStyle.AlignVert == XLAlignVert.Center)
					{
						top = rowHeight / 2 - height;
					}
					else if (cell.CellStyle.AlignVert == XLAlignVert.Bottom)
					{
						top = rowHeight - height;
					}
				}
			}
			XLPictureShape xlShape = new XLPictureShape(img, left, top, width, height);
			xlShape.Hyperlink = cell.Hyperlink;
			if (setCellPosition)
			{
				xlShape.Column = cell.Column;
				xlShape.Row = cell.Row;
			}
			_ex_sheet.Shapes.Add(xlShape);

			// A bitmap created only for the conversion is disposed once the shape has been added.
			if (isTemporary)
			{
				img.Dispose();
			}
		}

		/// <summary>
		/// Appends the paragraph's text runs to the cell with CRLF between lines, and copies word
		/// wrap from the paragraph style.
		/// </summary>
		private void FillCellFromParagraph(XLCell cell, RenderParagraph paragraph)
		{
			foreach (RenderParagraphObject o in paragraph.Content)
			{
				if (o is RenderParagraphValue || o is RenderParagraphText)
				{
					C1Hyperlink hyperlink;
					string ptext = string.Empty;

					if (o is RenderParagraphValue)
					{
						RenderParagraphValue value = (RenderParagraphValue)o;
						hyperlink = value.Hyperlink;
						ptext = value.Text;
					}
					else
					{
						RenderParagraphText text = (RenderParagraphText)o;
						hyperlink = text.Hyperlink;
						ptext = text.Text;
					}

					if (!string.IsNullOrEmpty(ptext))
					{
						ptext = ProcessText(ptext, hyperlink);
						bool first = false;
						foreach (string part in ptext.Split(new char[] { '\n' }))
						{
							if (first)
								cell.Value = cell.Value?.ToString() + "\r\n";
							cell.Value = cell.Value?.ToString() + part;
							first = true;
						}
					}
				}
			}
			cell.Style.WordWrap = paragraph.Style.WordWrap;
		}

		/// <summary>
		/// Keeps the explicit Format on the style. Currency, date and percent keywords go through
		/// ApplyFormatOutlookStyle; for anything else the text is parsed as a number and, when that
		/// works, replaced by the number.
		/// </summary>
		private void DetectFormatTableStyle(CellInfo item)
		{
			if (item.Value == null)
				return;

			item.CellStyle.Format = item.Format;

			string lowerCaseCellFormat = item.Format.ToLower();
			if (lowerCaseCellFormat.Contains("currency") ||
				lowerCaseCellFormat.Contains("date") ||
				lowerCaseCellFormat.Contains("percent"))
			{
				ApplyFormatOutlookStyle(item);
			}
			else
			{
				double value;
				string format = DetectFormatNumberValue(item, out value);
				if (!string.IsNullOrWhiteSpace(format))
				{
					item.Value = value;
				}
			}
		}

		/// <summary>
		/// Returns "date" for month/day/year text, a date-and-time format for the same text with
		/// hours and minutes, and "" otherwise. The current culture's separators are first turned
		/// into invariant ones.
		/// </summary>
		private string DetectFormatDateTimeValue(CellInfo cell)
		{
			string format = string.Empty;
			string stringValue = ConvertToString(cell, typeof(DateTime));

			if (stringValue.Length > 0)
			{
				try
				{
					if (s_shortDateTime.Match(stringValue).Success)
						format = "date";
					else if (s_longDateTime.Match(stringValue).Success)
						format = "M/D/YY H:mm";
				}
				catch (System.FormatException)
				{
					format = string.Empty;
				}
			}

			return format;
		}

		/// <summary>
		/// Removes all whitespace and, for DateTime, swaps the current culture's date and time
		/// separators for invariant ones. For decimal, double and float the text is validated: a
		/// leading sign, digits, currency or percent symbols at the start or end, a group separator
		/// first seen within the first group, and one decimal separator; anything else gives "".
		/// Valid text is then normalized to '$', '%' and '.' with group separators removed.
		/// </summary>
		internal static string NormalizeNumericText(string text, Type type)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;

			string trimmed = text.Trim();
			StringBuilder sb = new StringBuilder();
			foreach (char ch in trimmed)
			{
				if (!char.IsWhiteSpace(ch))
					sb.Append(ch);
			}

			if (sb.Length == 0)
				return sb.ToString();

			NumberFormatInfo current = NumberFormatInfo.CurrentInfo;
			NumberFormatInfo invariant = NumberFormatInfo.InvariantInfo;

			if (type == typeof(DateTime))
			{
				sb.Replace(DateTimeFormatInfo.CurrentInfo.DateSeparator, DateTimeFormatInfo.InvariantInfo.DateSeparator);
				sb.Replace(DateTimeFormatInfo.CurrentInfo.TimeSeparator, DateTimeFormatInfo.InvariantInfo.TimeSeparator);
			}

			if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
			{
				int invalidChars = 0;
				int startIndex = 0;
				string groupSeparator = null;
				string decimalSeparator = null;
				string dollar = "$";

				// Negative amounts written in parentheses
				if (trimmed.IndexOf(dollar) != -1 && trimmed.StartsWith("(") && trimmed.EndsWith(")"))
				{
					// "($12.00)" becomes "-$12.00"; parentheses mean a negative amount only when a
					// '$' appears.
					sb.Remove(0, sb.Length);
					sb.Append('-').Append(trimmed.Substring(1, trimmed.Length - 2));
				}

				for (int i = 0; i < sb.Length; i++)
				{
					if (i == 0 && (sb[i] == '+' || sb[i] == '-'))
					{
						// After a leading sign, a currency symbol may follow it, as in "-$5".
						startIndex = sb.Length > 2 ? 1 : 0;
						continue;
					}

					if (char.IsWhiteSpace(sb[i]) || char.IsDigit(sb[i]))
						continue;

					// Currency and percent symbols are allowed at the start or at the end
					bool matched = false;
					foreach (string affix in new string[] { current.CurrencySymbol, dollar, current.PercentSymbol, invariant.PercentSymbol })
					{
						int length = affix.Length;
						if (sb.Length - length >= 0 && (i == startIndex || i == sb.Length - length) && sb.ToString(i, length) == affix)
						{
							i += length - 1;
							matched = true;
							break;
						}
					}
					if (matched)
						continue;

					if (groupSeparator != null && i <= sb.Length - groupSeparator.Length && sb.ToString(i, groupSeparator.Length) == groupSeparator)
					{
						i += groupSeparator.Length - 1;
						continue;
					}

					// First group separator
					foreach (NumberFormatInfo info in new NumberFormatInfo[] { current, invariant })
					{
						// The first group separator is accepted only when a full group follows it,
						// then a decimal separator, another separator or the end. With ',' groups
						// of three and '.' decimals, "$1,234.50" accepts the ',' at index 2
						// because index 6 holds '.', and the text normalizes to "$1234.50".
						string separator = info.CurrencyGroupSeparator;
						int length = separator.Length;
						if (decimalSeparator == null && groupSeparator == null && i <= sb.Length - length && sb.ToString(i, length) == separator)
						{
							int[] sizes = info.CurrencyGroupSizes;
							if (sizes != null && sizes.Length == 1 && sizes[0] > 0)
							{
								int step = 1 + sizes[0];
								if (i < step && (i + step == sb.Length || i + step < sb.Length &&
									(sb.ToString(i + step, length) == info.NumberDecimalSeparator || sb.ToString(i + step, length) == separator)))
								{
									groupSeparator = separator;
									i += length - 1;
									matched = true;
									break;
								}
							}
						}
					}
					if (matched)
						continue;

					// Decimal separator
					foreach (NumberFormatInfo info in new NumberFormatInfo[] { current, invariant })
					{
						string separator = info.NumberDecimalSeparator;
						int length = separator.Length;
						if (decimalSeparator == null && i <= sb.Length - length && sb.ToString(i, length) == separator)
						{
							int digits = info.NumberDecimalDigits;
							// Once a group separator has been seen, a decimal separator is
							// accepted only within NumberDecimalDigits + 1 characters of the end.
							if (groupSeparator == null || digits > 0 && i + digits + 1 >= sb.Length)
							{
								decimalSeparator = separator;
								i += length - 1;
								matched = true;
								break;
							}
						}
					}
					if (matched)
						continue;

					invalidChars++;
				}

				if (invalidChars != 0)
					return string.Empty;

				sb.Replace(current.PercentSymbol, "%");
				sb.Replace(current.CurrencySymbol, "$");
				if (!string.IsNullOrEmpty(groupSeparator) && groupSeparator != decimalSeparator && groupSeparator != current.NumberDecimalSeparator)
					sb.Replace(groupSeparator, string.Empty);
				if (!string.IsNullOrEmpty(decimalSeparator) && decimalSeparator != invariant.NumberDecimalSeparator)
					sb.Replace(decimalSeparator, invariant.NumberDecimalSeparator);
				sb.Replace(current.NumberDecimalSeparator, invariant.NumberDecimalSeparator);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Turns the cell value into normalized text. Strings read as decimal lose the current
		/// group separators, and doubles print as currency when the style format contains '$' and
		/// as fixed-point otherwise; other values give "".
		/// </summary>
		private string ConvertToString(CellInfo cell, Type type)
		{
			if (cell.Value == null)
				return string.Empty;

			StringBuilder sb = new StringBuilder();
			if (cell.Value is string)
			{
				sb.Append(cell.Value.ToString());
				if (type == typeof(decimal))
				{
					if (cell.CellStyle.Format.IndexOf("$") > -1)
						sb.Replace(NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator, string.Empty);
					else
						sb.Replace(NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
				}
				sb.Replace("\r\n", "\n");
			}
			else if (cell.Value is double)
			{
				if (cell.CellStyle.Format.IndexOf("$") > -1)
					sb.Append(((double)cell.Value).ToString("c"));
				else
					sb.Append(((double)cell.Value).ToString("f"));
			}

			return NormalizeNumericText(sb.ToString(), type);
		}

		/// <summary>
		/// Guesses an Excel format from the text and returns the parsed number through resultValue.
		/// Plain numbers keep their shape: "5" gives "0", "007" gives "000", "3.250" gives "0.000"
		/// with 3.25, and "12%" gives "0%" with 0.12. Otherwise a currency amount is tried: "$5"
		/// gives "currencyUSA" because the original contains '$', and a match without '$' gives
		/// "currency". A parse failure yields "".
		/// </summary>
		private string DetectFormatNumberValue(CellInfo cell, out double resultValue)
		{
			resultValue = 0;
			string format = string.Empty;

			string decSeparator = NumberFormatInfo.InvariantInfo.NumberDecimalSeparator;
			string stringValue = ConvertToString(cell, typeof(decimal)).TrimEnd();

			if (stringValue.Length > 0)
			{
				try
				{
					if (s_number.Match(stringValue).Success && !stringValue.Equals(decSeparator))
					{
						bool decSeparatorIsPresent = (stringValue.IndexOf(decSeparator) > -1);

						stringValue = stringValue.TrimEnd();
						bool isPercent = (stringValue[stringValue.Length - 1] == '%');
						if (!decSeparatorIsPresent)
						{
							if (stringValue[0] == '0')
								format = isPercent ? new string('0', stringValue.Length - 1) + "%" : new string('0', stringValue.Length);
							else
								format = isPercent ? "0%" : "0";
						}
						else
						{
							string s = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
							stringValue = stringValue.Replace(decSeparator, s);
							var parts = stringValue.Split(new string[] { s }, StringSplitOptions.RemoveEmptyEntries);
							// Without exactly two parts, such as ".5" where the empty part is
							// dropped, two decimals are used.
							string fp = new string('0', parts.Length != 2 ? 2 : parts[1].TrimEnd('%').Length);
							format = isPercent ? string.Format("0.{0}%", fp) : string.Format("0.{0}", fp);
						}

						if (isPercent)
							stringValue = stringValue.Substring(0, stringValue.Length - 1);
						resultValue = Convert.ToDouble(stringValue);
						if (isPercent)
							resultValue = resultValue / 100;
					}

					if (format == string.Empty)
					{
						string currencySing = "$";

						string cellvalueString = cell.Value != null ? cell.Value.ToString() : string.Empty;

						if (s_currency.Match(stringValue.Trim("-+()".ToCharArray())).Success && !stringValue.Equals(decSeparator) && !stringValue.Equals(currencySing + decSeparator))
						{
							StringBuilder sb = new StringBuilder(stringValue.Trim());
							sb.Replace(currencySing, string.Empty).Replace("$", string.Empty);
							sb.Replace(decSeparator, NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
							resultValue = Convert.ToDouble(sb.ToString());
							format = cellvalueString.IndexOf('$') != -1 ? "currencyUSA" : "currency";
						}
					}
				}
				catch (System.FormatException)
				{
					format = string.Empty;
				}
			}

			return format;
		}

		/// <summary>
		/// The invariant symbol maps to '$'. A symbol containing a non-ASCII character or a dot is
		/// wrapped in quotes for the format string, so "kr." becomes "\"kr.\"".
		/// </summary>
		private static string GetCurrencySymbol(NumberFormatInfo infoCurrent)
		{
			if (infoCurrent.CurrencySymbol == CultureInfo.InvariantCulture.NumberFormat.CurrencySymbol)
			{
				return "$";
			}
			StringBuilder sb = new StringBuilder(infoCurrent.CurrencySymbol);
			for (int i = 0; i < sb.Length; i++)
			{
				if (sb[i] > 0x7F || sb[i] == '.')
				{
					sb.Insert(0, '"').Append('"');
					return sb.ToString();
				}
			}
			return infoCurrent.CurrencySymbol;
		}

		/// <summary>
		/// Builds an Excel number format from the culture's currency rules. Group sizes give the
		/// digit pattern, the positive and negative patterns place the symbol, and '\-' is a
		/// literal minus. For the invariant culture (groups of 3, two decimals, both patterns 0)
		/// this gives "$#,##0.00;($#,##0.00)".
		/// </summary>
		internal static string BuildCurrencyFormat(NumberFormatInfo infoCurrent)
		{
			StringBuilder sbFormat = new StringBuilder();

			foreach (int i in infoCurrent.CurrencyGroupSizes)
			{
				if (sbFormat.Length > 0)
					sbFormat.Insert(0, new string('#', i));
				else
					sbFormat.Append('#', i - 1).Append('0');
				sbFormat.Insert(0, ',');
			}
			sbFormat.Insert(0, '#');
			if (infoCurrent.CurrencyDecimalDigits > 0)
				sbFormat.Append('.').Append('0', infoCurrent.CurrencyDecimalDigits);

			string decPlaceHolder = sbFormat.ToString();
			switch (infoCurrent.CurrencyPositivePattern)
			{
				case 0: sbFormat.Insert(0, GetCurrencySymbol(infoCurrent)); break;
				case 1: sbFormat.Append(GetCurrencySymbol(infoCurrent)); break;
				case 2: sbFormat.Insert(0, ' ').Insert(0, GetCurrencySymbol(infoCurrent)); break;
				case 3: sbFormat.Append(' ').Append(GetCurrencySymbol(infoCurrent)); break;
			}
			sbFormat.Append(';');
			switch (infoCurrent.CurrencyNegativePattern)
			{
				case 0: sbFormat.Append('(').Append(GetCurrencySymbol(infoCurrent)).Append(decPlaceHolder).Append(')'); break;
				case 1: sbFormat.Append('\\').Append('-').Append(GetCurrencySymbol(infoCurrent)).Append(decPlaceHolder); break;
				case 2: sbFormat.Append(GetCurrencySymbol(infoCurrent)).Append('\\').Append('-').Append(decPlaceHolder); break;
				case 3: sbFormat.Append(GetCurrencySymbol(infoCurrent)).Append(decPlaceHolder).Append('\\').Append('-'); break;
				case 4: sbFormat.Append('(').Append(decPlaceHolder).Append(GetCurrencySymbol(infoCurrent)).Append(')'); break;
				case 5: sbFormat.Append('\\').Append('-').Append(decPlaceHolder).Append(GetCurrencySymbol(infoCurrent)); break;
				case 6: sbFormat.Append(decPlaceHolder).Append('\\').Append('-').Append(GetCurrencySymbol(infoCurrent)); break;
				case 7: sbFormat.Append(decPlaceHolder).Append(GetCurrencySymbol(infoCurrent)).Append('\\').Append('-'); break;
				case 8: sbFormat.Append('\\').Append('-').Append(decPlaceHolder).Append(' ').Append(GetCurrencySymbol(infoCurrent)); break;
				case 9: sbFormat.Append('\\').Append('-').Append(GetCurrencySymbol(infoCurrent)).Append(' ').Append(decPlaceHolder); break;
				case 10: sbFormat.Append(decPlaceHolder).Append(' ').Append(GetCurrencySymbol(infoCurrent)).Append('\\').Append('-'); break;
				case 11: sbFormat.Append(GetCurrencySymbol(infoCurrent)).Append(' ').Append(decPlaceHolder).Append('\\').Append('-'); break;
				case 12: sbFormat.Append(GetCurrencySymbol(infoCurrent)).Append(' ').Append('\\').Append('-').Append(decPlaceHolder); break;
				case 13: sbFormat.Append(decPlaceHolder).Append('\\').Append('-').Append(' ').Append(GetCurrencySymbol(infoCurrent)); break;
				case 14: sbFormat.Append('(').Append(GetCurrencySymbol(infoCurrent)).Append(' ').Append(decPlaceHolder).Append(')'); break;
				case 15: sbFormat.Append('(').Append(decPlaceHolder).Append(' ').Append(GetCurrencySymbol(infoCurrent)).Append(')'); break;
			}

			return sbFormat.ToString();
		}

		/// <summary>
		/// Applies an Excel format to a cell that has a value. Text without a format is tested as a
		/// date first, then as a number, whose parsed value replaces the text if a format is found.
		/// Keywords are expanded: percent, currencyUSA (invariant rules), currency (current
		/// culture), and long date and date (current culture patterns). A kept format also turns
		/// off word wrap.
		/// </summary>
		private void ApplyFormatOutlookStyle(CellInfo cell)
		{

			if (cell.Value == null)
				return;

			var cellvalue = cell.Value;
			string format = cell.CellStyle.Format;
			if (format.Length == 0 && cell.Value is string)
			{
				format = DetectFormatDateTimeValue(cell);
				if (format == string.Empty)
				{
					double value;
					format = DetectFormatNumberValue(cell, out value);
					cellvalue = value;
				}
			}

			if (format != null && format.Length > 0)
			{
				string lowerCaseFormat = format.ToLower();
				if (lowerCaseFormat.IndexOf("percent") > -1)
				{
					format = "0.00" + NumberFormatInfo.CurrentInfo.PercentSymbol;
				}
				else if (lowerCaseFormat.IndexOf("currencyusa") > -1)
				{
					// "currencyusa" must be tested before "currency", and "long date" before
					// "date", because the later keyword is contained in the earlier one.
					format = BuildCurrencyFormat(CultureInfo.InvariantCulture.NumberFormat);
				}
				else if (lowerCaseFormat.IndexOf("currency") > -1)
				{
					format = BuildCurrencyFormat(NumberFormatInfo.CurrentInfo);
				}
				else if (lowerCaseFormat.IndexOf("long date") > -1)
				{
					format = XLStyle.FormatDotNetToXL(DateTimeFormatInfo.CurrentInfo.LongDatePattern, typeof(DateTime));
				}
				else if (lowerCaseFormat.IndexOf("date") > -1)
				{
					format = XLStyle.FormatDotNetToXL(DateTimeFormatInfo.CurrentInfo.ShortDatePattern, typeof(DateTime));
				}
				else if (lowerCaseFormat.IndexOf("#") == -1 && lowerCaseFormat.IndexOf("0") == -1 && lowerCaseFormat.IndexOf("mm") == -1)
				{
					// A format with no '#', '0' or "mm" is dropped; the "mm" test keeps
					// date-and-time formats such as "M/D/YY H:mm", which have no digit
					// placeholders.
					format = "";
				}
			}

			if (format != null && format.Length > 0)
			{
				cell.Value = cellvalue;
				cell.CellStyle.Format = format;
				cell.CellStyle.WordWrap = false;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the export provider matching the selected file format.
		/// </summary>
		public override ExportProvider ExportProvider
		{
			get { return OpenXml ? ExportProvider.XlsxExportProvider : ExportProvider.XlsExportProvider; }
		}
		#endregion

		#region ** cell

		/// <summary>
		/// One exported rectangle: its twip position and size from the document, its Excel style
		/// and value, and, after mapping, a row and column span. Row and Column start at -1,
		/// meaning unplaced.
		/// </summary>
		private class CellInfo
		{
			private XLSheet _sheet;
			private XLStyle _style;
			private object _value;
			private string _hyperlink;
			private int _width;
			private int _height;
			private int _row;
			private int _column;
			private int _rowCount;
			private int _columnCount;

			internal CellInfo(XLStyle style) : this(style, null, -1, -1, 0, 0)
			{
			}

			internal CellInfo(XLStyle style, object value) : this(style, value, -1, -1, 0, 0)
			{
			}

			internal CellInfo(XLStyle style, object value, int left, int top, int width, int height)
			{
				CellStyle = style;
				Styled = true;
				_row = _column = -1;
				Left = left;
				Top = top;
				Width = width;
				Height = height;
				Value = value;
			}

			private C1.Excel.CompatibilityMode Mode
			{
				// Without a sheet and book, the Excel 2003 limits apply.
				get { return _sheet != null && _sheet.Book != null ? _sheet.Book.CompatibilityMode : C1.Excel.CompatibilityMode.Excel2003; }
			}

			public XLSheet Sheet
			{
				get { return _sheet; }
				set
				{
					if (value == null)
						throw new ArgumentException("Need real Excel sheet.");
					_sheet = value;
				}
			}

			public XLStyle CellStyle
			{
				get { return _style; }
				set
				{
					if (value == null)
						throw new ArgumentException("Need real Excel style.");
					_style = value;
				}
			}

			public object Value
			{
				get { return _value; }
				set
				{
					if (value == null || value is string || value is bool || value is GcBitmap || value is GrapeCity.Documents.Drawing.Image || value is Exception || value is RenderParagraph)
					{
						_value = value;
						return;
					}
					try
					{
						_value = (double)value;
					}
					catch
					{
						throw new ArgumentException("Not Excel cell value.");
					}
				}
			}

			public string Hyperlink
			{
				// Returns "" rather than null.
				get { return _hyperlink != null ? _hyperlink : ""; }
				set { _hyperlink = value; }
			}

			public int Left { get; set; }

			public int Top { get; set; }

			public int Width
			{
				get { return _width; }
				// Negative sizes clamp to 0, so Right and Bottom never fall before Left and Top.
				set { _width = Math.Max(0, value); }
			}

			public int Height
			{
				get { return _height; }
				set { _height = Math.Max(0, value); }
			}

			public int Right
			{
				get { return Math.Max(Left, Left + _width); }
			}

			public int Bottom
			{
				get { return Math.Max(Top, Top + _height); }
			}

			public int LeftBorderWidth { get; set; }

			public int TopBorderWidth { get; set; }

			public string Format { get; set; }

			public bool PageBreak { get; set; }

			public bool IsRtf
			{
				// Recognized only by the "{\rtf" prefix of a string value.
				get { return Value is string && ((string)Value).StartsWith(@"{\rtf"); }
			}

			public bool WideTolerance { get; set; }

			public bool Placeholder { get; set; }

			public int Row
			{
				get { return _row; }
				set
				{
					C1.Excel.CompatibilityMode mode = Mode;
					// Excel 2003 allows rows 0..65535 and Excel 2007 allows 0..1048575; other
					// modes are not checked.
					if (mode == C1.Excel.CompatibilityMode.Excel2003 && (value < 0 || value > 65535) ||
						mode == C1.Excel.CompatibilityMode.Excel2007 && (value < 0 || value > 1048575))
						throw new ArgumentOutOfRangeException();
					_row = value;
				}
			}

			public int Column
			{
				get { return _column; }
				set
				{
					C1.Excel.CompatibilityMode mode = Mode;
					if (mode == C1.Excel.CompatibilityMode.Excel2003 && (value < 0 || value > 255) ||
						mode == C1.Excel.CompatibilityMode.Excel2007 && (value < 0 || value > 18277))
						throw new ArgumentOutOfRangeException();
					_column = value;
				}
			}

			public bool Styled { get; set; }

			public bool IsEmpty
			{
				get { return _value == null; }
			}

			public bool IsPicture
			{
				get { return _value is GcBitmap || _value is GrapeCity.Documents.Drawing.Image; }
			}

			public int RowCount
			{
				// An unset count reads as 1, so an unmapped cell spans one row. The setter limits
				// the span so it ends within the sheet: in Excel 2003, a cell at row 65530 may
				// span at most 6 rows.
				get { return Math.Max(1, _rowCount); }
				set
				{
					C1.Excel.CompatibilityMode mode = Mode;
					if (mode == C1.Excel.CompatibilityMode.Excel2003 && (value < 1 || value > 65536 - _row) ||
						mode == C1.Excel.CompatibilityMode.Excel2007 && (value < 1 || value > 1048576 - _row))
						throw new ArgumentOutOfRangeException();
					_rowCount = value;
				}
			}

			public int ColumnCount
			{
				get { return Math.Max(1, _columnCount); }
				set
				{
					C1.Excel.CompatibilityMode mode = Mode;
					if (mode == C1.Excel.CompatibilityMode.Excel2003 && (value < 1 || value > 256 - _column) ||
						mode == C1.Excel.CompatibilityMode.Excel2007 && (value < 1 || value > 18278 - _column))
						throw new ArgumentOutOfRangeException();
					_columnCount = value;
				}
			}

			public int LastRow
			{
				get { return Row + RowCount - 1; }
			}

			public int LastColumn
			{
				get { return Column + ColumnCount - 1; }
			}
		}

		#endregion
	}
}
