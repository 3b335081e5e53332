namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Lage eines Wasserstands an einem Bauwerk: oben oder unten.</summary>
    public enum EWasserstandObenUnten
    {
        Oben = 0,
        Unten = 1
    }
}
