namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kennzeichnet ein Objekt mit Tabelle (ITabelle), dessen gespeicherte Tabelle zu jeder Zeile einen Kommentar führt;
    /// EvdaniaObjektDO liest die Tabelle dann mit Kommentaren.
    /// </summary>
    public interface ITabelleKommentar
    {
    }
}
