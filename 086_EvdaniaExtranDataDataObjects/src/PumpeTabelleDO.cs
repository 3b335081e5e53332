// User Defined Head
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
// End User Defined Head

// User Defined Namespace
namespace Evdania.Extran.Data.DataObjects
{
	// End User Defined Namespace
	/*!<summary> Beschreibung des einzugebenden Wasserstandes...
		.. folgt </summary> */
	[Serializable]
	[Description("")]
	[ResultOutput("PumpeTabelle",true)]
	[DBModel("PumpeTabelle",true)]
	public class PumpeTabelleDO: EvdaniaObjektDO
	{
	
		#region Embedded Types
		#endregion
	
	
		#region Members	
	  	#region Attributes
		/// <summary>
		/// Name of the pump; the Pumpe setter and CheckReferences pass it to SetReferenceName to
		/// resolve m_PumpeRef, so the name and the resolved object are kept in step.
		/// </summary>
		protected String m_Pumpe;
		/// <summary>
		/// The ...Old fields hold the snapshot taken by Copy2Old and written back by CopyFromOld.
		/// </summary>
		protected String m_PumpeOld;	
		PumpeDO m_PumpeRef;			
		/// <summary>
		/// Built in the static constructor; it checks m_PumpeRef as a required reference and
		/// reports failures with error severity.
		/// </summary>
		public static ValidationRule<PumpeTabelleDO> rulePumpeTabellePumpeRef;
		protected Double m_Wasserstand;
		protected Double m_WasserstandOld;	
		protected Double m_Leistung;
		protected Double m_LeistungOld;	
		/// <summary>
		/// Dauer and Volumen have no ...Old field, so Copy2Old and CopyFromOld leave them
		/// untouched.
		/// </summary>
		protected Double m_Dauer;			
		protected Double m_Volumen;			
		#endregion
	
		#endregion;
	

  		#region Methods
		public override int GetHelpId ()
		{
			return 0;
		}
	
