/*
 * Turns a tree of layout nodes into RTF or DOCX output. NormalizeLayout runs recursively over the
 * tree first. It reshapes the tree into forms a word-processor document can hold: bordered or
 * shaded blocks become one-cell grids, empty areas become paragraphs or grid rows, and content
 * that cannot flow inline is wrapped in frame nodes. WriteObject then walks the tree depth-first
 * and sends each node to an abstract writer that a derived class supplies. The Paged and OpenXml
 * flags control pagination, range export and which export provider is reported.
 */
namespace C1.Document.Export
{
    using System;
    using Rect = C1.Interop.Rect;
    using Point = C1.Interop.Point;
    using LayoutNode = ExportLayoutBuilder.LayoutNode;
    using GridBlock = ExportLayoutBuilder.GridBlock;
    using NodeKind = ExportLayoutBuilder.NodeKind;

    /// <summary>
    /// Represents file output format converter.
    /// </summary>
    public abstract class RtfStructureFilter : StructureFilter
    {
        /// <exclude/>
        public override bool CanExportRange(OutputRangeType rangeType)
        {
            // Any range type is accepted only when Paged is set; the range type itself is not
            // examined.
            return Paged;
        }

        /// <exclude/>
        public override ExportProvider ExportProvider => _openXml ? ExportProvider.DocxExportProvider : ExportProvider.RtfExportProvider;

        /// <summary>
        /// Nodes with a render object go to the writer for their render type, in the order tested,
        /// so the first matching test wins. Such nodes are wrapped in bookmark begin/end calls when
        /// they have a bookmark, and their children are written afterwards. Nodes without a render
        /// object are handled by their Kind.
        /// </summary>
        internal virtual void WriteObject(LayoutNode info)
        {
            var o = info.Render;
            if (o != null)
            {
                if (!string.IsNullOrEmpty(o.Bookmark))
                    BeginBookmark(o.Bookmark);
                if (o is RenderArea)
                    WriteArea(info);
                else if (o is RenderSection)
                    WriteSection(info);
                else if (o is RenderParagraph)
                    WriteParagraph(info);
                else if (o is RenderTextBase)
                    WriteText(info);
                else if (o is RenderImage)
                    WriteImage(info);
                else if (o is RenderRtf)
                    WriteRtf(info);
                else if (o is RenderShape)
                    WriteShape((RenderShape)info.Render, info.Bounds, info.Fragment);
                else
                    WriteOther(info);
                if (!string.IsNullOrEmpty(o.Bookmark))
                    EndBookmark(o.Bookmark);
            }
            else if (info.Kind == NodeKind.Paragraph)
                WriteContainer(info);
            else if (info.Kind == NodeKind.Merged)
            {
                // Frame (Merged) nodes return here, so WriteObject does not recurse into their
                // children; WriteFrame receives the whole subtree.
                WriteFrame(info);
                return;
            }
            else if (info.Kind == NodeKind.Grid)
            {
                // Grid nodes also stop the recursion here, leaving their children to WriteLeaf.
                WriteLeaf(info);
                return;
            }
            else if (info.Kind == NodeKind.BreakMarker)
                WriteBreak();

            // Render nodes, Paragraph containers, break markers and nodes of any other kind all
            // fall through to here, so their children are written after them.
            WriteChildren(info);
        }

        internal virtual void WriteChildren(LayoutNode info)
        {
            for (var i = 0; i < info.Children.Count; i++)
                WriteObject(info.Children[i]);
        }

        /// <exclude/>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool IsPaginated()
        {
            return _paged;
        }

        internal float MeasureToPoints(double points, double defaultPoints)
        {
            // Values are converted from the document's own measurement units.
            return ConvertToPoints(Document.MeasurementUnits, points, defaultPoints);
        }

        internal static float ConvertToPoints(UnitTypeEnum units, double points, double defaultPoints)
        {
            // When the value is NaN, or the unit conversion throws, defaultPoints is returned
            // instead.
            try
            {
                if (!double.IsNaN(points)) 
                    return (float)Unit.Convert(points, units, UnitTypeEnum.Point);
            }
            catch
            {
            }
            return (float)defaultPoints;
        }

