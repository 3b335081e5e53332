/*
 * Represents one structure node of the IsyBauwerk table. It adds its own columns to the inherited
 * node type, along with GIPS display settings, length validation and database writing. Each own
 * property keeps its value in a protected field. Its setter marks the object modified and raises
 * started, changed and finished notifications. Four string properties also run length rules that
 * the static constructor builds once. The GIPS values live in a separate GipsObjectExt extension.
 * That extension is loaded by FillExtensionsFromDB or attached by SetGipsObjectExt. Copy2Old and
 * CopyFromOld snapshot and restore all columns, and ExecuteDbCommand writes them into named
 * command parameters and runs the command.
 */
namespace Evdania.Extran.Data.DataObjects {
    using System;
    using System.Collections.Generic;
	using Evdania.Business.Framework;
	using Evdania.Basestructures;    
	using Evdania.Basestructures.Enums;
	using Evdania.Extran.Database;
	using Evdania.Extran.Database;
	using Evdania.Gis.Interfaces;
	using NetTopologySuite.Geometries;
    
    
    /// <summary>
    /// The class is mapped to the IsyBauwerk table and also implements the extension interfaces, so
    /// its GIPS properties are served from the m_GipsObjectExt extension rather than from columns
    /// of their own.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DescriptionAttribute("")]
    [DBModelAttribute("IsyBauwerk", true)]
    public class IsyBauwerkDO : Evdania.Extran.Data.DataObjects.IsyStammKnotenTypeDO, Evdania.Extran.Data.DataObjects.IGipsObjectExt, Evdania.Business.Framework.IExtendedObject {
		
		#region Extensions
		
		/// <summary>
		/// Current GIPS extension; it is null until first loaded, set or read. After a read with
		/// nothing loaded it points at GipsObjectExt.StandardObjekt, and every setter checks for
		/// that instance before it writes.
		/// </summary>
		protected GipsObjectExt m_GipsObjectExt;
		
        /// <summary>
        /// Liest die GipsObjectExt Extension aus den übergebenen Extension-Tabellen
        /// </summary>
        /// <param name="myExtTables">Extension-Tabellen nach Tabellenname und Id</param>
        public override void FillExtensionsFromDB(Dictionary<string,Dictionary<int,System.Data.DataRow>> myExtTables)
        {
            // The base class loads its own extensions first; this override only adds the
            // GipsObjectExt row for this object's Id.
            base.FillExtensionsFromDB(myExtTables);

            // Both lookups must succeed. If the table is missing, or has no entry for this Id,
            // m_GipsObjectExt and Extensions are left exactly as they were.
            if (myExtTables.ContainsKey("GipsObjectExt") && myExtTables["GipsObjectExt"].ContainsKey(this.Id))
            {
                System.Data.DataRow row = myExtTables["GipsObjectExt"][this.Id];

                // Verweis muss zuerst weg, da ansonsten die Extension doppelt vorhanden ist
                if (m_GipsObjectExt != null)
                    Extensions.Remove(m_GipsObjectExt);

                // A fresh extension is created even when the stored row is null; in that case it
                // keeps whatever values its constructor gives it.
                m_GipsObjectExt = new GipsObjectExt(this);

                // The row's columns are read according to DBModelAttribute mappings, so the
                // extension's fields follow the same model mapping as the data object itself.
                if (row != null)
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(row);
            }
        }


        /// <summary>
        /// Setzt die Referenz der GipsObjectExt Extension
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            // The old extension is removed only if it is really in Extensions, so swapping
            // extensions never leaves two GipsObjectExt entries in the list.
            if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
                Extensions.Remove(m_GipsObjectExt);

            // Passing the extension that is already attached removes it above and re-adds it here,
            // so the call is harmless to repeat.
            if (!Extensions.Contains(ext))
                Extensions.Add(ext);

            // The field is updated after the list, so the property accessors below read from the
            // extension that is now in Extensions.
            m_GipsObjectExt = ext;
        }
		
		#endregion GipsObjectExt

