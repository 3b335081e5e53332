using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.DataObjectsEnums;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Eine Schacht_Stoffkonzentration-Instanz repräsentiert die Schacht_Stoffkonzentration-Tabelle. Siehe <see cref="SchachtStoffkonzentrationDO"/>
    /// </summary>
    [Description("")]
    [DBModel("SchachtStoffkonzentration", true)]
    [ResultOutput("SchachtStoffkonzentration", true)]
    [Serializable]
    public class SchachtStoffkonzentrationDO : EvdaniaObjektDO
    {
        #region Constructors

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public SchachtStoffkonzentrationDO()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// <value>
        /// <para>Gruppe:	</para>
        /// <para></para>
        /// <para>Physikalischer Wert: </para>
        /// <para>Gilt für Haltung: 	</para>
        /// <para>Gilt für Knoten des Schachtes: </para>
        /// </value>
        /// </summary>
        [EvdaniaMetaData("SchachtStoffkonzentrationDO_Schacht", -1, false, true, false, false, true, 30, true)]
        [Description("")]
        [DBModel(30)]
        [ResultOutput(30)]
        public string Schacht
        { 
            get
            {
                return m_Schacht;
            }
            set 
            {
                bool changed = false;

                // Trimming happens before the comparison, so with TrimEnd on, "S1  " over a stored
                // "S1" counts as no change and does not mark the object modified.
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd();
                }

                if (value != m_Schacht)
                {
                    // SetModified runs before the field is overwritten, so any snapshot it takes
                    // still sees the old value.
                    SetModified();
                    m_Schacht = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Schacht");
                }
                // This runs on every set, even when the name is unchanged, so assigning the same
                // name again re-resolves SchachtRef and re-validates. It sits between Started and
                // Finished, so listeners see the start before the reference changes.
                SetReferenceName(ref m_SchachtRef, m_Schacht);
                ruleSchachtStoffkonzentrationSchachtRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Schacht");
                    // SchachtRef is announced too, because SetReferenceName may have replaced the
                    // resolved object.
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("Schacht");
                }
            }
        }
        /// <summary>
        /// Referenz auf Schacht <see cref="Schacht"/>
        /// </summary>
        [Description("Referenz")]
        [DBModel("int?")]
        [ResultOutput("int?")]
        public SchachtDO SchachtRef
        {
            get
            {
                return m_SchachtRef;
            }
            set
            {
                bool notify = (value != m_SchachtRef);
                if (notify)
                {
                    NotifyPropertyChangedStarted("SchachtRef");
                }
                // Capture the name before SetReference, because SetReference rewrites m_Schacht
                // through the ref. The comparison below then tells whether a Schacht notification
                // is due.
                string oldId = m_Schacht;
                SetReference(ref m_SchachtRef, ref m_Schacht, value);
                ruleSchachtStoffkonzentrationSchachtRef.IsValid(this);
                if (notify)
                {
                    // The object is marked modified only when the reference object changes.
                    // Assigning the same object again still re-runs validation but leaves the
                    // modified state alone.
                    SetModified();
                    NotifyPropertyChanged("SchachtRef");
                    NotifyPropertyChangedFinished("SchachtRef");
                    if (oldId != m_Schacht)
                    {
                        NotifyPropertyChanged("Schacht");
                    }
                }
            }
        }

        /// <summary>
        /// <value>
        /// <para>Gruppe:	</para>
        /// <para></para>
        /// <para>Physikalischer Wert: </para>
        /// <para>Gilt für Haltung: 	</para>
        /// <para>Gilt für Knoten des Schachtes: </para>
        /// </value>
        /// </summary>
        [EvdaniaMetaData("SchachtStoffkonzentrationDO_Stoff", -1, false, true, false, false, true, 30, true)]
        [Description("")]
        [DBModel(30)]
        [ResultOutput(30)]
        public string Stoff
        { 
            get
            {
                return m_Stoff;
            }
            set 
            {
                bool changed = false;

                // Trim before comparing so trailing blanks alone never count as a change.
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd();
                }

                if (value != m_Stoff)
                {
                    SetModified();
                    m_Stoff = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Stoff");
                }
                // Re-resolves StoffRef and re-validates on every assignment, changed or not,
                // between the Started and Finished notifications.
                SetReferenceName(ref m_StoffRef, m_Stoff);
                ruleSchachtStoffkonzentrationStoffRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("Stoff");
                }
            }
        }
        /// <summary>
        /// Referenz auf Stoff <see cref="Stoff"/>
        /// </summary>
        [Description("Referenz")]
        [DBModel("int?")]
        [ResultOutput("int?")]
        public StoffgroesseDO StoffRef
        {
            get
            {
                return m_StoffRef;
            }
            set
            {
                // Same ordering as SchachtRef: capture the old name before SetReference rewrites
                // m_Stoff, and mark modified only when the object changes.
                bool notify = (value != m_StoffRef);
                if (notify)
                {
                    NotifyPropertyChangedStarted("StoffRef");
                }
                string oldId = m_Stoff;
                SetReference(ref m_StoffRef, ref m_Stoff, value);
                ruleSchachtStoffkonzentrationStoffRef.IsValid(this);
                if (notify)
                {
                    SetModified();
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("StoffRef");
                    if (oldId != m_Stoff)
                    {
                        NotifyPropertyChanged("Stoff");
                    }
                }
            }
        }

        /// <summary>
        /// <value>
        /// <para>Gruppe:	</para>
        /// <para></para>
        /// <para>Physikalischer Wert: 	Konzentration</para>
        /// <para>Gilt für Haltung: 	</para>
        /// <para>Gilt für Knoten des Schachtes: </para>
        /// </value>
        /// </summary>
        [Unit("mg_l", "mg/l", "Milligramm pro Liter")]
        [EvdaniaMetaData("SchachtStoffkonzentrationDO_Trockenwetterkonzentration", -1, false, true, false, false, false, -1, true)]
        [Description("")]
        [DBModel("double")]
        [ResultOutput("double")]
        public double Trockenwetterkonzentration
        { 
            get
            {
                return m_Trockenwetterkonzentration;
            }
            set 
            {
                bool changed = false;

                // This is a plain double comparison. NaN never equals itself, so assigning NaN
                // always marks the object modified and notifies, even when NaN is already stored.
                if (value != m_Trockenwetterkonzentration)
                {
                    SetModified();
                    m_Trockenwetterkonzentration = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted("Trockenwetterkonzentration");
                }
                if (changed)
                {
                    NotifyPropertyChanged("Trockenwetterkonzentration");
                    NotifyPropertyChangedFinished("Trockenwetterkonzentration");
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Liefert die Hilfeseite zum Objekt
        /// </summary>
        /// <returns>Hilfeseite oder <see cref="int"/> 0 kein Eintrag vorhanden</returns>
        public override int GetHelpId()
        {
            // 0 means no help page exists for this object.
            return 0;
        }

        /// <summary>
        /// ResultOutput
        /// </summary>
        protected override bool ResultOutput
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// ResultOutput-Tabelle
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "SchachtStoffkonzentration";
            }
        }

        /// <summary>
        /// ResultOutput-Command-Aufbau
        /// </summary>
        /// <param name="command">Command</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
 			// The result table gets the same columns as the model table. A null reference is
 			// written as DBNull, while the name text in @Schacht or @Stoff is still written, so an
 			// unresolved name keeps its text with an empty id column.
 			command.Parameters[@"@Schacht"].Value = Schacht;
			if (SchachtRef != null)
			{
				command.Parameters[@"@SchachtRef"].Value = SchachtRef.Id;
			}
			else
			{
				command.Parameters[@"@SchachtRef"].Value = DBNull.Value;
			}
			command.Parameters[@"@Stoff"].Value = Stoff;
			if (StoffRef != null)
			{
				command.Parameters[@"@StoffRef"].Value = StoffRef.Id;
			}
			else
			{
				command.Parameters[@"@StoffRef"].Value = DBNull.Value;
			}
			command.Parameters[@"@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
			command.Parameters[@"@Name"].Value = Name;
			command.Parameters[@"@Id"].Value = Id;
			command.Parameters[@"@Kommentar"].Value = Kommentar;
			// The timestamp goes through the converter with the command, so its database form
			// depends on the provider behind the command.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			// @Original_Id is filled only when the command has it, so one method serves commands
			// with and without that parameter. Every other parameter named here must exist on the
			// command.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;    
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// ModelOutput
        /// </summary>
        protected override bool ModelOutput
        {
            get 
            {
                return true;
            }
        }

        /// <summary>
        /// ModelOutput-Command-Aufbau
        /// </summary>
        /// <param name="command">Command</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
 			// Same parameter set as the result output. Keep both methods in step when a column is
 			// added.
 			command.Parameters[@"@Schacht"].Value = Schacht;
			if (SchachtRef != null)
			{
				command.Parameters[@"@SchachtRef"].Value = SchachtRef.Id;
			}
			else
			{
				command.Parameters[@"@SchachtRef"].Value = DBNull.Value;
			}
			command.Parameters[@"@Stoff"].Value = Stoff;
			if (StoffRef != null)
			{
				command.Parameters[@"@StoffRef"].Value = StoffRef.Id;
			}
			else
			{
				command.Parameters[@"@StoffRef"].Value = DBNull.Value;
			}
			command.Parameters[@"@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
			command.Parameters[@"@Name"].Value = Name;
			command.Parameters[@"@Id"].Value = Id;
			command.Parameters[@"@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;    
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Ursprungswerte speichern
        /// </summary>
        protected override void Copy2Old()
        {
			// Only the name strings are kept, not the resolved reference objects; CopyFromOld
			// resolves them again from the names.
			m_SchachtOld = m_Schacht;
			m_StoffOld = m_Stoff;
			m_TrockenwetterkonzentrationOld = m_Trockenwetterkonzentration;
			m_NameOld = m_Name;
            sq = sp;
		}

        /// <summary>
        /// Werte wiederherstellen
        /// </summary>
        protected override void CopyFromOld()
        {
			// Values are restored through the properties, so references are re-resolved, rules
			// re-run and change notifications fire. Each restored field that differs marks the
			// object modified again.
			Schacht = m_SchachtOld;
			Stoff = m_StoffOld;
			Trockenwetterkonzentration = m_TrockenwetterkonzentrationOld;
			Name = m_NameOld;
            // Kommentar is restored from sq, the value Copy2Old took from sp.
            Kommentar = sq;
        }

        /// <summary>
        /// Aufbau der Command-Objekte für alle Tabellen
        /// </summary>
        /// <param name="command">Command</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute goes to the result table. Any other attribute type, not
            // only DBModel, falls through to the model table.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// Referenzen auflösen und prüfen
        /// </summary>
        public override void CheckReferences()
        {
            // The base check runs first, then both references are resolved from their stored
            // names. This path fires no change notifications and does not call SetModified.
            base.CheckReferences();
            SetReferenceName(ref m_SchachtRef, m_Schacht);
            ruleSchachtStoffkonzentrationSchachtRef.IsValid(this);
            SetReferenceName(ref m_StoffRef, m_Stoff);
            ruleSchachtStoffkonzentrationStoffRef.IsValid(this);
        }
        #endregion

        #region protected Members

        /// <summary>
        /// <see cref="Schacht"/>
        /// </summary>
        protected string m_Schacht;
        /// <summary>
        /// Schacht_alt zwischenspeichern
        /// </summary>
        protected string m_SchachtOld;
        /// <summary>
        /// <see cref="SchachtRef"/>
        /// </summary>
        private SchachtDO m_SchachtRef = null;
        /// <summary>
        /// <see cref="Evdania.Business.Framework.ValidationRule&lt;SchachtStoffkonzentrationDO&gt;"/>
        /// </summary>
        public static ValidationRule<SchachtStoffkonzentrationDO> ruleSchachtStoffkonzentrationSchachtRef = 
            new ValidationRule<SchachtStoffkonzentrationDO>(
            (SchachtStoffkonzentrationDO entity) => ruleSchachtStoffkonzentrationSchachtRef.Validate(entity, entity.m_SchachtRef), 
            new CheckElement[] {
            new CheckReference() {
            // Optional = false makes an unresolved Schacht a validation error, not a warning.
            Reference = "Schacht",
				Typ = ValidationType.Error,
				Optional = false,
				Category = "",
				ErrorNumber = ""
			},
		},
			"ruleSchachtStoffkonzentrationSchachtRef".GetHashCode(), "Schacht");

        /// <summary>
        /// <see cref="Stoff"/>
        /// </summary>
        protected string m_Stoff;
        /// <summary>
        /// Stoff_alt zwischenspeichern
        /// </summary>
        protected string m_StoffOld;
        /// <summary>
        /// <see cref="StoffRef"/>
        /// </summary>
        private StoffgroesseDO m_StoffRef = null;
        /// <summary>
        /// <see cref="Evdania.Business.Framework.ValidationRule&lt;SchachtStoffkonzentrationDO&gt;"/>
        /// </summary>
        public static ValidationRule<SchachtStoffkonzentrationDO> ruleSchachtStoffkonzentrationStoffRef = 
            new ValidationRule<SchachtStoffkonzentrationDO>(
            (SchachtStoffkonzentrationDO entity) => ruleSchachtStoffkonzentrationStoffRef.Validate(entity, entity.m_StoffRef), 
            new CheckElement[] {
            new CheckReference() {
            // Optional = false makes an unresolved Stoff a validation error, not a warning.
            Reference = "Stoff",
				Typ = ValidationType.Error,
				Optional = false,
				Category = "",
				ErrorNumber = ""
			},
		},
			"ruleSchachtStoffkonzentrationStoffRef".GetHashCode(), "Stoff");

        /// <summary>
        /// <see cref="Trockenwetterkonzentration"/>
        /// </summary>
        protected double m_Trockenwetterkonzentration;
        /// <summary>
        /// Trockenwetterkonzentration_alt zwischenspeichern
        /// </summary>
        protected double m_TrockenwetterkonzentrationOld;

        #endregion
    }
}
