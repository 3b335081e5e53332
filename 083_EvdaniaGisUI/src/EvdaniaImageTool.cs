using System;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Werkzeug der Karte zum Verschieben und Skalieren eines Hintergrundbilds mit der Maus: Ziehen im Bild verschiebt
    /// es, Ziehen an seiner rechten unteren Ecke ändert seine Größe (die linke obere Ecke bleibt); beim Loslassen
    /// übernimmt das Bildobjekt Lage und Größe.
    /// </summary>
    public class EvdaniaImageTool : MapFunction
    {
        /// <summary>Abstand in Pixeln, in dem die rechte untere Ecke gefasst wird.</summary>
        private const int Fangradius = 8;

        private Coordinate start;
        private Extent startAusdehnung;
        private bool skalieren;

        public EvdaniaImageTool(IMap map, EvdaniaImageLayer bild) : base(map)
        {
            Bild = bild;
        }

        public EvdaniaImageLayer Bild { get; }

        protected override void OnMouseDown(GeoMouseArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Extent ausdehnung = Bild.Layer.Extent;
            Coordinate punkt = Map.PixelToProj(e.Location);
            Point ecke = Map.ProjToPixel(new Coordinate(ausdehnung.MaxX, ausdehnung.MinY));
            skalieren = Bild.AllowResize && Math.Abs(e.X - ecke.X) <= Fangradius && Math.Abs(e.Y - ecke.Y) <= Fangradius;
            if (!skalieren && !(punkt.X >= ausdehnung.MinX && punkt.X <= ausdehnung.MaxX && punkt.Y >= ausdehnung.MinY && punkt.Y <= ausdehnung.MaxY))
            {
                return;
            }
            start = punkt;
            startAusdehnung = ausdehnung.Copy();
        }

        protected override void OnMouseMove(GeoMouseArgs e)
        {
            if (start == null)
            {
                return;
            }
            Coordinate punkt = Map.PixelToProj(e.Location);
            double dx = punkt.X - start.X, dy = punkt.Y - start.Y;
            Extent neu;
            if (skalieren)
            {
                // Die Größe bleibt über null: das Bild kehrt sich nicht um.
                double minBreite = startAusdehnung.Width / 100, minHoehe = startAusdehnung.Height / 100;
                neu = new Extent(startAusdehnung.MinX, Math.Min(startAusdehnung.MinY + dy, startAusdehnung.MaxY - minHoehe),
                                 Math.Max(startAusdehnung.MaxX + dx, startAusdehnung.MinX + minBreite), startAusdehnung.MaxY);
            }
            else
            {
                neu = new Extent(startAusdehnung.MinX + dx, startAusdehnung.MinY + dy, startAusdehnung.MaxX + dx, startAusdehnung.MaxY + dy);
            }
            Bild.Layer.SetExtent(neu);
            Map.Invalidate();
        }

        protected override void OnMouseUp(GeoMouseArgs e)
        {
            if (start == null)
            {
                return;
            }
            start = null;
            Bild.SetLageUndGroesse(Bild.Layer.Extent.Copy());
        }
    }
}
