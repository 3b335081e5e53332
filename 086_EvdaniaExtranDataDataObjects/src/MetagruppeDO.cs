/*
 * Represents a named Metagruppe that bundles groups through MetagruppenzuordnungDO assignment
 * objects and keeps a companion GruppeDO whose name is the Metagruppe name wrapped in the tags "<"
 * and ">". Adding, removing, copying, cloning, converting and deleting a Metagruppe all walk the
 * assignments that point to it, and they keep the companion group in step, calling
 * Gruppe.SyncMetagruppe after assignment changes. Changes on subscribed assignments are forwarded
 * as a property change of this entity. Persisting goes through ExecuteDbCommand, which picks the
 * parameter set by the output attribute type. Validation combines a name-uniqueness warning with a
 * name-length error limited to 28.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System.Linq;


namespace Evdania.Extran.Data.DataObjects {
    [Serializable]
    [Description("")]
    [ResultOutput("Metagruppe", true)]
    [DBModel("Metagruppe", true)]
    public class MetagruppeDO: ModellObjektDO, IComparable
    {


        #region Datenstruktur

        /// <summary>
        /// Regelmenge der Metagruppe
        /// </summary>
        public static ValidationRule<MetagruppeDO> ruleMetagruppe;

        /// <summary>
        /// Cached companion group, filled lazily by GetGruppe and looked up again there whenever a
        /// rename is requested.
        /// </summary>
        private GruppeDO gruppe;

        /// <summary>
        /// The static constructor sets these three parts to "&lt;", "&gt;" and "{0}", and they are
        /// joined to build the companion group's name.
        /// </summary>
        protected static string GruppeNameStartTag;
        protected static string GruppeNameEndTag;
        protected static string GruppeNamePlaceholder;
        /// <summary>
        /// Built per instance from the static parts, which the static constructor sets before any
        /// instance exists, so it reads "&lt;{0}&gt;". A Metagruppe named Nord yields the group
        /// name &lt;Nord&gt;.
        /// </summary>
        protected readonly string GruppeNameFormat = GruppeNameStartTag + GruppeNamePlaceholder + GruppeNameEndTag;

        /// <summary>
        /// Regelmenge der Metagruppe
        /// </summary>
        private static ValidationRule<MetagruppeDO> ruleMetagruppeDOName;

        #endregion

        #region Ein-/Ausgabe

        /// <summary>
        /// Liefert die Hilfe-Id für die Oberflaeche zum Ausgabemodus ResultOutput
        /// </summary>
        /// <returns>HelpId</returns>
        public override int GetHelpId()
        {
            return 0;
        }
 
        /// <summary>
        /// Ergebnisdatenausgabe
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "Metagruppe";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command defines it, so the same method serves
            // commands with and without that parameter. It receives the current Id.
            if ( command.Parameters.IndexOf("@Original_Id") >= 0 )
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Modellausgabe
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Does the same for the model (Stamm) command, which also takes the three color fields.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots colors, name and comment into their Old fields. CopyFromOld restores exactly
        /// this set, so a field added to one method must also be added to the other.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            KommentarOld = Kommentar;
        }

        protected override void CopyFromOld()
        {
            // Restores through the property setters rather than the fields, so whatever logic
            // those setters hold runs during the restore.
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = KommentarOld;
        }

        /// <summary>
        /// Chooses the parameter set by the type argument: ResultOutputAttribute selects the result
        /// command, and every other type selects the model command.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        #endregion
        #region Validierung

        /// <summary>
        /// Validieren
        /// </summary>
        /// <returns>true, falls Entity valid ist</returns>
        public override bool Validate()
        {
            // &= still evaluates the uniqueness rule after a failed base check, so the rule is
            // always run. The result is true only if both pass.
            bool result = base.Validate();
            result &= ruleMetagruppe.IsValid(this);
            return result;
        }


        /// <summary>
        /// Gibt an ob die Instanz währen der Willidierung zu korrigieren ist
        /// </summary>
        /// <returns></returns>
        public override bool ValidateClass()
        {
            // Applies the same uniqueness rule as Validate on top of the base class check.
            bool result = base.ValidateClass();
            result &= ruleMetagruppe.IsValid(this);
            return result;
        }


        #endregion

        #region Properties
        /// <summary>
        /// Stringrepräsentation der Instanz
        /// </summary>
        [ResultOutput(28)]
        [DBModel(28)]
        [EvdaniaMetaData("EvdaniaObjektDO_Name", -1, false, true, false, false, false, 28, false)]
        public new string Name
        {
            // Hides the base Name to carry its own attributes. The getter reads the field
            // directly, and the setter writes through base.Name so the base setter logic applies.
            get {
                return m_Name;
            } 
            set {
                base.Name = value;
            }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Prüft ob diese Metagruppe die Gruppe element enthält
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool ContainsGruppe(GruppeDO element)
        {
            // Linear scan of the referencing entities. Only MetagruppenzuordnungDO entries count,
            // their GruppeRef is compared by reference, and the loop stops at the first hit. An
            // empty ListRefs gives false.
            bool result = false;
            foreach (BusinessEntity mgz in ListRefs)
            {
                if (mgz is MetagruppenzuordnungDO && ((mgz as MetagruppenzuordnungDO).GruppeRef == element))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stringrepräsentation des Objektes.
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
		{
			return Name;
		}

        /// <summary>
        /// Answers membership including nesting. A GruppeDO is checked as a direct assignment, and
        /// any other entity is searched for inside each assigned group via GruppeDO.Contains.
        /// </summary>
        public bool Contains(BusinessEntity ent)
        {
            if (ent is GruppeDO)
                return ContainsGruppe(ent as GruppeDO);
            foreach ( BusinessEntity mgz in ListRefs)
            {
                GruppeDO gr = (mgz as MetagruppenzuordnungDO).GruppeRef;
                // Assignments without a group reference are skipped.
                if (gr != null && gr.Contains(ent))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fügt einen Referenzeintrag in die Metagruppenzuordnung ein
        /// </summary>
        /// <param name="entity">Einzufügende Entity</param>
        /// <returns>true -> Erfolgreich eingefügt</returns>
        private bool TryAddEntity(GruppeDO entity)
        {
            // Creates one assignment linking this Metagruppe to entity unless one already exists.
            // It returns false in that duplicate case, so callers can tell whether anything
            // changed.
            bool success = false;
            // falls entity bereits enthalten, nichts tun
            if (!ContainsGruppe(entity))
            {
                MetagruppenzuordnungDO metagruppenzuordnung = evdaniaSystem.CreateEntity<MetagruppenzuordnungDO>();
                metagruppenzuordnung.SetDefaultValues();

                // The assignment's name is its own Id as text, the same as in Copy.
                metagruppenzuordnung.Name = metagruppenzuordnung.Id.ToString();
                metagruppenzuordnung.MetagruppeRef = this;
                metagruppenzuordnung.GruppeRef = entity;
                // Subscribing here makes later edits of the assignment surface as a change of this
                // Metagruppe.
                metagruppenzuordnung.PropertyChanged += new PropertyChangedEventHandler(Zuordnung_PropertyChanged);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Subscribes Zuordnung_PropertyChanged to every assignment that references this
        /// Metagruppe. Each call adds another subscription, so calls should be paired with
        /// RemoveMetagruppenZuordnungEventHandler.
        /// </summary>
        public void AddMetagruppenZuordnungEventHandler()
        {
            List<MetagruppenzuordnungDO> mgzs = EvdaniaSystem.GetList<MetagruppenzuordnungDO>(delegate(MetagruppenzuordnungDO ent) { return ent.MetagruppeRef == this; });
            foreach (var mgz in mgzs)
            {
                mgz.PropertyChanged += new PropertyChangedEventHandler(Zuordnung_PropertyChanged);
            }
        }

        public void RemoveMetagruppenZuordnungEventHandler()
        {
            List<MetagruppenzuordnungDO> mgzs = EvdaniaSystem.GetList<MetagruppenzuordnungDO>(delegate (MetagruppenzuordnungDO ent) { return ent.MetagruppeRef == this; });
            foreach (var mgz in mgzs)
            {
                // A fresh delegate still unsubscribes, because delegates compare equal when their
                // target and method match. Each call removes one subscription per assignment.
                mgz.PropertyChanged -= new PropertyChangedEventHandler(Zuordnung_PropertyChanged);
            }
        }

        private void Zuordnung_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change of a subscribed assignment is reported under the single name
            // Zuordnung_PropertyChanged, not under the original property name.
            NotifyPropertyChanged("Zuordnung_PropertyChanged");
        }

        /// <summary>
        /// Methode zum Hinzufügen aller GruppenDOs in die Menge der Metagruppenzuordnungen (falls nicht bereits vorhanden)
        /// </summary>
        /// <param name="groups"></param>
        public void AddGroups(IEnumerable<GruppeDO> groups)
        {
            // Groups already assigned are skipped by TryAddEntity. Sync and notification happen
            // once, and only if at least one group was new. For [A, B] with A already assigned,
            // only B is added and a single AddGroups notification follows.
            bool changed = false;
            foreach (GruppeDO g in groups)
            {
                if (TryAddEntity(g))
                    changed = true;
            }

            if (changed)
            {
                Gruppe.SyncMetagruppe();
                NotifyPropertyChanged("AddGroups");
            }
        }

        /// <summary>
        /// Löscht alle durch die uebergegebenen MetagruppenzuordnungDOs referenzierte Zuordnungen
        /// </summary>
        /// <param name="assignments">Menge der zu entfernenden MetagruppenzuordnungsDOs</param>
        public void DeleteGroupAssignments(IEnumerable<MetagruppenzuordnungDO> assignments)
        {
            // Assignments not in ListRefs are ignored. Matching ones are deleted and unsubscribed,
            // and sync plus one notification happen only if any were removed.
            bool changed = false;

            foreach (MetagruppenzuordnungDO mz in assignments)
            {
                if (ListRefs.Contains(mz))
                {
                    evdaniaSystem.Delete(mz);
                    mz.PropertyChanged -= new PropertyChangedEventHandler(Zuordnung_PropertyChanged);
                    changed = true;
                }
            }

            if (changed)
            {
                Gruppe.SyncMetagruppe();
                NotifyPropertyChanged("DeleteGroups");
            }
        }

        /// <summary>
        /// Default IComparable.CompareTo implementation.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>Result of comparison.</returns>
        public int CompareTo(object obj)
        {
            // Orders by Name with string.CompareTo, which is culture-sensitive. The argument is
            // read as a MetagruppeDO.
            return Name.CompareTo((obj as MetagruppeDO).Name);
        }

        /// <summary>
        /// Liste der Gruppen der Metagruppenzuordnungen dieser Metagruppe
        /// </summary>
        public List<GruppeDO> Gruppen
        {
            get
            {
                // Matches assignments by the Metagruppe name string rather than by reference, so
                // the result depends on that name being current. Group references are added as
                // stored, null ones included.
                List<MetagruppenzuordnungDO> zuordnungen = evdaniaSystem.GetList<MetagruppenzuordnungDO>(delegate(MetagruppenzuordnungDO mz) { return mz.Metagruppe == Name; });
                List<GruppeDO> gruppen = new List<GruppeDO>();
                foreach (MetagruppenzuordnungDO mz in zuordnungen)
                {
                    gruppen.Add(mz.GruppeRef);
                }
                return gruppen;
            }
        }

        public override BusinessEntity Clone(EvdaniaSystem targetSystem)
        {
            // The base entity is cloned first. The Select below is lazy, so each matching
            // assignment is cloned only when the loop reaches it.
            BusinessEntity result = base.Clone(targetSystem);
            //kopiere alle Metagruppenzuordnungen in das neue System
            IEnumerable<MetagruppenzuordnungDO> zuordnungen = evdaniaSystem.EntityList.Where(delegate(KeyValuePair<int, IBusinessEntity> ent) { return ent.Value is MetagruppenzuordnungDO && ((MetagruppenzuordnungDO)ent.Value).Metagruppe == Name; }).Select(delegate(KeyValuePair<int, IBusinessEntity> ent) { return ent.Value; }).Cast<MetagruppenzuordnungDO>();
            IEnumerable<MetagruppenzuordnungDO> clonedZuordnungen = zuordnungen.Select(delegate(MetagruppenzuordnungDO item) { return (MetagruppenzuordnungDO)item.Clone(targetSystem); });

            foreach (MetagruppenzuordnungDO mg in clonedZuordnungen)
            {
                // Each cloned assignment takes a fresh Id from the target system. With validation
                // on, its references are resolved there by name; otherwise they are set to null.
                mg.Id = targetSystem.GetNextId();
                if (targetSystem.DoValidation)
                {
                    mg.MetagruppeRef = targetSystem.GetByName<MetagruppeDO>(mg.Metagruppe);
                    mg.GruppeRef = targetSystem.GetByName<GruppeDO>(mg.Gruppe);
                }
                else
                {
                    mg.MetagruppeRef = null;
                    mg.GruppeRef = null;
                }

                targetSystem.Add(mg);
            }

            return result;
        }

        /// <summary>
        /// Rename
        /// </summary>
		public override void DoRename()
		{
			base.DoRename();

			// The companion group is left alone while the system fills from the database or when
			// rename checks are off.
			if (base.EvdaniaSystem.FillingFromDatabase || !evdaniaSystem.DoRenameCheck)
				return;

            UpdateGruppeName();
            
            // Advancing the old name means the next rename looks up the group under the current
            // name.
            m_NameOld = Name;
        }

        public override void Delete()
        {
            // The flag is set first. Then every assignment whose MetagruppeRef is this entity is
            // deleted, followed by the companion group and finally the entity itself.
            IsBeingDeleted = true;
            List<MetagruppenzuordnungDO> mgzs = evdaniaSystem.GetList<MetagruppenzuordnungDO>();
            if (mgzs != null)
            {
                if (mgzs.Count > 0)
                {
                    // die Liste durchlaufen, alle Metazuordnungen mit dieser Metagruppe löschen
                    foreach (MetagruppenzuordnungDO mgz in mgzs)
                    {
                        if (mgz.MetagruppeRef == this)
                        {
                            evdaniaSystem.Delete(mgz);
                        }
                    }
                }
            }
            // Reading Gruppe may first look up or create the companion group through GetGruppe,
            // and that group is then deleted.
            evdaniaSystem.Delete(Gruppe);
            // und jetzt wird die Entity nach dem generischsten Muster der DeLeTe Methode bearbeitet.
            base.Delete();
        }

        /// <summary>
        /// Companion group, resolved on first access by GetGruppe.
        /// </summary>
        public GruppeDO Gruppe
        {
            get { return GetGruppe(); }
        }

        /// <summary>
        /// Rejects a name that begins with the start tag or ends with the end tag. "Nord" passes,
        /// while "&lt;Nord" and "Nord&gt;" both fail.
        /// </summary>
        public static bool IsGruppeNameValid(string name)
        {
            return !name.StartsWith(GruppeNameStartTag) && !name.EndsWith(GruppeNameEndTag);
        }

        /// <summary>
        /// Current name wrapped by GruppeNameFormat. GruppeNameOld does the same for the name
        /// before the last rename.
        /// </summary>
        public virtual string GruppeName
        {
            get
            {
                return string.Format(this.GruppeNameFormat, Name);
            }
        }
        
        protected virtual string GruppeNameOld
        {
            get
            {
                return string.Format(GruppeNameFormat, m_NameOld);
            }
        }

        /// <summary>
        /// The lookup runs when rename is true, or when nothing is cached and a system is present,
        /// because &amp;&amp; binds before ||. Without an old name, the current group name is
        /// searched; otherwise a rename searches the old one. If no group is found, a new GruppeDO
        /// flagged as Metagruppe is created. In every case the group is then named after the
        /// current name, so renaming Nord to Süd finds &lt;Nord&gt; and renames it to &lt;Süd&gt;.
        /// </summary>
        private GruppeDO GetGruppe(bool rename = false)
        {
            if (rename || gruppe == null && evdaniaSystem != null)
            {
                if (m_NameOld == null)
                {
                    gruppe = evdaniaSystem.GetByName<GruppeDO>(GruppeName);
                }
                else
                {
                    gruppe = evdaniaSystem.GetByName<GruppeDO>(rename ? GruppeNameOld : GruppeName);
                }
                if (gruppe == null)
                {
                    gruppe = evdaniaSystem.CreateEntity<GruppeDO>();
                    gruppe.Metagruppe = true;
                }
                gruppe.Name = GruppeName;
            }
            return gruppe;
        }

        public void UpdateGruppeName()
        {
            GetGruppe(true);
        }

        /// <summary>
        /// Fetches the companion group and this Metagruppe's assignments before base.Convert,
        /// noting which are in Created state. If the result is a MetagruppeDO, each assignment is
        /// undeleted in the result's system and the noted ones are marked Created again. Finally
        /// the group name is updated.
        /// </summary>
        public override T Convert<T>()
        {
            GruppeDO gr = GetGruppe();

            //Metagruppenzuordnungen durchsuchen.
            List<MetagruppenzuordnungDO> mzs = evdaniaSystem.GetList<MetagruppenzuordnungDO>(mgz => mgz.MetagruppeRef == this);
            List<MetagruppenzuordnungDO> listCreatedMGZ = new List<MetagruppenzuordnungDO>();
            // Each assignment is recorded by its own state.
            mzs.ForEach(mgz => { if (mgz.StateModelDB == ERecordState.Created) { listCreatedMGZ.Add(mgz); } });
            T ent = base.Convert<T>();
            if (ent is MetagruppeDO)
            {
                foreach (MetagruppenzuordnungDO mgz in mzs)
                {
                    ent.EvdaniaSystem.UnDelete(mgz);
                    if (listCreatedMGZ.Contains(mgz))
                        mgz.SetCreated();
                }
            }

            if (gr != null)
                gr.Name = GruppeName;

            return ent;
        }

        /// <summary>
        /// For a MetagruppeDO result, each assignment of the original gets a new counterpart in the
        /// copy's system. The counterpart points to the same group but to the copy, carries over
        /// Dateiname and is accepted. The copy is validated at the end.
        /// </summary>
        public override T Copy<T>()
        {
            List<MetagruppenzuordnungDO> mzs = evdaniaSystem.GetList<MetagruppenzuordnungDO>(mgz => mgz.MetagruppeRef == this);

            T ent = base.Copy<T>();
            if (ent is MetagruppeDO)
            {
                mzs.ForEach(delegate(MetagruppenzuordnungDO zuord)
                    {
                        MetagruppenzuordnungDO mz = new MetagruppenzuordnungDO();
                        ent.EvdaniaSystem.AddNew(mz);
                        mz.Name = mz.Id.ToString(); //in der Metagruppenzuordnung wird der Name als Id geführt
                        mz.GruppeRef = zuord.GruppeRef;
                        mz.MetagruppeRef = ent as MetagruppeDO;
                        mz.Dateiname = zuord.Dateiname;
                        mz.Accept();
                    });
            }
            ent.Validate();
            return ent;
        }
        #endregion
        #region Prüfregelbasierte Validate-Aufrufe

        /// <summary>
        /// Name check through ruleMetagruppeDOName, which applies the length limit of 28.
        /// </summary>
        protected override bool ValidateName()
        {
            return MetagruppeDO.ruleMetagruppeDOName.IsValid(this);
        }

        #endregion
        #region Konstruktor
        /// <summary>
        /// Statischer Konstruktor
        /// </summary>
        static MetagruppeDO()
        {
            {
                // The delegate reads the static field ruleMetagruppe, which is only assigned
                // below. This works because the delegate runs later, during validation.
                Func<MetagruppeDO, ValidateResult> DoValidate = delegate (MetagruppeDO entity)
                        {
                            return ruleMetagruppe.Validate(entity, entity.Name);
                        };
                // Name uniqueness among Metagruppen, reported only as a warning.
                CheckElement[] checkelemente = { new CheckUnique<MetagruppeDO>()
					{
						Typ = ValidationType.Warning
					}
				};
                ruleMetagruppe = new ValidationRule<MetagruppeDO>(DoValidate, checkelemente, "ruleMetagruppe".GetHashCode(), "");
            }
            // These parts must be set here, before any instance exists, because each instance
            // assembles GruppeNameFormat from them in its field initializer.
            GruppeNameStartTag = "<";
            GruppeNameEndTag = ">";
            GruppeNamePlaceholder = "{0}";

            {
                Func<MetagruppeDO, ValidateResult> DoValidate = delegate (MetagruppeDO entity)
                {
                    return ruleMetagruppeDOName.Validate(entity, entity.Name);
                };
                // Name length check with limit 28, reported as an error.
                CheckElement[] checkelemente = { new CheckLength()
										{
											Laenge = 28,
                                            Typ = ValidationType.Error
                                        }
							    };
                ruleMetagruppeDOName = new ValidationRule<MetagruppeDO>(DoValidate, checkelemente, "MetagruppeDO".GetHashCode(),"Name");
            }

        }
        #endregion
    }

}
