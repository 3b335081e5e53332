namespace Evdania.Util.CompanyData.Access.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff fuer Meldungen der Firmendaten-Bibliothek.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "14.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Liefert den generierten ResourceManager fuer dieses Namespace.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Util.CompanyData.Access.Properties.Resources", typeof(Resources).Assembly));

        internal static string EmbeddedCompanyDataResourceNotFound
        {
            get
            {
                return ResourceManager.GetString("EmbeddedCompanyDataResourceNotFound", global::System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        internal static string CompanyDataFilePathRequired
        {
            get
            {
                return ResourceManager.GetString("CompanyDataFilePathRequired", global::System.Globalization.CultureInfo.CurrentUICulture);
            }
        }

        internal static string CompanyDataRequired
        {
            get
            {
                return ResourceManager.GetString("CompanyDataRequired", global::System.Globalization.CultureInfo.CurrentUICulture);
            }
        }
    }
}
