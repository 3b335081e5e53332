// User Defined Head
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
// End User Defined Head

// User Defined Namespace
namespace Evdania.Extran.Data.DataObjects
{
	// End User Defined Namespace
	[Serializable]
	[HEConnect(true)]
	[Description("")]
	[ResultOutput("Strasse",true)]
	[DBModel("Strasse",true)]
	public class StrasseDO: ModellObjektDO
	{
	
		#region Embedded Types
		#endregion
	
	
		#region Members	
	  	#region Attributes
		/// <summary>
		/// Kuerzel is registered with EvdaniaSystem as a unique property of this object;
		/// registration follows every change, delete and undelete.
		/// </summary>
		protected String m_Kuerzel;		
		protected String m_KuerzelOld;	
		/// <summary>
		/// Holds the Kuerzel value replaced by the most recent change, so InternalPropertyChanged
		/// can drop its old registration.
		/// </summary>
		private String m_KuerzelPrevious;
		public static ValidationRule<StrasseDO> ruleStrasseKuerzel;
		/// <summary>
		/// ruleStrasse checks Name for length 80 and uniqueness; ruleStrasseDOName below checks
		/// only the length and is used by ValidateName.
		/// </summary>
		public static ValidationRule<StrasseDO> ruleStrasse;		
		private static ValidationRule<StrasseDO> ruleStrasseDOName;
		#endregion
	
		#endregion;
	

  		#region Methods

		public override int GetHelpId ()
		{
			return 0;
		}
		
		#region Property Kuerzel
		[ResultOutput(6)]
		[DBModel(6)]
		[Description("Kürzel (max.  6 Zeichen)") ]
		[EvdaniaMetaData("StrasseDO_Kuerzel", -1, false, true, false, false, false, 6, false)]
		public String Kuerzel
		{
			get {return m_Kuerzel;}   
			
			set 
			{
				bool localsend = false;
				if (value != m_Kuerzel)
				{
					SetModified();
					// The old value is kept before it is overwritten; assigning an unchanged value
					// leaves m_KuerzelPrevious as it was.
					m_KuerzelPrevious = m_Kuerzel;
					m_Kuerzel = value;
					localsend = true;
				}
				
		    	if (localsend) NotifyPropertyChangedStarted("Kuerzel");				  				
				
  				
  				// The rule runs on every assignment, changed or not, so an equal value is still
  				// checked for length and uniqueness.
  				ruleStrasseKuerzel.IsValid(this);
  				
				if (localsend)
				{
				   NotifyPropertyChanged("Kuerzel");
				   NotifyPropertyChangedFinished("Kuerzel");
				} 
			}
		}
		#endregion
		
