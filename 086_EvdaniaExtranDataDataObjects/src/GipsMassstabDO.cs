/*
 * Defines two persisted data objects that write their values into database commands.
 * GipsMassstabDO holds a nullable divisor, a short postfix text and seven double settings. Each
 * double is rounded to two decimals on set, and each setter marks the object modified, raises
 * started, changed and finished notices and runs the static validation rule for its value. Divisor
 * and postfix also drive the derived MassstabName and, through InternalPropertyChanged, the Name.
 * Copy2Old snapshots values into the *Old fields and CopyFromOld writes them back.
 * GipsLzThemenContainerDO follows the same pattern for a single byte array.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    // Klassen beschreibende Daten

    
    [Evdania.Extran.Database.DBModel("GipsMassstab", true)]
    [System.ComponentModel.Description("")]
    /// <summary>
    /// Massstab in einem Gipslayout
    /// </summary>
    [Serializable]
    public class GipsMassstabDO : EvdaniaObjektDO
    {
        #region members
        /// <summary>
        /// Null means no divisor; CalcMassstabName and GetName then leave out their "1:" or "1zu"
        /// part.
        /// </summary>
        protected Int32? m_Divisor = null;
        /// <summary>
        /// Snapshot of m_Divisor, filled only by Copy2Old and read back by CopyFromOld.
        /// </summary>
        protected Int32? m_DivisorOld = null;
        
        /// <summary>
        /// The doubles start at 1, but their Old fields keep the double default 0 until Copy2Old
        /// runs, so CopyFromOld before any Copy2Old sets them to 0.
        /// </summary>
        protected double m_XOffset = 1;
        protected double m_XOffsetOld;
        /// <summary>
        /// Created once in the static constructor and shared by all instances; both the XOffset
        /// setter and Validate run it.
        /// </summary>
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabXOffset;
        
        protected double m_YOffset = 1;
        protected double m_YOffsetOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabYOffset;
        
        protected double m_Texthoehe = 1;
        protected double m_TexthoeheOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabTexthoehe;
        
        protected double m_Pfeillaenge = 1;
        protected double m_PfeillaengeOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabPfeillaenge;
        
        protected String m_PostfixMassstabName = null;
        protected String m_PostfixMassstabNameOld = null;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabPostfixMassstabName;
        
        protected double m_Profil = 1;
        protected double m_ProfilOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabProfil;
        
        protected double m_Kreisdurchmesser = 1;
        protected double m_KreisdurchmesserOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabKreisdurchmesser;
        
        protected double m_Block = 1;
        protected double m_BlockOld;
        public static ValidationRule<GipsMassstabDO> ruleGipsMassstabBlock;
        #endregion //members

        #region constructor
        public GipsMassstabDO()
            : base()
        {
            
        }
        
        /// <summary>
        /// Builds the eight rules once per type. Each lambda reads its own static field, which is
        /// already assigned by the time the rule can call it. Each rule is keyed by the hash of its
        /// own name string and tied to the property name given as the last argument.
        /// </summary>
        static GipsMassstabDO()
        {
            ruleGipsMassstabXOffset = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabXOffset.Validate<double>(entity, entity.XOffset); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabXOffset".GetHashCode(), "XOffset");
            ruleGipsMassstabYOffset = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabYOffset.Validate<double>(entity, entity.YOffset); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabYOffset".GetHashCode(), "YOffset");
            ruleGipsMassstabTexthoehe = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabTexthoehe.Validate<double>(entity, entity.Texthoehe); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabTexthoehe".GetHashCode(), "Texthoehe");
            ruleGipsMassstabPfeillaenge = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabPfeillaenge.Validate<double>(entity, entity.Pfeillaenge); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabPfeillaenge".GetHashCode(), "Pfeillaenge");
            ruleGipsMassstabPostfixMassstabName = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabPostfixMassstabName.Validate<String>(entity, entity.PostfixMassstabName); 
            	}, 
            	new CheckElement[] {
            		new CheckLength() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Laenge = 5,
            			Category = "Gips"}, 
            	}, "ruleGipsMassstabPostfixMassstabName".GetHashCode(), "PostfixMassstabName");
            ruleGipsMassstabProfil = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabProfil.Validate<double>(entity, entity.Profil); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabProfil".GetHashCode(), "Profil");
            ruleGipsMassstabKreisdurchmesser = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabKreisdurchmesser.Validate<double>(entity, entity.Kreisdurchmesser); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabKreisdurchmesser".GetHashCode(), "Kreisdurchmesser");
            ruleGipsMassstabBlock = new ValidationRule<GipsMassstabDO>(
            	(GipsMassstabDO entity) => { 
            		return ruleGipsMassstabBlock.Validate<double>(entity, entity.Block); 
            	}, 
            	new CheckElement[] {
            		new CheckDouble() {
            			Typ = Basestructures.Enums.ValidationType.Information,
            			Lower = 0,
            			IncludeBoundaries = false}, 
            	}, "ruleGipsMassstabBlock".GetHashCode(), "Block");
        }
        #endregion // constructor

        #region IContext
        /// <summary>
        /// Both classes return 0 here.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion

        #region properties
        /// <summary>
        /// Divisor is the only persisted value with no rounding and no validation rule, and
        /// Validate does not check it.
        /// </summary>
        [Evdania.Extran.Database.DBModel("int")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Divisor", -1, true, true, false, false, false, -1, true)]
        public Int32? Divisor
        {
            get
            {
                return m_Divisor;
            }
            set
            {
                bool ChangedEvent = false;
                // Lifted comparison on Int32?: null against null is equal and raises nothing,
                // while null against 5 counts as a change.
                if (value != m_Divisor)
                {
                    // SetModified runs before the field is assigned, so the modified state is set
                    // while the old value is still stored.
                    SetModified();
                    m_Divisor = value;
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Divisor");
                }
				
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Divisor");
					this.NotifyPropertyChangedFinished("Divisor");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_XOffset", 2, false, true, false, false, false, -1, true)]
        public double XOffset
        {
            get
            {
                return m_XOffset;
            }
            set
            {
                bool ChangedEvent = false;
                // Rounding before the comparison means 1.004 against a stored 1.00 counts as no
                // change: no SetModified and no notices. The second Math.Round at the assignment
                // gives the same value again.
                value = Math.Round(value, 2);
                if (value != m_XOffset)
                {
                    SetModified();
                    m_XOffset = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    // The started notice comes before validation, and the changed and finished
                    // notices come after it, so listeners see the rule run between them.
                    this.NotifyPropertyChangedStarted("XOffset");
                }
				// Runs on every set, even when nothing changed. Its bool result is not used here,
				// so the setter never rejects a value.
				ruleGipsMassstabXOffset.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("XOffset");
					this.NotifyPropertyChangedFinished("XOffset");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_YOffset", 2, false, true, false, false, false, -1, true)]
        public double YOffset
        {
            get
            {
                return m_YOffset;
            }
            set
            {
                bool ChangedEvent = false;
                // Same round, compare, validate and notify order as XOffset.
                value = Math.Round(value, 2);
                if (value != m_YOffset)
                {
                    SetModified();
                    m_YOffset = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("YOffset");
                }
				ruleGipsMassstabYOffset.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("YOffset");
					this.NotifyPropertyChangedFinished("YOffset");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Texthoehe", 2, false, true, false, false, false, -1, true)]
        public double Texthoehe
        {
            get
            {
                return m_Texthoehe;
            }
            set
            {
                bool ChangedEvent = false;
                // Same sequence as XOffset; a rounded value of 0 reaches the rule unchanged.
                value = Math.Round(value, 2);
                if (value != m_Texthoehe)
                {
                    SetModified();
                    m_Texthoehe = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Texthoehe");
                }
				ruleGipsMassstabTexthoehe.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Texthoehe");
					this.NotifyPropertyChangedFinished("Texthoehe");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Pfeillaenge", 2, false, true, false, false, false, -1, true)]
        public double Pfeillaenge
        {
            get
            {
                return m_Pfeillaenge;
            }
            set
            {
                bool ChangedEvent = false;
                // Same sequence as XOffset.
                value = Math.Round(value, 2);
                if (value != m_Pfeillaenge)
                {
                    SetModified();
                    m_Pfeillaenge = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Pfeillaenge");
                }
				ruleGipsMassstabPfeillaenge.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Pfeillaenge");
					this.NotifyPropertyChangedFinished("Pfeillaenge");
                }
            }
        }
        /// <summary>
        /// Read-only and without a DBModel attribute, so ExecuteDbCommandStamm never writes it;
        /// every read recomputes it through CalcMassstabName.
        /// </summary>
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_MassstabName", -1, false, true, true, true, false, -1, false)]
        public String MassstabName
        {
            get 
            {
                return CalcMassstabName();
            }
        }
        [Evdania.Extran.Database.DBModel(5)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_PostfixMassstabName", -1, true, true, false, false, false, 5, true)]
        public String PostfixMassstabName
        {
            get
            {
                return m_PostfixMassstabName;
            }
            set
            {
                bool ChangedEvent = false;
                // String inequality compares content, so null against an empty string counts as a
                // change, while the same text in a new instance does not.
                if (value != m_PostfixMassstabName)
                {
                    SetModified();
                    m_PostfixMassstabName = value;
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("PostfixMassstabName");
                }
				// Validated on every set, including a null value, which the length rule receives
				// as is.
				ruleGipsMassstabPostfixMassstabName.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("PostfixMassstabName");
					this.NotifyPropertyChangedFinished("PostfixMassstabName");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Profil", 2, false, true, false, false, false, -1, true)]
        public double Profil
        {
            get
            {
                return m_Profil;
            }
            set
            {
                bool ChangedEvent = false;
                // Same sequence as XOffset.
                value = Math.Round(value, 2);
                if (value != m_Profil)
                {
                    SetModified();
                    m_Profil = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Profil");
                }
				ruleGipsMassstabProfil.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Profil");
					this.NotifyPropertyChangedFinished("Profil");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Kreisdurchmesser", 2, false, true, false, false, false, -1, true)]
        public double Kreisdurchmesser
        {
            get
            {
                return m_Kreisdurchmesser;
            }
            set
            {
                bool ChangedEvent = false;
                // Same sequence as XOffset.
                value = Math.Round(value, 2);
                if (value != m_Kreisdurchmesser)
                {
                    SetModified();
                    m_Kreisdurchmesser = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Kreisdurchmesser");
                }
				ruleGipsMassstabKreisdurchmesser.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Kreisdurchmesser");
					this.NotifyPropertyChangedFinished("Kreisdurchmesser");
                }
            }
        }
        [Evdania.Extran.Database.DBModel("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsMassstabDO_Block", 2, false, true, false, false, false, -1, true)]
        public double Block
        {
            get
            {
                return m_Block;
            }
            set
            {
                bool ChangedEvent = false;
                // Same sequence as XOffset.
                value = Math.Round(value, 2);
                if (value != m_Block)
                {
                    SetModified();
                    m_Block = Math.Round(value, 2);
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Block");
                }
				ruleGipsMassstabBlock.IsValid(this);
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Block");
					this.NotifyPropertyChangedFinished("Block");
                }
            }
        }
        #endregion //properties

        #region methods
        
        #region DB methods
		 
		protected override bool ResultOutput {
		    get { return false; }
		}
		 
		
		/// <summary>
		/// Does nothing, so a command dispatched with ResultOutputAttribute is never executed.
		/// </summary>
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
		}
		
		 
		protected override bool ModelOutput {
		    get { return true; }
		}
		 
		
		/// <summary>
		/// Names the same table as the class's DBModel attribute.
		/// </summary>
		protected override string ResultTable {
		    get { return "GipsMassstab"; }
		}
		
		 
		
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Divisor"].Value = Divisor;
			
			command.Parameters["@XOffset"].Value = XOffset;
			
			command.Parameters["@YOffset"].Value = YOffset;
			
			command.Parameters["@Texthoehe"].Value = Texthoehe;
			
			command.Parameters["@Pfeillaenge"].Value = Pfeillaenge;
			
			command.Parameters["@PostfixMassstabName"].Value = PostfixMassstabName;
			
			command.Parameters["@Profil"].Value = Profil;
			
			command.Parameters["@Kreisdurchmesser"].Value = Kreisdurchmesser;
			
			command.Parameters["@Block"].Value = Block;

			// Name, Id, Kommentar and LastModified come from the base object; they are written
			// next to this class's own columns.
			command.Parameters["@Name"].Value = Name;
			
			command.Parameters["@Id"].Value = this.Id;
			
			command.Parameters["@Kommentar"].Value = Kommentar;
			
			// LastModified goes through a converter that is given the command as well as the
			// value.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			
			// Checked with IndexOf, so the same method serves commands with or without this
			// parameter; when it exists it gets the current Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}

			// The count of affected rows is discarded.
			command.ExecuteNonQuery();
		}
		
		
		/// <summary>
		/// Invokes the specific methods for the several DBModel attributes.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
		 
			// Dispatches on the generic type argument only: ResultOutputAttribute goes to the
			// empty Result method, and every other attribute type writes the master data.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
			} 
			else 
			{
				this.ExecuteDbCommandStamm(command);
			}
		}
		
		 
		
		/// <summary>
		/// Copies the fields directly and not through the setters, so taking a snapshot raises no
		/// notices, calls no SetModified and runs no rules.
		/// </summary>
		protected override void Copy2Old()
		{
			m_DivisorOld = m_Divisor;
			
			m_XOffsetOld = m_XOffset;
			
			m_YOffsetOld = m_YOffset;
			
			m_TexthoeheOld = m_Texthoehe;
			
			m_PfeillaengeOld = m_Pfeillaenge;
			
			m_PostfixMassstabNameOld = m_PostfixMassstabName;
			
			m_ProfilOld = m_Profil;
			
			m_KreisdurchmesserOld = m_Kreisdurchmesser;
			
			m_BlockOld = m_Block;

			m_NameOld = m_Name;
			this.KommentarOld = this.Kommentar;
		} 
		
		/// <summary>
		/// Restores through the setters, so each value that differs marks the object modified,
		/// raises notices and runs its rule. Restoring Divisor and PostfixMassstabName can trigger
		/// SetName. Name is restored afterwards, so the snapshot's Name wins over whatever SetName
		/// produced.
		/// </summary>
		protected override void CopyFromOld()
		{
			Divisor = m_DivisorOld;
			
			XOffset = m_XOffsetOld;
			
			YOffset = m_YOffsetOld;
			
			Texthoehe = m_TexthoeheOld;
			
			Pfeillaenge = m_PfeillaengeOld;
			
			PostfixMassstabName = m_PostfixMassstabNameOld;
			
			Profil = m_ProfilOld;
			
			Kreisdurchmesser = m_KreisdurchmesserOld;
			
			Block = m_BlockOld;

			Name = m_NameOld;
			Kommentar = this.KommentarOld;
		}

		 
		#endregion //DB methods

        #region method checks 
        /// <summary>
        /// Uses &amp;= and not &amp;&amp;, so every rule runs and can report even after an earlier
        /// one fails. The result is true only if the base and all eight rules pass.
        /// </summary>
        public override bool Validate()
        {
			bool res = base.Validate();
			
			res &= ruleGipsMassstabXOffset.IsValid(this);
			
			res &= ruleGipsMassstabYOffset.IsValid(this);
			
			res &= ruleGipsMassstabTexthoehe.IsValid(this);
			
			res &= ruleGipsMassstabPfeillaenge.IsValid(this);
			
			res &= ruleGipsMassstabPostfixMassstabName.IsValid(this);
			
			res &= ruleGipsMassstabProfil.IsValid(this);
			
			res &= ruleGipsMassstabKreisdurchmesser.IsValid(this);
			
			res &= ruleGipsMassstabBlock.IsValid(this);
			
			return res;
        }
        #endregion //method checks
        
        
		/// <summary>
		/// Examples: Divisor 50 with postfix "A" gives "1:50 A"; Divisor null with "A" gives "A";
		/// Divisor 50 with a blank postfix gives "1:50"; neither gives an empty string.
		/// </summary>
		public String CalcMassstabName()
		{
		    String ret = "";
		    if (Divisor.HasValue == true)
		        ret = "1:" + Divisor.ToString();
		    if (String.IsNullOrWhiteSpace(PostfixMassstabName) == false)
		    {
		        // The space is added only when a divisor part precedes the postfix.
		        if (Divisor.HasValue == true)
		            ret += " ";
		        ret += PostfixMassstabName;
		    }
		    
		    return ret;
		}
		
		/// <summary>
		/// Maps raw changes to the derived values. A Divisor or postfix change raises a
		/// MassstabName notice, and a MassstabName notice leads to SetName.
		/// </summary>
		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			
			if (property == "Divisor" || property == "PostfixMassstabName")
			{
			    NotifyPropertyChanged("MassstabName");
			}
			
			if (property == "MassstabName")
			{
			    // SetName assigns Name through its setter, so this rebuilds the persisted name
			    // from the current divisor and postfix.
			    SetName();
			}
		}
		
		/// <summary>
		/// Builds the stored name in a different format from CalcMassstabName. 50 with "A" gives
		/// "1zu50_A". The underscore is added even without a divisor, so null with "A" gives "_A".
		/// A blank postfix adds nothing.
		/// </summary>
		public static String GetName(Int32? divisor, String postfix)
		{
		    String ret = "";
		    if (divisor.HasValue == true)
		        ret = "1zu" + divisor.ToString();
		    if (String.IsNullOrWhiteSpace(postfix) == false)
		    {
		        ret += "_" + postfix;
		    }
		    
		    return ret;
		}

		/// <summary>
		/// Overwrites any Name set by hand with the value from GetName.
		/// </summary>
		public void SetName()
		{
		    String name = GetName(this.Divisor, this.PostfixMassstabName);
		    Name = name;
		}
		
		/// <summary>
		/// Goes through the setters, so each differing value fires notices and validation. Divisor
		/// and postfix come first and can rename this object. Name and Kommentar are not copied,
		/// and a null massstab throws when its Divisor is read.
		/// </summary>
		public void CopyValuesFrom(GipsMassstabDO massstab)
		{
		    this.Divisor = massstab.Divisor;
		    this.PostfixMassstabName = massstab.PostfixMassstabName;
		    this.XOffset = massstab.XOffset;
		    this.YOffset = massstab.YOffset;
		    this.Pfeillaenge = massstab.Pfeillaenge;
		    this.Texthoehe = massstab.Texthoehe;
		    this.Block = massstab.Block;
		    this.Profil = massstab.Profil;
		    this.Kreisdurchmesser = massstab.Kreisdurchmesser;
		}
		
		/// <summary>
		/// The values are already rounded to two decimals, so a 1e-6 tolerance only absorbs
		/// floating-point noise. 1.25 and 1.26 differ by 0.01 and count as unequal.
		/// </summary>
		private bool EqualWithTolerance(Double a, Double b)
		{
		    if (Math.Abs(a - b) < 0.000001)
		    {
		        return true;
		    }
		    return false;
		}

		/// <summary>
		/// Compares only the seven doubles. Divisor, postfix, Name and Kommentar are ignored, so
		/// 1:50 and 1:100 with the same settings count as equal. A null second throws.
		/// </summary>
		public bool HaveEqualValues(GipsMassstabDO second)
		{
		    if (EqualWithTolerance(this.XOffset, second.XOffset) == true && 
		        EqualWithTolerance(this.YOffset, second.YOffset) == true && 
		        EqualWithTolerance(this.Pfeillaenge, second.Pfeillaenge) == true && 
		        EqualWithTolerance(this.Texthoehe, second.Texthoehe) == true && 
		        EqualWithTolerance(this.Block, second.Block) == true && 
		        EqualWithTolerance(this.Profil, second.Profil) == true && 
		        EqualWithTolerance(this.Kreisdurchmesser, second.Kreisdurchmesser) == true)
		        return true;
		    return false;
		}

        /// <summary>
        /// Kopiert den Eintrag
        /// </summary>
        /// <param name="system">Kontextsystem</param>
        /// <param name="entityNew">neues Objekt</param>
        /// <param name="newName">Vergabe eines neuen Namens - nicht genutzt</param>
        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);

            // If entityNew is not a GipsMassstabDO, the cast yields null and the next line throws
            // a NullReferenceException.
            GipsMassstabDO massstab = entityNew as GipsMassstabDO;
            
            // Reads the postfix from the new object, so it builds on whatever the base copy left
            // there. Any non-empty postfix plus the five letters of "Kopie" is longer than the
            // Laenge 5 of its length rule.
            massstab.PostfixMassstabName = massstab.PostfixMassstabName + "Kopie";
			
			// Built from this source object's divisor and postfix, in the same "1:" format as
			// CalcMassstabName. For 50 and "A" the comment becomes "Kopie von 1:50 A". Without a
			// divisor, the space before the postfix is still added.
			String msName = "";
			if (Divisor.HasValue == true)
				msName = "1:" + Divisor.ToString();
			if (String.IsNullOrWhiteSpace(PostfixMassstabName) == false)
				msName += " " + PostfixMassstabName;
			massstab.Kommentar = "Kopie von " + msName;
            
        }
		#endregion //methods
    }
    
	
    /// <summary>
    /// Persists one opaque byte array of settings with the same modified, notify, snapshot and
    /// command-writing pattern, but with no validation rules.
    /// </summary>
    [Evdania.Extran.Database.DBModel("GipsLzThemenContainer", true)]
    [System.ComponentModel.Description("Einstellungen der Dialogs Langzeitthemenplan")]
    
    [Serializable]
    public class GipsLzThemenContainerDO : EvdaniaObjektDO
    {
        #region members
        /// <summary>
        /// Held by reference; the object never copies the bytes.
        /// </summary>
        protected byte[] m_Einstellungen = null;
        protected byte[] m_EinstellungenOld = null;
        
        #endregion //members

        #region constructor
        public GipsLzThemenContainerDO()
            : base()
        {
            
        }
        #endregion // constructor

        #region IContext
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion

        #region properties
        [Evdania.Extran.Database.DBModel("byte[]")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GipsLzThemenContainerDO_Einstellungen", -1, true, true, true, false, false, -1, false)]
        public byte[] Einstellungen
        {
            get
            {
                return m_Einstellungen;
            }
            set
            {
                bool ChangedEvent = false;
                // Compares array references, not contents. A new array with identical bytes counts
                // as a change, while editing the stored array in place and assigning it again
                // counts as none.
                if (value != m_Einstellungen)
                {
                    SetModified();
                    m_Einstellungen = value;
                    ChangedEvent = true;
                }

                if (ChangedEvent)
                {
                    this.NotifyPropertyChangedStarted("Einstellungen");
                }
				
                if (ChangedEvent)
                {
					this.NotifyPropertyChanged("Einstellungen");
					this.NotifyPropertyChangedFinished("Einstellungen");
                }
            }
        }
        #endregion //properties

        #region methods
        
        #region DB methods
		 
		protected override bool ResultOutput {
		    get { return false; }
		}
		 
		
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
		}
		
		 
		protected override bool ModelOutput {
		    get { return true; }
		}
		 
		
		protected override string ResultTable {
		    get { return "GipsLzThemenContainer"; }
		}
		
		 
		
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			// The array reference is passed as the parameter value; the command must already
			// define each named parameter except @Original_Id.
			command.Parameters["@Einstellungen"].Value = Einstellungen;
			
			command.Parameters["@Name"].Value = Name;
			
			command.Parameters["@Id"].Value = this.Id;
			
			command.Parameters["@Kommentar"].Value = Kommentar;
			
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}

			command.ExecuteNonQuery();
		}
		
		
		/// <summary>
		/// Invokes the specific methods for the several DBModel attributes.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
		 
			// Same dispatch as in GipsMassstabDO: only ResultOutputAttribute reaches the empty
			// Result method.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
			} 
			else 
			{
				this.ExecuteDbCommandStamm(command);
			}
		}
		
		 
		
		/// <summary>
		/// The snapshot shares the array with the live field, so editing the bytes in place also
		/// changes m_EinstellungenOld.
		/// </summary>
		protected override void Copy2Old()
		{
			m_EinstellungenOld = m_Einstellungen;

			m_NameOld = m_Name;
			this.KommentarOld = this.Kommentar;
		} 
		
		/// <summary>
		/// Restoring goes through the setter, so a different reference marks the object modified
		/// and raises notices. Name and Kommentar are restored afterwards.
		/// </summary>
		protected override void CopyFromOld()
		{
			Einstellungen = m_EinstellungenOld;

			Name = m_NameOld;
			Kommentar = this.KommentarOld;
		}

		 
		#endregion //DB methods


		#endregion //methods
    }

}
