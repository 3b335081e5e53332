namespace Evdania.Basestructures
{
    /// <summary>
    /// Dateifilter der Datei-Dialoge für Modell- und Ergebnisdatenbanken: Modelldatenbanken sind .idbm (SQLite)
    /// und .idbf (Firebird, HE 7), Ergebnisdatenbanken .idbr und .idbf. Die strengen Filter bieten nur die
    /// Datenbankart selbst an, die anderen zusätzlich alle Dateien.
    /// </summary>
    public static class EvdaniaInfo
    {
        private const string AlleDateien = "|Alle Dateien (*.*)|*.*";

        public const string ModelDatabaseFilterStrict = "Modelldatenbank (*.idbm;*.idbf)|*.idbm;*.idbf";

        public const string ModelDatabaseFilter = ModelDatabaseFilterStrict + AlleDateien;

        public const string ModelDatabaseFilterAllowingHe7Alternative =
            "Modelldatenbank (*.idbm)|*.idbm|Modelldatenbank HE 7 (*.idbf)|*.idbf" + AlleDateien;

        public const string ResultDatabaseFilterStrict = "Ergebnisdatenbank (*.idbr;*.idbf)|*.idbr;*.idbf";

        public const string ResultDatabaseFilter = ResultDatabaseFilterStrict + AlleDateien;

        public const string ModelOrResultDatabaseFilter =
            "Modell- und Ergebnisdatenbanken (*.idbm;*.idbr;*.idbf)|*.idbm;*.idbr;*.idbf" + AlleDateien;
    }
}
