namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Neigungsklassen von Flächen; die Werte entsprechen ENeigungsklasse (1 bis 5).</summary>
    public enum ENeigungsklasseT
    {
        bis05 = 1,
        groesser16 = 5
    }
}
