/*
 * Renders a WPF element tree into a C1PdfDocument by walking it depth first and drawing each
 * element in PDF points relative to the root element. RenderVisualTree handles visibility, the
 * OnDrawingElement hook, clipping and z-order, and calls RenderElement for each element.
 * RenderElement chooses how to draw by element type: vector primitives for shapes, borders and
 * text, bitmaps for images, and a rasterized snapshot as the fallback. Before drawing, it wraps
 * the element in a q/Q graphics-state pair whenever it sets a transform. Helpers reduce brushes to
 * one colour, build pens and turn path geometries into point and type arrays. The clip rectangle
 * is set before an element and its descendants are drawn and reset after them, so clips nest with
 * the recursion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Media = System.Windows.Media;
using Pen = GrapeCity.Documents.Drawing.Pen;
using C1PdfDocumentBase = C1.Pdf.C1PdfDocumentBase;

namespace C1.Xaml.Pdf
{
    class PdfElementRenderer
    {
        /// <summary>
        /// Entry point: the element passed in is also the root, so every bound and point computed
        /// below is relative to its top-left corner.
        /// </summary>
        public static void Render(C1PdfDocument pdf, FrameworkElement e, double fontScale)
        {
            RenderVisualTree(pdf, e, e);
        }

        /// <summary>
        /// Origin in element space; GetBounds transforms it to find an element's top-left corner in
        /// root space.
        /// </summary>
        static Point _pointEmpty = new Point(0, 0);
        /// <summary>
        /// Passed into every DrawingElementEventArgs, so handlers of OnDrawingElement receive this
        /// scale along with the element and its bounds.
        /// </summary>
        static System.Windows.Media.ScaleTransform _resXform = new System.Windows.Media.ScaleTransform() { ScaleX = 3.125, ScaleY = 3.125 };

        /// <summary>
        /// Recursive walk. An element that is not Visible or has Opacity below 0.1 is skipped
        /// together with its whole subtree. RenderElement uses a stricter 0.8 cut-off, so an
        /// element with opacity between 0.1 and 0.8 is not itself drawn but its children still are.
        /// </summary>
        private static void RenderVisualTree(C1PdfDocument pdf, FrameworkElement e, FrameworkElement root)
        {
            // skip invisible elements
            if (e.Visibility != Visibility.Visible || (e.Opacity < 0.1))
                return;

            // get bounds
            var bounds = GetBounds(e, root);

            // give callers a chance to handle rendering
            var ee = new DrawingElementEventArgs(e, root, bounds, _resXform);
            // Handlers may draw the element themselves. Setting Handled skips both the element and
            // its subtree, and because no clip has been set yet there is nothing to restore.
            pdf.OnDrawingElement(ee);
            if (ee.Handled)
                return;

            // clip
            var clip = e.Clip != null && e.ClipToBounds;
            // A clip is applied only when the element has both a Clip geometry and ClipToBounds.
            // The clip is the bounding box of that geometry, converted to points and shifted by
            // the element's top-left in root space.
            if (clip)
            {
                var rcClip = C1PdfDocument.ToPoints(e.Clip.Bounds);
                rcClip.X += bounds.Left;
                rcClip.Y += bounds.Top;
                pdf.SetClipRect(rcClip);
            }

            // draw element
            RenderElement(pdf, e, root, bounds);

            // sort by zindex
            var children = new List<KeyValuePair<FrameworkElement, int>>();
            // Collects children with their visual index. Children of a ContainerVisual that is not
            // a FrameworkElement are looked into one level deep, and its FrameworkElement children
            // all share that container's index.
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(e); i++)
            {
                var c = System.Windows.Media.VisualTreeHelper.GetChild(e, i) as FrameworkElement;
                if (c != null)
                {
                    children.Add(new KeyValuePair<FrameworkElement, int>(c, i));
                    continue;
                }

                var cv = System.Windows.Media.VisualTreeHelper.GetChild(e, i) as System.Windows.Media.ContainerVisual;
                if (cv != null)
                {
                    foreach (var gc in cv.Children)
                    {
                        if ((c = gc as FrameworkElement) != null)
                        {
                            children.Add(new KeyValuePair<FrameworkElement, int>(c, i));
                        }
                    }
                }
            }
            // Orders children by Panel.ZIndex and then by child index, so lower layers are drawn
            // first and later ones paint over them. Children taken from the same ContainerVisual
            // tie on both keys.
            children.Sort((lhs, rhs) =>
            {
                var cmp = System.Windows.Controls.Panel.GetZIndex(lhs.Key).CompareTo(System.Windows.Controls.Panel.GetZIndex(rhs.Key));
                if (cmp == 0)
                    cmp = lhs.Value.CompareTo(rhs.Value);
                return cmp;
            });

            // draw children
            foreach (var kp in children)
            {
                RenderVisualTree(pdf, kp.Key, root);
            }

            // restore clip
            if (clip)
            {
                // The reset happens after the children, so the clip also covers all descendants.
                pdf.ResetClipRect();
            }
        }


        /// <summary>
        /// rc holds the element's bounds in points from GetBounds. Elements with Opacity below 0.8
        /// are left out here.
        /// </summary>
        static void RenderElement(C1PdfDocument pdf, FrameworkElement e, FrameworkElement root, Rect rc)
        {
            // skip opacity
            if (e.Opacity < 0.8 || e.Visibility != Visibility.Visible)
            { return; }

            // get element metadata
            var type = e.GetType();

            // The transform stays identity unless a Shape's geometry transform or the rotation
            // detection below changes it. If it does change, drawing is bracketed by q and Q.
            Media.Matrix transform = Media.Matrix.Identity;
            var actW = rc.Width;
            var actH = rc.Height;
            // Layout size in points, compared with the transformed bounds rc to detect a rotation.
            float gw = (float)C1PdfDocumentBase.ToPoints(e.ActualWidth);
            float gh = (float)C1PdfDocumentBase.ToPoints(e.ActualHeight);
            // Converts the geometry offset to points and compensates for the element's position so
            // scaling happens around its origin. Example: M11 = 2 and rc.X = 100 adds -100, so x =
            // 100 maps to 2·100 + gx − 100 = 100 + gx.
            if (e is Shape && ((Shape)e).GeometryTransform != Transform.Identity)
            {
                transform = ((Shape)e).GeometryTransform.Value;
                float gx = (float)C1PdfDocumentBase.ToPoints(transform.OffsetX);
                float gy = (float)C1PdfDocumentBase.ToPoints(transform.OffsetY);
                transform.OffsetX = gx + (rc.X) * (1 - transform.M11);
                transform.OffsetY = gy + (rc.Y) * (1 - transform.M22);
            }
            var rotatedText = false;
            // Equal diagonal terms with opposite, nonzero off-diagonal terms is a rotation with
            // uniform scale. The rect swaps width and height and is recentred horizontally.
            // Example: (100, 50, 20, 80) becomes (70, 10, 80, 20).
            if (e is TextBlock)
            {
                var rt = e.RenderTransform.Value;
                if (rt.M12 != 0 && rt.M11 == rt.M22 && rt.M12 == -rt.M21)
                {
                    rc = new Rect(rc.Left + rc.Width / 2 - rc.Height / 2, rc.Top - rc.Height / 2, rc.Height, rc.Width);
                    rotatedText = true;
                }
            }
            // If the ratios of bounds to layout size differ between width and height after
            // rounding to three decimals, the element is treated as rotated. Example: layout
            // 100×50 and bounds 50×100 give r1 ≈ 63.43° and r2 ≈ 26.57°, so a = 36.87° when rc.X
            // is at most half the root width. The scale s is 1, so rc becomes 100×50.
            if (!rotatedText && actW > 0 && gw > 0 && actH > 0 && gh > 0 && Math.Round(actW / gw, 3) != Math.Round(actH / gh, 3))
            {
                var len1 = Math.Sqrt(gw * gw + gh * gh);
                var len2 = Math.Sqrt(actW * actW + actH * actH);
                var r1 = Math.Asin(gw / len1) * 180 / Math.PI;
                var r2 = Math.Asin(actW / len2) * 180 / Math.PI;

                // Half the root width, converted to points to match rc.X. It decides the sign of
                // r2.
                var halfW = (float)C1PdfDocumentBase.ToPoints(root.RenderSize.Width / 2);
                var a = (rc.X > halfW) ? r1 + r2 : r1 - r2;

                transform.RotateAt(a, rc.X, rc.Y);
                var s = len2 / len1;
                rc.Width = s * gw;
                rc.Height = s * gh;
            }

            // q saves the graphics state. Every exit after this point must write the matching Q,
            // which is why the early return for tiny borders writes one too.
            if (!transform.IsIdentity)
            {
                pdf.Write("q\r\n");
                pdf.SetTransform(transform);
            }

            // Element types drawn by reflection as a simple box. They are matched against the
            // runtime type name, not by type.
            var simpleDrawing = new[] { "BulletChrome" };

            // rectangles, ellipses and borders
            if (e is Rectangle rect)
            {
                // A single StrokeThickness is used for all four sides, so StrokeFillRect draws one
                // stroked rectangle with square corners.
                var thickness = new Thickness(rect.StrokeThickness);
                StrokeFillRect(pdf, e, rc, rect.Fill, rect.Stroke, thickness, new Size(0, 0));
            }
            else if (e is Ellipse ell)
            {
                // The fill is always issued; a null or unsupported Fill yields Transparent from
                // GetColor. The outline is drawn only when StrokeThickness is positive.
                pdf.FillEllipse(GetColor(ell.Fill), rc);
                if (ell.StrokeThickness > 0)
                {
                    var pen = GetPen(ell);
                    pdf.DrawEllipse(pen, rc);
                }
            }
            else if (e is Border border)
            {
                // Borders under 2 points in both dimensions are not drawn. Q is written first
                // because a q may already be open.
                if (rc.Width < 2 && rc.Height < 2)
                {
                    if (!transform.IsIdentity)
                    {
                        pdf.Write("Q\r\n");
                    }
                    return;
                }

                // get border and background brushes
                var tf = GetScaleTransform(border);
                // Only the top-left corner radius is used, scaled by the mean of the border's X
                // and Y scale relative to its parent.
                var r = border.CornerRadius.TopLeft * (tf.X + tf.Y) / 2d;
                var corners = new Size(r, r);

                // let background show through border transparency
                if (border.Opacity == 1)
                {
                    // For a fully opaque border, this walks the logical parents and fills rc with
                    // the first ancestor Border's background. Transparent parts of the border's
                    // own brushes then show that colour.
                    var p = border.Parent as FrameworkElement;
                    while (p != null)
                    {
                        if (p is Border pb && pb.Background != null)
                        {
                            pdf.FillRectangle(GetColor(pb.Background), rc);
                            break;
                        }
                        p = p.Parent as FrameworkElement;
                    }
                }

                // draw border rectangle
                StrokeFillRect(pdf, e, rc, border.Background, border.BorderBrush, border.BorderThickness, corners);
            }
            else if (e is TextBlock tb)
            {
                // draw text
                pdf.DrawString(tb, rc);
            }
            else if (e.GetType().Name == "TextBoxView")
            {
                // find parent TextBox
                DependencyObject c = e;
                // Walks visual parents from the text view up to the nearest TextBox. The loop ends
                // with tbox null if the root of the tree is reached first.
                TextBox tbox;
                do
                {
                    c = VisualTreeHelper.GetParent(c);
                    tbox = c as TextBox;
                } while (c != null && tbox == null);

                if (tbox != null)
                {
                    // get and draw TextBlock with Text property from TextBox
                    TextBlock temptb = new TextBlock()
                    {
                        HorizontalAlignment = tbox.HorizontalAlignment,
                        VerticalAlignment = tbox.VerticalAlignment,
                        Clip = tbox.Clip,
                        Text = tbox.Text,
                        TextAlignment = tbox.TextAlignment,
                        TextWrapping = tbox.TextWrapping,
                        FontFamily = tbox.FontFamily,
                        FontSize = tbox.FontSize,
                        FontWeight = tbox.FontWeight,
                        FontStretch = tbox.FontStretch,
                        FontStyle = tbox.FontStyle,
                        Foreground = tbox.Foreground
                    };

                    pdf.DrawString(temptb, rc);
                }
            }
            // image
            else if (e is Image image)
            {
                var img = image.Source as BitmapSource;
                // A bitmap whose parent is a FrameworkElement is drawn together with the parent's
                // bounds. Any exception from copying or drawing it is swallowed, so the image is
                // simply left out.
                if (img != null && image.Parent is FrameworkElement parent)
                {
                    var parentBounds = GetBounds(parent, root);
                    try
                    {
                        var wbmp = new WriteableBitmap(img);
                        pdf.DrawImage(wbmp, rc, parentBounds);
                    }
                    catch { }
                }
                else
                {
                    // A bitmap without such a parent is copied and drawn in rc, with no exception
                    // handling.
                    if (img != null)
                    {
                        var wbmp = new WriteableBitmap(img);
                        pdf.DrawImage(wbmp, rc);
                    }
                    else if (image.Source is DrawingImage drawingImage)
                    {
                        // A DrawingImage is drawn as a vector only when its Drawing is a
                        // GeometryDrawing over a StreamGeometry. Any other drawing produces
                        // nothing.
                        var gd = drawingImage.Drawing as GeometryDrawing;
                        if (gd != null)
                        {
                            var sg = gd.Geometry as StreamGeometry;
                            if (sg != null)
                            {
                                var path = sg.GetOutlinedPathGeometry();
                                var scale = GetScaleTransform(e);
                                DrawPathGeometry(path, pdf, scale.X, scale.Y, rc, GetColor(gd.Brush), gd.Pen != null ? GetPen(gd.Pen) : null);
                            }
                        }
                    }
                }
            }
            // panel, uielement and contentcontrol not handled by the default draw implementation
            else if (e is System.Windows.Controls.Panel panel) // Panel doesn't handle Background so we need to add it manually
            {
                // Panels draw only their background; a null Background becomes a transparent fill.
                pdf.FillRectangle(GetColor(panel.Background), rc);
            }
            else if (e is Path path)
            {
                DrawPath(path, pdf, rc, root);
            }
            else if (e is Polygon polygon)
            {
                DrawPolygon(polygon, pdf, rc, root);
            }
            else if (e is Polyline polyline)
            {
                DrawPolyline(polyline, pdf, rc, root);
            }
            else if (e is Line line)
            {
                var pen = GetPen(line);
                // Line endpoints go through the element-to-root transform and are converted to
                // points, so rc is not used for lines.
                var pt1 = ToPoints(e, root, new Point(line.X1, line.Y1));
                var pt2 = ToPoints(e, root, new Point(line.X2, line.Y2));

                pdf.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
            }
            // custom (uielement) drawing
            else if (simpleDrawing.Contains(type.Name))
            {
                // Background and BorderBrush are read by reflection. Null brushes default to white
                // and black, and the box always has a thickness of 1.
                var brush = type.GetProperty("Background").GetValue(e, null) as Brush;
                var th = new Thickness(1);
                StrokeFillRect(pdf, e, rc, brush ?? Brushes.White, type.GetProperty("BorderBrush").GetValue(e, null) as Brush ?? Brushes.Black, th, new Size(0, 0));

                // for the checkbox, check the state then
                // plot the checkbox markup
                switch (type.Name)
                {
                    case "BulletChrome":

                        // IsChecked has three states: true draws the check mark path, null draws a
                        // filled inner square, and false leaves only the box.
                        var check = (bool?)type.GetProperty("IsChecked").GetValue(e, null);
                        if (check == true)
                        {
                            // A fixed check-mark geometry drawn in black.
                            var p = new Path()
                            {
                                Opacity = 1.0,
                                Margin = new Thickness(1),
                                Stretch = Media.Stretch.None,
                                Fill = Brushes.Black,
                                SnapsToDevicePixels = true,
                                Data = Media.Geometry.Parse("F1 M 9.97498,1.22334L 4.6983,9.09834L 4.52164,9.09834L 0,5.19331L 1.27664,3.52165L 4.255,6.08833L 8.33331,1.52588e-005L 9.97498,1.22334 Z")
                            };
                            // we have to measure our arranged path, which means a panel, Canvas in this case.
                            var fakePanel = new Canvas { Width = e.ActualWidth, Height = e.ActualHeight };
                            // Measuring and arranging inside a Canvas sized like the element gives
                            // the path an ActualWidth and ActualHeight. DrawPath uses these to
                            // compute its scale.
                            fakePanel.Children.Add(p);
                            fakePanel.Measure(e.RenderSize);
                            fakePanel.Arrange(new Rect(e.RenderSize));

                            // draw the markup: shift the border rect by the markup margin
                            double densityFactor = -1.5;
                            // A margin of 1 times -1.5 shrinks rc by 1.5 on every side. Example:
                            // (0, 0, 10, 10) becomes (1.5, 1.5, 7, 7).
                            rc.Inflate(p.Margin.Left * densityFactor, p.Margin.Top * densityFactor);

                            DrawPath(p, pdf, rc, root);
                        }
                        else if (check == null)
                        {
                            // inflate the rectangle
                            rc.Inflate(-2, -2);

                            // draw the markup
                            StrokeFillRect(pdf, e, rc, Brushes.Black, brush, th, new Size(0, 0));
                        }
                        break;
                }
            }
            // complex drawing: if element is simple enough, draw it directly
            else if (VisualTreeHelper.GetChildrenCount(e) == 0 && pdf.DrawPreferences == DrawElementPreferences.Pixels)
            {
                // Rasterizes only leaf elements when the document prefers pixels. Otherwise
                // nothing is drawn for the element itself, and its children are still drawn by
                // RenderVisualTree.
                DrawElement(e, pdf, rc);
            }
            // else not handled, draw ancestors

            // restore transform
            if (!transform.IsIdentity)
            {
                // Closes the q written above.
                pdf.Write("Q\r\n");
            }
        }

        /// <summary>
        /// With the Pixels preference the path is rasterized. Otherwise xc and yc map path
        /// coordinates into bounds; because bounds are in points and ActualWidth in
        /// device-independent units, the factors include the unit conversion. Example: 75 points
        /// over an ActualWidth of 100 gives xc = 0.75.
        /// </summary>
        static void DrawPath(Path path, C1PdfDocument pdf, Rect bounds, FrameworkElement root = null)
        {
            if (pdf.DrawPreferences == DrawElementPreferences.Pixels)
            {
                DrawElement(path, pdf, bounds);
                return;
            }

            double xc, yc;
            if (bounds.Width > 0 && path.ActualWidth > 0 && bounds.Height > 0 && path.ActualHeight > 0)
            {
                xc = bounds.Width / path.ActualWidth;
                yc = bounds.Height / path.ActualHeight;
            }
            else
            {
                // Fallback when either size is zero: the element's scale relative to root, or to
                // its logical parent when root is null. Any rotation makes this (1, 1).
                var sc = GetScaleTransform(path, root);
                xc = sc.X;
                yc = sc.Y;
            }

            // For dashed strokes, the fill is drawn first without a pen. The geometry is then
            // replaced by the outline of the widened dashed stroke, and the fill colour becomes
            // fully transparent.
            var dashed = path.StrokeDashArray.Count > 0;
            var clr = GetColor(path.Fill);
            PathGeometry geom = null;
            var pg = path.Data as PathGeometry;
            if (pg != null)
            {
                geom = pg;
                if (dashed)
                {
                    DrawPathGeometry(geom, pdf, xc, yc, bounds, clr);

                    var pen = new System.Windows.Media.Pen()
                    {
                        Brush = path.Stroke,
                        Thickness = path.StrokeThickness,
                        DashStyle = new System.Windows.Media.DashStyle(path.StrokeDashArray, path.StrokeDashOffset)
                    };
                    geom = pg.GetWidenedPathGeometry(pen).GetOutlinedPathGeometry();
                    clr = Media.Color.FromArgb(0, 255, 255, 255);
                }
            }
            else
            {
                var sg = path.Data as StreamGeometry;
                if (sg != null)
                {
                    // Flattening turns curves into line segments before drawing.
                    geom = sg.GetFlattenedPathGeometry();
                    if (geom != null && dashed)
                    {
                        DrawPathGeometry(geom, pdf, xc, yc, bounds, clr);

                        var pen = new System.Windows.Media.Pen()
                        {
                            Brush = path.Stroke,
                            Thickness = path.StrokeThickness,
                            DashStyle = new System.Windows.Media.DashStyle(path.StrokeDashArray, path.StrokeDashOffset)
                        };
                        geom = sg.GetWidenedPathGeometry(pen).GetOutlinedPathGeometry();
                        clr = Media.Color.FromArgb(0, 255, 255, 255);
                    }
                }
            }

            if (geom != null)
            {
                // With a scale of exactly 1, the thickness is converted to points. Otherwise it is
                // multiplied by the mean of xc and yc, which already include the conversion.
                var thickness = xc == 1 && yc == 1 ? C1PdfDocumentBase.ToPoints(path.StrokeThickness) : path.StrokeThickness * (xc + yc) / 2;
                var pen = GetPen(path.Stroke, thickness);
                DrawPathGeometry(geom, pdf, xc, yc, bounds, clr, pen, dashed);
                return;
            }

            // Reached when Data is neither a PathGeometry nor a StreamGeometry that flattens to a
            // geometry, so the path is rasterized.
            DrawElement(path, pdf, bounds);
        }

        /// <summary>
        /// Each figure becomes a point array and a parallel type array and is emitted as its own
        /// PDF path. Codes: 0 for the start point, 1 for line points, 2 for quadratic points, 3 for
        /// cubic and arc points, and the high bit 128 on the last point.
        /// </summary>
        private static void DrawPathGeometry(PathGeometry geometry, C1PdfDocument pdf, double xc, double yc, Rect bounds, Media.Color clr, Pen pen = null, bool dashed = false)
        {
            var points = new List<System.Drawing.PointF>();
            var types = new List<System.Byte>();
            // Maps a source point onto the page. A scale of 1 converts units to points; otherwise
            // the point is multiplied by the scale. The bounds origin is added last. Example: xc =
            // yc = 0.75, point (40, 20), bounds at (10, 10) gives (40, 25). The unscaled point is
            // returned so pt tracks the current point in source coordinates.
            Func<Point, byte, System.Drawing.PointF> add = (point, type) =>
            {
                System.Drawing.PointF pt;
                if (xc == 1 && yc == 1)
                {
                    pt = new System.Drawing.PointF((float)C1PdfDocumentBase.ToPoints(point.X), (float)C1PdfDocumentBase.ToPoints(point.Y));
                }
                else
                {
                    pt = new System.Drawing.PointF((float)(xc * point.X), (float)(yc * point.Y));
                }
                pt.X = pt.X + (float)bounds.X;
                pt.Y = pt.Y + (float)bounds.Y;
                points.Add(pt);
                types.Add(type);
                return C1PdfDocument.ToPoint(point);
            };

            foreach (var figure in geometry.Figures)
            {
                // Cleared per figure so figures do not run into each other.
                points.Clear();
                types.Clear();
                var pt = add(figure.StartPoint, 0);

                var isClosed = figure.IsClosed;
                var isFilled = figure.IsFilled;
                foreach (var segment in figure.Segments)
                {
                    if (segment is LineSegment l)
                    {
                        pt = add(l.Point, 1);
                    }
                    else if (segment is QuadraticBezierSegment q)
                    {
                        add(q.Point1, 2);
                        pt = add(q.Point2, 2);
                    }
                    else if (segment is BezierSegment b)
                    {
                        add(b.Point1, 3);
                        add(b.Point2, 3);
                        pt = add(b.Point3, 3);
                    }
                    else if (segment is PolyLineSegment pl)
                    {
                        foreach (var p in pl.Points)
                        {
                            pt = add(p, 1);
                        }
                    }
                    else if (segment is PolyQuadraticBezierSegment pq)
                    {
                        foreach (var p in pq.Points)
                        {
                            pt = add(p, 2);
                        }
                    }
                    else if (segment is PolyBezierSegment pb)
                    {
                        foreach (var p in pb.Points)
                        {
                            pt = add(p, 3);
                        }
                    }
                    else if (segment is ArcSegment arc)
                    {
                        // convert arc to bezier
                        foreach (var p in ArcToBezier(pt, arc))
                        {
                            // The arc starts from the current source point, which is why every
                            // branch keeps pt updated.
                            pt = add(p, 3);
                        }
                    }
                }

                var pea = points.ToArray();
                var typ = types.ToArray();
                // Figures with only a start point are skipped.
                if (pea.Length > 1)
                {
                    // Marks the last point so the path ends there.
                    typ[typ.Length - 1] = (byte)(typ[typ.Length - 1] | 128);
                    if (dashed)
                    {
                        // In dashed mode the geometry is already the outline of the dashes, so it
                        // is filled with the pen colour instead of being stroked.
                        pdf.FillPath(pen.Color, pea, typ, true);
                    }
                    else
                    {
                        // Fill is applied only for filled figures with a non-transparent colour.
                        // The outline is drawn either way when a pen is given.
                        if (isFilled && clr.A > 0)
                        {
                            // Fill is skipped for unfilled figures and for colours with alpha 0,
                            // such as the transparent colour used after a dashed fill.
                            pdf.FillPath(C1PdfDocument.ToColor(clr), pea, typ, true);
                        }
                        if (pen != null)
                            pdf.DrawPath(pen, pea, typ, isClosed);
                    }
                }
            }
        }

        private static Point[] ArcToBezier(System.Drawing.PointF start, ArcSegment arcSegment)
        {
            // Delegates to the shared arc conversion with the end point, radii, rotation and sweep
            // direction. It returns cubic control points in source coordinates.
            var pts = Util.GraphicsRendering.ArcToBezier(start, C1PdfDocument.ToPoint(arcSegment.Point), C1PdfDocument.ToSize(arcSegment.Size), arcSegment.RotationAngle, arcSegment.SweepDirection == SweepDirection.Clockwise);

            var points = new Point[pts.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new Point(pts[i].X, pts[i].Y);
            }

            return points;
        }

        /// <summary>
        /// Each point goes through the element-to-root transform and is converted to points, so
        /// bounds is used only when fewer than two points force rasterizing.
        /// </summary>
        static void DrawPolyline(Polyline polyline, C1PdfDocument pdf, Rect bounds, FrameworkElement root = null)
        {
            var pen = GetPen(polyline);
            var points = new List<System.Drawing.PointF>();
            foreach (var p in polyline.Points)
            {
                var pt = ToPoints(polyline, root, p);
                points.Add(new System.Drawing.PointF((float)pt.X, (float)pt.Y));
            }
            var pea = points.ToArray();
            if (pea.Length > 1)
            {
                pdf.DrawLines(pen, pea);
            }
            else
            {
                DrawElement(polyline, pdf, bounds);
            }
        }

        /// <summary>
        /// Needs at least three points. It fills with the alternate (even-odd) rule and then
        /// strokes the outline with the element's pen; smaller polygons are rasterized.
        /// </summary>
        static void DrawPolygon(Polygon polygon, C1PdfDocument pdf, Rect bounds, FrameworkElement root = null)
        {
            var pen = GetPen(polygon);
            var clr = GetColor(polygon.Fill);
            var points = new List<Point>();
            foreach (var p in polygon.Points)
            {
                points.Add(ToPoints(polygon, root, p));
            }
            var pea = points.ToArray();
            if (pea.Length > 2)
            {
                pdf.FillPolygon(clr, pea, GrapeCity.Documents.Drawing.FillMode.Alternate);
                pdf.DrawPolygon(pen, pea);
            }
            else
            {
                DrawElement(polygon, pdf, bounds);
            }
        }

        /// <summary>
        /// Raster fallback: renders the element to a bitmap and stretches it over bounds.
        /// </summary>
        static void DrawElement(FrameworkElement e, C1PdfDocument pdf, Rect bounds)
        {
            var bmp = new WriteableBitmap(CreateBitmap(e));
            pdf.DrawImage(bmp, bounds);
        }

        /// <summary>
        /// Sizes are rounded up to whole pixels at 96 dpi, with a minimum of 1. Example: 10.2 × 0
        /// becomes 11 × 1.
        /// </summary>
        static BitmapSource CreateBitmap(FrameworkElement element)
        {
            int w = (int)Math.Ceiling(element.ActualWidth);
            int h = (int)Math.Ceiling(element.ActualHeight);
            w = w == 0 ? 1 : w;
            h = h == 0 ? 1 : h;
            var bmp = new RenderTargetBitmap(w, h, 96, 96, PixelFormats.Default);
            bmp.Render(element);
            return bmp;
        }

        static Point ToPoints(FrameworkElement e, FrameworkElement root, Point pt)
        {
            // Maps a point in element space to root space and converts it to points.
            var pt2 = e.TransformToVisual(root).Transform(pt);
            return new Point(C1PdfDocumentBase.ToPoints(pt2.X), C1PdfDocumentBase.ToPoints(pt2.Y));
        }

        /// <summary>
        /// Bounds of the element's full render size in points, relative to root.
        /// </summary>
        static Rect GetBounds(FrameworkElement e, FrameworkElement root)
        {
            return GetBounds(e, root, e.RenderSize);
        }

        static Rect GetBounds(FrameworkElement e, FrameworkElement root, Size sz)
        {
            // Transforms both corners and takes absolute differences, so a flipped transform still
            // gives a positive size. The origin remains the transformed top-left.
            var pt1 = e.TransformToVisual(root).Transform(_pointEmpty);
            var pt2 = e.TransformToVisual(root).Transform(new Point(sz.Width, sz.Height));
            Rect bounds = new Rect(pt1.X, pt1.Y, Math.Abs(pt2.X - pt1.X), Math.Abs(pt2.Y - pt1.Y));
            // Right-to-left elements are mirrored across the root width before conversion.
            // Example: root width 500, X 100, width 50 gives X 350.
            if (e.FlowDirection == FlowDirection.RightToLeft)
            {
                bounds.X = (root.RenderSize.Width - bounds.X - sz.Width);
            }
            return C1PdfDocument.ToPoints(bounds);
        }

        /// <summary>
        /// Rotation angle in degrees from the element's transform relative to its parent.
        /// </summary>
        internal static double GetAngleTransform(FrameworkElement e, FrameworkElement root = null)
        {
            var m = GetTransform(e);
            return Math.Atan2(m.M21, m.M11) * 180 / Math.PI;
        }

        /// <summary>
        /// Scale factors relative to the parent. Any rotation resets the matrix, so rotated
        /// elements report (1, 1).
        /// </summary>
        internal static Point GetScaleTransform(FrameworkElement e, FrameworkElement root = null)
        {
            var m = GetTransform(e);
            if (Math.Atan2(m.M21, m.M11) != 0)
            {
                m = Media.Matrix.Identity;
            }
            return new Point(m.M11, m.M22);
        }

        /// <summary>
        /// Relative to root, or to the logical parent when root is null. If the parent is not a
        /// FrameworkElement, or the transform is not a MatrixTransform, the exception is swallowed
        /// and identity is returned. Elements without a logical parent also get identity.
        /// </summary>
        internal static Media.Matrix GetTransform(FrameworkElement e, FrameworkElement root = null)
        {
            Media.Matrix m = Media.Matrix.Identity;
            if (e != null && e.Parent != null)
            {
                try
                {
                    m = ((Media.MatrixTransform)e.TransformToVisual(root ?? e.Parent as FrameworkElement)).Matrix;
                }
                catch { }
            }
            return m;
        }

        private static Pen GetPen(System.Windows.Media.Pen p)
        {
            // Thickness is converted to points. Cap and join are mapped one to one, and only the
            // start cap is used.
            var pen = GetPen(p.Brush, C1PdfDocumentBase.ToPoints(p.Thickness));
            switch (p.StartLineCap)
            {
                case PenLineCap.Flat: pen.LineCap = GrapeCity.Documents.Drawing.PenLineCap.Flat; break;
                case PenLineCap.Round: pen.LineCap = GrapeCity.Documents.Drawing.PenLineCap.Round; break;
                case PenLineCap.Square: pen.LineCap = GrapeCity.Documents.Drawing.PenLineCap.Square; break;
            }
            switch (p.LineJoin)
            {
                case PenLineJoin.Bevel: pen.LineJoin = GrapeCity.Documents.Drawing.PenLineJoin.Bevel; break;
                case PenLineJoin.Round: pen.LineJoin = GrapeCity.Documents.Drawing.PenLineJoin.Round; break;
                case PenLineJoin.Miter: pen.LineJoin = GrapeCity.Documents.Drawing.PenLineJoin.Miter; break;
            }
            if (p.DashStyle != null && p.DashStyle.Dashes.Count > 0)
            {
                // Dash offset and lengths are copied unconverted, unlike the shape pen below,
                // which converts the offset to points.
                pen.DashOffset = (float)p.DashStyle.Offset;
                var pattern = new List<float>();
                foreach (var d in p.DashStyle.Dashes)
                {
                    pattern.Add((float)d);
                }
                pen.DashPattern = pattern.ToArray();
            }
            return pen;
        }

        private static Pen GetPen(Shape shape)
        {
            // Builds a pen from a Shape's stroke. Thickness and dash offset are converted to
            // points; dash lengths are copied as they are with a Custom dash style.
            double thickness = C1PdfDocumentBase.ToPoints(shape.StrokeThickness);
            var pen = GetPen(shape.Stroke, thickness);
            if (shape.StrokeDashArray.Count > 0)
            {
                var dash = shape.StrokeDashArray.ToArray();
                pen.DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom;
                pen.DashOffset = (float)C1PdfDocumentBase.ToPoints(shape.StrokeDashOffset);
                float[] pattern = new float[dash.Length];
                for (int i = 0; i < dash.Length; i++)
                {
                    pattern[i] = (float)dash[i];
                }
                pen.DashPattern = pattern;
            }
            return pen;
        }

        /// <summary>
        /// The thickness must already be in points. The brush is reduced to one colour first.
        /// </summary>
        internal static GrapeCity.Documents.Drawing.Pen GetPen(Media.Brush brush, double thickness)
        {
            var pen = new GrapeCity.Documents.Drawing.Pen(C1PdfDocument.ToColor(GetColor(brush)), (float)thickness);
            return pen;
        }

        /// <summary>
        /// Reduces a brush to a single colour. Gradients are averaged, and drawing brushes are
        /// averaged over their geometry brushes. Null and any other brush type give Transparent.
        /// </summary>
        internal static Media.Color GetColor(Media.Brush br)
        {
            if (br is Media.SolidColorBrush scb)
            {
                return scb.Color;
            }
            else if (br is Media.LinearGradientBrush lgb)
            {
                return GetColor(lgb.GradientStops);
            }
            else if (br is Media.RadialGradientBrush rgb)
            {
                return GetColor(rgb.GradientStops);
            }
            else if (br is Media.DrawingBrush dgb)
            {
                return GetColor(dgb.Drawing);
            }
            return Media.Colors.Transparent;
        }

        static Media.Color GetColor(Media.GradientStopCollection gsc)
        {
            // Averages red, green and blue over all stops and forces alpha to 255, so stop opacity
            // is ignored. Example: pure red and pure blue stops give (255, 127, 0, 127).
            int r = 0, g = 0, b = 0;
            foreach (var gs in gsc)
            {
                var color = gs.Color;
                r += color.R;
                g += color.G;
                b += color.B;
            }
            return Media.Color.FromArgb(255, (byte)(r / gsc.Count), (byte)(g / gsc.Count), (byte)(b / gsc.Count));
        }

        static Media.Color GetColor(Media.Drawing drawing)
        {
            // Only the direct GeometryDrawing children of a DrawingGroup that have a brush are
            // counted, and alpha is averaged too. Example: one opaque and one transparent child
            // give alpha 127. A lone GeometryDrawing gives Transparent.
            int nCount = 0, r = 0, g = 0, b = 0, a = 0;
            var dg = drawing as Media.DrawingGroup;
            if (dg != null)
            {
                for (int i = 0; i < dg.Children.Count; i++)
                {
                    var gd = dg.Children[i] as Media.GeometryDrawing;
                    if (gd != null && gd.Brush != null)
                    {
                        var color = GetColor(gd.Brush);
                        a += color.A;
                        r += color.R;
                        g += color.G;
                        b += color.B;
                        nCount++;
                    }
                }
            }
            if (nCount > 0)
            {
                return Media.Color.FromArgb((byte)(a / nCount), (byte)(r / nCount), (byte)(g / nCount), (byte)(b / nCount));
            }
            return Media.Colors.Transparent;
        }

        /// <summary>
        /// Fills first, then draws the border on top. The border thickness is scaled by the
        /// element's scale relative to its parent.
        /// </summary>
        static void StrokeFillRect(C1PdfDocument pdf, FrameworkElement e, Rect rc, Media.Brush fill, Media.Brush stroke, Thickness thickness, Size corners)
        {
            // transform border thickness
            var tf = GetScaleTransform(e);

            // fill inside rectangle
            pdf.FillRectangle(GetColor(fill), rc, corners);

            // draw border
            var bt = thickness;
            // When all four sides are equal, one stroked rectangle with the given corners is
            // drawn. Example: thickness 2 with X scale 1 uses a pen of ToPoints(2).
            if (bt.Top == bt.Bottom && bt.Top == bt.Left && bt.Top == bt.Right)
            {
                if (bt.Top > 0)
                {
                    var dt = C1PdfDocumentBase.ToPoints(bt.Left * tf.X);
                    var pen = GetPen(stroke, dt);
                    pdf.DrawRectangle(pen, rc, corners);
                }
            }
            else
            {
                // Unequal sides are drawn as filled strips along each inside edge with square
                // corners. Sides of zero are skipped.
                var clr = GetColor(stroke);
                if (bt.Left > 0)
                {
                    var dt = C1PdfDocumentBase.ToPoints(bt.Left * tf.X);
                    pdf.FillRectangle(clr, CreateSafeRect(rc.X, rc.Y, dt, rc.Height));
                }
                if (bt.Top > 0)
                {
                    var dt = C1PdfDocumentBase.ToPoints(bt.Top * tf.Y);
                    pdf.FillRectangle(clr, CreateSafeRect(rc.X, rc.Y, rc.Width, dt));
                }
                if (bt.Right > 0)
                {
                    var dt = C1PdfDocumentBase.ToPoints(bt.Right * tf.X);
                    pdf.FillRectangle(clr, CreateSafeRect(rc.Right - dt, rc.Y, dt, rc.Height));
                }
                if (bt.Bottom > 0)
                {
                    var dt = C1PdfDocumentBase.ToPoints(bt.Bottom * tf.Y);
                    pdf.FillRectangle(clr, CreateSafeRect(rc.X, rc.Bottom - dt, rc.Width, dt));
                }
            }
        }

        /// <summary>
        /// Normalizes a negative width by moving x left. Example: x 10, w -4 gives x 6, w 4. Height
        /// is passed through unchanged.
        /// </summary>
        private static Rect CreateSafeRect(double x, double y, double w, double h)
        {
            if (w < 0)
            {
                w = -w;
                x -= w;
            }
            return new Rect(x, y, w, h);
        }
    }
}
