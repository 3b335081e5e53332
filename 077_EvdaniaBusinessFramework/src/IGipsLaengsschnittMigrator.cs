namespace Evdania.Business.Framework
{
    /// <summary>
    /// Nimmt eine Längsschnittdatei (.prjcfg) eines Modells in dessen Datenbank auf; das Programm setzt
    /// EvdaniaSystem.GipsLaengsschnittMigrator.
    /// </summary>
    public interface IGipsLaengsschnittMigrator
    {
        void MigrateGipsLaengsschnittFile(EvdaniaSystem system, string path);
    }
}
