/*
 * Export adapter that draws a longitudinal section into an EvdaniaLaengsschnittVisual. Setup must
 * run first, since it creates the visual and stores the extents that every draw call divides by.
 * The draw methods then map real coordinates into a unit range with y flipped and add the shapes.
 * Finish afterwards sets the visual's size and aspect ratio from the same extents.
 */
#region [using]

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Export;
using Evdania.Laengsschnitt.Properties;

#endregion [using]

namespace Evdania.Laengsschnitt.Export
{
	public class CanvasDrawer: IEvdaniaExportAdapter
	{
		/// <summary>
		/// Running extremes of every normalized point MS2LSC produces.
		/// </summary>
		double dbgminx = double.MaxValue, dbgminy = double.MaxValue;
		double dbgmaxx = double.MinValue, dbgmaxy = double.MinValue;
		
		private double MinX, MinY, MaxX, MaxY;

        private double Width { get { return MaxX - MinX; } }
        /// <summary>
        /// MinY is fixed at 0 in Setup, so Height equals MaxY.
        /// </summary>
        private double Height { get { return MaxY - MinY; } }
        #region [IEvdaniaExportAdapter]

		public string Name => Resources.GrafikAnzeigen;

        public EvdaniaLaengsschnittVisual Canvas;

        public void Setup(EvdaniaLaengsschnittDO laengsschnitt, Rect laengsschnittExtents)
        {
            Canvas = new EvdaniaLaengsschnittVisual();

            this.MinX = laengsschnittExtents.Left;
            this.MinY = 0;
            this.MaxX = laengsschnittExtents.Right;
			this.MaxY = laengsschnittExtents.Bottom;
		}

        public void Finish()
        {
            this.Canvas.Height = this.Height;
            this.Canvas.Width = this.Width;

            // The longer side becomes the ratio against 1; extents 1000 wide and 50 high give (20,
            // 1), and equal sides give (1, 1).
            if (this.Width > this.Height)
            {
	            this.Canvas.AspectRatio = new Size(this.Width / this.Height, 1.0);
            }
            else if (this.Height > this.Width)
            {
				this.Canvas.AspectRatio = new Size(1.0, this.Height / this.Width);
            }
            else
            {
				this.Canvas.AspectRatio = new Size(1.0, 1.0);
            }
        }
        
        public object Result { get { return Canvas; } }

        /// <summary>
        /// True once Setup has created the visual.
        /// </summary>
        public bool HasResult { get { return this.Result != null; } }

        public bool IsDefault { get { return true; } }

