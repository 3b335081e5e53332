using Evdania.Extran.Database;
using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Klasse zur Erweiterung von Business Entities. 
    /// Die Daten der Erweiterung sind in der Datenbanktabelle der 
    /// Basisklasse gespeichert.
    /// </summary>
    public abstract class ExtensionObject : BaseEntity, IDisposable, IValidateObject
    {
        private BusinessEntity m_Entity;
        protected EvdaniaSystem evdaniaSystem;

        /// <summary>
        /// Die Businessentity, in deren Kontext das Erweiterungsobjekt
        /// gültig ist
        /// </summary>
        public BusinessEntity Entity
        {
            get
            {
                return m_Entity;
            }
        }
        
        /// <summary>
        /// Initialisierung der Erweiterung. Erst jetzt ist bekannt, für welches
        /// Objekt die Erweiterung zuständig ist.
        /// </summary>
        /// <param name="entity"></param>
        public ExtensionObject(BusinessEntity entity)
        {
            // Adding the extension to the entity must come first, because the system object is
            // read from the entity just after.
            m_Entity = entity;
            entity.AddExtension(this);
            evdaniaSystem = m_Entity.EvdaniaSystem;
        }

        /// <summary>
        /// With this constructor no entity is set. Every member that reads the entity fails until
        /// one is assigned through Id.
        /// </summary>
        public ExtensionObject()
        {
        }

        /// <summary>
        /// Die Erweiterung wird zerstört
        /// </summary>
        public void Dispose()
        {
            // Dispose only removes the extension from its entity's list.
            m_Entity.Extensions.Remove(this);
        }

        #region Convenience Functions
        /// <summary>
        /// Den Verweis auf ein anderes BusinessEntity-Objekt setzen
        /// Der Name des Objekts wird automatisch ermittelt.
        /// </summary>
        /// <typeparam name="T">Typ des referenzierten Objekts</typeparam>
        /// <param name="refVariable">Eigentliche Variable die den Verweis auf das Objekt hält</param>
        /// <param name="nameVariable">Variable zur Speicherung des Namens beim Speichern der Modelldaten</param>
        /// <param name="neu">Das neue zu verknüpfende Objekt</param>
        public void SetReference<T>(ref T refVariable, ref string nameVariable, T neu)
            where T : BusinessEntity
        {
            m_Entity.SetReference<T>(ref refVariable, ref nameVariable, neu);
        }


        /// <summary>
        /// Den Verweis auf ein anderes BusinessEntity-Objekt setzen
        /// Wird das Objekt übergeben, wird der Name gesetzt. Die Verknüpfung
        /// wird erst
        /// zur Laufzeit aufgelöst.
        /// </summary>
        /// <typeparam name="T">Typ des referenzierten Objekts</typeparam>
        /// <param name="refVariable">Eigentliche Variable die den Verweis auf das Objekt hält</param>
        /// <param name="name">Zu setzender Objektname</param>
        public virtual void SetReferenceName<T>(ref T refVariable, string name)
            where T : BusinessEntity
        {
            m_Entity.SetReferenceName<T>(ref refVariable, name);
        }
        #endregion
        /// <summary>
        /// Der numerische Schlüssel dieses Objekts. Er ist identisch
        /// mit der ID des Basisobjekts.
        /// 
        /// Wird die Id durch Setzen geändert, wird versucht, ein neues
        /// Basisobjekt mit der eingetragenen ID zu suchen. 
        /// </summary>
        [DBModel("int")]
        [ResultOutput("int")]
        public override int Id
        {
            get
            {
                return m_Entity.Id;
            }
            set
            {
                // Changing the Id moves the extension to the entity with that id. If no such
                // entity exists, m_Entity stays null and later reads of the entity fail.
                if (m_Entity == null || m_Entity.Id != value)
                {
                    // The old entity is kept so the extension can be removed from it once the new
                    // one is found.
                    var alt = m_Entity;
                    m_Entity = (alt?.EvdaniaSystem ?? evdaniaSystem).GetById<BusinessEntity>(value);
                    alt?.Extensions.Remove(this);
                    if (m_Entity != null)
                        m_Entity.Extensions.Add(this);
                }
            }
        }


        /// <summary>
        /// Der Name des Objekts (muss nicht eindeutig sein)
        /// </summary>
        public string Name
        {
            get
            {
                return m_Entity.Name;
            }
        }

        /// <summary>
        /// Das Systemobjekt, in dem das Objekt erzeugt wurde.
        /// Hier muss das Systemobjekt vom Entity-Objekt eingestellt sein.
        /// </summary>
        public EvdaniaSystem EvdaniaSystem
        {
            get
            {
                return m_Entity.EvdaniaSystem;
            }
            // Setting this has no effect. The system always comes from the entity.
            set
            {
            }
        }

        public BusinessEntity? ValidationEntity
        {
            get
            {
                return this.Entity;
            }
        }

        public bool IgnoresValidationOfProperty(string property)
        {
            return false;
        }

        public override void ExportToModelDB(DirectDatabase db)
        {
            // An extension that is not attached to any entity is not exported.
            if (m_Entity == null)
                return;
            base.ExportToModelDB(db);
        }
    }
}
