/*
 * Models a sub-catchment that produces dry-weather flow. It stores population density, water use
 * per person, hours of daily use and an extraneous-water share, and from these derives per-hectare
 * sewage and extraneous flows and totals over the area of the referencing pipes. Each setter marks
 * the object modified, runs its static validation rule and wraps the change in
 * started/changed/finished notifications. InternalPropertyChanged forwards input changes to the
 * derived flows and flags the pipes for UpdateHaltungen. During simulation, the two Tagesganglinie
 * methods refresh cached daily factors that GetAbfluss and the rain-dependent extraneous flow
 * read, while the persistence methods write fields to result or model tables and copy them to and
 * from HEC objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Sub-catchment entity implementing IProducesSchmutzfracht; its links to pipes and pollutant
    /// records are read from the inherited ListRefs.
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [Description("Gebiet, das dem Einzelknoten zugeordnet ist und Trockenwetterabfluss erzeugt")]
    [ResultOutput("Teileinzugsgebiet", true)]
	[DBModel("Teileinzugsgebiet", true)]
    public class TeileinzugsgebietDO : ModellObjektDO, IProducesSchmutzfracht
    {
        /// <summary>
        /// Backing field for Einwohnerdichte; each ...Old field next to a value holds the snapshot
        /// taken by Copy2Old and restored by CopyFromOld.
        /// </summary>
        protected double m_Einwohnerdichte;
        protected double m_EinwohnerdichteOld;
        /// <summary>
        /// The rules are static, so all instances share them; they are built once in the static
        /// constructor and run by the setters, Validate, ValidateClass and CheckReferences.
        /// </summary>
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietEinwohnerdichte;
        protected double m_Wasserverbrauch;
        protected double m_WasserverbrauchOld;
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietWasserverbrauch;
        protected double m_StundenmittelOld;
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietStundenmittel;
        protected double m_Fremdwasseranteil;
        protected double m_FremdwasseranteilOld;
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietFremdwasseranteil;
        protected string m_Zeitmuster;
        protected string m_ZeitmusterOld;
        /// <summary>
        /// Resolved time-pattern object belonging to the name in m_Zeitmuster; the two setters and
        /// CheckReferences keep name and object in step, and a non-null value switches the sewage
        /// flow to the time-pattern path.
        /// </summary>
        private ZeitmusterDO m_ZeitmusterRef;
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietZeitmusterRef;
        protected string m_Fremdwasserparameter;
        protected string m_FremdwasserparameterOld;
        /// <summary>
        /// Resolved parameter set for the name in m_Fremdwasserparameter; its OberflaechenAbfluss
        /// flag decides whether any rain-dependent extraneous flow is produced.
        /// </summary>
        private FremdwasserParameterDO m_FremdwasserparameterRef;
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebietFremdwasserparameterRef;
        /// <summary>
        /// Rule on Name that checks uniqueness among TeileinzugsgebietDO objects; it runs from both
        /// Validate and ValidateClass.
        /// </summary>
        public static ValidationRule<TeileinzugsgebietDO> ruleTeileinzugsgebiet;

        /// <summary>
        /// Each lambda reads the static field it is being assigned to, which works because the
        /// lambda runs only later, after the assignment has finished. The hash of each rule's own
        /// name string serves as its identifier, and the last argument names the checked property.
        /// </summary>
        static TeileinzugsgebietDO()
        {
            // Density must be zero or more: IncludeBoundaries makes 0 valid, while -1 fails at
            // error level. Wasserverbrauch and Fremdwasseranteil use the same lower bound.
            ruleTeileinzugsgebietEinwohnerdichte = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietEinwohnerdichte.Validate<double>(entity, entity.Einwohnerdichte),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Hystem" }
                },
                "ruleTeileinzugsgebietEinwohnerdichte".GetHashCode(), "Einwohnerdichte");

            ruleTeileinzugsgebietWasserverbrauch = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietWasserverbrauch.Validate<double>(entity, entity.Wasserverbrauch),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Hystem" }
                },
                "ruleTeileinzugsgebietWasserverbrauch".GetHashCode(), "Wasserverbrauch");

            // Stundenmittel must lie in (0, 24]. Zero is excluded and 24 is allowed, so 0 and 25
            // fail while 0.5 and 24 pass.
            ruleTeileinzugsgebietStundenmittel = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietStundenmittel.Validate<double>(entity, entity.Stundenmittel),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = false, Typ = ValidationType.Error },
                    new CheckDouble { Upper = 24, IncludeBoundaries = true, Typ = ValidationType.Error }
                },
                "ruleTeileinzugsgebietStundenmittel".GetHashCode(), "Stundenmittel");

            ruleTeileinzugsgebietFremdwasseranteil = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietFremdwasseranteil.Validate<double>(entity, entity.Fremdwasseranteil),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Hystem" }
                },
                "ruleTeileinzugsgebietFremdwasseranteil".GetHashCode(), "Fremdwasseranteil");

            // Both reference rules are configured as optional and reported at information level,
            // unlike the error-level value rules.
            ruleTeileinzugsgebietZeitmusterRef = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietZeitmusterRef.Validate<ZeitmusterDO>(entity, entity.m_ZeitmusterRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Zeitmuster", Typ = ValidationType.Information, Optional = true, Category = "", ErrorNumber = "" }
                },
                "ruleTeileinzugsgebietZeitmusterRef".GetHashCode(), "Zeitmuster");

            ruleTeileinzugsgebietFremdwasserparameterRef = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebietFremdwasserparameterRef.Validate<FremdwasserParameterDO>(entity, entity.m_FremdwasserparameterRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Fremdwasserparameter", Typ = ValidationType.Information, Optional = true, Category = "", ErrorNumber = "" }
                },
                "ruleTeileinzugsgebietFremdwasserparameterRef".GetHashCode(), "Fremdwasserparameter");

            ruleTeileinzugsgebiet = new ValidationRule<TeileinzugsgebietDO>(
                entity => ruleTeileinzugsgebiet.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckUnique<TeileinzugsgebietDO> { Typ = ValidationType.Error }
                },
                "ruleTeileinzugsgebiet".GetHashCode(), "");
        }

    	/// <summary>
    	/// Always returns 0 for this type.
    	/// </summary>
    	public override int GetHelpId()
        {
            return 0;
        }
	

		/// <summary>
		/// Einwohnerdichte im Teileinzugsgebiet.
		/// Beim Access Typ DAO.dbDouble.
		/// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("Anzahl der Einwohner pro Hektar Fläche. Wird benötigt, um die Abflussspende zu berechnen.")]
        [Unit("E_ha", "E/ha", "Einwohnerdichte")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Einwohnerdichte", -1, false, true, false, false, false, -1, true)]
        public double Einwohnerdichte
        {
            get
            {
                
                return m_Einwohnerdichte;
            }
            // Pattern shared by all value setters. The field is assigned and the object marked
            // modified only on a real change, and notifications fire only then. The property's
            // rule runs on every assignment, even an unchanged one, so assigning the same value
            // again still re-runs validation.
            set
            {
                bool changed = false;
                if (value!=m_Einwohnerdichte)
                {
                    SetModified();
                    m_Einwohnerdichte = value;
                    changed = true;
                }
                if (changed)
	            {
	                NotifyPropertyChangedStarted( "Einwohnerdichte" );
				}
                ruleTeileinzugsgebietEinwohnerdichte.IsValid(this);
                if (changed) 
	            {
	                NotifyPropertyChanged( "Einwohnerdichte" );
					NotifyPropertyChangedFinished( "Einwohnerdichte" );
				}
            }
        }
        /// <summary>
        /// Die benötigte Wassermenge im Teileinzugsgebiet
        /// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("Die Wassermenge, die pro Einwohner und Tag verbraucht wird. Wird benötigt, um die Abflussspende zu berechnen.")]
		[Unit("l_pro_E_d", "l/(E*d)", "Liter pro Einwohner und Tag")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Wasserverbrauch", -1, false, true, false, false, false, -1, true)]
        public double Wasserverbrauch
        {
            get
			{
			    return m_Wasserverbrauch;
			}
			set
			{
			    bool changed = false;
			    if (value!=m_Wasserverbrauch)
			    {
			        this.SetModified();
			        m_Wasserverbrauch = value;
			        changed = true;
			    }
			    if (changed)
			    {
			        this.NotifyPropertyChangedStarted("Wasserverbrauch");
			    }
			    ruleTeileinzugsgebietWasserverbrauch.IsValid(this);
			    if (changed) 
			    {
			        this.NotifyPropertyChanged("Wasserverbrauch");
					this.NotifyPropertyChangedFinished("Wasserverbrauch");
				}
			}

        }
		
		/// <summary>
		/// Defaults to 24 hours, so without a time pattern a new object spreads use over the whole
		/// day and Schmutzwasserabfluss equals the plain mean q.
		/// </summary>
		protected double m_Stundenmittel = 24;
        /// <summary>
        /// Die Anzahl der Stunden pro Tag, an denen der Wasserverbrauch anfällt
        /// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("Die Anzahl der Stunden pro Tag, an denen der Wasserverbrauch anfällt.")]
		[Unit("h_d", "h/d", "Stundenmittel")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Stundenmittel", -1, false, true, false, false, false, -1, true)]
        public double Stundenmittel
        {
            get
			{
			    return m_Stundenmittel;
			}
			set
			{
			    bool changed = false;
			    if (value!=m_Stundenmittel)
			    {
			        this.SetModified();
			        m_Stundenmittel = value;
			        changed = true;
			    }
			    if (changed)
			    {
			        this.NotifyPropertyChangedStarted("Stundenmittel");
			    }
			    ruleTeileinzugsgebietStundenmittel.IsValid(this);
			    if (changed) 
			    {
			        this.NotifyPropertyChanged("Stundenmittel");
					this.NotifyPropertyChangedFinished("Stundenmittel");
				}
			}

        }
		

		
		/// <summary>
		/// Der Fremdwasseranteil im Teileinzugsgebiet.
		/// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("")]
		[Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Fremdwasseranteil", -1, false, true, false, false, false, -1, true)]
        public double Fremdwasseranteil
        {
            get
			{
			    return m_Fremdwasseranteil;
			}
			set
			{
			    bool changed = false;
			    if (value!=m_Fremdwasseranteil)
			    {
			        this.SetModified();
			        m_Fremdwasseranteil = value;
			        changed = true;
			    }
			    if (changed)
			    {
			        this.NotifyPropertyChangedStarted("Fremdwasseranteil");
			    }
			    ruleTeileinzugsgebietFremdwasseranteil.IsValid(this);
			    if (changed) 
			    {
			        this.NotifyPropertyChanged("Fremdwasseranteil");
					this.NotifyPropertyChangedFinished("Fremdwasseranteil");
				}
			}

        }
        
         /// <summary>
		/// Die Fläche in dem Teileinzugsgebiet
		/// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
		[Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Flaeche", 2, false, true, true, true, false, -1, true)]
        [Description("Summe der Flächen, die dem Siedlungstyp zugeordnet sind")]
        public double Flaeche
        {
            // Computed on each read from the current referencing pipes; there is no setter and no
            // cached value.
            get
            {
                return CalcFlaeche();
            }

        }
        
		/// <summary>
		/// Der Schmutzwasserabfluss im Teileinzugsgebiet.
		/// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("der berechnete Schmutzwasserabfluss")]
		[Unit("l_pro_s_ha", "l/(s*ha)", "Liter pro Sekunde und Hektar")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Schmutzwasserabfluss", 2, false, true, true, true, false, -1, true)]
        public double Schmutzwasserabfluss
        {
            // Computed on each read by CalcSchmutzwasserabfluss from density, water use and either
            // the time pattern or Stundenmittel.
            get
			{
			    return CalcSchmutzwasserabfluss();
			}

        }
        
        /// <summary>
        /// Der Fremdwasserabfluss im Teileinzugsgebiet.
        /// </summary>
		[ResultOutput(typeof(double))]
        [DBModel(typeof(double))]
        [Description("der berechnete Fremdwasserabfluss")]
		[Unit("l_pro_s_ha", "l/(s*ha)", "Liter pro Sekunde und Hektar")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Fremdwasserabfluss", 2, false, true, true, true, false, -1, true)]
        public double Fremdwasserabfluss
        {
            // Computed on each read as the Fremdwasseranteil percentage of q, independent of
            // Stundenmittel and the time pattern.
            get
			{
			    return CalcFremdwasserabfluss();
			}

        }

		/// <summary>
		/// Der Name der Teileinzugsgebietszeitmustertabelle.
		/// </summary>
		[ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
		
		public string Zeitmuster
        {
            get 
			{
				return m_Zeitmuster;
			}
            // Trailing whitespace is trimmed before comparison when the system requests it, so "A
            // " and "A" count as the same name. SetReferenceName and the reference rule run on
            // every assignment. A ZeitmusterRef notification accompanies a name change, because
            // the reference follows the name.
            set
			{
				bool changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
				if (value!=m_Zeitmuster)
				{
				    this.SetModified();
				    m_Zeitmuster = value;
				    changed = true;
				}
				if (changed) 
				{
    				this.NotifyPropertyChangedStarted( "Zeitmuster");
				}
                this.SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
                ruleTeileinzugsgebietZeitmusterRef.IsValid(this);
                if (changed)
				{
					this.NotifyPropertyChanged( "Zeitmuster" );

                    this.NotifyPropertyChanged( "ZeitmusterRef" );
					this.NotifyPropertyChangedFinished( "Zeitmuster");
				}
                }
        }
        
        /// <summary>
		/// Referenz.
		/// </summary>
		[ResultOutput(typeof(int?))]
        [DBModel(typeof(int?))]
        [Description("Referenz")]

		public ZeitmusterDO ZeitmusterRef
		{
			get
		    {
		        return m_ZeitmusterRef;
		    }
		    // The old name is captured before SetReference, which receives both fields by ref. If
		    // the name field differs afterwards, a Zeitmuster notification is raised as well.
		    // SetModified runs only when the object reference itself changed.
		    set
		    {
				bool changed = (value!=m_ZeitmusterRef);
				if (changed)
				{
    				this.NotifyPropertyChangedStarted( "ZeitmusterRef" );
				}

				string strPropValueOld = m_Zeitmuster;
                this.SetReference(ref m_ZeitmusterRef, ref m_Zeitmuster, value);
                ruleTeileinzugsgebietZeitmusterRef.IsValid(this);
                
                if (changed)
				{
    				this.SetModified();
					this.NotifyPropertyChanged( "ZeitmusterRef" );
					this.NotifyPropertyChangedFinished( "ZeitmusterRef" );

                    if (strPropValueOld != m_Zeitmuster) this.NotifyPropertyChanged( "Zeitmuster" );
				}
    		}		

		}
				
			/// <summary>
		/// Anzahl der Haltungen
		/// </summary>
        [Description("")]
        [EvdaniaMetaData("TeileinzugsgebietDO_AnzahlHaltungen", -1, false, true, false, true, false, -1, true)]		
		public int AnzahlHaltungen
        {
            // Counted on each read by CalcAnzahlHaltungen; there is no stored value.
            get
            {
                return CalcAnzahlHaltungen();
            }

        }
        
		/// <summary>
		/// Der Name der Fremdwasserparametertabelle.
		/// </summary>
		[ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("TeileinzugsgebietDO_Fremdwasserparameter", -1, false, true, false, false, true, 30, false)]
		
		public string Fremdwasserparameter
        {
            get 
			{
				return m_Fremdwasserparameter;
			}
            // Same trimming and name/reference handling as the Zeitmuster setter, applied to the
            // extraneous-water parameter pair.
            set
			{
				bool changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
				if (value!=m_Fremdwasserparameter)
				{
				    this.SetModified();
				    m_Fremdwasserparameter = value;
				    changed = true;
				}
				if (changed) 
				{
    				this.NotifyPropertyChangedStarted( "Fremdwasserparameter");
				}
                this.SetReferenceName(ref m_FremdwasserparameterRef, m_Fremdwasserparameter);
                ruleTeileinzugsgebietFremdwasserparameterRef.IsValid(this);
                if (changed)
				{
					this.NotifyPropertyChanged( "Fremdwasserparameter" );

                    this.NotifyPropertyChanged( "FremdwasserparameterRef" );
					this.NotifyPropertyChangedFinished( "Fremdwasserparameter");
				}
                }
        }
        
        /// <summary>
		/// Referenz.
		/// </summary>
		[ResultOutput(typeof(int?))]
        [DBModel(typeof(int?))]
        [Description("Referenz")]

		public FremdwasserParameterDO FremdwasserparameterRef
		{
			get
		    {
		        return m_FremdwasserparameterRef;
		    }
		    // Mirrors the ZeitmusterRef setter for the parameter pair, including the extra name
		    // notification when SetReference altered the name.
		    set
		    {
				bool changed = (value!=m_FremdwasserparameterRef);
				if (changed)
				{
    				this.NotifyPropertyChangedStarted( "FremdwasserparameterRef" );
				}

				string strPropValueOld = m_Fremdwasserparameter;
                this.SetReference(ref m_FremdwasserparameterRef, ref m_Fremdwasserparameter, value);
                ruleTeileinzugsgebietFremdwasserparameterRef.IsValid(this);
                
                if (changed)
				{
    				this.SetModified();
					this.NotifyPropertyChanged( "FremdwasserparameterRef" );
					this.NotifyPropertyChangedFinished( "FremdwasserparameterRef" );

                    if (strPropValueOld != m_Fremdwasserparameter) this.NotifyPropertyChanged( "Fremdwasserparameter" );
				}
    		}		

		}
		
        #region ResultOutput

        /// <summary>
        /// Enables writing this type to the result table that ResultTable names.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Teileinzugsgebiet"; }
        }

        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Einwohnerdichte"].Value = Einwohnerdichte;
            command.Parameters["@Wasserverbrauch"].Value = Wasserverbrauch;
            command.Parameters["@Stundenmittel"].Value = Stundenmittel;
            command.Parameters["@Fremdwasseranteil"].Value = Fremdwasseranteil;
            command.Parameters["@Flaeche"].Value = Flaeche;
            command.Parameters["@Schmutzwasserabfluss"].Value = Schmutzwasserabfluss;
            command.Parameters["@Fremdwasserabfluss"].Value = Fremdwasserabfluss;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            if (ZeitmusterRef != null)
            {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
            }
            else
            {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Fremdwasserparameter"].Value = Fremdwasserparameter;
            if (FremdwasserparameterRef != null)
            {
                command.Parameters["@FremdwasserparameterRef"].Value = FremdwasserparameterRef.Id;
            }
            else
            {
                command.Parameters["@FremdwasserparameterRef"].Value = DBNull.Value;
            }
		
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

        #endregion ResultOutput

        #region Model

        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Model-table counterpart of ExecuteDbCommandResult; it also writes the inherited Color,
        /// ColorIndex and ColorLayerName values.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Einwohnerdichte"].Value = Einwohnerdichte;
            command.Parameters["@Wasserverbrauch"].Value = Wasserverbrauch;
            command.Parameters["@Stundenmittel"].Value = Stundenmittel;
            command.Parameters["@Fremdwasseranteil"].Value = Fremdwasseranteil;
            command.Parameters["@Flaeche"].Value = Flaeche;
            command.Parameters["@Schmutzwasserabfluss"].Value = Schmutzwasserabfluss;
            command.Parameters["@Fremdwasserabfluss"].Value = Fremdwasserabfluss;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            if (ZeitmusterRef != null)
            {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
            }
            else
            {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Fremdwasserparameter"].Value = Fremdwasserparameter;
            if (FremdwasserparameterRef != null)
            {
                command.Parameters["@FremdwasserparameterRef"].Value = FremdwasserparameterRef.Id;
            }
            else
            {
                command.Parameters["@FremdwasserparameterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
		
            command.Parameters["@Kommentar"].Value = Kommentar;

            command.Parameters["@LastModified"].Value =  EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
                
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
        
            command.ExecuteNonQuery();
        }

        #endregion Model

        /// <summary>
        /// Snapshots the editable fields, including the inherited colour, name and comment fields.
        /// Derived flows and the resolved reference objects are not stored; only the names are.
        /// </summary>
        protected override void Copy2Old()
        {
            m_EinwohnerdichteOld = m_Einwohnerdichte;
            m_WasserverbrauchOld = m_Wasserverbrauch;
            m_StundenmittelOld = m_Stundenmittel;
            m_FremdwasseranteilOld = m_Fremdwasseranteil;
            m_ZeitmusterOld = m_Zeitmuster;
            m_FremdwasserparameterOld = m_Fremdwasserparameter;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields. Each restored value
        /// therefore marks the object modified, is validated and raises notifications, and
        /// restoring the two names re-runs SetReferenceName for the references.
        /// </summary>
        protected override void CopyFromOld()
        {
            Einwohnerdichte = m_EinwohnerdichteOld;
            Wasserverbrauch = m_WasserverbrauchOld;
            Stundenmittel = m_StundenmittelOld;
            Fremdwasseranteil = m_FremdwasseranteilOld;
            Zeitmuster = m_ZeitmusterOld;
            Fremdwasserparameter = m_FremdwasserparameterOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Chooses the result writer when called with ResultOutputAttribute, and the model writer
        /// for any other attribute type.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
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
        
        /// <summary>
        /// Combines results with &amp;= rather than &amp;&amp;, so every rule runs and records its
        /// outcome even after one has failed. The two reference rules are not included here; they
        /// run in the setters and in CheckReferences.
        /// </summary>
        public override bool Validate()
        {
            bool result = base.Validate();
			result &= ruleTeileinzugsgebietEinwohnerdichte.IsValid(this);
            result &= ruleTeileinzugsgebietWasserverbrauch.IsValid(this);
            result &= ruleTeileinzugsgebietStundenmittel.IsValid(this);
            result &= ruleTeileinzugsgebietFremdwasseranteil.IsValid(this);
            result &= ruleTeileinzugsgebiet.IsValid(this);

            return result;
        }

        /// <summary>
        /// Class-level check: the base checks plus name uniqueness only.
        /// </summary>
        public override bool ValidateClass()
        {
            bool result = base.ValidateClass();
            result &= ruleTeileinzugsgebiet.IsValid(this);

             return result;
        }

        /// <summary>
        /// After the base checks, re-links both references from their stored names and validates
        /// each, without going through the property setters, so no notifications or modified marks
        /// result.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            
            SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleTeileinzugsgebietZeitmusterRef.IsValid(this);
            SetReferenceName(ref m_FremdwasserparameterRef, m_Fremdwasserparameter);
            ruleTeileinzugsgebietFremdwasserparameterRef.IsValid(this);
        }
		
        /// <summary>
        /// Copies values from a HEC object and returns false, changing nothing, when it is not a
        /// TeileinzugsgebietHec. Values go through the setters, so they are validated and notified,
        /// and setting Zeitmuster re-links ZeitmusterRef by name. Each kind of geometry is copied
        /// only when both this object and the source implement it.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
		{
		    TeileinzugsgebietHec hec = itwhhec as TeileinzugsgebietHec;
		    if (hec == null)
		    {
		        return false;
		    }

			this.Einwohnerdichte = (double)hec.Einwohnerdichte;
			this.Wasserverbrauch = (double)hec.Wasserverbrauch;
			this.Stundenmittel = (double)hec.Stundenmittel;
			this.Fremdwasseranteil = (double)hec.Fremdwasseranteil;
			this.Zeitmuster = hec.Zeitmuster;

			this.Name = hec.Name;
			this.Id = hec.Id;
			this.Kommentar = hec.Kommentar;
			this.LastModified = hec.LastModified;
			
			IPunctualGeometry iEvdaniaHecPunctualGeometry = this as IPunctualGeometry;
			if (iEvdaniaHecPunctualGeometry != null)
            {
                IPunctualGeometryHec iPunctualGeometryHec = itwhhec as IPunctualGeometryHec;
                if (iPunctualGeometryHec != null)
                {
				    iEvdaniaHecPunctualGeometry.XKoordinate = iPunctualGeometryHec.XKoordinate;
                    iEvdaniaHecPunctualGeometry.YKoordinate = iPunctualGeometryHec.YKoordinate;
                }
			}
					
			ILineGeometry iEvdaniaHecLineGeometry = this as ILineGeometry;
			if (iEvdaniaHecLineGeometry != null)
            {
                ILineGeometryHec lineGeometryHec = hec as ILineGeometryHec;
                if (lineGeometryHec != null)
                {
				    HECConverterLineGeometry.Set(iEvdaniaHecLineGeometry, lineGeometryHec);
                }
			}
            IMultiPolygonGeometry iMultiPolygonGeometry = this as IMultiPolygonGeometry;
            if (iMultiPolygonGeometry != null)
            {
                IMultiPolygonGeometryHec frontGeom = hec as IMultiPolygonGeometryHec;
                if (frontGeom != null)
                {
                    HECConverterMultiPolygonGeometry.Set(iMultiPolygonGeometry, frontGeom);
                }
            }

			return true;
		}


		/// <summary>
		/// Builds a HEC object from the current values. Geometry handling stops at the first kind
		/// both sides support: point geometry returns right after the coordinates, and line
		/// geometry right after conversion. Multipolygon geometry is reached only when neither of
		/// those applied.
		/// </summary>
		public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
		{
			TeileinzugsgebietHec hec = new TeileinzugsgebietHec();

			hec.Einwohnerdichte = this.Einwohnerdichte;
			hec.Wasserverbrauch = this.Wasserverbrauch;
			hec.Stundenmittel = this.Stundenmittel;
			hec.Fremdwasseranteil = this.Fremdwasseranteil;
			hec.Zeitmuster = this.Zeitmuster;

			hec.Name = this.Name;
			hec.Id = this.Id;
			hec.Kommentar = Kommentar;
			hec.LastModified = this.LastModified;
			
			IPunctualGeometry iEvdaniaHecPunctualGeometry = this as IPunctualGeometry;
			if (iEvdaniaHecPunctualGeometry != null)
            {
                IPunctualGeometryHec iPunctualGeometryHec = hec as IPunctualGeometryHec;
                if (iPunctualGeometryHec != null)
                {
				    iPunctualGeometryHec.XKoordinate = iEvdaniaHecPunctualGeometry.XKoordinate;
                    iPunctualGeometryHec.YKoordinate = iEvdaniaHecPunctualGeometry.YKoordinate;
                    return hec;
                }
			}
			
			ILineGeometry iEvdaniaHecLineGeometry = this as ILineGeometry;
			if (iEvdaniaHecLineGeometry != null)
            {
                ILineGeometryHec lineGeometryHec = hec as ILineGeometryHec;
                if (lineGeometryHec != null)
                {
				    HECConverterLineGeometry.Get(iEvdaniaHecLineGeometry, lineGeometryHec);
				    return hec;
				}
			}
            IMultiPolygonGeometry iMultiPolygonGeometry = this as IMultiPolygonGeometry;
            if (iMultiPolygonGeometry != null)
            {
                IMultiPolygonGeometryHec frontGeom = hec as IMultiPolygonGeometryHec;
                if (frontGeom != null)
                {
                    HECConverterMultiPolygonGeometry.Get(iMultiPolygonGeometry, frontGeom);
                }
            }
			
			return hec;
		}

        /// <summary>
        /// Mean dry-weather rate per hectare: E/ha times l/(E·d), divided by 86400 seconds per day,
        /// gives l/(s·ha). Example: 60 E/ha and 144 l/(E·d) give 8640 / 86400 = 0.1.
        /// </summary>
        private double q
        {
            get
            {
                //l / d in l / s
                return (Einwohnerdichte * Wasserverbrauch) / 86400.0;
            }
        }

        /// <summary>
        /// With a time pattern the mean q is returned, and daily variation enters later through
        /// faktor. Without one, use is packed into Stundenmittel hours: q · 24 / Stundenmittel, so
        /// q = 0.1 over 12 hours gives 0.2. A zero Stundenmittel returns 0 instead of dividing by
        /// zero.
        /// </summary>
        private double CalcSchmutzwasserabfluss()
        {
            if (ZeitmusterRef != null)
            {
                return q;
            }
            else
            {
                if (Stundenmittel == 0)
                    return 0;
                return (q * 24.0) / Stundenmittel;
            }
        }

        /// <summary>
        /// Fremdwasseranteil is a percentage of q, so q = 0.1 and 50 % give 0.1 · 50 · 0.01 = 0.05
        /// l/(s·ha).
        /// </summary>
        private double CalcFremdwasserabfluss()
        {
            return q * Fremdwasseranteil * 0.01;
        }

        /// <summary>
        /// Returns 0 unless a parameter set is linked and its OberflaechenAbfluss flag is set. With
        /// a time pattern, q is scaled by the last daily maximum factor and the extraneous flow is
        /// added; without one, q alone is used, and 0.001 converts litres to cubic metres. Example:
        /// q = 0.1, maximum factor 1.5 and Fremdwasserabfluss 0.05 give (0.15 + 0.05) · 0.001 =
        /// 0.0002.
        /// </summary>
        private double CalcFremdwasserabflussNiederschlagsabhaengig()
        {
            if (FremdwasserparameterRef != null && FremdwasserparameterRef.OberflaechenAbfluss)
            {
                //Nur das von den Teiltezugsgebieten Niederschlagsabhängige Fremdwasser wird im Haltungsobjekt eingetragen
                //Das Niederschlagsunabhangige Fremdwasser ist im Knoten einzutragen (->RueckkopplungFremdwassernZwischenKnotenundHaltungen)
                if (ZeitmusterRef != null)
                {
                    return ((q*m_dLastTagesmaximumFaktor) + CalcFremdwasserabfluss()) * 0.001;
                }
                else
                {
                    return q * 0.001;
                }
            }
            return 0;
        }
        public double FremdwasserabflussNiederschlagsabhaengig
        {
            get
            {
                return CalcFremdwasserabflussNiederschlagsabhaengig();
            }
        }

        /// <summary>
        /// Current daily-curve factor, set by TagesganglinieBerechnen and starting at 1.0;
        /// GetAbfluss applies it to the sewage part only.
        /// </summary>
        private double faktor = 1.0;
        public double Faktor
        {
            get {return faktor;}
        }
        /// <summary>
        /// Daily maximum factor, starting at 1.0 and set by TagesganglinieMaximalwertBerechnen;
        /// only the rain-dependent extraneous flow reads it.
        /// </summary>
        private double m_dLastTagesmaximumFaktor = 1.0;

        /// <summary>
        /// Total sewage flow is the per-hectare rate times Flaeche, so 0.2 l/(s·ha) over 3 ha gives
        /// 0.6 l/s.
        /// </summary>
        public double Qs
        {
            get { return Schmutzwasserabfluss*Flaeche;}
        }
        /// <summary>
        /// Total extraneous flow on the same basis: 0.05 l/(s·ha) over 3 ha gives 0.15 l/s.
        /// </summary>
        public double Qf
        {
            get { return Fremdwasserabfluss * Flaeche; }
        }

		/// <summary>
		/// Sets IsBeingDeleted first, then deletes the linked pollutant/settlement-type records
		/// before the base deletion. The matching entries are copied with ToList first, so deleting
		/// them cannot alter the sequence being walked.
		/// </summary>
		public override void Delete()
        {
            IsBeingDeleted = true;
            List<IBusinessEntity> lstSt = ListRefs.Where(sst => sst is StoffSiedlungstypDO).ToList();
            foreach (StoffSiedlungstypDO sst in lstSt)
            {
                evdaniaSystem.Delete(sst);
            }
            base.Delete();
        }

        /// <summary>
        /// Sums Einzugsgebiet over every pipe in ListRefs and ignores all other referencing
        /// objects; with no pipes the result is 0.
        /// </summary>
        private double CalcFlaeche()
        {
            double dFlaeche = 0;
            foreach (BusinessEntity lstRef in ListRefs)
            {
                if (lstRef is RohrDO)
                {
                    dFlaeche += (lstRef as RohrDO).Einzugsgebiet;
                }
            }
            return dFlaeche;
        }
        /// <summary>
        /// Counts only the pipes among ListRefs, on the same basis as CalcFlaeche.
        /// </summary>
        private int CalcAnzahlHaltungen()
        {
            int anzahl = 0;
            foreach (BusinessEntity lstRef in ListRefs)
            {
                if (lstRef is RohrDO)
                {
                    anzahl++;
                }
            }
            return anzahl;
        }		

        // Liefert den Teilezugsgebietsabfluss in m³/s zurück
        public double GetAbfluss() 
        {
            // Adds the per-hectare extraneous flow to the sewage flow scaled by faktor, then
            // multiplies by 0.001. Example: 0.05 + 0.2 · 1.2 = 0.29 gives 0.00029.
            return ((Fremdwasserabfluss + Schmutzwasserabfluss*faktor) * 0.001);
        }

        public double ZuflussanteilSchachtUnten { get; set; }

        /// <summary>
        /// Asks the time pattern for its factor at the given moment and stores it in faktor,
        /// returning true only when the value changed. Without a time pattern nothing changes, and
        /// the previous factor, initially 1.0, stays in effect.
        /// </summary>
        public bool TagesganglinieBerechnen(DateTime zeitpunkt)
        {
            bool bChanged = false;
            if (ZeitmusterRef != null)
            {
                double dFaktor = ZeitmusterRef.GetFaktor(zeitpunkt);
                if (dFaktor != faktor)
                {
                    bChanged = true;
                    faktor = dFaktor;
                }
            }
			return bChanged;
		}

        // Ermittelt den Tagesmaximalwert unabhängig vom einzelnen Zeitpunkt.
        public bool TagesganglinieMaximalwertBerechnen(DateTime zeitpunkt)
        {
            // Same update-and-report pattern as TagesganglinieBerechnen, but stores the maximum
            // factor that ZeitmusterRef.GetTagesgangMaximalFaktor supplies for the moment.
            bool bChanged = false;   
            if (ZeitmusterRef != null)
            {         
                double dFaktor = ZeitmusterRef.GetTagesgangMaximalFaktor(zeitpunkt);          
                if (dFaktor != m_dLastTagesmaximumFaktor)
                {
                    bChanged = true;
                    m_dLastTagesmaximumFaktor = dFaktor;
                }
            }
            return bChanged;
        }


        /// <summary>
        /// Last rain-dependent extraneous flow seen by FremdwasserNiederschlagsabhaengigChanged. It
        /// starts at 0, so the first call reports a change unless the current value is also 0.
        /// </summary>
        private double _fremdwasserNiederschlagsabhaengig;
        /// <summary>
        /// Compares the freshly computed value with the cached one, stores the new value and
        /// returns true on any difference. The comparison is exact, so even a tiny floating-point
        /// change counts.
        /// </summary>
        public bool FremdwasserNiederschlagsabhaengigChanged()
        {
            if(FremdwasserabflussNiederschlagsabhaengig != _fremdwasserNiederschlagsabhaengig)
            {
                _fremdwasserNiederschlagsabhaengig = FremdwasserabflussNiederschlagsabhaengig;
                return true;
            }
            return false;
        }
        #region Stoffdaten des TEZGs

        /// <summary>
        /// Sucht alle Siedlungstypen raus und legt Standardparametersätze an.
        /// Löscht den alten Parametersatz, falls dieser bereits vorhanden ist.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren)
        {
            ResetStoffgroesse(aktualisieren, true);
        }
        /// <summary>
        /// Brings this sub-catchment's pollutant records in line with all pollutant quantities,
        /// ordered by name. Records whose pollutant is no longer listed are deleted. Matching
        /// records are removed from the pending list and reset when aktualisieren is true. Each
        /// pollutant still pending then gets a standard parameter set. A second record for the same
        /// pollutant finds it already removed and is deleted, so only the first survives. Finally
        /// the cache is rebuilt, ordered by Stoff.
        /// </summary>
        public void ResetStoffgroesse(bool aktualisieren, bool bDelOrphaned)
        {
            // With bDelOrphaned set, orphaned records across the whole system are removed first;
            // the one-argument overload always passes true.
            if (bDelOrphaned) StoffSiedlungstypDO.DeleteOrphaned(evdaniaSystem);
            List<StoffgroesseDO> lstStoffe = evdaniaSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
            List<StoffSiedlungstypDO> lstSt = evdaniaSystem.GetList<StoffSiedlungstypDO>(z => z.SiedlungstypRef == this);

            foreach (StoffSiedlungstypDO st in  lstSt)
            {
                if (!lstStoffe.Contains(st.StoffRef))
                {
                    evdaniaSystem.Delete(st);
                }
                else
                {
                    lstStoffe.Remove(st.StoffRef);
                    if (aktualisieren)
                    {
                        st.Reset();
                    }
                }
            }
            foreach (StoffgroesseDO stoff in lstStoffe)
            {
                StoffSiedlungstypDO.CreateStandardParametersatz(evdaniaSystem, stoff, this);
            }
            m_Stoffzuordnung = evdaniaSystem.GetEnum<StoffSiedlungstypDO>(z => z.SiedlungstypRef == this).OrderBy(s => s.Stoff).ToList();
        }
        
        /// <summary>
        /// Cached pollutant records for this sub-catchment. Stoffzuordnung fills it lazily and
        /// ResetStoffgroesse replaces it; nothing else refreshes it, so records added elsewhere
        /// appear only after a reset.
        /// </summary>
        private List<StoffSiedlungstypDO> m_Stoffzuordnung;

        /// <summary>
        /// Liefert alle relevanten Stoffsiedlungstypen
        /// </summary>
        public List<StoffSiedlungstypDO> Stoffzuordnung
        {
            get
            {
                if (m_Stoffzuordnung == null)
                {
                    m_Stoffzuordnung = evdaniaSystem.GetList<StoffSiedlungstypDO>(z => z.SiedlungstypRef == this);
                }
                return m_Stoffzuordnung;
            }
        }
        #endregion
		/// <summary>
		/// Marks the object modified before the base export runs, so it counts as changed during
		/// that export.
		/// </summary>
		public override void ExportToModelDB(DirectDatabase db)
		{
			SetModified();
			base.ExportToModelDB(db);
		}

        /// <summary>
        /// Set when this object sees a sewage or extraneous flow change, and cleared by
        /// UpdateHaltungen, which skips its work while the flag is false.
        /// </summary>
        private bool _updateHaltungen = false;
        /// <summary>
        /// Calls the base first, then maps each input change to the derived flows it affects.
        /// Density and water use affect both flows; Stundenmittel and either form of the time
        /// pattern affect only the sewage flow; Fremdwasseranteil affects only the extraneous flow.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if (property == "Fremdwasserabfluss" || property == "Schmutzwasserabfluss")
                this._updateHaltungen = true;
            if (property == "Einwohnerdichte" ||
                property == "Wasserverbrauch")
            {
                NotifyPropertyChanged("Schmutzwasserabfluss");
                NotifyPropertyChanged("Fremdwasserabfluss");
            }
            else if (property == "Stundenmittel")
            {
                NotifyPropertyChanged("Schmutzwasserabfluss");
            }
            else if (property == "Fremdwasseranteil")
            {
                NotifyPropertyChanged("Fremdwasserabfluss");
            }
            if (property == "Zeitmuster" || property == "ZeitmusterRef")
            {
                NotifyPropertyChanged("Schmutzwasserabfluss");
            }
        }

        /// <summary>
        /// Aktualisiert die Abflüsse aller eingehenden Haltungen im Netz
        /// </summary>
        public void UpdateHaltungen()
        {
            // Returns at once unless a flow changed since the last call. The flag is cleared
            // before the loop, then every referencing pipe recomputes its constant inflow from
            // this sub-catchment.
            if (!this._updateHaltungen)
                return;
            this._updateHaltungen = false;
            foreach (BusinessEntity refObject in ListRefs)
            {
                if (refObject is RohrDO)
                {
                    RohrDO refRohr = refObject as RohrDO;
                    refRohr.BerechneKonstantenZuflussTezg();
                }
            }
        }

        /// <summary>
        /// Liefert die TW-Konzentrationen aller relevanten Stoffsiedlungstypen zum angegebenen Zeitpunkt
        /// </summary>
        /// <param name="zeit">Zeitpunkt</param>
        /// <returns>Liste der TW-Konzentrationen</returns>
        public List<double> TWKonzentration(DateTime zeit)
        {
            // Returns one entry per record in Stoffzuordnung, in its order. The list is pre-filled
            // with zeros so entries can be assigned by index. Each entry is the record's
            // Konzentration times its own time-pattern factor at the moment, or times 1.0 without
            // a pattern. Example: 400 with factor 1.2 gives 480.
            List<double> twFrachten = null;
            int nZahl = Stoffzuordnung.Count;

            twFrachten = new List<double>(nZahl);
            for (int i = 0; i < nZahl; i++)
                twFrachten.Add(0);
            
            int j = 0;
            if (Stoffzuordnung != null)
            {
                // The counter j advances once per record, keeping each result at the same index as
                // its record.
                Stoffzuordnung.ForEach(s =>
                    {
                        double dFaktor = 1.0;
                        if (s.ZeitmusterRef != null)
                            dFaktor = s.ZeitmusterRef.GetFaktor(zeit);
                        twFrachten[j] = s.Konzentration * dFaktor;
                        j++;
                    });
            }
            return twFrachten;
        }
        
		/// <summary>
		/// Builds a SiedlungstypHec carrying the same values that GetDataObjectHecGenerated copies,
		/// but without any geometry.
		/// </summary>
		public override EvdaniaObjektDOHec GetDataObjectHec()
		{
			SiedlungstypHec hec = new SiedlungstypHec();

			hec.Einwohnerdichte = this.Einwohnerdichte;
			hec.Wasserverbrauch = this.Wasserverbrauch;
			hec.Stundenmittel = this.Stundenmittel;
			hec.Fremdwasseranteil = this.Fremdwasseranteil;
			hec.Zeitmuster = this.Zeitmuster;

			hec.Name = this.Name;
			hec.Id = this.Id;
			hec.Kommentar = Kommentar;
			hec.LastModified = this.LastModified;

			return hec;
		}

    }
}
