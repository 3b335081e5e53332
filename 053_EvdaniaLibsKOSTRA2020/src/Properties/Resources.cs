namespace Evdania.Libs.KOSTRA2020.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für die Meldungen der KOSTRA-Bibliothek (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Libs.KOSTRA2020.Properties.Resources", typeof(Resources).Assembly));

        internal static string ParameterMayNotBeNull => ResourceManager.GetString("ParameterMayNotBeNull");

        internal static string ParameterMussStandardWiederkehrzeitDauerstufeSein => ResourceManager.GetString("ParameterMussStandardWiederkehrzeitDauerstufeSein");

        internal static string RasterfeldKoordinateInvalid => ResourceManager.GetString("RasterfeldKoordinateInvalid");
    }
}
