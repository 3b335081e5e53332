/*
 * Builds a text range from a page, from a whole document source, or from two caret positions. Hit
 * tests or the given positions fix the start and end. Each page is then walked fragment by
 * fragment with a selection builder that describes the selected region. A fragment whose content
 * bounds lie wholly inside the region gets ApplySelection. Otherwise the region is mapped into
 * that fragment's pixel space and the fragment gets ClearSelection. Text blocks reported back to
 * the builder are sorted and joined into page text, and pages are joined with newlines. Highlight
 * objects reported back go into a per-fragment dictionary that GetFragmentRange reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using C1.Document;
using C1.Document.Util;
using C1.Interop;

internal class DocumentTextRange : C1DocumentRange
{
	/// <summary>
	/// Is the shared base of all region builders. MeasureFragment sets CurrentItem, Origin and
	/// FragmentSize for one fragment before anything else runs, and AddHighlight, AddTextBlock and
	/// HandleOutside all read that state. Subclasses define the region twice. IsFullyInside uses
	/// page units. The five public tests use pixels relative to the current fragment.
	/// </summary>
	private abstract class SelectionBuilder : IC1TextSelectionBuilder, IDisposable
	{
		/// <summary>
		/// Holds one reported text block. Rect and IsEOL come from TextItemBase.
		/// </summary>
		protected class TextFragment : TextItemBase
		{
			public string Text;
		}

		public DocumentTextRange Owner;
		public IC1TextMeasurementContext MeasurementContext;
		public UnitTypeEnum Units;
		public ITextPositionLocator CurrentItem;
		/// <summary>
		/// Holds the current fragment's content size in pixels, which is exposed as FragmentSizePx.
		/// </summary>
		protected Size FragmentSize;
		/// <summary>
		/// Holds the current fragment's content top-left in page units, including the visitor's x
		/// and y offset.
		/// </summary>
		public Point Origin;

		protected readonly SortableList<TextFragment> Items = new SortableList<TextFragment>();

		public SelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units)
		{
			Owner = owner;
			MeasurementContext = measurementContext;
			Units = units;
		}

		public void Dispose()
		{

		}

		public void AddTextBlock(string text, Rect coordsPx)
		{
			// NOTE: coordsPx is coorinates relative to fragment
			var rect = MeasurementContext.FromPixels(coordsPx, Units);
			// Shifts the block from fragment-relative to page coordinates. For example, a block at
			// (10, 4) in a fragment whose Origin is (100, 200) is stored at (110, 204), so blocks
			// from different fragments share one coordinate space.
			rect.X += Origin.X;
			rect.Y += Origin.Y;

			Items.Add(new TextFragment()
			{
				Text = text,
				Rect = rect,
			});
		}

		/// <summary>
		/// Keys the highlight by the fragment set in MeasureFragment. Dictionary.Add throws if the
		/// same fragment reports a second highlight within this range.
		/// </summary>
		public void AddHighlight(object highlightObj)
		{
			Owner._fragments.Add(CurrentItem.Fragment, highlightObj);
		}

		/// <summary>
		/// Acts as the visitor callback for each fragment. It returns true for every fragment.
		/// </summary>
		public bool MeasureFragment(ITextPositionLocator item, double x, double y)
		{
			// CurrentItem and Origin must be set before either branch, because AddHighlight,
			// AddTextBlock and HandleOutside read them.
			CurrentItem = item;
			var rect = item.Fragment.GetContentBounds();
			rect.X += x;
			rect.Y += y;

			FragmentSize = new Size(
				MeasurementContext.ToPixelsX(rect.Width, Units),
				MeasurementContext.ToPixelsY(rect.Height, Units));
			Origin = new Point(rect.X, rect.Y);

			// IsFullyInside receives page-unit bounds. That is why the region is mapped to pixels
			// only in the partial case.
			bool isFullyInside = IsFullyInside(rect);

			if (isFullyInside)
				item.ApplySelection(this);
			else
				HandleOutside();

			return true;
		}

		/// <summary>
		/// Joins sorted blocks, putting a newline after a block flagged IsEOL and a space
		/// otherwise. For example, "Hello" with IsEOL, then "world", then "again" gives "Hello", a
		/// newline, then "world again".
		/// </summary>
		public string BuildText()
		{
			// An empty result lets AddText skip the page entirely.
			if (Items.Count <= 0)
				return string.Empty;

			// Without sorting, text would follow the order in which blocks were reported rather
			// than TextItemBase's ordering.
			Items.Sort();

			var builder = new StringBuilder(Items[0].Text);
			for (int i = 1; i < Items.Count; ++i)
			{
				if (Items[i - 1].IsEOL)
					builder.Append(Environment.NewLine);
				else
					builder.Append(" ");
				builder.Append(Items[i].Text);
			}

			return builder.ToString();
		}

		Size IC1TextSelectionBuilder.FragmentSizePx => FragmentSize;

		IC1TextMeasurementContext IC1TextSelectionBuilder.TextMeasurementContext => MeasurementContext;

		/// <summary>
		/// Runs only for a fragment partly outside the region. It must map the region into the
		/// fragment's pixel space before asking the item to ClearSelection.
		/// </summary>
		protected abstract void HandleOutside();

		protected abstract bool IsFullyInside(Rect fragmentBounds);

		/// <summary>
		/// These tests take pixel coordinates relative to the current fragment, so they rely on the
		/// mapping made by HandleOutside for that fragment.
		/// </summary>
		public abstract bool ContainsChar(Rect charBounds);

		public abstract bool Contains(ref C1TextBlockCoords blockCoords);

		public abstract bool IntersectsWith(ref C1TextBlockCoords blockCoords);

		public abstract bool ContainsBounds(Rect rect);

		public abstract bool OverlapsBounds(Rect boundingRect);
	}

	/// <summary>
	/// Is built once by the factory methods and returned as-is by GetText.
	/// </summary>
	private string _text;
	private C1DocumentTextPosition _start;
	private C1DocumentTextPosition _end;

	/// <summary>
	/// Maps each fragment to the highlight object its item reported during building.
	/// </summary>
	private readonly Dictionary<RenderFragment, object> _fragments = new Dictionary<RenderFragment, object>();

	/// <summary>
	/// Instances are created only through the static factory methods below.
	/// </summary>
	private DocumentTextRange() { }

	public override object GetFragmentRange(RenderFragment frag)
	{
		// Yields null for a fragment that reported no highlight.
		_fragments.TryGetValue(frag, out var rangeObj);
		return rangeObj;
	}

	public override string GetText() => _text;

	public override void GetPositions(out C1DocumentTextPosition start, out C1DocumentTextPosition end)
	{
		start = _start;
		end = _end;
	}

	/// <summary>
	/// Skips null or empty page text, so text-free pages add no blank line. Otherwise the text gets
	/// a trailing newline, so the combined text ends with one.
	/// </summary>
	private static void AddText(string text, StringBuilder builder)
	{
		if (string.IsNullOrEmpty(text))
			return;

		builder.Append(text);
		builder.Append(Environment.NewLine);
	}

	#region Selection

	/// <summary>
	/// Hit-tests Utils.ZeroPoint for the start and the far corner (FullWidth, FullHeight) for the
	/// end. It returns null if either finds no text position. It then selects every fragment on the
	/// page.
	/// </summary>
	public static DocumentTextRange FromPage(IC1TextMeasurementContext textMeasurementContext, C1Page page)
	{
		var start = page.HitTest(textMeasurementContext, Utils.ZeroPoint).TextPosition;
		if (start == null)
			return null;

		var end = page.HitTest(textMeasurementContext, new Point(page.FullWidth, page.FullHeight)).TextPosition;
		if (end == null)
			return null;

		var docRange = new DocumentTextRange
		{
			_start = start,
			_end = end
		};

		using (var builder = new AllContentSelectionBuilder(docRange, textMeasurementContext, start.RenderFragment.Document.MeasurementUnits))
		{
			page.VisitFragments(new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));
			docRange._text = builder.BuildText();
		}

		return docRange;
	}

	/// <summary>
	/// Scans forward from page 0 for the first page whose ZeroPoint hit test gives a position. It
	/// scans backward from the last page for the end. With zero pages both loops are skipped and
	/// null is returned.
	/// </summary>
	public static DocumentTextRange FromSource(IC1TextMeasurementContext textMeasurementContext, C1DocumentSource source)
	{
		int pageCount = source.PageCount;

		C1DocumentTextPosition start = null;
		for (int i = 0; i < pageCount; ++i)
		{
			if (start != null)
				break;

			start = source.GetPage(i).HitTest(textMeasurementContext, Utils.ZeroPoint).TextPosition;
		}

		if (start == null)
			return null;

		C1DocumentTextPosition end = null;
		for (int i = pageCount - 1; i >= 0; --i)
		{
			if (end != null)
				break;

			var page = source.GetPage(i);
			end = page.HitTest(textMeasurementContext, new Point(page.FullWidth, page.FullHeight)).TextPosition;
		}

		if (end == null)
			return null;

		var docRange = new DocumentTextRange
		{
			_start = start,
			_end = end
		};

		var sb = new StringBuilder();
		// Visits only pages from the start page to the end page. For example, if page 0 has no hit
		// and page 1 does, and the last page of five gives the end, pages 1 to 4 are read. Each
		// page gets a fresh builder so sorting stays within one page.
		for (int pageIndex = start.RenderFragment.Page.PageIndex; pageIndex <= end.RenderFragment.Page.PageIndex; ++pageIndex)
		{
			using (var builder = new AllContentSelectionBuilder(docRange, textMeasurementContext, start.RenderFragment.Document.MeasurementUnits))
			{
				source.GetPage(pageIndex).VisitFragments(new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));
				AddText(builder.BuildText(), sb);
			}
		}

		docRange._text = sb.ToString();

		return docRange;
	}

	/// <summary>
	/// Positions on different pages are read as three parts: a leading span on the first page,
	/// whole middle pages and a trailing span on the last page. Same-page positions go to
	/// FromSamePage, and only the cross-page path uses source.
	/// </summary>
	public static DocumentTextRange FromPositions(C1DocumentTextPosition start, C1DocumentTextPosition end, IC1TextMeasurementContext textMeasurementContext, C1DocumentSource source)
	{
		DocumentTextRange docRange;

		if (start.RenderFragment.Page != end.RenderFragment.Page)
		{
			// The positions are stored before the swap below, so GetPositions returns them in the
			// caller's order.
			docRange = new DocumentTextRange
			{
				_start = start,
				_end = end
			};

			var units = start.RenderFragment.Document.MeasurementUnits;
			// Only page indices decide the order here. After this, start is on the earlier page.
			if (start.RenderFragment.Page.PageIndex > end.RenderFragment.Page.PageIndex)
				Utils.Swap(ref start, ref end);

			var startCoords = start.PageCoords.GetBounds();
			var endCoords = end.PageCoords.GetBounds();

			// Selects the start caret's line from its left edge onward, plus everything at or
			// below that line's bottom.
			var topPagePtRect = new LeadingSpanSelectionBuilder.LeadingSpanRegion
			{
				StartPoint = new Point(startCoords.Left, startCoords.Top),
				Bottom = startCoords.Bottom
			};

			var sb = new StringBuilder();

			using (var builder = new LeadingSpanSelectionBuilder(docRange, textMeasurementContext, units, topPagePtRect))
			{
				var page = start.RenderFragment.Page;

				// Visits only fragments in a full-width band from the caret's top to the page
				// bottom.
				var bounds = default(Rect);
				bounds.Y = startCoords.Y;
				bounds.Height = page.FullHeight - startCoords.Y;
				bounds.X = 0;
				bounds.Width = page.FullWidth;
				page.VisitIntersectingFragments(bounds, new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));

				AddText(builder.BuildText(), sb);
			}

			// Covers the pages strictly between the two ends. For example, start page 2 and end
			// page 5 give pages 3 and 4, and adjacent pages give none.
			for (int pageIndex = start.RenderFragment.Page.PageIndex + 1; pageIndex <= end.RenderFragment.Page.PageIndex - 1; ++pageIndex)
			{
				using (var builder = new AllContentSelectionBuilder(docRange, textMeasurementContext, units))
				{
					source.GetPage(pageIndex).VisitFragments(new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));
					AddText(builder.BuildText(), sb);
				}
			}

			// Selects everything above the end caret's line, plus that line up to the caret's left
			// edge.
			var bottomPagePtRect = new TrailingSpanSelectionBuilder.TrailingSpanRegion
			{
				EndPoint = new Point(endCoords.Left, endCoords.Top),
				Bottom = endCoords.Bottom
			};

			using (var builder = new TrailingSpanSelectionBuilder(docRange, textMeasurementContext, units, bottomPagePtRect))
			{
				var page = end.RenderFragment.Page;

				// Visits only a band from the page top down to the end caret's bottom.
				var bounds = default(Rect);
				bounds.Y = 0;
				bounds.Height = endCoords.Bottom;
				bounds.X = 0;
				bounds.Width = page.FullWidth;

				page.VisitIntersectingFragments(bounds, new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));

				AddText(builder.BuildText(), sb);
			}

			docRange._text = sb.ToString();
		}
		else
		{
			docRange = FromSamePage(start, end, textMeasurementContext);
		}

		return docRange;
	}

	/// <summary>
	/// Keeps the positions in the given order. When the two carets' vertical extents overlap, they
	/// are treated as one line and a rectangle is used. Otherwise a two-span region runs from the
	/// upper caret to the lower one.
	/// </summary>
	public static DocumentTextRange FromSamePage(C1DocumentTextPosition start, C1DocumentTextPosition end, IC1TextMeasurementContext textMeasurementContext)
	{
		var docRange = new DocumentTextRange
		{
			_start = start,
			_end = end
		};

		var units = start.RenderFragment.Document.MeasurementUnits;
		var page = start.RenderFragment.Page;

		var startCoords = start.PageCoords.GetBounds();
		var endCoords = end.PageCoords.GetBounds();

		bool intersecting = FloatCompare.AreIntersecting(
			startCoords.Top, startCoords.Bottom,
			endCoords.Top, endCoords.Bottom);

		if (intersecting)
		{
			var bounds = default(Rect);
			// Unions both carets, so either left-right order works. For example, a start caret at
			// X 50 spanning 100..112 and an end caret at X 200 spanning 101..113 give X 50, Width
			// 150, Y 100 and Height 13.
			bounds.Y = Math.Min(startCoords.Top, endCoords.Top);
			bounds.Height = Math.Max(startCoords.Bottom, endCoords.Bottom) - bounds.Y;
			bounds.X = Math.Min(startCoords.Left, endCoords.Left);
			bounds.Width = Math.Max(startCoords.Right, endCoords.Right) - bounds.X;

			using (var builder = new RectangleSelectionBuilder(docRange, textMeasurementContext, units, bounds))
			{
				page.VisitIntersectingFragments(bounds, new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));
				docRange._text = builder.BuildText();
			}
		}
		else
		{
			// Swaps only the coordinates, not the stored positions, so the first span is always
			// the upper caret.
			if (startCoords.Top > endCoords.Top)
				Utils.Swap(ref startCoords, ref endCoords);

			var region = new TwoSpanSelectionBuilder.TwoSpanRegion
			{
				FirstPoint = new Point(startCoords.Left, startCoords.Top),
				FirstBottom = startCoords.Bottom,
				SecondPoint = new Point(endCoords.Left, endCoords.Top),
				SecondBottom = endCoords.Bottom
			};

			using (var builder = new TwoSpanSelectionBuilder(docRange, textMeasurementContext, units, region))
			{
				// Visits only a band from the upper caret's top to the lower caret's bottom,
				// across the page bounds.
				var bounds = new Rect(page.Bounds.Left, startCoords.Top, page.Bounds.Width, endCoords.Bottom - startCoords.Top);
				page.VisitIntersectingFragments(bounds, new BoundedPredicate<ITextPositionLocator>(builder.MeasureFragment));

				docRange._text = builder.BuildText();
			}
		}

		return docRange;
	}
	#endregion

	#region Helper types
	/// <summary>
	/// Uses an axis-aligned area. MappedArea is valid only after HandleOutside has run for the
	/// current fragment.
	/// </summary>
	private class RectangleSelectionBuilder : SelectionBuilder
	{
		public Rect Area;
		public Rect MappedArea;

		public RectangleSelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units, Rect area) :
			base(owner, measurementContext, units)
		{
			Area = area;
		}

		protected override void HandleOutside()
		{
			// Shifts by Origin in page units before converting. For example, Area X 50 with Origin
			// X 40 maps to ToPixelsX(10).
			MappedArea = new Rect(
				MeasurementContext.ToPixelsX(Area.X - Origin.X, Units),
				MeasurementContext.ToPixelsY(Area.Y - Origin.Y, Units),
				MeasurementContext.ToPixelsX(Area.Width, Units),
				MeasurementContext.ToPixelsY(Area.Height, Units));

			CurrentItem.ClearSelection(this);
		}

		protected override bool IsFullyInside(Rect fragmentBounds) =>
			FloatCompare.Contains(Area, fragmentBounds);

		/// <summary>
		/// A character must lie fully inside horizontally but only needs to overlap vertically.
		/// </summary>
		public override bool ContainsChar(Rect charBounds) =>
			FloatCompare.Contains(MappedArea.Left, MappedArea.Right, charBounds.Left, charBounds.Right) &&
			FloatCompare.AreIntersecting(MappedArea.Top, MappedArea.Bottom, charBounds.Top, charBounds.Bottom);

		/// <summary>
		/// Requires all four corners inside, which allows for blocks that are not axis-aligned.
		/// </summary>
		public override bool Contains(ref C1TextBlockCoords blockCoords) =>
			FloatCompare.Contains(MappedArea, blockCoords.TL) &&
			FloatCompare.Contains(MappedArea, blockCoords.TR) &&
			FloatCompare.Contains(MappedArea, blockCoords.BR) &&
			FloatCompare.Contains(MappedArea, blockCoords.BL);

		public override bool IntersectsWith(ref C1TextBlockCoords blockCoords) =>
			FloatCompare.IntersectsWith(MappedArea, ref blockCoords);

		public override bool ContainsBounds(Rect rect) =>
			FloatCompare.Contains(MappedArea, rect);

		public override bool OverlapsBounds(Rect boundingRect) =>
			FloatCompare.AreIntersecting(MappedArea, boundingRect);
	}

	/// <summary>
	/// Keeps Start in page units and rebuilds Current for each partly covered fragment.
	/// </summary>
	private class TwoSpanSelectionBuilder : SelectionBuilder
	{
		public TwoSpanRegion Start;
		public TwoSpanRegion Current;

		public TwoSpanSelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units, TwoSpanRegion start) :
			base(owner, measurementContext, units)
		{
			Start = start;
		}

		protected override bool IsFullyInside(Rect fragmentBounds) =>
			Start.ContainsRect(fragmentBounds);

		protected override void HandleOutside()
		{
			// TwoSpanRegion is a struct, so this copies it, and Shift and ConvertToPixels leave
			// Start unchanged for later fragments.
			Current = Start;
			// Shift must come before ConvertToPixels, because Origin is in page units.
			Current.Shift(-Origin.X, -Origin.Y);
			Current.ConvertToPixels(MeasurementContext, Units);

			CurrentItem.ClearSelection(this);
		}

		public override bool ContainsChar(Rect charBounds) =>
			Current.TouchesRect(charBounds);

		public override bool Contains(ref C1TextBlockCoords blockCoords) =>
			Current.ContainsCoords(ref blockCoords);

		public override bool IntersectsWith(ref C1TextBlockCoords blockCoords) =>
			Current.SpansCoords(ref blockCoords);

		public override bool ContainsBounds(Rect rect) =>
			Current.ContainsRect(rect);

		public override bool OverlapsBounds(Rect boundingRect) =>
			Current.OverlapsRect(boundingRect);

		/// <summary>
		/// Describes the first line from FirstPoint.X rightward, every full line between
		/// FirstBottom and SecondPoint.Y, and the last line up to SecondPoint.X. It assumes the
		/// first caret is above the second.
		/// </summary>
		public struct TwoSpanRegion
		{
			public Point FirstPoint;
			public double FirstBottom;
			public Point SecondPoint;
			public double SecondBottom;

			/// <summary>
			/// Returns 0 for before the region, 1 for inside it and 2 for after it. A point exactly
			/// on FirstPoint.Y at or right of FirstPoint.X is zone 1. So is a point exactly on
			/// SecondPoint.Y.
			/// </summary>
			private int GetZone(Point pt)
			{
				if (FloatCompare.IsLess(pt.Y, FirstPoint.Y))
					return 0;
				if (FloatCompare.IsLess(pt.Y, FirstBottom) && FloatCompare.IsLess(pt.X, FirstPoint.X))
					return 0;
				if (FloatCompare.IsLessOrEqual(pt.Y, SecondPoint.Y))
					return 1;
				if (FloatCompare.IsLessOrEqual(pt.Y, SecondBottom) && FloatCompare.IsLessOrEqual(pt.X, SecondPoint.X))
					return 1;
				return 2;
			}

			/// <summary>
			/// Requires a rectangle on the first line to start at or after FirstPoint.X. One on the
			/// last line must end at or before SecondPoint.X. Otherwise it must lie wholly between
			/// the two lines.
			/// </summary>
			public bool TouchesRect(Rect rect)
			{
				if (FloatCompare.AreIntersecting(FirstPoint.Y, FirstBottom, rect.Top, rect.Bottom) && FloatCompare.IsGreaterOrEqual(rect.Left, FirstPoint.X))
					return true;
				if (FloatCompare.AreIntersecting(SecondPoint.Y, SecondBottom, rect.Top, rect.Bottom) && FloatCompare.IsLessOrEqual(rect.Right, SecondPoint.X))
					return true;
				return FloatCompare.IsGreaterOrEqual(rect.Y, FirstBottom) && FloatCompare.IsLessOrEqual(rect.Bottom, SecondPoint.Y);
			}

			public bool ContainsPoint(Point pt)
			{
				if (FloatCompare.IsGreaterOrEqual(pt.Y, FirstPoint.Y) && FloatCompare.IsLessOrEqual(pt.Y, SecondPoint.Y) && FloatCompare.IsGreaterOrEqual(pt.X, FirstPoint.X))
					return true;
				if (FloatCompare.IsGreaterOrEqual(pt.Y, FirstBottom) && FloatCompare.IsLessOrEqual(pt.Y, SecondBottom) && FloatCompare.IsLessOrEqual(pt.X, SecondPoint.X))
					return true;
				return FloatCompare.IsGreaterOrEqual(pt.Y, FirstBottom) && FloatCompare.IsLessOrEqual(pt.Y, SecondPoint.Y);
			}

			public bool ContainsCoords(ref C1TextBlockCoords blockCoords) =>
				ContainsPoint(blockCoords.TL) && ContainsPoint(blockCoords.TR) && ContainsPoint(blockCoords.BR) && ContainsPoint(blockCoords.BL);

			public bool SameSide(Point pt1, Point pt2)
			{
				int zone1 = GetZone(pt1);
				int zone2 = GetZone(pt2);
				// Because && binds before ||, this is false only when both points are in zone 0 or
				// both are in zone 2.
				return zone1 == zone2 && zone1 == 1 || zone1 != zone2;
			}

			/// <summary>
			/// Is false only when all four corners share zone 0 or all share zone 2. For example,
			/// TL in zone 0 and BR in zone 1 count as intersecting.
			/// </summary>
			public bool SpansCoords(ref C1TextBlockCoords blockCoords)
			{
				int tl = GetZone(blockCoords.TL);
				int tr = GetZone(blockCoords.TR);
				int br = GetZone(blockCoords.BR);
				int bl = GetZone(blockCoords.BL);
				return tl != tr || tl != br || tl != bl || tl == 1;
			}

			/// <summary>
			/// Serves as the rectangle form of ContainsPoint. IsFullyInside uses it in page units
			/// and ContainsBounds in pixels.
			/// </summary>
			public bool ContainsRect(Rect rect)
			{
				if (FloatCompare.IsGreaterOrEqual(rect.Y, FirstPoint.Y) && FloatCompare.IsLessOrEqual(rect.Bottom, SecondPoint.Y) && FloatCompare.IsGreaterOrEqual(rect.Left, FirstPoint.X))
					return true;
				if (FloatCompare.IsGreaterOrEqual(rect.Y, FirstBottom) && FloatCompare.IsLessOrEqual(rect.Bottom, SecondBottom) && FloatCompare.IsLessOrEqual(rect.Right, SecondPoint.X))
					return true;
				return FloatCompare.IsGreaterOrEqual(rect.Y, FirstBottom) && FloatCompare.IsLessOrEqual(rect.Bottom, SecondPoint.Y);
			}

			/// <summary>
			/// Accepts a rectangle that reaches right of FirstPoint.X on the first line, touches
			/// the middle band, or reaches left of SecondPoint.X on the last line.
			/// </summary>
			public bool OverlapsRect(Rect rect)
			{
				if (FloatCompare.IsLessOrEqual(rect.Top, FirstBottom) && FloatCompare.IsGreaterOrEqual(rect.Bottom, FirstPoint.Y) && FloatCompare.IsGreater(rect.Right, FirstPoint.X))
					return true;
				if (FloatCompare.IsLessOrEqual(rect.Top, SecondPoint.Y) && FloatCompare.IsGreaterOrEqual(rect.Bottom, FirstBottom))
					return true;
				return FloatCompare.IsLessOrEqual(rect.Top, SecondBottom) && FloatCompare.IsGreaterOrEqual(rect.Bottom, SecondPoint.Y) && FloatCompare.IsLess(rect.Left, SecondPoint.X);
			}

			public void ConvertToPixels(IC1TextMeasurementContext context, UnitTypeEnum units)
			{
				FirstPoint.X = context.ToPixelsX(FirstPoint.X, units);
				FirstPoint.Y = context.ToPixelsY(FirstPoint.Y, units);
				FirstBottom = context.ToPixelsY(FirstBottom, units);
				SecondPoint.X = context.ToPixelsX(SecondPoint.X, units);
				SecondPoint.Y = context.ToPixelsY(SecondPoint.Y, units);
				SecondBottom = context.ToPixelsY(SecondBottom, units);
			}

			public void Shift(double dx, double dy)
			{
				FirstPoint.X += dx;
				SecondPoint.X += dx;
				FirstPoint.Y += dy;
				FirstBottom += dy;
				SecondPoint.Y += dy;
				SecondBottom += dy;
			}
		}
	}

	/// <summary>
	/// Every test returns true, so every visited fragment is applied whole and HandleOutside never
	/// runs.
	/// </summary>
	private class AllContentSelectionBuilder : SelectionBuilder
	{
		public AllContentSelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units) :
			base(owner, measurementContext, units)
		{

		}

		protected override bool IsFullyInside(Rect fragmentBounds) => true;

		protected override void HandleOutside()
		{

		}

		public override bool ContainsChar(Rect charBounds) => true;

		public override bool Contains(ref C1TextBlockCoords blockCoords) => true;

		public override bool IntersectsWith(ref C1TextBlockCoords blockCoords) => true;

		public override bool ContainsBounds(Rect rect) => true;

		public override bool OverlapsBounds(Rect boundingRect) => true;
	}

	/// <summary>
	/// Has no lower limit: everything below the start line counts.
	/// </summary>
	private class LeadingSpanSelectionBuilder : SelectionBuilder
	{
		public LeadingSpanRegion Start;
		public LeadingSpanRegion Current;

		public LeadingSpanSelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units, LeadingSpanRegion start) :
			base(owner, measurementContext, units)
		{
			Start = start;
		}

		protected override bool IsFullyInside(Rect fragmentBounds) =>
			Start.ContainsRect(fragmentBounds);

		protected override void HandleOutside()
		{
			Current = Start;
			Current.Shift(-Origin.X, -Origin.Y);
			Current.ConvertToPixels(MeasurementContext, Units);

			CurrentItem.ClearSelection(this);
		}

		public override bool ContainsChar(Rect charBounds) =>
			Current.TouchesRect(charBounds);

		public override bool Contains(ref C1TextBlockCoords blockCoords) =>
			Current.ContainsCoords(ref blockCoords);

		public override bool IntersectsWith(ref C1TextBlockCoords blockCoords) =>
			Current.SpansCoords(ref blockCoords);

		public override bool ContainsBounds(Rect rect) =>
			Current.ContainsRect(rect);

		public override bool OverlapsBounds(Rect boundingRect) =>
			Current.OverlapsRect(boundingRect);

		public struct LeadingSpanRegion
		{
			public Point StartPoint;
			public double Bottom;

			/// <summary>
			/// Returns only zones 0 and 1, so SpansCoords is false only when all corners lie before
			/// the start.
			/// </summary>
			private int GetZone(Point pt)
			{
				if (FloatCompare.IsLess(pt.Y, StartPoint.Y))
					return 0;
				if (FloatCompare.IsLess(pt.Y, Bottom) && FloatCompare.IsLess(pt.X, StartPoint.X))
					return 0;
				return 1;
			}

			public bool TouchesRect(Rect rect)
			{
				if (FloatCompare.AreIntersecting(StartPoint.Y, Bottom, rect.Top, rect.Bottom) && FloatCompare.IsGreaterOrEqual(rect.Left, StartPoint.X))
					return true;
				// Accepts any rectangle whose top is at or below the start line's bottom.
				return FloatCompare.IsGreaterOrEqual(rect.Y, Bottom);
			}

			public bool ContainsPoint(Point pt)
			{
				if (FloatCompare.IsGreaterOrEqual(pt.Y, StartPoint.Y) && FloatCompare.IsGreaterOrEqual(pt.X, StartPoint.X))
					return true;
				return FloatCompare.IsGreaterOrEqual(pt.Y, Bottom);
			}

			public bool ContainsCoords(ref C1TextBlockCoords blockCoords) =>
				ContainsPoint(blockCoords.TL) && ContainsPoint(blockCoords.TR) && ContainsPoint(blockCoords.BR) && ContainsPoint(blockCoords.BL);

			public bool SameSide(Point pt1, Point pt2)
			{
				int zone1 = GetZone(pt1);
				int zone2 = GetZone(pt2);
				return zone1 == zone2 && zone1 == 1 || zone1 != zone2;
			}

			public bool SpansCoords(ref C1TextBlockCoords blockCoords)
			{
				int tl = GetZone(blockCoords.TL);
				int tr = GetZone(blockCoords.TR);
				int br = GetZone(blockCoords.BR);
				int bl = GetZone(blockCoords.BL);
				return tl != tr || tl != br || tl != bl || tl == 1;
			}

			public bool ContainsRect(Rect rect)
			{
				if (FloatCompare.IsGreaterOrEqual(rect.Y, StartPoint.Y) && FloatCompare.IsGreaterOrEqual(rect.Left, StartPoint.X))
					return true;
				return FloatCompare.IsGreaterOrEqual(rect.Y, Bottom);
			}

			public bool OverlapsRect(Rect rect)
			{
				if (FloatCompare.IsLessOrEqual(rect.Top, Bottom) && FloatCompare.IsGreaterOrEqual(rect.Bottom, StartPoint.Y) && FloatCompare.IsGreater(rect.Right, StartPoint.X))
					return true;
				// Accepts any rectangle reaching down to or past the start line's bottom.
				return FloatCompare.IsGreaterOrEqual(rect.Bottom, Bottom);
			}

			public void ConvertToPixels(IC1TextMeasurementContext context, UnitTypeEnum units)
			{
				StartPoint.X = context.ToPixelsX(StartPoint.X, units);
				StartPoint.Y = context.ToPixelsY(StartPoint.Y, units);
				Bottom = context.ToPixelsY(Bottom, units);
			}

			public void Shift(double dx, double dy)
			{
				StartPoint.X += dx;
				StartPoint.Y += dy;
				Bottom += dy;
			}
		}
	}

	/// <summary>
	/// Covers everything from the page top through the end line, up to EndPoint.X.
	/// </summary>
	private class TrailingSpanSelectionBuilder : SelectionBuilder
	{
		public TrailingSpanRegion Start;
		public TrailingSpanRegion Current;

		public TrailingSpanSelectionBuilder(DocumentTextRange owner, IC1TextMeasurementContext measurementContext, UnitTypeEnum units, TrailingSpanRegion start) :
			base(owner, measurementContext, units)
		{
			Start = start;
		}

		protected override bool IsFullyInside(Rect fragmentBounds) =>
			Start.ContainsRect(fragmentBounds);

		protected override void HandleOutside()
		{
			Current = Start;
			Current.Shift(-Origin.X, -Origin.Y);
			Current.ConvertToPixels(MeasurementContext, Units);

			CurrentItem.ClearSelection(this);
		}

		public override bool ContainsChar(Rect charBounds) =>
			Current.TouchesRect(charBounds);

		public override bool Contains(ref C1TextBlockCoords blockCoords) =>
			Current.ContainsCoords(ref blockCoords);

		public override bool IntersectsWith(ref C1TextBlockCoords blockCoords) =>
			Current.SpansCoords(ref blockCoords);

		public override bool ContainsBounds(Rect rect) =>
			Current.ContainsRect(rect);

		public override bool OverlapsBounds(Rect boundingRect) =>
			Current.OverlapsRect(boundingRect);

		public struct TrailingSpanRegion
		{
			public Point EndPoint;
			public double Bottom;

			private int GetZone(Point pt)
			{
				// Returns only zones 1 and 2, so SpansCoords is false only when all corners lie
				// after the end.
				if (FloatCompare.IsLessOrEqual(pt.Y, EndPoint.Y))
					return 1;
				if (FloatCompare.IsLessOrEqual(pt.Y, Bottom) && FloatCompare.IsLessOrEqual(pt.X, EndPoint.X))
					return 1;
				return 2;
			}

			public bool TouchesRect(Rect rect)
			{
				if (FloatCompare.AreIntersecting(EndPoint.Y, Bottom, rect.Top, rect.Bottom) && FloatCompare.IsLessOrEqual(rect.Right, EndPoint.X))
					return true;
				return FloatCompare.IsLessOrEqual(rect.Bottom, EndPoint.Y);
			}

			public bool ContainsPoint(Point pt)
			{
				if (FloatCompare.IsLessOrEqual(pt.Y, Bottom) && FloatCompare.IsLessOrEqual(pt.X, EndPoint.X))
					return true;
				return FloatCompare.IsLessOrEqual(pt.Y, EndPoint.Y);
			}

			public bool ContainsCoords(ref C1TextBlockCoords blockCoords) =>
				ContainsPoint(blockCoords.TL) && ContainsPoint(blockCoords.TR) && ContainsPoint(blockCoords.BR) && ContainsPoint(blockCoords.BL);

			public bool SameSide(Point pt1, Point pt2)
			{
				int zone1 = GetZone(pt1);
				int zone2 = GetZone(pt2);
				return zone1 == zone2 && zone1 == 1 || zone1 != zone2;
			}

			public bool SpansCoords(ref C1TextBlockCoords blockCoords)
			{
				int tl = GetZone(blockCoords.TL);
				int tr = GetZone(blockCoords.TR);
				int br = GetZone(blockCoords.BR);
				int bl = GetZone(blockCoords.BL);
				return tl != tr || tl != br || tl != bl || tl == 1;
			}

			public bool ContainsRect(Rect rect)
			{
				if (FloatCompare.IsLessOrEqual(rect.Bottom, Bottom) && FloatCompare.IsLessOrEqual(rect.Right, EndPoint.X))
					return true;
				return FloatCompare.IsLessOrEqual(rect.Bottom, EndPoint.Y);
			}

			public bool OverlapsRect(Rect rect)
			{
				// Any rectangle whose top is at or above the end line's top overlaps the region.
				if (FloatCompare.IsLessOrEqual(rect.Top, EndPoint.Y))
					return true;
				return FloatCompare.IsLessOrEqual(rect.Top, Bottom) && FloatCompare.IsGreaterOrEqual(rect.Bottom, EndPoint.Y) && FloatCompare.IsLess(rect.Left, EndPoint.X);
			}

			public void ConvertToPixels(IC1TextMeasurementContext context, UnitTypeEnum units)
			{
				EndPoint.X = context.ToPixelsX(EndPoint.X, units);
				EndPoint.Y = context.ToPixelsY(EndPoint.Y, units);
				Bottom = context.ToPixelsY(Bottom, units);
			}

			/// <summary>
			/// Is applied with negative Origin offsets before ConvertToPixels, as in the other
			/// regions.
			/// </summary>
			public void Shift(double dx, double dy)
			{
				EndPoint.X += dx;
				EndPoint.Y += dy;
				Bottom += dy;
			}
		}
	}
	#endregion
}
