namespace Evdania.Gis.WFSClient.Properties
{
    /// <summary>
    /// Die Texte des WFS-Clients (Meldungen), aus Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Evdania.Gis.WFSClient.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string WFSNoValidURL => ResourceManager.GetString("WFSNoValidURL", Culture);
        internal static string ParseWFSXMLResponseException => ResourceManager.GetString("ParseWFSXMLResponseException", Culture);
        internal static string UriFormatException => ResourceManager.GetString("UriFormatException", Culture);
        internal static string HttpErrorCode => ResourceManager.GetString("HttpErrorCode", Culture);
        internal static string WebResponseFehler => ResourceManager.GetString("WebResponseFehler", Culture);
        internal static string WFSNoValidGeometrieAttribut => ResourceManager.GetString("WFSNoValidGeometrieAttribut", Culture);
        internal static string FehlerUnbekannterGeometrietyp => ResourceManager.GetString("FehlerUnbekannterGeometrietyp", Culture);
        internal static string FehlerBeimLadenDesLayers => ResourceManager.GetString("FehlerBeimLadenDesLayers", Culture);
        internal static string FehlerBasemapHinzuKBSFehlt => ResourceManager.GetString("FehlerBasemapHinzuKBSFehlt", Culture);
    }
}
