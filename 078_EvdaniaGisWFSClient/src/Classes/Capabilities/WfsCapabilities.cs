using System.Collections.Generic;
using Renci.Data.Interop.OpenGIS.Ows;
using Renci.Data.Interop.OpenGIS.Wfs;

namespace Evdania.Gis.WFSClient.Classes.Capabilities
{
    /// <summary>
    /// Die Capabilities eines WFS-Dienstes: Version, Dienstbeschreibung, Anbieter und Objektarten.
    /// </summary>
    public class WfsCapabilities
    {
        public string Version { get; set; }

        public ServiceIdentification ServiceIdentification { get; set; }

        public ServiceProvider ServiceProvider { get; set; }

        public FeatureTypeList FeatureTypeList { get; set; } = new FeatureTypeList();
    }

    public class FeatureTypeList
    {
        public List<FeatureTypeType> FeatureTypes { get; set; } = new List<FeatureTypeType>();
    }
}