		#region Property ResultOutput
		#region Base Class Definitions
		protected override bool ResultOutput {get{ return true;}}
		#endregion	
		#region Private Class Definitions
		#endregion
		#region Property ResultStrasse
		#region Base Class Definitions
		protected override string ResultTable {get{ return "Strasse";}}
		#endregion	
		#region Private Class Definitions
		/// <summary>
		/// Writes Kuerzel and the inherited base fields; the Color fields go only to the model
		/// table.
		/// </summary>
		private void ExecuteDbCommandResult (DbCommand command)
		{
			command.Parameters["@Kuerzel"].Value = Kuerzel;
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
		#region Property ModelOutput
		#region Base Class Definitions
		protected override bool ModelOutput {get{ return true;}}
		#endregion	
		#region Private Class Definitions
		/// <summary>
		/// Model-table variant; it adds Color, ColorIndex and ColorLayerName to the result columns.
		/// </summary>
		private void ExecuteDbCommandStamm (DbCommand command)
		{
			command.Parameters["@Kuerzel"].Value = Kuerzel;
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@ColorLayerName"].Value = ColorLayerName;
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
		#region Sicherungsinformationen		
		/*!<summary> Kopieren von Originaldaten ... 
		... für Sicherung und Herstellung </summary> */
		protected override void Copy2Old ()
		{
			// Snapshot of the restorable fields, including the inherited color fields, for a later
			// CopyFromOld.
			m_KuerzelOld = m_Kuerzel;
			m_ColorOld = m_Color ;
			m_ColorIndexOld = m_ColorIndex ;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
      		sq = sp;
		}
	
		/*!<summary> Zurückkopieren von gesicherten Daten ... </summary> */
		protected override void CopyFromOld()
		{
			// Restores through the setters, so restoring Kuerzel also updates m_KuerzelPrevious
			// and moves the unique registration back to the old value.
			Kuerzel = m_KuerzelOld;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			Kommentar = sq;
      	}
		
		#region Member Function for Attributes
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
				// ResultOutputAttribute selects the result routine; any other type argument
				// selects the model routine.
				if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				{
					ExecuteDbCommandResult(command);
					return;
				}
				
				ExecuteDbCommandStamm(command);
		}
		#endregion		
		/*!
		<summary> On validate it check itself and all children.</summary>
		*/
		public override bool Validate()
		{
			bool isValid = base.Validate();
			// &= evaluates both sides, so every rule runs and records its result even after an
			// earlier one has failed.
			isValid &= ruleStrasseKuerzel.IsValid(this);
			isValid &= ruleStrasse.IsValid(this);
			return isValid;
		}
		/*!
		<summary> On validate it check itself.</summary>
		*/
		public override bool ValidateClass()
		{
			bool isValid = base.ValidateClass();
			// Unlike Validate, this checks only the Name rule, not Kuerzel.
			isValid &= ruleStrasse.IsValid(this);
			return isValid;
		}
		/*!
			<summary> SetFromDataObjectHecGenerated ..</summary>
		*/	
		public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
		{
			StrasseHec hec = itwhhec as StrasseHec;
			// A transfer object of another type is rejected before any field is touched.
			if (hec == null) return false;
			
			
			Kuerzel = hec.Kuerzel;

			Name = hec.Name;
			this.Id = hec.Id;
			Kommentar = hec.Kommentar;
			LastModified = hec.LastModified;
			
			// Each geometry interface is checked on its own, so several of the three branches can
			// apply in one call.
			IPunctualGeometry punctual = this as IPunctualGeometry;
			if (punctual!=null)
			{
				IPunctualGeometryHec punc = (itwhhec as IPunctualGeometryHec);
				if (punc!=null)
				{
					punctual.XKoordinate = punc.XKoordinate;
					punctual.YKoordinate = punc.YKoordinate;
				}
			}
			ILineGeometry LineGeometry = this as ILineGeometry;
			if (LineGeometry!=null)
			{
				ILineGeometryHec linehec = hec as ILineGeometryHec;
				if (linehec!=null)
				{
					HECConverterLineGeometry.Set(LineGeometry, linehec);
				}
			}
			IMultiPolygonGeometry polygon = this as IMultiPolygonGeometry;
			if (polygon != null)
			{
				IMultiPolygonGeometryHec polyhec = hec as IMultiPolygonGeometryHec;
				if (polyhec != null)
				{
					HECConverterMultiPolygonGeometry.Set(polygon, polyhec);
				}
			}				
			
			return true;
		}
		/*!
			<summary> GetDataObjectHecGenerated </summary>
		*/		
		public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
		{
			StrasseHec hec = new StrasseHec();
			hec.Kuerzel = Kuerzel;

			hec.Name = Name;
			hec.Id = this.Id;
			hec.Kommentar = Kommentar;
			hec.LastModified = LastModified;
			
			// Unlike the Set direction, this returns right after the first geometry kind that
			// applies, so a point takes precedence over a line and a line over a polygon.
			IPunctualGeometry punctual = this as IPunctualGeometry;
			if (punctual != null)
			{
				IPunctualGeometryHec punc = (hec as IPunctualGeometryHec);
				if (punc != null)
				{
					punc.XKoordinate = punctual.XKoordinate;
					punc.YKoordinate = punctual.YKoordinate;
					return hec;
				}
			}
			ILineGeometry LineGeometry = this as ILineGeometry;
			if (LineGeometry != null)
			{
				ILineGeometryHec linehec = hec as ILineGeometryHec;
				if (linehec!=null)
				{
					HECConverterLineGeometry.Get(LineGeometry, linehec);
					return hec;
				}
			}			
			IMultiPolygonGeometry polygon = this as IMultiPolygonGeometry;
			if (polygon != null)
			{
				IMultiPolygonGeometryHec polyhec = hec as IMultiPolygonGeometryHec;
				if (polyhec != null)
				{
					HECConverterMultiPolygonGeometry.Get(polygon, polyhec);
				}
			}						
			return hec;
		}
		
		#region Property Name
		[ResultOutput(80)]
		[DBModel(80)]
		[EvdaniaMetaData("EvdaniaObjektDO_Name", -1, false, true, false, false, false, 80, false)]
		public new String Name
		{
			get {return m_Name;}   
			
			set 
			{
				base.Name = value;
			}
		}
		#endregion		
		
		/// <summary>
		/// When Kuerzel changes from "A1" to "B2", "A1" is unregistered and "B2" is registered; a
		/// null or empty value is skipped on either side.
		/// </summary>
		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			if (property == "Kuerzel")
			{
				// m_KuerzelPrevious is the value held just before the current change.
				if (!String.IsNullOrEmpty(m_KuerzelPrevious))
				{
					EvdaniaSystem.DeleteUniqueProperty(this,m_KuerzelPrevious);
				}
				if (!String.IsNullOrEmpty(m_Kuerzel))
				{
					EvdaniaSystem.AddUniquePropperty(this,m_Kuerzel);				
				}
			}	
		}
		public override void Delete()
		{
			// The unique registration is removed before the base delete runs, so the value is free
			// for other objects while this one is deleted.
			if (!String.IsNullOrEmpty(m_Kuerzel))
			{
				EvdaniaSystem.DeleteUniqueProperty(this,m_Kuerzel);
			}
			base.Delete();
		}	
		public override void UnDelete()
		{
			// The registration is restored only after the base undelete has completed.
			base.UnDelete();
			if (!String.IsNullOrEmpty(m_Kuerzel))
			{
				EvdaniaSystem.AddUniquePropperty(this, m_Kuerzel);
			}
		}		
		protected override bool ValidateName()
		{
			// Checks length only; uniqueness of Name is checked by ruleStrasse in Validate and
			// ValidateClass.
			return ruleStrasseDOName.IsValid(this);
		}		
		#endregion
		#endregion;

