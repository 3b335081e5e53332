using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Evdania.Gui.Forms
{
    public interface IEditorView
    {
        /// <summary>
        /// There are three extents. Extent and ModelExtents are read-only; only ViewExtents can be
        /// set.
        /// </summary>
        Extent Extent { get; }

        Extent ModelExtents { get; }

        Extent ViewExtents { get; set; }

        void ShowThiessenPolygone(bool show, List<KeyValuePair<string, MultiPolygon>> lstPoly);

        /// <summary>
        /// Pair each call with ResumePropertyChanged. Both keepView and keepZoom default to false.
        /// </summary>
        void SuspendPropertyChanged();

        void ResumePropertyChanged(bool keepView = false, bool keepZoom = false);

        void DeSelectAllLinksInNetzansicht();

        /// <summary>
        /// Pair each call with ResumeOnEntityDeleted.
        /// </summary>
        void SuspendOnEntityDeleted();

        void ResumeOnEntityDeleted();

        void InvalidateMap();

        string GetLayerDefinitionAsString();

        void RemoveRainRasterLayer();

        bool HasRainRaster { get; }

        /// <summary>
        /// Nullable. HasRainRaster is exposed as a separate flag.
        /// </summary>
        RegenrasterDO? Regenraster { get; set; }

        void SetRainRasterAnimationLayer(EvdaniaRaster raster, string layerName, float opacity, double maxValue);

        void RefreshMap();

        string GroupHintergrundLegendText { get; set; }
       
        // https://stackoverflow.com/questions/11324418/what-georeferenced-image-file-formats-are-supported-by-gdal
        void AddGeoReferencedImageLayer(string fileName, int transparenz, int? position);

        object GetFormDarstellungsprofilAssistent(EvdaniaSystem evdaniaSystem, FesteProduktabhaengeEinstellung festeEinstellung);

        void ZoomToFit();

        /// <summary>
        /// Erstellt ein Bild aus der Kartenansicht
        /// </summary>
        /// <returns></returns>
        Bitmap GetBitmap();

        /// <summary>
        /// Creates a bitmap of the given view extent.
        /// See <a href="https://dotspatial.codeplex.com/wikipage?title=Export_a_Map_as_Geo-Referenced_Image">Dotspatial Wiki</a> 
        /// for more details.
        /// </summary>
        /// <param name="width">an integer representing the width in pixels</param>
        /// <param name="height">an integer representing the height in pixels</param>
        /// <returns>Bitmap of the drawn map content, not including any of the controls.</returns>
        public Task<Bitmap> GetBitmapAsync(int width, int height, double x, double y, double viewWidth, double viewHeight);

        void NetzansichtClearSelection();

        /// <summary>
        /// Both PanToObj and SelectObj take an object id, not a selection.
        /// </summary>
        void PanToObj(int id);

        void SelectObj(int id);
    }
}
