namespace Evdania.Extran.Database
{
    /// <summary>
    /// Eine Tabelle in der Übersicht einer geöffneten Datenbank: Name, Anzahl der Datensätze und das geöffnete Fenster.
    /// </summary>
    public class TableInfo
    {
        public string Name;
        public object Dialog;
        public int Anzahl;
    }
}
