using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using DotSpatial.Controls;
using DotSpatial.Data;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Bildlayer mit fester Ausdehnung (ein Bild, das die Ausdehnung ganz bedeckt).
    /// </summary>
    public class FixedExtentImageLayer : MapImageLayer
    {
        private Extent extent;

        public FixedExtentImageLayer(InRamImageData image, Extent extent) : base(image)
        {
            this.extent = extent;
        }

        public override Extent Extent => extent;

        public void SetExtent(Extent value)
        {
            extent = value;
        }
    }

    /// <summary>
    /// Layer eines Hintergrundbilds: das Bild des Bildobjekts an seiner Lage (linke obere Ecke
    /// XKoordinate, YKoordinate) in seiner Ausdehnung, mit seiner Transparenz.
    /// </summary>
    public class EvdaniaImageLayer
    {
        /// <summary>
        /// Gesetzt, solange der Layer selbst das Bildobjekt ändert.
        /// </summary>
        protected bool internalChange;
        private IMap map;

        public IBildObjekt Bild { get; private set; }

        public FixedExtentImageLayer Layer { get; private set; }

        /// <summary>
        /// Ob das Bild mit der Maus auch skaliert werden darf (sonst nur verschoben).
        /// </summary>
        public bool AllowResize { get; private set; }

        public virtual void Init(IBildObjekt bild, IMap map, bool allowResize = true)
        {
            Bild = bild;
            this.map = map;
            AllowResize = allowResize;
            Layer = new FixedExtentImageLayer(new InRamImageData(bild.BildObjToShow), GetExtent()) { LegendText = bild.Name };
            Layer.Symbolizer.Opacity = 1f - bild.Transparenz / 100f;
            Layer.IsVisible = bild.Anzeigen;
        }

        /// <summary>
        /// Ausdehnung nach dem Bildobjekt; ohne Ausdehnung in der Größe des Bilds in Pixeln.
        /// </summary>
        protected Extent GetExtent()
        {
            double x = Bild.XKoordinate ?? 0, y = Bild.YKoordinate ?? 0;
            double w = Bild.AusdehnungX ?? Bild.BildObjToShow?.Width ?? 1;
            double h = Bild.AusdehnungY ?? Bild.BildObjToShow?.Height ?? 1;
            return new Extent(x, y - h, x + w, y);
        }

        protected void MoveResize(Extent extent)
        {
            Layer.SetExtent(extent);
            map?.Invalidate();
        }

        /// <summary>
        /// Legt das Bild auf diese Ausdehnung und übernimmt Lage (linke obere Ecke) und Größe in das Bildobjekt.
        /// </summary>
        public void SetLageUndGroesse(Extent extent)
        {
            MoveResize(extent);
            internalChange = true;
            try
            {
                Bild.XKoordinate = extent.MinX;
                Bild.YKoordinate = extent.MaxY;
                Bild.AusdehnungX = extent.Width;
                Bild.AusdehnungY = extent.Height;
            }
            finally
            {
                internalChange = false;
            }
        }
    }

    /// <summary>
    /// Layer eines georeferenzierten Bilds: das Bild der Datei an der Lage ihrer World-Datei.
    /// </summary>
    public class EvdaniaGeoreferencedImageLayer
    {
        public class GeoImageEventArgs : EventArgs
        {
            public string FilePath { get; set; }
            public int Transparenz { get; set; }
        }

        public delegate void PositionScaleClickedHandler(GeoImageEventArgs args);

        /// <summary>
        /// Ausgelöst, wenn das Bild neu skaliert und positioniert werden soll.
        /// </summary>
        public event PositionScaleClickedHandler OnPositionScaleClicked;

        public EvdaniaGeoreferencedImageLayer(IGeoImage geoImage)
        {
            GeoImage = geoImage;
            if (!File.Exists(geoImage.Absolutpfad))
            {
                return;
            }
            var bitmap = new Bitmap(geoImage.Absolutpfad);
            var worldFile = new WorldFile(geoImage.Absolutpfad);
            Extent extent = worldFile.Affine == null
                ? new Extent(0, 0, bitmap.Width, bitmap.Height)
                : new Extent(worldFile.Affine[0], worldFile.Affine[3] + bitmap.Height * worldFile.Affine[5], worldFile.Affine[0] + bitmap.Width * worldFile.Affine[1], worldFile.Affine[3]);
            Layer = new FixedExtentImageLayer(new InRamImageData(bitmap), extent) { LegendText = Path.GetFileName(geoImage.Absolutpfad) };
            Layer.Symbolizer.Opacity = 1f - geoImage.Transparenz / 100f;
            Layer.IsVisible = geoImage.Visible;
            Layer.ContextMenuItems.Add(new DotSpatial.Symbology.SymbologyMenuItem(Properties.Resources.MenuEigenschaften, (s, e) =>
                OnPositionScaleClicked?.Invoke(new GeoImageEventArgs { FilePath = geoImage.Absolutpfad, Transparenz = geoImage.Transparenz })));
        }

        public IGeoImage GeoImage { get; }

        public FixedExtentImageLayer Layer { get; }
    }

    /// <summary>
    /// Basiskarte eines WMS: holt zum gezeigten Ausschnitt das Bild (GetMap) und zeigt es.
    /// </summary>
    public class EvdaniaBasemapLayer : FixedExtentImageLayer, IBasemapImageLayer
    {
        private readonly IBasemapProperties basemap;
        private readonly IMap map;

        public EvdaniaBasemapLayer(IBasemapProperties basemap, IMap map) : base(null, new Extent())
        {
            this.basemap = basemap;
            this.map = map;
            ServiceTag = basemap.Tag;
            LegendText = basemap.ServiceName;
            IsVisible = basemap.Active;
            map.MapFrame.ViewExtentsChanged += (sender, args) => Laden(args.Extent);
            if (map.ViewExtents != null && !map.ViewExtents.IsEmpty())
            {
                Laden(map.ViewExtents);
            }
        }

        public string ServiceTag { get; set; }

        private void Laden(Extent ausschnitt)
        {
            if (!IsVisible || string.IsNullOrEmpty(basemap.GetMapURI) || ausschnitt.Width <= 0)
            {
                return;
            }
            Rectangle client = map.ClientRectangle;
            string bbox = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", ausschnitt.MinX, ausschnitt.MinY, ausschnitt.MaxX, ausschnitt.MaxY);
            string crs = basemap.WmsVersion == "1.3.0" ? "CRS" : "SRS";
            string url = basemap.GetMapURI + (basemap.GetMapURI.Contains("?") ? "&" : "?") +
                         $"SERVICE=WMS&REQUEST=GetMap&VERSION={basemap.WmsVersion}&LAYERS={basemap.Layer}&STYLES={basemap.Style}&{crs}=EPSG:{basemap.CrsEPSGId}&BBOX={bbox}&WIDTH={Math.Max(1, client.Width)}&HEIGHT={Math.Max(1, client.Height)}&FORMAT=image/png&TRANSPARENT=TRUE";
            Task.Run(() =>
            {
                try
                {
                    using (var client2 = new WebClient())
                    {
                        if (!string.IsNullOrEmpty(basemap.AuthUsername))
                        {
                            client2.Credentials = new NetworkCredential(basemap.AuthUsername, basemap.AuthPassword);
                        }
                        var bitmap = new Bitmap(new MemoryStream(client2.DownloadData(url)));
                        Image = new InRamImageData(bitmap);
                        SetExtent(ausschnitt.Copy());
                        map.Invalidate();
                    }
                }
                catch (Exception ex) when (ex is WebException || ex is ArgumentException)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                }
            });
        }
    }
}
