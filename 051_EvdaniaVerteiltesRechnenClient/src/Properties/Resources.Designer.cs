namespace Evdania.VerteiltesRechnen.Client.Properties
{
    /// <summary>
    /// The client's texts, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.VerteiltesRechnen.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string dateiFehlt => ResourceManager.GetString("dateiFehlt", Culture);
        internal static string errorNoModelDatabase => ResourceManager.GetString("errorNoModelDatabase", Culture);
        internal static string frageMaschineNeustarten => ResourceManager.GetString("frageMaschineNeustarten", Culture);
        internal static string msgCopyFiles => ResourceManager.GetString("msgCopyFiles", Culture);
        internal static string msgCopyFilesUnsuccessful => ResourceManager.GetString("msgCopyFilesUnsuccessful", Culture);
        internal static string msgJobNotFound => ResourceManager.GetString("msgJobNotFound", Culture);
        internal static string msgKeinControlPar => ResourceManager.GetString("msgKeinControlPar", Culture);
        internal static string msgKeinParametersatz => ResourceManager.GetString("msgKeinParametersatz", Culture);
        internal static string msgModelldatenbankLesen => ResourceManager.GetString("msgModelldatenbankLesen", Culture);
        internal static string notOwner => ResourceManager.GetString("notOwner", Culture);
    }
}
