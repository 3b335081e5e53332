using Evdania.Business.Framework;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Basisklasse für alle Datenaustauschmanager.
    /// </summary>
    public abstract class ExtranManager : ManagerBase
    {
        #region Eigenschaften

        /// <summary>
        /// Gibt das ExtranSystem Objekt zurück bzw. setzt es.
        /// </summary>
        public EvdaniaSystem ExtranSystem
        {
            get
            {
                // On first access a new system is created and registered in the store.
                if (extranSystem == null)
                {
                    Init();
                }
                return extranSystem;
            }
            set
            {
                extranSystem = value;
                if (extranSystem != null)
                {
                    // An object that is already registered keeps its existing key, so the same
                    // system is never entered in the store twice.
                    keyExtranSystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.GetKeyEvdaniaSystem(extranSystem);
                    if (keyExtranSystem == -1)
                    {
                        keyExtranSystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.RegisterEvdaniaSystem(extranSystem);
                    }
                    // The cast fails for any EvdaniaSystem that is not an ExtranSystem, although
                    // the property type allows it.
                    var extranSys = (DataObjects.ExtranSystem)extranSystem;
                    extranSys.KeySystem = keyExtranSystem;
                }
                else
                {
                    keyExtranSystem = -1;
                }
            }
        }

        /// <summary>
        /// Gibt den KeyValue für das ExtranSystem zurück bzw. setzt es.
        /// </summary>
        public int KeyExtranSystem
        {
            get
            {
                return keyExtranSystem;
            }
            set
            {
                // -1 means no system; any other value is looked up in the store without
                // validation.
                keyExtranSystem = value;
                if (keyExtranSystem == -1)
                {
                    extranSystem = null;
                }
                else
                {
                    extranSystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.GetEvdaniaSystem(keyExtranSystem);
                }
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Initialisiert den Manager.
        /// </summary>
        protected void Init()
        {
            // The check uses the key rather than the object, so a manager with a set key never
            // gets a new system even if the object is null.
            if (keyExtranSystem == -1)
            {
                CreateExtranSystem();
            }
        }

        /// <summary>
        /// Erzeugt ein neues ExtranSystem-Objekt.
        /// </summary>
        /// <returns>Der KeyValue des ExtranSystem-Objektes.</returns>
        public int CreateExtranSystem()
        {
            var extranSys = new DataObjects.ExtranSystem();
            extranSystem = extranSys;
            // The key returned by the store is also written into the system itself so that other
            // managers can find the same instance through it.
            keyExtranSystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.RegisterEvdaniaSystem(extranSystem);
            extranSys.KeySystem = keyExtranSystem;
            return keyExtranSystem;
        }
        #endregion

        #region Felder

        /// <summary>
        /// Der Schlüssel für das ExtranSystem
        /// </summary>
        protected int keyExtranSystem = -1;
        /// <summary>
        /// Das EvdaniaSystem-Objekt, das den Datenaustausch repräsentiert.
        /// </summary>
        protected EvdaniaSystem extranSystem;

        #endregion
    }
}
