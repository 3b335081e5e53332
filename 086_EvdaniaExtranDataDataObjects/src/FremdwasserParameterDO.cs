/*
 * Data object for one FremdwasserParameter record that refers to an AbflussParameterDO and a
 * RegenschreiberDO, each held twice: as a name string and as an object reference. Setting either
 * the name or the reference keeps the pair in step through the base-class helpers SetReferenceName
 * and SetReference. It also marks the object modified, raises started, changed and finished
 * notifications, and re-evaluates that reference's validation rule. To persist, ExecuteDbCommand
 * uses its attribute type argument to pick the result-table writer or the master-data writer. Both
 * writers fill the command parameters, write an unresolved reference as DBNull and execute the
 * command. Copy2Old takes a snapshot of the editable fields and CopyFromOld restores it.
 */
using Evdania.Extran.Database;
namespace Evdania.Extran.Data.DataObjects
{
	using System;
	using Evdania.Business.Framework;
	using Evdania.Basestructures;
	using Evdania.Basestructures.Enums;
	using System.ComponentModel;

	/// <summary>
	/// F_x00dc_rEntDBEbene
	/// </summary>
	[Serializable]
	[ResultOutput("FremdwasserParameter", true)]
	[DBModel("FremdwasserParameter", true)]

	[Description("")]
	public class FremdwasserParameterDO : ModellObjektDO
	{
		public override int GetHelpId()
		{
			return 0;
		}
		#region Private Felder

		/// <summary>
		/// Typ: 
		/// </summary>
		protected string m_Abflussparameter;
		/// <summary>
		/// Typ: 
		/// </summary>
		protected string m_AbflussparameterOld;
		/// <summary>
		/// Typ: Evdania.Extran.Data.DataObjects.AbflussParameterDO
		/// </summary>
		private AbflussParameterDO m_AbflussparameterRef;

		/// <summary>
		/// Reference rule for Abflussparameter. It validates the resolved m_AbflussparameterRef,
		/// not the name string, and is configured as a non-optional CheckReference of type Error.
		/// Its id is the hash code of the rule's own name, and its last argument attaches results
		/// to the Abflussparameter property.
		/// </summary>
		public static ValidationRule<FremdwasserParameterDO> ruleFremdwasserParameterAbflussparameterRef = new ValidationRule<FremdwasserParameterDO>(entity => ruleFremdwasserParameterAbflussparameterRef.Validate(entity, entity.m_AbflussparameterRef), new CheckReference {
	Reference="Abflussparameter", Typ = ValidationType.Error, Optional=false, Category = "", ErrorNumber = ""}, "ruleFremdwasserParameterAbflussparameterRef".GetHashCode(), "Abflussparameter");
		/// <summary>
		/// Typ: 
		/// </summary>
		protected string m_Regenschreiber;
		/// <summary>
		/// Typ: 
		/// </summary>
		protected string m_RegenschreiberOld;
		/// <summary>
		/// Typ: Evdania.Extran.Data.DataObjects.RegenschreiberDO
		/// </summary>
		private RegenschreiberDO m_RegenschreiberRef;

		/// <summary>
		/// The same reference check as the Abflussparameter rule, applied to m_RegenschreiberRef
		/// and reported on the Regenschreiber property.
		/// </summary>
		public static ValidationRule<FremdwasserParameterDO> ruleFremdwasserParameterRegenschreiberRef = new ValidationRule<FremdwasserParameterDO>(entity => ruleFremdwasserParameterRegenschreiberRef.Validate(entity, entity.m_RegenschreiberRef), new CheckReference {
	Reference="Regenschreiber", Typ = ValidationType.Error, Optional=false, Category = "", ErrorNumber = ""}, "ruleFremdwasserParameterRegenschreiberRef".GetHashCode(), "Regenschreiber");
		#endregion
		#region Public Properties
		#region Abflussparameter

		/// <summary>
		/// Typ: 
		/// </summary>
		[ResultOutput(30)]
		[DBModel(30)]

