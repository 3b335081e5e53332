namespace Evdania.Langzeit.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für die Meldungen der Langzeitstatistik (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Langzeit.Properties.Resources", typeof(Resources).Assembly));

        internal static string KOSTRA2020keineDauernGroesser7Tage => ResourceManager.GetString("KOSTRA2020keineDauernGroesser7Tage");

        internal static string KOSTRAenthaeltFehler => ResourceManager.GetString("KOSTRAenthaeltFehler");

        internal static string KeineGueltigeRasterkoordinate => ResourceManager.GetString("KeineGueltigeRasterkoordinate");

        internal static string RegenreihenPassenNicht => ResourceManager.GetString("RegenreihenPassenNicht");

        internal static string Wiederkehrzeit => ResourceManager.GetString("Wiederkehrzeit");
    }
}