        internal static bool IsLastChild(LayoutNode info)
        {
            // Requires a non-null Parent.
            return info.Parent.Children.IndexOf(info) == info.Parent.Children.Count - 1;
        }
        
        /// <summary>
        /// Adds up the gap between each node's right edge and its parent's width, walking upward.
        /// It stops at the first Cell node, whose own gap is not counted, or at the root. For
        /// example, Right 80 in a parent of width 100 gives 20, and that parent's Right 150 in a
        /// width-200 grandparent adds 50, for a total of 70.
        /// </summary>
        internal static double GetRightSpace(LayoutNode info)
        {
            var end = info;
            var ind = 0.0;
            while (end.Parent != null && end.Kind != NodeKind.Cell)
            {
                ind = ind + end.Parent.Bounds.Width - end.Bounds.Right;
                end = end.Parent;
            }
            return ind;
        }

        /// <summary>
        /// Returns the distance from the node's top to the lowest bottom among the siblings listed
        /// before it. With earlier bottoms of 10 and 25 and a top of 30, the result is 5. A first
        /// child gets its full Top. The result is negative if an earlier sibling reaches below this
        /// node. Cells, roots and nodes at Top &lt;= 0 give 0.
        /// </summary>
        internal static double GetTopSpacing(LayoutNode info)
        {
            var end = info;
            var ind = 0.0;
            if (info.Bounds.Top > 0 && info.Parent != null && info.Kind != NodeKind.Cell)
            {
                double maxForParagraphMarginTop = 0;
                foreach (var childInfo in info.Parent.Children)
                {
                    if (childInfo == info)
                        break;

                    maxForParagraphMarginTop = Math.Max(maxForParagraphMarginTop, childInfo.Bounds.Bottom);
                }
                ind = end.Bounds.Top - maxForParagraphMarginTop;
            }

            return ind;
        }

        /// <summary>
        /// Returns the single Grid node reached through a chain of only-children, or null when the
        /// chain branches or ends before a Grid.
        /// </summary>
        internal static LayoutNode FindContentNode(LayoutNode info)
        {
            // drill down top level paragraph
            while (info != null && info.Kind != NodeKind.Grid && info.Children.Count == 1)
                info = info.Children[0];

            if (info == null || info.Kind != NodeKind.Grid)
                return null;

            return info;
        }

        internal static void InsertSpacer(LayoutNode info, int idx, Rect linfo)
        {
            // The spacer is a Paragraph node with no render object or fragment, so WriteObject
            // sends it to WriteContainer.
            var line = new LayoutNode(NodeKind.Paragraph, linfo, info, null);
            info.Children.Insert(idx, line);
        }

        /// <summary>
        /// The node itself is checked too, not only its ancestors.
        /// </summary>
        internal static bool HasFrameAncestor(LayoutNode linfo)
        {
            while (linfo != null)
            {
                if (linfo.Kind == NodeKind.Merged)
                    return true;
                linfo = linfo.Parent;
            }
            return false;
        }

        /// <summary>
        /// Nothing happens when info already sits inside a frame, so frames are never nested.
        /// </summary>
        internal static void WrapInFrame(LayoutNode info, int idx)
        {
            if (HasFrameAncestor(info))
                return;

            var ichild = info.Children[idx];
            var rect = ichild.Bounds;
            var nginfo = new LayoutNode(NodeKind.Merged, rect, ichild.Parent, null);

            // Shifts the child so its bounds are relative to the new frame's origin, while the
            // frame takes over the child's old position.
            MoveBy(ichild, -rect.Left, -rect.Top);

            ichild.Parent = nginfo;
            nginfo.Children.Add(ichild);
            info.Children[idx] = nginfo;
        }

        internal const bool EnableLegacyShapes = false;

        internal const int TwipsPerPoint = 20;

        internal const int TwipsPerInch = 1440;


        /// <summary>
        /// A border side counts only if it has positive width, a style other than None and a
        /// non-transparent color.
        /// </summary>
        private static bool Valid(ILine border) 
            => border.Width > 0 && border.Style != LineType.None && border.Color.A != 0;

