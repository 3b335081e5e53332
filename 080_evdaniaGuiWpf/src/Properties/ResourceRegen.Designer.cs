// Strongly typed access to the texts of the measured data and rain series in ResourceRegen.resx (written for the names the code reads).
namespace evdania.Gui.Wpf.Properties
{
    using System.Globalization;
    using System.Resources;

    public class ResourceRegen
    {
        private static ResourceManager resourceMan;

        internal ResourceRegen()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("evdania.Gui.Wpf.Properties.ResourceRegen", typeof(ResourceRegen).Assembly);
                }

                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string DurchflussWert => ResourceManager.GetString("DurchflussWert", Culture);

        public static string Insert2Spalten => ResourceManager.GetString("Insert2Spalten", Culture);

        public static string InsertNegativ => ResourceManager.GetString("InsertNegativ", Culture);

        public static string InsertZahlenformat => ResourceManager.GetString("InsertZahlenformat", Culture);

        public static string RegenreiheWert => ResourceManager.GetString("RegenreiheWert", Culture);

        public static string RegenvorhersageWert => ResourceManager.GetString("RegenvorhersageWert", Culture);

        public static string SteuerungHoeheAbsolutEinheit => ResourceManager.GetString("SteuerungHoeheAbsolutEinheit", Culture);

        public static string SteuerungHoeheRelativEinheit => ResourceManager.GetString("SteuerungHoeheRelativEinheit", Culture);

        public static string TemperaturWert => ResourceManager.GetString("TemperaturWert", Culture);

        public static string WasserstandWert => ResourceManager.GetString("WasserstandWert", Culture);

        public static string Zeitpunkt => ResourceManager.GetString("Zeitpunkt", Culture);

        public static string ZuflussWert => ResourceManager.GetString("ZuflussWert", Culture);
    }
}
