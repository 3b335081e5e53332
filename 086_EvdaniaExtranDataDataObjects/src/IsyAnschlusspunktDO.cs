/*
 * Holds a connection-point node (a specialisation of IsyStammKnotenTypeDO) with its GIPS display
 * extension, its own Punktkennung and Uebergabepunkt columns, and the master-data write for the
 * whole row. The GIPS extension properties read from a shared GipsObjectExt.StandardObjekt until
 * the first write, which swaps in an instance owned by this object; FillExtensionsFromDB and
 * SetGipsObjectExt replace that instance and keep the Extensions list in step. Copy2Old snapshots
 * every mapped field into the ...Old fields, and CopyFromOld writes them back through the public
 * setters, so restoring raises the usual change events and validation. ExecuteDbCommand routes
 * master-data commands to ExecuteDbCommandStamm, which fills the named parameters and runs the
 * command; the result-output route does nothing. GetGipsProperty resolves placeholder keys to
 * display text, falling back to reflection on this object's public properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using NetTopologySuite.Geometries;
using System.Reflection;

using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;

namespace Evdania.Extran.Data.DataObjects
{
	#region Definition Code IsyAnschlusspunktDO

	/// <summary>
	/// 
	/// IsyAnschlusspunkt
	/// 
	/// </summary>
	[Serializable()]
	[Description("")]
	[DBModel("IsyAnschlusspunkt", true)]
	public class IsyAnschlusspunktDO : IsyStammKnotenTypeDO, IGipsObjectExt, IExtendedObject
	{
		#region extensions included in this class

		//new GipsObject
		protected GipsObjectExt m_GipsObjectExt;
		/// <summary>
		/// Reading never creates an own extension or marks the object modified; the getter falls
		/// back to the shared default. Only the setter attaches a GipsObjectExt bound to this
		/// object, and only when the value actually differs does it call SetModified and store it.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
		public System.Nullable<long> GipsObjectExt_Handle
		{
			get
			{
				if (m_GipsObjectExt==null)
				{
					// Caching the shared default here means the setter's reference check against
					// StandardObjekt must still treat this field as "no own extension yet".
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Handle;
			}
			set
			{
				// Writing into StandardObjekt would change the value every object still pointing
				// at the shared default sees, so a fresh extension is created first whenever the
				// field is null or is that default.
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.Handle != value)
				{
					// SetModified runs before the new value is stored, and is skipped entirely
					// when the assigned value equals the current one.
					SetModified();
					m_GipsObjectExt.Handle = value;
					// Change events for the extension fields are raised only when the system is
					// known to be GIPS. When EvdaniaSystem is null, no event is raised.
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_Handle");
				}
			}
		}
		/// <summary>
		/// Name der Konfiguration zur Darstellung in GIPS
		/// </summary>
		[Description("Name der Konfiguration zur Darstellung in GIPS")]
		[EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
		public string GipsObjectExt_Configuration
		{
			// Read-only here: there is no setter, so the configuration name only changes through
			// the extension itself, e.g. via ConfigurationId or ConfigurationObj.
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Configuration;
			}
		}
		/// <summary>
		/// Auslöser zum Redraw im Manager
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true,false, false, false, -1, true)]
		public bool GipsObjectExt_Redraw
		{
			// Same lazy pattern as GipsObjectExt_Handle; reads return the default's Redraw flag
			// until a write gives this object its own extension.
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.Redraw;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.Redraw != value)
				{
					SetModified();
					m_GipsObjectExt.Redraw = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_Redraw");
				}
			}
		}
		/// <summary>
		/// Nullable comparison in the setter means a change from null to a value, or back, counts
		/// as a change and marks the object modified.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
		public System.Nullable<int> GipsObjectExt_ConfigurationId
		{
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ConfigurationId;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ConfigurationId != value)
				{
					SetModified();
					m_GipsObjectExt.ConfigurationId = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
				}
			}
		}
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
		public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
		{
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ConfigurationObj;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				// Unlike most extension setters, this one does not call SetModified, so assigning
				// a different configuration object alone does not mark the data object modified.
				if (m_GipsObjectExt.ConfigurationObj != value)
				{
					m_GipsObjectExt.ConfigurationObj = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
				}
			}
		}
		/// <summary>
		/// z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex
		/// </summary>
		[Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
		[EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
		public System.Nullable<short> GipsObjectExt_ColorIndex
		{
			// Same lazy pattern: reads come from the shared default until the first differing
			// write creates this object's own extension.
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ColorIndex;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ColorIndex != value)
				{
					SetModified();
					m_GipsObjectExt.ColorIndex = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_ColorIndex");
				}
			}
		}
		/// <summary>
		/// Zusatz-Info
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
		public bool GipsObjectExt_ZusatzInfo
		{
			// A plain bool, so the setter only reacts to a true/false flip after the own extension
			// exists.
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ZusatzInfo;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ZusatzInfo != value)
				{
					SetModified();
					m_GipsObjectExt.ZusatzInfo = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
				}
			}
		}
		/// <summary>
		/// String comparison is by value, so assigning an equal string leaves the object unmodified
		/// and raises no event.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
		public string GipsObjectExt_ZusatzInfo2
		{
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.ZusatzInfo2;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.ZusatzInfo2 != value)
				{
					SetModified();
					m_GipsObjectExt.ZusatzInfo2 = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
				}
			}
		}
		/// <summary>
		/// As with ConfigurationObj, the setter stores a new value without calling SetModified.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
		public System.Nullable<long> GipsObjectExt_LastHandle
		{
			get
			{
				if (m_GipsObjectExt==null)
				{
					m_GipsObjectExt = GipsObjectExt.StandardObjekt;
				}
				return m_GipsObjectExt.LastHandle;
			}
			set
			{
				if ((m_GipsObjectExt == null)||(m_GipsObjectExt == GipsObjectExt.StandardObjekt))
				{
					m_GipsObjectExt = new GipsObjectExt(this);
				}
				if (m_GipsObjectExt.LastHandle != value)
				{
					m_GipsObjectExt.LastHandle = value;
					if (EvdaniaSystem?.IsGips ?? false )
						NotifyPropertyChanged("GipsObjectExt_LastHandle");
				}
			}
		}
		#endregion

		#region FillExtensionsFromDB
		/// <summary>
		/// Alle im DataObject enthaltenen Extensions setzen
		/// </summary>
		/// <param name="myExtTables">Alle relevanten DataBase Informationen</param>
		public override void FillExtensionsFromDB(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<int, System.Data.DataRow>> myExtTables)
		{
			// Alle Extensions aus der Basis (BusinessEntity) aktualisieren, damit auch die
			// erbenden Businessentitys alle IExtension aktualsieren
			base.FillExtensionsFromDB(myExtTables);
			
			#region from extension GipsObjectExt
			// GipsObjectExt
			if (myExtTables.ContainsKey ("GipsObjectExt") 
			   && myExtTables["GipsObjectExt"].ContainsKey(Id))
			{
				// Reached only when the GipsObjectExt table is present and holds a row keyed by
				// this object's Id; otherwise the current extension is left untouched.
				var extRow = myExtTables["GipsObjectExt"][Id];
				// The previous extension is taken out of Extensions before being replaced, so the
				// list does not keep the superseded instance.
				if (m_GipsObjectExt!=null)
				{
					Extensions.Remove(m_GipsObjectExt);
				}
				m_GipsObjectExt = new GipsObjectExt(this);
				// A null entry for this Id still leaves a fresh extension bound to this object,
				// just without values read from the row.
				if (extRow != null) 
				{
					m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(extRow);
				}
			}
			#endregion
			
		}
		#endregion

		#region SetExtensions
		/// <summary>
		/// Bindet eine neue Extension an das Objekt und löst entsprechende Events aus.
		/// </summary>
		/// <param name="ext">Instanz der neuen Extension</param>
		public void SetGipsObjectExt(GipsObjectExt ext)
		{
			// The current extension is removed only if it is actually in the list, then the new
			// one is added only if absent, so passing the already attached instance leaves exactly
			// one entry.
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

		#endregion

		/// <summary>
		/// The number comes from the static GIPSNO field, so every instance reports the same value.
		/// </summary>
		public override short GipsNo
		{
			get { return GIPSNO; }
		}

		public static short GIPSNO = 18;

		/// <summary>
		/// Constant 0 for every instance.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}

		#region Attribute Part

		#region Attribute(s) mapped directly to database fields
		// string
		protected string m_Punktkennung;
		protected string m_PunktkennungOld;

		/// <summary>
		/// The rule validates Punktkennung through a single error-level condition;
		/// CheckPunktkennung always returns true, so this rule never reports an error and instead
		/// fills in a default for blank values.
		/// </summary>
		public static ValidationRule<IsyAnschlusspunktDO> ruleIsyAnschlusspunktPunktkennung = new ValidationRule<IsyAnschlusspunktDO>(
			entity => ruleIsyAnschlusspunktPunktkennung.Validate<string>(entity, entity.Punktkennung),
			new CheckElement[]
			{
				new CheckCondition<IsyAnschlusspunktDO>
				{
					// Evaluating this condition can assign Punktkennung, so it has a side effect
					// as well as a result.
					Condition = Me => Me.CheckPunktkennung(),
					Message = "Me.CheckPunktkennung()",
					Typ = ValidationType.Error
				}
			},
			"ruleIsyAnschlusspunktPunktkennung".GetHashCode(), "Punktkennung");

		[DBModel("string")]
		[EvdaniaMetaData("IsyAnschlusspunktDO_Punktkennung", -1, false, true, false, false, false, -1, true)]
		[Description("")]
		public string Punktkennung
		{
			get
			{
				return m_Punktkennung;
			}
			set
			{
				// The flag records whether the value changed; the Started/Changed/Finished events
				// fire only then, while the rule below runs on every assignment, even of an equal
				// value.
				bool _error_switched = false;
				if (value != m_Punktkennung)
				{
					SetModified();
					m_Punktkennung = value;
					_error_switched = true;
				}
				if (_error_switched) NotifyPropertyChangedStarted("Punktkennung");
				// Trace for "  ": it differs from the stored value, so it is stored and Started is
				// raised; the rule then calls CheckPunktkennung, which assigns "AP" through this
				// setter, raising that nested assignment's own events; the inner rule run sees
				// "AP" and stops. The outer Changed/Finished then fire with the value already
				// "AP".
				ruleIsyAnschlusspunktPunktkennung.IsValid(this);
				if (_error_switched)
				{
					NotifyPropertyChanged("Punktkennung");
					NotifyPropertyChangedFinished("Punktkennung");
				}
			}
		}
		
		#endregion
		#region Attribute(s) not mapped to database fields
		/// <summary>
		/// Letzte vier Zeichen der Objektbezeichnung
		/// </summary>
		[Description("Letzte vier Zeichen der Objektbezeichnung")]
		[EvdaniaMetaData("IsyAnschlusspunktDO_KurzerName", -1, false, true, false, true, false, -1, true)]
		public string KurzerName
		{
			// Computed on every read from the current name; nothing is stored.
			get {
				return CalcKurzerName();
			}
		}
		#endregion
		
		// bool?
		protected bool? m_Uebergabepunkt;
		protected bool? m_UebergabepunktOld;
		/// <summary>
		/// No validation rule is attached, so this setter only raises the three change events when
		/// the nullable value differs.
		/// </summary>
		[DBModel("bool")]
		[EvdaniaMetaData("IsyAnschlusspunktDO_Uebergabepunkt", -1, true, true, false, false, false, -1, true)]
		[Description("")]
		public bool? Uebergabepunkt
		{
			get
			{
				return m_Uebergabepunkt;
			}
			set
			{
				bool _error_switched = false;
				if (value != m_Uebergabepunkt)
				{
					SetModified();
					m_Uebergabepunkt = value;
					_error_switched = true;
				}
				if (_error_switched) NotifyPropertyChangedStarted("Uebergabepunkt");
				if (_error_switched)
				{
					NotifyPropertyChanged("Uebergabepunkt");
					NotifyPropertyChangedFinished("Uebergabepunkt");
				}
			}
		}
		#endregion

		#region Ergebnisausgabe

		/// <summary>
		/// False, denn IsyAnschlusspunktDO gibt keine Ergebnisse aus.
		/// </summary>
		protected override bool ResultOutput { get { return false; } }

		/// <summary>
		/// Ergebnisausgabe nicht vorgesehen.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
		}

		#endregion

		#region Stammdatenausgabe

		/// <summary>
		/// True, denn IsyAnschlusspunktDO hat Stammdaten. 
		/// </summary>
		protected override bool ModelOutput { get { return true; } }

		/// <summary>
		/// Table in der die Basisdaten/Stammdaten ausgegeben werden sollen
		/// </summary>
		protected override string ResultTable
		{
			// Same table name as the class's DBModel attribute.
			get { return "IsyAnschlusspunkt"; }
		}

        #region Write to DB

		/// <summary>
		/// Ausgabe der Stammdaten in die Datenbank
		/// </summary>
		/// <param name="command">der fertige und parametrisierte DbCommand</param>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		    // Every parameter is looked up by name, so the command must declare each of these
		    // names; most values come from properties inherited from the base types.
		    command.Parameters["@Punktkennung"].Value = Punktkennung;
		    command.Parameters["@Uebergabepunkt"].Value = Uebergabepunkt;
		    command.Parameters["@Rechts"].Value = Rechts;
		    command.Parameters["@Hoch"].Value = Hoch;
		    command.Parameters["@Hoehe"].Value = Hoehe;
		    command.Parameters["@Strang"].Value = Strang;
		    // The geometry is written as a binary blob produced by BLOBConverter rather than as a
		    // spatial value.
		    command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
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
		    // The converter receives the command, so the stored date representation can depend on
		    // the command it is written with.
		    command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
		    // Set only when the command declares this parameter, so the same method fills commands
		    // with and without an original-key parameter.
		    if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
		    command.ExecuteNonQuery();
		}
		
		/// <summary>
		/// Merkt den Anfangszustand der Attribute in XXXOld.
		/// </summary>
		protected override void Copy2Old()
		{
		    // Fields are copied directly, so taking the snapshot raises no events and does not
		    // mark the object modified; Id and LastModified are not part of it.
		    m_PunktkennungOld = m_Punktkennung;
		    m_UebergabepunktOld = m_Uebergabepunkt;
		    m_RechtsOld = m_Rechts;
		    m_HochOld = m_Hoch;
		    m_HoeheOld = m_Hoehe;
		    m_StrangOld = m_Strang;
		    // Geometry is a reference type, so the snapshot shares the same Geometry object and
		    // changes made inside that object are not kept apart.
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


		/// <summary>
		/// Übernimmt die ersuchten Anfangszustand der Attribute in XXXOld.
		/// </summary>
		protected override void CopyFromOld()
		{
		    // Restoring goes through the public setters, so each differing value marks the object
		    // modified and raises change events; a blank saved Punktkennung comes back as "AP"
		    // through its rule.
		    Punktkennung = m_PunktkennungOld;
		    Uebergabepunkt = m_UebergabepunktOld;
		    Rechts = m_RechtsOld;
		    Hoch = m_HochOld;
		    Hoehe = m_HoeheOld;
		    Strang = m_StrangOld;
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



		#endregion

		// Ausgabe der Stammdaten in die Datenbank
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
		    // Ergebnisausgabe
		    if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
		    {
		        // Chosen when the generic argument is ResultOutputAttribute; any other attribute
		        // type goes to the master-data write, and the result write is empty.
		        ExecuteDbCommandResult(command);
		    }
		    else
		    {
		        // Stammdatenausgabe
		        ExecuteDbCommandStamm(command);
		    }
		}
		#endregion
		#region Validation

		/// <summary>
		/// Validiert das parent-child Modell incl Unterklassen. Wirft Exception mit Liste aller gefundenen  Validationsfehler
		/// </summary>
		public override bool Validate()
		{
			// Using &= rather than && means the Punktkennung rule still runs when the base
			// validation fails, so all rule checks are evaluated; since that rule always passes,
			// the result equals the base result.
			bool _localResult = true;
			_localResult &= base.Validate(); // IsyStammKnotenTypeDO
			_localResult &= ruleIsyAnschlusspunktPunktkennung.IsValid(this);
			return _localResult;
		}
		
		
		/// <summary>
		/// Knoten Typ bestimmen
		/// </summary> 
		protected override byte? CalcKnotenTyp()
		{
			// Constant 1 for every instance, regardless of its data.
			return 1;
		}
		/// <summary>
		/// Koordinaten setzen, gleichzeitig die Geometry der Klasse setzen etc.
		/// </summary>
		/// <param name="xCoord">x-Koordinate</param>
		/// <param name="yCoord">y-Koordinate</param>
		/// <param name="zCoord">z-Koordinate</param>
		public override void SetCoordinates(double? xCoord, double? yCoord, double? zCoord)
		{
			// A missing system counts as validation enabled; when the system exists with
			// DoValidation false, the call is ignored entirely and no Position event is raised.
			if (evdaniaSystem?.DoValidation??true)
			{
				base.SetCoordinates(xCoord, yCoord, zCoord);
				NotifyPropertyChanged("Position");
			}
		}
		#endregion

		#region HELPS

		/// <summary>
		/// Prüfen ob Punktkennung belegt ist
		/// </summary>
		public bool CheckPunktkennung()
		{
			// Blank, empty or whitespace-only values are replaced by "AP" through the setter,
			// which re-enters the rule once; the method returns true in every case.
			if (string.IsNullOrWhiteSpace(Punktkennung))
				Punktkennung = "AP";
			return true;
		}

		/// <summary>
		/// KurzerName als string berechnen
		/// </summary>
		public string CalcKurzerName()
		{
			// Works on the m_Name field: "SW12345" (7 characters) gives Substring(3) = "2345"; a
			// name of four or fewer characters, null, or whitespace only is returned unchanged.
			if (!string.IsNullOrWhiteSpace(m_Name) && m_Name.Length > 4)
			{
				return m_Name.Substring(m_Name.Length - 4);
			}
			else
			{
				return m_Name;
			}
		}

		/// <summary>
		/// Setzt Standardwerte
		/// </summary>
		public override void SetStandardValues()
		{
			// Punktkennung is set through its setter, so the default "AP" also runs the
			// Punktkennung rule and raises change events.
			Status = 0;
			Wasserschutzzone = 0;

			Punktkennung = "AP";
			Status = 0;
			Wasserschutzzone = 0;
		}
		#endregion
		#region GipsProperties
		/// <summary>
		/// Blendende Texte liefern
		/// property: teil innerhalb von []
		/// <para> </para>
		/// Kennungen
		/// <para>[name]</para>
		/// <para>[kname]: Kurzname</para>
		/// <para>[hoehe2]: Betriebssohle</para>
		/// </summary>
		public override string GetGipsProperty(string content)
		{
			// Keys name, kommentar and kname map to fixed values and hoehe2 yields an empty
			// string; content must not be null, because a null key reaches GetProperty in the
			// default branch.
			string msg = "";
			switch (content)
			{
				// Returns Name as is, so a null name gives null here, whereas the reflection
				// branch turns null into an empty string.
				case "name": msg = Name;break;
				case "kommentar": msg = Kommentar;break;
				case "kname": msg = CalcKurzerName(); break;
				case "hoehe2":  break;
				default: 
					//Alle properties des Objekts checken
					PropertyInfo myProperty = GetType().GetProperty(content);
					if (myProperty!= null)
					{
						// The value is rendered with ToString, and a null value becomes an empty
						// string.
						msg = myProperty.GetValue(this, null)?.ToString() ?? "";
					}
					break;
			}
			return msg;
		}
		#endregion
		#region Georeferenzdaten vorhanden

		/// <summary>
		/// Geometriedaten prüfen und ggf. hinzufügen
		/// </summary>
		public void CheckAddGeometriedaten()
		{
		}
		#endregion
	}

	#endregion

}
