// Written for the build from its user (081's result database management dialog FrmErgebnisdatenverwaltung): the
// manager of the project's list of result databases to load at start (086's GipsAdditionalResultDbLoadConfDO
// records in the project's model), which no part held. The dialog sets the project, lists the entries, switches an
// entry's loading at start on or off and removes an entry.
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    internal class DbHistoryManager
    {
        /// <summary>The project whose entries are managed.</summary>
        public static GipsProject projekt;

        private static DbHistoryManager instance;

        public static DbHistoryManager GetInstance()
        {
            return instance ?? (instance = new DbHistoryManager());
        }

        public List<GipsAdditionalResultDbLoadConfDO> GetList()
        {
            return projekt?.Daten == null
                ? new List<GipsAdditionalResultDbLoadConfDO>()
                : projekt.Daten.GetList<GipsAdditionalResultDbLoadConfDO>(entry => !entry.IsDeleted());
        }

        public void EnableStartupLoadForDb(int id)
        {
            SetStartupLoad(id, true);
        }

        public void DisableStartupLoadForDb(int id)
        {
            SetStartupLoad(id, false);
        }

        public void DeleteStartupLoadEntry(int id)
        {
            var entry = projekt?.Daten?.GetById<GipsAdditionalResultDbLoadConfDO>(id);
            if (entry != null)
                projekt.Daten.Delete(entry);
        }

        private static void SetStartupLoad(int id, bool shouldLoad)
        {
            var entry = projekt?.Daten?.GetById<GipsAdditionalResultDbLoadConfDO>(id);
            if (entry != null)
                entry.shouldLoad = shouldLoad;
        }
    }
}
