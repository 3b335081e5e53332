using System.Collections.Generic;

namespace Evdania.Gis.Base
{
  public enum EEvdaniaBasemapType
  {
    None,
    OpenStreetMap,
    BingAerial,
    BingHybrid,
    BingRoads,
    /// <summary>
    /// The comments on the WMS entries give the authentication each service expects.
    /// </summary>
    WMSGeneric,        // WMS - beliebige URI
    WMSTopPlus,        // WMS - ohne Auth
    WMSTPGrau,         // WMS - auth mit Benutzername und passwort
    WMSAdvBasemapde,   // WMS - auth mit Sting-Parameter (Account-ID, PSK, Ext)
    /// <summary>
    /// Both Starkregen entries authenticate with a bearer token.
    /// </summary>
    WMSHinweiskarteStarkregenExt, // WMS - auth mit Bearer-Tocken
    WMSHinweiskarteStarkregenAgw  // WMS - auth mit Bearer-Tocken
  }


  /// <summary>
  /// Describes the configuration of a basemap source, including its WMS endpoints, layer, style,
  /// credentials and CRS by EPSG code.
  /// </summary>
  public interface IBasemapProperties
    {
    EEvdaniaBasemapType ProviderType { get; set; }
    string ServiceName { get; set; }
    string Layer { get; set; }
    List<string> LayerList { get; }
    string Style { get; set; }
    List<string> StyleList { get; }
    string AuthUsername { get; set; }
    string AuthPassword { get; set; }
    string GetMapURI { get; set; }
    string GetCapabiliesURI { get; set; }
    string GetLegendURI { get; set; }
    /// <summary>
    /// The EPSG code of the coordinate system requested from the service.
    /// </summary>
    int CrsEPSGId { get; set; }
    string WmsVersion { get; set; }
    string Tag { get; }
    bool AlreadyConfigured { get; }
    /// <summary>
    /// A callback the owner assigns so the entry can ask to be removed.
    /// </summary>
    DeleteSelfDelegate DeleteSelf { get; set; }

    bool Active { get; set; }
  }
}
