namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///    Ressourcenverwaltung der Texte des Ergebnisdatenbankmodells (ReportDBModell_resx.resx).
    /// </summary>
    internal partial class ReportDBModell_resx
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.Extran.Data.DataObjects.ReportDBModell_resx", typeof(ReportDBModell_resx).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
