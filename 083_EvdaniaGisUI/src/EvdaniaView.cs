using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Netzansicht auf einer EvdaniaMap, Basis der Ansichten von Editor und Viewer: hält Karte und
    /// Layer-Verwalter, Auswahl, Zoom und Bild der Karte.
    /// </summary>
    public abstract partial class EvdaniaView
    {
        protected readonly EvdaniaMap map;
        protected EvdaniaLayerManager layerManager;
        protected ProduktabhaengigeEinstellung produktEinstellungen;

        /// <summary>
        /// Koordinatensystem der Karte, solange das Modell keines angibt (ETRS89 / UTM Zone 32N).
        /// </summary>
        public static ProjectionInfo Koordinatensystem { get; set; } = ProjectionInfo.FromEpsgCode(25832);

        protected EvdaniaView(EvdaniaMap map)
        {
            this.map = map;
            map.MouseUp += (sender, args) => UpdateStatus();
        }

        public EvdaniaMap Map => map;

        public EvdaniaLayerManager LayerManager => layerManager;

        public FesteProduktabhaengeEinstellung FesteEinstellungen { get; set; }

        /// <summary>
        /// Die Einstellungen der Netzansicht (Farben, Größen, Maßstab für "Gehe zu").
        /// </summary>
        public ProduktabhaengigeEinstellung Einstellungen => produktEinstellungen;

        /// <summary>
        /// Das Formular, in dem die Karte liegt.
        /// </summary>
        private Form hauptformular;

        /// <summary>The main form of the program; without one set, the form holding the map.</summary>
        public Form Hauptformular
        {
            get => hauptformular ?? map.FindForm();
            set => hauptformular = value;
        }

        public Form CurrentForm { get; set; }

        public bool SaveSelection { get; set; }

        /// <summary>
        /// Ob in einem Layer der Karte Elemente ausgewählt sind.
        /// </summary>
        public bool ExistsSelection => map.MapFrame.GetAllLayers().OfType<IFeatureLayer>().Any(l => l.Selection.Count > 0);

        public HashSet<string> NetzansichtNodes => layerManager.GetNetzansichtNodes();

        /// <summary>
        /// Ob ein Netzobjekt der Karte eine Einfärbung trägt.
        /// </summary>
        public bool HatNetzObjekteMitColor => layerManager.FeatureLayers.Any(l => l.FeatureSet.Features.Any(f => f.DataRow["Color"] != DBNull.Value));

        /// <summary>
        /// Ausdehnung der Modellobjekte.
        /// </summary>
        public Extent ModelExtents
        {
            get
            {
                var extent = new Extent();
                foreach (EvdaniaFeatureLayer layer in layerManager.FeatureLayers.Where(l => l.FeatureSet.Features.Count > 0))
                {
                    layer.FeatureSet.UpdateExtent();
                    extent.ExpandToInclude(layer.FeatureSet.Extent);
                }
                return extent;
            }
        }

        public Extent ViewExtents
        {
            get => map.ViewExtents;
            set => map.ViewExtents = value;
        }

        /// <summary>
        /// Zeigt den Stand der Auswahl an; die Ansichten schreiben ihn in ihre Statuszeile.
        /// </summary>
        protected virtual void UpdateStatus()
        {
        }

        public void InvalidateMap()
        {
            map.Invalidate();
        }

        /// <summary>
        /// Zoomt auf die Ausdehnung der Modellobjekte (ohne sie auf alle Layer).
        /// </summary>
        public void ZoomToFit()
        {
            Extent extent = ModelExtents;
            if (extent.IsEmpty())
            {
                map.ZoomToMaxExtent();
                return;
            }
            ZoomTo(extent);
        }

        /// <summary>
        /// Layer neu aufbauen und neu zeichnen; ohne keepZoom auf das Modell zoomen.
        /// </summary>
        public void Refresh(bool keepZoom)
        {
            map.MapFrame.Initialize();
            if (!keepZoom)
            {
                ZoomToFit();
            }
            map.Invalidate();
        }

        public void NetzansichtClearSelection()
        {
            map.ClearSelection(out _, true);
            map.Invalidate();
            UpdateStatus();
        }

        /// <summary>
        /// Verschiebt den Ausschnitt, sodass das Objekt in seiner Mitte liegt.
        /// </summary>
        public void PanToObj(int id)
        {
            Geometry geometry = layerManager.GetFeatureById(id)?.Geometry;
            if (geometry == null)
            {
                return;
            }
            Extent view = map.ViewExtents;
            Coordinate mitte = geometry.EnvelopeInternal.Centre;
            map.ViewExtents = new Extent(mitte.X - view.Width / 2, mitte.Y - view.Height / 2, mitte.X + view.Width / 2, mitte.Y + view.Height / 2);
        }

        public void SelectObj(int id)
        {
            layerManager.SelectById(id);
            map.Invalidate();
            UpdateStatus();
        }

        /// <summary>
        /// Bild der Karte in ihrer Größe.
        /// </summary>
        public Bitmap GetBitmap()
        {
            var bitmap = new Bitmap(Math.Max(1, map.Width), Math.Max(1, map.Height));
            map.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        /// <summary>
        /// Bild der Layer im Ausschnitt ab (x, y) mit der Breite und Höhe viewWidth, viewHeight,
        /// in einer Bitmap von width x height Pixeln.
        /// </summary>
        public Task<Bitmap> GetBitmapAsync(int width, int height, double x, double y, double viewWidth, double viewHeight)
        {
            var bitmap = new Bitmap(width, height);
            var ausschnitt = new Extent(x, y, x + viewWidth, y + viewHeight);
            PointF ToPixel(Coordinate c) => new PointF((float)((c.X - x) * width / viewWidth), (float)((y + viewHeight - c.Y) * height / viewHeight));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(map.BackColor);
                foreach (IMapLayer layer in map.Layers.ToList())
                {
                    layer.DrawRegions(g, ToPixel, ausschnitt);
                }
            }
            return Task.FromResult(bitmap);
        }

        protected void ZoomTo(Extent extent)
        {
            // Etwas Rand, damit Objekte am Rand ganz zu sehen sind; ein Punkt bekommt 10 m.
            double rand = Math.Max(Math.Max(extent.Width, extent.Height) * 0.05, 5);
            map.ViewExtents = new Extent(extent.MinX - rand, extent.MinY - rand, extent.MaxX + rand, extent.MaxY + rand);
        }
    }
}
