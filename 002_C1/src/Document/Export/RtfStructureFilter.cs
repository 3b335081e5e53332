/*
 * Exports a laid-out tree of PageLayout2 nodes to Word output, choosing RTF or Open XML through
 * the OpenXml flag, while derived writers supply the actual output through the abstract hooks.
 * ExportLayoutBox walks the tree depth-first and calls a hook chosen by the node's render object
 * type or, when there is none, by its kind. NormalizeLayout rewrites such a tree in place into the
 * shapes that dispatch expects: render-less Paragraph spacers, Group sections around awkward
 * content, and grids carrying backgrounds. The remaining static helpers measure gaps, convert
 * units and test bounds and styles.
 */
using System;
using C1.Interop;

namespace C1.Document.Export
{
	/// <summary>
	/// Provides all functionality from <see cref="C1.Document.Export.StructureFilter" /> and implements extended
	/// properties specific to Word (paginated) file output, such as <see cref="RtfStructureFilter.Paged" />.
	/// </summary>
	public abstract class RtfStructureFilter : StructureFilter
	{

		internal const bool LegacyShapeFallback = false;

		/// <summary>
		/// With 72 points to an inch, 20 twips per point agrees with the 1440 twips per inch below.
		/// </summary>
		internal const int TwipsPerPoint = 20;
		// 1440 magic value twips per inch measure unit.
		internal const int TwipsPerInch = 1440;

		// Property backers.
		private bool paged;
		private bool shapesWord2007Compatible;
		private bool openXml;

		/// <summary>
		/// Gets or sets a value that determines whether the output should be paginated or wrapped.
		/// </summary>
		public bool Paged
		{
			get { return paged; }
			set { paged = value; }
		}

		/// <summary>
		/// Gets or sets a value that determines whether to use Open XML specification in the output.
		/// </summary>
		public bool OpenXml
		{
			get { return openXml; }
			set { openXml = value; }
		}

