using System.Collections.Generic;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Die Einstellungen einer Vergleichstabelle: die Vergleichsdatenbank (B), die Art der Anzeige, Filter der
    /// Tabelle und der Gruppe sowie Sichtbarkeit und Lage der Spalten.
    /// </summary>
    public class TableVergleichWrapper
    {
        public DatenbankManager dbVergleich;
        public EReportDiffAnzeigeModus eDiffAnzeigeModus;
        /// <summary>Text der Anzeigeart für die Fußzeile.</summary>
        public string anzeigeModus;
        public string gridFilter;
        public bool doFilter;
        public Dictionary<string, bool> colsVisibility;
        public Dictionary<string, int> colsIndex;
        public string gruppenFilter;
        public bool ignoreGruppe;
        public bool ignoreNull;

        public TableVergleichWrapper(DatenbankManager dbVergleich, ReportDiffAnzeigeModus modus, string gridFilter, bool doFilter,
            Dictionary<string, bool> colsVisibility, Dictionary<string, int> colsIndex, string anzeigeModus, string gruppenFilter,
            bool ignoreGruppe = false, bool ignoreNull = false)
        {
            this.dbVergleich = dbVergleich;
            this.eDiffAnzeigeModus = modus == null ? EReportDiffAnzeigeModus.Alles : modus.EnumReportDiffAnzeigeModus;
            this.gridFilter = gridFilter;
            this.doFilter = doFilter;
            this.colsVisibility = colsVisibility ?? new Dictionary<string, bool>();
            this.colsIndex = colsIndex ?? new Dictionary<string, int>();
            this.anzeigeModus = anzeigeModus;
            this.gruppenFilter = gruppenFilter;
            this.ignoreGruppe = ignoreGruppe;
            this.ignoreNull = ignoreNull;
        }
    }
}
