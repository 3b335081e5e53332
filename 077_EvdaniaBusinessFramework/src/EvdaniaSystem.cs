/*
 * Holds an in-memory model of business entities indexed by id, by name, by unique property value
 * and by runtime type count, and moves that model to and from a model database and a report
 * database. Entities enter through Add, AddNew, AddCopy or AddByMerge. They leave through Delete,
 * which also updates the name index, clears references and fills the pending-deletion lists that
 * DoModelDatabase and DoReportDatabase write out. Loading runs OpenModelDatabase, which checks the
 * stored schema version and may back up the file. It then runs FillFromModelDatabase, which
 * upgrades older schemas, builds entities, converts and validates, and finally CloseModelDatabase,
 * which writes row counts, next id and project name before committing. Validation and rename
 * checks are switched off around bulk operations and back on before a final ValidateAll.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Reflection;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework.Properties;
using Evdania.Extran.Database;
using Evdania.IO;

namespace Evdania.Business.Framework
{
    public abstract partial class EvdaniaSystem : IDisposable,
                                       Evdania.Basestructures.ExtranDataObjectInterfaces.IEvdaniaSystemBase
    {
        /// <summary>
        /// Schema versions written into new databases and compared with opened ones. A database
        /// with a lower value is upgraded on load; one with a higher value leads to the
        /// newer-version error or warning in OpenModelDatabase.
        /// </summary>
        private static readonly int DBVersion       = 8906; // 8.9.6
        private static readonly int DBVersionReport = 8909; // 8.9.9

		/// <summary>
		/// Mode flags that the IsGips and IsFogPro setters keep in step with the validator. Setting
		/// the fields directly would leave the validator with the old value.
		/// </summary>
		private bool m_bIsGips;
        private bool m_isFogPro;
        /// <summary>
        /// Program version text read from the opened model database. OldProgramVersion parses it,
        /// and FillFromDatabase fills it from the database only while it is still empty.
        /// </summary>
        private string m_strOldProgramVersion = string.Empty;

        /// <summary>
        /// Klasse contains all objekts with the corrsponding ID (key)
        /// </summary>
        protected   System.Collections.Generic.Dictionary<int, IBusinessEntity> idEntity
            = new System.Collections.Generic.Dictionary<int, IBusinessEntity>();

        /// <summary>
        /// Entities that already had a database row and were deleted with removeReferences true.
        /// DoModelDatabase and DoReportDatabase export them after the live entities;
        /// DoModelDatabase and SetAllCreated empty the list.
        /// </summary>
        private     System.Collections.Generic.List<IBusinessEntity> deletedEntities
            = new System.Collections.Generic.List<IBusinessEntity>();
        /// <summary>
        /// Stored entities deleted with removeReferences false. They are exported before the live
        /// entities and are cleared together with deletedEntities after a model export.
        /// </summary>
        private     System.Collections.Generic.List<IBusinessEntity> convertedDeletedEntities
            = new System.Collections.Generic.List<IBusinessEntity>();
        /// <summary>
        /// Entities restored by UnDelete since the last PrepareUndelete. ProcessUndeletedEntities
        /// rechecks references, validates and marks each one modified.
        /// </summary>
        protected   System.Collections.Generic.List<IBusinessEntity> unDeletedEntities
            = new System.Collections.Generic.List<IBusinessEntity>();
        /// <summary>
        /// Counts the ids that InternalAddEntity reassigned because another entity already held
        /// them. It is reset to zero at the start of each OpenModelDatabase.
        /// </summary>
        private int anzahlDoppelteId;

        /// <summary>
        /// Klasse contains all objekts with the corresponding name (key)
        /// </summary>
        protected   System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IBusinessEntity>> idEntityName
            = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IBusinessEntity>>();

        /// <summary>
        /// Klasse contains all objekts with the corresponding unique property (key)
        /// </summary>
        protected   System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IBusinessEntity>> uniqueProperty
            = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IBusinessEntity>>();

        /// <summary>
        /// Number of live entities per runtime type FullName, kept by AddCount and MinusCount.
        /// GetCountFast reads it without enumerating, but only for the exact type, because
        /// subclasses are counted under their own names.
        /// </summary>
        protected   System.Collections.Generic.Dictionary<string, int> countByType 
            = new System.Collections.Generic.Dictionary<string,int>();

        /// <summary>
        /// Backend chosen at construction. Both DirectDatabase objects start with it, and the
        /// parameterless ChangeModelDatabase reuses it.
        /// </summary>
        protected readonly EnumDbManagerType m_dbManagerType;
        /// <summary>
        /// Either database reference may be replaced by an attached instance or set to null by the
        /// Disconnect, Detach and CloseSimpleModelDatabase methods. For that reason several methods
        /// here check for null first.
        /// </summary>
        private DirectDatabase reportdatenbank;
        private DirectDatabase modelldatenbank;

        private Validator m_Validator;
        private string programmVersion;
        private string projektbezeichnung = string.Empty;
        /// <summary>
        /// Counter behind GetNextId. It starts at 1, so the first id handed out is 2.
        /// FillFromModelDatabase overwrites it with the stored NextId, Add raises it to the largest
        /// id seen, and FinalModelDatabase writes it back.
        /// </summary>
        private int nextId = 1;
        public static string HoehenbezugssystemGlobal;
        public abstract string Hoehenbezugssystem { get; set; }
        /// <summary>
        /// When true, name lookups strip trailing whitespace from the requested name before using
        /// it as a key. Stored keys are not trimmed, so a request for "Knoten " finds an entity
        /// stored under "Knoten".
        /// </summary>
        private bool m_TrimEnd = true;
        private bool m_FromModelDatabase;
        private bool activeGrobnetztool;
        /// <summary>
        /// Program row of the model database, written by WriteProgrammInfoModelDB and partly filled
        /// from an attached report database by AttachReportDatabase. Its Programm value selects the
        /// entry that FinalReportDatabase updates.
        /// </summary>
        private ProgrammInfo programInfo = new ProgrammInfo();

        public int? dbVersionOld;

        public static IGipsLaengsschnittMigrator GipsLaengsschnittMigrator { get; set; }

        public EnumDbManagerType DbManagerType => m_dbManagerType;

        public bool IsGips
        {
            // The setter below forwards the flag to the validator, which the constructor created
            // while both flags still had their default false.
            get { return m_bIsGips; }
            set
            {
                m_bIsGips = value;
                Validator.IsGips = value;
            }
        }

        public bool IsFogPro
        {
            get { return m_isFogPro; }
            set
            {
                m_isFogPro = value;
                Validator.IsFogPro = value;
            }
        }

        public bool GipsKlassenGeladen()
        {
            // True only when more than one entity implements IGipsDataModelObject, so a single
            // such entity gives false. Every call walks all entities.
            return EntityList.Select(ent => ent.Value).Where(ent => ent is IGipsDataModelObject).Count() > 1;
        }

        /// <summary>
        /// Read from the environment on each access. Any non-empty value makes GetExtensionTables
        /// record an unreadable table as a validation error and set HasDbError instead of
        /// rethrowing the DbException.
        /// </summary>
        public bool IgnoreDBError => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("IgnoreDBError"));

        public bool HasDbError { get; private set; }

        public Version OldProgramVersion
        {
            get
            {
                // Only the first two dot-separated parts are used: "8.9.6" gives 8.9. An empty
                // string has one part and falls back to 7.1, and a non-numeric part such as "x.2"
                // also ends at 7.1 because the parse exception is swallowed.
                var splitted = m_strOldProgramVersion.Split('.');
                Version result = new Version(7, 1);
                try
                {
                    if (splitted.Length > 1)
                    {
                        int major = int.Parse(splitted[0]);
                        int minor = int.Parse(splitted[1]);
                        result = new Version(major, minor);
                    }
                }
                catch
                {
                }

                return result;
            }
            set
            {
                // Stores major, minor and build joined by dots, the form that the getter later
                // splits again.
                m_strOldProgramVersion = string.Format("{0}.{1}.{2}", value.Major, value.Minor, value.Build);
            }
        }

        public static int InfoReportDBVersion => DBVersionReport;

        public static int InfoModellDBVersion => DBVersion;

        /// <summary>
        /// Shared by every instance; questions, warnings and errors in the open, update and convert
        /// paths go through it. The default writes to the console, and callers can replace it.
        /// </summary>
        public static IMessageReceiver MessageReceiver { get; set; } = new ConsoleMessageReceiver();

        public delegate void EntityListChangedEventHandler(object sender, int id);

        public delegate void ImportStartetEventHandler(object sender);

        public delegate void ImportBeendetEventHandler(object sender, bool keepview = false);

        public delegate void PasteStartetEventHandler(object sender);

        public delegate void PasteBeendetEventHandler(object sender, bool keepview = false);

        public delegate void DeleteEventHandler(System.Collections.Generic.List<IBusinessEntity> list);

        public delegate object GetDialogFunction(BusinessEntity obj);

        public delegate void ShowFormObjectFunction(object obj);

        public delegate object ShowFunction(BusinessEntity obj);

        public delegate bool ShowModalFunction(BusinessEntity obj);

        public delegate void ShowTableFunction(Type type);

        public delegate void ShowTableSelectFunction(Type type, string name);

        public delegate System.Collections.Generic.List<EnumWithName> GetFunction(string nameEnum, bool withEmpty);

        public delegate object GetViewFunction();

        public GetDialogFunction GetObjectDialogFunction;
        public ShowFormObjectFunction ShowFormObjektDialogFunction;
        public ShowFunction ShowObjectDialogFunction;
        public ShowModalFunction ShowObjectModalDialogFunction;
        public ShowTableFunction ShowObjectTableFunction;
        public ShowTableSelectFunction ShowObjectTableSelectFunction;
        public ShowFunction ShowObjectTableHelpFunction;
        public GetFunction GetEnumListeFunction;
        public GetViewFunction GetView;

        /// <summary>
        /// Methode returns a DBAttribute Info about Programm
        /// </summary>
        [ResultOutput("Evdania$ProgInfo")]
        [DBModel("Evdania$ProgInfo")]
		private class ProgrammInfo : DatabaseEntity
		{
		    public ProgrammInfo()
		    {
		        // Stamps the model schema version. WriteProgrammInfo overwrites it with the report
		        // version for report rows.
		        DBVersion = EvdaniaSystem.DBVersion;
		    }

            [ResultOutput(30)]
            [DBModel(30)]
			public string Programm { get; set; }

            [ResultOutput(20)]
            [DBModel(20)]
            public string Version { get; set; }

			[ResultOutput("double")]
            [DBModel("double")]
			public double Rechenzeit { get; set; }

            [ResultOutput("int")]
            [DBModel("int")]
            public int DBVersion { get; set; }

            [ResultOutput(80)]
            [DBModel(80)]
            public string Projekt { get; set; }

            [ResultOutput("int")]
            [DBModel("int")]
            public int NextId { get; set; }

            [ResultOutput("DateTime")]
            [DBModel("DateTime")]
            public DateTime LastModified { get; set; }

            [ResultOutput("int")]
            [DBModel("int")]
            public int NextRunningId { get; set; }
		}

        /// <summary>
        /// One-column helper table. CreateModelDatabase and CreateReportDatabase each export a
        /// single instance with X = 1 into a newly created database.
        /// </summary>
        [ResultOutput("Evdania$Dual")]
        [DBModel("Evdania$Dual")]
        private class Dual : DatabaseEntity
        {
            [ResultOutput("int")]
            [DBModel("int")]
            public int X { get; set; }
        }

        /// <summary>
        /// Delegates to the main constructor with DirectDatabase's default manager type.
        /// </summary>
        protected EvdaniaSystem() : this(DirectDatabase.DefaultDbManagerType)
        {
        }

        protected EvdaniaSystem(EnumDbManagerType dbManagerType)
        {
            // The validator is created while both mode flags are still false; the IsGips and
            // IsFogPro setters update it later. The two database objects share one backend and
            // stay unopened until OpenModelDatabase, CreateModelDatabase or the report methods use
            // them.
            m_Validator = new Validator(m_bIsGips, m_isFogPro);
            m_dbManagerType = dbManagerType;
            reportdatenbank = new DirectDatabase(dbManagerType);
            modelldatenbank = new DirectDatabase(dbManagerType);
        }

        /// <summary>
        /// Destructor;
        /// the destructor provides also the calls to the destructors of base classes
        /// </summary>
        ~EvdaniaSystem()
        {
            // Runs the same path as an explicit Dispose, which calls Close and logs any exception
            // instead of letting it escape.
            Dispose();
        }

        public string ProgrammVersion
        {
            get { return programmVersion; }
            set { programmVersion = value; }
        }

        public string Projektbezeichnung
        {
            get { return projektbezeichnung; }
            set { projektbezeichnung = value; }
        }

        public int GetNextId()
        {
            // Increments first and then reads, so with nextId at 1 the id returned is 2. Add and
            // InternalAddEntity rely on this counter staying above every id in use.
            Interlocked.Increment(ref nextId);
            return nextId;
        }

        public bool FromModelDatabase => m_FromModelDatabase;

        public bool TrimEnd
        {
            get { return m_TrimEnd; }
            set { m_TrimEnd = value; }
        }

        public event EntityListChangedEventHandler AddingEntity;
        public event EntityListChangedEventHandler DeletingEntity;
        public event EntityListChangedEventHandler DeletedEntity;

        public event ImportStartetEventHandler ImportStartet;
        public event ImportBeendetEventHandler ImportBeendet;
        public event PasteStartetEventHandler PasteStarted;
        public event PasteBeendetEventHandler PasteBeendet;

        public event DeleteEventHandler EntitiesDeleted;

        public event EventHandler AnzeigeAktualisieren;

        public void NotifyImportStartet()
        {
            // Each Notify method raises its event only when a handler is attached. keepview is
            // handed unchanged to the ImportBeendet and PasteBeendet handlers.
            ImportStartet?.Invoke(this);
        }

        public void NotifyImportBeendet(bool keepview = false)
        {
            ImportBeendet?.Invoke(this, keepview);
        }

        public void NotifyPasteStartet()
        {
            PasteStarted?.Invoke(this);
        }

        public void NotifyPasteBeendet(bool keepview = false)
        {
            PasteBeendet?.Invoke(this, keepview);
        }

        public void NotifyAnzeigeAktualisieren()
        {
            AnzeigeAktualisieren?.Invoke(this, null);
        }

        public void NotifyEntitiesDeleted(System.Collections.Generic.List<IBusinessEntity> liste)
        {
            // A null list raises nothing.
            if (liste != null)
            {
                EntitiesDeleted?.Invoke(liste);
            }
        }

        public void NotifyAddingEntity(int entityId, object sender)
        {
            // The database is flagged as changed before AddingEntity is raised, so every add
            // counts, including those made while loading. LoadModelDatabase and
            // FillFromModelDatabase later restore the flag from m_ChangedWhileOpening.
            modelldatenbank.HasChanged = true;
            AddingEntity?.Invoke(sender, entityId);
        }

        public void NotifyAddingEntity(int entityId)
        {
            NotifyAddingEntity(entityId, this);
        }

        protected void NotifyDeletingEntity(IBusinessEntity entity)
        {
            NotifyDeletingEntity(entity, this);
        }

        protected void NotifyDeletingEntity(IBusinessEntity entity, object sender)
        {
            // Marks the entity modified, then raises DeletingEntity with its id while the entity
            // is still in the id index.
            entity?.SetModified();
            DeletingEntity?.Invoke(sender, entity.Id);
        }

        protected void NotifyDeletedEntity(IBusinessEntity entity, object sender)
        {
            // Raised at the end of Delete, after the entity has left all indexes and has been
            // marked deleted.
            DeletedEntity?.Invoke(sender, entity.Id);
        }

        protected void NotifyDeletedEntity(IBusinessEntity entity)
        {
            NotifyDeletedEntity(entity, this);
        }

        /// <summary>
        /// Adds an object "entity" to the System (without freshly generated Id (only for undelete))
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="sender"></param>
        public void Add(IBusinessEntity entity, object sender)
        {
            // A negative id means none was assigned yet, so a fresh one is drawn. An existing id
            // is kept, so a loaded or restored entity keeps its old id.
            if (entity.Id < 0)
            {
                entity.Id = GetNextId();
            }

            // Raises the counter to the largest id seen so that later ids don't collide. Adding an
            // entity with id 500 while nextId is 10 sets nextId to 500, and the next GetNextId
            // returns 501.
            if (entity.Id > nextId)
            {
                nextId = entity.Id;
            }

            // Unlike AddNew and AddCopy, this path doesn't put the entity into the name index.
            InternalAddEntity(entity);

            AddCount(entity);
            NotifyAddingEntity(entity.Id, sender);
        }

        private void InternalAddEntity(IBusinessEntity entity)
        {
            try
            {
                // A duplicate id makes Dictionary.Add throw ArgumentException. The entity is then
                // logged with both class names, gets a fresh id and counts toward
                // AnzahlDoppelteId, so a caller holding the old id sees it change.
                idEntity.Add(entity.Id, entity);
            }
            catch (ArgumentException)
            {
                IBusinessEntity other = idEntity[entity.Id];
                Logger.Log.Message($"Duplicate ID {entity.Id} Class {entity.GetType().Name} ({entity.Name}) and {other.GetType().Name} ({other.Name})");
                entity.Id = GetNextId();
                idEntity.Add(entity.Id, entity);

                anzahlDoppelteId++;
            }
        }

        public void Add(IBusinessEntity entity)
        {
            Add(entity, this);
        }

        public void AddCopy(IBusinessEntity entity)
        {
            // A non-negative id is kept, so a copy that carries an id already in use is renumbered
            // by InternalAddEntity rather than rejected.
            if (entity.Id < 0)
            {
                entity.Id = GetNextId();
            }

            InternalAddEntity(entity);
            AddEntityName(entity);

            AddCount(entity);
            NotifyAddingEntity(entity.Id);
        }

        public void AddNew(IBusinessEntity entity)
        {
            // Takes ownership and always assigns a fresh id, discarding any previous one. The
            // entity is indexed by id and name before SetCreated is called, and the type count and
            // the AddingEntity event follow.
            entity.EvdaniaSystem = this;
            entity.Id = GetNextId();

            InternalAddEntity(entity);
            AddEntityName(entity);

            entity.SetCreated();

            AddCount(entity);
            NotifyAddingEntity(entity.Id);
        }

        public void TryAddNew(object entity)
        {
            // Objects that aren't IBusinessEntity are ignored without error.
            if (entity is IBusinessEntity)
            {
                AddNew((IBusinessEntity)entity);
            }
        }

        private void AddCount(IBusinessEntity entity)
        {
            // Keyed by the runtime type's FullName, so each subclass has its own counter.
            string typeName = entity.GetType().FullName;
            int count = 0;
            if (countByType.TryGetValue(typeName, out count))
            {
                count++;
            }
            else
            {
                count = 1;
            }

            countByType[typeName] = count;
        }

        private void MinusCount(IBusinessEntity entity)
        {
            string typeName = entity.GetType().FullName;
            int count = 0;
            // A type that was never counted is stored as 0 instead of going negative. A count of 1
            // becomes 0, and a missing entry also ends as 0.
            if (countByType.TryGetValue(typeName, out count))
            {
                count--;
            }
            
            if (count < 0)
            {
                count = 0;
            }
            countByType[typeName] = count;
        }

        /// <summary>
        /// Fills ziel with clones of this system's entities, each added through AddNew so that it
        /// receives a new id in ziel. Validation and rename checks are off on both systems while
        /// cloning. ziel's validation stays off until the final ziel.ValidateAll turns it back on.
        /// </summary>
        public void CopySystem(EvdaniaSystem ziel)
        {
            // Clone all Objects of current system to ziel
            ziel.doValidation = false;
            this.doValidation = false;
            this.doRenameCheck = false;
            ziel.doRenameCheck = false;

            foreach (var entety in idEntity)
            {
                var quelle  = entety.Value as BusinessEntity;
                // Entities of these five types, matched by simple type name, are not copied.
                if (quelle.GetType().Name != "MetagruppenzuordnungDO"
                    && quelle.GetType().Name != "GruppenzuordnungDO"
                    && quelle.GetType().Name != "BauwerkKanteDO"
                    && quelle.GetType().Name != "BauwerkKnotenDO"
                    && quelle.GetType().Name != "BauwerkVorgaengerNachfolgerDO")
                {
                    var ziel1   = quelle.Clone(ziel);
                    ziel.AddNew(ziel1);
                }
            }

            this.doValidation       = true;
            this.doRenameCheck      = true;
            ziel.doRenameCheck      = true;

            try
            {
                // Copies the database name only when ziel has none. Any exception while reading or
                // setting it is swallowed, for example when ziel has no model database object.
                if (string.IsNullOrEmpty(ziel.ModelDatabase.DatabaseName))
                {
                    ziel.ModelDatabase.DatabaseName = ModelDatabase.DatabaseName;
                }
            }
            catch (Exception)
            {
            }

            ziel.ValidateAll();
            ziel.ModelDatabaseName = ModelDatabaseName;
            ziel.Projektbezeichnung = Projektbezeichnung;

        }

        public void AddByMerge(IBusinessEntity entity)
        {
            // The source system and the old id are saved before both are reassigned, because
            // Validator.Merge needs them to carry over the entity's validation entries. The entity
            // must therefore still belong to a system when this is called.
            EvdaniaSystem lastEvdaniaSystem = entity.EvdaniaSystem;
            int lastObjectId = entity.Id;

            entity.EvdaniaSystem = this;
            entity.Id = GetNextId();
            // Uses idEntity.Add directly; the id has just come from GetNextId.
            idEntity.Add(entity.Id, entity);
            //Namensliste erweitern
            AddEntityName(entity);

            entity.SetCreated();

            AddCount(entity);
            NotifyAddingEntity(entity.Id);

            //Validator des jeweiligen Systems erweitern
            this.Validator.Merge(lastEvdaniaSystem.Validator, lastObjectId, entity);
        }

        public T CreateEntity<T>() where T : BusinessEntity
        {
            // Add assigns an id only when the created entity's id is negative. The entity is
            // added, and AddingEntity raised, before its owner is set to this system.
            T entity = EvdaniaEntityFactory.Create<T>();
            Add(entity);
            entity.EvdaniaSystem = this;
            return entity;
        }

        public void ChangeName(IBusinessEntity entity, string nameNeu)
        {
            // Moves an entity between name-index buckets. It must run while entity.Name still
            // holds the old name, because that value selects the bucket to remove from; an emptied
            // bucket is dropped. Renaming to the current name returns at once.
            if (nameNeu != null && nameNeu.Equals(entity.Name))
            {
                return;
            }

            System.Collections.Generic.List<IBusinessEntity> liste;
            if (idEntityName.TryGetValue(entity.Name, out liste))
            {
                liste.Remove(entity);
                if (liste.Count == 0)
                {
                    idEntityName.Remove(entity.Name);
                }
            }

            // When nameNeu has no bucket, TryGetValue leaves liste null, so a new list is created
            // for it.
            if (idEntityName.TryGetValue(nameNeu, out liste))
            {
                liste.Add(entity);
                idEntityName[nameNeu] = liste;
            }
            else
            {
                if (liste == null)
                {
                    liste = new System.Collections.Generic.List<IBusinessEntity>();
                }
                liste.Add(entity);
                idEntityName.Add(nameNeu, liste);
            }
        }

        private void AddEntityName(IBusinessEntity entity)
        {
            System.Collections.Generic.List<IBusinessEntity> liste;
            // Adds the entity to the bucket for its current name only if it isn't already there,
            // so repeated calls from AddNew, AddCopy or UnDelete don't create duplicate entries.
            if (idEntityName.TryGetValue(entity.Name, out liste))
            {
                if (!liste.Contains(entity))
                {
                    liste.Add(entity);
                }

                idEntityName[entity.Name] = liste;
            }
            else
            {
                if (liste == null)
                {
                    liste = new System.Collections.Generic.List<IBusinessEntity>();
                }
                liste.Add(entity);
                idEntityName.Add(entity.Name, liste);
            }
        }

        /// <summary>
        /// Changes all references to the specified entity.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="nameNeu"></param>
        public void ChangeNameReferences(IBusinessEntity entity, string nameNeu)
        {
            // Walks each object that references entity. On each one it looks for properties typed
            // as entity's type or one of its base classes whose name ends in Ref and that hold
            // this very instance. The property of the same name without the Ref suffix is then set
            // to nameNeu; for example, a KnotenObenRef pointing at entity leads to KnotenOben
            // receiving the new name.
            Type entityType = entity.GetType();
            // ToList iterates over a copy, so changes to ListRefs made by the property setters
            // can't disturb the loop.
            foreach (IBusinessEntity elem in entity.ListRefs.ToList())
            {
                Type elemType = elem.GetType();
                foreach (PropertyInfo propertyInfo in elemType.GetProperties())
                {
                    if (propertyInfo.PropertyType == entityType || entityType.IsSubclassOf(propertyInfo.PropertyType))
                    {
                        if (propertyInfo.Name.EndsWith("Ref") &&
                            ReferenceEquals(entity, propertyInfo.GetValue(elem, null)))
                        {
                            // Each matching ...Ref property needs a settable counterpart without
                            // the suffix; that counterpart receives the new name string.
                            elemType.GetProperty(propertyInfo.Name.Substring(0, (propertyInfo.Name.Length - 3))).
                                SetValue(elem, nameNeu, null);
                        }
                    }
                }
            }
        }

        public void Delete(IBusinessEntity entity)
        {
            // The shorter Delete overloads default removeReferences to true and sender to this
            // system.
            Delete(entity, true, this);
        }

        public void Delete(IBusinessEntity entity, object sender)
        {
            Delete(entity, true, sender);
        }

        /// <summary>
        /// Deletes an object from the hydr System. If remove Reference is set to true, 
        /// Every object which references the deleting object (by name), the corresponding reference
        /// is set to null.
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IBusinessEntity entity, bool removeReferences)
        {
            Delete(entity, removeReferences, this);
        }

        public void Delete(IBusinessEntity entity, bool removeReferences, object sender)
        {
            // Order of removal: DeletingEntity is raised while the entity is still indexed, then
            // it leaves the id index, runs its own Delete, lowers the type count and leaves its
            // name bucket. References held by other objects are cleared only when removeReferences
            // is true and the entity has a non-empty name found in the index.
            NotifyDeletingEntity(entity, sender);

            idEntity.Remove(entity.Id);

            // Notify Object has been deleted

            entity.Delete();
            MinusCount(entity);

            System.Collections.Generic.List<IBusinessEntity> companions;
            if (!string.IsNullOrEmpty(entity.Name) && idEntityName.TryGetValue(entity.Name, out companions))
            {
                companions.Remove(entity);
                if (companions.Count == 0)
                {
                    idEntityName.Remove(entity.Name);
                }

                // set all references which affect this object to NULL
                if (removeReferences == true)
                {
                    // Iterates over a copy, because ClearReference runs while the loop walks the
                    // entity's own reference list. Objects that are already deleted are skipped.
                    foreach (BusinessEntity refObj in entity.ListRefs.ToList())
                    {
                        if (!refObj.IsDeleted())
                        {
                            refObj.ClearReference(entity);
                        }
                    }
                }
            }

            if (!entity.IsNew()) // noch nicht in der Datenbank vorhanden => nicht löschen
            {
                // Only entities with a database row are queued for the export methods. The list
                // they join depends on removeReferences, and it decides whether they are written
                // before or after the live entities.
                if (removeReferences)
                {
                    deletedEntities.Add(entity);
                }
                else
                {
                    // Objekte die konvertiert werden merken
                    // Diese Liste kann gelöscht werden, wenn das System geschlossen wird
                    // für das Konvertieren ist sie aber wichtig
                    convertedDeletedEntities.Add(entity);
                }
            }

            entity.SetDeleted();
            // Solange die Objekte nicht aus der ValidationTable gelöscht werden sollen
            //  müssen alle Fehler verworfen werden
            (entity as BusinessEntity).ClearErrors();

            NotifyDeletedEntity(entity, sender);
        }

        public void UnDelete(IBusinessEntity entity)
        {
            // Reverses Delete under the entity's original id; idEntity.Add throws
            // ArgumentException if another entity took that id in the meantime. The entity leaves
            // deletedEntities, so it is no longer exported as deleted, and it joins
            // unDeletedEntities. No AddingEntity event is raised.
            idEntity.Add(entity.Id, entity);
            deletedEntities.Remove(entity);
            unDeletedEntities.Add(entity);
            ((BusinessEntity) entity).UnDelete();

            AddCount(entity);
            AddEntityName(entity);
        }

        public virtual void ProcessUndeletedEntities()
        {
            // Expected sequence: PrepareUndelete, then UnDelete for each entity, then this method.
            // That way references are rechecked only after every entity in the batch is back.
            foreach (IBusinessEntity entity in unDeletedEntities)
            {
                (entity as BusinessEntity).CheckReferences();
                (entity as BusinessEntity).Validate();
                (entity as BusinessEntity).SetModified();
            }
        }

        public void PrepareUndelete()
        {
            unDeletedEntities.Clear();
        }

        /// <summary>
        /// Löschen
        /// </summary>
        /// <param name="list"></param>
        public void DeleteRange(System.Collections.Generic.List<IBusinessEntity> list)
        {
            // Empties the caller's list while deleting: each pass deletes the first item and then
            // removes it from the list.
            while (list.Count > 0)
            {
                Delete(list[0]);
                list.RemoveAt(0);
            }
        }

        public void DeleteRange(System.Collections.Generic.List<BusinessEntity> list)
        {
            while (list.Count > 0)
            {
                Delete(list[0]);
                list.RemoveAt(0);
            }
        }

        public void DeleteAll<T>() where T : IBusinessEntity
        {
            // GetList copies the matching entities first, so Delete can remove them from the id
            // dictionary without breaking the loop.
            var list = GetList<T>();
            foreach (T entity in list)
            {
                Delete(entity);
            }
        }

        public void DeleteAll<T>(Func<T, bool> bedingung) where T : IBusinessEntity
        {
            var list = GetList(bedingung);
            foreach (T entity in list)
            {
                Delete(entity);
            }
        }

        public void DeleteAllBut<T>(T ausnahme) where T : IBusinessEntity
        {
            // The exception is matched with Equals, so it is kept according to the entity type's
            // own equality; every other T is deleted.
            var list = GetList<T>();
            foreach (T entity in list)
            {
                if (!entity.Equals(ausnahme))
                {
                    Delete(entity);
                }
            }
        }

        /// <summary>
        /// Gibt ein Objekt aus dem Hystem zurueck. Falls das Objekt nicht im System existiert wird null zurueck gegeben.
        /// var entity = entitiesEntities.GetById(23) as EntityKlasse;
        /// oder knoten = (DefaultKnotenDO)ewiSystem.GetById(646);
        /// </summary>
        /// <param name="T"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public T GetById<T>(int id)
        {
            // The indexer throws KeyNotFoundException for an unknown id, and the catch turns that
            // into default. An entity of another type also gives default, which is null for
            // reference types.
            T result;
            try
            {
                var res = new System.Collections.Generic.KeyValuePair<int, IBusinessEntity>(id, idEntity[id]);

                if (res.Value is T)
                {
                    result = (T) res.Value;
                }
                else
                {
                    result = default(T);
                }
            }
            catch (InvalidOperationException)
            {
                result = default(T);
            }
            catch (InvalidCastException)
            {
                result = default(T);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                result = default(T);
            }
            return result;
        }

        public IBusinessEntity GetById(int id)
        {
            IBusinessEntity entity = null;
            try
            {
                // TryGetValue leaves entity null for an unknown id.
                idEntity.TryGetValue(id, out entity);
            }
            catch
            {
                entity = null; 
            }
            return entity;
        }

        /// <summary>
        /// returns the object with name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<IBusinessEntity> GetByName(string name)
        {
            // Returns the whole bucket, which can hold entities of different types that share one
            // name. The result is null for a null name, an unknown name or an empty bucket.
            if (name == null)
            {
                return null;
            }

            if (m_TrimEnd)
            {
                name    = name.TrimEnd();
            }

            System.Collections.Generic.List<IBusinessEntity> entities;
            if (idEntityName.TryGetValue(name, out entities) && entities.Count > 0)
            {
                return entities;
            }

            return null;
        }

        public IBusinessEntity GetByName(string name, Type type)
        {
            System.Collections.Generic.List<IBusinessEntity> entities = GetByName(name);
            if (entities == null)
            {
                return null;
            }

            // Picks the first entity whose runtime type equals type exactly; subclasses don't
            // match.
            return entities.FirstOrDefault(c => c.GetType() == type);
        }

        /// <summary>
        /// returns the object with the name; shouldn't be used if there may be equal names for different types
        // returns null if there are multiple with this name and type 
        /// </summary>
        /// <param name="name"></param>
        /// <typeparam name="T">The wanted Type of the result object</typeparam>
        /// <returns></returns>
        public T GetByName<T>(string name) where T : BusinessEntity
        {
            // Returns null both when no T has the name and when two or more T share it. With two
            // KnotenDO named "K1", GetByName<KnotenDO>("K1") gives null. OfType also accepts
            // subclasses of T.
            if (name == null)
            {
                return null;
            }

            if (m_TrimEnd)
            {
                name = name.TrimEnd();
            }

            System.Collections.Generic.List<IBusinessEntity> entities;
            if (idEntityName.TryGetValue(name, out entities) && entities.Count > 0)
            {
                var sameName = entities.Where(ent => name == ent.Name).OfType<T>();
                if (sameName.Count() > 1)
                {
                    return null; // There are multiple objects with the same name. Return null if Type has not been specified.
                }
                return sameName.FirstOrDefault();
            }

            return null;
        }

        public bool ExistsByName<T>(string name) where T : BusinessEntity
        {
            // Relies on GetByName<T>, so a name held by several T also reports false here.
            return GetByName<T>(name, false) != null;
        }

        public T GetByName<T>(string name, bool createIfNotExists) where T : BusinessEntity
        {
            // With createIfNotExists set, a missing name makes CreateEntity create a new T, which
            // then receives the trimmed name.
            if (m_TrimEnd)
            {
                name = name?.TrimEnd();
            }

            T result = GetByName<T>(name);
            if (createIfNotExists && result == null)
            {
                result = CreateEntity<T>();
                result.Name = name;
            }
            return result;
        }

        public T GetByUniqueName<T>(string nametemplate) where T : BusinessEntity
        {
            // Appends 1, 2, ... to the template until no T has that name, then creates it. With
            // "Rohr" and "Rohr1" taken, it creates "Rohr2".
            string name = nametemplate;
            int i = 0;
            while (GetByName<T>(name, false) != null)
            {
                name = string.Format("{0}{1}", nametemplate, ++i);
            }

            return GetByName<T>(name, true);
        }

        public string GetUniqueName<T>(string nametemplate) where T : BusinessEntity
        {
            // Uses the same numbering as GetByUniqueName but only returns the name. The separator
            // overload below puts the separator before the number, so "Rohr" with "_" gives
            // "Rohr_1" when "Rohr" exists.
            string name = nametemplate;
            int i = 0;
            while (ExistsByName<T>(name))
            {
                name = string.Format("{0}{1}", nametemplate, ++i);
            }
            return name;
        }

        public string GetUniqueName<T>(string nametemplate, string separator) where T : BusinessEntity
        {
            string name = nametemplate;
            int i = 0;
            while (this.ExistsByName<T>(name))
            {
                name = $"{nametemplate}{separator}{++i}";
            }
            return name;
        }

        public T GetByNameCondition<T>(string name, Func<T, bool> bedingung, bool createIfNotExists = false)
            where T : BusinessEntity
        {
            // Several matches don't lead to null here, unlike GetByName<T>. The first T with the
            // name that satisfies bedingung is returned. With createIfNotExists, a new T is
            // created when none satisfies it, even if other T with that name exist.
            if (name == null)
            {
                return null;
            }

            if (m_TrimEnd)
            {
                name = name.TrimEnd();
            }

            T result;

            System.Collections.Generic.List<IBusinessEntity> myList;
            if (idEntityName.TryGetValue(name, out myList))
            {
                    result = myList.Where(ent => name == ent.Name)
                        .OfType<T>()
                        .Where(bedingung)
                        .FirstOrDefault();
            }
            else
            {
                result = null;
            }

            if (createIfNotExists && result == null)
            {
                result = CreateEntity<T>();
                result.Name = name;
            }

            return result;
        }


        /// <summary>
        /// Returns a list of strings (names) that are equal or begin with "name"
        /// </summary>
        /// <param name="T"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<T> GetEnumByName<T>(string name)
        {
            // Yields every T in the name bucket. It returns null rather than an empty sequence
            // when the name has no bucket, so callers must check for null.
            if (m_TrimEnd && name != null)
            {
                name = name.TrimEnd();
            }

            System.Collections.Generic.List<IBusinessEntity> liste;
            if (idEntityName.TryGetValue(name, out liste))
            {
                return liste.Select(ent => ent).OfType<T>();
            }
            else
            {
                return null;
            }
        }

        public void AddUniquePropperty(IBusinessEntity entity, string wert)
        {
            // Indexes entity under wert, ignoring null or empty values and entries already
            // present. Buckets are lists, so several entities can share one value.
            if (string.IsNullOrEmpty(wert))
            {
                return;
            }

            System.Collections.Generic.List<IBusinessEntity> liste;
            if (uniqueProperty.TryGetValue(wert, out liste))
            {
                if (!liste.Contains(entity))
                {
                    liste.Add(entity);
                    uniqueProperty[wert] = liste;
                }
            }
            else
            {
                liste = new System.Collections.Generic.List<IBusinessEntity>();
                liste.Add(entity);
                uniqueProperty.Add(wert, liste);
            }
        }

        public void DeleteUniqueProperty(IBusinessEntity entity, string wert)
        {
            // Removes entity from wert's bucket and drops the bucket once it is empty. Null or
            // empty values and unknown values are ignored.
            if (string.IsNullOrEmpty(wert))
            {
                return;
            }

            System.Collections.Generic.List<IBusinessEntity> liste;
            if (uniqueProperty.TryGetValue(wert, out liste))
            {
                liste.Remove(entity);
                if (liste.Count == 0)
                {
                    uniqueProperty.Remove(wert);
                }
            }
        }

        public void DeleteDuplicates<T>(System.Collections.Generic.IEqualityComparer<T> comparer) where T : BusinessEntity
        {
            // Keeps the first of each group of equal entities, in list order, and deletes the
            // rest. With A, B and C all equal under comparer, A stays and B and C are deleted;
            // when the loop reaches B, it is already deleted and skipped. Each check scans the
            // whole list, so the cost grows with the square of the count.
            var liste = GetList<T>();
            liste.ForEach(lauf =>
            {
                if (!lauf.IsDeleted())
                {
                    var doppelte = liste.FindAll(ent => !ReferenceEquals(ent, lauf) && comparer.Equals(lauf, ent));
                    if (doppelte != null && doppelte.Count > 0)
                    {
                        doppelte.ForEach(ent => Delete(ent));
                    }
                }
            });
        }

        public System.Collections.Generic.IEnumerable<T> GetEnumByUniqueProperty<T>(string name)
        {
            // A null name returns null. Otherwise the name is trimmed like in the name lookups,
            // and an unknown value also returns null.
            if (name == null)
            {
                return null;
            }

            if (m_TrimEnd)
            {
                name = name.TrimEnd();
            }

            System.Collections.Generic.List<IBusinessEntity> liste;
            if (uniqueProperty.TryGetValue(name, out liste))
            {
                return liste.Select(ent => ent).OfType<T>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Liefert das erste Objekte vom Typ T basierend auf GetEnum&lt;T&gt;().First()
        /// </summary>
        /// <returns></returns>
        public T GetFirst<T>()
        {
            // The order follows the enumeration of the id dictionary; default is returned when no
            // T exists.
            var list = GetEnum<T>();
            if (list != null && list.Any())
            {
                return list.First();
            }

            return default(T);
        }

        public System.Collections.Generic.List<T> GetList<T>()
        {
            // Each call returns a new list, so later additions or deletions in the system don't
            // change it.
            return GetEnum<T>().ToList();
        }

        public System.Collections.Generic.List<IBusinessEntity> GetList(string className)
        {
            return GetEnum(className).ToList();
        }

        public System.Collections.Generic.List<IBusinessEntity> GetList(string className, bool fillWithChild)
        {
            return GetEnum(className, fillWithChild).ToList();
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(...)
        /// basierend auf GetList(...).
        /// </summary>
        public EvdaniaBindingList<T> GetBindingList<T>() where T : BusinessEntity
        {
            // The binding list is built from a snapshot list of all T and also receives this
            // system.
            var liste = new EvdaniaBindingList<T>(GetEnum<T>().ToList(), this);
            return liste;
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(...)
        /// basierend auf GetList(...).
        /// </summary>
        public EvdaniaBindingList<T> GetBindingList<T>(Func<T, bool> bedingung, Func<T, bool> initFunc)
            where T : BusinessEntity
        {
            return new EvdaniaBindingList<T>(GetEnum(bedingung).ToList(), initFunc, this);
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(bedingung)
        /// basierend auf GetList(bedingung).
        /// </summary>
        /// <param name="bedingung">Funktion die den Filter zurück gibt.</param>
        /// <returns></returns>
        public EvdaniaBindingList<T> GetBindingList<T>(Func<T, bool> bedingung) where T : BusinessEntity
        {
            return new EvdaniaBindingList<T>(GetEnum(bedingung).ToList(), this);
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse className geignet nachbildung von GetEnum(className).
        /// basierend auf GetList(className).
        /// </summary>
        public EvdaniaBindingList<IBusinessEntity> GetBindingList(string className)
        {
            return new EvdaniaBindingList<IBusinessEntity>(GetEnum(className).ToList(), this);
        }

        public EvdaniaBindingList<IBusinessEntity> GetBindingList(string className, bool fillWithChild)
        {
            return new EvdaniaBindingList<IBusinessEntity>(GetEnum(className, fillWithChild).ToList(), this);
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(...)
        /// basierend auf GetById(...).
        /// </summary>
        /// <param name="id">Die Id des Eintrags der geliefert werden soll.</param>
        public EvdaniaBindingList<T> GetBindingById<T>(int id) where T : BusinessEntity
        {
            // The list always holds exactly one element, which is null when no T has that id.
            // Adding and removing rows is switched off.
            var entity = GetById<T>(id);
            var list = new System.Collections.Generic.List<T>();

            list.Add(entity);
            return new EvdaniaBindingList<T>(list, this) { AllowNew = false, AllowRemove = false };
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(...)
        /// basierend auf GetByName(...).
        /// </summary>
        /// <param name="name">Der Name des Eintrags der geliefert werden soll.</param>
        public EvdaniaBindingList<T> GetBindingByName<T>(string name) where T : BusinessEntity
        {
            // GetByName<T> gives null for a missing or ambiguous name, and that null becomes the
            // single element.
            var entity = GetByName<T>(name);

            return GetBindingFromEntity<T>(entity);
        }

        /// <summary>
        /// Liefert ein BindingList mit der für die Klasse T geignet nachbildung von GetEnum(...)
        /// basierend auf GetByName(...).
        /// </summary>
        /// <param name="name">Der Name des Eintrags der geliefert werden soll.</param>
        public EvdaniaBindingList<T> GetBindingFromEntity<T>(BusinessEntity entity) where T : BusinessEntity
        {
            var list = new System.Collections.Generic.List<T>();

            // The cast with as gives null when entity isn't a T.
            list.Add(entity as T);
            return new EvdaniaBindingList<T>(list, this) { AllowNew = false, AllowRemove = false };
        }

        public System.Collections.Generic.LinkedList<T> GetLinkedList<T>()
        {
            return new System.Collections.Generic.LinkedList<T>(GetEnum<T>());
        }

        public System.Collections.Generic.List<T> GetList<T>(Func<T, bool> bedingung)
        {
            return GetEnum(bedingung).ToList();
        }

        public System.Collections.Generic.IEnumerable<T> GetEnum<T>()
        {
            // A lazy view over the id dictionary. Enumerating it while entities are added or
            // deleted makes the dictionary throw, so code that changes the system copies it first,
            // as GetList and ValidateAll do.
            return idEntity.Select(ent => ent.Value).OfType<T>();
        }

        public int GetCount<T>()
        {
            // Counts subclasses and interface implementations through OfType and walks every
            // entity. GetCountFast below instead reads countByType for the exact FullName of T, so
            // a base class or interface gives 0 there.
            return GetEnum<T>().Count();
        }

        public int GetCountFast<T>()
        {
            string typeName = typeof (T).FullName;
            int count;
            if (countByType.TryGetValue(typeName, out count))
            {
                return count;
            }

            return 0;
        }

        public System.Collections.Generic.IEnumerable<IBusinessEntity> GetEnum(string className)
        {
            // Matches the simple type name exactly, without namespace and without subclasses.
            return EntityList.Select(ent => ent.Value).Where(ent => ent.GetType().Name == className);
        }

        public System.Collections.Generic.IEnumerable<IBusinessEntity> GetEnum(string className, bool fillWithChild)
        {
            // With fillWithChild, className is resolved through BaseEntity.GetType, and instances
            // of that type or any subclass match.
            if (fillWithChild)
            {
                Type myType = BaseEntity.GetType(className);
                return EntityList.Select(ent => ent.Value).Where(ent => myType.IsInstanceOfType(ent));
            }

            return EntityList.Select(ent => ent.Value).Where(ent => ent.GetType().Name == className);
        }

        public System.Collections.Generic.IEnumerable<T> GetEnum<T>(Func<T, bool> bedingung)
        {
            return GetEnum<T>().Where(bedingung);
        }

        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, IBusinessEntity>> EntityList
        {
            // A live view of the id dictionary, not a copy.
            get { return idEntity.AsEnumerable(); }
        }

        public System.Collections.Generic.List<IBusinessEntity> DeletedEntites
        {
            // Returns the internal list itself, so changes made by a caller affect what the export
            // methods write.
            get { return deletedEntities; }
        }

        /// <summary>
        /// Key under which Close unregisters this system from the store.
        /// </summary>
        public int KeySystem { get; set; }

        public Validator Validator
        {
            get { return m_Validator; }
        }

        SystemBoundaries grenzen = new SystemBoundaries();

        public SystemBoundaries SystemBoundaries
        {
            get { return grenzen; }
        }

        /// <summary>
        /// Switched off during loading, copying and SaveAs. ValidateAll and ValidateClassAll switch
        /// it back on.
        /// </summary>
        private bool doValidation = true;

        public bool DoValidation
        {
            get { return doValidation; }
            set { doValidation = value; }
        }

        public bool ActiveGrobnetztool
        {
            get { return activeGrobnetztool; }
            set { activeGrobnetztool = value; }
        }

        /// <summary>
        /// CopySystem switches it off on both systems while clones are added and back on
        /// afterwards.
        /// </summary>
        private bool doRenameCheck = true;

        public bool DoRenameCheck
        {
            get { return doRenameCheck; }
            set { doRenameCheck = value; }
        }

        /// <summary>
        /// Set only while FillFromDatabase builds entities.
        /// </summary>
        public bool FillingFromDatabase { get; set; }

        /// <summary>
        /// Validiert alle Klassen (Methoden und statische Eigenschaften)
        /// </summary>
        public void ValidateClassAll()
        {
            // Turns validation on, then runs ValidateClass on every entity while iterating the
            // live dictionary.
            doValidation = true;

            foreach (BusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                entity.ValidateClass();
            }
        }

        public virtual void ValidateAll()
        {
            doValidation = true;

            // ToArray copies the entities, so a Validate call that adds or deletes entities
            // doesn't break the loop.
            foreach (BusinessEntity entity in EntityList.Select(ent => ent.Value).ToArray())
            {
                entity.Validate();
            }
        }

        public string ModelDatabaseName { get; set; }

        /// <summary>
        /// Gibt Hydrosystem in Datenbankpfad-relativer Form zurück
        /// </summary>
        /// <param name="orgPath"></param>
        /// <returns></returns>
        public string RelativePathToModelDB(string orgPath)
        {
            // Returns orgPath unchanged when there is no model database object, or when either
            // path can't form a URI, for instance a relative orgPath.
            if (modelldatenbank == null)
            {
                return orgPath;
            }

            try
            {
                var fileUri = new Uri(orgPath);
                // The trailing backslash makes the directory count as a folder. With directory
                // D:\Projekt and file D:\Projekt\Regen\r1.dat the result is Regen\r1.dat; without
                // it MakeRelativeUri would return Projekt\Regen\r1.dat. Unescaping turns %20 back
                // into spaces.
                var refUri = new Uri(modelldatenbank.DatabaseDirectory + "\\");

                // make the path relative 
                return Uri.UnescapeDataString(refUri.MakeRelativeUri(fileUri).ToString()).Replace("/", "\\");
            }
            catch
            {
                return orgPath;
            }
        }

        private bool modelDatabaseLoaded;

        public bool ModelDatabaseLoaded
        {
            get { return modelDatabaseLoaded; }
            set { modelDatabaseLoaded = value; }
        }

        /// <summary>
        /// Beim Laden wir der Stand des ChangeFlag gemerkt und am Ende des Ladevorgangs wiederhergestellt.
        /// Denn die Änderung bei der datenbankaktualisierung soll nicht als Änderung in das System übernommen werden
        /// und auch nicht in der Output-Datenbank landen.
        /// </summary>
        /// <param name="dateiname"></param>
        /// <param name="frageDBaktualisieren"></param>
        /// <param name="createDbBackup"></param>
        public void LoadModelDatabase(string dateiname, bool frageDBaktualisieren = true, bool createDbBackup = true)
        {
            // A second call does nothing until Close resets ModelDatabaseLoaded.
            if (ModelDatabaseLoaded)
            {
                return;
            }

            // Datenbank öffnen, Prüfen ob es sich um eine Modelldatenbank der passenden Version handelt
            OpenModelDatabase(dateiname, frageDBaktualisieren, createDbBackup);
            // Daten aus der Datenbank laden
            FillFromModelDatabase();
            // Datenbank Schliessen und Speichern
            CloseModelDatabase();
            // Änderungen, die während des Ladens passiert sind, nicht in der Datenbank abspeichern
            modelldatenbank.HasChanged = m_ChangedWhileOpening;

            ModelDatabaseLoaded = true;
        }

        /// <summary>
        /// Makes Conversions from a uebergebene Version TO current used Version.
        /// The original DBVersion is available in dbVersionOld.
        /// </summary>
        public virtual void Convert(int dbVersion)
        {
        }

        public void OpenModelDatabase(string databasename, bool frageDBAktualisieren = true, bool createDbBackup = true)
        {
            // The name is stored first because the core overload and TryOpenModelldatenbank read
            // ModelDatabaseName.
            ModelDatabaseName = databasename;
            OpenModelDatabase(false, frageDBAktualisieren, createDbBackup);
        }

        public void OpenModelDatabaseForImport(string databasename, bool frageDBAktualisieren = true)
        {
            this.ModelDatabaseName = databasename;
            // Passes ignoreIfDBNewerVersion as true, so an incompatible newer database raises no
            // error here, and backups are always made.
            this.OpenModelDatabase(true, frageDBAktualisieren, true);
        }

        public void OpenModelDatabase()
        {
            OpenModelDatabase(false, true, true);
        }

        /// <summary>
        /// Bei der Verwendung von SQLite kann es vorkommen, dass die Datei gerade verwendet wird.
        /// Weitere Versuche nach einer bestimmten Zeit werden hier ausgeführt. 
        /// </summary>
        private void TryOpenModelldatenbank()
        {
            // Only error number 3 is retried, up to 7 attempts with 5 seconds between them, which
            // is at most 30 seconds of waiting. Other errors, and a failure on the last attempt,
            // are rethrown.
            const int MaximalVersuche = 7;
            const int WartezeitSekunden = 5;

            const int WiederholbarerFehler = 3;

            for (int i = 0; i < MaximalVersuche; i++)
            {
                try
                {
                    modelldatenbank.Open(ModelDatabaseName);
                    // Setting i far past the limit ends the loop after a successful open.
                    i = 999999;
                }
                catch (EvdaniaDatabaseException ex)
                {
                    if (ex.ErrorNumber == WiederholbarerFehler && i < MaximalVersuche-1)
                    {
                        Logger.Log.Message(ex);
                        Thread.Sleep(new TimeSpan(0, 0, WartezeitSekunden));
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        public void OpenModelDatabase(bool ignoreIfDBNewerVersion, bool frageDBAktualisieren = true, bool createDbBackup = true)
        {
            // Resets the duplicate-id counter so that it counts only the ids renumbered during
            // this load.
            AnzahlDoppelteId = 0;
            modelldatenbank.AllowNew = false;
            TryOpenModelldatenbank();

            // A missing HE-Modell program entry means the file isn't a model database. It is
            // closed and error 4 is thrown.
            EvdaniaProgInfo modelInfo = modelldatenbank.GetProgInfo("HE-Modell");
            if (modelInfo == null)
            {
                modelldatenbank.Close();
                throw new EvdaniaDatabaseException(string.Format(Resources.KeineModelldatenbank, ModelDatabaseName), 4);
            }

            m_strOldProgramVersion = modelldatenbank.ProgrammVersion;
            // Older schema: the user may be asked first, and declining throws an exception with an
            // empty message. Accepting copies the database and any drawing file beside it to
            // backups. The schema itself is upgraded later, in FillFromDatabase.
            if (modelldatenbank.DBVersion < DBVersion)
            {
                // Files in the temp directory skip the question and both backups.
                if (Path.GetTempPath().Equals(modelldatenbank.DatabaseDirectory + "\\") == false)
                {
                    bool continueConvert = true;
                    if (frageDBAktualisieren)
                    {
                        continueConvert =
                            MessageReceiver.ShowQuestionMessage(
                                $"{string.Format(Resources.FrageDbAktualisieren1, modelldatenbank.Basename)}\n\n{Resources.FrageDbAktualisieren2}\n\n{Resources.FrageDbAktualisieren3}");
                    }

                    if (continueConvert)
                    {
                        // Sicherungskopie auf Datenbank machen
                        if (createDbBackup)
                        {
                            string bakExt = "";
                            if (!string.IsNullOrEmpty(modelInfo.Version))
                            {
                                bakExt = "_" + modelInfo.Version;
                            }

                            bakExt = bakExt + ".bak";
                            // The backup sits next to the database. Netz.idbf with stored version
                            // 8.8 becomes Netz_8.8.bak, or Netz.bak when no version is stored; an
                            // existing backup is overwritten.
                            string backupName = Path.Combine(Path.GetDirectoryName(ModelDatabaseName), Path.GetFileNameWithoutExtension(ModelDatabaseName) + bakExt);

                            try
                            {
                                File.Copy(ModelDatabaseName, backupName, true);
                            }
                            catch (Exception ex)
                            {
                                throw new EvdaniaDatabaseException(string.Format(Resources.FehlerBeimKopieren, ex.Message), ex);
                            }
                        }

                        // A .dwg with the same base name is backed up even when createDbBackup is
                        // false: Netz.dwg becomes Netz_8.8_dwg.bak.
                        string pfadDwg = Path.ChangeExtension(ModelDatabaseName, ".dwg");

                        if (File.Exists(pfadDwg))
                        {
                            string bakExtDwg = "";
                            if (!string.IsNullOrEmpty(modelInfo.Version))
                            {
                                bakExtDwg = "_" + modelInfo.Version;
                            }

                            bakExtDwg = bakExtDwg + "_dwg.bak";
                            string pfadDwgBak = pfadDwg.Replace(".dwg", bakExtDwg);

                            try
                            {
                                File.Copy(pfadDwg, pfadDwgBak, true);
                            }
                            catch (Exception ext)
                            {
                                throw new EvdaniaDatabaseException(string.Format(Resources.FehlerBeimKopieren, ext.Message), ext);
                            }
                        }
                    }
                    else
                    {
                        throw new EvdaniaDatabaseException(string.Empty);
                    }
                }
            }
            else if (modelldatenbank.DBVersion > DBVersion)
            {
                // Keine neue DB von einer älteren Version öffnen
                string version        = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string[] feld         = version.Split('.');
                short majorversion    = 0;
                string mmversion      = version;
                if (feld.Length >= 2)
                {
                    short.TryParse(feld[1], out majorversion);
                    mmversion = feld[0] + "." + feld[1];
                }

                short maj, min;
                // Splits the stored schema number into display parts. Below 200 it shows 7.1.
                // Below 1000 the first digit becomes maj and min is 7, so 512 shows 7.5. Otherwise
                // the first digit goes to min and the second to maj, so 8912 shows 8.9 with maj 9.
                if (modelldatenbank.DBVersion < 200)
                {
                    maj = 1;
                    min = 7;
                }
                else if (modelldatenbank.DBVersion < 1000)
                {
                    short.TryParse(modelldatenbank.DBVersion.ToString().Substring(0, 1), out maj);
                    min = 7;
                }
                else
                {
                    short.TryParse(modelldatenbank.DBVersion.ToString().Substring(0, 1), out min);
                    short.TryParse(modelldatenbank.DBVersion.ToString().Substring(1, 1), out maj);
                }

                string dbversion = $"{min}.{maj}";

                // HE8: Die Fehlermeldung wirft einen Fehler und kann daher 
                // unterdrückt werden bevor HE nach DBConvert automatisch abstürzt
                bool fehler = false;
                // An error is raised only when both numbers are known and the assembly's second
                // part is lower than maj. Assembly 8.7 against schema 8912 compares 7 with 9 and
                // fails; every other newer schema only gets the patch warning, which the user can
                // cancel.
                if (majorversion > 0 && maj > 0)
                {
                    if (majorversion < maj)
                    {
                        fehler = true;
                    }
                    else
                    {
                        fehler = false; // Warnung soll nur bei höheren Versionen angezeigt werden
                    }
                }

                if (fehler)
                {
                    // With ignoreIfDBNewerVersion set, the incompatible database stays open
                    // without any message.
                    if (!ignoreIfDBNewerVersion)
                    {
                        string err;
                        // The conditional picks either the whole GIPS text or the regular text
                        // with the hint appended on a new line. Both receive the base name, the
                        // displayed schema version and the program version.
                        err = string.Format(
                            IsGips
                                ? Resources.Fehler_DBhatNeuereVersionUpdateGIPS
                                : Resources.Fehler_DBhatNeuereVersionUpdate + Environment.NewLine + Resources.Fehler_DBhatNeuereVersionUpdate_Hinweis,
                            modelldatenbank.Basename, dbversion, mmversion);
                        MessageReceiver?.ShowErrorMessage(err);
                        throw new EvdaniaDatabaseException(err);
                    }
                }
                else
                {
                    string wrn = string.Format(Resources.Warnung_DBhatNeuereVersionPatch, modelldatenbank.Basename, mmversion);
                    if (MessageReceiver != null && !MessageReceiver.ShowOkCancelMessage(wrn))
                    {
                        throw new EvdaniaDatabaseException(string.Empty);
                    }
                }
            }
        }

        public void NewModelDatabase(string databasename, string guid)
        {
            NewModelDatabase(databasename, guid, false);
        }

        public void NewModelDatabase(string databasename, string guid, bool withLock)
        {
            // Creates, finalizes and closes a new database, then clears the change flag and marks
            // the model as loaded, so a later LoadModelDatabase call does nothing.
            CreateModelDatabase(databasename, guid, withLock);

            CloseModelDatabase();
            modelldatenbank.HasChanged = false;
            ModelDatabaseLoaded = true;
        }

        public void CreateModelDatabase(string databasename, string guid)
        {
            CreateModelDatabase(databasename, guid, false);
        }

        public void CreateModelDatabase(string databasename, string guid, bool withLock)
        {
            // Leaves the database open after writing the base schema, one Dual row, the program
            // info and the row-count table. NewModelDatabase and SaveAs then close or fill it.
            ModelDatabaseName = databasename;
            modelldatenbank.AllowNew = true;
            modelldatenbank.WithLock = withLock;
            modelldatenbank.Create(ModelDatabaseName);

            // Initiales Setup. Daten einfügen die ausserhalb des generellen Datenbank-Schemas erstellt werden
            BaseEntity.CreateModelDatabase(modelldatenbank);
            var dual = new Dual {X = 1};
            dual.ExportToModelDB(modelldatenbank);

            WriteProgrammInfoModelDB("HE-Modell");
            modelldatenbank.CreateRowCountTable();
        }

        public void CloseModelDatabase()
        {
            if (modelldatenbank == null)
            {
                return;
            }
            // FinalModelDatabase runs inside try with Close in finally, so the database is closed
            // even when committing throws; the exception still propagates to the caller.
            try
            {
                FinalModelDatabase();
            }
            finally
            {
                modelldatenbank.Close();
            }
        }

        public void CloseSimpleModelDatabase()
        {
            if (modelldatenbank == null)
            {
                return;
            }

            // Closes without the commit that FinalModelDatabase performs and drops the object;
            // ChangeModelDatabase creates a fresh one.
            modelldatenbank.Close();
            modelldatenbank = null;
        }

        public void ChangeModelDatabase()
        {
            ChangeModelDatabase(m_dbManagerType);
        }

        public void ChangeModelDatabase(EnumDbManagerType dbManagerType)
        {
            // Releases any lock and closes the current database before replacing it with an
            // unopened object of the given backend.
            if (modelldatenbank != null)
            {
                modelldatenbank.ReleaseLock();
                if (modelldatenbank.IsOpen)
                {
                    modelldatenbank.Close();
                }
            }

            modelldatenbank = new DirectDatabase(dbManagerType);
        }

        public void ReleaseDatabaseLock()
        {
            if (modelldatenbank != null)
            {
                modelldatenbank.ReleaseLock();
            }
        }

        public void SetDatabaseLock()
        {
            if (modelldatenbank != null)
            {
                modelldatenbank.SetLock();
            }
        }

        public void FinalModelDatabase()
        {
            // Writes row counts, nextId and the project name into the HE-Modell entry, stamps
            // LastModified only when HasChanged is set, then commits. It does nothing when the
            // database is missing or closed.
            if (modelldatenbank != null && modelldatenbank.IsOpen)
            {
                modelldatenbank.CreateRowCountTable();
                BaseEntity.SaveRowCounts(modelldatenbank);
                modelldatenbank.UpdateNextId(nextId, "HE-Modell");
                modelldatenbank.UpdateProjekt(projektbezeichnung, "HE-Modell");
                if (modelldatenbank.HasChanged)
                {
                    modelldatenbank.UpdateLastModified(DateTime.Now, "HE-Modell");
                }

                modelldatenbank.Commit();
            }
        }

        public void FinalReportDatabase()
        {
            // Stores DatabaseEntity.NextDBId as the next running id under programInfo.Programm
            // before committing.
            if (reportdatenbank != null && reportdatenbank.IsOpen)
            {
                reportdatenbank.CreateRowCountTable();
                BaseEntity.SaveRowCounts(reportdatenbank);
                reportdatenbank.UpdateNextRunningId(DatabaseEntity.NextDBId, programInfo.Programm);
                reportdatenbank.Commit();
            }
        }

        public void AttachReportDatabase(DirectDatabase datenbank)
        {
            // Continues the numbering of an existing report database: the first program entry
            // supplies NextDBId and programInfo's name and ids. Attaching null or a closed
            // database only replaces the reference.
            reportdatenbank = datenbank;
            if (reportdatenbank != null && reportdatenbank.IsOpen)
            {
                var programInfos = datenbank.GetProgInfos();
                if (programInfos != null && programInfos.Count > 0)
                {
                    DatabaseEntity.NextDBId = programInfos[0].NextRunningId;
                    programInfo.Programm = programInfos[0].Programm;
                    programInfo.NextId = programInfos[0].NextId;
                    programInfo.NextRunningId = programInfos[0].NextRunningId;
                }
            }
        }

        public void DetachReportDatabase()
        {
            // Commits pending report data but doesn't close the database; only the reference is
            // dropped.
            if (reportdatenbank != null)
            {
                FinalReportDatabase();
            }

            reportdatenbank = null;
        }

        /// <summary>
        /// Exports objects of the system to a new model database with the specified name
        /// </summary>
        /// <param name="dateiname"></param>
        /// <returns></returns>
        public bool SaveAs(string dateiname)
        {
            // Steps: close and unlock the current database, delete any file at dateiname, create
            // and lock the new one, mark every entity created so all of them are written, and
            // export. Then validation is re-enabled, references are rebuilt and everything is
            // validated. Any exception is logged and the method returns false.
            try
            {
                // Disable validation while copying because validations will be done automatically if neccessary
                this.DoValidation = false;

                CloseModelDatabase();
                ReleaseDatabaseLock();

                if (File.Exists(dateiname))
                {
                    File.Delete(dateiname);
                }

                CreateModelDatabase(dateiname, "");
                SetDatabaseLock();

                // SetAllCreated also empties deletedEntities, so no deletions are written into the
                // new file.
                this.SetAllCreated();
                this.SaveModelDatabase();

                this.DoValidation = true;

                // Make all references and validate
                this.CheckAllReferences();
                ValidateAll();
            }
            catch (Exception e)
            {
                Logger.Log.Message(e.ToString());
                return false;
            }

            return true;
        }

        public bool SaveModelDatabase()
        {
            // With no database name nothing is written. Otherwise the database is opened if needed
            // through the parameterless overload, which may ask about an upgrade and make backups,
            // then exported and closed with a commit. HasChanged is cleared only when every export
            // succeeded.
            if (string.IsNullOrEmpty(modelldatenbank.DatabaseName))
            {
                return true;
            }

            if (!modelldatenbank.IsOpen)
            {
                OpenModelDatabase();
            }

            bool result = !DoModelDatabase();

            CloseModelDatabase();

            // Nachdem die Datenbank erfolgreich geschlossen wurde merken wir uns,
            // dass es keine Änderungen am Hystem gegeben, die gespeichert werden müssen
            if (!result)
            {
                ModelDatabase.HasChanged = false;
            }

            return result;
        }

        /// <summary>
        /// The Method exports the program data to model database.
        /// </summary>
        /// <returns>Returns 'true' if all objects could be exported, else 'false'.</returns>
        public virtual bool DoModelDatabase()
        {
            // Writes converted deletions, then live entities, then deletions. Each failing entity
            // is logged and recorded as a validation error, and the loop continues. Both deletion
            // lists are cleared afterwards, even when some exports failed.
            bool fehler = false;

            // First entity...
            foreach (BusinessEntity entity in convertedDeletedEntities)
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            // after evdaniaSystem
            foreach (BusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            // last Deleted Entity
            foreach (BusinessEntity entity in deletedEntities)
            {
                try
                {
                    entity.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            deletedEntities.Clear();
            convertedDeletedEntities.Clear();

            // if error situation, return false otherwise true
            return !fehler;
        }

        public bool DoModelDatabase<T>()
        {
            // Same order, but only for entities of type T; failures are not logged, and the
            // deletion lists are kept. The cast through object lets the generic T be cast to
            // BusinessEntity; a T that isn't one throws InvalidCastException outside the try.
            bool fehler = false;

            // First entity...
            foreach (T entity in convertedDeletedEntities.OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            // after evdaniaSystem
            foreach (T entity in EntityList.Select(ent => ent.Value).OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            // last Deleted Entity
            foreach (T entity in deletedEntities.OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToModelDB(modelldatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            return !fehler;
        }

        /// <summary>
        /// Change flag to restore after loading. It is set from outside through ChangedWhileOpening
        /// and cleared by FillFromDatabase after a converting save.
        /// </summary>
        private bool m_ChangedWhileOpening;

        public bool ChangedWhileOpening
        {
            set { m_ChangedWhileOpening = value; }
        }

        public void FillFromModelDatabase()
        {
            FillFromModelDatabase(null);
        }

        public void FillFromModelDatabase(System.Collections.Generic.List<string> klassenliste)
        {
            // Pruefe ob die geöffnete Datenbank eine Modelldatenbank ist
            EvdaniaProgInfo modelInfo = modelldatenbank.GetProgInfo("HE-Modell");
            if (modelInfo == null)
            {
                throw new EvdaniaDatabaseException(string.Format(Resources.KeineModelldatenbank, modelldatenbank.DatabaseName));
            }

            nextId = modelInfo.NextId;
            projektbezeichnung = modelInfo.Projekt;
            // Neue Extensionklassen der Liste hinzufügen
            if (klassenliste != null)
            {
                AddExtensionClasses(klassenliste);
            }
            m_FromModelDatabase = true;
            FillFromDatabase<DBModelAttribute>(modelldatenbank, klassenliste, null, DBVersion);
            modelldatenbank.HasChanged = m_ChangedWhileOpening;
        }

        public void FillFromModelDatabase<T>() where T : BusinessEntity
        {
            // Reads only T from the current model database through the two-type-parameter
            // FillFromDatabase.
            FillFromDatabase<DBModelAttribute, T>(modelldatenbank);
        }

        public void FillFromModelDatabase<T>(DirectDatabase datenbank) where T : BusinessEntity
        {
            // Replaces the model database reference with datenbank before reading; the previous
            // object isn't closed here.
            modelldatenbank = datenbank;
            FillFromModelDatabase<T>();
        }

        public void FillFromReportDatabase<T>() where T : DatabaseEntity
        {
            FillFromDatabase<ResultOutputAttribute, T>(reportdatenbank);
        }

        public void FillFromReportDatabase<T>(DirectDatabase datenbank) where T : DatabaseEntity
        {
            reportdatenbank = datenbank;
            FillFromReportDatabase<T>();
        }

        public void DisconnectReportDatabase()
        {
            // Drops the reference without closing or committing.
            reportdatenbank = null;
        }

        public void DisconnectModelDatabase()
        {
            modelldatenbank = null;
        }

        public void SetAllCreated()
        {
            // Marks every entity and the program info as created and flags the database as
            // changed. Pending deletions are discarded.
            foreach (var lauf in idEntity)
            {
                lauf.Value.SetCreated();
            }

            programInfo.SetCreated();
            ModelDatabase.HasChanged = true;
            deletedEntities.Clear();
        }

        public void SetAllAccepted()
        {
            // Does nothing in simulation mode; otherwise Accept is called on each entity that is a
            // BaseEntity.
            if (Simulation)
            {
                return;
            }
            foreach (var lauf in idEntity)
            {
                if (lauf.Value is BaseEntity)
                {
                    (lauf.Value as BaseEntity).Accept();
                }
            }
        }

        public DirectDatabase ModelDatabase => modelldatenbank;

        #region Datenbankinformationen

        public void WriteProgrammInfoModelDB(string program)
        {
            // Fills the shared programInfo with the assembly version, zero run time, the project
            // name, nextId and the model schema version, then writes it as a model row.
            programInfo.Programm = program;
            programInfo.Version = GetProgramVersion();
            programInfo.Rechenzeit = 0.0;
            programInfo.Projekt = projektbezeichnung;
            programInfo.NextId = nextId;
            programInfo.LastModified = DateTime.Now;
            programInfo.DBVersion = DBVersion;
            programInfo.ExportToModelDB(modelldatenbank);
        }

        /// <summary>Programminformation ohne Rechenzeit (etwa für eine eigene Ergebnisdatenbank).</summary>
        public void WriteProgrammInfo(string program)
        {
            WriteProgrammInfo(program, TimeSpan.Zero);
        }

        public void WriteProgrammInfo(string program, TimeSpan dauer)
        {
            // Writes a new row to the report database. It uses the ProgrammVersion property, the
            // run time in seconds (1.5 minutes gives 90), the running id and the report schema
            // version.
            ProgrammInfo programmInfo = new ProgrammInfo();
            programmInfo.Programm = program;
            programmInfo.Version = programmVersion;
            programmInfo.Rechenzeit = dauer.TotalSeconds;
            programmInfo.Projekt = projektbezeichnung;
            programmInfo.NextId = nextId;
            programmInfo.NextRunningId = DatabaseEntity.NextDBId;
            programmInfo.LastModified = DateTime.Now;
            programmInfo.DBVersion = DBVersionReport;
            programmInfo.ExportToResultDB(reportdatenbank);
        }

        public void ClearProgramInfo()
        {
            // Deletes program rows with a run time under 2 seconds, which includes rows written by
            // WriteProgrammInfo(program) with zero time.
            if (reportdatenbank.IsOpen) 
            {
                reportdatenbank.ExecuteDirectNonQuery(@"DELETE FROM EVDANIA$ProgInfo where Rechenzeit < 2");
            }
        }

        #endregion

        public string GetProgramVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        #region Datenbankmigration

        public bool UpdateModelDatabase(DirectDatabase db, bool allowMessageBox)
        {
            // Upgrades db in place when its schema is older. After an optional confirmation, db is
            // closed and reloaded as the model database without asking again; that load converts,
            // saves and closes it. db is then reopened. Returns true only in this case, while a
            // newer schema only gets a warning.
            int crtVersion = db.DBVersion;
            if (crtVersion < DBVersion)
            {
                if (allowMessageBox && MessageReceiver != null &&
                    !MessageReceiver.ShowOkCancelMessage(string.Format(Resources.FrageResultDbAktualisieren, db.Basename)))
                {
                    throw new EvdaniaDatabaseException(
                        Resources.DatenbankNichtAktualisiert);
                }
                // Close the db, open as Modeldb, convert, close, open to normal
                ModelDatabaseName = db.DatabaseName;
                db.Close();
                // Passing false for the question still makes backups, because createDbBackup
                // defaults to true.
                OpenModelDatabase(false, false);
                FillFromModelDatabase();
                CloseModelDatabase();

                db.Open(db.DatabaseName);

                return true;
            }

            if (crtVersion > DBVersion)
            {
                if (allowMessageBox && MessageReceiver != null)
                {
                    MessageReceiver.ShowWarningMessage(string.Format(Resources.WarnungViewer_DbNeuereVersion, db.Basename));
                }
            }

            return false;
        }

        public bool CheckReportDatabaseSchema(DirectDatabase db, bool allowMessageBox)
        {
            // Same pattern for report databases, except that the schema is upgraded directly
            // through CheckDatabaseSchema instead of a full reload.
            int crtVersion = db.DBVersion;
            if (crtVersion < DBVersionReport)
            {
                if (allowMessageBox && MessageReceiver != null &&
                    !MessageReceiver.ShowOkCancelMessage(string.Format(Resources.FrageResultDbAktualisieren, db.Basename)))
                {
                    throw new EvdaniaDatabaseException(Resources.DatenbankNichtAktualisiert);
                }

                CheckDatabaseSchema<ResultOutputAttribute>(db, false, DBVersionReport);
                return true;
            }
            if (crtVersion > DBVersionReport)
            {
                if (allowMessageBox && MessageReceiver != null)
                {
                    MessageReceiver.ShowWarningMessage(string.Format(Resources.WarnungViewer_DbNeuereVersion, db.Basename));
                }
            }

            return false;
        }

        /// <summary>
        /// Setzte ungültige Werte an den angegebenen Stellen auf NULL
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <param name="column"></param>
        private void SetNullColumn(DirectDatabase db, string table, string column)
        {
            // Table and column names are upper-cased before the call.
            db.SetColumnNull(table.ToUpper(), column.ToUpper());
        }

        /// <summary>
        /// Bereinige die Inhalte der Tabellen, die ja leicht ungültig werden, wenn das Schema geändert wird.
        /// </summary>
        /// <param name="db"></param>
        private void RepairOldColumns(DirectDatabase db)
        {
            // Clears these columns after a model schema upgrade. Their values are dropped rather
            // than converted, and the changes are committed at the end.
            SetNullColumn(db, "ROHR", "HATFLAECHE");
            SetNullColumn(db, "ROHR", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "ROHR", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "QREGLER", "HATFLAECHE");
            SetNullColumn(db, "QREGLER", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "QREGLER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "HREGLER", "HATFLAECHE");
            SetNullColumn(db, "HREGLER", "GESCHWINDIGKEITTROCKEN");
            SetNullColumn(db, "HREGLER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "WEHR", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "DROSSEL", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "SCHIEBER", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "GRUNDSEITENAUSLASS", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "PUMPE", "DURCHFLUSSTROCKEN");
            SetNullColumn(db, "SCHACHT", "OBEREHOEHE");
            SetNullColumn(db, "AUSLASS", "OBEREHOEHE");
            SetNullColumn(db, "SPEICHERSCHACHT", "OBEREHOEHE");
            SetNullColumn(db, "SPEICHERSCHACHT", "VOLUMENTROCKEN");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSGESAMT");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSDURCHLAESSIG");
            SetNullColumn(db, "REGENSCHREIBER", "ABFLUSSUNDURCHLAESSIG");
            SetNullColumn(db, "REGENSCHREIBER", "REGENSUMME");
            SetNullColumn(db, "REGENSCHREIBER", "INTERVALLBREITE");
            SetNullColumn(db, "STOFFGROESSE", "GESAMTABFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "OBERFLAECHENABFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "ANFANGSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "TROCKENWETTERZUFLUSSMASSE");
            SetNullColumn(db, "STOFFGROESSE", "MASSENFEHLER");
            SetNullColumn(db, "STOFFGROESSE", "RESTMASSE");
            SetNullColumn(db, "STOFFGROESSE", "UEBERSTAUMASSE");
            SetNullColumn(db, "LANGZEITPARAMETERSATZ", "AKTUELLESEREIGNIS");
            SetNullColumn(db, "FLAECHE", "ABFLUSS");


            db.Commit();
        }

        private void UpdateDBVersion<DBAttributeTyp>(DirectDatabase db, int version) where DBAttributeTyp : DBAttribute
        {
            // Model and report databases both update the HE-Modell entry; only the last argument
            // differs.
            if (typeof (DBAttributeTyp) == typeof (DBModelAttribute))
            {
                db.UpdateDBVersion(version, "HE-Modell", false);
            }
            else if (typeof (DBAttributeTyp) == typeof (ResultOutputAttribute))
            {
                db.UpdateDBVersion(version, "HE-Modell", true);
            }
        }

        /// <summary>
        /// Gibt alle Tabellen zu definierten Extensionklassen zurück.
        /// k = Klasse, v = Id und Tabellenzeile
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, System.Data.DataRow>> GetExtensionTables<DBAttributeTyp>(DirectDatabase db, System.Collections.Generic.List<string> klassenliste) where DBAttributeTyp : DBAttribute
        {
            // Looks at each class in the schema assemblies that derives directly from
            // ExtensionObject, is in klassenliste (any class when the list is null) and carries
            // the attribute kind. For each one it reads the table named by the attribute's Hinweis
            // and maps its rows by Id, with the class name as key. A DbException is rethrown
            // unless IgnoreDBError is set.
            var result =
                new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, System.Data.DataRow>>();

            foreach (Assembly assembly in AssembliesWithDatabaseAttributes())
            {
                foreach (Type te in assembly.GetTypes())
                {
                    if (te.IsClass)
                    {
                        if (klassenliste == null || klassenliste.Contains(te.Name))
                        {
                            if (te.BaseType == typeof(ExtensionObject))
                            {
                                object[] attributes = te.GetCustomAttributes(typeof(DBAttributeTyp), false);
                                if (attributes.Any())
                                {
                                    try
                                    {
                                        DataTable tab = db.GetTable((attributes[0] as DBAttribute).Hinweis);

                                        Dictionary<int, DataRow> liste = GetRowsById(tab);
                                        result.Add(te.Name, liste);
                                    }
                                    catch (System.Data.Common.DbException e)
                                    {
                                        if (IgnoreDBError)
                                        {
                                            HasDbError = true;
                                            Validator.AddErrorMessage(ValidationType.Error,
                                                (attributes[0] as DBAttribute).Hinweis, "Table", e.Message,
                                                "Database");
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        private System.Collections.Generic.Dictionary<int, System.Data.DataRow> GetRowsById(System.Data.DataTable table)
        {
            // Rows whose Id can't be converted to int, and rows repeating an Id already mapped,
            // are skipped silently, so the first row with a given Id wins.
            var result = new System.Collections.Generic.Dictionary<int, System.Data.DataRow>();
            foreach (DataRow row in table.Rows)
            {
                int? id = null;
                try
                {
                    id = System.Convert.ToInt32(row["Id"]);
                    result.Add(id.Value, row);
                }
                catch 
                {
                }
            }

            return result;
        }

        private void AddExtensionClasses(System.Collections.Generic.List<string> klassenliste)
        {
            // For each listed class with a model attribute whose new instance is an
            // IExtendedObject, each implemented interface that itself extends IExtendedObject adds
            // its name without the first letter, so IRohrExt adds RohrExt. Each candidate type is
            // instantiated through Activator.CreateInstance, so it needs a public parameterless
            // constructor.
            foreach (Assembly assembly in AssembliesWithDatabaseAttributes())
            {
                foreach (Type te in assembly.GetTypes())
                {
                    if (te.IsClass)
                    {
                        if (klassenliste == null || klassenliste.Contains(te.Name))
                        {
                            object[] modelAtt = te.GetCustomAttributes(typeof (DBModelAttribute), false);
                            foreach (object attributes in modelAtt)
                            {
                                if (attributes is DBModelAttribute && Activator.CreateInstance(te) is IExtendedObject)
                                {
                                    foreach (Type ty in te.GetInterfaces())
                                    {
                                        if (ty.GetInterface("IExtendedObject") != null)
                                        {
                                            string klassen = ty.Name.Substring(1);
                                            if (!(klassenliste.Contains(klassen)))
                                            {
                                                klassenliste.Add(klassen);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FillFromDatabase sets this back to true after each load.
        /// </summary>
        private bool m_setReferences = true;

        /// <summary>
        /// Bestimmt, ob in der whlie-Schleife von FillFromModelDatabase die ITWHentitySetReferences verwendet werden soll (=> Höhere Zeit, aber mehr Referenzen)
        /// </summary>
        public bool SetReferences
        {
            get { return m_setReferences; }
            set { m_setReferences = value; }
        }

        protected virtual List<Type> Typenliste()
        {
            // Collects every type, not only classes, from the schema assemblies; subclasses can
            // override this.
            List<Type> typeList = new List<Type>();
            foreach (Assembly assembly in AssembliesWithDatabaseAttributes())
            {
                foreach (Type te in assembly.GetTypes())
                {
                    typeList.Add(te);
                }
            }

            return typeList;
        }

        public bool DbHasBeenConverted { get; private set; }


        private void FillFromDatabase<DBAttributeTyp>(DirectDatabase db, System.Collections.Generic.List<string> klassenliste,
                                                      System.Collections.Generic.List<string> klassenExclude, int dbVersion) where DBAttributeTyp : DBAttribute
        {
            // Full load. With validation off, an older schema is upgraded first, and stale model
            // columns are cleared; then the entities are built. Validation is then turned back on,
            // Convert runs with the version the file had when opened, and everything is validated.
            // A converted database is saved at once and the opening flag cleared, so the upgrade
            // itself isn't reported as an unsaved change.
            doValidation = false;
            FillingFromDatabase = true;

            bool bChanged = false;
            DbHasBeenConverted = false;

            // Captured before the schema check, so Convert receives the version the file had when
            // it was opened.
            int crtVersion = db.DBVersion;
            if (db.DBVersion < dbVersion)
            {
                CheckDatabaseSchema<DBAttributeTyp>(db, true, dbVersion);
                if (typeof (DBAttributeTyp) == typeof (DBModelAttribute))
                {
                    RepairOldColumns(db);
                    //model wird nach laden gespeichert
                }

                DbHasBeenConverted = true;
                bChanged = true;
            }

            // Erst alle benötigten Attribute laden!
            // Diese Liste wird schrittweise abgearbeitet.
            // Der erste Versuch Objekte anzulegen erfolgt mit allen Attributen, die sich auf dem gleichen DB-Eintrag befinden
            // Wenn das nicht geklappt hat (z.B. weil das Attribut noch nicht auf Systemebene existiert) wird versucht die Klasse vom letztes Attribut anzulegen
            // etc....
            // Falls es einen Fehler gibt wird in der WHILE-Schleife immer das nächste Attribut weiter angehängt...

            FillFromDatabaseInner<DBAttributeTyp>(db, klassenliste, klassenExclude, null);
            doValidation = true;
            this.SetReferences = true;

            FillingFromDatabase = false;

            // Keeps a version already set by OpenModelDatabase and fills it from db only when
            // empty.
            if (string.IsNullOrEmpty(m_strOldProgramVersion))
            {
                m_strOldProgramVersion = db.ProgrammVersion;
            }
            Convert(crtVersion);
            ValidateAll();

            // Das Ändern und wieder Speichern von einem aktualisierten Modell soll nicht in den ChangeFlag
            // m_ChangedWhileOpening überdauert den Funktionsaufruf LoadModelDatabase
            if (bChanged)
            {
                SaveModelDatabase();
                m_ChangedWhileOpening = false;
            }
        }

        public void GipsKlassenNachladen(DirectDatabase db)
        {
            // Loads the model classes from db only when the system is not in GIPS mode.
            if (!IsGips)
            {
                this.FillFromDatabaseInner<DBModelAttribute>(db, null, null, true);
            }
        }

        public void CheckAllReferences()
        {
            foreach (var lauf in idEntity)
            {
                lauf.Value.CheckReferences();
            }
        }

        #endregion

        #region ReportDatenbank

        public string ReportDatabaseName { get; set; }

        public void OpenReportDatabase(string databasename)
        {
            // Opens an existing report database and remembers its name.
            ReportDatabaseName = databasename;
            reportdatenbank.Open(databasename);
        }

        public string CreateReportDatabaseName(string databasename, string parDatei = null)
        {
            // Keeps databasename when its directory exists and it includes a path. A bare file
            // name, or a path with a missing directory, is placed next to parDatei, or next to the
            // model database when no parDatei is given. "Erg.idbr" with parDatei D:\Lauf\a.par
            // gives D:\Lauf\Erg.idbr. If a relative subfolder doesn't exist there, only the file
            // name is used, and a null name yields an empty string.
            string result = databasename;

            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(result);
                if (!fi.Directory.Exists || !(result != fi.Name))
                {
                    string name;
                    if (!Path.IsPathRooted(databasename))
                        name = databasename;
                    else
                        name = fi.Name;
                    if (!string.IsNullOrEmpty(parDatei))
                    {
                        System.IO.FileInfo fiPar = new System.IO.FileInfo(parDatei);
                        result = fiPar.DirectoryName + "\\" + name;
                        System.IO.FileInfo testDirectory = new System.IO.FileInfo(result);
                        if (!testDirectory.Directory.Exists)
                        {
                            result = fiPar.DirectoryName + "\\" + fi.Name;
                        }
                    }
                    else
                        if (!string.IsNullOrEmpty(ModelDatabaseName))
                    {
                        System.IO.FileInfo fiModel = new System.IO.FileInfo(ModelDatabaseName);
                        result = fiModel.DirectoryName + "\\" + name;
                        System.IO.FileInfo testDirectory = new System.IO.FileInfo(result);
                        if (!testDirectory.Directory.Exists)
                        {
                            result = fiModel.DirectoryName + "\\" + fi.Name;
                        }
                    }
                }
            }
            catch
            {
                if (databasename == null)
                {
                    result = "";
                }
            }

            return result;
        }

        public void CreateReportDatabase(string databasename, string parDatei)
        {
            // Creates the database at the resolved name, writes the base report schema and one
            // Dual row, and leaves it open.
            ReportDatabaseName = CreateReportDatabaseName(databasename, parDatei);
            reportdatenbank.Create(ReportDatabaseName);

            // Initiales Setup. Daten einfügen die ausserhalb des generellen Datenbank-Schemas erstellt werden
            BaseEntity.CreateReportDatabase(reportdatenbank);
            var dual = new Dual {X = 1};
            dual.ExportToResultDB(reportdatenbank);
        }

        public void CloseReportDatabase()
        {
            // Finalizes, which commits, and then closes, whenever a report database object exists.
            if (reportdatenbank != null)
            {
                FinalReportDatabase();
                reportdatenbank.Close();
            }
        }

        public virtual bool DoReportDatabase()
        {
            // Writes converted deletions, live entities and deletions to the report database in
            // that order, then the validator's messages. Unlike DoModelDatabase, it doesn't clear
            // the deletion lists or log failures.
            bool fehler = false;

            // First entity...
            foreach (BusinessEntity entity in convertedDeletedEntities)
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            foreach (BusinessEntity entity in EntityList.Select(ent => ent.Value))
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            // last Deleted Entity
            foreach (BusinessEntity entity in deletedEntities)
            {
                try
                {
                    entity.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity, "", e.Message, "");
                    fehler = true;
                }
            }

            Validator.ExportToResultDB(reportdatenbank);

            return !fehler;
        }

        public bool DoReportDatabase<T>()
        {
            // Typed variant limited to T; it doesn't write the validator's messages.
            bool fehler = false;

            // First entity...
            foreach (T entity in convertedDeletedEntities.OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            // after evdaniaSystem
            foreach (T entity in EntityList.Select(ent => ent.Value).OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            // last Deleted Entity
            foreach (T entity in deletedEntities.OfType<T>())
            {
                BusinessEntity entity1 = (BusinessEntity) ((object) entity);
                try
                {
                    entity1.ExportToResultDB(reportdatenbank);
                }
                catch (Exception e)
                {
                    Validator.AddErrorMessage(ValidationType.Error, entity1, "", e.Message, "");
                    fehler = true;
                }
            }

            return !fehler;
        }

        public void FillFromReportDatabase()
        {
            // Report loads use the report schema version and no class list.
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, null, null, DBVersionReport);
        }

        private void FillFromReportDatabase(System.Collections.Generic.List<string> excludeClasses)
        {
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, null, excludeClasses, DBVersionReport);
        }

        private void FillFromReportDatabase(System.Collections.Generic.List<string> klassenliste,
                                            System.Collections.Generic.List<string> excludeClasses)
        {
            FillFromDatabase<ResultOutputAttribute>(reportdatenbank, klassenliste, excludeClasses, DBVersionReport);
        }

        public void FillFromReportDatabase(DirectDatabase datenbank)
        {
            // Each overload that takes a database first replaces reportdatenbank with it; the
            // previous object isn't closed here.
            reportdatenbank = datenbank;
            FillFromReportDatabase();
        }

        public void FillFromReportDatabase(DirectDatabase datenbank, System.Collections.Generic.List<string> excludeClasses)
        {
            reportdatenbank = datenbank;
            FillFromReportDatabase(excludeClasses);
        }

        public void FillFromReportDatabase(DirectDatabase datenbank, System.Collections.Generic.List<string> klassenliste,
                                           System.Collections.Generic.List<string> excludeClasses)
        {
            reportdatenbank = datenbank;
            FillFromReportDatabase(klassenliste, excludeClasses);
        }

        public static void CreateModelDatabaseSchema(string path)
        {
            // Creates a schema at path from the attribute kind and the matching version constant.
            BaseEntity.CreateDatabaseSchema<DBModelAttribute>(path, DBVersion);
        }

        public static void CreateResultDatabaseSchema(string path)
        {
            BaseEntity.CreateDatabaseSchema<ResultOutputAttribute>(path, DBVersionReport);
        }

        #endregion

        public DirectDatabase ReportDatabase => reportdatenbank;

        /// <summary>Die Ergebnisdatenbank unter dem Namen, den 064 verwendet.</summary>
        public DirectDatabase ResultDatabase => reportdatenbank;

        public void RunTest(string testdatenbank)
        {
            // Runs the test against the current report database and closes the test object
            // afterwards; CreateTest follows the same pattern.
            Testdatenbank test = new Testdatenbank(testdatenbank, ReportDatabase);
            test.RunTest();
            test.Close();
        }

        public void CreateTest(string testdatenbank)
        {
            Testdatenbank test = new Testdatenbank(testdatenbank, ReportDatabase);
            test.CreateTest();
            test.Close();
        }

        public virtual void Close()
        {
            // Order: finalize and close the report database, then the model database, unregister
            // from the store by KeySystem, and empty every index, list and the validator.
            // ModelDatabaseLoaded is cleared so the same object can load again.
            CloseReportDatabase();
            CloseModelDatabase();
            EvdaniaSystemStore<EvdaniaSystem>.Instance.UnRegisterEvdaniaSystem(this.KeySystem);

            idEntity.Clear();
            idEntityName.Clear();
            uniqueProperty.Clear();
            deletedEntities.Clear();
            countByType.Clear();
            convertedDeletedEntities.Clear();
            unDeletedEntities.Clear();
            m_Validator.Clear();

            ModelDatabaseLoaded = false;
        }

        public void Merge(EvdaniaSystem systemSrc)
        {
            // Default merge uses UpdateAppend without the only-newer restriction and doesn't set
            // Delete.
            Merge(systemSrc, EMergeOption.UpdateAppend, false);
        }

        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption)
        {
            Merge(systemSrc, mergeoption, false);
        }

        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption, bool deleteX, bool bUpdateOnlyNewer)
        {
            // Runs MergeExtranSystems from systemSrc into this system; deleteX and
            // bUpdateOnlyNewer go to its Delete and OnlyNewer settings.
            MergeExtranSystems merge = new MergeExtranSystems(systemSrc, this);
            merge.Delete = deleteX;
            merge.OnlyNewer = bUpdateOnlyNewer;
            merge.Start(mergeoption, false);
        }

        public void Merge(EvdaniaSystem systemSrc, EMergeOption mergeoption, bool bUpdateOnlyNewer)
        {
            MergeExtranSystems merge = new MergeExtranSystems(systemSrc, this);
            merge.OnlyNewer = bUpdateOnlyNewer;
            merge.Start(mergeoption, false);
        }
        /// <summary>
        /// In GIPS dürfen einige Definitionsklassen nicht gelöscht werden
        /// </summary>
        /// <param name="systemSrc"></param>
        public void MergeGips5(EvdaniaSystem systemSrc)
        {
            // Deletes and updates only newer objects, but protects the listed class names from
            // deletion.
            MergeExtranSystems merge = new MergeExtranSystems(systemSrc, this);
            merge.Delete = true;
            merge.OnlyNewer = true;
            merge.NoDelete.AddRange(new[] { "ExtranParametersatzDO",
                "HystemParametersatzDO" ,"ZebevParametersatzDO" ,"HysParParametersatzDO",
                "VariablenDO", "RegenschreiberZuordnungDO",
                "ProfilListeDO", "ControlExtranParametersatzDO","ControlSteuerelementDO","RechenlaufParametersatzDO",
                "HReglerDO","QReglerDO","DrosselDO","ZeitmusterDO","StoffgroesseDO","StoffgroesseParameterDO",
                "AbwasserbehandlungDO","RegelDO","SchachtStoffkonzentrationDO",
                "Diagrammausgabe","Wellendatei","LaufendeAusgabe",
                "StoffSiedlungstypDO","RegenreiheDO","RegenschreiberDO","AbflussParameterDO","BodenklasseDO","VerdunstungDO"});
            merge.Start(EMergeOption.UpdateAppend, false);
        }

        public bool Simulation { get; set; }

        /// <summary>
        /// saves the number of duplicated ids
        /// </summary>
        public int AnzahlDoppelteId
        {
			get
			{
                return anzahlDoppelteId;
            }

        	set
			{
                anzahlDoppelteId = value;
            }
        }

        public void Dispose()
        {
            // Exceptions from Close are logged rather than rethrown, so disposing, including from
            // the finalizer, doesn't throw.
            try
            {
                Close();
            }
            catch (Exception e)
            {
                Logger.Log.Message(e.ToString());
            }
        }

        public abstract void OnHavingMerged(EvdaniaSystem other, bool update);

        #region public Methoden für GIPS

        /// <summary>
        /// Alle Assemblys, die eine von DatabaseAttribute abgeleitete Attributklasse enthalten,
        /// und somit Teil des Datenbankschemas sind.
        /// </summary>
        /// <returns></returns>
        public static List<Assembly> AssembliesWithDatabaseAttributes()
        {
            // Searches only assemblies already loaded whose simple name is one of these two; an
            // assembly not yet loaded contributes no types or tables.
            return AppDomain.CurrentDomain.GetAssemblies().ToList()
                .FindAll(ass => ass.GetName().Name == "Extran.Data.DataObjects" || ass.GetName().Name == "Business.Framework");
        }


        /// <summary>
        /// Gibt Differenzen zwischen diesem EvdaniaSystem und einem übergebenen EvdaniaSystem als IEnumerable zurück
        /// Fokus ist besonders die Benutzung bei der Zwischenspeicher-Funktion
        /// </summary>
        /// <param name="system"></param>
        /// <returns></returns>
        [Obsolete("Der Vergleich zwischen den Objekten der beiden EvdaniaSysteme funktioniert nicht, Methode liefert daher falsche Ergebnisse")]
        public IEnumerable<IBusinessEntity> GetEntityDiffForType(EvdaniaSystem system, Type t)
        {
            // Keeps entities of type t, subclasses included, that are in this system but not in
            // system. The hash set's default equality for IBusinessEntity decides what counts as
            // present in both.
            var eigeneTypen = new HashSet<IBusinessEntity>(this.EntityList.Where(ent => t.IsInstanceOfType(ent.Value)).Select(kvp => kvp.Value));
            var andereTypen = new HashSet<IBusinessEntity>(system.EntityList.Where(ent => t.IsInstanceOfType(ent.Value)).Select(kvp => kvp.Value));
            eigeneTypen.ExceptWith(andereTypen);

            return eigeneTypen;
        }
        #endregion

        /// <summary>
        /// Konvertiert die Datenbank in eine SQLite-Datenbank, wenn bekannt ist,
        /// dass es sich um eine Hystem3-Datenbank handelt.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="frageKonvertieren"></param>
        /// <param name="onlyModelDb">Gibt an, dass es sich um eine ModelDb handeln muss</param>
        public bool UpdateToSqliteIfFirebird(string filePath, bool frageKonvertieren, bool onlyModelDb, bool createBackup = true)
        {
            // Blank paths and .idbm or .idbr files pass through with true. Only .idbf files,
            // compared in lower case, are checked and converted, and any other extension throws.
            // The result is true after a conversion and false only when the user declines.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return true;
            }

            const EnumDbManagerType source = EnumDbManagerType.Firebird;
            const EnumDbManagerType target = EnumDbManagerType.Sqlite;

            string ext = Path.GetExtension(filePath).ToLower();

            // Nur Firebird-DBs behandeln
            if (ext == ".idbm" || ext == ".idbr")
            {
                return true;
            }

            if (ext != ".idbf")
            {
                throw new EvdaniaDatabaseException(string.Format(Resources.NichtBekannteExtension, ext));
            }

            // Prüfen, dass es sich um eine ModelDB handelt
            bool isModelDatabase = IsModelDatabase(filePath, source);

            // When onlyModelDb is set, a file that isn't a model database raises error 4 before
            // any question.
            if (onlyModelDb && !isModelDatabase)
            {
                throw new EvdaniaDatabaseException(string.Format(Resources.KeineModelldatenbank, filePath), 4);
            }

            // Nachfragen, ob es konvertiert werden soll
            if (frageKonvertieren)
            {
                string msg = IsGips ? Resources.FrageDatenbankKonvertierenGips : Resources.FrageDatenbankKonvertieren;
                if (!MessageReceiver.ShowQuestionMessage(msg))
                {
                    return false;
                }
            }

            // Jetzt die Konvertierung durchführen
            ConvertDatabase(filePath, source, target, isModelDatabase, createBackup);

            return true;
        }

        public void ConvertDatabase(string database, EnumDbManagerType quelle, EnumDbManagerType ziel, out bool isModelDatabase)
        {
            // Reports through isModelDatabase whether the file was a model database, then converts
            // it, with a backup by default.
            isModelDatabase = IsModelDatabase(database, quelle);
            ConvertDatabase(database, quelle, ziel, isModelDatabase);
        }

        protected abstract void ConvertDatabase(string databasePath, EnumDbManagerType sourceType, EnumDbManagerType targetType, bool isModelDatabase, bool createBackup = true);

        public bool ContainsAny<T>()
        {
            // Stops at the first entity of type T.
            return idEntity.Any(kvp => kvp.Value is T);
        }

        public abstract bool IsModelDatabase(string databasePath, EnumDbManagerType databaseType);
    }
}