		#region Property Pumpe
		[ResultOutput(30)]
		[DBModel(30)]
		[Description("") ]
		[EvdaniaMetaData("PumpeTabelleDO_Pumpe", -1, false, true, false, false, true, 30, true)]
		public String Pumpe
		{
			get {return m_Pumpe;}   
			
			// With the system's TrimEnd option on, trailing blanks are cut before the comparison,
			// so setting "P1  " when m_Pumpe is "P1" counts as no change and raises no events.
			set 
			{
				bool localsend = false;
				if ((evdaniaSystem!=null)&&
				    (evdaniaSystem.TrimEnd)&&
				    (value!= null))
				{
					value = value.TrimEnd();
				}				
				if (value != m_Pumpe)
				{
					SetModified();
					m_Pumpe = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Pumpe");				
				// The reference is re-resolved and the rule re-checked even when the name did not
				// change, so assigning the same name again refreshes PumpeRef.
				this.SetReferenceName<PumpeDO>(ref m_PumpeRef, Pumpe); 
				rulePumpeTabellePumpeRef.IsValid(this);					
  				
				// Events fire only on a real change; PumpeRef is announced too, because a new name
				// can resolve to a different pump object.
				if (localsend)
				{
				   NotifyPropertyChanged("Pumpe");
				   NotifyPropertyChanged("PumpeRef");
				   NotifyPropertyChangedFinished("Pumpe");
				} 
			}
		}
		
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public PumpeDO PumpeRef 
		{
			get 
			{ 
				return m_PumpeRef; 
			}   
			
			set 
			{
				// Compares object references, not names, so assigning an equal but distinct
				// PumpeDO still counts as a change.
				bool published = value != m_PumpeRef;
				if (published)
				{
					NotifyPropertyChangedStarted("PumpeRef");
				}
				// SetReference can rewrite m_Pumpe through its ref parameter, so the name is
				// captured first and compared afterwards to decide whether Pumpe must be announced
				// as well.
				string oldName = m_Pumpe;
				SetReference<PumpeDO>(ref m_PumpeRef, ref m_Pumpe, value); 
				
				rulePumpeTabellePumpeRef.IsValid(this);	
				if (published)
				{	
					// The object is marked modified only when the reference object actually
					// differs.
					SetModified();
					NotifyPropertyChanged("PumpeRef");
					NotifyPropertyChangedFinished("PumpeRef");
				if (oldName!= m_Pumpe)
					{
					   NotifyPropertyChanged("Pumpe");
					}
				}
			}
		}
		
		#endregion
	
		#region Property Wasserstand
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("") ]
		[Unit("m_NN", "m NN", "Meter über Normalnull ")]
		[EvdaniaMetaData("PumpeTabelleDO_Wasserstand", -1, false, true, false, false, false, -1, true)]
		public Double Wasserstand
		{
			get {return m_Wasserstand;}   
			
			set 
			{
				bool localsend = false;
				// Exact double comparison; any different value, however small the gap, marks the
				// object modified and raises the Started, Changed and Finished events in that
				// order.
				if (value != m_Wasserstand)
				{
					SetModified();
					m_Wasserstand = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Wasserstand");				
				
				
  				
				if (localsend)
				{
				   NotifyPropertyChanged("Wasserstand");
				   NotifyPropertyChangedFinished("Wasserstand");
				} 
			}
		}
		
		#endregion
	
		#region Property Leistung
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("") ]
		[Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
		[EvdaniaMetaData("PumpeTabelleDO_Leistung", -1, false, true, false, false, false, -1, true)]
		public Double Leistung
		{
			get {return m_Leistung;}   
			
			set 
			{
				bool localsend = false;
				if (value != m_Leistung)
				{
					SetModified();
					m_Leistung = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Leistung");				
				
				
  				
				if (localsend)
				{
				   NotifyPropertyChanged("Leistung");
				   NotifyPropertyChangedFinished("Leistung");
				} 
			}
		}
		
		#endregion
	
		#region Property Dauer
		/// <summary>
		/// Dauer carries ResultOutput but no DBModel attribute, matching the fact that only
		/// ExecuteDbCommandResult writes it; Volumen below is handled the same way.
		/// </summary>
		[ResultOutput("double")]
		[Description("") ]
		[Unit("min", "min", "Minute")]
		[EvdaniaMetaData("PumpeTabelleDO_Dauer", -1, false, true, false, false, false, -1, true)]
		public Double Dauer
		{
			get {return m_Dauer;}   
			
			set 
			{
				bool localsend = false;
				if (value != m_Dauer)
				{
					SetModified();
					m_Dauer = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Dauer");				
				
				
  				
				if (localsend)
				{
				   NotifyPropertyChanged("Dauer");
				   NotifyPropertyChangedFinished("Dauer");
				} 
			}
		}
		
		#endregion
	
		#region Property Volumen
		[ResultOutput("double")]
		[Description("") ]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		[EvdaniaMetaData("PumpeTabelleDO_Volumen", -1, false, true, false, false, false, -1, true)]
		public Double Volumen
		{
			get {return m_Volumen;}   
			
			set 
			{
				bool localsend = false;
				if (value != m_Volumen)
				{
					SetModified();
					m_Volumen = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Volumen");				
				
				
  				
				if (localsend)
				{
				   NotifyPropertyChanged("Volumen");
				   NotifyPropertyChangedFinished("Volumen");
				} 
			}
		}
		
		#endregion
	
		#region Output
		#region Attributes
		#region Property ResultOutput
		#region Base Class Definitions
		protected override bool ResultOutput {get{ return true;}}
		#endregion	
		#region Private Class Definitions
		#endregion
		#endregion
		#endregion
		#region Methods
		#region Property ResultPumpeTabelle
		#region Base Class Definitions
		protected override string ResultTable {get{ return "PumpeTabelle";}}
		#endregion	
		#region Private Class Definitions
		private void ExecuteDbCommandResult (System.Data.Common.DbCommand command)
		{
			command.Parameters["@Pumpe"].Value = Pumpe;
			// A missing pump is written as DBNull so the column becomes SQL NULL; otherwise the
			// pump's Id is stored.
			if (PumpeRef!= null)
			{
				command.Parameters["@PumpeRef"].Value = PumpeRef.Id;
			}
			else
			{
				command.Parameters["@PumpeRef"].Value = DBNull.Value;
			}
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@Leistung"].Value = Leistung;
			command.Parameters["@Dauer"].Value = Dauer;
			command.Parameters["@Volumen"].Value = Volumen;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// Set only when the command declares it, so one routine serves commands with and
			// without that parameter.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
		
			// Runs the command at once; the connection and any transaction come with the command
			// supplied by the caller.
			command.ExecuteNonQuery();
		}
		#endregion
		#endregion
		#region Property ModelOutput
		#region Base Class Definitions
		protected override bool ModelOutput {get{ return true;}}
		#endregion	
		#region Private Class Definitions
		/// <summary>
		/// Model-table variant: the same columns as the result routine except Dauer and Volumen.
		/// </summary>
		private void ExecuteDbCommandStamm (System.Data.Common.DbCommand command)
		{
			command.Parameters["@Pumpe"].Value = Pumpe;
			if (PumpeRef!= null)
			{
				command.Parameters["@PumpeRef"].Value = PumpeRef.Id;
			}
			else
			{
				command.Parameters["@PumpeRef"].Value = DBNull.Value;
			}
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@Leistung"].Value = Leistung;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
		
			command.ExecuteNonQuery();
		}
		#endregion
		#endregion
		#endregion
		#endregion
		#region Sicherung Attribute		
		/*!<summary> Kopieren von Originaldaten ... 
		... für Sicherung und Herstellung </summary> */
		protected override void Copy2Old ()
		{

			m_PumpeOld = m_Pumpe ;
			m_WasserstandOld = m_Wasserstand ;
			m_LeistungOld = m_Leistung ;
			m_NameOld = m_Name;
      		sq = sp;
		}
	
		/*!<summary> Zurückkopieren von gesicherten Daten ... </summary> */
		protected override void CopyFromOld()
		{
		
			// Restores through the property setters, so the restore raises change events, marks
			// the object modified and re-resolves PumpeRef from the restored name.
			Pumpe = m_PumpeOld;
			Wasserstand = m_WasserstandOld;
			Leistung = m_LeistungOld;
			Name = m_NameOld;
			Kommentar = sq;
      	}
		
		#region Member Function for Attributes
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
				// The type argument chooses the target: ResultOutputAttribute goes to the result
				// routine, and any other type goes to the model routine.
				if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				{
					ExecuteDbCommandResult(command);
					return;
				}
				
				ExecuteDbCommandStamm(command);
		}
		/// <summary>
		/// Re-resolves PumpeRef from the stored name after the base checks and re-runs the rule,
		/// without marking the object modified or raising events.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			this.SetReferenceName<PumpeDO>(ref m_PumpeRef, Pumpe);
			rulePumpeTabellePumpeRef.IsValid(this);	
		}
		#endregion		
		
		#endregion		
		#endregion;
		static PumpeTabelleDO()
		{
		 	// The rule validates the raw m_PumpeRef field; Optional = false makes a missing pump
		 	// an error, and the rule is keyed by the hash of its own name and reports against
		 	// "Pumpe".
		 	Func<PumpeTabelleDO,ValidateResult> validateMethodPumpeTabellePumpeRef = entity => rulePumpeTabellePumpeRef.Validate(entity, entity.m_PumpeRef);
			CheckElement[] chkelePumpeTabellePumpeRef = new CheckElement[1];
				chkelePumpeTabellePumpeRef[0] = new CheckReference(){Reference = "Pumpe", Typ = ValidationType.Error, Optional  = false ,Category = "",ErrorNumber ="",};
				rulePumpeTabellePumpeRef = new ValidationRule<PumpeTabelleDO>(validateMethodPumpeTabellePumpeRef, chkelePumpeTabellePumpeRef, "rulePumpeTabellePumpeRef".GetHashCode(), "Pumpe");
				

		}	
	}
}
// User Defined Tail
// End User Defined Tail
