/*
 * Data object for edges whose type CalcKantenTyp fixes to KantenTypEnum.Leitung. It holds its own
 * attributes, a connection to another edge or a RohrDO, and a GipsObjectExt extension exposed
 * through flat GipsObjectExt_* properties. Most setters call SetModified and raise a
 * Started/Changed/Finished notification triple when the value differs; length-limited and
 * reference fields also re-run a static validation rule. ExecuteDbCommand writes this class's
 * fields and the inherited edge and object fields into named command parameters. Copy2Old
 * snapshots the same fields into *Old members, and CopyFromOld writes them back through the
 * setters, while handlers attached to the end nodes pass node changes back to the edge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;
using System.Data.Common;
using Evdania.Extran.Database;
using System.Linq;
using System.Data;
using System.Reflection;
using EvdaniaBasestructuresEnums = Evdania.Basestructures.Enums;
 

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Maps to the table "IsyLeitung", the same name ResultTable returns, and derives from
	/// IsyStammKanteTypeDO, whose inherited edge and object fields are persisted and snapshotted
	/// here together with the fields declared in this class.
	/// </summary>
	[DBModelAttribute("IsyLeitung", true)]
	[Description("")]
	[Serializable()]
	public class IsyLeitungDO : IsyStammKanteTypeDO, IGipsObjectExt, IExtendedObject

	{
		#region extension
		
		/// <summary>
		/// ParenObject
		/// </summary>
		protected GipsObjectExt m_GipsObjectExt;
		
			/// <summary>
			/// Runs the base fill first, then looks up the "GipsObjectExt" table and the row keyed
			/// by this object's Id. If the table or the row is missing, the current extension stays
			/// as it is. Example: a dictionary holding only key 5 loads the row for Id 5 and
			/// changes nothing for Id 6. When a row is found, the previous instance is removed from
			/// Extensions and a fresh one is created; a null row leaves that fresh instance at its
			/// constructor defaults.
			/// </summary>
			public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
		{
			base.FillExtensionsFromDB(myExtTables);
			if (myExtTables.ContainsKey("GipsObjectExt"))
			{
				Dictionary<int, DataRow> dict = myExtTables["GipsObjectExt"];
				if (dict.ContainsKey(Id))
				{
					DataRow dataRow = dict[Id];
					if (m_GipsObjectExt != null)
					{
						Extensions.Remove(m_GipsObjectExt);
					}
					m_GipsObjectExt = new GipsObjectExt(this);
					if (dataRow != null)
					{
						m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(dataRow);
					}
				}
			}
		}

		/// <summary>
		/// Removes the old extension from Extensions only if it is registered, and adds the new one
		/// only if it is absent, so no instance is listed twice. Passing the instance already held
		/// removes it and adds it back, and it stays listed once.
		/// </summary>
		public void SetGipsObjectExt(GipsObjectExt ext)
		{
			if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
			{
				Extensions.Remove(m_GipsObjectExt);
			}
			if (!Extensions.Contains(ext))
			{
				Extensions.Add(ext);
			}
			m_GipsObjectExt = ext;
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
		public long? GipsObjectExt_Handle
		{
			// Every getter of this group falls back on StandardObjekt, so reads never see a null
			// extension. Because the fallback is stored in the field, a later setter sees
			// StandardObjekt and replaces it.
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Handle;
			}
			set
			{
				// Copy-on-write: a null field or the shared default is replaced by a new instance
				// owned by this object before the value is compared and written. SetModified runs
				// whenever the value differs, but the change notification fires only inside an
				// ExtranSystem whose IsGips is set.
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.Handle != value)
				{
					SetModified();
					m_GipsObjectExt.Handle = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_Handle");
				}
			}
		}

		[Description("Name der Konfiguration zur Darstellung in GIPS")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
		public string GipsObjectExt_Configuration
		{
			// Read-only. It reports the configuration name of the current extension, or that of
			// the shared default when none has been set.
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Configuration;
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
		public bool GipsObjectExt_Redraw
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Redraw;
			}
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.Redraw != value)
				{
					SetModified();
					m_GipsObjectExt.Redraw = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_Redraw");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
		public int? GipsObjectExt_ConfigurationId
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ConfigurationId;
			}
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ConfigurationId != value)
				{
					SetModified();
					m_GipsObjectExt.ConfigurationId = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
		public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ConfigurationObj;
			}
			// Unlike the Handle, Redraw, ConfigurationId, ColorIndex and ZusatzInfo setters, this
			// setter does not call SetModified. A new value only updates the extension and, under
			// IsGips, raises the notification.
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ConfigurationObj != value)
				{
					m_GipsObjectExt.ConfigurationObj = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
				}
			}
		}

		[Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
		public short? GipsObjectExt_ColorIndex
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ColorIndex;
			}
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ColorIndex != value)
				{
					SetModified();
					m_GipsObjectExt.ColorIndex = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_ColorIndex");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
		public bool GipsObjectExt_ZusatzInfo
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ZusatzInfo;
			}
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ZusatzInfo != value)
				{
					SetModified();
					m_GipsObjectExt.ZusatzInfo = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
		public string GipsObjectExt_ZusatzInfo2
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ZusatzInfo2;
			}
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ZusatzInfo2 != value)
				{
					SetModified();
					m_GipsObjectExt.ZusatzInfo2 = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
				}
			}
		}

		[Description("")]
		[EvdaniaMetaDataAttribute("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
		public long? GipsObjectExt_LastHandle
		{
			get
			{
				if (m_GipsObjectExt == null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.LastHandle;
			}
			// Like the ConfigurationObj setter, this writes the value without calling SetModified.
			set
			{
				if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.LastHandle != value)
				{
					m_GipsObjectExt.LastHandle = value;
					if (EvdaniaSystem is ExtranSystem && ((ExtranSystem)EvdaniaSystem).IsGips)
						NotifyPropertyChanged("GipsObjectExt_LastHandle");
				}
			}
		}

		#endregion
		
		#region Attribute


		#region constants
		/// <summary>
		/// Static and public. GipsNo reads this field on every call, so it reports whatever value
		/// the field currently holds.
		/// </summary>
		public static short GIPSNO = 20;
		#endregion

		#region IsyLeitungDO_LeitungsFunktion
		
		public override Int16 GipsNo
		{
			get { return IsyLeitungDO.GIPSNO; }
		}
		
			/// <summary>
		/// Help id of the object.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}
		/// <summary>
		/// Property
		/// </summary>
		protected byte? m_LeitungsFunktion;

		/// <summary>
		/// Property
		/// </summary>
		protected byte? m_LeitungsFunktionOld;

		
		/// <summary>
		/// 
		/// </summary>
		[DBModelAttribute("byte")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_LeitungsFunktion", -1, true, true, false, false, false, -1, true)]
		public byte? LeitungsFunktion
		{
			get { return m_LeitungsFunktion; }
			set
			{
				// SetModified runs before the field is assigned, and all three notifications fire
				// only on a real change. Assigning the value already held is silent and leaves the
				// modification state alone. Example: 3 to 3 does nothing, while 3 to null flags
				// the object and fires Started, Changed and Finished in that order. The other
				// plain setters of this class follow the same pattern.
				bool propertyChanged = false;
				if (value != m_LeitungsFunktion)
				{
					SetModified();
					m_LeitungsFunktion = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("LeitungsFunktion");
				if (propertyChanged) NotifyPropertyChanged("LeitungsFunktion");
				if (propertyChanged) NotifyPropertyChangedFinished("LeitungsFunktion");
			}
		}



		#endregion IsyLeitungDO_LeitungsFunktion

		#region IsyLeitungDO_Innenschutz
		
		/// <summary>
		/// Property field for Innenschutz.
		/// </summary>
		protected string m_Innenschutz;

		/// <summary>
		/// Property field for Innenschutz.
		/// </summary>
		protected string m_InnenschutzOld;

		
		#region Validation rules

		/// <summary>
		/// Warning-level length check with limit 7, the same length that DBModelAttribute and the
		/// metadata declare for Innenschutz. The lambda refers to the static field it initialises;
		/// this works because the lambda runs only when the rule is evaluated, after the
		/// initializer has finished. The rule id is the hash code of the rule's name string.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungInnenschutz = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungInnenschutz.Validate(entity, entity.Innenschutz), //Validator
			new CheckElement[]{
			new CheckLength(){Laenge = 7, Typ = EvdaniaBasestructuresEnums.ValidationType.Warning},  //Constraint
			},  //Constraints
			"ruleIsyLeitungInnenschutz".GetHashCode(), "Innenschutz");
		#endregion Validation rules
		
		/// <summary>
		/// Property for Innenschutz.
		/// </summary>
		[DBModelAttribute(7)]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Innenschutz", -1, false, true, false, false, false, 7, true)]
		public string Innenschutz
		{
			get { return m_Innenschutz; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Innenschutz)
				{
					SetModified();
					m_Innenschutz = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Innenschutz");
				// The rule is evaluated on every assignment, including one that changes nothing,
				// and it runs after Started and before Changed is raised.
				IsyLeitungDO.ruleIsyLeitungInnenschutz.IsValid(this);
				if (propertyChanged) NotifyPropertyChanged("Innenschutz");
				if (propertyChanged) NotifyPropertyChangedFinished("Innenschutz");
			}
		}



		#endregion IsyLeitungDO_Innenschutz

		#region IsyLeitungDO_Auskleidung
		
		/// <summary>
		/// Property field for Auskleidung.
		/// </summary>
		protected byte? m_Auskleidung;

		/// <summary>
		/// Property field for Auskleidung.
		/// </summary>
		protected byte? m_AuskleidungOld;

		
		/// <summary>
		/// Property for Auskleidung.
		/// </summary>
		[DBModelAttribute("byte")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Auskleidung", -1, true, true, false, false, false, -1, true)]
		public byte? Auskleidung
		{
			get { return m_Auskleidung; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Auskleidung)
				{
					SetModified();
					m_Auskleidung = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Auskleidung");
				if (propertyChanged) NotifyPropertyChanged("Auskleidung");
				if (propertyChanged) NotifyPropertyChangedFinished("Auskleidung");
			}
		}



		#endregion IsyLeitungDO_Auskleidung

		#region IsyLeitungDO_MaterialAuskleidung
		
		/// <summary>
		/// Property field for MaterialAuskleidung.
		/// </summary>
		protected string m_MaterialAuskleidung;

		/// <summary>
		/// Property field for MaterialAuskleidung.
		/// </summary>
		protected string m_MaterialAuskleidungOld;

		
		/// <summary>
		/// Property for MaterialAuskleidung.
		/// </summary>
		[DBModelAttribute("string")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_MaterialAuskleidung", -1, false, true, false, false, false, -1, true)]
		public string MaterialAuskleidung
		{
			get { return m_MaterialAuskleidung; }
			set
			{
				bool propertyChanged = false;
				if (value != m_MaterialAuskleidung)
				{
					SetModified();
					m_MaterialAuskleidung = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("MaterialAuskleidung");
				if (propertyChanged) NotifyPropertyChanged("MaterialAuskleidung");
				if (propertyChanged) NotifyPropertyChangedFinished("MaterialAuskleidung");
			}
		}



		#endregion IsyLeitungDO_MaterialAuskleidung

		#region IsyLeitungDO_Nenndruck
		
		/// <summary>
		/// Property field for Nenndruck.
		/// </summary>
		protected System.Nullable<short> m_Nenndruck;

		/// <summary>
		/// Property field for Nenndruck.
		/// </summary>
		protected System.Nullable<short> m_NenndruckOld;

		
		/// <summary>
		/// Property for Nenndruck.
		/// </summary>
		[DBModelAttribute("short")]
		[Description("")]
		[Unit("bar", "bar", "Druck")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Nenndruck", -1, true, true, false, false, false, -1, true)]
		public System.Nullable<short> Nenndruck
		{
			get { return m_Nenndruck; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Nenndruck)
				{
					SetModified();
					m_Nenndruck = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Nenndruck");
				if (propertyChanged) NotifyPropertyChanged("Nenndruck");
				if (propertyChanged) NotifyPropertyChangedFinished("Nenndruck");
			}
		}



		#endregion IsyLeitungDO_Nenndruck

		#region IsyLeitungDO_Druckverfahren
		
		/// <summary>
		/// Property field for Druckverfahren.
		/// </summary>
		protected byte? m_Druckverfahren;

		/// <summary>
		/// Property field for Druckverfahren.
		/// </summary>
		protected byte? m_DruckverfahrenOld;

		
		/// <summary>
		/// Property for Druckverfahren.
		/// </summary>
		[DBModelAttribute("byte")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Druckverfahren", -1, true, true, false, false, false, -1, true)]
		public byte? Druckverfahren
		{
			get { return m_Druckverfahren; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Druckverfahren)
				{
					SetModified();
					m_Druckverfahren = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Druckverfahren");
				if (propertyChanged) NotifyPropertyChanged("Druckverfahren");
				if (propertyChanged) NotifyPropertyChangedFinished("Druckverfahren");
			}
		}



		#endregion IsyLeitungDO_Druckverfahren

		#region IsyLeitungDO_AnschlObjekt
		
		/// <summary>
		/// Property field for AnschlObjekt.
		/// </summary>
		protected string m_AnschlObjekt;

		/// <summary>
		/// Property field for AnschlObjekt.
		/// </summary>
		protected string m_AnschlObjektOld;

		
		#region Validation rules

		/// <summary>
		/// The first condition is rated Error, but SetReferenceAnschlObjekt always returns true, so
		/// it cannot fail; validating therefore resolves the connection object as a side effect.
		/// The second condition raises a warning when the referenced object is neither an
		/// IsyLeitungDO nor a RohrDO, and it may also write AnschlKantenTyp.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungAnschlObjekt = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungAnschlObjekt.Validate(entity, entity.AnschlObjekt), //Validator
			new CheckElement[]{
			new CheckCondition<IsyLeitungDO>(){Condition = a => a.SetReferenceAnschlObjekt(), Message = "Me.SetReferenceAnschlObjekt()", Category = IsyStammKanteTypeDO.IsyLtgStandardCategory, Typ = EvdaniaBasestructuresEnums.ValidationType.Error},  //Constraint
			new CheckCondition<IsyLeitungDO>(){Condition = a => a.CheckAnschlKantenTypRef(), Message = GetResourceString("IsyLeitungDO_AnschlObjekt_ConditionValidator2"), Category = Evdania.Extran.Data.DataObjects.IsyStammKanteTypeDO.IsyLtgStandardCategory, Typ = EvdaniaBasestructuresEnums.ValidationType.Warning},  //Constraint
			},  //Constraints
			"ruleIsyLeitungAnschlObjekt".GetHashCode(), "AnschlObjekt");
		#endregion Validation rules
		
		/// <summary>
		/// Property for AnschlObjekt.
		/// </summary>
		[DBModelAttribute(30)]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_AnschlObjekt", -1, true, true, false, false, true, 30, false)]
		public string AnschlObjekt
		{
			get { return m_AnschlObjekt; }
			set
			{
				bool propertyChanged = false;
				// Trailing blanks are removed only when a system is attached and its TrimEnd flag
				// is set. Example: "L-7  " becomes "L-7", so padding neither counts as a change
				// nor reaches the name lookup.
				if (evdaniaSystem!=null && evdaniaSystem.TrimEnd && value!=null)
					value = value.TrimEnd();
				if (value != m_AnschlObjekt)
				{
					SetModified();
					m_AnschlObjekt = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlObjekt");
				// The reference is resolved again from the name, and both rules run, on every
				// assignment, even when the name is unchanged. A changed name also raises
				// AnschlObjektRef, because the name drives the reference.
				SetReferenceName<EvdaniaObjektDO>( ref m_AnschlObjektRef, AnschlObjekt);
				IsyLeitungDO.ruleIsyLeitungAnschlObjekt.IsValid(this);
				IsyLeitungDO.ruleIsyLeitungAnschlObjektRef.IsValid(this);
				if (propertyChanged) NotifyPropertyChanged("AnschlObjekt");
				if (propertyChanged) NotifyPropertyChanged("AnschlObjektRef");
				if (propertyChanged) NotifyPropertyChangedFinished("AnschlObjekt");
			}
		}



		#endregion IsyLeitungDO_AnschlObjekt

		#region IsyLeitungDO_AnschlObjektRef
		
		/// <summary>
		/// Property field for AnschlObjektRef.
		/// </summary>
		private EvdaniaObjektDO m_AnschlObjektRef;

		/// <summary>
		/// Property.
		/// </summary>
		[DBModelAttribute("int?")]
		[Description("Referenz")]
		public EvdaniaObjektDO AnschlObjektRef
		{
			get { return m_AnschlObjektRef; }
			set
			{
				// refPropChanged holds the name before SetReference runs. SetReference receives
				// both backing fields by ref and so bypasses the AnschlObjekt setter; comparing
				// the name afterwards is the only way an AnschlObjekt notification is raised here.
				// SetModified runs only when the referenced object differs.
				bool propertyChanged = (value != m_AnschlObjektRef);
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlObjektRef");
				var refPropChanged = AnschlObjekt;
				SetReference<EvdaniaObjektDO>(ref m_AnschlObjektRef, ref m_AnschlObjekt, value);
				IsyLeitungDO.ruleIsyLeitungAnschlObjektRef.IsValid(this);
				if (propertyChanged)
				{
					SetModified();
					NotifyPropertyChanged("AnschlObjektRef");
					NotifyPropertyChangedFinished("AnschlObjektRef");
					if (refPropChanged != AnschlObjekt)
						NotifyPropertyChanged("AnschlObjekt");
				}
			}
		}

		/// <summary>
		/// Validation method for IsyLeitungDO.
		/// </summary>
		/// <returns>True, if all specified rules are valid, othewise false.</returns>
		public override bool Validate()
		{
			// The single & evaluates every rule even after one has failed, so each rule is checked
			// on every call. The result is true only if the base validation and all five rules
			// succeed. ruleIsyLeitungAnschlObjektRef is not part of this; CheckReferences and the
			// two connection setters run it.
			bool valid = base.Validate()
			& IsyLeitungDO.ruleIsyLeitungInnenschutz.IsValid(this) 
			& IsyLeitungDO.ruleIsyLeitungAnschlObjekt.IsValid(this) 
			& IsyLeitungDO.ruleIsyLeitungAnschlussart.IsValid(this) 
			& IsyLeitungDO.ruleIsyLeitungAnschlFixierung.IsValid(this) 
			& IsyLeitungDO.ruleIsyLeitungAnschlKommentar.IsValid(this) ;
			return valid;
		}
		public override void CheckReferences()
		{
			// After the base references are checked, this resolves the connection object from the
			// stored name and evaluates the reference rule. It does the same as the AnschlObjekt
			// setter but without marking the object modified and without notifications.
			base.CheckReferences();
			SetReferenceName<EvdaniaObjektDO>(ref m_AnschlObjektRef, AnschlObjekt);
			IsyLeitungDO.ruleIsyLeitungAnschlObjektRef.IsValid(this);
		}
		


		#endregion IsyLeitungDO_AnschlObjektRef

		#region IsyLeitungDO_AnschlKantenTyp
		
		/// <summary>
		/// Every instance of this class reports KantenTypEnum.Leitung as its edge type.
		/// </summary>
		protected override System.Nullable<byte> CalcKantenTyp()
		{
				return KantenTypEnum.Leitung;
		}

		/// <summary>
		/// The IsyStammKanteTypeDO test comes first, so any referenced edge of that kind, this
		/// class included, reports its own KantenTyp. RohrDO maps to Haltung. No reference, or any
		/// other type, gives null. The result is only returned and never stored in AnschlKantenTyp.
		/// </summary>
		public byte? CalcAnschlKantenTyp()
		{
			if (AnschlObjektRef == null)
				return null;
			if (AnschlObjektRef is IsyStammKanteTypeDO)
				return (AnschlObjektRef as IsyStammKanteTypeDO).KantenTyp;
			if (AnschlObjektRef is RohrDO)
				return KantenTypEnum.Haltung;
			return null;
		}
		/// <summary>
		/// Property field for AnschlKantenTyp.
		/// </summary>
		protected byte? m_AnschlKantenTyp;

		/// <summary>
		/// Property field for AnschlKantenTyp.
		/// </summary>
		protected byte? m_AnschlKantenTypOld;

		
		/// <summary>
		/// Property for AnschlKantenTyp.
		/// </summary>
		[DBModelAttribute("byte")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_AnschlKantenTyp", -1, true, true, false, false, false, -1, false)]
		public byte? AnschlKantenTyp
		{
			get { return m_AnschlKantenTyp; }
			set
			{
				bool propertyChanged = false;
				// Stored rather than computed: SetReferenceAnschlObjekt and
				// CheckAnschlKantenTypRef write it through this setter, so the same modification
				// and notification rules apply to them.
				if (value != m_AnschlKantenTyp)
				{
					SetModified();
					m_AnschlKantenTyp = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlKantenTyp");
				if (propertyChanged) NotifyPropertyChanged("AnschlKantenTyp");
				if (propertyChanged) NotifyPropertyChangedFinished("AnschlKantenTyp");
			}
		}



		#endregion IsyLeitungDO_AnschlKantenTyp

		#region IsyLeitungDO_AnschlEntfernung
		
		/// <summary>
		/// Property field for AnschlEntfernung.
		/// </summary>
		protected System.Nullable< Double > m_AnschlEntfernung;

		/// <summary>
		/// Property field for AnschlEntfernung.
		/// </summary>
		protected System.Nullable< Double > m_AnschlEntfernungOld;

		
		/// <summary>
		/// Property for AnschlEntfernung.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_AnschlEntfernung", -1, true, true, false, false, false, -1, true)]
		public System.Nullable< Double > AnschlEntfernung
		{
			get { return m_AnschlEntfernung; }
			set
			{
				bool propertyChanged = false;
				if (value != m_AnschlEntfernung)
				{
					SetModified();
					m_AnschlEntfernung = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlEntfernung");
				if (propertyChanged) NotifyPropertyChanged("AnschlEntfernung");
				if (propertyChanged) NotifyPropertyChangedFinished("AnschlEntfernung");
			}
		}



		#endregion IsyLeitungDO_AnschlEntfernung

		#region IsyLeitungDO_Anschlussart
		
		public void SetLaenge()
		{
		}
		/// <summary>
		/// Property field for Anschlussart.
		/// </summary>
		protected string m_Anschlussart;

		/// <summary>
		/// Property field for Anschlussart.
		/// </summary>
		protected string m_AnschlussartOld;

		
		#region Validation rules

		/// <summary>
		/// Warning-level length check with limit 2, matching the column length that
		/// DBModelAttribute declares for Anschlussart.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungAnschlussart = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungAnschlussart.Validate(entity, entity.Anschlussart), //Validator
			new CheckElement[]{
			new CheckLength(){Laenge = 2, Typ = EvdaniaBasestructuresEnums.ValidationType.Warning},  //Constraint
			},  //Constraints
			"ruleIsyLeitungAnschlussart".GetHashCode(), "Anschlussart");
		#endregion Validation rules
		
		/// <summary>
		/// Property for Anschlussart.
		/// </summary>
		[DBModelAttribute(2)]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Anschlussart", -1, false, true, false, false, false, 2, true)]
		public string Anschlussart
		{
			get { return m_Anschlussart; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Anschlussart)
				{
					SetModified();
					m_Anschlussart = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Anschlussart");
				IsyLeitungDO.ruleIsyLeitungAnschlussart.IsValid(this);
				if (propertyChanged) NotifyPropertyChanged("Anschlussart");
				if (propertyChanged) NotifyPropertyChangedFinished("Anschlussart");
			}
		}



		#endregion IsyLeitungDO_Anschlussart

		#region IsyLeitungDO_AnschlFixierung
		
		/// <summary>
		/// Resets all connection data.
		/// </summary>
		public void ResetAnschlussdaten()
		{
			// The reference is cleared before the name, then the remaining connection fields. Each
			// assignment goes through its setter, so only fields that held a value are flagged and
			// notified, while the setters that run validation rules still evaluate them on null.
			AnschlObjektRef = null;
			AnschlObjekt = null;
			AnschlKommentar = null;
			AnschlKantenTyp = null;
			AnschlFixierung = null;
			AnschlEntfernung = null;
			Anschlussart = null;
		}
		/// <summary>
		/// Property field for AnschlFixierung.
		/// </summary>
		protected string m_AnschlFixierung;

		/// <summary>
		/// Property field for AnschlFixierung.
		/// </summary>
		protected string m_AnschlFixierungOld;

		
		#region Validation rules

		/// <summary>
		/// Warning-level length check with limit 2, matching the declared column length of
		/// AnschlFixierung.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungAnschlFixierung = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungAnschlFixierung.Validate(entity, entity.AnschlFixierung), //Validator
			new CheckElement[]{
			new CheckLength(){Laenge = 2, Typ = EvdaniaBasestructuresEnums.ValidationType.Warning},  //Constraint
			},  //Constraints
			"ruleIsyLeitungAnschlFixierung".GetHashCode(), "AnschlFixierung");
		#endregion Validation rules
		
		/// <summary>
		/// Property for AnschlFixierung.
		/// </summary>
		[DBModelAttribute(2)]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_AnschlFixierung", -1, true, true, false, false, false, 2, true)]
		public string AnschlFixierung
		{
			get { return m_AnschlFixierung; }
			set
			{
				bool propertyChanged = false;
				if (value != m_AnschlFixierung)
				{
					SetModified();
					m_AnschlFixierung = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlFixierung");
				IsyLeitungDO.ruleIsyLeitungAnschlFixierung.IsValid(this);
				if (propertyChanged) NotifyPropertyChanged("AnschlFixierung");
				if (propertyChanged) NotifyPropertyChangedFinished("AnschlFixierung");
			}
		}



		#endregion IsyLeitungDO_AnschlFixierung

		#region IsyLeitungDO_AnschlKommentar
		
		/// <summary>
		/// Property field for AnschlKommentar.
		/// </summary>
		protected string m_AnschlKommentar;

		/// <summary>
		/// Property field for AnschlKommentar.
		/// </summary>
		protected string m_AnschlKommentarOld;

		
		#region Validation rules

		/// <summary>
		/// Warning-level length check with limit 200, matching the declared column length of
		/// AnschlKommentar.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungAnschlKommentar = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungAnschlKommentar.Validate(entity, entity.AnschlKommentar), //Validator
			new CheckElement[]{
			new CheckLength(){Laenge = 200, Typ = EvdaniaBasestructuresEnums.ValidationType.Warning},  //Constraint
			},  //Constraints
			"ruleIsyLeitungAnschlKommentar".GetHashCode(), "AnschlKommentar");
		#endregion Validation rules
		
		/// <summary>
		/// Property for AnschlKommentar.
		/// </summary>
		[DBModelAttribute(200)]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_AnschlKommentar", -1, true, true, false, false, false, 200, true)]
		public string AnschlKommentar
		{
			get { return m_AnschlKommentar; }
			set
			{
				bool propertyChanged = false;
				if (value != m_AnschlKommentar)
				{
					SetModified();
					m_AnschlKommentar = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("AnschlKommentar");
				IsyLeitungDO.ruleIsyLeitungAnschlKommentar.IsValid(this);
				if (propertyChanged) NotifyPropertyChanged("AnschlKommentar");
				if (propertyChanged) NotifyPropertyChangedFinished("AnschlKommentar");
			}
		}



		#endregion IsyLeitungDO_AnschlKommentar

		#region IsyLeitungDO_Rueckstausicherung
		
		/// <summary>
		/// Property field for Rueckstausicherung.
		/// </summary>
		protected byte? m_Rueckstausicherung;

		/// <summary>
		/// Property field for Rueckstausicherung.
		/// </summary>
		protected byte? m_RueckstausicherungOld;

		
		/// <summary>
		/// Property for Rueckstausicherung.
		/// </summary>
		[DBModelAttribute("byte")]
		[Description("")]
		[EvdaniaMetaDataAttribute("IsyLeitungDO_Rueckstausicherung", -1, true, true, false, false, false, -1, true)]
		public byte? Rueckstausicherung
		{
			get { return m_Rueckstausicherung; }
			set
			{
				bool propertyChanged = false;
				if (value != m_Rueckstausicherung)
				{
					SetModified();
					m_Rueckstausicherung = value;
					propertyChanged = true;
				}
				if (propertyChanged) NotifyPropertyChangedStarted("Rueckstausicherung");
				if (propertyChanged) NotifyPropertyChanged("Rueckstausicherung");
				if (propertyChanged) NotifyPropertyChangedFinished("Rueckstausicherung");
			}
		}



		#endregion IsyLeitungDO_Rueckstausicherung

		#endregion Attribute

		#region Database

		/// <summary>
		/// With ResultOutput false and ModelOutput true, this object is persisted as model data
		/// into the table that ResultTable names.
		/// </summary>
		protected override bool ResultOutput
		{
			get { return false; }
		}

		protected override bool ModelOutput
		{
			get { return true; }
		}

		protected override string ResultTable
		{
			get { return "IsyLeitung"; }
		}

		private void ExecuteDbCommandResult(DbCommand command)
		{
		}

		/// <summary>
		/// Every parameter name used here must be declared on the command. The values come in three
		/// groups: this class's own fields, the inherited edge fields and the general object
		/// fields. The command is executed at the end, and its return value is not used.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			// own attributes
			command.Parameters["@LeitungsFunktion"].Value = LeitungsFunktion;
			command.Parameters["@Innenschutz"].Value = Innenschutz;
			command.Parameters["@Auskleidung"].Value = Auskleidung;
			command.Parameters["@MaterialAuskleidung"].Value = MaterialAuskleidung;
			command.Parameters["@Nenndruck"].Value = Nenndruck;
			command.Parameters["@Druckverfahren"].Value = Druckverfahren;
			command.Parameters["@AnschlObjekt"].Value = AnschlObjekt;
			// The connection is stored twice: the Id of the referenced object, or DBNull when
			// there is none, and the name in @AnschlObjekt, from which CheckReferences can resolve
			// it again.
			command.Parameters["@AnschlObjektRef"].Value = AnschlObjektRef != null ? AnschlObjektRef.Id : DBNull.Value;
			command.Parameters["@AnschlKantenTyp"].Value = AnschlKantenTyp;
			command.Parameters["@AnschlEntfernung"].Value = AnschlEntfernung;
			command.Parameters["@Anschlussart"].Value = Anschlussart;
			command.Parameters["@AnschlFixierung"].Value = AnschlFixierung;
			command.Parameters["@AnschlKommentar"].Value = AnschlKommentar;
			command.Parameters["@Rueckstausicherung"].Value = Rueckstausicherung;

			// edge attributes
			command.Parameters["@KantenTyp"].Value = KantenTyp;
			command.Parameters["@KnotenZulauf"].Value = KnotenZulauf;
			command.Parameters["@KnotenZulaufRef"].Value = KnotenZulaufRef != null ? KnotenZulaufRef.Id : DBNull.Value;
			command.Parameters["@KnotenAblauf"].Value = KnotenAblauf;
			command.Parameters["@KnotenAblaufRef"].Value = KnotenAblaufRef != null ? KnotenAblaufRef.Id : DBNull.Value;
			command.Parameters["@SohlhoeheZulauf"].Value = SohlhoeheZulauf;
			command.Parameters["@SohlhoeheAblauf"].Value = SohlhoeheAblauf;
			command.Parameters["@Strang"].Value = Strang;
			command.Parameters["@Laenge"].Value = Laenge;
			command.Parameters["@Material"].Value = Material;
			command.Parameters["@Sonderprofil"].Value = this.Sonderprofil;
			command.Parameters["@Profilart"].Value = Profilart;
			command.Parameters["@ProfilID"].Value = ProfilID;
			command.Parameters["@Profilbreite"].Value = Profilbreite;
			command.Parameters["@Profilhoehe"].Value = Profilhoehe;
			command.Parameters["@KnotenZulaufTyp"].Value = KnotenZulaufTyp;
			command.Parameters["@KnotenAblaufTyp"].Value = KnotenAblaufTyp;
			// The geometry is converted to a binary value by BLOBConverter before it is bound.
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);

			// general object attributes
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@AlteObjektbez"].Value = AlteObjektbez;
			command.Parameters["@LISA_GUID"].Value = LISA_GUID;
			command.Parameters["@ReihenfolgeID"].Value = ReihenfolgeID;
			command.Parameters["@Status"].Value = Status;
			command.Parameters["@Baujahr"].Value = Baujahr;
			command.Parameters["@Entwaesserungsart"].Value = Entwaesserungsart;
			command.Parameters["@Strassenschluessel"].Value = Strassenschluessel;
			command.Parameters["@Strassenname"].Value = Strassenname;
			command.Parameters["@Ortsteilschluessel"].Value = Ortsteilschluessel;
			command.Parameters["@Ortsteilname"].Value = Ortsteilname;
			command.Parameters["@LageOberflaeche"].Value = LageOberflaeche;
			command.Parameters["@KommentarLage"].Value = KommentarLage;
			command.Parameters["@UeberschwGebiet"].Value = UeberschwGebiet;
			command.Parameters["@Abwasserart"].Value = Abwasserart;
			command.Parameters["@AbwasserartWGS"].Value = AbwasserartWGS;
			command.Parameters["@GWabstand"].Value = GWabstand;
			command.Parameters["@Wasserschutzzone"].Value = Wasserschutzzone;
			command.Parameters["@Bodenart"].Value = Bodenart;
			command.Parameters["@GeomVorlBez"].Value = GeomVorlBez;
			command.Parameters["@GeoObjektart"].Value = GeoObjektart;
			command.Parameters["@GeoObjekttyp"].Value = GeoObjekttyp;
			command.Parameters["@GeomLageGenKl"].Value = GeomLageGenKl;
			command.Parameters["@GeomHoehenGenKl"].Value = GeomHoehenGenKl;
			command.Parameters["@GeomDtHerk"].Value = GeomDtHerk;
			command.Parameters["@GeomKommentar"].Value = GeomKommentar;
			command.Parameters["@HasGeometriedaten"].Value = HasGeometriedaten;
			command.Parameters["@GeomCRSLage"].Value = GeomCRSLage;
			command.Parameters["@Strassenschluessel1"].Value = Strassenschluessel1;
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			// LastModified is converted through EvdaniaDateTimeConverter, which receives the
			// command along with the value.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, (DateTime?)LastModified);
			// Only commands that declare @Original_Id receive it, and it is set to the current Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;
			command.ExecuteNonQuery();
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// The type argument chooses the path: ResultOutputAttribute goes to the result writer,
			// and any other attribute type goes to the full parameter binding in
			// ExecuteDbCommandStamm.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		/// <summary>
		/// Copies the backing fields directly, without notifications, covering this class's fields
		/// and the inherited edge and object fields. Reference-type fields copy the reference, so
		/// m_GeometryOld points to the same geometry instance. AnschlObjektRef and the
		/// GipsObjectExt values are not snapshotted.
		/// </summary>
		protected override void Copy2Old()
		{
			m_LeitungsFunktionOld = m_LeitungsFunktion;
			m_InnenschutzOld = m_Innenschutz;
			m_AuskleidungOld = m_Auskleidung;
			m_MaterialAuskleidungOld = m_MaterialAuskleidung;
			m_NenndruckOld = m_Nenndruck;
			m_DruckverfahrenOld = m_Druckverfahren;
			m_AnschlObjektOld = m_AnschlObjekt;
			m_AnschlKantenTypOld = m_AnschlKantenTyp;
			m_AnschlEntfernungOld = m_AnschlEntfernung;
			m_AnschlussartOld = m_Anschlussart;
			m_AnschlFixierungOld = m_AnschlFixierung;
			m_AnschlKommentarOld = m_AnschlKommentar;
			m_RueckstausicherungOld = m_Rueckstausicherung;
			m_KnotenZulaufOld = m_KnotenZulauf;
			m_KnotenAblaufOld = m_KnotenAblauf;
			m_SohlhoeheZulaufOld = m_SohlhoeheZulauf;
			m_SohlhoeheAblaufOld = m_SohlhoeheAblauf;
			m_StrangOld = m_Strang;
			m_LaengeOld = m_Laenge;
			m_MaterialOld = m_Material;
			m_SonderprofilOld = m_Sonderprofil;
			m_ProfilartOld = m_Profilart;
			m_ProfilIDOld = m_ProfilID;
			m_ProfilbreiteOld = m_Profilbreite;
			m_ProfilhoeheOld = m_Profilhoehe;
			m_KnotenZulaufTypOld = m_KnotenZulaufTyp;
			m_KnotenAblaufTypOld = m_KnotenAblaufTyp;
			m_GeometryOld = m_Geometry;
			m_TypOld = m_Typ;
			m_AlteObjektbezOld = m_AlteObjektbez;
			m_LISA_GUIDOld = m_LISA_GUID;
			m_ReihenfolgeIDOld = m_ReihenfolgeID;
			m_StatusOld = m_Status;
			m_BaujahrOld = m_Baujahr;
			m_EntwaesserungsartOld = m_Entwaesserungsart;
			m_StrassenschluesselOld = m_Strassenschluessel;
			m_StrassennameOld = m_Strassenname;
			m_OrtsteilschluesselOld = m_Ortsteilschluessel;
			m_OrtsteilnameOld = m_Ortsteilname;
			m_LageOberflaecheOld = m_LageOberflaeche;
			m_KommentarLageOld = m_KommentarLage;
			m_UeberschwGebietOld = m_UeberschwGebiet;
			m_AbwasserartOld = m_Abwasserart;
			m_AbwasserartWGSOld = m_AbwasserartWGS;
			m_GWabstandOld = m_GWabstand;
			m_WasserschutzzoneOld = m_Wasserschutzzone;
			m_BodenartOld = m_Bodenart;
			m_GeomVorlBezOld = m_GeomVorlBez;
			m_GeoObjektartOld = m_GeoObjektart;
			m_GeoObjekttypOld = m_GeoObjekttyp;
			m_GeomLageGenKlOld = m_GeomLageGenKl;
			m_GeomHoehenGenKlOld = m_GeomHoehenGenKl;
			m_GeomDtHerkOld = m_GeomDtHerk;
			m_GeomKommentarOld = m_GeomKommentar;
			m_HasGeometriedatenOld = m_HasGeometriedaten;
			m_GeomCRSLageOld = m_GeomCRSLage;
			m_Strassenschluessel1Old = m_Strassenschluessel1;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		protected override void CopyFromOld()
		{
			// Restores through the public setters, so each value that differs calls SetModified
			// and raises notifications. Restoring AnschlObjekt also resolves the reference again
			// from the name.
			LeitungsFunktion = m_LeitungsFunktionOld;
			Innenschutz = m_InnenschutzOld;
			Auskleidung = m_AuskleidungOld;
			MaterialAuskleidung = m_MaterialAuskleidungOld;
			Nenndruck = m_NenndruckOld;
			Druckverfahren = m_DruckverfahrenOld;
			AnschlObjekt = m_AnschlObjektOld;
			AnschlKantenTyp = m_AnschlKantenTypOld;
			AnschlEntfernung = m_AnschlEntfernungOld;
			Anschlussart = m_AnschlussartOld;
			AnschlFixierung = m_AnschlFixierungOld;
			AnschlKommentar = m_AnschlKommentarOld;
			Rueckstausicherung = m_RueckstausicherungOld;
			KnotenZulauf = m_KnotenZulaufOld;
			KnotenAblauf = m_KnotenAblaufOld;
			SohlhoeheZulauf = m_SohlhoeheZulaufOld;
			SohlhoeheAblauf = m_SohlhoeheAblaufOld;
			Strang = m_StrangOld;
			Laenge = m_LaengeOld;
			Material = m_MaterialOld;
			this.Sonderprofil = m_SonderprofilOld;
			Profilart = m_ProfilartOld;
			ProfilID = m_ProfilIDOld;
			Profilbreite = m_ProfilbreiteOld;
			Profilhoehe = m_ProfilhoeheOld;
			KnotenZulaufTyp = m_KnotenZulaufTypOld;
			KnotenAblaufTyp = m_KnotenAblaufTypOld;
			Geometry = m_GeometryOld;
			Typ = m_TypOld;
			AlteObjektbez = m_AlteObjektbezOld;
			LISA_GUID = m_LISA_GUIDOld;
			ReihenfolgeID = m_ReihenfolgeIDOld;
			Status = m_StatusOld;
			Baujahr = m_BaujahrOld;
			Entwaesserungsart = m_EntwaesserungsartOld;
			Strassenschluessel = m_StrassenschluesselOld;
			Strassenname = m_StrassennameOld;
			Ortsteilschluessel = m_OrtsteilschluesselOld;
			Ortsteilname = m_OrtsteilnameOld;
			LageOberflaeche = m_LageOberflaecheOld;
			KommentarLage = m_KommentarLageOld;
			UeberschwGebiet = m_UeberschwGebietOld;
			Abwasserart = m_AbwasserartOld;
			AbwasserartWGS = m_AbwasserartWGSOld;
			GWabstand = m_GWabstandOld;
			Wasserschutzzone = m_WasserschutzzoneOld;
			Bodenart = m_BodenartOld;
			GeomVorlBez = m_GeomVorlBezOld;
			GeoObjektart = m_GeoObjektartOld;
			GeoObjekttyp = m_GeoObjekttypOld;
			GeomLageGenKl = m_GeomLageGenKlOld;
			GeomHoehenGenKl = m_GeomHoehenGenKlOld;
			GeomDtHerk = m_GeomDtHerkOld;
			GeomKommentar = m_GeomKommentarOld;
			HasGeometriedaten = m_HasGeometriedatenOld;
			GeomCRSLage = m_GeomCRSLageOld;
			Strassenschluessel1 = m_Strassenschluessel1Old;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		#endregion Database

		#region PropertyChanged 
		
		/// <summary>
		/// True until ConnectEvents first runs. After that, calls do nothing unless force is
		/// passed.
		/// </summary>
		private bool connectEvents = true;
		
		/// <summary>
		/// Attaches the same handler to both end nodes and skips a null end. The flag is cleared
		/// either way, so a node assigned later is wired only through InternalPropertyChanged.
		/// </summary>
		private void ConnectEvents(bool force = false)
		{
			if (connectEvents || force)
			{
				if (KnotenZulaufRef != null)
					KnotenZulaufRef.PropertyChanged +=
						KnotenZuAblaufRefOnPropertyChanged;
				if (KnotenAblaufRef != null)
					KnotenAblaufRef.PropertyChanged +=
						KnotenZuAblaufRefOnPropertyChanged;
				connectEvents = false;
			}
		}

		protected override void ValidateCalculation()
		{
			base.ValidateCalculation();
			// The base calculation runs first, then the one-time wiring of the node handlers.
			ConnectEvents();
		}
		
		/// <summary>
		/// When a node reference changes, the handler is attached to the new node, and the previous
		/// node is not detached here. Changes to SohlhoeheZulauf or SohlhoeheAblauf go to
		/// ZuAblaufChanged with the matching end flag. Each branch returns, so one property name
		/// triggers at most one action.
		/// </summary>
		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			
			if (property == "KnotenZulaufRef")
			{
				if (KnotenZulaufRef != null)
					KnotenZulaufRef.PropertyChanged +=
						KnotenZuAblaufRefOnPropertyChanged;
				return;
			}
			if (property == "KnotenAblaufRef")
			{
				if (KnotenAblaufRef != null)
					KnotenAblaufRef.PropertyChanged +=
						KnotenZuAblaufRefOnPropertyChanged;
				return;
			}
			if (property == "SohlhoeheZulauf") 
			{
				ZuAblaufChanged(true);
				return;
			}
			if (property == "SohlhoeheAblauf")
			{
				ZuAblaufChanged(false);
				return;
			}
		}

		
		private void KnotenZuAblaufRefOnPropertyChanged(object sender,
			PropertyChangedEventArgs propertyChangedEventArgs)
		{
			
			// Events from nodes that are no longer either end are ignored. Example: after
			// KnotenZulaufRef has moved from node A to node B, A may still raise events, but
			// neither reference equals A, so the handler returns.
			if (!ReferenceEquals(sender, KnotenZulaufRef) && !ReferenceEquals(sender, KnotenAblaufRef))
				return;
			var item = sender as IsyStammKnotenTypeDO;
			if (item == null)
				return;
			// Only the Rechts and Hoch properties count. The end is chosen by comparing with
			// KnotenZulaufRef, so a node used as both ends is treated as the Zulauf end.
			if ((propertyChangedEventArgs.PropertyName == "Rechts") ||
				(propertyChangedEventArgs.PropertyName == "Hoch"))
			{
				ZuAblaufChanged(ReferenceEquals(KnotenZulaufRef, item));
			}
		}
		
		private void ZuAblaufChanged(bool zulauf)
		{
			// true selects KnotenZulaufRef and false KnotenAblaufRef; either may be null.
			IsyStammKnotenTypeDO item;
			if (zulauf)
				item = KnotenZulaufRef;
			else
				item = KnotenAblaufRef;
		}
		#endregion PropertyChanged
		#region Functions
		
		/// <summary>
		/// setzen der referenzierten Anschlussobjektes
		/// </summary>
		/// <returns></returns>
		public bool SetReferenceAnschlObjekt()
		{
			// Without an AnschlKantenTyp there is no expected object type, so nothing is resolved.
			if (!AnschlKantenTyp.HasValue)
				return true;
			switch (AnschlKantenTyp.Value)
			{
				case KantenTypEnum.Haltung:
					// Looks up a RohrDO by name when the name is not blank and the current
					// reference is missing or not exactly a RohrDO; a subclass counts as a
					// mismatch because the types are compared with GetType. Example: AnschlObjekt
					// "H1" with no reference calls GetByName<RohrDO>("H1"). A hit goes through the
					// AnschlObjektRef setter, and a miss keeps the current reference.
					if (!string.IsNullOrWhiteSpace(AnschlObjekt))
					{
						if (AnschlObjektRef == null || AnschlObjektRef.GetType() != typeof(RohrDO))
						{
							var haltung = evdaniaSystem.GetByName<RohrDO>(AnschlObjekt);
							if (haltung != null)
							{
								AnschlObjektRef = haltung;
							}
						}
					}

					break;
				case KantenTypEnum.Leitung:
					// Same as the Haltung branch, but it looks for an IsyLeitungDO of exactly that
					// type.
					if (!string.IsNullOrWhiteSpace(AnschlObjekt))
					{
						if (AnschlObjektRef == null || AnschlObjektRef.GetType() != typeof(IsyLeitungDO))
						{
							var leitung = evdaniaSystem.GetByName<IsyLeitungDO>(AnschlObjekt);
							if (leitung != null)
							{
								AnschlObjektRef = leitung;
							}
						}
					}
					break;
				default:
					// For any other type value, the type is taken from the reference, but only
					// while the reference's Name still equals AnschlObjekt. Only the exact types
					// IsyLeitungDO and RohrDO are recognised.
					if (AnschlObjektRef != null && AnschlObjekt == AnschlObjektRef.Name)
					{
						if (AnschlObjektRef.GetType() == typeof(IsyLeitungDO))
							AnschlKantenTyp = KantenTypEnum.Leitung;
						else if (AnschlObjektRef.GetType() == typeof(RohrDO))
							AnschlKantenTyp = KantenTypEnum.Haltung;
					}
					break;
			}
			// Always true, so the Error-level condition built on this method never fails; it is
			// used for its side effects.
			return true;
		}

		#region ruleIsyLeitungAnschlObjektRef
		
		/// <summary>
		/// Information-level reference check of the raw field m_AnschlObjektRef against the
		/// AnschlObjekt name, with Optional set. It runs from CheckReferences and the two
		/// connection setters, not from Validate.
		/// </summary>
		public static ValidationRule<IsyLeitungDO> ruleIsyLeitungAnschlObjektRef = new ValidationRule<IsyLeitungDO>(
		(entity) => ruleIsyLeitungAnschlObjektRef.Validate(entity, entity.m_AnschlObjektRef), //Validator
			new CheckElement[] { 
				new CheckReference()
					{Reference = "AnschlObjekt",
					Category = Evdania.Extran.Data.DataObjects.IsyStammKanteTypeDO.IsyLtgStandardCategory,
					Typ = EvdaniaBasestructuresEnums.ValidationType.Information, Optional=true, ErrorNumber=""}
}, "ruleIsyLeitungAnschlObjektRef".GetHashCode(), "AnschlObjekt");
	
		#endregion Validation rules

		#region funktions
		
		public bool CheckAnschlKantenTypRef()
		{
			bool res = false;
			// No reference means nothing to check, so the result is true. An IsyLeitungDO,
			// subclasses included since `is` is used, sets Leitung, and an exact RohrDO sets
			// Haltung. Any other type returns false, which triggers the warning. AnschlKantenTyp
			// is written through its setter, so the object is flagged only when the value changes.
			if (AnschlObjektRef == null)
				return true;
			if (AnschlObjektRef is IsyLeitungDO)
			{
				AnschlKantenTyp = KantenTypEnum.Leitung;
				res = true;
			}
			else if (AnschlObjektRef.GetType() == typeof (RohrDO))
			{
				AnschlKantenTyp = KantenTypEnum.Haltung;
				res = true;
			}
			return res;
		}
		#endregion funktions

		#endregion funktions

		#region IGipsObjectExt

		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		public override string GetGipsProperty(string content)
		{
			// The keys are lower-case and matched exactly; unknown keys fall through to
			// reflection. result starts as an empty string, so keys without data return "". "name"
			// and "kommentar" return the stored value as it is, null included.
			string result = "";
			switch (content)
			{
				case "name":
					result = Name;
					break;
				case "kommentar":
					result = Kommentar;
					break;
				case "laenge":
					if (Laenge==null)
						break;
					// Two decimals, formatted with the nfiNetzplan format info. Example: 12.5
					// becomes "12.50", with that format's decimal separator.
					result = Laenge.Value.ToString("0.00", nfiNetzplan);
					break;
				case "nennweite":
					// Examples: width 300 and height 200 give "300/200", height 200 alone gives
					// "200", and a width without a height gives "".
					if (Profilbreite!=null && Profilhoehe!=null)
						result = Profilbreite.Value.ToString("0") + "/" + Profilhoehe.Value.ToString("0");
					else if (Profilhoehe!=null)
						result = Profilhoehe.Value.ToString("0");
					break;
				case "material":
					if (String.IsNullOrWhiteSpace(Material))
						break;
					result = Material;
					break;
				
					
				default:
					// Reflection verwenden
					PropertyInfo propertyInfo = GetType().GetProperty(content);
					if (propertyInfo != null)
					{
						result = propertyInfo.GetValue(this, null)?.ToString() ?? "";
					}
					break;
			}
			return result;
		}

		
		#endregion IGipsObjectExt

		#region SetStandardValues

		public override void SetStandardValues()
		{
			// The defaults go through the setters, so they flag the object as modified and notify
			// only where they differ from the current values.
			LeitungsFunktion = LeitungsFunktionConst.Leitung;			
			Profilart = ProfilArt.Kreis;			
		}

		#endregion SetStandardValues
	}
}