		[Description("")]
		[EvdaniaMetaData("FremdwasserParameterDO_Abflussparameter", -1, false, true, false, false, true, 30, false)]
		public string Abflussparameter
		{
			get
			{
				return m_Abflussparameter;
			}
			set
			{
				// change records whether the stored name really changed. Marking the object
				// modified and the notifications happen only in that case, but reference
				// resolution and validation below run on every assignment.
				var change = false;
				if (evdaniaSystem != null)
				{
					// Trailing whitespace is trimmed only when an evdaniaSystem is attached and
					// its TrimEnd flag is set; null stays null. For example, "R1  " is stored as
					// "R1", and assigning "R1 " afterwards then counts as no change.
					if (evdaniaSystem.TrimEnd && value !=null)
					{
                        value = value.TrimEnd();
				    }
				}
				if (value != m_Abflussparameter)
				{
					// SetModified is called before the field is written, and only when the trimmed
					// value differs from the stored one.
					SetModified();
					m_Abflussparameter = value;
					change = true;
				}

				if (change)
				    NotifyPropertyChangedStarted("Abflussparameter");

			    // The reference field is passed by ref together with the current name, so the
			    // helper can replace the reference to match. This happens whether or not the name
			    // changed.
			    SetReferenceName(ref m_AbflussparameterRef, m_Abflussparameter);

// Re-evaluates the rule against the reference as it stands after SetReferenceName; the returned
// bool is not used.
ruleFremdwasserParameterAbflussparameterRef.IsValid(this);
				if (change)
				{
				    // AbflussparameterRef is announced as changed as well, because setting the
				    // name can replace the reference. Finished is raised last, after both
				    // notifications.
				    NotifyPropertyChanged("Abflussparameter");
                    NotifyPropertyChanged("AbflussparameterRef");
                    NotifyPropertyChangedFinished("Abflussparameter");
				}
			}
		}
		#endregion
		#region AbflussparameterRef

		/// <summary>
		/// Typ: Evdania.Extran.Data.DataObjects.AbflussParameterDO.
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]

		[Description("Referenz")]
		public AbflussParameterDO AbflussparameterRef
		{
			get
			{
				return m_AbflussparameterRef;
			}
			set
			{
				// Whether something changed is decided on the assigned object, not on its name.
				// Started is raised before SetReference updates any field.
				var change = (value != m_AbflussparameterRef);
			    if (change)
			        NotifyPropertyChangedStarted("AbflussparameterRef");
			    // The old name is captured first so that, after SetReference has updated
			    // m_Abflussparameter by ref, the code can tell whether the name changed too.
			    var oldValue = m_Abflussparameter;

                SetReference(ref m_AbflussparameterRef, ref m_Abflussparameter, value);
ruleFremdwasserParameterAbflussparameterRef.IsValid(this);
				if (change)
				{
					// Unlike the name setter, this setter calls SetModified after the fields are
					// updated, and only when a different object was assigned.
					SetModified();
					NotifyPropertyChanged("AbflussparameterRef");
					NotifyPropertyChangedFinished("AbflussparameterRef");
                    // The name notification comes after Finished for the reference, and only if
                    // SetReference actually changed the stored name.
                    if (oldValue != m_Abflussparameter)
				        NotifyPropertyChanged("Abflussparameter");
                }	
			}
		}
		#endregion
		#region Regenschreiber

		/// <summary>
		/// Typ: 
		/// </summary>
		[ResultOutput(30)]
		[DBModel(30)]

		[Description("")]
		[EvdaniaMetaData("FremdwasserParameterDO_Regenschreiber", -1, false, true, false, false, true, 30, false)]
		public string Regenschreiber
		{
			get
			{
				return m_Regenschreiber;
			}
			// Follows the same steps as the Abflussparameter setter: optional TrimEnd, marking and
			// notifying only on a real change, then resolving m_RegenschreiberRef and re-running
			// its rule on every assignment.
			set
			{
				var change = false;
				if (evdaniaSystem != null)
				{
					if (evdaniaSystem.TrimEnd && value !=null)
					{
                        value = value.TrimEnd();
				    }
				}
				if (value != m_Regenschreiber)
				{
					SetModified();
					m_Regenschreiber = value;
					change = true;
				}

				if (change)
				    NotifyPropertyChangedStarted("Regenschreiber");

			    SetReferenceName(ref m_RegenschreiberRef, m_Regenschreiber);

ruleFremdwasserParameterRegenschreiberRef.IsValid(this);
				if (change)
				{
				    NotifyPropertyChanged("Regenschreiber");
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
				}
			}
		}
		#endregion
		#region RegenschreiberRef

