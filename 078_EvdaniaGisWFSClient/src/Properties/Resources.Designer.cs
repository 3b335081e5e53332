namespace Evdania.Gis.WFSClient.Properties
{
    /// <summary>
    /// Die Texte des WFS-Clients (Meldungen), aus Resources.resx.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Evdania.Gis.WFSClient.Properties.Resources", typeof(Resources).Assembly);

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string WFSNoValidURL => ResourceManager.GetString("WFSNoValidURL", Culture);
        public static string ParseWFSXMLResponseException => ResourceManager.GetString("ParseWFSXMLResponseException", Culture);
        public static string UriFormatException => ResourceManager.GetString("UriFormatException", Culture);
        public static string HttpErrorCode => ResourceManager.GetString("HttpErrorCode", Culture);
        public static string WebResponseFehler => ResourceManager.GetString("WebResponseFehler", Culture);
        public static string WFSNoValidGeometrieAttribut => ResourceManager.GetString("WFSNoValidGeometrieAttribut", Culture);
        public static string FehlerUnbekannterGeometrietyp => ResourceManager.GetString("FehlerUnbekannterGeometrietyp", Culture);
        public static string FehlerBeimLadenDesLayers => ResourceManager.GetString("FehlerBeimLadenDesLayers", Culture);
        public static string FehlerBasemapHinzuKBSFehlt => ResourceManager.GetString("FehlerBasemapHinzuKBSFehlt", Culture);
    }
}
