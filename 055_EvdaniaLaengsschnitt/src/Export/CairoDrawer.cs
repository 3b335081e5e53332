/*
 * Renders a longitudinal section into an in-memory SVG through Cairo. Setup sizes the SVG surface
 * from the section extents plus padding and creates the shared Context. Most Draw methods map
 * model coordinates through MapWithPadding, which shifts by the padding and flips the Y axis, and
 * then stroke or fill on that context. Finish flushes and disposes the surface and context and
 * exposes the rewound MemoryStream as Result, so every draw call has to come between Setup and
 * Finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.config;
using Cairo;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace Evdania.Laengsschnitt.Export
{
    public class CairoDrawer : IEvdaniaExportAdapter
    {
        double MinX, MinY, MaxX, MaxY;
        int sizeX, sizeY;

        double Width => MaxX - MinX;
        double Height => MaxY - MinY;

        public string Name => Properties.Resources.GrafikAnzeigen;

        public void Setup(EvdaniaLaengsschnittDO laengsschnitt, Rect laengsschnittExtents)
        {
            MinX = laengsschnittExtents.Left;
            MinY = 0;
            // Padding is added twice to leave a margin on both sides: points are shifted by one
            // padding, and the far edge gets one more. E.g. extents Right 200 and Bottom 100 give
            // MaxX 210 and MaxY 110.
            MaxX = laengsschnittExtents.Right + 2 * padding;
            MaxY = laengsschnittExtents.Bottom + 2 * padding;
            // The cast to int truncates, so fractional extents lose their fraction in the surface
            // size.
            sizeX = (int)MaxX;
            sizeY = (int)MaxY;
            svgOutStream = new System.IO.MemoryStream();
            surface = Cairo.SvgSurface.CreateForStream(svgOutStream, sizeX, sizeY);
            context = new Cairo.Context(surface);
            // DrawText sets no colour of its own, so text takes whatever source the previous call
            // left, or this white if it is drawn first.
            context.SetSourceRGB(1, 1, 1);
            context.LineWidth = 0.1;
            context.LineCap =  Cairo.LineCap.Square;
            context.LineJoin = Cairo.LineJoin.Miter;
            // Base font size that DrawText multiplies by its height factor and restores
            // afterwards.
            context.SetFontSize(1.3333333333333333);
            context.Antialias = Antialias.None;
        }

        public void Finish()
        {
            // Finishing the surface before disposal makes Cairo write the complete SVG into the
            // stream. The rewind afterwards lets readers of Result start at the first byte.
            surface.Finish();
            context.Dispose();
            surface.Dispose();
            svgOutStream.Seek(0, System.IO.SeekOrigin.Begin);
            Result = svgOutStream;
        }

        Surface surface;
        System.IO.MemoryStream svgOutStream;
        Cairo.Context context;

        /// <summary>
        /// Result is null until Finish assigns the stream.
        /// </summary>
        public bool HasResult => ((System.IO.Stream)Result).CanRead;

        public bool IsDefault => true;

        public object Result { get; private set; }


        /// <summary>
        /// Maps both ends into SVG space and sets a dash pattern for any line type other than
        /// Durchgezogen. After stroking it resets to an empty dash array, so later shapes are solid
        /// again.
        /// </summary>
        public void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            var svgStart = MapWithPadding(start.X, start.Y);
            var svgEnd = MapWithPadding(end.X, end.Y);

            context.SetSourceColor(convertColor(color));

            if (lineType.HasValue && lineType != EEvdaniaLaengsschnittLinientyp.Durchgezogen)
            {
                context.SetDash(GetDashStyle(lineType.Value), 0);
            }

            context.MoveTo(svgStart);
            context.LineTo(svgEnd);
            context.Stroke();

            context.SetDash(GetDashStyle(EEvdaniaLaengsschnittLinientyp.Durchgezogen), 0);
        }

        public void DrawEllipsis(double centerX, double centerY, double durchmesserX, double durchmesserY, Color? color)
        {
            context.SetSourceColor(convertColor(color));
            var svgCenter = MapWithPadding(centerX, centerY);
            // The square cap from Setup is saved and restored around the round cap used for the
            // outline.
            var caplast = context.LineCap;
            context.LineCap = LineCap.Round;
            context.NewPath();
            // The circle has radius durchmesserY/2 in a space stretched horizontally by
            // durchmesserX/durchmesserY, which makes it an ellipse durchmesserX wide. The centre X
            // is divided by the same factor first so it lands back on the mapped point. E.g. X
            // diameter 4, Y diameter 2, mapped X 10: X becomes 5, the scale is 2, and it is drawn
            // at 10 with horizontal radius 2.
            svgCenter.X *= durchmesserY / durchmesserX;
            context.Scale(durchmesserX / durchmesserY, 1);
            context.Arc(svgCenter.X, svgCenter.Y, durchmesserY / 2.0, 0, 2 * Math.PI);
            // The scale is undone before Stroke so the outline width is not stretched along with
            // the path.
            context.Scale(durchmesserY / durchmesserX, 1);
            context.Stroke();
            context.LineCap = caplast;
        }

        /// <summary>
        /// Unlike DrawLine, this takes start and end as SVG coordinates directly, with no padding,
        /// no Y flip and no dash pattern.
        /// </summary>
        public void DrawRealLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            var svgStart = new PointD(start.X, start.Y);
            var svgEnd = new PointD(end.X, end.Y);

            context.SetSourceColor(convertColor(color));

            context.MoveTo(svgStart);
            context.LineTo(svgEnd);
            context.Stroke();
        }

        public void DrawPolyline(IEnumerable<Vector3D> vertices, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            context.SetSourceColor(convertColor(color));

            if (lineType.HasValue && lineType != EEvdaniaLaengsschnittLinientyp.Durchgezogen)
            {
                context.SetDash(GetDashStyle(lineType.Value), 0);
            }

            // An empty sequence fails at vertexList[0]. The loop stops before Count, so the modulo
            // never wraps; ClosePath supplies the segment back to the first vertex, so the outline
            // is always closed.
            var vertexList = vertices.ToList();
            context.MoveTo(MapWithPadding(vertexList[0]).X, MapWithPadding(vertexList[0]).Y);
            for (int i = 1; i < vertexList.Count(); ++i)
            {
                var pointB = vertexList[i % vertexList.Count()];
                var point = MapWithPadding(pointB.X, pointB.Y);
                context.LineTo(point);
            }
            context.ClosePath();
            context.Stroke();

            context.SetDash(GetDashStyle(EEvdaniaLaengsschnittLinientyp.Durchgezogen), 0);
        }

        public void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, string fontName, double textWidthFactororsomething, double textHeightFactororsomething, int textAngle, Color? color, Type entityType = null, EvdaniaObjektDO entity = null)
        {
            // The current size is read from the font matrix so it can be restored at the end. The
            // factor scales it, e.g. 1.333… × 3 gives 4.
            var CurrentfontSize = context.FontMatrix.Xx;
            var fontSize = context.FontMatrix.Xx * textHeightFactororsomething;
            context.SetFontSize(fontSize);
            // fontName is not used; every text gets this face.
            context.SelectFontFace("Purisa", FontSlant.Normal, Cairo.FontWeight.Normal);
            context.MoveTo(MapWithPadding(insertionPoint));
            double angle = textAngle;
            // Degrees are negated because SVG Y grows downwards, so a positive angle still turns
            // counter-clockwise on screen, then converted to radians. E.g. 90 becomes −π/2.
            angle *= -1;
            angle = angle / 180 * Math.PI;
            // The rotation comes after MoveTo, so the insertion point stays put and only the text
            // direction turns. Rotating back afterwards leaves later drawing unrotated.
            context.Rotate(angle);
            context.ShowText(textContent);
            context.Rotate(angle * -1);
            context.SetFontSize(CurrentfontSize);
        }

        private Point MS2LSC(double rechtswert, double hochwert)
        {
            var lscFactor = 1.0;

            // Shifts X right by the padding and flips Y so larger hochwert values go up. E.g. with
            // MaxY 110 and padding 5, hochwert 0 maps to 105 and hochwert 100 maps to 5. lscFactor
            // 1 leaves the scale unchanged.
            var ret= new Point((rechtswert + padding) * lscFactor, (MaxY - hochwert - padding) * lscFactor);

            return ret;
        }

        /// <summary>
        /// Margin in SVG units, used by Setup for the surface size and by MS2LSC for the offset.
        /// </summary>
        double padding = 5;

        PointD MapWithPadding(Vector3D input)
        {
            return MapWithPadding(input.X, input.Y);
        }

        PointD MapWithPadding(double rechtswert, double hochwert)
        {
            var p = MS2LSC(rechtswert, hochwert);

            return new PointD(p.X, p.Y);
        }

        /// <summary>
        /// Dash arrays are on/off lengths in SVG units. Durchgezogen and any other type get an
        /// empty array, which Cairo draws as a solid line.
        /// </summary>
        double[] GetDashStyle(EEvdaniaLaengsschnittLinientyp laengsschnittLinientyp)
        {
            if (laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Punktiert)
            {
                return new double[] { 0.1, 0.1 };
            }
            else if (laengsschnittLinientyp == EEvdaniaLaengsschnittLinientyp.Strichpunkt)
            {
                return new double[] { 2d, 2d };
            }
            else
            {
                return new double[] { };
            }
        }

        public void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color color)
        {
            context.SetSourceColor(convertColor(color));

            context.MoveTo(MapWithPadding(vertices[0].X, vertices[0].Y));
            // The loop runs up to Count inclusive, so the last step wraps to vertex 0 and closes
            // the outline before Fill. An empty list fails at vertices[0].
            for (int i = 1; i <= vertices.Count; ++i)
            {
                var point = MapWithPadding(vertices[i % vertices.Count].X, vertices[i % vertices.Count].Y);
                context.LineTo(point);
            }
            context.Fill();
        }

        /// <summary>
        /// Scales the 0–255 channels to Cairo's 0–1 range, e.g. R 128 becomes about 0.502. A null
        /// colour yields opaque black.
        /// </summary>
        public Cairo.Color convertColor(Color? color)
        {
            return color != null
                ? new Cairo.Color(color.Value.R / 255.0, color.Value.G / 255.0, color.Value.B / 255.0, color.Value.A / 255.0)
                : new Cairo.Color(0, 0, 0, 1);
        }
    }
}