		#region Constructor
		#endregion

		
		
		static StrasseDO()
		{
		 	// Kuerzel is limited to 6 characters and must be unique, and both failures are errors;
		 	// the rule id is the hash of its own name.
		 	Func<StrasseDO,ValidateResult> validateMethodStrasseKuerzel = entity => ruleStrasseKuerzel.Validate(entity, entity.Kuerzel);
			CheckElement[] chkeleStrasseKuerzel = new CheckElement[2];
				chkeleStrasseKuerzel[0] = new CheckLength(){Laenge = 6, Typ = ValidationType.Error};
				chkeleStrasseKuerzel[1] = new CheckUnique<StrasseDO>(){Typ = ValidationType.Error};
				ruleStrasseKuerzel = new ValidationRule<StrasseDO>(validateMethodStrasseKuerzel, chkeleStrasseKuerzel, "ruleStrasseKuerzel".GetHashCode(), "Kuerzel");
				
		 	// Same two checks for Name with limit 80, reported under an empty property name.
		 	Func<StrasseDO,ValidateResult> validateMethodStrasse = entity => ruleStrasse.Validate(entity, entity.Name);
			CheckElement[] chkeleStrasse = new CheckElement[2];
				chkeleStrasse[0] = new CheckLength(){Laenge = 80, Typ = ValidationType.Error};
				chkeleStrasse[1] = new CheckUnique<StrasseDO>(){Typ = ValidationType.Error};
				ruleStrasse = new ValidationRule<StrasseDO>(validateMethodStrasse, chkeleStrasse, "ruleStrasse".GetHashCode(), "");
			
		 	Func<StrasseDO,ValidateResult> validateMethodName = entity => ruleStrasseDOName.Validate(entity, entity.Name);
			CheckElement[] chkeleName = new CheckElement[1];
				chkeleName[0] = new CheckLength(){Laenge = 80, Typ = ValidationType.Error};
				ruleStrasseDOName = new ValidationRule<StrasseDO>(validateMethodName, chkeleName, "StrasseDO".GetHashCode(), "Name");
		}	
	}
}
// User Defined Tail
// End User Defined Tail
