namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Methode zum Konvertierung des relativen Pfad zu absolut Pfad
    /// </summary>
    /// <param name="databaseDirectory">einstellungsDatei des Datenbankverzeichnis</param>
    /// <param name="relativePath">relatives Dateipfad</param>
    public delegate string GetAbsolutFilePath(string databaseDirectory, string relativePath);
}