		public void DrawLine(Vector3D start, Vector3D end, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
		{
            var path = new Path();

			var mapStart = MapWithPadding(start.X, start.Y, 0.01);
	        var mapEnd = MapWithPadding(end.X, end.Y, 0.01);

            var geom = new System.Windows.Media.LineGeometry(mapStart, mapEnd);

            path.Data = geom;
            var c = color ?? Colors.Black;
            path.Stroke = new SolidColorBrush(c);
            path.StrokeThickness = 1;

            if (lineType.HasValue)
            {
                path.StrokeDashArray = GetDashStyle(lineType.Value);
            }
            path.SnapsToDevicePixels = true;

            // A tag is attached only when both type and entity are given.
            if (entityType != null && entity != null) path.Tag = new ShapeTag { EntityType = entityType, Entity = entity };

            Canvas.AddUIElementAndGeometry(path, geom);
		}

		public void DrawPolyline(IEnumerable<Vector3D> vertices, Color? color, EEvdaniaLaengsschnittLinientyp? lineType, Type entityType = null, EvdaniaObjektDO entity = null)
		{
			// n vertices give n - 1 segments, and fewer than two draw nothing. Entity information
			// is not passed on, so the segments carry no tag.
			var vtc = vertices.ToList();
            for (int i = 1; i < vertices.Count(); i++)
            {
				DrawLine(vtc[i-1], vtc[i], color, lineType);
            }
		}

		public void DrawText(Vector3D insertionPoint, Vector3D? centerPoint, string textContent, string fontName, double textWidth, double textHeight, int textAngle, Color? color, Type entityType = null, EvdaniaObjektDO entity = null)
		{

            // Only the insertion point positions the text; it is stored as the text's original
            // point and scaled later by the visual.
            var ip = MS2LSC(insertionPoint.X, insertionPoint.Y);
			
			var c = color ?? Colors.Black;
            var textShape = new TextShape(ip.X, ip.Y, textContent, fontName, textWidth, c, textHeight, textAngle);
            if (entityType != null && entity != null) textShape.Tag = new ShapeTag { EntityType = entityType, Entity = entity };

            Canvas.AddText(textShape);
        }

		/// <summary>
		/// Reale Koordinaten-> Projektion auf 0-1 System -> Umrechnung Lao-Koordinaten
		/// </summary>
		/// <param name="rechtswert">x</param>
		/// <param name="hochwert">y</param>
		/// <returns></returns>
		private Point MS2LSC(double rechtswert, double hochwert)
		{
			dbgminx = Math.Min(dbgminx, rechtswert / this.MaxX);
			dbgminy = Math.Min(dbgminy, 1 - hochwert / this.MaxY);

			dbgmaxx = Math.Max(dbgmaxx, rechtswert / this.MaxX);
			dbgmaxy = Math.Max(dbgmaxy, 1 - hochwert / this.MaxY);

			// Divides by MaxX and MaxY, not by the extent widths, and flips y because canvas y
			// grows downward; with MaxX 500 and MaxY 40, the point (250, 10) maps to (0.5, 0.75).
			return new Point(rechtswert / this.MaxX, 1 - hochwert / this.MaxY);
		}

		private Point MapWithPadding(double rechtswert, double hochwert, double padding = 0.01)
		{
			// Returns the MS2LSC point as is.
			var pt = MS2LSC(rechtswert, hochwert);
			return new Point(pt.X, pt.Y);
        }

        private DoubleCollection GetDashStyle(EEvdaniaLaengsschnittLinientyp laengsschnittLinientyp)
	    {
	        // Dash values are multiples of the stroke thickness; any other line type yields an
	        // empty collection, which draws solid.
	        switch (laengsschnittLinientyp)
	        {
                case EEvdaniaLaengsschnittLinientyp.Durchgezogen:
	                return new DoubleCollection(new List<double> { 1, 1 });
                case EEvdaniaLaengsschnittLinientyp.Gestrichelt:
	                return new DoubleCollection(new List<double> { 2, 2 });
	        }
	        return new DoubleCollection();
	    }

		public void DrawEllipsis(double x, double y, double durchmesserX, double durchmesserY, Color? color)
		{
			// Radii are normalized like the coordinates, each axis by its own maximum; a diameter
			// of 10 with MaxX 500 gives an x radius of 0.01.
			var geom = new EllipseGeometry(MapWithPadding(x, y), durchmesserX / 2 / this.MaxX, durchmesserY / 2 / this.MaxY);
			var path = new Path { Data = geom, Stroke = new SolidColorBrush(color ?? Colors.Black), StrokeThickness = 1, SnapsToDevicePixels = true };
			Canvas.AddUIElementAndGeometry(path, geom);
		}

		public void DrawHatch(EEvdaniaLaengsschnittSchraffurTyp schraffurTyp, List<Vector3D> vertices, Color color)
		{
			var path = new Path();

			PathGeometry pathGeometry = new PathGeometry();

			var pathSegments = new List<PathSegment>();
			// Vertex 0 opens the figure and every later vertex adds a segment, and the figure is
			// closed back to the start. An empty list fails at vertices[0].
			for (int i = 1; i < vertices.Count(); i++)
			{
				var seg = new LineSegment() {Point = MapWithPadding(vertices[i].X, vertices[i].Y, 0.01)};
				pathSegments.Add(seg);
			}

			var pathFigure = new PathFigure(MapWithPadding(vertices[0].X, vertices[0].Y, 0.01), pathSegments, true);
            pathGeometry.Figures.Add(pathFigure);

			path.Data = pathGeometry;
			// Hatches are filled areas only, without an outline.
			path.Stroke = null;
			path.StrokeThickness = 0;
			path.Fill = new SolidColorBrush(color);
			path.SnapsToDevicePixels = true;

			Canvas.AddUIElementAndGeometry(path, pathGeometry);
		}

		#endregion  [IEvdaniaExportAdapter]
    }
}
