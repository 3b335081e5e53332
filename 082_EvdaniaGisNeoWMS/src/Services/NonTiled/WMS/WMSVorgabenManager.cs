using Evdania.Gis.NeoWMS.Properties;
using Evdania.Gis.WebMaps;
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    /// <summary>
    /// Singleton holding the preset WMS services read from config/SchemaVorgabeWMSDienste.xml under
    /// the application base directory.
    /// </summary>
    public class WMSVorgabenManager
    {
        private static WMSVorgabenManager _instance;

        /// <summary>
        /// Datenstruktur zur Beschreibung der bei der Erzeugung der Vorgaben verwendeten Parameter, inkl. der Vorgabe an sich.
        /// </summary>
        WMSDienstVorgaben _vorgaben;

        /// <summary>
        /// private singleton constructor
        /// </summary>
        private WMSVorgabenManager()
        {
            FillVorgabeWMSUris();
        }

        /// <summary>
        /// Created on first access, and the file is loaded at that point.
        /// </summary>
        public static WMSVorgabenManager Instance => _instance ?? (_instance = new WMSVorgabenManager());

        /// <summary>
        /// Liste aller Dienste.
        /// </summary>
        public List<WMSDienstVorgabenWMSDienst> Dienste => _vorgaben?.WMSDienst;

        public WMSDienstVorgabenWMSDienst GetDienst(Predicate<WMSDienstVorgabenWMSDienst> pred)
        {
            // Returns null when no service matches.
            return Dienste.Find(pred);
        }

        public string GetDSGVOURI(Predicate<WMSDienstVorgabenWMSDienst> pred)
        {
            WMSDienstVorgabenWMSDienst dienst = GetDienst(pred);            
            // An unknown service gives an empty string, not null.
            if (dienst == null) return string.Empty;
            return dienst.dsgvouri;
        }

        /// <summary>
        /// Provides Getcapability URI for given Dienst
        /// </summary>
        /// <param name="dienst">name of the wms service of interest</param>
        /// <returns>Getcapability URI</returns>
        public string GetCapabilitiesURI(WMSDienstVorgabenWMSDienst dienst)
        {
            if (dienst == null) return string.Empty;
            return dienst.uri;
        }

        /// <summary>
        /// Provides Getmap URI for given Dienst-Name.
        /// </summary>
        /// <param name="dienst">name of the wms service of interest</param>
        /// <returns>Getmap URI</returns>
        public string GetMapURI(WMSDienstVorgabenWMSDienst dienst)
        {            
            // Fetches the capabilities on every call and uses the GET OnlineResource of the first
            // DCPType. Returns null where the chain is missing.
            return WmsRequest.GetCapabilities(dienst.uri)?.Capability?.Request?.GetMap?.DCPType[0]?.Http?.Get?.OnlineResource?.Href;
        }

        /// <summary>
        /// Provides a legend URL for given Dienst and Layers of Interest
        /// </summary>
        /// <param name="dienst">name of the wms service of interest</param>
        /// <param name="layersOfInterest">Vordefinierte Layers im Dienst</param>
        public string GetLegendURI(WMSDienstVorgabenWMSDienst dienst, IEnumerable<string> layersOfInterest)
        {
            // Also fetches the capabilities over the network on each call.
            return WmsRequest.GetLegendURLs(dienst.uri, layersOfInterest);
        }

        /// <summary>
        /// Lädt die WMS Vorgabedienste in das Attribut "_vorgaben"
        /// </summary>
        private void FillVorgabeWMSUris()
        {
            // Resolved from the application base directory, not the working directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            _vorgaben = WMSDienstVorgaben.LoadFromFile(Path.Combine(path, "SchemaVorgabeWMSDienste.xml"));
        }
    }
}
