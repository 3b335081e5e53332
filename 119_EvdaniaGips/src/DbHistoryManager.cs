using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// The project's list of result databases loaded at start (081's FrmErgebnisdatenverwaltung); no part held it.
    /// Written from its caller over the data model's GipsAdditionalResultDbLoadConfDO entries of the project set
    /// in <see cref="projekt"/>: list them, switch an entry's load at start on or off, delete one.
    /// </summary>
    public class DbHistoryManager
    {
        /// <summary>The project whose entries are managed.</summary>
        public static GipsProject projekt;

        private static readonly DbHistoryManager instance = new DbHistoryManager();

        public static DbHistoryManager GetInstance()
        {
            return instance;
        }

        public List<GipsAdditionalResultDbLoadConfDO> GetList()
        {
            return projekt.Daten.GetList<GipsAdditionalResultDbLoadConfDO>();
        }

        public void EnableStartupLoadForDb(int id)
        {
            SetShouldLoad(id, true);
        }

        public void DisableStartupLoadForDb(int id)
        {
            SetShouldLoad(id, false);
        }

        public void DeleteStartupLoadEntry(int id)
        {
            if (projekt.Daten.GetById(id) is GipsAdditionalResultDbLoadConfDO entry)
                projekt.Daten.Delete(entry);
        }

        private static void SetShouldLoad(int id, bool shouldLoad)
        {
            if (projekt.Daten.GetById(id) is GipsAdditionalResultDbLoadConfDO entry)
                entry.shouldLoad = shouldLoad;
        }
    }
}
