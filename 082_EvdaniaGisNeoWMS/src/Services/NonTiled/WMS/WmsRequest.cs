using BruTile;
using BruTile.Wms;
using DotSpatial.Projections;
using Evdania.Gis.WebMaps.Request;
using Evdania.Gis.WebMaps.Services;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    /// <summary>
    /// Builds GetCapabilities, GetMap and legend requests for one set of layers. The GetMap URI up
    /// to STYLES is built once in the constructor, and each map call appends only BBOX, WIDTH and
    /// HEIGHT.
    /// </summary>
    public class WmsRequest
    {
        private string FixedRequestPartURI { get; set; }

        /// <summary>
        /// According to the specification, WMS 1.3.0 should always use lat/lon/northing/easting 
        /// except for a few exceptional CRS's. However BKG services need the axes flipped.
        /// Axes are flipped for all projected CRS's (below). Currently unknown are:
        /// CrsEPSGId = 31494, 
        /// CrsEPSGId in the range [31464,31474], except 31466, 31467, 31468, 31469, which are in the above list
        /// </summary>
        private bool RequestNeedsAxesFlipping { get; set; }

        public string AuthUsername { get; }
        public string AuthPassword { get; }

        private NetworkCredential Credentials
        {
            get
            {
                // Credentials are built when either the user name or the password is non-blank.
                // Otherwise null is passed to RequestHelper.
                if (!string.IsNullOrWhiteSpace(AuthUsername) || !string.IsNullOrWhiteSpace(AuthPassword))
                    return new NetworkCredential(AuthUsername, AuthPassword);

                return null;
            }
        }

        #region GetMap public delegate

        /// <summary>
        /// Creates a Delegate which will never timeout when fetching an image,
        /// From a WMS server(the standard timout of IsReadable gave the Hessian servers much trouble).
        /// Like this, custom timeouts can be used.
        /// </summary>
        /// <returns>A Delegate which fetches an uri, and creates an image from it</returns>
        internal GetMapDelegate CreateGetMapDelegate()
        {
            return delegate (Envelope extents, Size resolution)
            {
                // Reuses the axis-order decision made once in CreateFixedURIPart, so every map
                // call orders the BBOX the same way.
                var uri = CreateGETRequestURI(extents, resolution, RequestNeedsAxesFlipping);

                byte[] imageData = RequestHelper.FetchImage(uri, Credentials);
                // A Bitmap keeps reading from its source stream, so the MemoryStream must stay
                // open as long as the bitmap is used.
                return new Bitmap(new MemoryStream(imageData));
            };
        }

        internal delegate Bitmap GetMapDelegate(Envelope extents, Size resolution);

        #endregion

        #region GetLegendImage public deleegate

        /// <summary>
        /// Creates a Delegate which will never timeout when fetching an image,
        /// From a WMS server(the standard timout of IsReadable gave the Hessian servers much trouble).
        /// Like this, custom timeouts can be used.
        /// </summary>
        /// <returns>A Delegate which fetches an uri, and creates an image from it</returns>
        internal List<GetImageDelegate> CreateGetLegendImageDelegates()
        {
            var getImageDelegates = new List<GetImageDelegate>();

            // "###" is the separator written by GetLegendURLs. RemoveEmptyEntries drops the empty
            // string added for layers that have no legend.
            string[] legendURLs = (GetLegendURL ?? string.Empty).Split(new string[] { "###" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var legendUri in legendURLs)
            {
                // Each delegate captures its own legendUri, because a foreach variable is fresh
                // per iteration. The fetch runs only when the delegate is invoked.
                getImageDelegates.Add(delegate
                {
                    byte[] imageData = RequestHelper.FetchImage(new Uri(legendUri, UriKind.Absolute), Credentials);
                    return new Bitmap(new MemoryStream(imageData));
                });
            }
            return getImageDelegates;
        }

        internal delegate Bitmap GetImageDelegate();

        #endregion

        #region GetLegendURL

        public static string GetLegendURLs(WmsCapabilities capabilities, string uri, IEnumerable<string> layersOfInterest)
        {
            // A HashSet keeps one entry when several layers share a legend URL. For example,
            // layers A and B share "u" and layer C has no legend: the set is {"u", ""}, which
            // joins to "u###" or "###u" and splits back to just "u".
            var legendUrls = new HashSet<string>();
            foreach (string loi in layersOfInterest)
            {
                legendUrls.Add(FindLegendUri(loi, capabilities.Capability.Layer));
            }

            return string.Join("###", legendUrls);
        }

        public static string GetLegendURLs(string uri, IEnumerable<string> layersOfInterest)
        {
            // Fetches the capabilities over the network on every call before resolving the
            // legends.
            var caps = GetCapabilities(uri);

            return GetLegendURLs(caps, uri, layersOfInterest);
        }

        #endregion

        public WmsCapabilities Capabilities { get; private set; }

        #region Constructor (Lots of arguments)
        public WmsRequest(string serviceName, string serverUrl, string getMapURI, string wmsWmsVersion, string mimeFormat,
            List<string> layerNames, List<string> layerTitles, Dictionary<string, string> customParameters, ProjectionInfo projectionInfo, List<string> styles,
            string authUsername, string authPassword)
        {

            AuthUsername = authUsername;
            AuthPassword = authPassword;

            ServiceName = serviceName;
            CustomParameters = customParameters;
            // Only projectionInfo and layerNames are required here. Styles, titles, format and
            // version may be null.
            CrsProjectionInfo = projectionInfo ?? throw new ArgumentException("projectionInfo shall not be null.");

            MimeFormat = mimeFormat;

            StyleNames = styles;

            LayerNames = layerNames ?? throw new ArgumentException("layerNames shall not be null.");
            LayerTitles = layerTitles;

            GetMapURI = new Uri(getMapURI);

            WMSVersion = wmsWmsVersion;

            ServerUrl = serverUrl;
            // If the capabilities cannot be fetched or parsed, the request is still built with the
            // caller's version. Capabilities and GetLegendURL then stay null.
            try
            {
                Capabilities = GetCapabilities();
                if (!string.IsNullOrEmpty(serverUrl))
                {
                    GetLegendURL = GetLegendURLs(Capabilities, serverUrl, layerNames);
                }
                // The version reported by the server replaces the caller's. This must happen
                // before CreateFixedURIPart, which uses it to choose VERSION, CRS or SRS, and axis
                // flipping.
                WMSVersion = Capabilities.Version.VersionString;

            }
            catch { }

            // Must run last, because it reads WMSVersion, MimeFormat, LayerNames, StyleNames and
            // the projection set above.
            CreateFixedURIPart();
        }
        #endregion

        #region Private Parsing and Expressing the Locations methods

        /// <summary>
        /// Appends one parameter. It adds '?' when the URI has none, and adds '&amp;' unless the
        /// URI already ends with '&amp;'. For example, "h/wms" gives "h/wms?A=1", "h/wms?x=1" gives
        /// "h/wms?x=1&amp;A=1", and "h/wms?x=1&amp;" gives "h/wms?x=1&amp;A=1".
        /// </summary>
        private static string AddParameter(string baseURI, string parameterWithValue)
        {
            var hadParams = false;

            if (baseURI.IndexOf("?", StringComparison.OrdinalIgnoreCase) == -1)
            {
                baseURI += "?";
                hadParams = true; // there are no other params if there is no '?" .
            }

            if (baseURI[baseURI.Length - 1] == '&')
                hadParams = true;

            if (!hadParams)
                baseURI += "&";

            return baseURI + parameterWithValue;
        }

        /// <summary>
        /// According to the specification, WMS 1.3.0 should always use lat/lon/northing/easting
        /// except for a few exceptional CRS's. However BKG services need the axes flipped.
        /// Axes are flipped for all projected CRS's. Currently unknown are:
        /// CrsEPSGId = 31494, 
        /// CrsEPSGId in the range [31464,31474], except 31466, 31467, 31468, 31469, which are in the list.
        /// </summary>
        private readonly List<string> CRSWithFlippedAxes = new List<string>
                                                            {
                                                                "EPSG:4314",
                                                                "EPSG:4326",
                                                                "EPSG:31466",
                                                                "EPSG:31467",
                                                                "EPSG:31468",
                                                                "EPSG:31469"                                                                

                                                            };

        /// <summary>
        /// Example result:
        /// "...?SERVICE=WMS&amp;VERSION=1.3.0&amp;REQUEST=GetMap&amp;FORMAT=image/png&amp;CRS=EPSG:25832&amp;LAYERS=a,b&amp;STYLES=".
        /// The SERVICE check is case-sensitive, so an existing "service=wms" gets a second SERVICE
        /// parameter.
        /// </summary>
        private void CreateFixedURIPart()
        {
            // Possible non-standard wms server "OnlineResource"
            var uri = GetMapURI.AbsoluteUri;

            // WMS-Dienste, die das Format "SERVICE=WMS" nicht in der Parameterliste haben,
            // sollten grundsätzlich um den Service-Parameter erweitert werden.
            if (!uri.Contains("SERVICE=WMS"))
            {
                uri = AddParameter(uri, "SERVICE=WMS");
            }
            // With no known version, VERSION is left out and the SRS key is used below.
            if (!string.IsNullOrEmpty(WMSVersion))
            {
                uri = AddParameter(uri, CreateGETParam("VERSION", WMSVersion));
            }
            uri = AddParameter(uri, CreateGETParam("REQUEST", "GetMap"));

            if (!string.IsNullOrWhiteSpace(MimeFormat))
            {
                uri = AddParameter(uri, CreateGETParam("FORMAT", MimeFormat));
            }
            else
            {
                //PNG Format as default. If sometime a server requests the GIF format as default, we can make this dependent on the server.
                uri = AddParameter(uri, CreateGETParam("FORMAT", "image/png"));
            }


            string crs = $"EPSG:{CrsEPSGId}";

            string crsString;
            // Compares the version strings ordinally: "1.3.0" selects CRS and "1.1.1" selects SRS.
            if (!string.IsNullOrEmpty(WMSVersion) && string.CompareOrdinal(WMSVersion, "1.3.0") >= 0)
                crsString = "CRS";
            else
                crsString = "SRS";
            uri = AddParameter(uri, CreateGETParam(crsString, crs));

            uri = AddParameter(uri, CreateGETParam("LAYERS", ToCommaSeparatedValues(LayerNames)));
            // STYLES is always sent. With no styles it goes out empty, as "STYLES=".
            uri = AddParameter(uri, CreateGETParam("STYLES", ToCommaSeparatedValues(StyleNames)));

            // Flips only for listed codes at version 1.3.0 or higher. CompareOrdinal ranks null
            // below any string, so a missing version never flips. For example, EPSG:4326 at 1.1.1
            // keeps x,y order.
            RequestNeedsAxesFlipping = CRSWithFlippedAxes.Contains(crs) && string.CompareOrdinal(WMSVersion, "1.3.0") >= 0;

            FixedRequestPartURI = uri;
        }

        /// <summary>
        /// Always appends SERVICE and REQUEST, even when the given URI already carries them.
        /// </summary>
        private static Uri CreateCapabilitiesRequest(string uri)
        {            
            // Atos-Konsorten, z.B. Bayern, Baden-Würtemberg, Sachsen: Sie sind nur schreibweisen-case-insentive wgen SERVICE=WMS, 
            // unterscheiden nämlich SERVICE=WMS von Service=WMS. Ersteres hilft, zweiteres liefert Exception.
            uri = AddParameter(uri, CreateGETParam("SERVICE", "WMS"));

            uri = AddParameter(uri, CreateGETParam("REQUEST", "GetCapabilities"));

            return new Uri(uri);
        }

        private Uri CreateCapabilitiesRequest()
        {
            return CreateCapabilitiesRequest(GetMapURI.AbsoluteUri);
        }
 
        private Uri CreateGETRequestURI(Envelope extents, Size resolution, bool requestNeedsAxesFlipping)
        {
            var uri = AddParameter(FixedRequestPartURI, CreateBBOXParam(extents, requestNeedsAxesFlipping));
            uri = AddParameter(uri, CreateResolutionParam(resolution));

            return new Uri(uri);
        }

        private string CreateResolutionParam(Size resolution)
        {
            // Returns both parameters joined by '&', so AddParameter adds them as one unit.
            return CreateGETParam("WIDTH", resolution.Width.ToString()) + "&" + CreateGETParam("HEIGHT", resolution.Height.ToString());
        }

        /// <summary>
        /// Flipping swaps x and y at each corner. For example, MinX=7, MinY=50, MaxX=8, MaxY=51
        /// gives BBOX=50,7,51,8.
        /// </summary>
        private string CreateBBOXParam(Envelope extents, bool requestNeedsAxesFlipping)
        {
            double minX;
            double minY;
            double maxX;
            double maxY;

            if (requestNeedsAxesFlipping)
            {
                minX = extents.MinY;
                minY = extents.MinX;
                maxX = extents.MaxY;
                maxY = extents.MaxX;
            }
            else
            {
                minX = extents.MinX;
                minY = extents.MinY;
                maxX = extents.MaxX;
                maxY = extents.MaxY;
            }

            // Wichtig ist die CultureInfo wg MinX,MinY,MaxX,MaxY. De-CH-1998
            Func<double, string> f = (single) => { return single.ToString(System.Globalization.CultureInfo.InvariantCulture); };
            return "&" + CreateGETParam("BBOX", f(minX) + "," + f(minY) + "," +
                                                f(maxX) + "," + f(maxY));            
        }

        private static string CreateGETParam(string paramName, string paramValue)
        {
            return paramName + "=" + paramValue;
        }

        /// <summary>
        /// Null gives an empty string, so the parameter is still written with no value.
        /// </summary>
        private static string ToCommaSeparatedValues(IEnumerable<string> items)
        {
            if (items == null)
                return string.Empty;
            return string.Join(
              ",", items);
        }
        #endregion

        private WmsCapabilities GetCapabilities()
        {
            var uri = CreateCapabilitiesRequest();
            var caps = RequestHelper.FetchCapabilities(uri, Credentials);
            return caps;
        }

        public static WmsCapabilities GetCapabilities(string getMapUri, NetworkCredential credentials = null)
        {
            var uri = CreateCapabilitiesRequest(getMapUri);
            var caps = RequestHelper.FetchCapabilities(uri, credentials);
            return caps;
        }

        /// <summary>
        /// Find the legend uri
        /// </summary>
        internal static string FindLegendUri(string loi, Layer parent)
        {
            // Depth-first search. A layer with a matching name ends the search, even when it has
            // no style or LegendURL. Only its first style and that style's first LegendURL are
            // used.
            if (parent.Name == loi)
            {
                var style = parent?.Style.FirstOrDefault();
                if (style == null)
                    return string.Empty;

                var legendUri = style.LegendURL.FirstOrDefault();

                if (legendUri == null)
                    return string.Empty;

                return legendUri.OnlineResource.Href;
            }

            foreach (Layer childLayer in parent.ChildLayers)
            {
                var legendUri = FindLegendUri(loi, childLayer);
                if (!string.IsNullOrEmpty(legendUri))
                    return legendUri;
            }

            // An empty string means no legend was found, which callers treat as "keep searching"
            // or drop.
            return string.Empty;
        }

        /// <summary>
        /// Checks if the Wms request can be performed.
        /// At least a GetMapUri, WMSversion and layers are needed to perform a request.
        /// In case of a WMTS service, these variables are not used, and therefor the request is never valid
        /// </summary>
        public bool Valid
        {
            get
            {
                if (string.IsNullOrWhiteSpace(GetMapURI.AbsoluteUri))
                    return false;

                if (string.IsNullOrWhiteSpace(WMSVersion))
                    return false;

                if (string.IsNullOrWhiteSpace(MimeFormat))
                    return false;

                // An empty layer list passes this check. Only blank names fail it.
                if (LayerNames.Any(string.IsNullOrWhiteSpace))
                    return false;

                if (CrsProjectionInfo == null)
                    return false;

                return true;
            }
        }

        public int CrsEPSGId => CrsProjectionInfo.AuthorityCode;

        #region Required properties

        private ProjectionInfo CrsProjectionInfo { get; }

        private Dictionary<string, string> CustomParameters { get; }

        #endregion

        #region Optional properties

        /// <summary>
        /// The WMS versions supported.
        /// </summary>
        public string WMSVersion { get; }

        private string MimeFormat { get; }

        public string LegendDisplayName
        {
            get
            {
                // Titles are preferred over names. For example, service "S" with titles ["A","B"]
                // gives "S A / B".
                var legendTitle = string.Join(" / ", LayerTitles == null ? LayerNames : LayerTitles);
                return ServiceName + " " + legendTitle;
            }
        }
        #endregion

        public string ServiceName { get; }

        private List<string> LayerNames { get; set; }

        public string LayerNamesConcat
        {
            get
            {
                return string.Join(",", LayerNames);
            }
            set
            {
                // Splits on ',' without trimming, so "a, b" gives "a" and " b". The GetMap URI was
                // fixed in the constructor and is not rebuilt here.
                LayerNames = value.Split(',').ToList();
            }            
        }

        public List<string> LayerTitles { get; private set; }
        public string LayerTitlesConcat
        {
            get
            {
                // Returns an empty string for both null and empty lists.
                if (LayerTitles == null || !LayerTitles.Any()) 
                    return string.Empty;
                
                return string.Join(",", LayerTitles);
            }
            set
            {
                LayerTitles = value.Split(',').ToList();
            }
        }
        public string ServerUrl { get; set; }
        public string GetLegendURL { get; set; }


        public string StylesConcat
        {
            get
            {
                if (StyleNames == null || !StyleNames.Any()) return String.Empty;
                return string.Join(",", StyleNames);
            }
            set
            {
                StyleNames = value.Split(',').ToList();
            }
        }

        public List<string> StyleNames { get; private set; }

        public Uri GetMapURI { get; }
    }
}
