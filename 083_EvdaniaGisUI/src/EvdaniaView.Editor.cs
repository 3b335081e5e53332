using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Members of the map view that the editor's main form (103) calls and no part held: the map as an image file, the
    /// tool for background images, and a highlighted area.
    /// </summary>
    public abstract partial class EvdaniaView
    {
        private MapPolygonLayer hervorhebung;

        /// <summary>
        /// Saves the map as an image file, in the format its extension names (bmp, gif, jpg/jpeg, tif/tiff; else PNG).
        /// </summary>
        public void SaveBitmap(string dateiname)
        {
            ImageFormat format;
            switch (Path.GetExtension(dateiname)?.ToLowerInvariant())
            {
                case ".bmp": format = ImageFormat.Bmp; break;
                case ".gif": format = ImageFormat.Gif; break;
                case ".jpg":
                case ".jpeg": format = ImageFormat.Jpeg; break;
                case ".tif":
                case ".tiff": format = ImageFormat.Tiff; break;
                default: format = ImageFormat.Png; break;
            }
            using (Bitmap bitmap = GetBitmap())
            {
                bitmap.Save(dateiname, format);
            }
        }

        /// <summary>Moves and scales the background image of this name with the mouse.</summary>
        public void SetImageTool(string bildName) => layerManager.SetImageTool(bildName);

        /// <summary>
        /// Highlights an area (the hit of the geo search) above all layers: translucent yellow with a red border. The
        /// previous highlight goes; without an area none stays.
        /// </summary>
        public void HighlightArea(Polygon polygon)
        {
            if (hervorhebung != null)
            {
                map.MapFrame.RemoveLayer(hervorhebung);
                hervorhebung = null;
            }
            if (polygon != null)
            {
                var featureSet = new FeatureSet(FeatureType.Polygon);
                featureSet.AddFeature(polygon);
                hervorhebung = new MapPolygonLayer(featureSet) { LegendItemVisible = false, SelectionEnabled = false };
                hervorhebung.Symbolizer = new PolygonSymbolizer(Color.FromArgb(60, Color.Yellow), Color.Red);
                map.Layers.Add(hervorhebung);
            }
            map.Invalidate();
        }
    }
}