        private static bool HaveBorders(Style style)
        {
            if (Valid(style.Borders.Left) || Valid(style.Borders.Top) || Valid(style.Borders.Right) || Valid(style.Borders.Bottom))
                return true;
            return false;
        }

        internal static bool HasBackground(Style style)
        {
            if (style == null)
                return false;
            // A non-transparent back color, a brush or any visible border side counts as a
            // background.
            if (style.BackColor.A != 0 || style.Brush != null)
                return true;
            return HaveBorders(style);
        }

        internal static bool IsVerticallyWrapped(LayoutNode linfo)
        {
            return linfo.Children.Count == 1 && IsHeightWrapping(linfo.Bounds, linfo.Children[0].Bounds);
        }

        internal static bool IsHorizontallyWrapped(LayoutNode linfo)
        {
            return linfo.Children.Count == 1 && IsWidthWrapping(linfo.Bounds, linfo.Children[0].Bounds);
        }

        internal static bool IsHeightWrapping(Rect parent, Rect child)
        {
            // True when the child's top margin and the space below it are about equal, within 3
            // units. For example, parent height 100 with a child at top 10 and height 80 gives
            // |100-80-20| = 0.
            return global::System.Math.Abs(parent.Height - child.Height - child.Top * 2) < 3;
        }

        internal static bool IsWidthWrapping(Rect parent, Rect child)
        {
            return global::System.Math.Abs(parent.Width - child.Width - child.Left * 2) < 3;
        }

