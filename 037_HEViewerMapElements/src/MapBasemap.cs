/*
 * Holds the settings for one background map service as plain properties, with the comma-separated
 * Layer and Style strings also offered as lists. AlreadyConfigured is true only when the service
 * name, map address, layer and WMS version are all non-blank, and Active starts as true.
 */
using Evdania.Gis.Base;

using System.Collections.Generic;
using System.Linq;

namespace HE_Viewer.MapElements
{
    public class MapBasemap : IBasemapProperties
    {
        public EEvdaniaBasemapType ProviderType { get; set; }
        public string ServiceName { get; set; }
        public string GetCapabiliesURI { get; set; }
        public string GetLegendURI { get; set; }
        public string Layer { get; set; }
        /// <summary>
        /// Rebuilt on every read and split only on commas with no trimming, so "a, b" gives "a" and
        /// " b"; a blank Layer gives an empty list. StyleList follows the same rule.
        /// </summary>
        public List<string> LayerList => string.IsNullOrWhiteSpace(Layer) ? new List<string>() : Layer.Split(',').ToList();
        public string Style { get; set; }
        public List<string> StyleList => string.IsNullOrWhiteSpace(Style) ? new List<string>() : Style.Split(',').ToList();
        public string AuthUsername { get; set; }
        public string AuthPassword { get; set; }
        public string GetMapURI { get; set; }
        public int CrsEPSGId { get; set; }
        public bool Active { get; set; } = true;
        public string WmsVersion { get; set; }
        public string Tag { get; set; }
        public bool AlreadyConfigured => !string.IsNullOrWhiteSpace(GetMapURI) && !string.IsNullOrWhiteSpace(Layer) &&
                                        !string.IsNullOrWhiteSpace(WmsVersion) && !string.IsNullOrWhiteSpace(ServiceName);
        public DeleteSelfDelegate DeleteSelf { get; set; }
    }
}
