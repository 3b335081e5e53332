namespace Evdania.ImportExport.Adapters
{
    /// <summary>
    /// Regenschreiber (Stammdaten), wie ihn die Import- und Exportkerne lesen und füllen.
    /// </summary>
    public class RegenschreiberAdapter
    {
        public string Name { get; set; }

        public string Kommentar { get; set; }

        public string Station { get; set; }

        /// <summary>
        /// Koordinatenbezugssystem der Koordinaten.
        /// </summary>
        public string KBS { get; set; }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public double? ZKoordinate { get; set; }
    }
}