        /// <summary>
        /// Works children-first: each child is normalized before its parent inspects and possibly
        /// replaces it. Indexes into info.Children stay valid because replacements swap items in
        /// place.
        /// </summary>
        internal static void NormalizeLayout(LayoutNode info)
        {
            int cnt;
            if (info.Render != null && HaveBorders(info.Render.Style))
            {
                // d is the combined left and right border width. The node is shifted right by 2*d
                // and its bounds are passed to InflateRect with -4*d.
                var d = info.Render.Style.Borders.Left.Width + info.Render.Style.Borders.Right.Width;
                if (d != 0)
                {
                    ExportLayoutBuilder.Translate(info, 2 * d, 0.0);
                    info.Bounds = ExportLayoutBuilder.InflateRect(info.Bounds, -4 * d, 0.0);
                }
            }
            for (var i = 0; i < info.Children.Count; i++)
            {
                var test = info.Children[i];
                NormalizeLayout(test);

                var obj = test.Render;
                if (obj is RenderArea || obj is RenderSection)
                {
                    if (obj is RenderSection)
                    {
                        // A section whose default page layout has a value or image watermark gets
                        // an extra Area node appended, 30 units high, holding the watermark in a
                        // Content child.
                        var watermark = ((RenderSection)obj).PageLayouts.Default.Watermark;
                        if (watermark is RenderValue || watermark is RenderImage)
                        {
                            var wlinfo = new LayoutNode(NodeKind.Area, new Rect(0, 0, test.Bounds.Width, 30), test, null);
                            var wlinfo2 = new LayoutNode(NodeKind.Content, new Rect(0, 0, test.Bounds.Width, 30), wlinfo, watermark);
                            wlinfo.Children.Add(wlinfo2);
                            test.Children.Add(wlinfo);
                        }
                    }
                    if (HasBackground(obj.Style))
                    {
                        // A lone Grid child takes over the block's style, and the render object
                        // and fragment are dropped. WriteObject then handles the node by Kind
                        // rather than by render type.
                        if (test.Children.Count == 1 && test.Children[0].Kind == NodeKind.Grid)
                        {
                            test.Children[0].Style = test.Render.Style;
                            test.Render = null;
                            test.Fragment = null;
                        }
                        else
                        {
                            // Otherwise the block is replaced by a new 1x1 GridBlock with the
                            // block's bounds and style. Its first child receives all of the
                            // block's children, reparented and placed at the origin with the
                            // block's full size.
                            var line = new GridBlock(1, 1, false);
                            line.Style[0] = test.Bounds.Height;
                            line.Kind[0] = test.Bounds.Width;
                            ((LayoutNode)line).Bounds = test.Bounds;
                            line.Parent = test.Parent;
                            ((LayoutNode)line).Style = test.Render.Style;
                            for (var j = 0; j < test.Children.Count; j++)
                                test.Children[j].Parent = line.Children[0];
                            line.Children[0].Children.AddRange(test.Children);
                            line.Children[0].Bounds = new Rect(0, 0, test.Bounds.Width, test.Bounds.Height);
                            info.Children[i] = line;
                        }
                    }
                    else if (test.Children.Count == 0)
                    {
                        // there should be no empty areas: merge them with previous paragraph or turn into empty paragraph
                        if (test.Bounds.Height > 0)
                        {
                            var ch2idx = test.Parent.Children.IndexOf(test);
                            var ch2prev = ch2idx > 0 ? test.Parent.Children[ch2idx - 1] : null;
                            // Looks for a Grid at the end of the previous sibling by repeatedly
                            // stepping into its last child.
                            while (ch2prev != null && ch2prev.Children.Count > 0 && FindContentNode(ch2prev) == null) // descend into existing last child
                                ch2prev = ch2prev.Children[ch2prev.Children.Count - 1];
                            ch2prev = FindContentNode(ch2prev);
                            if (ch2prev == null || ch2prev.Kind != NodeKind.Grid)
                            {
                                // For the first child, the parent's previous sibling may be used
                                // instead, if it is a Grid that CanMergeWith accepts.
                                if (i == 0 && info.Parent != null)
                                {
                                    var parentIdx = info.Parent.Children.IndexOf(info);
                                    if (parentIdx > 0)
                                    {
                                        var parentPrev = info.Parent.Children[parentIdx - 1];
                                        if (info.CanMergeWith(parentPrev) && parentPrev.Kind == NodeKind.Grid)
                                            ch2prev = parentPrev;
                                    }
                                }
                            }
                            if (ch2prev != null && ch2prev.Kind == NodeKind.Grid)
                            {
                                var para = (GridBlock)ch2prev;
                                // The new row copies the found grid's fragment and Kind and takes
                                // the empty area's height and style. It then replaces the empty
                                // area.
                                var line = new GridBlock(1, para.Fragment, false);
                                ((LayoutNode)line).Bounds = test.Bounds;
                                line.Kind = para.Kind;

                                line.Style[0] = test.Bounds.Height;
                                line.Parent = test.Parent;
                                ((LayoutNode)line).Style = test.Style;

                                test.Parent.Children[ch2idx] = line;
                            }
                            else
                            {
                                // With no grid to join, the area becomes a render-less Paragraph
                                // that keeps the area's style.
                                test.Style = test.Render.Style;
                                test.Render = null;
                                test.Fragment = null;
                                test.Kind = NodeKind.Paragraph;
                            }
                        }
                    }
                }
                else if (obj is RenderImage)
                {
                    // no need to do image table
                }
                else if (obj is RenderParagraph)
                {
                    var rp = (RenderParagraph)obj;
                    // Only a paragraph whose first content item is a RenderParagraphValue with no
                    // text is framed.
                    if (rp.HasContent && rp.Content[0] is RenderParagraphValue && ((RenderParagraphValue)rp.Content[0]).TextContentLength == 0)
                    {
                        WrapInFrame(info, i);
                    }
                }
                else if (obj is RenderRtf)
                {
                    if (string.IsNullOrEmpty(((RenderRtf)obj).Rtf))
                        WrapInFrame(info, i);
                }
                else if (obj is RenderTextBase)
                {
                    var param = obj as RenderValue;
                    // Rotated text and RenderValue objects with a null Value are framed. Other
                    // text is left in the flow.
                    if (obj.Style.TextAngle > 0 || (param != null && param.Value == null))
                        WrapInFrame(info, i);
                }
                else if (obj is RenderShape)
                {
                    WrapInFrame(info, i);
                }
                else if (obj != null)
                {
                    WrapInFrame(info, i);
                }
            }
            // Walks backwards so that inserting a spacer at index i moves only items that have
            // already been handled.
            if (info.IsStacked)
            {
                for (var i = info.Children.Count - 1; i >= 0; i--)
                {
                    var test = info.Children[i];
                    if (test.Kind == NodeKind.Merged || test.Render is RenderImage)
                    {
                        // A frame or image sitting below its slot is moved up to top 0. The gap is
                        // kept either by pushing down a preceding render-less paragraph or by
                        // inserting a zero-height spacer positioned at that top.
                        var top = test.Bounds.Top;
                        if (top > 0)
                        {
                            var previnfo = i > 0 ? info.Children[i - 1] : null;
                            if (previnfo != null && previnfo.Kind == NodeKind.Paragraph && previnfo.Render == null)
                                MoveBy(previnfo, 0.0, test.Bounds.Top); // push this row 
                            else
                                InsertSpacer(info, i, new Rect(0, top, test.Bounds.Width, 0));
                            MoveBy(test, 0.0, -top);
                        }
                    }
                }
            }
            cnt = info.Children.Count;
            if (cnt > 0)
            {
                // tail row
                if (info.Bounds.Bottom > info.Children[cnt - 1].Bounds.Bottom && info.IsStacked)
                {
                    // Adds up the bottoms of all children. For example, bottoms of 20 and 50
                    // inside a node whose bottom is 100 give 70, so a spacer at top 30 is
                    // appended.
                    var col = 0.0;
                    for (var i = 0; i < cnt; i++)
                        col += info.Children[i].Bounds.Bottom;
                    if (col < info.Bounds.Bottom)
                        InsertSpacer(info, info.Children.Count, new Rect(0, info.Bounds.Bottom - col, info.Bounds.Width, 0));
                }
            }
        }

