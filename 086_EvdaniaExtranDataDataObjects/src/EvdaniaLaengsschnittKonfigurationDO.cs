/*
 * Keeps one named record of drawing settings (hatch colours and patterns, text sizes, line colours
 * and line types, display switches) as change-tracked properties that can be written to the
 * database and rolled back. GetConfiguration finds that record by the fixed name "Configuration"
 * and creates it if none is found. Each property setter acts only on a real change: it calls
 * SetModified, stores the value and raises a started/changed/finished notification triple.
 * Copy2Old takes a snapshot of every backing field into its Old twin, and CopyFromOld writes that
 * snapshot back through the setters, so a snapshot must exist before a rollback means anything.
 * ExecuteDbCommand sends writes either to ExecuteDbCommandStamm, which fills named DbCommand
 * parameters from the properties and executes the command, or to the result-side writer.
 */
using Evdania.Business.Framework;
using System;
using System.ComponentModel;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The table name given to the class-level DBModel attribute is the same literal that
    /// ResultTable returns, so keep the two equal when renaming. Because the class is Serializable,
    /// a serialized instance carries both its live fields and its Old twins, so a copy also keeps
    /// any pending rollback snapshot.
    /// </summary>
    [Serializable]
	[Description("Beschreibung neue Klasse")]
    [Evdania.Extran.Database.DBModel("EvdaniaLaengsschnittKonfiguration", true)]
    public class EvdaniaLaengsschnittKonfigurationDO : EvdaniaObjektDO
    {
        /// <summary>
        /// A static readonly member is initialised once per type and shared by all instances. Being
        /// static, it belongs to no record: ExecuteDbCommandStamm writes no parameter for it and
        /// Copy2Old does not include it in the snapshot.
        /// </summary>
        public static readonly string DefaultGraphLinienTyp = "...";
        /// <summary>
        /// It is declared short like the nullable colour-index fields below, so it can be compared
        /// with them or assigned to them without a cast.
        /// </summary>
        public static readonly short DefaultColorIndex = 256;
        /// <summary>
        /// Every setting is stored as a pair: the live backing field that its property reads and
        /// writes, and an Old twin that only Copy2Old writes and only CopyFromOld reads. Old twins
        /// have no initializer, so until the first Copy2Old they hold null, false, zero or enum
        /// value 0 instead of the start values of their live fields.
        /// </summary>
        protected string m_SchriftbandEintraege;
        protected string m_SchriftbandEintraegeOld;
        /// <summary>
        /// The live field starts true but its Old twin starts false. A CopyFromOld before any
        /// Copy2Old would therefore switch it off, call SetModified and raise its notifications.
        /// </summary>
        protected bool m_SchriftbandLangeBez = true;
        protected bool m_SchriftbandLangeBezOld;
        protected bool m_LegendNurVerwProfile;
        protected bool m_LegendNurVerwProfileOld;
        /// <summary>
        /// The RGB form and the index form of a hatch colour are separate nullable fields. Setting
        /// one never updates the other, and nothing in this class keeps them in step.
        /// </summary>
        protected int? m_SchraffFarbeProfilRGB = 16711935;
        protected int? m_SchraffFarbeProfilRGBOld;
        /// <summary>
        /// The index has its own start value, independent of the RGB start value above it.
        /// </summary>
        protected short? m_SchraffFarbeProfilIdx = 6;
        protected short? m_SchraffFarbeProfilIdxOld;
        protected int? m_SchraffFarbeGLRGB = 255;
        protected int? m_SchraffFarbeGLRGBOld;
        protected short? m_SchraffFarbeGLIdx = 5;
        protected short? m_SchraffFarbeGLIdxOld;
        /// <summary>
        /// Unlike the profile and GL colours, the text-band colour fields have no initializer, so a
        /// fresh object has both forms set to null.
        /// </summary>
        protected int? m_SchraffFarbeSchriftRGB;
        protected int? m_SchraffFarbeSchriftRGBOld;
	protected short? m_SchraffFarbeSchriftIdx;
	protected short? m_SchraffFarbeSchriftIdxOld;
	protected bool m_ZeichneAnschlusskr;
	protected bool m_ZeichneAnschlusskrOld;
	/// <summary>
	/// The numeric factors start at 20, 1.5 and 1.0. No setter checks ranges, so zero or negative
	/// values are stored and written to the database as given.
	/// </summary>
	protected double m_Hoehenfaktor = 20;
	protected double m_HoehenfaktorOld;
	protected double m_Texthoehe = 1.5;
	protected double m_TexthoeheOld;
	protected double m_TextbreitenFaktor = 1.0;
	protected double m_TextbreitenFaktorOld;
	protected bool m_KurzeWasserstMarken;
	protected bool m_KurzeWasserstMarkenOld;
	protected bool m_UseRohrSimLaenge;
	protected bool m_UseRohrSimLaengeOld;
	protected bool m_UseDEM;
	protected bool m_UseDEMOld;
	protected bool m_ShowAnschlSohle;
	protected bool m_ShowAnschlSohleOld;
	protected bool m_ShowAnschlProfil;
	protected bool m_ShowAnschlProfilOld;
	protected bool m_ShowAnschlDurchm;
	protected bool m_ShowAnschlDurchmOld;
	protected double m_AnschlFaktor = 1.0;
	protected double m_AnschlFaktorOld;
	/// <summary>
	/// Both length defaults are plain doubles. Only the Unit attributes on their properties mark
	/// them as metres; the fields themselves carry no unit.
	/// </summary>
	protected double m_DefaultLaengeSBW = 25;
	protected double m_DefaultLaengeSBWOld;
	protected double m_LaengeTextVersteckt = 15;
	protected double m_LaengeTextVerstecktOld;
	/// <summary>
	/// Starts as the font name Arial; its Old twin starts null.
	/// </summary>
	protected string m_Schriftart = "Arial";
	protected string m_SchriftartOld;
	/// <summary>
	/// Of the three hatch switches, the text-band and profile switches start on and the GL switch
	/// starts off.
	/// </summary>
	protected bool m_SchraffSchriftband = true;
	protected bool m_SchraffSchriftbandOld;
	protected bool m_SchraffGL;
	protected bool m_SchraffGLOld;
	protected bool m_SchraffProfil = true;
	protected bool m_SchraffProfilOld;
	/// <summary>
	/// Percent values start at 50. Nothing clamps them, so 150 or -10 would be stored unchanged.
	/// </summary>
	protected int m_SchraffSchriftbandAlphaPcnt = 50;
	protected int m_SchraffSchriftbandAlphaPcntOld;
	protected int m_SchraffGLAlphaPcnt = 50;
	protected int m_SchraffGLAlphaPcntOld;
	protected int m_SchraffProfilAlphaPcnt = 50;
	protected int m_SchraffProfilAlphaPcntOld;
	protected bool m_SchraffProfilUseElemColor = true;
	protected bool m_SchraffProfilUseElemColorOld;
	protected bool m_SchraffWasserstandUseGLColor = true;
	protected bool m_SchraffWasserstandUseGLColorOld;
	/// <summary>
	/// Enum fields without an initializer hold the enum's zero value, whether or not that value has
	/// a named member.
	/// </summary>
	protected EEvdaniaLaengsschnittSchraffurTyp m_SchraffProfilPattern;
	protected EEvdaniaLaengsschnittSchraffurTyp m_SchraffProfilPatternOld;
	protected EEvdaniaLaengsschnittSchraffurTyp m_SchraffGLPattern;
	protected EEvdaniaLaengsschnittSchraffurTyp m_SchraffGLPatternOld;
	/// <summary>
	/// Line colours are non-nullable ints with fixed start values, unlike the nullable hatch
	/// colours, so their database parameter never receives null.
	/// </summary>
	protected int m_RL1Farbe = 65535;
	protected int m_RL1FarbeOld;
	protected int m_RL2Farbe = 48384;
	protected int m_RL2FarbeOld;
	protected int m_RL3Farbe = 16776960;
	protected int m_RL3FarbeOld;
	protected int m_RL4Farbe = 4276545;
	protected int m_RL4FarbeOld;
	protected int m_RLTWFarbe = 8462080;
	protected int m_RLTWFarbeOld;
	/// <summary>
	/// Line types cover the same slots (RL1 to RL4 and RLTW) as the colours above, and all start at
	/// enum value 0.
	/// </summary>
	protected EEvdaniaLaengsschnittLinientyp m_RL1LineType;
	protected EEvdaniaLaengsschnittLinientyp m_RL1LineTypeOld;
	protected EEvdaniaLaengsschnittLinientyp m_RL2LineType;
	protected EEvdaniaLaengsschnittLinientyp m_RL2LineTypeOld;
	protected EEvdaniaLaengsschnittLinientyp m_RL3LineType;
	protected EEvdaniaLaengsschnittLinientyp m_RL3LineTypeOld;
	protected EEvdaniaLaengsschnittLinientyp m_RL4LineType;
	protected EEvdaniaLaengsschnittLinientyp m_RL4LineTypeOld;
	protected EEvdaniaLaengsschnittLinientyp m_RLTWLineType;
	protected EEvdaniaLaengsschnittLinientyp m_RLTWLineTypeOld;





	#region Konstruktoren:

	/// <summary>
	/// Standardkonstruktor EvdaniaLaengsschnittKonfigurationDO.
	/// </summary>
	public EvdaniaLaengsschnittKonfigurationDO() : base() {}

	#endregion


	#region public Methoden

	/// <summary>
	/// Returns 0 for every instance of this class.
	/// </summary>
	public override int GetHelpId() { return 0;}

	#endregion


	/// <summary>
	/// Returns the shared settings record of the given system, creating it on first use. Later
	/// changes to its properties go through the usual change-tracked setters.
	/// </summary>
	public static EvdaniaLaengsschnittKonfigurationDO GetConfiguration(EvdaniaSystem evdaniaSystem)
    {
        // The lookup uses a fixed name. If a record is found, it is returned as it is, with none
        // of its stored values changed.
        var config = evdaniaSystem.GetByName<EvdaniaLaengsschnittKonfigurationDO>("Configuration");

        // The create branch runs only when the lookup finds nothing.
        if (config == null)
        {
            // The new object comes from the system's CreateEntity rather than from the constructor
            // called directly here.
            config = evdaniaSystem.CreateEntity<EvdaniaLaengsschnittKonfigurationDO>();
            // The name is set through the base Name property, so the new object is flagged and
            // notified like any other change. The literal must stay identical to the one used in
            // the lookup above, or the next call would not find this record.
            config.Name = "Configuration";
        }

        // Returns either the record that was found or the newly named one.
        return config;
	}


	#region Properties

	/// <summary>
	/// Liste getrennt durch ; der W-Wert-Namen im Schriftband
	/// </summary>
	[Evdania.Extran.Database.DBModel(1024)]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchriftbandEintraege", -1, false, true, false, false, false, 1024, true)]
	public string SchriftbandEintraege
	{
		// The getter returns the live field and never reads the Old twin, so a snapshot stays
		// invisible until CopyFromOld runs.
		get 
		{ 
			return m_SchriftbandEintraege;
		}
		set
		{
			// The flag is set only inside the change branch. Assigning the current value therefore
			// leaves the object unflagged and raises no notification.
			bool oldvalueChanged = false;
            // String != compares contents ordinally and case-sensitively. Replacing "A;B" with
            // "a;b" counts as a change, while assigning an equal string built elsewhere does not.
            if (value != m_SchriftbandEintraege)
            {
                // SetModified runs while the field still holds the previous value; the new value
                // is stored only afterwards.
                SetModified();
				m_SchriftbandEintraege = value;
				oldvalueChanged = true;
			}
			// The three notifications always come in the order started, changed, finished, and all
			// three run after the field already holds the new value.
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchriftbandEintraege");
			if (oldvalueChanged) NotifyPropertyChanged("SchriftbandEintraege");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchriftbandEintraege");
		}
	}

	/// <summary>
	/// This follows the same compare, flag and notify pattern. Toggling it twice ends on the
	/// original value, but SetModified has still been called twice.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchriftbandLangeBez", -1, false, true, false, false, false, -1, true)]
	public bool SchriftbandLangeBez
	{
		get 
		{ 
			return m_SchriftbandLangeBez;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchriftbandLangeBez)
            {
                SetModified();
				m_SchriftbandLangeBez = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchriftbandLangeBez");
			if (oldvalueChanged) NotifyPropertyChanged("SchriftbandLangeBez");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchriftbandLangeBez");
		}
	}

	/// <summary>
	/// Starts false, like its Old twin, so assigning false on a fresh object does nothing.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("Legende: Nur im Längsschnitt-Pfad vorkommende Profile zeigen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_LegendNurVerwProfile", -1, false, true, false, false, false, -1, true)]
	public bool LegendNurVerwProfile
	{
		get 
		{ 
			return m_LegendNurVerwProfile;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_LegendNurVerwProfile)
            {
                SetModified();
				m_LegendNurVerwProfile = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("LegendNurVerwProfile");
			if (oldvalueChanged) NotifyPropertyChanged("LegendNurVerwProfile");
			if (oldvalueChanged) NotifyPropertyChangedFinished("LegendNurVerwProfile");
		}
	}

	/// <summary>
	/// The nullable comparison is lifted: null against null is equal and does nothing, while null
	/// against any number is a change. Clearing the colour by assigning null therefore calls
	/// SetModified and notifies.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("Schraffurfarbe Haltungs-Profil als RGB-Wert")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilRGB", -1, true, true, false, false, false, -1, true)]
	public int? SchraffFarbeProfilRGB
	{
		get 
		{ 
			return m_SchraffFarbeProfilRGB;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeProfilRGB)
            {
                SetModified();
				m_SchraffFarbeProfilRGB = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeProfilRGB");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeProfilRGB");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeProfilRGB");
		}
	}

	/// <summary>
	/// This index is compared in the same lifted way. Changing it leaves the RGB colour above
	/// untouched.
	/// </summary>
	[Evdania.Extran.Database.DBModel("short")]
	[Description("Schraffurfarbe Haltungs-Profil als ACAD-ColorIndex")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeProfilIdx", -1, true, true, false, false, false, -1, true)]
	public short? SchraffFarbeProfilIdx
	{
		get 
		{ 
			return m_SchraffFarbeProfilIdx;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeProfilIdx)
            {
                SetModified();
				m_SchraffFarbeProfilIdx = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeProfilIdx");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeProfilIdx");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeProfilIdx");
		}
	}

	/// <summary>
	/// This GL pair also stores its RGB and index forms independently, each with its own start
	/// value.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("Schraffurfarbe für Ganglinien als RGB-Wert")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLRGB", -1, true, true, false, false, false, -1, true)]
	public int? SchraffFarbeGLRGB
	{
		get 
		{ 
			return m_SchraffFarbeGLRGB;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeGLRGB)
            {
                SetModified();
				m_SchraffFarbeGLRGB = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeGLRGB");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeGLRGB");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeGLRGB");
		}
	}

	[Evdania.Extran.Database.DBModel("short")]
	[Description("Schraffurfarbe für Ganglinien als ACAD-ColorIndex")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeGLIdx", -1, true, true, false, false, false, -1, true)]
	public short? SchraffFarbeGLIdx
	{
		get 
		{ 
			return m_SchraffFarbeGLIdx;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeGLIdx)
            {
                SetModified();
				m_SchraffFarbeGLIdx = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeGLIdx");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeGLIdx");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeGLIdx");
		}
	}

	/// <summary>
	/// Both text-band colour forms start null, so the first assignment of any number counts as a
	/// change.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("Schraffurfarbe Schriftband als RGB-Wert")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftRGB", -1, true, true, false, false, false, -1, true)]
	public int? SchraffFarbeSchriftRGB
	{
		get 
		{ 
			return m_SchraffFarbeSchriftRGB;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeSchriftRGB)
            {
                SetModified();
				m_SchraffFarbeSchriftRGB = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeSchriftRGB");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeSchriftRGB");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeSchriftRGB");
		}
	}

	[Evdania.Extran.Database.DBModel("short")]
	[Description("Schraffurfarbe Schriftband als ACAD-ColorIdx")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffFarbeSchriftIdx", -1, true, true, false, false, false, -1, true)]
	public short? SchraffFarbeSchriftIdx
	{
		get 
		{ 
			return m_SchraffFarbeSchriftIdx;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffFarbeSchriftIdx)
            {
                SetModified();
				m_SchraffFarbeSchriftIdx = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffFarbeSchriftIdx");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffFarbeSchriftIdx");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffFarbeSchriftIdx");
		}
	}

	/// <summary>
	/// This plain bool switch is independent of the three ShowAnschl switches further down.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_ZeichneAnschlusskr", -1, false, true, false, false, false, -1, true)]
	public bool ZeichneAnschlusskr
	{
		get 
		{ 
			return m_ZeichneAnschlusskr;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_ZeichneAnschlusskr)
            {
                SetModified();
				m_ZeichneAnschlusskr = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("ZeichneAnschlusskr");
			if (oldvalueChanged) NotifyPropertyChanged("ZeichneAnschlusskr");
			if (oldvalueChanged) NotifyPropertyChangedFinished("ZeichneAnschlusskr");
		}
	}
    
	/// <summary>
	/// Doubles are compared with !=, and NaN never equals itself, so every NaN assignment counts as
	/// a change, even over a stored NaN. Example: on a fresh object, assigning 20 does nothing,
	/// assigning 25 flags and notifies, and assigning 25 again does nothing.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_Hoehenfaktor", -1, false, true, false, false, false, -1, true)]
	public double Hoehenfaktor
	{
		get 
		{ 
			return m_Hoehenfaktor;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_Hoehenfaktor)
            {
                SetModified();
				m_Hoehenfaktor = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("Hoehenfaktor");
			if (oldvalueChanged) NotifyPropertyChanged("Hoehenfaktor");
			if (oldvalueChanged) NotifyPropertyChangedFinished("Hoehenfaktor");
		}
	}
    
	/// <summary>
	/// There is no range check here, so zero or negative heights are stored and passed to the
	/// database unchanged.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_Texthoehe", -1, false, true, false, false, false, -1, true)]
	public double Texthoehe
	{
		get 
		{ 
			return m_Texthoehe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_Texthoehe)
            {
                SetModified();
				m_Texthoehe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("Texthoehe");
			if (oldvalueChanged) NotifyPropertyChanged("Texthoehe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("Texthoehe");
		}
	}

	/// <summary>
	/// An exact double comparison means 1.0 and 1.0000001 count as different and trigger a change.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_TextbreitenFaktor", -1, false, true, false, false, false, -1, true)]
	public double TextbreitenFaktor
	{
		get 
		{ 
			return m_TextbreitenFaktor;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_TextbreitenFaktor)
            {
                SetModified();
				m_TextbreitenFaktor = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("TextbreitenFaktor");
			if (oldvalueChanged) NotifyPropertyChanged("TextbreitenFaktor");
			if (oldvalueChanged) NotifyPropertyChangedFinished("TextbreitenFaktor");
		}
	}

	/// <summary>
	/// im Graph nur kurze Wasserstandsmarkierungen darstellen
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("im Graph nur kurze Wasserstandsmarkierungen darstellen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_KurzeWasserstMarken", -1, false, true, false, false, false, -1, true)]
	public bool KurzeWasserstMarken
	{
		get 
		{ 
			return m_KurzeWasserstMarken;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_KurzeWasserstMarken)
            {
                SetModified();
				m_KurzeWasserstMarken = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("KurzeWasserstMarken");
			if (oldvalueChanged) NotifyPropertyChanged("KurzeWasserstMarken");
			if (oldvalueChanged) NotifyPropertyChangedFinished("KurzeWasserstMarken");
		}
	}

	/// <summary>
	/// Only the switch is stored here; the class does not decide how lengths are then taken.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("Haltungen mit Simulationslaenge darstellen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_UseRohrSimLaenge", -1, false, true, false, false, false, -1, true)]
	public bool UseRohrSimLaenge
	{
		get 
		{ 
			return m_UseRohrSimLaenge;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_UseRohrSimLaenge)
            {
                SetModified();
				m_UseRohrSimLaenge = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("UseRohrSimLaenge");
			if (oldvalueChanged) NotifyPropertyChanged("UseRohrSimLaenge");
			if (oldvalueChanged) NotifyPropertyChangedFinished("UseRohrSimLaenge");
		}
	}

	/// <summary>
	/// Only the switch is stored; this class does not check whether an elevation model is
	/// available.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("wenn verfügbar, Höhenmodell verwenden")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_UseDEM", -1, false, true, false, false, false, -1, true)]
	public bool UseDEM
	{
		get 
		{ 
			return m_UseDEM;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_UseDEM)
            {
                SetModified();
				m_UseDEM = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("UseDEM");
			if (oldvalueChanged) NotifyPropertyChanged("UseDEM");
			if (oldvalueChanged) NotifyPropertyChangedFinished("UseDEM");
		}
	}
	
	/// <summary>
	/// The three ShowAnschl switches are separate fields. Turning one on does not change the others
	/// or ZeichneAnschlusskr.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("Sohlhoehe der am Schacht angeschlossenen Haltungen darstellen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlSohle", -1, false, true, false, false, false, -1, true)]
	public bool ShowAnschlSohle
	{
		get 
		{ 
			return m_ShowAnschlSohle;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_ShowAnschlSohle)
            {
                SetModified();
				m_ShowAnschlSohle = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("ShowAnschlSohle");
			if (oldvalueChanged) NotifyPropertyChanged("ShowAnschlSohle");
			if (oldvalueChanged) NotifyPropertyChangedFinished("ShowAnschlSohle");
		}
	}
    
	/// <summary>
	/// Starts false; assigning true on a fresh object flags it and raises the three notifications.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("Profil der am Schacht angeschlossenen Haltungen darstellen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlProfil", -1, false, true, false, false, false, -1, true)]
	public bool ShowAnschlProfil
	{
		get 
		{ 
			return m_ShowAnschlProfil;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_ShowAnschlProfil)
            {
                SetModified();
				m_ShowAnschlProfil = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("ShowAnschlProfil");
			if (oldvalueChanged) NotifyPropertyChanged("ShowAnschlProfil");
			if (oldvalueChanged) NotifyPropertyChangedFinished("ShowAnschlProfil");
		}
	}

	/// <summary>
	/// Independent of ShowAnschlProfil; both can be on at the same time.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("Durchmesser der am Schacht angeschlossenen Haltungen darstellen")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_ShowAnschlDurchm", -1, false, true, false, false, false, -1, true)]
	public bool ShowAnschlDurchm
	{
		get 
		{ 
			return m_ShowAnschlDurchm;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_ShowAnschlDurchm)
            {
                SetModified();
				m_ShowAnschlDurchm = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("ShowAnschlDurchm");
			if (oldvalueChanged) NotifyPropertyChanged("ShowAnschlDurchm");
			if (oldvalueChanged) NotifyPropertyChangedFinished("ShowAnschlDurchm");
		}
	}

	/// <summary>
	/// The factor starts at 1.0, and no lower bound is enforced.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Description("Faktor mit dem die Anschlusskreise skaliert werden")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_AnschlFaktor", -1, false, true, false, false, false, -1, true)]
	public double AnschlFaktor
	{
		get 
		{ 
			return m_AnschlFaktor;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_AnschlFaktor)
            {
                SetModified();
				m_AnschlFaktor = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("AnschlFaktor");
			if (oldvalueChanged) NotifyPropertyChanged("AnschlFaktor");
			if (oldvalueChanged) NotifyPropertyChangedFinished("AnschlFaktor");
		}
	}

	/// <summary>
	/// The Unit attribute marks the value as metres, but the setter stores the raw double with no
	/// conversion. A number meant in another unit is stored as if it were metres.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Evdania.Extran.Database.Unit("m", "m", "Meter ")]
	[Description("Länge mit der Sonderbauwerke, die über keine eigene Länge verfügen, im LS-Pfad dargestellt werden")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_DefaultLaengeSBW", -1, false, true, false, false, false, -1, true)]
	public double DefaultLaengeSBW
	{
		get 
		{ 
			return m_DefaultLaengeSBW;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_DefaultLaengeSBW)
            {
                SetModified();
				m_DefaultLaengeSBW = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("DefaultLaengeSBW");
			if (oldvalueChanged) NotifyPropertyChanged("DefaultLaengeSBW");
			if (oldvalueChanged) NotifyPropertyChangedFinished("DefaultLaengeSBW");
		}
	}

	/// <summary>
	/// This is also in metres, starting at 15. Only the threshold is stored here; the hiding itself
	/// is not applied in this class.
	/// </summary>
	[Evdania.Extran.Database.DBModel("double")]
	[Evdania.Extran.Database.Unit("m", "m", "Meter ")]
	[Description("Projezierte Haltungslänge, unterhalb der innerhalb der Schriftbandzellen kein Text dargestellt wird")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_LaengeTextVersteckt", -1, false, true, false, false, false, -1, true)]
	public double LaengeTextVersteckt
	{
		get 
		{ 
			return m_LaengeTextVersteckt;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_LaengeTextVersteckt)
            {
                SetModified();
				m_LaengeTextVersteckt = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("LaengeTextVersteckt");
			if (oldvalueChanged) NotifyPropertyChanged("LaengeTextVersteckt");
			if (oldvalueChanged) NotifyPropertyChangedFinished("LaengeTextVersteckt");
		}
	}

	/// <summary>
	/// Strings are compared as for SchriftbandEintraege: "arial" differs from the start value
	/// "Arial", and assigning null is a change. The font name is not validated here.
	/// </summary>
	[Evdania.Extran.Database.DBModel("string")]
	[Description("Schriftart")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_Schriftart", -1, false, true, false, false, false, -1, true)]
	public string Schriftart
	{
		get 
		{ 
			return m_Schriftart;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_Schriftart)
            {
                SetModified();
				m_Schriftart = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("Schriftart");
			if (oldvalueChanged) NotifyPropertyChanged("Schriftart");
			if (oldvalueChanged) NotifyPropertyChangedFinished("Schriftart");
		}
	}

	/// <summary>
	/// The hatch switch and its colour, alpha and pattern settings are separate properties. Turning
	/// the switch off leaves the others as they are stored.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftband", -1, false, true, false, false, false, -1, true)]
	public bool SchraffSchriftband
	{
		get 
		{ 
			return m_SchraffSchriftband;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffSchriftband)
            {
                SetModified();
				m_SchraffSchriftband = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffSchriftband");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffSchriftband");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffSchriftband");
		}
	}

	/// <summary>
	/// The only hatch switch that starts off; its alpha and pattern fields still hold their own
	/// start values.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffGL", -1, false, true, false, false, false, -1, true)]
	public bool SchraffGL
	{
		get 
		{ 
			return m_SchraffGL;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffGL)
            {
                SetModified();
				m_SchraffGL = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffGL");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffGL");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffGL");
		}
	}

	/// <summary>
	/// Starts on. Like the other switches, it is written to the database whether or not the related
	/// colours are set.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffProfil", -1, false, true, false, false, false, -1, true)]
	public bool SchraffProfil
	{
		get 
		{ 
			return m_SchraffProfil;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffProfil)
            {
                SetModified();
				m_SchraffProfil = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffProfil");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffProfil");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffProfil");
		}
	}

	/// <summary>
	/// The percentage is stored as an int without clamping and goes to the database parameter as
	/// given.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffSchriftbandAlphaPcnt", -1, false, true, false, false, false, -1, true)]
	public int SchraffSchriftbandAlphaPcnt
	{
		get 
		{ 
			return m_SchraffSchriftbandAlphaPcnt;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffSchriftbandAlphaPcnt)
            {
                SetModified();
				m_SchraffSchriftbandAlphaPcnt = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffSchriftbandAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffSchriftbandAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffSchriftbandAlphaPcnt");
		}
	}

	/// <summary>
	/// Starts at 50 and is kept apart from the GL hatch colour, so it can change without touching
	/// that colour.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffGLAlphaPcnt", -1, false, true, false, false, false, -1, true)]
	public int SchraffGLAlphaPcnt
	{
		get 
		{ 
			return m_SchraffGLAlphaPcnt;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffGLAlphaPcnt)
            {
                SetModified();
				m_SchraffGLAlphaPcnt = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffGLAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffGLAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffGLAlphaPcnt");
		}
	}

	/// <summary>
	/// Same int percentage handling as the other two alpha settings.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilAlphaPcnt", -1, false, true, false, false, false, -1, true)]
	public int SchraffProfilAlphaPcnt
	{
		get 
		{ 
			return m_SchraffProfilAlphaPcnt;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffProfilAlphaPcnt)
            {
                SetModified();
				m_SchraffProfilAlphaPcnt = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffProfilAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffProfilAlphaPcnt");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffProfilAlphaPcnt");
		}
	}

	/// <summary>
	/// Starts true. The fixed profile hatch colours stay stored while it is on.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilUseElemColor", -1, false, true, false, false, false, -1, true)]
	public bool SchraffProfilUseElemColor
	{
		get 
		{ 
			return m_SchraffProfilUseElemColor;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffProfilUseElemColor)
            {
                SetModified();
				m_SchraffProfilUseElemColor = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffProfilUseElemColor");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffProfilUseElemColor");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffProfilUseElemColor");
		}
	}

	/// <summary>
	/// Starts true and is independent of SchraffGL and of the GL hatch colour fields.
	/// </summary>
	[Evdania.Extran.Database.DBModel("bool")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffWasserstandUseGLColor", -1, false, true, false, false, false, -1, true)]
	public bool SchraffWasserstandUseGLColor
	{
		get 
		{ 
			return m_SchraffWasserstandUseGLColor;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffWasserstandUseGLColor)
            {
                SetModified();
				m_SchraffWasserstandUseGLColor = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffWasserstandUseGLColor");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffWasserstandUseGLColor");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffWasserstandUseGLColor");
		}
	}

	/// <summary>
	/// Enums are compared by their underlying value. Any integer cast to the enum type is accepted
	/// and stored, even one without a named member.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittSchraffurTyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffProfilPattern", -1, true, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittSchraffurTyp SchraffProfilPattern
	{
		get 
		{ 
			return m_SchraffProfilPattern;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffProfilPattern)
            {
                SetModified();
				m_SchraffProfilPattern = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffProfilPattern");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffProfilPattern");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffProfilPattern");
		}
	}

	/// <summary>
	/// Starts at enum value 0. Changing it does not touch SchraffGL or the GL colour fields.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittSchraffurTyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_SchraffGLPattern", -1, true, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittSchraffurTyp SchraffGLPattern
	{
		get 
		{ 
			return m_SchraffGLPattern;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_SchraffGLPattern)
            {
                SetModified();
				m_SchraffGLPattern = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("SchraffGLPattern");
			if (oldvalueChanged) NotifyPropertyChanged("SchraffGLPattern");
			if (oldvalueChanged) NotifyPropertyChangedFinished("SchraffGLPattern");
		}
	}
  
	/// <summary>
	/// Colour slots are plain ints with no null state, so unlike the hatch colours they can be
	/// replaced but never cleared.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL1Farbe", -1, false, true, false, false, false, -1, true)]
	public int RL1Farbe
	{
		get 
		{ 
			return m_RL1Farbe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL1Farbe)
            {
                SetModified();
				m_RL1Farbe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL1Farbe");
			if (oldvalueChanged) NotifyPropertyChanged("RL1Farbe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL1Farbe");
		}
	}

	/// <summary>
	/// Same int handling as RL1Farbe, with its own start value.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL2Farbe", -1, false, true, false, false, false, -1, true)]
	public int RL2Farbe
	{
		get 
		{ 
			return m_RL2Farbe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL2Farbe)
            {
                SetModified();
				m_RL2Farbe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL2Farbe");
			if (oldvalueChanged) NotifyPropertyChanged("RL2Farbe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL2Farbe");
		}
	}

	/// <summary>
	/// Assigning the start value again on a fresh object is not a change and raises nothing.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL3Farbe", -1, false, true, false, false, false, -1, true)]
	public int RL3Farbe
	{
		get 
		{ 
			return m_RL3Farbe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL3Farbe)
            {
                SetModified();
				m_RL3Farbe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL3Farbe");
			if (oldvalueChanged) NotifyPropertyChanged("RL3Farbe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL3Farbe");
		}
	}

	/// <summary>
	/// Same int handling as the other RL colour slots.
	/// </summary>
	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL4Farbe", -1, false, true, false, false, false, -1, true)]
	public int RL4Farbe
	{
		get 
		{ 
			return m_RL4Farbe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL4Farbe)
            {
                SetModified();
				m_RL4Farbe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL4Farbe");
			if (oldvalueChanged) NotifyPropertyChanged("RL4Farbe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL4Farbe");
		}
	}

	[Evdania.Extran.Database.DBModel("int")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RLTWFarbe", -1, false, true, false, false, false, -1, true)]
	public int RLTWFarbe
	{
		get 
		{ 
			return m_RLTWFarbe;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RLTWFarbe)
            {
                SetModified();
				m_RLTWFarbe = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RLTWFarbe");
			if (oldvalueChanged) NotifyPropertyChanged("RLTWFarbe");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RLTWFarbe");
		}
	}

	/// <summary>
	/// Paired by name with RL1Farbe, but the colour and the line type are set and stored
	/// independently.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittLinientyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL1LineType", -1, false, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittLinientyp RL1LineType
	{
		get 
		{ 
			return m_RL1LineType;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL1LineType)
            {
                SetModified();
				m_RL1LineType = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL1LineType");
			if (oldvalueChanged) NotifyPropertyChanged("RL1LineType");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL1LineType");
		}
	}

	/// <summary>
	/// Same enum handling as RL1LineType.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittLinientyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL2LineType", -1, false, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittLinientyp RL2LineType
	{
		get 
		{ 
			return m_RL2LineType;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL2LineType)
            {
                SetModified();
				m_RL2LineType = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL2LineType");
			if (oldvalueChanged) NotifyPropertyChanged("RL2LineType");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL2LineType");
		}
	}

	/// <summary>
	/// Starts at enum value 0, like the other line types.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittLinientyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL3LineType", -1, false, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittLinientyp RL3LineType
	{
		get 
		{ 
			return m_RL3LineType;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL3LineType)
            {
                SetModified();
				m_RL3LineType = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL3LineType");
			if (oldvalueChanged) NotifyPropertyChanged("RL3LineType");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL3LineType");
		}
	}

	/// <summary>
	/// Same enum handling as the other line types.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittLinientyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RL4LineType", -1, false, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittLinientyp RL4LineType
	{
		get 
		{ 
			return m_RL4LineType;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RL4LineType)
            {
                SetModified();
				m_RL4LineType = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RL4LineType");
			if (oldvalueChanged) NotifyPropertyChanged("RL4LineType");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RL4LineType");
		}
	}

	/// <summary>
	/// This is the last persisted property. A new property needs a field pair plus entries in
	/// ExecuteDbCommandStamm, Copy2Old and CopyFromOld, or it is not written or rolled back.
	/// </summary>
	[Evdania.Extran.Database.DBModel("EEvdaniaLaengsschnittLinientyp")]
	[Description("")]
	[EvdaniaMetaData("EvdaniaLaengsschnittKonfigurationDO_RLTWLineType", -1, false, true, false, false, false, -1, true)]
	public EEvdaniaLaengsschnittLinientyp RLTWLineType
	{
		get 
		{ 
			return m_RLTWLineType;
		}
		set
		{
			bool oldvalueChanged = false;
            if (value != m_RLTWLineType)
            {
                SetModified();
				m_RLTWLineType = value;
				oldvalueChanged = true;
			}
			if (oldvalueChanged) NotifyPropertyChangedStarted("RLTWLineType");
			if (oldvalueChanged) NotifyPropertyChanged("RLTWLineType");
			if (oldvalueChanged) NotifyPropertyChangedFinished("RLTWLineType");
		}
	}






#endregion




	/// <summary>
	/// This object reports no result output, while ModelOutput below reports true.
	/// </summary>
	protected override bool ResultOutput { get { return false; } }
	/// <summary>
	/// Command zum Speichern von Resultaten von EvdaniaLaengsschnittKonfigurationDO mit Database-Attribut ResultOutput.
	/// </summary>
	/// <param name="command">Command</param>
	private void ExecuteDbCommandResult(DbCommand command) { }
	protected override bool ModelOutput { get { return true; } }
	/// <summary>
	/// Returns the same table name as the class-level DBModel attribute.
	/// </summary>
	protected override string ResultTable { get { return "EvdaniaLaengsschnittKonfiguration"; } }

	/// <summary>
	/// Command zum Speichern von Stamm von EvdaniaLaengsschnittKonfigurationDO mit Database-Attribut DBModel.
	/// </summary>
	/// <param name="command">Command</param>
	private void ExecuteDbCommandStamm(DbCommand command)
	{
		// Each parameter is addressed by its exact name. The command must already contain all of
		// them, named like the properties with an @ prefix.
		command.Parameters["@SchriftbandEintraege"].Value = SchriftbandEintraege;
		command.Parameters["@SchriftbandLangeBez"].Value = SchriftbandLangeBez;
		command.Parameters["@LegendNurVerwProfile"].Value = LegendNurVerwProfile;
		// SchraffFarbeProfilRGB is an int?. A null value is boxed to a null reference rather than
		// DBNull.Value, and a set value to a boxed int.
		command.Parameters["@SchraffFarbeProfilRGB"].Value = SchraffFarbeProfilRGB;
		command.Parameters["@SchraffFarbeProfilIdx"].Value = SchraffFarbeProfilIdx;
		command.Parameters["@SchraffFarbeGLRGB"].Value = SchraffFarbeGLRGB;
		command.Parameters["@SchraffFarbeGLIdx"].Value = SchraffFarbeGLIdx;
		command.Parameters["@SchraffFarbeSchriftRGB"].Value = SchraffFarbeSchriftRGB;
		command.Parameters["@SchraffFarbeSchriftIdx"].Value = SchraffFarbeSchriftIdx;
		command.Parameters["@ZeichneAnschlusskr"].Value = ZeichneAnschlusskr;
		command.Parameters["@Hoehenfaktor"].Value = Hoehenfaktor;
		command.Parameters["@Texthoehe"].Value = Texthoehe;
		command.Parameters["@TextbreitenFaktor"].Value = TextbreitenFaktor;
		command.Parameters["@KurzeWasserstMarken"].Value = KurzeWasserstMarken;
		command.Parameters["@UseRohrSimLaenge"].Value = UseRohrSimLaenge;
		command.Parameters["@UseDEM"].Value = UseDEM;
		command.Parameters["@ShowAnschlSohle"].Value = ShowAnschlSohle;
		command.Parameters["@ShowAnschlProfil"].Value = ShowAnschlProfil;
		command.Parameters["@ShowAnschlDurchm"].Value = ShowAnschlDurchm;
		command.Parameters["@AnschlFaktor"].Value = AnschlFaktor;
		command.Parameters["@DefaultLaengeSBW"].Value = DefaultLaengeSBW;
		command.Parameters["@LaengeTextVersteckt"].Value = LaengeTextVersteckt;
		command.Parameters["@Schriftart"].Value = Schriftart;
		command.Parameters["@SchraffSchriftband"].Value = SchraffSchriftband;
		command.Parameters["@SchraffGL"].Value = SchraffGL;
		command.Parameters["@SchraffProfil"].Value = SchraffProfil;
		command.Parameters["@SchraffSchriftbandAlphaPcnt"].Value = SchraffSchriftbandAlphaPcnt;
		command.Parameters["@SchraffGLAlphaPcnt"].Value = SchraffGLAlphaPcnt;
		command.Parameters["@SchraffProfilAlphaPcnt"].Value = SchraffProfilAlphaPcnt;
		command.Parameters["@SchraffProfilUseElemColor"].Value = SchraffProfilUseElemColor;
		command.Parameters["@SchraffWasserstandUseGLColor"].Value = SchraffWasserstandUseGLColor;
		// Enum values are assigned boxed as their enum type; converting them to the column type is
		// left to the provider.
		command.Parameters["@SchraffProfilPattern"].Value = SchraffProfilPattern;
		command.Parameters["@SchraffGLPattern"].Value = SchraffGLPattern;
		command.Parameters["@RL1Farbe"].Value = RL1Farbe;
		command.Parameters["@RL2Farbe"].Value = RL2Farbe;
		command.Parameters["@RL3Farbe"].Value = RL3Farbe;
		command.Parameters["@RL4Farbe"].Value = RL4Farbe;
		command.Parameters["@RLTWFarbe"].Value = RLTWFarbe;
		command.Parameters["@RL1LineType"].Value = RL1LineType;
		command.Parameters["@RL2LineType"].Value = RL2LineType;
		command.Parameters["@RL3LineType"].Value = RL3LineType;
		command.Parameters["@RL4LineType"].Value = RL4LineType;
		command.Parameters["@RLTWLineType"].Value = RLTWLineType;
		// Name, Id and Kommentar come from the base object and go into the same command as the
		// settings.
		command.Parameters["@Name"].Value = Name;
		command.Parameters["@Id"].Value = Id;
		command.Parameters["@Kommentar"].Value = Kommentar;
        // LastModified is the only value that goes through EvdaniaDateTimeConverter, which also
        // receives the command itself.
        command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
        // IndexOf returns -1 when the command has no @Original_Id parameter, so this method can
        // fill commands with or without it. When the parameter is present, it receives the current
        // Id.
        if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
		// The command runs only after every parameter is set. The affected-row count that
		// ExecuteNonQuery returns is not used.
		command.ExecuteNonQuery();
	}

	/// <summary>
	/// Kopiert die Werte der aktuellen Properties in die zuordnungsbasierten oldvalue-Felder.
	/// </summary>
	protected override void Copy2Old()
	{
		// Aktuelle Werte nach Old umkopieren
		m_SchriftbandEintraegeOld = m_SchriftbandEintraege;
		// Fields are written directly, not through the setters, so taking a snapshot never calls
		// SetModified or raises notifications.
		m_SchriftbandLangeBezOld = m_SchriftbandLangeBez;
		m_LegendNurVerwProfileOld = m_LegendNurVerwProfile;
		m_SchraffFarbeProfilRGBOld = m_SchraffFarbeProfilRGB;
		m_SchraffFarbeProfilIdxOld = m_SchraffFarbeProfilIdx;
		m_SchraffFarbeGLRGBOld = m_SchraffFarbeGLRGB;
		m_SchraffFarbeGLIdxOld = m_SchraffFarbeGLIdx;
		m_SchraffFarbeSchriftRGBOld = m_SchraffFarbeSchriftRGB;
		m_SchraffFarbeSchriftIdxOld = m_SchraffFarbeSchriftIdx;
		m_ZeichneAnschlusskrOld = m_ZeichneAnschlusskr;
		m_HoehenfaktorOld = m_Hoehenfaktor;
		m_TexthoeheOld = m_Texthoehe;
		m_TextbreitenFaktorOld = m_TextbreitenFaktor;
		m_KurzeWasserstMarkenOld = m_KurzeWasserstMarken;
		m_UseRohrSimLaengeOld = m_UseRohrSimLaenge;
		m_UseDEMOld = m_UseDEM;
		m_ShowAnschlSohleOld = m_ShowAnschlSohle;
		m_ShowAnschlProfilOld = m_ShowAnschlProfil;
		m_ShowAnschlDurchmOld = m_ShowAnschlDurchm;
		m_AnschlFaktorOld = m_AnschlFaktor;
		m_DefaultLaengeSBWOld = m_DefaultLaengeSBW;
		m_LaengeTextVerstecktOld = m_LaengeTextVersteckt;
		m_SchriftartOld = m_Schriftart;
		m_SchraffSchriftbandOld = m_SchraffSchriftband;
		m_SchraffGLOld = m_SchraffGL;
		m_SchraffProfilOld = m_SchraffProfil;
		m_SchraffSchriftbandAlphaPcntOld = m_SchraffSchriftbandAlphaPcnt;
		m_SchraffGLAlphaPcntOld = m_SchraffGLAlphaPcnt;
		m_SchraffProfilAlphaPcntOld = m_SchraffProfilAlphaPcnt;
		m_SchraffProfilUseElemColorOld = m_SchraffProfilUseElemColor;
		m_SchraffWasserstandUseGLColorOld = m_SchraffWasserstandUseGLColor;
		m_SchraffProfilPatternOld = m_SchraffProfilPattern;
		m_SchraffGLPatternOld = m_SchraffGLPattern;
		m_RL1FarbeOld = m_RL1Farbe;
		m_RL2FarbeOld = m_RL2Farbe;
		m_RL3FarbeOld = m_RL3Farbe;
		m_RL4FarbeOld = m_RL4Farbe;
		m_RLTWFarbeOld = m_RLTWFarbe;
		m_RL1LineTypeOld = m_RL1LineType;
		m_RL2LineTypeOld = m_RL2LineType;
		m_RL3LineTypeOld = m_RL3LineType;
		m_RL4LineTypeOld = m_RL4LineType;
		m_RLTWLineTypeOld = m_RLTWLineType;
		// Name and Kommentar are included in the snapshot through base-class fields. Id and
		// LastModified are not, so CopyFromOld never restores them.
		m_NameOld = m_Name;
        m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Kopiert die Werte der oldvalue-Felder in die Properties- und löst OnPropertyChange aus.
    /// </summary>
    protected override void CopyFromOld()
	{
		// Values are restored through the setters, so only properties whose live value differs
		// from the snapshot are flagged and notified. Example: after Copy2Old with Texthoehe at
		// 1.5 and a later change to 2.0, only the Texthoehe setter sees a difference, restores 1.5
		// and notifies.
		SchriftbandEintraege = m_SchriftbandEintraegeOld;
		SchriftbandLangeBez = m_SchriftbandLangeBezOld;
		LegendNurVerwProfile = m_LegendNurVerwProfileOld;
		SchraffFarbeProfilRGB = m_SchraffFarbeProfilRGBOld;
		SchraffFarbeProfilIdx = m_SchraffFarbeProfilIdxOld;
		SchraffFarbeGLRGB = m_SchraffFarbeGLRGBOld;
		SchraffFarbeGLIdx = m_SchraffFarbeGLIdxOld;
		SchraffFarbeSchriftRGB = m_SchraffFarbeSchriftRGBOld;
		SchraffFarbeSchriftIdx = m_SchraffFarbeSchriftIdxOld;
		ZeichneAnschlusskr = m_ZeichneAnschlusskrOld;
		Hoehenfaktor = m_HoehenfaktorOld;
		Texthoehe = m_TexthoeheOld;
		TextbreitenFaktor = m_TextbreitenFaktorOld;
		KurzeWasserstMarken = m_KurzeWasserstMarkenOld;
		UseRohrSimLaenge = m_UseRohrSimLaengeOld;
		UseDEM = m_UseDEMOld;
		ShowAnschlSohle = m_ShowAnschlSohleOld;
		ShowAnschlProfil = m_ShowAnschlProfilOld;
		ShowAnschlDurchm = m_ShowAnschlDurchmOld;
		AnschlFaktor = m_AnschlFaktorOld;
		DefaultLaengeSBW = m_DefaultLaengeSBWOld;
		LaengeTextVersteckt = m_LaengeTextVerstecktOld;
		Schriftart = m_SchriftartOld;
		SchraffSchriftband = m_SchraffSchriftbandOld;
		SchraffGL = m_SchraffGLOld;
		SchraffProfil = m_SchraffProfilOld;
		SchraffSchriftbandAlphaPcnt = m_SchraffSchriftbandAlphaPcntOld;
		SchraffGLAlphaPcnt = m_SchraffGLAlphaPcntOld;
		SchraffProfilAlphaPcnt = m_SchraffProfilAlphaPcntOld;
		SchraffProfilUseElemColor = m_SchraffProfilUseElemColorOld;
		SchraffWasserstandUseGLColor = m_SchraffWasserstandUseGLColorOld;
		SchraffProfilPattern = m_SchraffProfilPatternOld;
		SchraffGLPattern = m_SchraffGLPatternOld;
		RL1Farbe = m_RL1FarbeOld;
		RL2Farbe = m_RL2FarbeOld;
		RL3Farbe = m_RL3FarbeOld;
		RL4Farbe = m_RL4FarbeOld;
		RLTWFarbe = m_RLTWFarbeOld;
		RL1LineType = m_RL1LineTypeOld;
		RL2LineType = m_RL2LineTypeOld;
		RL3LineType = m_RL3LineTypeOld;
		RL4LineType = m_RL4LineTypeOld;
		RLTWLineType = m_RLTWLineTypeOld;
		// Name and Kommentar are restored last, through their base-class properties.
		Name = m_NameOld;
        Kommentar = m_KommentarOld;
    }

    /// <summary>
    /// The writer is chosen by the attribute type argument alone, and the command is passed on
    /// unchanged.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
	{
		// Only ResultOutputAttribute selects the result writer, which executes nothing. Every
		// other type argument fills the full record and executes the command.
		if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute)) ExecuteDbCommandResult(command);
		else ExecuteDbCommandStamm(command);
	}
}
}
