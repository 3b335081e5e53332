namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Das Modellsystem, wie es die Datenobjekte nach dem Pfad ihrer Modelldatenbank fragen (ExtranSystem).
    /// </summary>
    public interface IExtranSystem
    {
        string ModelDatabaseName { get; }
    }
}
