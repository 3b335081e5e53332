namespace Evdania.Langzeit.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für die Meldungen von lz-result (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Langzeit.Properties.Resources", typeof(Resources).Assembly));

        internal static string Demoversion => ResourceManager.GetString("Demoversion");

        internal static string ErgebnisWrongExtension => ResourceManager.GetString("ErgebnisWrongExtension");

        internal static string FehlerLizenzInitialisierung => ResourceManager.GetString("FehlerLizenzInitialisierung");

        internal static string Framework => ResourceManager.GetString("Framework");

        internal static string Help => ResourceManager.GetString("Help");

        internal static string LZErgebnisNichtVorhanden => ResourceManager.GetString("LZErgebnisNichtVorhanden");

        internal static string LzParamRegenreiheNichtGesetzt => ResourceManager.GetString("LzParamRegenreiheNichtGesetzt");

        internal static string ModelIdbfNotExist => ResourceManager.GetString("ModelIdbfNotExist");

        internal static string NoLzPar => ResourceManager.GetString("NoLzPar");

        internal static string NoModelIdbf => ResourceManager.GetString("NoModelIdbf");

        internal static string NoResultIdbf => ResourceManager.GetString("NoResultIdbf");

        internal static string WrongLzPar => ResourceManager.GetString("WrongLzPar");

        internal static string WrongOkPar => ResourceManager.GetString("WrongOkPar");
    }
}
