namespace Evdania.Basestructures
{
    using System.IO;
    using Evdania.Util.CompanyData;
    using Evdania.Util.CompanyData.Access;

    /// <summary>
    /// Liefert die Firmendaten für Berichtsköpfe und Exporte: die installierten, sonst die
    /// eingebettete Vorlage.
    /// </summary>
    public static class CompanyDataProvider
    {
        public static CompanyData Read()
        {
            CompanyDataReader reader = new CompanyDataReader();
            return File.Exists(CompanyDataReader.InstalledDataFilePath) ? reader.ReadInstalled() : reader.ReadEmbedded();
        }
    }
}
