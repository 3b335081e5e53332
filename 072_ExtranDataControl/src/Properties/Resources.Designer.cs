namespace Extran.Data.Control.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Extran.Data.Control.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ControlExtDateiExistiertNicht => ResourceManager.GetString("ControlExtDateiExistiertNicht", Culture);

        internal static string ControlRegenreiheFehlt => ResourceManager.GetString("ControlRegenreiheFehlt", Culture);

        internal static string ControlRegenschreiberZuordnungFehlt => ResourceManager.GetString("ControlRegenschreiberZuordnungFehlt", Culture);

        internal static string KeineControlExtDatei => ResourceManager.GetString("KeineControlExtDatei", Culture);

        internal static string SteuerelementPumpeNichtVorhanden => ResourceManager.GetString("SteuerelementPumpeNichtVorhanden", Culture);

        internal static string SteuerelementSchieberDurchflussNichtVorhanden => ResourceManager.GetString("SteuerelementSchieberDurchflussNichtVorhanden", Culture);

        internal static string SteuerelementSchieberNichtVorhanden => ResourceManager.GetString("SteuerelementSchieberNichtVorhanden", Culture);

        internal static string SteuerelementSchieberWasserstand => ResourceManager.GetString("SteuerelementSchieberWasserstand", Culture);

        internal static string SteuerelementWehrNichtVoranden => ResourceManager.GetString("SteuerelementWehrNichtVoranden", Culture);
    }
}
