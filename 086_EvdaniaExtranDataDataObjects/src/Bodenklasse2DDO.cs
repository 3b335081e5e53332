/*
 * Models a 2D soil class for hydraulic modelling: a Manning-Strickler roughness value, plus an
 * optional depth-dependent table that maps water level to roughness. Property setters mark the
 * object modified and raise started, changed and finished notifications on real changes.
 * ExecuteDbCommand picks one of two parameter-filling methods by its type argument and executes
 * the command at once. Copy2Old and CopyFromOld snapshot and restore the editable state. Two
 * static rules check the single roughness value and the table values against the range 1 to 200.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using System.Drawing;

// Summary:
// Bodenklasse2DDO.cs ist das generierte Hauptobjekt zu Basisstruktur der Bodenklasse(n).
//
// Notes:
// Generator: tStrukturgenerator
namespace Evdania.Extran.Data.DataObjects
{
	[Serializable()]
	[Description("")]
	[ResultOutput("Bodenklasse2D", true)]
	[DBModel("Bodenklasse2D", true)]
	public class Bodenklasse2DDO : ModellObjektDO, ITabelle
	{
		#region Fields
		
		
		//Storage for Attribute IstTiefenabhaengig
		protected bool m_IstTiefenabhaengig = false;
		//BackingFeldelement für ResetOld()
		protected bool m_IstTiefenabhaengigOld = false;
		
		//Storage for Attribute ManningStricklerBeiwert
		protected double m_ManningStricklerBeiwert = 50;
		//BackingFeldelement für ResetOld()
		protected double m_ManningStricklerBeiwertOld = 50;
		
		//Storage for Attribute NameTabelle
		protected string m_NameTabelle = null;
		//BackingFeldelement für ResetOld()
		protected string m_NameTabelleOld = null;
		
		//Storage for Attribute Tabelle
		protected FullyObservableCollection<EvdaniaKeyValuePair<double,double>> m_Tabelle = null;
		//BackingFeldelement für ResetOld()
		protected FullyObservableCollection<EvdaniaKeyValuePair<double,double>> m_TabelleOld = null;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// Starts with an empty table, assigned through the setter, so Tabelle is non-null unless a
		/// caller later assigns null.
		/// </summary>
		public Bodenklasse2DDO()
		{		
			Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double,double>>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Only matters when IstTiefenabhaengig is set; it then returns false at the first table
		/// value outside 1 to 200. For example, entries {0.5: 30, 1.0: 250} fail on 250. An empty
		/// table, or a class that is not depth dependent, passes, and keys are never checked.
		/// </summary>
		public bool CheckManningStricklerTiefenabhaengig()
		{
			if (IstTiefenabhaengig == true)
			{
				foreach (var kvp in Tabelle)
				{
					if (kvp.Value < 1.0 || kvp.Value > 200.0)
					{
						return false;
					}
				}
			}
			
			return true;
		}

		#endregion
		
		#region AbstractMethods

		public override int GetHelpId()
		{
			return 0;
		}

		#endregion
		
		#region Properties

		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("")]
		[EvdaniaMetaDataAttribute("Bodenklasse2DDO_IstTiefenabhaengig", -1, false, true, false, false, false, -1, true)]
		public bool IstTiefenabhaengig
		{
			get
			{
				return m_IstTiefenabhaengig;
			}
			set
			{
				bool notify = false;
				if (value != m_IstTiefenabhaengig)
				{
					SetModified();
					m_IstTiefenabhaengig = value;
					
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("IstTiefenabhaengig");		
				if (notify)
				{
					NotifyPropertyChanged("IstTiefenabhaengig");
					NotifyPropertyChangedFinished("IstTiefenabhaengig");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("(m^1/3)/s", "(m^1/3)/s", "Kst")]
		[EvdaniaMetaDataAttribute("Bodenklasse2DDO_ManningStricklerBeiwert", -1, false, true, false, false, false, -1, true)]
		public double ManningStricklerBeiwert
		{
			get
			{
				return m_ManningStricklerBeiwert;
			}
			set
			{
				bool notify = false;
				if (value != m_ManningStricklerBeiwert)
				{
					SetModified();
					m_ManningStricklerBeiwert = value;
					
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("ManningStricklerBeiwert");		
				// The 1 to 200 rule runs on every assignment, changed or not, after the started
				// notification; the setter does not use its result.
				ruleBodenklasse2DManningStricklerBeiwert.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("ManningStricklerBeiwert");
					NotifyPropertyChangedFinished("ManningStricklerBeiwert");
				}
			}
		}

		[ResultOutput("string")]
		[DBModel("string")]
		[Description("")]
		[EvdaniaMetaDataAttribute("Bodenklasse2DDO_NameTabelle", -1, false, true, false, false, false, -1, true)]
		public string NameTabelle
		{
			get
			{
				return m_NameTabelle;
			}
			set
			{
				bool notify = false;
				if (value != m_NameTabelle)
				{
					SetModified();
					m_NameTabelle = value;
					
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("NameTabelle");		
				if (notify)
				{
					NotifyPropertyChanged("NameTabelle");
					NotifyPropertyChangedFinished("NameTabelle");
				}
			}
		}

		[EvdaniaMetaDataAttribute("Bodenklasse2DDO_Tabelle", -1, true, true, false, false, false, -1, true)]
		[Description("Key: Wasserstand [m], Value: Maninng-Strickler-Beiwert [(m^1/3)/s]")]
		public FullyObservableCollection<EvdaniaKeyValuePair<double,double>> Tabelle
		{
			get
			{
				return m_Tabelle;
			}
			set
			{
				// Only the reference is compared. Unlike the other setters this one does not call
				// SetModified, and edits to items inside the current collection never pass through
				// here.
				if (ReferenceEquals(value, m_Tabelle)) return;
			
				m_Tabelle = value;
							
				
				NotifyPropertyChangedStarted("Tabelle");		
				NotifyPropertyChanged("Tabelle");
				NotifyPropertyChangedFinished("Tabelle");
			}
		}

		#endregion

		#region LoadResult

		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}
		
		private void ExecuteDbCommandResult(DbCommand command)
		{
			command.Parameters["@IstTiefenabhaengig"].Value = IstTiefenabhaengig;
			command.Parameters["@ManningStricklerBeiwert"].Value = ManningStricklerBeiwert;
			command.Parameters["@NameTabelle"].Value = NameTabelle;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = this.Id;
			
			command.Parameters["@Kommentar"].Value = Kommentar;
			
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;
			
			command.ExecuteNonQuery();
		}
		

		#endregion

		#region LoadStamm

		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Same as the result variant plus the three colour parameters. This path is taken for
		/// every attribute type other than ResultOutputAttribute.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			command.Parameters["@IstTiefenabhaengig"].Value = IstTiefenabhaengig;
			command.Parameters["@ManningStricklerBeiwert"].Value = ManningStricklerBeiwert;
			command.Parameters["@NameTabelle"].Value = NameTabelle;
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@ColorLayerName"].Value = ColorLayerName;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = this.Id;
			
			command.Parameters["@Kommentar"].Value = Kommentar;
			
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;
			
			command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Snapshot for CopyFromOld. Tabelle is copied by reference, so later edits to the items of
		/// that collection also appear in the snapshot.
		/// </summary>
		protected override void Copy2Old()
		{
			m_IstTiefenabhaengigOld = m_IstTiefenabhaengig;
			m_ManningStricklerBeiwertOld = m_ManningStricklerBeiwert;
			m_NameTabelleOld = m_NameTabelle;
			m_TabelleOld = m_Tabelle;
			m_ColorOld = m_Color;
			
			m_ColorIndexOld = m_ColorIndex;
			
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			
			
			sq = sp;
		}
		
		/// <summary>
		/// Restores through the property setters rather than the fields, so each restored value
		/// that differs from the current one marks the object modified and raises notifications.
		/// Restoring ManningStricklerBeiwert also reruns its range rule.
		/// </summary>
		protected override void CopyFromOld()
		{
			IstTiefenabhaengig = m_IstTiefenabhaengigOld;
			ManningStricklerBeiwert = m_ManningStricklerBeiwertOld;
			NameTabelle = m_NameTabelleOld;
			Tabelle = m_TabelleOld;
			Color = m_ColorOld;
			
			ColorIndex = m_ColorIndexOld;
			
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			
			
			Kommentar = sq;
		}

		#endregion

		#region IDb-Implementation

		protected override string ResultTable
		{
			get
			{
				return "Bodenklasse2D";
			}
		}

		/// <summary>
		/// Dispatches on the type argument alone: ResultOutputAttribute selects the result
		/// parameters, and every other type falls through to the Stamm parameters.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
		    {
		        ExecuteDbCommandResult(command);
		    }
		    else
		    {
		        ExecuteDbCommandStamm(command);
		    }
		}
		

		#endregion
		
		#region UnitProperty
		#endregion Einheiten
		
		#region Validate
		/// <summary>
		/// Static rule: ManningStricklerBeiwert must be within 1.0 to 200.0 inclusive, reported as
		/// an error in the Modellgenerierung category. For example, the default 50 passes and 0.5
		/// fails.
		/// </summary>
		public static Evdania.Business.Framework.ValidationRule<Bodenklasse2DDO> ruleBodenklasse2DManningStricklerBeiwert = new Evdania.Business.Framework.ValidationRule<Bodenklasse2DDO>(
			(Bodenklasse2DDO entity) => ruleBodenklasse2DManningStricklerBeiwert.Validate<System.Double>(entity, entity.ManningStricklerBeiwert),
			new Evdania.Business.Framework.CheckElement[]
			{
				new Evdania.Business.Framework.CheckDouble()
				{
					Lower = 1.0,
					Upper = 200.0,
					IncludeBoundaries = true,
					Typ = Evdania.Basestructures.Enums.ValidationType.Error,
					Category = "Modellgenerierung"
				}
			},
			"ruleBodenklasse2DManningStricklerBeiwert".GetHashCode(), "ManningStricklerBeiwert");
		/// <summary>
		/// Class-level rule with an empty property name. It passes Name as its value but decides
		/// through CheckManningStricklerTiefenabhaengig, so a table value out of range fails here
		/// with the resource message.
		/// </summary>
		public static Evdania.Business.Framework.ValidationRule<Bodenklasse2DDO> ruleBodenklasse2D = new Evdania.Business.Framework.ValidationRule<Bodenklasse2DDO>(
			(Bodenklasse2DDO entity) => ruleBodenklasse2D.Validate<System.String>(entity, entity.Name),
			new Evdania.Business.Framework.CheckElement[]
			{
				new Evdania.Business.Framework.CheckCondition<Bodenklasse2DDO>()
				{
					Condition = Me => Me.CheckManningStricklerTiefenabhaengig(),
					Message = GetResourceString("Bodenklasse2DDO_CV_ConditionClassValidator1"),
					Typ = Evdania.Basestructures.Enums.ValidationType.Error,
					Category = "Modellgenerierung"
				}
			},
			"ruleBodenklasse2D".GetHashCode(), "");
		
		#region Validate Category

        #region lokale Validierung Entity

		/// <summary>
		/// Methode zur Validierung des Datenmodells
		/// </summary>
		public override bool Validate()
		{
			bool result = true;

			// &= keeps evaluating every rule after a failure. The class rule runs here and again
			// in ValidateClass.
			result &= base.Validate();
			result &= ruleBodenklasse2DManningStricklerBeiwert.IsValid(this);
			result &= ruleBodenklasse2D.IsValid(this);
						
			return result;
		}
		#endregion lokale Validierung Entity
				
		#region lokale Validierung Class
		
		/// <summary>
		/// Methode zur Validierung des Datenmodells
		/// </summary>
		public override bool ValidateClass()
		{
			bool result = true;

			// Runs only the base class checks and the table condition rule, not the single-value
			// range rule.
			result &= base.ValidateClass();
			result &= ruleBodenklasse2D.IsValid(this);
			
			return result;
		}
		#endregion lokale Validierung Class
		#endregion Validate Category
		#endregion	
	}
}
