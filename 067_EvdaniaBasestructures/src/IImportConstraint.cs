namespace Evdania.Basestructures
{
    /// <summary>
    /// Ein Objekt, das beim Import nur unter einer Bedingung übernommen wird (FlaecheDO: nicht, wenn es ein
    /// Flurstück nennt und Flurstücke nicht mit importiert werden).
    /// </summary>
    public interface IImportConstraint
    {
        bool ImportAllowed { get; }
    }
}
