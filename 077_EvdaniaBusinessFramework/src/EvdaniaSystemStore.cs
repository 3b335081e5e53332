using System.Collections.Generic;
using System.Linq;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Verzeichnis der offenen Systeme eines Prozesses; ein System wird unter einem Schlüssel (KeySystem) geführt,
    /// über den andere Programmteile es wiederfinden.
    /// </summary>
    public class EvdaniaSystemStore<T> where T : EvdaniaSystem
    {
        private readonly Dictionary<int, T> systeme = new Dictionary<int, T>();
        private int nextKey = 1;

        public static EvdaniaSystemStore<T> Instance { get; } = new EvdaniaSystemStore<T>();

        private EvdaniaSystemStore()
        {
        }

        /// <summary>Nimmt das System auf und liefert seinen Schlüssel; ein schon geführtes System behält seinen.</summary>
        public int RegisterEvdaniaSystem(T system)
        {
            lock (systeme)
            {
                int key = GetKeyEvdaniaSystem(system);
                if (key == -1)
                {
                    key = nextKey++;
                    systeme.Add(key, system);
                }
                system.KeySystem = key;
                return key;
            }
        }

        public void UnRegisterEvdaniaSystem(int key)
        {
            lock (systeme)
            {
                systeme.Remove(key);
            }
        }

        /// <summary>Das System zum Schlüssel, null ohne Eintrag.</summary>
        public T GetEvdaniaSystem(int key)
        {
            lock (systeme)
            {
                return systeme.TryGetValue(key, out T system) ? system : null;
            }
        }

        /// <summary>Schlüssel des Systems, -1 wenn es nicht geführt wird.</summary>
        public int GetKeyEvdaniaSystem(T system)
        {
            lock (systeme)
            {
                return systeme.Where(kv => kv.Value == system).Select(kv => kv.Key).DefaultIfEmpty(-1).First();
            }
        }
    }
}
