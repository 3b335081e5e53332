namespace Evdania.Util.Core.Enums
{
    /// <summary>
    /// Aufzählung der Produkte, für die Berichte und Support-Mails erstellt werden.
    /// </summary>
    public enum E_Produkt
    {
        None = 0,
        HystemExtran = 1,
        Gips = 2,
        FOG = 3,
        Kosim = 4,
        KostraDWD = 5,
        LavalVermessung = 6,
        EditorIncl3DViewer = 7,
        ViewerProduktEvdaNia = 8
    }

    /// <summary>
    /// Abschnitt des Systeminformations-Berichts, in dem ein Bericht erscheint.
    /// </summary>
    public enum E_ReportTyp
    {
        Evdania = 0,
        SW = 1,
        Allgemein = 2
    }
}
