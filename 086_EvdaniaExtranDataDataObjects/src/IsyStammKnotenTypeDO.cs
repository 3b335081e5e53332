/*
 * Holds a network node's easting, northing and elevation, plus a text field named Strang, and
 * keeps a 3D point geometry in step with those coordinates. Each coordinate setter rounds to three
 * decimals, marks the object modified and raises started/changed/finished notifications only when
 * the rounded value differs. A change to any coordinate reaches InternalPropertyChanged, which
 * routes through SetCoordinates into SetGeometry to rebuild the Point. Two static validation
 * rules, built once in the static constructor, check the length of Strang and the uniqueness of
 * the node's name. The output overrides switch off both result and model database output for this
 * type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Basestructures.Enums;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary> DataObject for ISY_STAMM_KNOTEN table</summary>
	[Serializable]
   [System.ComponentModel.Description("")]
	public abstract class IsyStammKnotenTypeDO : IsyAbwassertechnischeAnlageDO
	{
		public override int GetHelpId(){return 0;}
		#region Declarations: Definition der Instanzvariablen.
		protected double? m_Rechts;
		protected double? m_RechtsOld;
		protected double? m_Hoch;
		protected double? m_HochOld;
		protected double? m_Hoehe;
		protected double? m_HoeheOld;
		protected string m_Strang;
		protected string m_StrangOld;
		/// <summary> Regel für Überprüfung der Eigenschaft Strang</summary>
		public static ValidationRule<IsyStammKnotenTypeDO> ruleIsyStammKnotenTypeStrang;
		protected Point m_Geometry;
		protected Point m_GeometryOld;
		/// <summary> Regel für Überprüfung der Eigenschaft Evdania.Extran.Data.DataObjects.IsyStammKnotenTypeDO</summary>
		public static ValidationRule<IsyStammKnotenTypeDO> ruleIsyStammKnotenType;
		#endregion Declarations

		#region Properties: Definition der Eigenschaften.
		/// <summary> Eigenschaft KnotenTyp (readonly)</summary>
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_KnotenTyp", -1, true, true, false, true, false, -1, true)]
		public byte? KnotenTyp
		{
			get { return CalcKnotenTyp(); }
		}
		/// <summary> Eigenschaft Rechtswert </summary>
		/// <value>Type: double</value>
      [DBModel("double")]
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_Rechts", 3, true, true, false, false, false, -1, true)] 
		public double? Rechts
		{
			get { return m_Rechts; }
			set
         {
				bool bChanged = false;
            if (value != null)
            {
               // Rounding happens before the comparison, so a value that rounds to the stored one
               // counts as no change: with 12.3450 stored, assigning 12.34502 rounds to 12.345 and
               // raises nothing.
               value = Math.Round(value.Value, 3);
            }
				if (value != m_Rechts)
				{
					SetModified();
					m_Rechts = value == null ? null : Math.Round(value.Value, 3);
					bChanged = true;
				}
				if(bChanged) NotifyPropertyChangedStarted("Rechts");
				if(bChanged) 
            {
					NotifyPropertyChanged("Rechts");
					NotifyPropertyChangedFinished("Rechts");
				}
			}
		}
		/// <summary> Eigenschaft Hochwert </summary>
		/// <value>Type: double</value>
      [DBModel("double")]
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_Hoch", 3, true, true, false, false, false, -1, true)] 
		public double? Hoch
		{
			get { return m_Hoch; }
			set
         {
				bool bChanged = false;
            if (value != null)
            {
               value = Math.Round(value.Value, 3);
            }
				if (value != m_Hoch)
				{
					SetModified();
					m_Hoch = value == null ? null : Math.Round(value.Value, 3);
					bChanged = true;
				}
				if(bChanged) NotifyPropertyChangedStarted("Hoch");
				if(bChanged) 
            {
					NotifyPropertyChanged("Hoch");
					NotifyPropertyChangedFinished("Hoch");
				}
			}
		}
		/// <summary> Eigenschaft Hoehe (höhe) </summary>
		/// <value>Type: double</value>
      [DBModel("double")]
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_Hoehe", 3, true, true, false, false, false, -1, true)] 
		public double? Hoehe
		{
			get { return m_Hoehe; }
			set
         {
				bool bChanged = false;
            if (value != null)
            {
               value = Math.Round(value.Value, 3);
            }
				if (value != m_Hoehe)
				{
					SetModified();
					m_Hoehe = value == null ? null : Math.Round(value.Value, 3);
					bChanged = true;
				}
				if(bChanged) NotifyPropertyChangedStarted("Hoehe");
				if(bChanged) 
            {
					NotifyPropertyChanged("Hoehe");
					NotifyPropertyChangedFinished("Hoehe");
				}
			}
		}
		/// <summary> Eigenschaft Strang</summary>
		/// <value>Type: string</value>
      [DBModel(30)]
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_Strang", -1, true, true, false, false, false, 30, true)] 
		public string Strang
		{
			get { return m_Strang; }
			set
         {
				bool bChanged = false;
				if (value != m_Strang)
				{
					SetModified();
					m_Strang = value;
					bChanged = true;
				}
				if(bChanged) NotifyPropertyChangedStarted("Strang");
				// The length check on Strang runs on every assignment, whether or not the value
				// changed, after the started notification and before the changed one.
				ruleIsyStammKnotenTypeStrang.IsValid(this);
				if(bChanged) 
            {
					NotifyPropertyChanged("Strang");
					NotifyPropertyChangedFinished("Strang");
				}
			}
		}
		/// <value>Type: Point</value>
      [DBModel("NetTopologySuite.Geometries.Point")]
      [System.ComponentModel.Description("")]
      [EvdaniaMetaData("IsyStammKnotenTypeDO_Geometry", -1, true, true, false, false, false, -1, true)] 
		public Point Geometry
		{
			get { return m_Geometry; }
			set
			{
				bool bChanged = false;
				if (value != m_Geometry)
				{
					SetModified();
					m_Geometry = value;
					bChanged = true;
				}
				if(bChanged) NotifyPropertyChangedStarted("Geometry");
				if(bChanged) 
				{
					NotifyPropertyChanged("Geometry");
					NotifyPropertyChangedFinished("Geometry");
				}
			}
		}
		#endregion Properties

		#region ResultOutput: Kein DB Output des Ergebnisteils der Isybau-Datei
		/// <summary>
		/// Returning false here and in ModelOutput turns off both database output paths for this
		/// type, so ResultTable never needs a real name.
		/// </summary>
		protected override bool ResultOutput { get { return false; } }
		private void ExecuteDbCommandResult(DbCommand command)
		{
		}
		#endregion ResultOutput

		#region ModelOutput: Kein DB Output des Modellteils der Isybau-Datei
		protected override bool ModelOutput { get { return false; } }
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}
		#endregion ModelOutput

		#region ResultTable (dummy because of NO ResultOutput): Name der Ergebnis-Tabelle (= string.Empty)
		protected override string ResultTable { get { return string.Empty; } }
		#endregion ResultTable

		#region Validation: Prüfe den Inhalt der Instanzvariablen.
		public override bool Validate()
		{
			// The non-short-circuiting &= runs every rule even after an earlier one fails, so each
			// rule gets to record its own result.
			bool bValid = base.Validate();
			///Prüfe Eigenschaft Strang
			bValid &= ruleIsyStammKnotenTypeStrang.IsValid(this);
			///Prüfe die Geschäftsregeln
			    bValid &= ruleIsyStammKnotenType.IsValid(this);
			return bValid;
		}
		/// <summary>
		/// Class-level validation adds only the name-uniqueness rule, not the Strang length rule.
		/// </summary>
		public override bool ValidateClass()
		{
			bool bValid = base.ValidateClass();
			bValid &= ruleIsyStammKnotenType.IsValid(this);
			return bValid;
		}
		#endregion Validation

		#region Special-Calculated Properties: Kalkulierte Eigenschaften. Liefert die Methode CalcKnotenTyp()
		/// <returns>Type: byte</returns>
		protected virtual byte? CalcKnotenTyp()
		{
			return null;
		}

		public virtual void SetCoordinates(double? xCoord, double? yCoord, double? zCoord)
		{
         // With no evdaniaSystem, validation counts as enabled and coordinates are applied; when
         // DoValidation is false the call changes nothing, including the geometry.
         if (evdaniaSystem?.DoValidation ?? true)
         {
            // Nullable comparison treats null as different from any number, so clearing a
            // coordinate (1.5 to null) counts as a change.
            bool bCoordinatesChanged = m_Rechts != xCoord || m_Hoch != yCoord || m_Hoehe != zCoord;
            // These writes go straight to the fields, so they skip the setters' three-decimal
            // rounding and raise no property notifications; only the database state and the
            // geometry follow.
            m_Rechts = xCoord;
            m_Hoch = yCoord;
            m_Hoehe = zCoord;

            if (bCoordinatesChanged)
            {
               // Only a real coordinate change marks the model record as modified. The geometry
               // below is rebuilt either way.
               stateModelDB = ERecordState.Modified;
            }
            SetGeometry();
         }
		}

      protected override void InternalPropertyChanged(string property)
      {
         base.InternalPropertyChanged(property);

          // The current property values are passed back in, so the comparison in SetCoordinates is
          // false here. The effect is to rebuild Geometry after any single coordinate changes.
          if (property == "Rechts" || property == "Hoch" || property == "Hoehe")
          {
             this.SetCoordinates(Rechts, Hoch, Hoehe);
          }
      }

      public override void SetGeometry()
      {
         base.SetGeometry();
         // A point needs both horizontal coordinates; if either is null, Geometry is cleared
         // instead.
         if (Rechts != null && Hoch != null)
         {

            // A missing elevation becomes NaN as Z. For example, Rechts 3500000.123, Hoch
            // 5800000.456 and Hoehe null give Point(3500000.123, 5800000.456, NaN). Assigning
            // through the Geometry setter raises its own notifications when the stored value
            // differs.
            Geometry = new Point(Rechts.Value, Hoch.Value, Hoehe.GetValueOrDefault(double.NaN))
            {
               SRID = -1
            };
         }
         else
         {
            Geometry = null;
         }
      }
      #endregion Special-Calculated Properties: Kalkulierte Eigenschaftet
      #region Constructors: Methoden zur Erzeugung und Initialisierung der Instanz
      /// <summary>
      /// Protected because the type is abstract; concrete node types derive from it.
      /// </summary>
      protected IsyStammKnotenTypeDO()
		{
		}
      #endregion Constructors
      #region static das Anlegen der Regeln
      static IsyStammKnotenTypeDO()
      {
         // The delegate reads the static field only when it is called, which happens after the
         // field is assigned below.
         Func<IsyStammKnotenTypeDO, ValidateResult> delegateRuleIsyStammKnotenTypeStrang = delegate(IsyStammKnotenTypeDO entity)
         {
            return ruleIsyStammKnotenTypeStrang.Validate(entity, entity.Strang);
         };
         // The Strang check is a length limit of 30 with Error severity in category IsyLtg, the
         // same as the 30 in DBModel and the metadata on the property.
         CheckElement[] checkElementArrayIsyStammKnotenTypeStrang = new CheckElement[] {
               new CheckLength {Laenge=30, Typ = ValidationType.Error, Category = "IsyLtg"}
         };
         // The rule id is the hash of the rule's own name string, and the last argument names the
         // checked property.
         ruleIsyStammKnotenTypeStrang = new ValidationRule<IsyStammKnotenTypeDO>(delegateRuleIsyStammKnotenTypeStrang, checkElementArrayIsyStammKnotenTypeStrang, "ruleIsyStammKnotenTypeStrang".GetHashCode(), "Strang");
         Func<IsyStammKnotenTypeDO, ValidateResult> delegateRuleIsyStammKnotenType = delegate(IsyStammKnotenTypeDO entity)
         {
            // The class rule checks Name rather than Strang, using a uniqueness check across
            // IsyStammKnotenTypeDO instances with Error severity.
            return ruleIsyStammKnotenType.Validate(entity, entity.Name);
         };
         CheckElement[] checkElementArrayIsyStammKnotenType = new CheckElement[] {
               new CheckUnique<IsyStammKnotenTypeDO>{Typ = ValidationType.Error}
         };
         // An empty property name marks this as a rule on the whole object, not on one property.
         ruleIsyStammKnotenType = new ValidationRule<IsyStammKnotenTypeDO>(delegateRuleIsyStammKnotenType, checkElementArrayIsyStammKnotenType, "ruleIsyStammKnotenType".GetHashCode(), "");
      }
      #endregion static das Anlegen der Regeln
   }
}