		/// <summary>
		/// Whether to use the Word&#160;2007 shapes compatibility mode when generating .docx output.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Microsoft Word&#160;2007 lacks some properties of shapes. For maximum compatibility, shapes can be 
		/// rendered as if they contained Word-approved shape properties, or serialized as is. </para>
		/// <para>If this flag is true, shapes are rendered in Word&#160;2007-compatible mode. In this mode, strict 
		/// standards are not followed. Instead, characteristics of specific Word&#160;2007 shapes are used to 
		/// insert objects in another shapes.</para>
		/// </remarks>
		/// <seealso cref="C1.Document.Export.DocxFilter.OpenXml"/>
		public bool ShapesWord2007Compatible
		{
			// Reads false whenever OpenXml is off, but the stored value is kept, so turning
			// OpenXml on later brings it back.
			get { return OpenXml ? shapesWord2007Compatible : false; }
			set { shapesWord2007Compatible = value; }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override bool IsPaginated()
		{
			// Returns the same backing field as Paged.
			return paged;
		}

		/// <summary>
		/// Determines whether the filter can export a specified range of a <see cref="C1.Document.ExportRange" />object.
		/// </summary>
		/// <param name="rangeType">A value that indicates the specified range.</param>
		/// <returns>
		/// True if the filter can export the specified range; otherwise, false.
		/// </returns>
		public override bool CanExportRange(OutputRangeType rangeType)
		{
			// The range type is not examined, so every range is accepted when output is paged and
			// none otherwise.
			return Paged;
		}

		/// <summary>
		/// Gets the export provider of the structure filter.
		/// </summary>
		public override ExportProvider ExportProvider
		{
			get
			{
				// Re-evaluated on each read, so changing OpenXml switches the provider
				// immediately.
				return OpenXml ? ExportProvider.DocxExportProvider : ExportProvider.RtfExportProvider;
			}
		}

		/// <summary>
		/// These hooks are the calls ExportLayoutBox makes; each derived writer turns them into its
		/// own markup.
		/// </summary>
		internal abstract void BeginBookmark(string bookmark);
		internal abstract void EndBookmark(string bookmark);
		internal abstract void ExportDocumentEnd();
		internal abstract void ExportArea(PageLayout2.LayoutNode node);
		internal abstract void ExportSectionObject(PageLayout2.LayoutNode node);
		internal abstract void ExportText(PageLayout2.LayoutNode node);
		internal abstract void ExportParagraph(PageLayout2.LayoutNode node);
		internal abstract void ExportSpacer(PageLayout2.LayoutNode node);
		internal abstract void ExportRtf(PageLayout2.LayoutNode node);
		internal abstract void ExportImage(PageLayout2.LayoutNode node);
		internal abstract void ExportOtherObject(PageLayout2.LayoutNode node);
		internal abstract void ExportShape(RenderShape shape, Rect bounds, RenderFragment fragment = null);
		internal abstract void ExportSectionBox(PageLayout2.LayoutNode node);
		internal abstract void ExportContentBox(PageLayout2.LayoutNode node);

		/// <summary>
		/// Type tests run in order and the first match wins, so a render object that satisfies
		/// several checks goes to the earliest hook that fits.
		/// </summary>
		internal virtual void ExportLayoutBox(PageLayout2.LayoutNode node)
		{
			RenderObject render = node.Render;

			if (render != null)
			{
				// Bookmark
				if (!string.IsNullOrEmpty(render.Bookmark))
				{
					BeginBookmark(render.Bookmark);
				}

				if (render is RenderArea)
				{
					ExportArea(node);
				}
				else if (render is RenderSection)
				{
					ExportSectionObject(node);
				}
				else if (render is RenderParagraph)
				{
					ExportParagraph(node);
				}
				else if (render is RenderTextBase)
				{
					ExportText(node);
				}
				else if (render is RenderImage)
				{
					ExportImage(node);
				}
				else if (render is RenderRtf)
				{
					ExportRtf(node);
				}
				else if (render is RenderShape)
				{
					ExportShape((RenderShape)node.Render, node.Bounds, node.Fragment);
				}
				else
				{
					ExportOtherObject(node);
				}

				// Bookmark
				if (!string.IsNullOrEmpty(render.Bookmark))
				{
					EndBookmark(render.Bookmark);
				}
			}
			else if (node.Kind == PageLayout2.CellKind.Paragraph)
			{
				ExportSpacer(node);
			}
			else if (node.Kind == PageLayout2.CellKind.Group)
			{
				ExportSectionBox(node);
				return;
			}
			else if (node.Kind == PageLayout2.CellKind.Grid)
			{
				ExportContentBox(node);
				return;
			}
			else if (node.Kind == PageLayout2.CellKind.Gap)
			{
				ExportDocumentEnd();
			}

			// Children are exported after the node's own hook, in list order, which makes the walk
			// depth-first.
			ExportChildBoxes(node);
		}

		internal virtual void ExportChildBoxes(PageLayout2.LayoutNode node)
		{
			// Mutual recursion with ExportLayoutBox; each child goes through the full dispatch
			// again.
			for (int i = 0; i < node.Children.Count; i++)
			{
				ExportLayoutBox(node.Children[i]);
			}
		}

		/// <summary>
		/// Converts a double value that is based on the document's measurement units
		/// to a float value in points.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="defaultValue">
		/// Value to return if <paramref name="value"/> is <see cref="System.Double.NaN"/> or out of range.
		/// </param>
		internal float MeasureInUnits(double value, double defaultValue)
		{
			// Interprets the value in the document's current MeasurementUnits.
			return ConvertToPoints(Document.MeasurementUnits, value, defaultValue);
		}

		internal static float ConvertToPoints(UnitTypeEnum unit, double value, double defaultValue)
		{
			// A NaN value, or any exception thrown by Unit.Convert, falls through to the default;
			// for example, NaN with a default of 0 yields 0f.
			try { if (!Double.IsNaN(value)) return (float)Unit.Convert(value, unit, UnitTypeEnum.Point); }
			catch { }
			return (float)defaultValue;
		}

		internal static bool IsLastChild(PageLayout2.LayoutNode node)
		{
			// Requires a non-null Parent; position is found with IndexOf, so the first matching
			// entry is the one compared.
			return node.Parent.Children.IndexOf(node) == node.Parent.Children.Count - 1;
		}

		internal static double GetRightSpace(PageLayout2.LayoutNode box)
		{
			// Adds the gap between each node's right edge and its parent's width, climbing until
			// the root or a Span node, whose own gap is not counted. For example, right 80 in
			// width 100 gives 20, and that parent's right 150 in width 200 adds 50, for 70 in
			// total.
			PageLayout2.LayoutNode node = box;
			double space = 0;
			while (node.Parent != null && node.Kind != PageLayout2.CellKind.Span)
			{
				space += node.Parent.Bounds.Width - node.Bounds.Right;
				node = node.Parent;
			}
			return space;
		}

		internal static double GetTopSpacing(PageLayout2.LayoutNode box)
		{
			PageLayout2.LayoutNode node = box;
			double spacing = 0;
			// Only earlier siblings count; the spacing is the box's top minus the lowest bottom
			// among them. Bottoms of 10 and 25 with a top of 40 give 15, and an earlier sibling
			// reaching below the top makes the result negative.
			if (box.Bounds.Top > 0 && box.Parent != null && box.Kind != PageLayout2.CellKind.Span)
			{
				double bottom = 0;
				foreach (PageLayout2.LayoutNode sibling in box.Parent.Children)
				{
					if (sibling == box)
						break;
					bottom = System.Math.Max(bottom, sibling.Bounds.Bottom);
				}
				spacing = node.Bounds.Top - bottom;
			}

			return spacing;
		}

		internal static PageLayout2.LayoutNode FindSoleContentBox(PageLayout2.LayoutNode node)
		{
			// Descends through chains of single children and returns the first Grid reached, or
			// null if the chain branches, ends or hits null first; a Grid passed in is returned as
			// is.
			while (node != null && node.Kind != PageLayout2.CellKind.Grid && node.Children.Count == 1)
			{
				node = node.Children[0];
			}
			return node == null || node.Kind != PageLayout2.CellKind.Grid ? null : node;
		}

		internal static void InsertChildBox(PageLayout2.LayoutNode parent, int index, Rect bounds)
		{
			// The new node is Paragraph-kind with no render object, so ExportLayoutBox sends it to
			// ExportSpacer.
			PageLayout2.LayoutNode spacer = new PageLayout2.LayoutNode(PageLayout2.CellKind.Paragraph, bounds, parent, null);
			parent.Children.Insert(index, spacer);
		}

		internal static bool HasSectionAncestor(PageLayout2.LayoutNode node)
		{
			// The starting node itself counts, so a Group passed in returns true.
			while (node != null)
			{
				if (node.Kind == PageLayout2.CellKind.Group)
				{
					return true;
				}
				node = node.Parent;
			}
			return false;
		}

		internal static void WrapChildInSection(PageLayout2.LayoutNode parent, int index)
		{
			// Skipped under any Group, so sections are never nested by this method.
			if (HasSectionAncestor(parent))
			{
				return;
			}
			PageLayout2.LayoutNode child = parent.Children[index];
			Rect bounds = child.Bounds;
			// The section takes the child's bounds and the child is shifted to the section's
			// origin; for example, a child at Left 10, Top 20 leaves the section at 10,20 and the
			// child at 0,0.
			PageLayout2.LayoutNode section = new PageLayout2.LayoutNode(PageLayout2.CellKind.Group, bounds, child.Parent, null);
			MoveBox(child, -bounds.Left, -bounds.Top);
			child.Parent = section;
			section.Children.Add(child);
			parent.Children[index] = section;
		}

		internal static void NormalizeLayout(PageLayout2.LayoutNode node)
		{
			int count;


			// With borders of 1 and 1 the combined width is 2, so the node shifts right by 4 and
			// is inflated horizontally by -8.
			if (node.Render != null && HasVisibleBorders(node.Render.Style))
			{
				double borderWidth = node.Render.Style.Borders.Left.Width + node.Render.Style.Borders.Right.Width;
				if (borderWidth != 0)
				{
					PageLayout2.Offset(node, 2 * borderWidth, 0);
					node.Bounds = PageLayout2.InflateRect(node.Bounds, -4 * borderWidth, 0);
				}
			}

			for (int i = 0; i < node.Children.Count; i++)
			{
				PageLayout2.LayoutNode child = node.Children[i];

				// Children are normalized before their own case is handled, so the nodes they
				// contain are already rewritten.
				NormalizeLayout(child);

				RenderObject render = child.Render;
				if (render is RenderSection)
				{
					if (render is RenderSection)
					{
						// A value or image watermark on the default page layout becomes a 30-high,
						// full-width AreaBox with a Content node appended as the section's last
						// child; it is added after the child's own normalization and is not
						// normalized itself.
						RenderObject watermark = ((RenderSection)render).PageLayouts.Default.Watermark;
						if (watermark is RenderValue || watermark is RenderImage)
						{
							PageLayout2.LayoutNode watermarkBox = new PageLayout2.LayoutNode(PageLayout2.CellKind.AreaBox, new Rect(0, 0, child.Bounds.Width, 30), child, null);
							PageLayout2.LayoutNode watermarkContent = new PageLayout2.LayoutNode(PageLayout2.CellKind.Content, new Rect(0, 0, child.Bounds.Width, 30), watermarkBox, watermark);
							watermarkBox.Children.Add(watermarkContent);
							child.Children.Add(watermarkBox);
						}
					}
				}

				if (render is RenderArea || render is RenderSection)
				{
					if (HasBackground(render.Style))
					{
						// When the only child is already a grid, that grid takes the style and the
						// node loses its render object, so it is later exported by kind rather
						// than as an area.
						if (child.Children.Count == 1 && child.Children[0].Kind == PageLayout2.CellKind.Grid)
						{
							child.Children[0].Style = child.Render.Style;
							child.Render = null;
							child.Fragment = null;
						}
						else
						{
							// Otherwise a new 1 by 1 grid replaces the node in the parent; its
							// Style[0] and Kind[0] take the node's height and width.
							PageLayout2.LayoutGrid grid = new PageLayout2.LayoutGrid(1, 1, false);
							grid.Style[0] = child.Bounds.Height;
							grid.Kind[0] = child.Bounds.Width;
							((PageLayout2.LayoutNode)grid).Bounds = child.Bounds;
							grid.Parent = child.Parent;
							((PageLayout2.LayoutNode)grid).Style = child.Render.Style;
							for (int j = 0; j < child.Children.Count; j++)
							{
								child.Children[j].Parent = grid.Children[0];
							}

							// The old children are re-parented into the grid's single cell, which
							// is sized to the node's full area at the origin.
							grid.Children[0].Children.AddRange(child.Children);
							grid.Children[0].Bounds = new Rect(0, 0, child.Bounds.Width, child.Bounds.Height);
							node.Children[i] = grid;
						}
					}
					else if (child.Children.Count == 0)
					{
						// An empty box with positive height becomes spacing, preferably a grid row
						// matching the nearest earlier grid.
						if (child.Bounds.Height > 0)
						{
							int index = child.Parent.Children.IndexOf(child);
							PageLayout2.LayoutNode previous = index > 0 ? child.Parent.Children[index - 1] : null;
							// Walks down the last child of earlier nodes until a chain leading to
							// a sole grid is found.
							while (previous != null && previous.Children.Count > 0 && FindSoleContentBox(previous) == null)
							{
								previous = previous.Children[previous.Children.Count - 1];
							}

							previous = FindSoleContentBox(previous);
							if (previous == null || previous.Kind != PageLayout2.CellKind.Grid)
							{
								// The first child may instead borrow the parent's previous sibling
								// when that sibling is a grid and passes SameKindAs.
								if (i == 0 && node.Parent != null)
								{
									int parentIndex = node.Parent.Children.IndexOf(node);
									if (parentIndex > 0)
									{
										PageLayout2.LayoutNode previousSibling = node.Parent.Children[parentIndex - 1];
										if (node.SameKindAs(previousSibling) && previousSibling.Kind == PageLayout2.CellKind.Grid)
										{
											previous = previousSibling;
										}
									}
								}
							}
							if (previous != null && previous.Kind == PageLayout2.CellKind.Grid)
							{
								PageLayout2.LayoutGrid previousGrid = (PageLayout2.LayoutGrid)previous;
								// The spacer grid copies the earlier grid's Fragment and Kind,
								// takes the child's height as Style[0], and replaces the child at
								// its index.
								PageLayout2.LayoutGrid spacerGrid = new PageLayout2.LayoutGrid(1, previousGrid.Fragment, false);
								((PageLayout2.LayoutNode)spacerGrid).Bounds = child.Bounds;
								spacerGrid.Kind = previousGrid.Kind;
								spacerGrid.Style[0] = child.Bounds.Height;
								spacerGrid.Parent = child.Parent;
								((PageLayout2.LayoutNode)spacerGrid).Style = child.Style;
								child.Parent.Children[index] = spacerGrid;
							}
							else
							{
								// With no grid to match, the node becomes a render-less Paragraph
								// box that keeps only the style.
								child.Style = child.Render.Style;//background box only
								child.Render = null;
								child.Fragment = null;
								child.Kind = PageLayout2.CellKind.Paragraph;
							}
						}
					}
				}
				else if (render is RenderImage)
				{
				}
				else if (render is RenderParagraph)
				{
					RenderParagraph paragraph = (RenderParagraph)render;
					// A paragraph whose first value has no text is wrapped in a section.
					if (paragraph.HasContent && paragraph.Content[0] is RenderParagraphValue && ((RenderParagraphValue)(paragraph.Content[0])).TextContentLength == 0)
					{
						WrapChildInSection(node, i);
					}
				}
				else if (render is RenderRtf)
				{
					if (string.IsNullOrEmpty(((RenderRtf)render).Rtf))
					{
						WrapChildInSection(node, i);
					}
				}
				else if (render is RenderTextBase)
				{
					RenderValue value = render as RenderValue;
					// Rotated text, or a RenderValue whose Value is null, is wrapped.
					if (render.Style.TextAngle > 0 || (value != null && value.Value == null))
					{
						WrapChildInSection(node, i);
					}
				}
				else if (render is RenderShape)
				{
					// Shapes, and below them any other render type not handled earlier, are
					// wrapped; images and area or section boxes are not.
					WrapChildInSection(node, i);
				}
				else if (render != null)
				{
					WrapChildInSection(node, i);
				}
			}

			if (node.IsStacked)
			{
				// Going from last to first means an insertion at i does not shift the children
				// still to be visited.
				for (int i = node.Children.Count - 1; i >= 0; i--)
				{
					PageLayout2.LayoutNode box = node.Children[i];

					if (box.Kind == PageLayout2.CellKind.Group || box.Render is RenderImage)
					{
						// The top offset of a Group or image moves into a spacer before it. For
						// example, Top 12 yields a spacer at Top 12 with zero height, or an
						// existing render-less spacer is moved down by 12, and the box then moves
						// to Top 0.
						if (box.Bounds.Top > 0)
						{
							PageLayout2.LayoutNode previousBox = i > 0 ? node.Children[i - 1] : null;
							if (previousBox != null && previousBox.Kind == PageLayout2.CellKind.Paragraph && previousBox.Render == null)
							{
								MoveBox(previousBox, 0, box.Bounds.Top);
							}
							else
							{
								InsertChildBox(node, i, new Rect(0, box.Bounds.Top, box.Bounds.Width, 0));
							}

							MoveBox(box, 0, -box.Bounds.Top);
						}
					}
				}
			}

			count = node.Children.Count;
			if (count > 0)
			{
				// Children's bottoms are summed as the space they occupy. For example, bottoms of
				// 10 and 20 in a node with bottom 50 give a total of 30, and a zero-height spacer
				// at Top 20 is appended.
				if (node.Bounds.Bottom > node.Children[count - 1].Bounds.Bottom && node.IsStacked)
				{
					double total = 0;
					for (int i = 0; i < count; i++)
					{
						total = total + node.Children[i].Bounds.Bottom;
					}

					if (total < node.Bounds.Bottom)
					{
						InsertChildBox(node, node.Children.Count, new Rect(0, node.Bounds.Bottom - total, node.Bounds.Width, 0));
					}
				}
			}
		}

		internal static void OffsetBox(PageLayout2.LayoutNode node, Point offset)
		{
			// Bounds is read, offset and assigned back; only this node's bounds change and its
			// children are not touched.
			Rect bounds = node.Bounds;
			bounds.Offset(offset.X, offset.Y);
			node.Bounds = bounds;
		}

		internal static void MoveBox(PageLayout2.LayoutNode node, double dx, double dy)
		{
			Rect bounds = node.Bounds;
			bounds.Offset(dx, dy);
			node.Bounds = bounds;
		}

		/// <summary>
		/// Gets a value indicating if the specified line acttualy results in a rendered line. 
		/// </summary>
		private static bool IsVisibleLine(ILine line)
		{
			// A line counts only with positive width, a style other than None, and non-zero alpha.
			return line.Width > 0 && line.Style != LineStyleEnum.None && line.Color.A != 0;
		}

		/// <summary>
		/// Gets a value indicating if the style has any visible borders.
		/// </summary>
		private static bool HasVisibleBorders(Style style)
		{
			return IsVisibleLine(style.Borders.Left) || IsVisibleLine(style.Borders.Top) || IsVisibleLine(style.Borders.Right) || IsVisibleLine(style.Borders.Bottom);
		}

		/// <summary>
		/// Gets a value indicating if the supplied style is styling a visible box.
		/// </summary>
		/// <remarks>
		/// Style has to render a background color or have one ore more visible edges.
		/// </remarks>
		internal static bool HasBackground(Style style)
		{
			if (style == null) return false;
			// A null style never counts; otherwise a non-transparent back color, any brush, or one
			// visible border is enough.
			return style.BackColor.A != 0 || style.Brush != null || HasVisibleBorders(style);
		}

		internal static bool HasSameHeightChild(PageLayout2.LayoutNode node)
		{
			// True only for exactly one child whose height leaves equal margins within the
			// tolerance of HeightMatches.
			return node.Children.Count == 1 && HeightMatches(node.Bounds, node.Children[0].Bounds);
		}

		internal static bool HasSameWidthChild(PageLayout2.LayoutNode node)
		{
			return node.Children.Count == 1 && WidthMatches(node.Bounds, node.Children[0].Bounds);
		}

		internal static bool HeightMatches(Rect outer, Rect inner)
		{
			// Checks that the inner rect is vertically centred to within 3 units. Outer 100 with
			// inner top 5 and height 90 gives 0 and matches, while height 80 gives 10 and does not
			// match.
			return System.Math.Abs(outer.Height - inner.Height - inner.Top * 2) < 3;
		}

		internal static bool WidthMatches(Rect outer, Rect inner)
		{
			// The horizontal counterpart, using Left and Width with the same tolerance.
			return System.Math.Abs(outer.Width - inner.Width - inner.Left * 2) < 3;
		}

		protected RtfStructureFilter()
		{
		}
	}
}