        /// <summary>
        /// Handle
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", false, true, true, true, false, AccessLevel=-1, Tracked=true)]
        public long? GipsObjectExt_Handle {
            get {
                // Reading never creates an extension: with none loaded, the values come from the
                // shared GipsObjectExt.StandardObjekt default.
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.Handle;
            }
            set {
                // Writing first swaps the shared default for a new GipsObjectExt(this), so a write
                // never changes StandardObjekt, which other readers are served from.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                // Equal values, including null against null, skip SetModified and the
                // notification, so repeated assignment of the same value has no effect.
                if (this.m_GipsObjectExt.Handle != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.Handle = value;

                    // Change notifications for the extension fields are only raised when
                    // EvdaniaSystem is present and IsGips is true; with no system, none are
                    // raised.
                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_Handle");
                }
            }
        }
        /// <summary>
        /// Aktive Konfiguration
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", AccessLevel=-1)]
        public string GipsObjectExt_Configuration {
            // This property is read-only here; its value changes only through the extension
            // itself, for example when FillExtensionsFromDB loads a row.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.Configuration;
            }
        }
        /// <summary>
        /// Erzwingt die Neuinitalisierung der aktiven Konfiguration
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", IsTransient=true, AccessLevel=-1)]
        public bool GipsObjectExt_Redraw {
            // Like the other getters, this falls back to StandardObjekt, so reading it on an
            // object with no extension yields the default's Redraw value.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.Redraw;
            }
            set {
                // Redraw is marked transient in its metadata, but its setter still calls
                // SetModified like the persisted fields do.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.Redraw != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.Redraw = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_Redraw");
                }
            }
        }
        /// <summary>
        /// Id der aktiven Konfiguration
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", false, true, false, true, false, AccessLevel=-1)]
        public int? GipsObjectExt_ConfigurationId {
            // The configuration Id and the configuration object below are separate values on the
            // extension; setting one here does not update the other.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.ConfigurationId;
            }
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.ConfigurationId != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ConfigurationId = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                }
            }
        }
        /// <summary>
        /// Verweis auf die aktive Konfiguration
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", false, true, false, true, false, AccessLevel=-1)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj {
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.ConfigurationObj;
            }
            // Same replace-default-before-write step as the other setters, so the object reference
            // is stored on this object's own extension.
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                // The comparison uses the operators GipsObjectConfigurationDO provides, and
                // reference equality if it defines none.
                if (this.m_GipsObjectExt.ConfigurationObj != value)
                {
                    // Unlike most setters here, this one stores the value without calling
                    // SetModified, so changing only this reference does not mark the object
                    // modified.
                    this.m_GipsObjectExt.ConfigurationObj = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                }
            }
        }
        /// <summary>
        /// Farbe wie in AutoCAD gesetzt
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", false, true, false, false, false, AccessLevel=-1)]
        public short? GipsObjectExt_ColorIndex {
            // The short color index comes from the extension, separate from the inherited
            // ColorIndex column that ExecuteDbCommandStamm writes.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.ColorIndex;
            }
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.ColorIndex != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ColorIndex = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                }
            }
        }
        /// <summary>
        /// Hat die Abwasserleitung einen Zusatzinfo (Ja/Nein)
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", AccessLevel=-1)]
        public bool GipsObjectExt_ZusatzInfo {
            // A plain bool getter, so with no extension it returns StandardObjekt's ZusatzInfo
            // value instead of a null.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.ZusatzInfo;
            }
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.ZusatzInfo != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ZusatzInfo = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                }
            }
        }
        /// <summary>
        /// ZusatzInfo2 der Abwasserleitung
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", AccessLevel=-1)]
        public string GipsObjectExt_ZusatzInfo2 {
            // Strings are compared by value, so assigning an equal but distinct string does not
            // count as a change.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.ZusatzInfo2;
            }
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ZusatzInfo2 = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                }
            }
        }
        /// <summary>
        /// Für Wiedervereinigung mit dem HDPHDB
        /// </summary>
        [System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", false, true, false, false, false, AccessLevel=-1)]
        public long? GipsObjectExt_LastHandle {
            // Like the configuration object, this setter skips SetModified. A change here raises a
            // notification only when the system is GIPS, and never marks the object modified.
            get {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;

                return this.m_GipsObjectExt.LastHandle;
            }
            set {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                if (this.m_GipsObjectExt.LastHandle != value)
                {
                    this.m_GipsObjectExt.LastHandle = value;

                    if (this.EvdaniaSystem?.IsGips ?? false)
                        this.NotifyPropertyChanged("GipsObjectExt_LastHandle");
                }
            }
        }

        		/// <summary>
        		/// Hides the base class's static GIPSNO with this class's own value. The field is
        		/// public and writable, so assigning it changes GipsNo for every instance at once.
        		/// </summary>
        		public new static short GIPSNO = 19;
		
        /// <summary>
        /// Returns the static field on each call rather than a per-instance value.
        /// </summary>
        public override short GipsNo {
            get {
                return GIPSNO;
            }
        }
		
        /// <summary>
        /// Gibt die ID der Hilfeseite zu einem IsyBauwerkDO-Objekt zurück
        /// </summary>
        /// <returns>ID der Hilfeseite zu einem IsyBauwerkDO-Objekt</returns>
        public override int GetHelpId() {
            // No help page is mapped for this type; callers always get 0.
            return 0;
        }

        /// <summary>
        /// Bauwerkstyp (1 = WBA,Sonderbauwerk,2 = Pumpenanlage,3 = Absturzbauwerk,4 = Hebeanlage,5 = regelb. Wehr,
        /// 6 = Umlaufsteuerung,7 = Ueberlauf,8 = KG/SW Anl,9 = Ablauf,10 = RW Anl,11 = sonst. Bauwerk, 12 = Zwischeneinleiter,
        /// 13 = Abwasserbeh.Anl.,14 = RW Behandlung,15 = RW Versickerung,16 = RW Rueckhalte,17 = Versickerung,18 = Rueckhalte,
        /// 19 = Kommunale Klaeranlage,20 = Klaerbecken mit Durchfluss,21 = Klaerbecken ohne Durchfluss, 22 = Uebergabebauwerk)
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Bauwerkstyp", (int) 0, false, true, false, false, false, AccessLevel=-1, Tracked=true)]
        public byte Bauwerkstyp 
		{
            // Plain field read; the value defaults to 1 through the field initializer even before
            // SetStandardValues runs.
            get
            {
                return this.m_Bauwerkstyp;
            }
            set
            {				
				// The flag records whether the value actually changed, so all three notifications
				// are raised together or not at all.
				bool localIsModifiedChanged = false;
	            if (value != this.m_Bauwerkstyp)
	            {
	                this.SetModified();
                    this.m_Bauwerkstyp = value;
                
                    localIsModifiedChanged = true;
                }
				
				// The started notification comes after the new value is stored, so its listeners
				// already see the new value.
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Bauwerkstyp");					
				}
				
				

                // Changed and finished follow started in that fixed order; with no change, none of
                // the three fire.
                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Bauwerkstyp");
                    NotifyPropertyChangedFinished("Bauwerkstyp");
                }
            }
        }

        /// <summary>
        /// The initializer makes 1 the starting value, and SetStandardValues writes the same 1, so
        /// on a new object that call raises no change.
        /// </summary>
        protected byte m_Bauwerkstyp = 1;
		
        /// <summary>
        /// Snapshot written by Copy2Old and read back by CopyFromOld; it is never changed by the
        /// property setter.
        /// </summary>
        protected byte m_BauwerkstypOld;
		
        /// <summary>
        /// Herstellertyp
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute(60)]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Hersteller_Typ", AccessLevel=-1, Tracked=true)]
        public string Hersteller_Typ 
		{
            get
            {
                return this.m_Hersteller_Typ;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Value comparison for strings: setting null over an empty string counts as a
	            // change, and setting it over null does not.
	            if (value != this.m_Hersteller_Typ)
	            {
	                this.SetModified();
                    this.m_Hersteller_Typ = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					// Between started and changed comes the length rule, so validation sees the
					// value already stored.
					NotifyPropertyChangedStarted("Hersteller_Typ");					
				}
				
				// ZE-Prop-Zuweisung
				ruleIsyBauwerkHersteller_Typ.IsValid(this);

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Hersteller_Typ");
                    NotifyPropertyChangedFinished("Hersteller_Typ");
                }
            }
        }

        /// <summary>
        /// Backing field for Hersteller_Typ; the length rule checks it against 60 characters,
        /// matching the DBModelAttribute size of 60.
        /// </summary>
        protected string m_Hersteller_Typ;
		
        protected string m_Hersteller_TypOld;
		
        /// <summary>
        /// Built in the static constructor and shared by all instances; the setter and Validate
        /// both call it.
        /// </summary>
        public static ValidationRule<IsyBauwerkDO> ruleIsyBauwerkHersteller_Typ;
		/// <summary>
		/// Runs once before first use of the type. It builds the four length rules, each holding a
		/// single warning-level CheckLength. Their limits of 60, 60, 200 and 3 match the
		/// DBModelAttribute sizes of the properties they check.
		/// </summary>
		static IsyBauwerkDO() {
			
			// The delegate reads the static field when it is invoked, not when it is created, so
			// using the rule inside its own initializer works once the assignment below has run.
			Func<IsyBauwerkDO, ValidateResult> fIsyBauwerkHersteller_Typ = delegate(IsyBauwerkDO entity) {
				return ruleIsyBauwerkHersteller_Typ.Validate(entity, entity.Hersteller_Typ);
			};
			
            CheckElement[] CheckElementsIsyBauwerkHersteller_Typ = new CheckElement[1];

            // One check element per rule: a length check at warning level with a limit of 60
            // characters.
            CheckElementsIsyBauwerkHersteller_Typ[0] = new CheckLength()
            {
                Typ = ValidationType.Warning,
                Laenge = 60
            };
            
            // The rule's numeric id is the hash of its name string. On runtimes that randomize
            // string hashing, that id is consistent only within one process.
            ruleIsyBauwerkHersteller_Typ = new ValidationRule<IsyBauwerkDO>(
                fIsyBauwerkHersteller_Typ,
                CheckElementsIsyBauwerkHersteller_Typ,
                "ruleIsyBauwerkHersteller_Typ".GetHashCode(),
				"Hersteller_Typ");
			
			// Same pattern for Adresse_Hersteller; the rule field is declared further down but
			// assigned here.
			Func<IsyBauwerkDO, ValidateResult> fIsyBauwerkAdresse_Hersteller = delegate(IsyBauwerkDO entity) {
				return ruleIsyBauwerkAdresse_Hersteller.Validate(entity, entity.Adresse_Hersteller);
			};
			
            CheckElement[] CheckElementsIsyBauwerkAdresse_Hersteller = new CheckElement[1];

            CheckElementsIsyBauwerkAdresse_Hersteller[0] = new CheckLength()
            {
                Typ = ValidationType.Warning,
                Laenge = 60
            };
            
            // Same length limit of 60 as Hersteller_Typ, matching the DBModelAttribute size of
            // Adresse_Hersteller.
            ruleIsyBauwerkAdresse_Hersteller = new ValidationRule<IsyBauwerkDO>(
                fIsyBauwerkAdresse_Hersteller,
                CheckElementsIsyBauwerkAdresse_Hersteller,
                "ruleIsyBauwerkAdresse_Hersteller".GetHashCode(),
				"Adresse_Hersteller");
			
			Func<IsyBauwerkDO, ValidateResult> fIsyBauwerkBauwerkKommentar = delegate(IsyBauwerkDO entity) {
				return ruleIsyBauwerkBauwerkKommentar.Validate(entity, entity.BauwerkKommentar);
			};
			
            CheckElement[] CheckElementsIsyBauwerkBauwerkKommentar = new CheckElement[1];

            // BauwerkKommentar allows 200 characters, the size given in its DBModelAttribute.
            CheckElementsIsyBauwerkBauwerkKommentar[0] = new CheckLength()
            {
                Typ = ValidationType.Warning,
                Laenge = 200
            };
            
            ruleIsyBauwerkBauwerkKommentar = new ValidationRule<IsyBauwerkDO>(
                fIsyBauwerkBauwerkKommentar,
                CheckElementsIsyBauwerkBauwerkKommentar,
                "ruleIsyBauwerkBauwerkKommentar".GetHashCode(),
				"BauwerkKommentar");
			
			Func<IsyBauwerkDO, ValidateResult> fIsyBauwerkKombinationsart = delegate(IsyBauwerkDO entity) {
				return ruleIsyBauwerkKombinationsart.Validate(entity, entity.Kombinationsart);
			};
			
            CheckElement[] CheckElementsIsyBauwerkKombinationsart = new CheckElement[1];

            // Kombinationsart has a limit of only 3 characters, the same as its DBModelAttribute
            // size; for example, a value of "ABCD" breaks the check.
            CheckElementsIsyBauwerkKombinationsart[0] = new CheckLength()
            {
                Typ = ValidationType.Warning,
                Laenge = 3
            };
            
            ruleIsyBauwerkKombinationsart = new ValidationRule<IsyBauwerkDO>(
                fIsyBauwerkKombinationsart,
                CheckElementsIsyBauwerkKombinationsart,
                "ruleIsyBauwerkKombinationsart".GetHashCode(),
				"Kombinationsart");
		}
		
        /// <summary>
        /// Adresse des Herstellers
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute(60)]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Adresse_Hersteller", AccessLevel=-1, Tracked=true)]
        public string Adresse_Hersteller 
		{
            get
            {
                return this.m_Adresse_Hersteller;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Same change test as Hersteller_Typ; the length rule below runs even when the
	            // value was unchanged.
	            if (value != this.m_Adresse_Hersteller)
	            {
	                this.SetModified();
                    this.m_Adresse_Hersteller = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Adresse_Hersteller");					
				}
				
				// ZE-Prop-Zuweisung
				ruleIsyBauwerkAdresse_Hersteller.IsValid(this);

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Adresse_Hersteller");
                    NotifyPropertyChangedFinished("Adresse_Hersteller");
                }
            }
        }

        protected string m_Adresse_Hersteller;
		
        protected string m_Adresse_HerstellerOld;
		
        public static ValidationRule<IsyBauwerkDO> ruleIsyBauwerkAdresse_Hersteller;
		
        /// <summary>
        /// UFIS-Bauwerksnummer
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("int")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_UFIS_Baunummer", AccessLevel=-1, Tracked=true)]
        public Nullable<int> UFIS_Baunummer 
		{
            get
            {
                return this.m_UFIS_Baunummer;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Lifted comparison on int?: null versus 5 is a change, and null versus null is
	            // not.
	            if (value != this.m_UFIS_Baunummer)
	            {
	                this.SetModified();
                    this.m_UFIS_Baunummer = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("UFIS_Baunummer");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("UFIS_Baunummer");
                    NotifyPropertyChangedFinished("UFIS_Baunummer");
                }
            }
        }

        protected Nullable<int> m_UFIS_Baunummer;
		
        protected Nullable<int> m_UFIS_BaunummerOld;
		
        /// <summary>
        /// Übergabebauwerk
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("bool")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Uebergabebauwerk", AccessLevel=-1, Tracked=true)]
        public Nullable<bool> Uebergabebauwerk 
		{
            get
            {
                return this.m_Uebergabebauwerk;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // A bool? field that starts as false, so setting false on a new object raises
	            // nothing, while setting null is a change.
	            if (value != this.m_Uebergabebauwerk)
	            {
	                this.SetModified();
                    this.m_Uebergabebauwerk = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Uebergabebauwerk");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Uebergabebauwerk");
                    NotifyPropertyChangedFinished("Uebergabebauwerk");
                }
            }
        }

        /// <summary>
        /// Initialized to false rather than null, so a new object reports false until it is loaded
        /// or set.
        /// </summary>
        protected Nullable<bool> m_Uebergabebauwerk = new System.Nullable<bool>(false);
		
        protected Nullable<bool> m_UebergabebauwerkOld;
		
        /// <summary>
        /// Beschreibung/Bangjahr/Herstellungsdatum/Zusatzausstattung(Schacht-Nr.)
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute(200)]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_BauwerkKommentar", AccessLevel=-1, Tracked=true)]
        public string BauwerkKommentar 
		{
            get
            {
                return this.m_BauwerkKommentar;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Changed values up to any length are stored; the 200-character rule below only
	            // reports, it does not truncate or reject.
	            if (value != this.m_BauwerkKommentar)
	            {
	                this.SetModified();
                    this.m_BauwerkKommentar = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("BauwerkKommentar");					
				}
				
				// ZE-Prop-Zuweisung
				ruleIsyBauwerkBauwerkKommentar.IsValid(this);

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("BauwerkKommentar");
                    NotifyPropertyChangedFinished("BauwerkKommentar");
                }
            }
        }

        protected string m_BauwerkKommentar;
		
        protected string m_BauwerkKommentarOld;
		
        public static ValidationRule<IsyBauwerkDO> ruleIsyBauwerkBauwerkKommentar;
		
        /// <summary>
        /// Kombinationsanlage
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("bool")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Kombinationsanlage", false, true, false, AccessLevel=-1, Tracked=true)]
        public bool Kombinationsanlage 
		{
            get
            {
                return this.m_Kombinationsanlage;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // A plain bool, so unlike Uebergabebauwerk it has no null state and defaults to
	            // false.
	            if (value != this.m_Kombinationsanlage)
	            {
	                this.SetModified();
                    this.m_Kombinationsanlage = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Kombinationsanlage");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Kombinationsanlage");
                    NotifyPropertyChangedFinished("Kombinationsanlage");
                }
            }
        }

        protected bool m_Kombinationsanlage;
		
        protected bool m_KombinationsanlageOld;
		
        /// <summary>
        /// Kombinationsart
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute(3)]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Kombinationsart", false, true, false, AccessLevel=-1, Tracked=true)]
        public string Kombinationsart 
		{
            get
            {
                return this.m_Kombinationsart;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Kombinationsart is stored whatever its length; the three-character limit is
	            // enforced only through the rule result.
	            if (value != this.m_Kombinationsart)
	            {
	                this.SetModified();
                    this.m_Kombinationsart = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Kombinationsart");					
				}
				
				// ZE-Prop-Zuweisung
				ruleIsyBauwerkKombinationsart.IsValid(this);

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Kombinationsart");
                    NotifyPropertyChangedFinished("Kombinationsart");
                }
            }
        }

        protected string m_Kombinationsart;
		
        protected string m_KombinationsartOld;
		
        public static ValidationRule<IsyBauwerkDO> ruleIsyBauwerkKombinationsart;
		
        /// <summary>
        /// Behandlungsart Anlage 1
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Anl1Behandlungsart", (int) 0, true, true, false, false, false, AccessLevel=-1, Tracked=true)]
        public Nullable<byte> Anl1Behandlungsart 
		{
            get
            {
                return this.m_Anl1Behandlungsart;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // The four Anl*Behandlungsart setters are identical apart from the field they
	            // touch; each treats null as a distinct value.
	            if (value != this.m_Anl1Behandlungsart)
	            {
	                this.SetModified();
                    this.m_Anl1Behandlungsart = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Anl1Behandlungsart");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Anl1Behandlungsart");
                    NotifyPropertyChangedFinished("Anl1Behandlungsart");
                }
            }
        }

        protected Nullable<byte> m_Anl1Behandlungsart;
		
        protected Nullable<byte> m_Anl1BehandlungsartOld;
		
        /// <summary>
        /// Behandlungsart Anlage 2
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Anl2Behandlungsart", (int) 0, true, true, false, false, false, AccessLevel=-1, Tracked=true)]
        public Nullable<byte> Anl2Behandlungsart 
		{
            get
            {
                return this.m_Anl2Behandlungsart;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            if (value != this.m_Anl2Behandlungsart)
	            {
	                this.SetModified();
                    this.m_Anl2Behandlungsart = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Anl2Behandlungsart");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Anl2Behandlungsart");
                    NotifyPropertyChangedFinished("Anl2Behandlungsart");
                }
            }
        }

        protected Nullable<byte> m_Anl2Behandlungsart;
		
        protected Nullable<byte> m_Anl2BehandlungsartOld;
		
        /// <summary>
        /// Behandlungsart Anlage 3
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Anl3Behandlungsart", (int) 0, true, true, false, false, false, AccessLevel=-1, Tracked=true)]
        public Nullable<byte> Anl3Behandlungsart 
		{
            get
            {
                return this.m_Anl3Behandlungsart;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            if (value != this.m_Anl3Behandlungsart)
	            {
	                this.SetModified();
                    this.m_Anl3Behandlungsart = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Anl3Behandlungsart");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Anl3Behandlungsart");
                    NotifyPropertyChangedFinished("Anl3Behandlungsart");
                }
            }
        }

        protected Nullable<byte> m_Anl3Behandlungsart;
		
        protected Nullable<byte> m_Anl3BehandlungsartOld;
		
        /// <summary>
        /// Behandlungsart Anlage 4
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Anl4Behandlungsart", (int) 0, true, true, false, false, false, AccessLevel=-1, Tracked=true)]
        public Nullable<byte> Anl4Behandlungsart 
		{
            get
            {
                return this.m_Anl4Behandlungsart;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            if (value != this.m_Anl4Behandlungsart)
	            {
	                this.SetModified();
                    this.m_Anl4Behandlungsart = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Anl4Behandlungsart");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Anl4Behandlungsart");
                    NotifyPropertyChangedFinished("Anl4Behandlungsart");
                }
            }
        }

        protected Nullable<byte> m_Anl4Behandlungsart;
		
        protected Nullable<byte> m_Anl4BehandlungsartOld;
		
        /// <summary>
        /// Versickerungsanlagen (1 = Versickerungsmulde, 2 = Versickerungsmodul, 3 = Versickerungsbecken, 4= Versickerungsgraben,5 = Versickerungs-Kunststoffblock)
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("byte")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Versickanltyp", AccessLevel=-1, Tracked=true)]
        public Nullable<byte> Versickanltyp 
		{
            get
            {
                return this.m_Versickanltyp;
            }
            set
            {				
				bool localIsModifiedChanged = false;
	            // Nullable byte type code. The setter stores any byte or null and does not check
	            // it against the listed codes.
	            if (value != this.m_Versickanltyp)
	            {
	                this.SetModified();
                    this.m_Versickanltyp = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					NotifyPropertyChangedStarted("Versickanltyp");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Versickanltyp");
                    NotifyPropertyChangedFinished("Versickanltyp");
                }
            }
        }

        protected Nullable<byte> m_Versickanltyp;
		
        protected Nullable<byte> m_VersickanltypOld;
		
        /// <summary>
        /// Geometrie der Fläche
        /// </summary>
        [Evdania.Extran.Database.DBModelAttribute("NetTopologySuite.Geometries.MultiPolygon")]
		[System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaDataAttribute("IsyBauwerkDO_Geometry2", AccessLevel=-1)]
        public NetTopologySuite.Geometries.MultiPolygon Geometry2 
		{
            get
            {
                return this.m_Geometry2;
            }
            set
            {				
				// Assigning a new polygon object marks the object modified unless the comparison
				// treats it as equal to the current geometry.
				bool localIsModifiedChanged = false;
	            if (value != this.m_Geometry2)
	            {
	                this.SetModified();
                    this.m_Geometry2 = value;
                
                    localIsModifiedChanged = true;
                }
				
				if (localIsModifiedChanged)
				{
					// SetGeometry assigns through this property, so recalculating the geometry
					// raises the same notifications as a direct edit.
					NotifyPropertyChangedStarted("Geometry2");					
				}
				
				

                if (localIsModifiedChanged)
                {
                    NotifyPropertyChanged("Geometry2");
                    NotifyPropertyChangedFinished("Geometry2");
                }
            }
        }

        /// <summary>
        /// Area geometry kept next to the inherited point Geometry; ExecuteDbCommandStamm converts
        /// both to BLOBs with BLOBConverter.
        /// </summary>
        protected NetTopologySuite.Geometries.MultiPolygon m_Geometry2;
		
        protected NetTopologySuite.Geometries.MultiPolygon m_Geometry2Old;
		
        /// <summary>
        /// This type writes no result output, only model data.
        /// </summary>
        protected override bool ResultOutput {
            get {
                return false;
            }
        }
		
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command) {
        }
		
        /// <summary>
        /// Model output is enabled, so the model path and ExecuteDbCommandStamm handle this type's
        /// writes.
        /// </summary>
        protected override bool ModelOutput {
            get {
                return true;
            }
        }
		
        /// <summary>
        /// Name of the table the object maps to, the same name as in the class's DBModelAttribute.
        /// </summary>
        protected override string ResultTable {
            get {
				return "IsyBauwerk";
            }
        }
		

		
        /// <summary>
        /// The command must already define every parameter named here. Values are assigned in a
        /// fixed order: own columns first, then the inherited node and base columns.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command) {
			// Nullable values are assigned as they are; what a null becomes in the database
			// depends on the provider.
			command.Parameters["@Bauwerkstyp"].Value = this.Bauwerkstyp;
			command.Parameters["@Hersteller_Typ"].Value = this.Hersteller_Typ;
			command.Parameters["@Adresse_Hersteller"].Value = this.Adresse_Hersteller;
			command.Parameters["@UFIS_Baunummer"].Value = this.UFIS_Baunummer;
			command.Parameters["@Uebergabebauwerk"].Value = this.Uebergabebauwerk;
			command.Parameters["@BauwerkKommentar"].Value = this.BauwerkKommentar;
			command.Parameters["@Kombinationsanlage"].Value = this.Kombinationsanlage;
			command.Parameters["@Kombinationsart"].Value = this.Kombinationsart;
			command.Parameters["@Anl1Behandlungsart"].Value = this.Anl1Behandlungsart;
			command.Parameters["@Anl2Behandlungsart"].Value = this.Anl2Behandlungsart;
			command.Parameters["@Anl3Behandlungsart"].Value = this.Anl3Behandlungsart;
			command.Parameters["@Anl4Behandlungsart"].Value = this.Anl4Behandlungsart;
			command.Parameters["@Versickanltyp"].Value = this.Versickanltyp;
			// Geometries are stored as BLOBs, converted here, instead of as NetTopologySuite
			// objects.
			command.Parameters["@Geometry2"].Value = Database.BLOBConverter.ToBLOB(this.Geometry2);
			command.Parameters["@Rechts"].Value = this.Rechts;
			command.Parameters["@Hoch"].Value = this.Hoch;
			command.Parameters["@Hoehe"].Value = this.Hoehe;
			command.Parameters["@Strang"].Value = this.Strang;
			command.Parameters["@Geometry"].Value = Database.BLOBConverter.ToBLOB(this.Geometry);
			command.Parameters["@Typ"].Value = this.Typ;
			command.Parameters["@AlteObjektbez"].Value = this.AlteObjektbez;
			command.Parameters["@LISA_GUID"].Value = this.LISA_GUID;
			command.Parameters["@ReihenfolgeID"].Value = this.ReihenfolgeID;
			command.Parameters["@Status"].Value = this.Status;
			command.Parameters["@Baujahr"].Value = this.Baujahr;
			command.Parameters["@Entwaesserungsart"].Value = this.Entwaesserungsart;
			command.Parameters["@Strassenschluessel"].Value = this.Strassenschluessel;
			command.Parameters["@Strassenname"].Value = this.Strassenname;
			command.Parameters["@Ortsteilschluessel"].Value = this.Ortsteilschluessel;
			command.Parameters["@Ortsteilname"].Value = this.Ortsteilname;
			command.Parameters["@LageOberflaeche"].Value = this.LageOberflaeche;
			command.Parameters["@KommentarLage"].Value = this.KommentarLage;
			command.Parameters["@UeberschwGebiet"].Value = this.UeberschwGebiet;
			command.Parameters["@Abwasserart"].Value = this.Abwasserart;
			command.Parameters["@AbwasserartWGS"].Value = this.AbwasserartWGS;
			command.Parameters["@GWabstand"].Value = this.GWabstand;
			command.Parameters["@Wasserschutzzone"].Value = this.Wasserschutzzone;
			command.Parameters["@Bodenart"].Value = this.Bodenart;
			command.Parameters["@GeomVorlBez"].Value = this.GeomVorlBez;
			command.Parameters["@GeoObjektart"].Value = this.GeoObjektart;
			command.Parameters["@GeoObjekttyp"].Value = this.GeoObjekttyp;
			command.Parameters["@GeomLageGenKl"].Value = this.GeomLageGenKl;
			command.Parameters["@GeomHoehenGenKl"].Value = this.GeomHoehenGenKl;
			command.Parameters["@GeomDtHerk"].Value = this.GeomDtHerk;
			command.Parameters["@GeomKommentar"].Value = this.GeomKommentar;
			command.Parameters["@HasGeometriedaten"].Value = this.HasGeometriedaten;
			command.Parameters["@GeomCRSLage"].Value = this.GeomCRSLage;
			command.Parameters["@Strassenschluessel1"].Value = this.Strassenschluessel1;
			command.Parameters["@Color"].Value = this.Color;
			command.Parameters["@ColorIndex"].Value = this.ColorIndex;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// LastModified goes through EvdaniaDateTimeConverter together with the command, so its
			// database form can depend on that command.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
			// @Original_Id is set only when the command declares it. The same method therefore
			// serves commands that carry an original key and commands that do not, and Id is
			// written into both slots.
			if ((command.Parameters.IndexOf("@Original_Id") >= 0))
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}
			
			// The affected-row count is not checked; any failure shows up only as an exception
			// from the provider.
			command.ExecuteNonQuery();
        }
		
        /// <summary>
        /// Snapshots own and inherited column fields into their *Old counterparts by direct field
        /// assignment. It raises no notifications, does not mark the object modified, and does not
        /// include the GIPS extension fields.
        /// </summary>
        protected override void Copy2Old() {
			this.m_BauwerkstypOld = this.m_Bauwerkstyp;
			this.m_Hersteller_TypOld = this.m_Hersteller_Typ;
			this.m_Adresse_HerstellerOld = this.m_Adresse_Hersteller;
			this.m_UFIS_BaunummerOld = this.m_UFIS_Baunummer;
			this.m_UebergabebauwerkOld = this.m_Uebergabebauwerk;
			this.m_BauwerkKommentarOld = this.m_BauwerkKommentar;
			this.m_KombinationsanlageOld = this.m_Kombinationsanlage;
			this.m_KombinationsartOld = this.m_Kombinationsart;
			this.m_Anl1BehandlungsartOld = this.m_Anl1Behandlungsart;
			this.m_Anl2BehandlungsartOld = this.m_Anl2Behandlungsart;
			this.m_Anl3BehandlungsartOld = this.m_Anl3Behandlungsart;
			this.m_Anl4BehandlungsartOld = this.m_Anl4Behandlungsart;
			this.m_VersickanltypOld = this.m_Versickanltyp;
			// The geometry is copied by reference, so the snapshot shares the MultiPolygon
			// instance with the current value.
			this.m_Geometry2Old = this.m_Geometry2;
			this.m_RechtsOld = this.m_Rechts;
			this.m_HochOld = this.m_Hoch;
			this.m_HoeheOld = this.m_Hoehe;
			this.m_StrangOld = this.m_Strang;
			this.m_GeometryOld = this.m_Geometry;
			this.m_TypOld = this.m_Typ;
			this.m_AlteObjektbezOld = this.m_AlteObjektbez;
			this.m_LISA_GUIDOld = this.m_LISA_GUID;
			this.m_ReihenfolgeIDOld = this.m_ReihenfolgeID;
			this.m_StatusOld = this.m_Status;
			this.m_BaujahrOld = this.m_Baujahr;
			this.m_EntwaesserungsartOld = this.m_Entwaesserungsart;
			this.m_StrassenschluesselOld = this.m_Strassenschluessel;
			this.m_StrassennameOld = this.m_Strassenname;
			this.m_OrtsteilschluesselOld = this.m_Ortsteilschluessel;
			this.m_OrtsteilnameOld = this.m_Ortsteilname;
			this.m_LageOberflaecheOld = this.m_LageOberflaeche;
			this.m_KommentarLageOld = this.m_KommentarLage;
			this.m_UeberschwGebietOld = this.m_UeberschwGebiet;
			this.m_AbwasserartOld = this.m_Abwasserart;
			this.m_AbwasserartWGSOld = this.m_AbwasserartWGS;
			this.m_GWabstandOld = this.m_GWabstand;
			this.m_WasserschutzzoneOld = this.m_Wasserschutzzone;
			this.m_BodenartOld = this.m_Bodenart;
			this.m_GeomVorlBezOld = this.m_GeomVorlBez;
			this.m_GeoObjektartOld = this.m_GeoObjektart;
			this.m_GeoObjekttypOld = this.m_GeoObjekttyp;
			this.m_GeomLageGenKlOld = this.m_GeomLageGenKl;
			this.m_GeomHoehenGenKlOld = this.m_GeomHoehenGenKl;
			this.m_GeomDtHerkOld = this.m_GeomDtHerk;
			this.m_GeomKommentarOld = this.m_GeomKommentar;
			this.m_HasGeometriedatenOld = this.m_HasGeometriedaten;
			this.m_GeomCRSLageOld = this.m_GeomCRSLage;
			this.m_Strassenschluessel1Old = this.m_Strassenschluessel1;
			this.m_ColorOld = this.m_Color;
			this.m_ColorIndexOld = this.m_ColorIndex;
			this.m_NameOld = this.m_Name;
			this.sq = this.sp;
        }
		
        /// <summary>
        /// Restores the snapshot through the public setters rather than the fields. Each value that
        /// differs therefore marks the object modified, raises its notifications and reruns any
        /// length rule. A value that already matches stays silent.
        /// </summary>
        protected override void CopyFromOld() {
			// Setters run in this order, so listeners on one property may see a mix of restored
			// and not yet restored values on the others.
			this.Bauwerkstyp = this.m_BauwerkstypOld;
			this.Hersteller_Typ = this.m_Hersteller_TypOld;
			this.Adresse_Hersteller = this.m_Adresse_HerstellerOld;
			this.UFIS_Baunummer = this.m_UFIS_BaunummerOld;
			this.Uebergabebauwerk = this.m_UebergabebauwerkOld;
			this.BauwerkKommentar = this.m_BauwerkKommentarOld;
			this.Kombinationsanlage = this.m_KombinationsanlageOld;
			this.Kombinationsart = this.m_KombinationsartOld;
			this.Anl1Behandlungsart = this.m_Anl1BehandlungsartOld;
			this.Anl2Behandlungsart = this.m_Anl2BehandlungsartOld;
			this.Anl3Behandlungsart = this.m_Anl3BehandlungsartOld;
			this.Anl4Behandlungsart = this.m_Anl4BehandlungsartOld;
			this.Versickanltyp = this.m_VersickanltypOld;
			this.Geometry2 = this.m_Geometry2Old;
			this.Rechts = this.m_RechtsOld;
			this.Hoch = this.m_HochOld;
			this.Hoehe = this.m_HoeheOld;
			this.Strang = this.m_StrangOld;
			this.Geometry = this.m_GeometryOld;
			this.Typ = this.m_TypOld;
			this.AlteObjektbez = this.m_AlteObjektbezOld;
			this.LISA_GUID = this.m_LISA_GUIDOld;
			this.ReihenfolgeID = this.m_ReihenfolgeIDOld;
			this.Status = this.m_StatusOld;
			this.Baujahr = this.m_BaujahrOld;
			this.Entwaesserungsart = this.m_EntwaesserungsartOld;
			this.Strassenschluessel = this.m_StrassenschluesselOld;
			this.Strassenname = this.m_StrassennameOld;
			this.Ortsteilschluessel = this.m_OrtsteilschluesselOld;
			this.Ortsteilname = this.m_OrtsteilnameOld;
			this.LageOberflaeche = this.m_LageOberflaecheOld;
			this.KommentarLage = this.m_KommentarLageOld;
			this.UeberschwGebiet = this.m_UeberschwGebietOld;
			this.Abwasserart = this.m_AbwasserartOld;
			this.AbwasserartWGS = this.m_AbwasserartWGSOld;
			this.GWabstand = this.m_GWabstandOld;
			this.Wasserschutzzone = this.m_WasserschutzzoneOld;
			this.Bodenart = this.m_BodenartOld;
			this.GeomVorlBez = this.m_GeomVorlBezOld;
			this.GeoObjektart = this.m_GeoObjektartOld;
			this.GeoObjekttyp = this.m_GeoObjekttypOld;
			this.GeomLageGenKl = this.m_GeomLageGenKlOld;
			this.GeomHoehenGenKl = this.m_GeomHoehenGenKlOld;
			this.GeomDtHerk = this.m_GeomDtHerkOld;
			this.GeomKommentar = this.m_GeomKommentarOld;
			this.HasGeometriedaten = this.m_HasGeometriedatenOld;
			this.GeomCRSLage = this.m_GeomCRSLageOld;
			this.Strassenschluessel1 = this.m_Strassenschluessel1Old;
			this.Color = this.m_ColorOld;
			this.ColorIndex = this.m_ColorIndexOld;
			this.Name = this.m_NameOld;
			this.Kommentar = this.sq;
        }
		
        /// <summary>
        /// Chooses the writer by generic attribute type.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command) {
			Type attributeType = typeof(DBAttributeTyp);
			// Only ResultOutputAttribute selects the result writer; every other attribute type,
			// including DBModelAttribute, goes to ExecuteDbCommandStamm.
			if ((attributeType == typeof(ResultOutputAttribute))) {
                this.ExecuteDbCommandResult(command);
				
				return;
			}
			else {
                this.ExecuteDbCommandStamm(command);
				
				return;
			}
		}
		
        /// <summary>
        /// Combines the base validation with this type's four length rules.
        /// </summary>
        public override bool Validate() {
            bool valid = base.Validate();

			// The &= operator does not short-circuit, so every rule runs even after one fails. For
			// example, if the base returns true and Hersteller_Typ is too long, valid becomes
			// false, but the three remaining rules are still evaluated.
			valid &= ruleIsyBauwerkHersteller_Typ.IsValid(this);
			valid &= ruleIsyBauwerkAdresse_Hersteller.IsValid(this);
			valid &= ruleIsyBauwerkBauwerkKommentar.IsValid(this);
			valid &= ruleIsyBauwerkKombinationsart.IsValid(this);
			
            return valid;
        }

        #region ZE
		
        /// <summary>
        /// Berechnung von KnotenTyp
        /// </summary>
        protected override Nullable<byte> CalcKnotenTyp()
        {
			// Always returns the constant 2 for this node type, whatever its data.
			return ((byte)(2));
		}
		
        /// <summary>
        /// Setzt die Knotenkoordinaten
        /// </summary>
        /// <param name="xCoord">X-Koordinate</param>
        /// <param name="yCoord">Y-Koordinate</param>
        /// <param name="zCoord">Z-Koordinate</param>
        /// <seealso cref="Evdania.Extran.Data.DataObjects.IsyStammKnotenDO.SetCoordinates"/>
        public override void SetCoordinates(Nullable<double> xCoord, Nullable<double> yCoord, Nullable<double> zCoord)
        {
            // Coordinates are applied only when there is no system or its DoValidation is true.
            // Otherwise the call returns without changing anything and without raising Position.
            if(this.evdaniaSystem?.DoValidation ?? true)
            {
                base.SetCoordinates(xCoord, yCoord, zCoord);
				
                // Position is notified after the base has stored the coordinates, so listeners
                // read the new values.
                NotifyPropertyChanged("Position");
            }
        }

		/// <summary>
        /// Schreiben Standardwerte
        /// </summary>
        public override void SetStandardValues()
        {
			// These assignments go through setters, so any value that differs from the current one
			// marks the object modified and raises notifications.
			this.Bauwerkstyp = 1;
			this.Status = 0;
			this.Wasserschutzzone = 0;
		}
		
        /// <summary>
        /// Berechnung von Geometrien
        /// </summary>
		/// <seealso cref="Evdania.Extran.Data.DataObjects.IsyStammKnotenDO.SetGeometry"/>
        public override void SetGeometry()
        {
            // The base geometry is computed first, and Geometry2 is then derived from
            // Geometriedaten.
            base.SetGeometry();

            // With no Geometriedaten, Geometry2 keeps its previous value instead of being cleared.
            if (this.Geometriedaten == null)
                return;

            // Only the first polygon is used. A null or empty Polygone list makes the
            // null-conditional test false and clears Geometry2, and any further polygons are
            // ignored.
            if (this.Geometriedaten.Polygone?.Count > 0)
                this.Geometry2 = this.Geometriedaten.Polygone[0].ToMultiPolygon();
            else
                this.Geometry2 = null;
        }
		
        #endregion ZE
    }
}
