namespace Evdania.Gips.Core
{
    /// <summary>
    /// Ein Eintrag (Schacht oder Haltung) eines Strangs mit altem und neuem Namen.
    /// </summary>
    public interface IStrangObjekt
    {
        bool IsKnoten { get; set; }
        string TypName { get; set; }
        string Name { get; set; }
        string NeuerName { get; set; }
        string AlterName { get; set; }
        bool Ok { get; set; }
        string Message { get; set; }
    }
}
