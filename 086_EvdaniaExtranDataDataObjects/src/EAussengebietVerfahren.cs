namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Berechnungsverfahren eines Außengebiets.</summary>
    public enum EAussengebietVerfahren
    {
        SCS = 0,
        Tabelle = 1
    }
}
