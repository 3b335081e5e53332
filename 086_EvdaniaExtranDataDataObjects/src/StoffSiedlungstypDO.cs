/*
 * Holds one StoffSiedlungstyp record, which pairs a Stoff with a Siedlungstyp and stores a
 * Konzentration in mg/l and an optional Zeitmuster, and writes the record to the model or result
 * table. Each reference is kept twice, as a name string and as a resolved object. Setting either
 * side updates the other through SetReferenceName or SetReference, re-runs that reference's
 * validation rule and raises started, changed and finished notifications. Copy2Old and CopyFromOld
 * take and restore a snapshot of the values. Static helpers create default records, reset
 * dependent lists and delete records that have no SiedlungstypRef.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Tabelle zur Definition der stofflichen Belastung nach 
    /// Siedlungstypen
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("StoffSiedlungstyp", true)]
    [DBModel("StoffSiedlungstyp", true)]
    public class StoffSiedlungstypDO : EvdaniaObjektDO, IStoffElement
    {
        #region members

        #region Stoff

        /// <summary>
        /// Referenz
        /// </summary>
        protected string m_Stoff;

        /// <summary>
        /// Referenz
        /// </summary>
        protected string m_StoffOld;

        /// <summary>
        /// Resolved object for m_Stoff. It is re-resolved from the name whenever the Stoff setter
        /// or CheckReferences runs, so the name and the object stay in step.
        /// </summary>
        private StoffgroesseDO m_StoffRef;

        /// <summary>
        /// Referenzierung
        /// </summary>
        public static ValidationRule<StoffSiedlungstypDO> ruleStoffSiedlungstypStoffRef;

        #endregion Stoff

        #region Siedlungstyp

        /// <summary>
        /// Siedlungstyp
        /// </summary>
        protected string m_Siedlungstyp;

        /// <summary>
        /// Siedlungstyp
        /// </summary>
        protected string m_SiedlungstypOld;

        /// <summary>
        /// Resolved object for m_Siedlungstyp, typed as TeileinzugsgebietDO. It is kept in step
        /// with the name the same way as m_StoffRef.
        /// </summary>
        private TeileinzugsgebietDO m_SiedlungstypRef;

        /// <summary>
        /// Referenzierung
        /// </summary>
        public static ValidationRule<StoffSiedlungstypDO> ruleStoffSiedlungstypSiedlungstypRef;

        #endregion Siedlungstyp

        #region Konzentration

        /// <summary>
        /// Konzentration im Siedlungstyp
        /// </summary>
        protected double m_Konzentration;

        /// <summary>
        /// Konzentration im Siedlungstyp
        /// </summary>
        protected double m_KonzentrationOld;

        #endregion Konzentration

        #region Zeitmuster

        /// <summary>
        /// Zeitmuster
        /// </summary>
        protected string m_Zeitmuster;

        /// <summary>
        /// Zeitmuster
        /// </summary>
        protected string m_ZeitmusterOld;

        /// <summary>
        /// Resolved object for m_Zeitmuster. Its rule is the only optional one, so a null here does
        /// not make the record invalid.
        /// </summary>
        private ZeitmusterDO m_ZeitmusterRef;

        /// <summary>
        /// Referenzierung
        /// </summary>
        public static ValidationRule<StoffSiedlungstypDO> ruleStoffSiedlungstypZeitmusterRef;

        #endregion Zeitmuster

        #endregion members

        #region properties

        /// <summary>
        /// Returns 0 unconditionally, so this type supplies no help id of its own.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #region Stoff

		[ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("StoffSiedlungstypDO_Stoff", -1, false, true, false, false, true, 30, false)]
        public string Stoff
		{
            get { return m_Stoff; }
            set
            {
                var changed = false;
                // When the system's TrimEnd option is on, trailing whitespace is stripped before
                // the comparison, so "Abc " and "Abc" count as the same value.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(null); }


				if (value != m_Stoff)
				{
					SetModified();
					m_Stoff = value;
                    changed = true;
				}

			    // The started notification is raised before the reference is re-resolved, so
			    // listeners see it before StoffRef can change.
			    if(changed) NotifyPropertyChangedStarted("Stoff");

                // This runs even when the name is unchanged. A re-assignment of the same name
                // therefore still re-resolves the reference and revalidates it.
                SetReferenceName(ref m_StoffRef, m_Stoff);
                ruleStoffSiedlungstypStoffRef.IsValid(this);

			    if (changed)
			    {
			        NotifyPropertyChanged("Stoff");
			        NotifyPropertyChanged("StoffRef");
			        NotifyPropertyChangedFinished("Stoff");
			    }
            }
		}

        ///<summary>
        ///Referenz
        ///</summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public StoffgroesseDO StoffRef
        {
            get { return m_StoffRef; }
            set
            {
                // The change test compares references, not names. Assigning a different object
                // that has the same name still counts as a change.
                var changed = value != m_StoffRef;

                if (changed)
                {
                    NotifyPropertyChangedStarted("StoffRef");
                }

                // The old name is kept so that a Stoff notification is raised only if SetReference
                // actually rewrote m_Stoff.
                var lastValue = m_Stoff;
                SetReference(ref m_StoffRef, ref m_Stoff, value);
                ruleStoffSiedlungstypStoffRef.IsValid(this);

                if (changed)
                {
                    // Unlike the string setter, the record is marked modified only after
                    // SetReference has updated both fields.
                    SetModified();
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("StoffRef");

                    if (lastValue != m_Stoff) NotifyPropertyChanged("Stoff");
                }
            }
        }
		#endregion Stoff

		#region Siedlungstyp

		[ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("StoffSiedlungstypDO_Siedlungstyp", -1, false, false, false, false, true, 30, false)]
        public string Siedlungstyp
		{
            get { return m_Siedlungstyp; }
            set
            {
                var changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(null); }

				// Same flow as the Stoff setter: trim, compare, mark modified, re-resolve the
				// reference, validate, then notify.
				if (value != m_Siedlungstyp)
				{
					SetModified();
					m_Siedlungstyp = value;
					changed = true;
				}

                if(changed) NotifyPropertyChangedStarted("Siedlungstyp");

                SetReferenceName(ref m_SiedlungstypRef, m_Siedlungstyp);
                ruleStoffSiedlungstypSiedlungstypRef.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged("Siedlungstyp");
                    NotifyPropertyChanged("SiedlungstypRef");
                    NotifyPropertyChangedFinished("Siedlungstyp");
                }
            }
		}

        ///<summary>
        ///Referenz
        ///</summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public TeileinzugsgebietDO SiedlungstypRef
        {
            get { return m_SiedlungstypRef; }
            set
            {
                // Same sequence as StoffRef. The Siedlungstyp notification fires only if the
                // resolved name differs from the previous one.
                var changed = value != m_SiedlungstypRef;

                if (changed)
                {
                    NotifyPropertyChangedStarted("SiedlungstypRef");
                }

                var lastValue = m_Siedlungstyp;
                SetReference(ref m_SiedlungstypRef, ref m_Siedlungstyp, value);
                ruleStoffSiedlungstypSiedlungstypRef.IsValid(this);

                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("SiedlungstypRef");
                    NotifyPropertyChangedFinished("SiedlungstypRef");

                    if (lastValue != m_Siedlungstyp) NotifyPropertyChanged("Siedlungstyp");
                }
            }
        }
		#endregion Siedlungstyp

		#region Konzentration

		[ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("mg_l", "mg/l", "Milligramm pro Liter")]
        [EvdaniaMetaData("StoffSiedlungstypDO_Konzentration", -1, false, true, false, false, false, -1, true)]
        public double Konzentration
		{
            get { return m_Konzentration; }
            set
            {
                var changed = false;
				// The comparison is a plain double comparison. NaN never equals itself, so
				// assigning NaN counts as a change on every call.
				if ( value != m_Konzentration) 
				{
					SetModified();
					m_Konzentration = value;
					changed = true;
				}

                if (changed) NotifyPropertyChangedStarted("Konzentration"); 

                if (changed)
                {
                    NotifyPropertyChanged("Konzentration");
                    NotifyPropertyChangedFinished("Konzentration");
                }
            }
		}

		#endregion Konzentration

		#region Zeitmuster

		/// <summary>
		/// This property has no ResultOutput attribute, and ExecuteDbCommandResult accordingly
		/// writes neither Zeitmuster nor ZeitmusterRef.
		/// </summary>
		[DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("StoffSiedlungstypDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
        public string Zeitmuster
		{
            get { return m_Zeitmuster; }
            set
            {
                var changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(null); }

				if (value != m_Zeitmuster)
				{
					SetModified();
					m_Zeitmuster = value;
					changed = true;
				}

                if(changed) NotifyPropertyChangedStarted("Zeitmuster");

                // An empty or unknown name can leave ZeitmusterRef null. The optional rule set up
                // in the static constructor accepts that case.
                SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
                ruleStoffSiedlungstypZeitmusterRef.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged("Zeitmuster");
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("Zeitmuster");
                }
            }
		}

        ///<summary>
        ///Referenz
        ///</summary>
        [DBModel("int?")]
        [Description("Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get { return m_ZeitmusterRef; }
            set
            {
                var changed = value != m_ZeitmusterRef;

                if (changed)
                {
                    NotifyPropertyChangedStarted("ZeitmusterRef");
                }

                // The old name is kept so that a Zeitmuster notification is raised only when
                // SetReference rewrites m_Zeitmuster.
                var lastValue = m_Zeitmuster;
                SetReference(ref m_ZeitmusterRef, ref m_Zeitmuster, value);
                ruleStoffSiedlungstypZeitmusterRef.IsValid(this);

                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("ZeitmusterRef");
                    NotifyPropertyChangedFinished("ZeitmusterRef");

                    if (lastValue != m_Zeitmuster) NotifyPropertyChanged("Zeitmuster");
                }
            }
        }
		#endregion Zeitmuster

		#endregion properties

		#region protected properties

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
				return "StoffSiedlungstyp";
			}
		}

		/// <summary>
		/// Fills the result-table command by parameter name. Each parameter used here must exist in
		/// the command. Null references are written as DBNull, and non-null ones are written as
		/// their Id.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
            command.Parameters["@Stoff"].Value = Stoff;
			 if (StoffRef != null) { command.Parameters["@StoffRef"].Value = StoffRef.Id; }
			 else {command.Parameters["@StoffRef"].Value = DBNull.Value;}
			command.Parameters["@Siedlungstyp"].Value = Siedlungstyp;
			 if (SiedlungstypRef != null) { command.Parameters["@SiedlungstypRef"].Value = SiedlungstypRef.Id; }
			 else {command.Parameters["@SiedlungstypRef"].Value = DBNull.Value;}
			command.Parameters["@Konzentration"].Value = Konzentration;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command defines it, so one method serves
			// commands with and without that parameter.
			if (command.Parameters.IndexOf("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Model-table counterpart of ExecuteDbCommandResult. It also writes Zeitmuster and
		/// ZeitmusterRef.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
            command.Parameters["@Stoff"].Value = Stoff;
			 if (StoffRef != null) { command.Parameters["@StoffRef"].Value = StoffRef.Id; }
			 else {command.Parameters["@StoffRef"].Value = DBNull.Value;}
			command.Parameters["@Siedlungstyp"].Value = Siedlungstyp;
			 if (SiedlungstypRef != null) { command.Parameters["@SiedlungstypRef"].Value = SiedlungstypRef.Id; }
			 else {command.Parameters["@SiedlungstypRef"].Value = DBNull.Value;}
			command.Parameters["@Konzentration"].Value = Konzentration;
			command.Parameters["@Zeitmuster"].Value = Zeitmuster;
			 if (ZeitmusterRef != null) { command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id; }
			 else {command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;}
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		protected override void Copy2Old()
		{
			// Takes a snapshot of the editable fields into the Old fields so that CopyFromOld can
			// restore them later.
			m_StoffOld = m_Stoff;			m_SiedlungstypOld = m_Siedlungstyp;			m_KonzentrationOld = m_Konzentration;			m_ZeitmusterOld = m_Zeitmuster;			m_NameOld = m_Name;			sq = sp; 
		}

		protected override void CopyFromOld()
		{
			// Restores values through the public setters rather than the fields. Trimming,
			// reference re-resolution, validation and notifications therefore all run again during
			// the restore.
			Stoff = m_StoffOld;			Siedlungstyp = m_SiedlungstypOld;			Konzentration = m_KonzentrationOld;			Zeitmuster = m_ZeitmusterOld;			Name = m_NameOld;			Kommentar = sq; 
		}

		/// <summary>
		/// Only ResultOutputAttribute selects the result variant. Any other type argument falls
		/// through to the model variant.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if(typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{ 
				ExecuteDbCommandResult(command); 
			}
			else
			{
				ExecuteDbCommandStamm(command); 
			}
		}

        /// <summary>
        /// Überprüft die externen Referenzen (EntityCollection wird in BusinessFramework.BaseObject.CheckReferences überschrieben)
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            // Each name is re-resolved before its rule runs, so validation sees the current lookup
            // result.
            SetReferenceName(ref m_StoffRef, m_Stoff);
            ruleStoffSiedlungstypStoffRef.IsValid(this);
            SetReferenceName(ref m_SiedlungstypRef, m_Siedlungstyp);
            ruleStoffSiedlungstypSiedlungstypRef.IsValid(this);
            SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleStoffSiedlungstypZeitmusterRef.IsValid(this);
        }

		#endregion protected properties

		/// <summary>
		/// Calls ResetStoffgroesse(false, false) on every TeileinzugsgebietDO in the system, then
		/// updates the BauwerkDO Stoff Tw Konzentration list.
		/// </summary>
		public static void InitMehrfachzuweisung(EvdaniaSystem system)
		{
			system.GetList<TeileinzugsgebietDO>().ForEach(t => t.ResetStoffgroesse(false, false));
			BauwerkDO.UpdateBauwerkStoffTwKonzentrationListe(system);
		}

		public override string MergeName
		{
			get
			{
				// For example, Stoff "CSB" and Siedlungstyp "Wohnen" give "CSB Wohnen". A null
				// part formats as an empty string, leaving only the space.
				return string.Format("{0} {1}", Stoff, Siedlungstyp);
			}
		}

		public static void CreateStandardParametersatz(EvdaniaSystem extranSystem, StoffgroesseDO stoff, TeileinzugsgebietDO parameter)
		{
			var stss = extranSystem.CreateEntity<StoffSiedlungstypDO>();
			// The name is built from the new record's Id and the parameter's Id. For example, Id
			// 12 and parameter 5 give "12_SS_5".
			stss.Name = stss.Id + "_SS_" + parameter.Id;
			stss.SiedlungstypRef = parameter;
			// StoffRef must be assigned before Reset, because Reset reads
			// Trockenwetterkonzentration from m_StoffRef.
			stss.StoffRef = stoff;
			stss.Reset();
		}

        public static void DeleteOrphaned(EvdaniaSystem evdaniaSystem)
        {
            // Selects records whose SiedlungstypRef is null, then deletes each one through the
            // system.
            var list = evdaniaSystem.GetList<StoffSiedlungstypDO>(z => z.SiedlungstypRef == null);
            foreach (var item in list)
            {
                evdaniaSystem.Delete(item);
            }
        }

        public void Reset()
        {
            // The value is assigned through the Konzentration setter, so the record is marked
            // modified only if the value differs.
            Konzentration = m_StoffRef.Trockenwetterkonzentration;
        }

        public override bool GetGUIVisibility(string property)
        {
            // These three base properties are hidden from the GUI. All other properties use the
            // base decision.
            if (property == "Name" || property == "LastModified" || property == "Kommentar")
            {
                return false;
            }
            return base.GetGUIVisibility(property);
        }

        protected override bool ValidateName()
        {
            // Accepts any name. Names here are generated, for example by
            // CreateStandardParametersatz.
            return true;
        }

        /// <summary>
        /// Builds the three reference rules once per type. Each delegate reads its own static
        /// field, which is already assigned by the time the delegate runs.
        /// </summary>
        static StoffSiedlungstypDO()
        {
            ruleStoffSiedlungstypStoffRef = new ValidationRule<StoffSiedlungstypDO>(
                       delegate(StoffSiedlungstypDO entity)
                       {
                           // Validates the resolved m_StoffRef, not the name string. The
                           // non-optional Error rule below therefore applies whenever the name
                           // does not resolve.
                           return ruleStoffSiedlungstypStoffRef.Validate(entity, entity.m_StoffRef);
                       },

                       new CheckReference
                               {
                                   Reference = "Stoff",
								   Typ = Evdania.Basestructures.Enums.ValidationType.Error,
								   Optional = false,
								   Category = "",
                                   ErrorNumber = ""
                               }
                       , "ruleStoffSiedlungstypStoffRef".GetHashCode(), "Stoff");

			ruleStoffSiedlungstypSiedlungstypRef = new ValidationRule<StoffSiedlungstypDO>(
                       delegate(StoffSiedlungstypDO entity)
                       {
                           // Checks m_SiedlungstypRef with the same non-optional Error setup as
                           // the Stoff rule.
                           return ruleStoffSiedlungstypSiedlungstypRef.Validate(entity, entity.m_SiedlungstypRef);
                       },

                       new CheckReference
                               {
                                   Reference = "Siedlungstyp",
								   Typ = Evdania.Basestructures.Enums.ValidationType.Error,
								   Optional = false,
								   Category = "",
                                   ErrorNumber = ""
                               }
                       , "ruleStoffSiedlungstypSiedlungstypRef".GetHashCode(), "Siedlungstyp");

			// The Zeitmuster rule also reports an Error, but Optional = true lets a missing
			// reference pass.
			ruleStoffSiedlungstypZeitmusterRef = new ValidationRule<StoffSiedlungstypDO>(
                       delegate(StoffSiedlungstypDO entity)
                       {
                           return ruleStoffSiedlungstypZeitmusterRef.Validate(entity, entity.m_ZeitmusterRef);
                       },

                       new CheckReference
                               {
                                   Reference = "Zeitmuster",
								   Typ = Evdania.Basestructures.Enums.ValidationType.Error,
								   Optional = true,
								   Category = "",
                                   ErrorNumber = ""
                               }
                       , "ruleStoffSiedlungstypZeitmusterRef".GetHashCode(), "Zeitmuster");

        }
    }
}