        internal static void OffsetBy(LayoutNode linfo, Point delta)
        {
            // The offset rectangle is assigned back through the Bounds setter so that the move
            // takes effect on the node.
            var rect = linfo.Bounds;
            rect.Offset(delta.X, delta.Y);
            linfo.Bounds = rect;
        }

        internal static void MoveBy(LayoutNode linfo, double dx, double dy)
        {
            // Same as OffsetBy, but takes the offsets as two separate numbers.
            var rect = linfo.Bounds;
            rect.Offset(dx, dy);
            linfo.Bounds = rect;
        }

        /// <summary>
        /// Derived writers supply these. WriteObject calls each one for a matching render type or
        /// node Kind.
        /// </summary>
        internal abstract void WriteOther(LayoutNode info);
        internal abstract void WriteArea(LayoutNode info);
        internal abstract void WriteSection(LayoutNode info);
        internal abstract void WriteParagraph(LayoutNode info);
        internal abstract void WriteText(LayoutNode info);
        internal abstract void WriteShape(RenderShape shape, Rect bounds, RenderFragment additionalRenderContent = null);
        internal abstract void WriteImage(LayoutNode info);
        internal abstract void WriteRtf(LayoutNode info);
        internal abstract void WriteContainer(LayoutNode info);
        internal abstract void WriteFrame(LayoutNode info);
        internal abstract void WriteLeaf(LayoutNode info);
        internal abstract void WriteBreak();
        internal abstract void BeginBookmark(string name);
        internal abstract void EndBookmark(string name);

        /// <summary>
        /// Gets or sets a value indicating whether to use page layout - not use just continuous flow.
        /// </summary>
        public bool Paged
        {
            get { return _paged; }
            set { _paged = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to save as OpenXML (otherwise use RTF).
        /// </summary>
        public bool OpenXml
        {
            get { return _openXml; }
            set { _openXml = value; }
        }

        /// <summary>
        /// Gets or sets a value to support export shapes compatible with Office 2007+
        /// </summary>
        public bool ShapesWord2007Compatible
        {
            // Reads true only while OpenXml is also set, so RTF output never uses this mode. The
            // stored flag is kept as set either way.
            get => OpenXml && _shapesWord2007Compatible;
            set => _shapesWord2007Compatible = value;
        }

        private bool _paged;
        private bool _shapesWord2007Compatible;
        private bool _openXml;
    }
}
