/*
 * Supplies map images and legends from a non-tiled WMS through the ServiceProvider base. A
 * provider gets its WmsRequest either from the constructor or from the Configure delegate, which
 * shows a parameter dialog and keeps the dialog's request; NeedConfigure stays true until a
 * request is set. Setting WmsRequest also derives DisplayName and Attribution. Provide moves the
 * requested envelope into the request's EPSG code when it differs from the map's, fetches the
 * image, moves the envelope back and turns any failure into an error bitmap. ProvideLegend fetches
 * one bitmap per legend URL and stitches them together.
 */
using DotSpatial.Projections;
using Evdania.Gis.Base;
using Evdania.Gis.NeoWMS.Properties;
using Evdania.Gis.WebMaps;
using Evdania.Gis.WebMaps.Request;
using Evdania.Gis.WebMaps.Services;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DotSpatial.Data;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    /// <summary>
    /// Thrown by the Configure delegate when the dialog ends with any result other than OK.
    /// </summary>
    public class ConfigurationCanceledException : Exception
    {
        public ConfigurationCanceledException() { }
    }

    public class WmsServiceProvider : ServiceProvider
    {
        public override bool NeedConfigure => WmsRequest == null;

        WmsRequest _wmsRequest;
        public WmsRequest WmsRequest
        {
            get
            {
                return _wmsRequest;
            }
            set
            {
                _wmsRequest = value;
                // A null request is stored as is, and DisplayName and Attribution keep their
                // previous values.
                if (_wmsRequest != null)
                {
                    DisplayName = _wmsRequest.LegendDisplayName;
                    if (!string.IsNullOrWhiteSpace(InitWmsVorgabeDienst?.attribution))
                    {
                        //Auflösung für ${var=year} umgehen. Verzicht auf regex zugunsten Einhaltung eines NuGet Standards.
                        Attribution = InitWmsVorgabeDienst?.attribution;
                        // The placeholder "{year}" is replaced with DateTime.Now.Year, so the
                        // attribution always shows the current year.
                        if (Attribution.Contains("{year}")) Attribution = Attribution.Replace("{year}", DateTime.Now.Year.ToString());
                    }
                    else
                    {
                        //Scheint ein interner Fehler zu sein, welcher dann zu einer generischen Quellenangabe führt.
                        Attribution = Resources.Quelle + " " + _wmsRequest.GetMapURI.GetLeftPart(UriPartial.Path);
                    }
                }
            }
        }

        /// <summary>
        /// Only EPSG authority codes are compared, and WmsRequest and MapProjectionInfo must both
        /// be set or this throws.
        /// </summary>
        bool MapAndRequestProjectionInfoDiffer => WmsRequest.CrsEPSGId != MapProjectionInfo.AuthorityCode;

        public string InitLayerName { get; set; }
        public string InitStyleName { get; set; }
        public WMSDienstVorgabenWMSDienst InitWmsVorgabeDienst { get; set; }


        public WmsServiceProvider(ProjectionInfo mapProjectionInfo, Icon icon)
        {
            MapProjectionInfo = mapProjectionInfo;

            Configure = delegate
            {
                FrmWmsServerParameters noneTiled;
                // The dialog is prefilled only when both a preset service and a layer name are
                // given; the style name may be null.
                if (InitWmsVorgabeDienst != null && InitLayerName != null)
                {
                    noneTiled = new FrmWmsServerParameters(mapProjectionInfo, InitWmsVorgabeDienst, InitLayerName, InitStyleName);
                }
                else
                {
                    noneTiled = new FrmWmsServerParameters(mapProjectionInfo);
                }

                using (noneTiled)
                {
                    noneTiled.ShowIcon = icon != null;
                    noneTiled.Icon = icon;
                    System.Windows.Forms.DialogResult dr;
                    // When the host display hook is set, it shows the form, and the result is read
                    // from DialogResult afterwards; otherwise a modal dialog is used.
                    if (BaseMapPlugin.ShowHEForm != null)
                    {
                        BaseMapPlugin.ShowHEForm(noneTiled);
                        dr = noneTiled.DialogResult;
                    }
                    else
                    {
                        dr = noneTiled.ShowDialog();
                    }

                    if (dr != System.Windows.Forms.DialogResult.OK)
                    {
                        throw new ConfigurationCanceledException();
                    }
                    // Assigning through the property also updates DisplayName and Attribution.
                    WmsRequest = noneTiled.WmsRequest;

                    return true;
                }
            };            
        }

        /// <summary>
        /// Chains to the other constructor so that Configure is still set; a non-null request makes
        /// NeedConfigure false.
        /// </summary>
        public WmsServiceProvider(ProjectionInfo mapProjectionInfo, WmsRequest request, Icon icon) : this(mapProjectionInfo, icon)
        {
            WmsRequest = request;
        }

        public override InRamImageData Provide(Envelope geogEnv, Size resolution, Action<int> bwProgress)
        {
            Bitmap image = null;
            ProjectionInfo requestProjectionInfo = null;
            try
            {
                if (MapAndRequestProjectionInfoDiffer)
                {
                    requestProjectionInfo = DotSpatial.Projections.ProjectionInfo.FromEpsgCode(WmsRequest.CrsEPSGId);
                    // The corners are stored as (MinX, MinY) and (MaxX, MaxY) point pairs, while
                    // the Envelope constructor takes x1, x2, y1, y2, hence the index order 0, 2,
                    // 1, 3.
                    double[] xy = { geogEnv.MinX, geogEnv.MinY, geogEnv.MaxX, geogEnv.MaxY };
                    ReprojectGeometryHelper.ReprojectPoints(xy, MapProjectionInfo, requestProjectionInfo);
                    geogEnv = new Envelope(xy[0], xy[2], xy[1], xy[3]);
                }

                image = WmsRequest.CreateGetMapDelegate().Invoke(geogEnv, resolution);

                // Converts the request-CRS envelope back, so the returned bounds are in the map
                // projection.
                if (MapAndRequestProjectionInfoDiffer)
                {
                    double[] xy = { geogEnv.MinX, geogEnv.MinY, geogEnv.MaxX, geogEnv.MaxY };
                    ReprojectGeometryHelper.ReprojectPoints(xy, requestProjectionInfo, MapProjectionInfo);
                    geogEnv = new Envelope(xy[0], xy[2], xy[1], xy[3]);
                }

                if (image == null)
                    throw new Exception("No data received.");
            }
            catch (Exception e)
            {
                // Any failure, including a reprojection or download error, becomes a bitmap built
                // from the exception and the resolution, so a result is still returned.
                image = RequestHelper.ExceptionToBitmap(e, resolution);
            }
            // The raster bounds use the image height as rows and the width as columns over the
            // final envelope.
            var data = new InRamImageData(image) { Bounds = new RasterBounds(image.Height, image.Width, new Extent(geogEnv.MinX, geogEnv.MinY, geogEnv.MaxX, geogEnv.MaxY)) };
            return data;
        }

        public override Image ProvideLegend()
        {
            Bitmap image = null;
            try
            {
                var bitmaps = new List<Bitmap>();
                var legendImgProviders = WmsRequest.CreateGetLegendImageDelegates();
                foreach (var legImgProvider in legendImgProviders)
                {
                    var bmp = legImgProvider();
                    bitmaps.Add(bmp);
                }

                // If any legend fetch or the stitching throws, the exception is swallowed and null
                // is returned.
                return BitmapStitcher.StitchBitmaps(bitmaps);
            }
            catch (Exception)
            {

            }

            return image;
        }

        public Size GetMaxSize()
        {
            var capabilities = WmsRequest.Capabilities;
            // Missing capabilities, or a missing maximum height or width, count as no limit,
            // reported as Int32.MaxValue in both directions.
            if (capabilities == null || (!capabilities.Service.MaxHeight.HasValue || !capabilities.Service.MaxWidth.HasValue))
            {
                return new Size(Int32.MaxValue, Int32.MaxValue);
            }

            return new Size(capabilities.Service.MaxWidth.Value, capabilities.Service.MaxHeight.Value);
        }
    }
}