		/// <summary>
		/// Typ: Evdania.Extran.Data.DataObjects.RegenschreiberDO.
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]

		[Description("Referenz")]
		public RegenschreiberDO RegenschreiberRef
		{
			get
			{
				return m_RegenschreiberRef;
			}
			// Mirrors AbflussparameterRef: compare the objects, update the reference and name
			// together through SetReference, and notify Regenschreiber only if its stored name
			// changed.
			set
			{
				var change = (value != m_RegenschreiberRef);
			    if (change)
			        NotifyPropertyChangedStarted("RegenschreiberRef");
			    var oldValue = m_Regenschreiber;

                SetReference(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
ruleFremdwasserParameterRegenschreiberRef.IsValid(this);
				if (change)
				{
					SetModified();
					NotifyPropertyChanged("RegenschreiberRef");
					NotifyPropertyChangedFinished("RegenschreiberRef");
                    if (oldValue != m_Regenschreiber)
				        NotifyPropertyChanged("Regenschreiber");
                }	
			}
		}
		#endregion
		#endregion
		#region DBMethodes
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
                return "FremdwasserParameter";
            }
        }
        /// <summary>
        /// Fills the result-table command from the current values and executes it. An unresolved
        /// reference goes out as DBNull while its name string is still written, so a name can be
        /// stored without a resolved object. Name, Id, Kommentar and LastModified are inherited,
        /// and LastModified is converted together with the command.
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
			command.Parameters["@Abflussparameter"].Value = Abflussparameter;
			if(AbflussparameterRef!=null)
			{
				command.Parameters["@AbflussparameterRef"].Value = AbflussparameterRef.Id;
			}
			else
			{
				command.Parameters["@AbflussparameterRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@Regenschreiber"].Value = Regenschreiber;
			if(RegenschreiberRef!=null)
			{
				command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
			}
			else
			{
				command.Parameters["@RegenschreiberRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
        	command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);


            // Only a command that declares @Original_Id gets it, so one method serves commands
            // with and without that parameter; it receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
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
        /// Does the same as the result writer and also sends Color, ColorIndex and ColorLayerName,
        /// so the master-data command must declare those parameters as well.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
			command.Parameters["@Abflussparameter"].Value = Abflussparameter;
			if(AbflussparameterRef!=null)
			{
				command.Parameters["@AbflussparameterRef"].Value = AbflussparameterRef.Id;
			}
			else
			{
				command.Parameters["@AbflussparameterRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@Regenschreiber"].Value = Regenschreiber;
			if(RegenschreiberRef!=null)
			{
				command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
			}
			else
			{
				command.Parameters["@RegenschreiberRef"].Value = System.DBNull.Value;
			}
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
		/// Copies the editable fields into their Old counterparts for CopyFromOld. Kommentar is
		/// kept through sq, not through a field of its own.
		/// </summary>
		protected override void Copy2Old()
		{
			m_AbflussparameterOld = m_Abflussparameter;
			m_RegenschreiberOld = m_Regenschreiber;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			sq=sp; 
		}
		/// <summary>
		/// Restores through the public setters rather than the fields, so trimming, reference
		/// resolution, validation and notifications all run again.
		/// </summary>
		protected override void CopyFromOld()
		{
			Abflussparameter = m_AbflussparameterOld;
			Regenschreiber = m_RegenschreiberOld;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			Kommentar=sq; 
		}
		/// <summary>
		/// Only ResultOutputAttribute routes to the result writer; any other type argument goes to
		/// ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if(typeof(DBAttributeTyp)==typeof(Evdania.Extran.Database.ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// After the base check, re-resolves both references from their stored names and
        /// re-evaluates each reference rule, without raising notifications or marking the object
        /// modified.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_AbflussparameterRef, m_Abflussparameter);
ruleFremdwasserParameterAbflussparameterRef.IsValid(this);
            SetReferenceName(ref m_RegenschreiberRef, m_Regenschreiber);
ruleFremdwasserParameterRegenschreiberRef.IsValid(this);
        }
	    #endregion

        #region Tabelle
	    /// <summary>
	    /// Oberflächenabfluss führen (<see cref="OberflaechenAbfluss"/> == true) 
	    /// und damit am Oberflächenabfluss (OFA) teilnehmen 
	    /// ODER auf den OFA angerechnet werden.
	    /// </summary>
	    /// Legacy: RELVFB
	    public bool OberflaechenAbfluss { get; set; }
        #endregion
    }
}
