using System.Collections.Generic;
using System.IO;
using DotSpatial.Plugins.WFSClient;
using Evdania.Basestructures;

namespace Evdania.Gis.WFSClient
{
    /// <summary>
    /// Lädt die vorhandenen WFS-Dienste-Vorgaben und stellt die Methoden zur Verfügung
    /// </summary>
    public class WFSVorgabenManager
    {
        /// <summary>
        /// Created once, on first access to Instance. The configuration file is read only then, so
        /// later edits are not picked up.
        /// </summary>
        private static WFSVorgabenManager _instance;
        private WFSDienstVorgaben? _vorgaben;

        /// <summary>
        /// Gibt ein Instanz der Vorgaben zurück
        /// </summary>
        public static WFSVorgabenManager Instance => _instance ?? (_instance = new WFSVorgabenManager());

        private WFSVorgabenManager()
        {
            // An exception from loading propagates out of the first Instance access and leaves
            // _instance unset, so the next access tries again.
            FillVorgabeWMSUris();
        }

        /// <summary>
        /// Gibt die Wfs-Dienste zurück
        /// </summary>
        public List<WFSDienstVorgabenWFSDienst>? Dienste => _vorgaben?.WFSDienst;

        /// <summary>
        /// Gibt einen Wfs-Dienst anhand eines Suchkriteriums zurück
        /// </summary>
        /// <param name="pred">Suchkriterium</param>
        /// <returns>Gefundene Wfs-Dienstvorgabe</returns>
        public WFSDienstVorgabenWFSDienst? GetDienst(System.Predicate<WFSDienstVorgabenWFSDienst> pred)
        {
            // Returns null when no service matches the predicate.
            return Dienste.Find(pred);
        }

        /// <summary>
        /// Gibt die DSGVO-Url anhand eines Suchkriteriums zurück
        /// </summary>
        /// <param name="pred">Suchkriterium</param>
        /// <returns>Suchergebnis</returns>
        public string GetDSGVOURI(System.Predicate<WFSDienstVorgabenWFSDienst> pred)
        {
            WFSDienstVorgabenWFSDienst? dienst = GetDienst(pred);

            // No matching service gives an empty string instead of null.
            if (dienst == null)
            {
                return string.Empty;
            }

            return dienst.dsgvouri;
        }

        /// <summary>
        /// Gibt die URI der Wfs-Capabilities zurück
        /// </summary>
        /// <param name="dienst">Wfs-Dienst</param>
        /// <returns>URI</returns>
        public string GetCapabilitiesURI(WFSDienstVorgabenWFSDienst dienst)
        {
            if (dienst == null)
            {
                return string.Empty;
            }

            return dienst.uri;
        }

        private void FillVorgabeWMSUris()
        {
            // The file is looked up in the config folder below HelperClassBase.StartupPath.
            string configPath = Path.Combine(HelperClassBase.StartupPath, "config");
            _vorgaben = WFSDienstVorgaben.LoadFromFile(Path.Combine(configPath, "SchemaVorgabeWFSDienste.xml"));
        }
    }
}
