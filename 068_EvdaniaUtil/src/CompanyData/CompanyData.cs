namespace Evdania.Util.CompanyData
{
    /// <summary>
    /// Firmendaten für Berichtsköpfe und Exporte; als XML gelesen und geschrieben von Evdania.Util.CompanyData.Access.
    /// Die Vorlage ist als Ressource "Evdania.Util.CompanyData.company-data.xml" eingebettet.
    /// </summary>
    public class CompanyData
    {
        public string Buero1 { get; set; }
        public string Buero2 { get; set; }
        public string Strasse { get; set; }
        public string Ort { get; set; }
        public string Telefon { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Internet { get; set; }

        /// <summary>
        /// Dateiname des Logos im Firmendaten-Verzeichnis.
        /// </summary>
        public string Firmenlogo { get; set; }
    }
}
