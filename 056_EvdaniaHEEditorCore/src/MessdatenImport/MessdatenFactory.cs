using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.MessdatenImport
{
    /// <summary>
    /// Stellt verschiedene Methoden bereit zum Erzeugen von neuen
    /// Messdaten und neuen zugehörigen Grunddaten.
    /// </summary>
    public class MessdatenFactory : IMessdatenFactory
    {
        /// <summary>
        /// Erzeugt ein neues, leeres IMessdatenDO-Interface.
        /// </summary>
        /// <returns>neues IMessdatenDO-Interface.</returns>
        public IMessdatenDO CreateNewMessdatenDo()
        {
            // Returns a new instance on every call; nothing is cached.
            return new MessdatenDO();
        }

        /// <summary>
        /// Erzeugt ein neues, leeres IRegenreiheDO-Interface.
        /// </summary>
        /// <returns>neues IRegenreiheDO-Interface.</returns>
        public IRegenreiheDO CreateNewRegenreiheDO()
        {
            // A new rain series always starts with the default model station.
            return new RegenreiheDO { Station = RegenreiheDO.DEFAULTMODELLSTATION };
        }
    }
}
