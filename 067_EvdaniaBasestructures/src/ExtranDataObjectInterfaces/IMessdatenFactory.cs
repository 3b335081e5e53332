// Fehlte im Quellstand: geschrieben nach den Aufrufern (050 ImportMessdaten, 056 MessdatenFactory).
namespace Evdania.Basestructures.ExtranDataObjectInterfaces
{
    /// <summary>
    /// Erzeugt neue Messdaten und Regenreihen für den Messdatenimport.
    /// </summary>
    public interface IMessdatenFactory
    {
        IMessdatenDO CreateNewMessdatenDo();

        IRegenreiheDO CreateNewRegenreiheDO();
    }
}
