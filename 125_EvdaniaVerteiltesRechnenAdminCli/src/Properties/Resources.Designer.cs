namespace Evdania.VerteiltesRechnen.AdminClient.Properties
{
    /// <summary>
    /// The admin program's texts, read from Resources.resx.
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
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.VerteiltesRechnen.AdminClient.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string CalcServiceDirectory => ResourceManager.GetString("CalcServiceDirectory", Culture);
        internal static string ControlProgramDirectory => ResourceManager.GetString("ControlProgramDirectory", Culture);
        internal static string DirectoryDoesntContain => ResourceManager.GetString("DirectoryDoesntContain", Culture);
        internal static string DirectoryNotExists => ResourceManager.GetString("DirectoryNotExists", Culture);
        internal static string DirectoryOnNetworkPath => ResourceManager.GetString("DirectoryOnNetworkPath", Culture);
        internal static string DistServiceDirectory => ResourceManager.GetString("DistServiceDirectory", Culture);
        internal static string EinstellungenGespeichert => ResourceManager.GetString("EinstellungenGespeichert", Culture);
        internal static string He7Programdirectory => ResourceManager.GetString("He7Programdirectory", Culture);
        internal static string HelpFile => ResourceManager.GetString("HelpFile", Culture);
        internal static string NotLicencedStartAssi => ResourceManager.GetString("NotLicencedStartAssi", Culture);
        internal static string Notwendig => ResourceManager.GetString("Notwendig", Culture);
        internal static string Portnummern => ResourceManager.GetString("Portnummern", Culture);
        internal static string PortsGleich => ResourceManager.GetString("PortsGleich", Culture);
        internal static string VerzeichnisseGleich => ResourceManager.GetString("VerzeichnisseGleich", Culture);
        internal static string msgSave => ResourceManager.GetString("msgSave", Culture);
    }
}
