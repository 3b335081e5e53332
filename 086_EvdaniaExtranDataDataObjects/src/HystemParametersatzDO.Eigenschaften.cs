/*
 * Holds the stored settings of a Hystem parameter set and the machinery around them: each setting
 * has a backing field, usually an Old twin, and often a static validation rule. Every setter
 * follows one pattern: compare, mark modified and store only on a real change, raise a Started
 * notice, run the setting's rule, then raise Changed and Finished. Named references keep a string
 * name and a resolved object in step through paired properties. Copy2Old and CopyFromOld snapshot
 * and restore the values, and ExecuteDbCommand sends the values to either the result table or the
 * master table. The static constructor builds all rules once, before any instance uses them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Basestructures.Enums;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    public partial class HystemParametersatzDO : RechenlaufParametersatzDO
    {
        /// <summary>
        /// Full path of the wave output file; CalcWellendateiname derives the bare file name from
        /// it, and that name is exposed read-only as Wellendateiname.
        /// </summary>
        protected string m_Wellendatei;
        /// <summary>
        /// Each field ending in Old receives its value from Copy2Old and is written back through
        /// the public setter by CopyFromOld; only fields that appear in that pair of methods have
        /// such a twin.
        /// </summary>
        protected string m_WellendateiOld;
        /// <summary>
        /// Static rules are shared by all instances and are assigned in the static constructor,
        /// which the runtime runs before the type is first used, so setters can call them without a
        /// null check.
        /// </summary>
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzWellendatei;
        /// <summary>
        /// A new object starts at 50 percent; AnteilObererSchacht is computed as 100 minus this
        /// value, so the default split is 50/50.
        /// </summary>
        protected double m_AnteilUntererSchacht = 50d;
        protected double m_AnteilUntererSchachtOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzAnteilUntererSchacht;
        /// <summary>
        /// Has no validation rule; GueteSimulationTemp in the other part can overwrite it for a
        /// while and later put the saved original back.
        /// </summary>
        protected bool m_GueteSimulation;
        protected bool m_GueteSimulationOld;
        /// <summary>
        /// The initializer gives 1, but the constructor body then assigns the configured Hystem
        /// time step through the property, so this value is seen only until that assignment.
        /// </summary>
        protected int m_Zeitschrittlaenge = 1;
        protected int m_ZeitschrittlaengeOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzZeitschrittlaenge;
        /// <summary>
        /// Also assigned from configuration in the constructor; no rule is attached.
        /// </summary>
        protected bool m_WelleNachErgebnisDB;
        protected bool m_WelleNachErgebnisDBOld;
        /// <summary>
        /// Path whose rule, metadata and database length all use the same 256-character limit.
        /// </summary>
        protected string m_KosimCSVDatei;
        protected string m_KosimCSVDateiOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzKosimCSVDatei;
        /// <summary>
        /// Rule for the derived Wellendateiname; that property has no setter, so the rule runs only
        /// from Validate.
        /// </summary>
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzWellendateiname;
        /// <summary>
        /// Defaults to uniform rain gauges; the checks in the other part treat every value other
        /// than Regenraster as gauge-based and look at the rain gauge assignments instead of the
        /// raster name.
        /// </summary>
        protected HystemParametersatzDO.EHerkunftRegenreihe m_HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberGleichmaessig;
        protected HystemParametersatzDO.EHerkunftRegenreihe m_HerkunftRegenreiheOld;
        /// <summary>
        /// Name half of the rain raster reference; the Regenraster and RegenrasterRef setters keep
        /// it in step with m_RegenrasterRef.
        /// </summary>
        protected string m_Regenraster;
        protected string m_RegenrasterOld;
        /// <summary>
        /// Resolved raster object; it has no Old twin, so CopyFromOld reaches it only by assigning
        /// the name again through the Regenraster setter.
        /// </summary>
        private RegenrasterDO m_RegenrasterRef;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzRegenrasterRef;
        /// <summary>
        /// Pre-rain value for the raster case; CheckVorregen expects 20 to 30 whenever outer
        /// catchments exist and the source is Regenraster.
        /// </summary>
        protected int m_Vorregen;
        protected int m_VorregenOld;
        /// <summary>
        /// Name half of the evaporation reference, paired with m_VerdunstungRef.
        /// </summary>
        protected string m_Verdunstung;
        protected string m_VerdunstungOld;
        private VerdunstungDO m_VerdunstungRef;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzVerdunstungRef;
        /// <summary>
        /// Name of a long-term parameter set; it has no Old twin, carries neither DBModel nor
        /// ResultOutput, and neither database routine writes it, so it exists only in memory.
        /// </summary>
        protected string m_Langzeit;
        private LangzeitParametersatzDO m_LangzeitRef;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzLangzeitRef;
        /// <summary>
        /// Stored flag written by both database routines; it is separate from the plain
        /// KeineWelleNachErgebnisDB property in the other part, which no routine here writes.
        /// </summary>
        protected bool m_KeineWelleNachErgebnisDBHys;
        protected bool m_KeineWelleNachErgebnisDBHysOld;
        /// <summary>
        /// Output path for the final system state; no length or other rule is attached.
        /// </summary>
        protected string m_FinalHotStart;
        protected string m_FinalHotStartOld;
        /// <summary>
        /// Nullable interval in minutes between system-state writes; its rule demands at least 1.
        /// </summary>
        protected int? m_IntervallSystemzustand;
        protected int? m_IntervallSystemzustandOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzIntervallSystemzustand;
        /// <summary>
        /// Path of the state file read at start; no rule is attached.
        /// </summary>
        protected string m_SystemzustandsdateiStart;
        protected string m_SystemzustandsdateiStartOld;
        /// <summary>
        /// Snow/rain temperature limit, kept at one decimal by its setter; starts at 0.
        /// </summary>
        protected double m_DividingTemperature;
        protected double m_DividingTemperatureOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzDividingTemperature;
        /// <summary>
        /// Name half of the temperature measurement reference; two rules watch it, a condition tied
        /// to snow melt and the optional reference check.
        /// </summary>
        protected string m_TemperatureData;
        protected string m_TemperatureDataOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzTemperatureData;
        /// <summary>
        /// Resolved measurement object; CheckTemperaturganglinieZeitraum reads its Regenbeginn and
        /// Regenende to test that the simulation span is covered.
        /// </summary>
        private MessdatenDO m_TemperatureDataRef;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzTemperatureDataRef;
        /// <summary>
        /// Yearly mean wind speed in km/h, kept as a whole number by its setter.
        /// </summary>
        protected double m_AverageWindspeed;
        protected double m_AverageWindspeedOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzAverageWindspeed;
        /// <summary>
        /// Elevation in metres, kept as a whole number by its setter.
        /// </summary>
        protected double m_Elevation;
        protected double m_ElevationOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzElevation;
        /// <summary>
        /// Switches on the snow-melt checks: with it set, CheckTemperaturSchneeschmelze requires
        /// TemperatureDataRef and CheckTemperaturganglinieZeitraum requires that data to cover the
        /// simulation period.
        /// </summary>
        protected bool m_EnableSchneeschmelze;
        protected bool m_EnableSchneeschmelzeOld;
        /// <summary>
        /// Name half of the wind time-pattern reference; its condition rule requires the pattern to
        /// carry monthly factors.
        /// </summary>
        protected string m_WindPattern;
        protected string m_WindPatternOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzWindPattern;
        private ZeitmusterDO m_WindPatternRef;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzWindPatternRef;
        /// <summary>
        /// Defaults to 0.5; its setter keeps one decimal and its rule warns outside 0 to 1.
        /// </summary>
        protected double m_ATIWeight = 0.5;
        protected double m_ATIWeightOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzATIWeight;
        /// <summary>
        /// Defaults to 0.6; its setter keeps one decimal and its rule warns outside 0 to 1.
        /// </summary>
        protected double m_NegativeMeltRatio = 0.6;
        protected double m_NegativeMeltRatioOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzNegativeMeltRatio;
        /// <summary>
        /// Snow-area values for impervious surfaces; null until assigned, for example by
        /// InitSnwoLists, and each entry must lie between 0 and 1 to pass its rule.
        /// </summary>
        protected List<double> m_Impervious;
        /// <summary>
        /// Copy2Old assigns the list object itself, so this twin and the live field share one list
        /// and changes made inside the list show in both.
        /// </summary>
        protected List<double> m_ImperviousOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzImpervious;
        protected List<double> m_Pervious;
        protected List<double> m_PerviousOld;
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatzPervious;
        /// <summary>
        /// Class-level rule, reported against Name; it bundles uniqueness and the cross-property
        /// checks defined in the other part.
        /// </summary>
        public static ValidationRule<HystemParametersatzDO> ruleHystemParametersatz;

        /// <summary>
        /// Shows the setter pattern used by every plain property here: the value is stored and
        /// SetModified called only when it differs, but the rule runs on every assignment, so
        /// assigning the same path again refreshes its validation state without marking the object
        /// modified.
        /// </summary>
        [Description("Pfad und Name der Wellendatei für die Ausgabe"), DBModel(256), ResultOutput(256), EvdaniaMetaDataAttribute("HystemParametersatzDO_Wellendatei",-1,true,true,false,false,false,256,false)]
        public string Wellendatei
        {
            get
            {
                return m_Wellendatei;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_Wellendatei)
                {
                    // SetModified is called before the field changes, so the object is flagged
                    // even if a later step in this setter throws.
                    this.SetModified();
                    m_Wellendatei = value;
                    raisePropertyChanged = true;
                }

                // Started is raised only for a real change, keeping Started, Changed and Finished
                // balanced for listeners.
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Wellendatei");       

                // The value is already stored when the rule runs, so an invalid path is kept and
                // only reported; the bool the rule returns is ignored here and is collected again
                // by Validate.
                ruleHystemParametersatzWellendatei.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    // Changed and Finished come after the rule, so anything reacting to them sees
                    // the validation result for the new value.
                    NotifyPropertyChanged("Wellendatei");
                    NotifyPropertyChangedFinished("Wellendatei");         
                }
            }
        }

        /// <summary>
        /// Percentage routed to the lower shaft; a change passes through the other part's
        /// InternalPropertyChanged, which also announces AnteilObererSchacht, so setting 30 makes
        /// AnteilObererSchacht read 70.
        /// </summary>
        [Description(""), DBModel("double"), ResultOutput("double"), Unit("Prozent", "%", ""), EvdaniaMetaDataAttribute("HystemParametersatzDO_AnteilUntererSchacht",-1,false,true,false,false,false,-1,true)]
        public double AnteilUntererSchacht
        {
            get
            {
                return m_AnteilUntererSchacht;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_AnteilUntererSchacht)
                {
                    this.SetModified();
                    m_AnteilUntererSchacht = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("AnteilUntererSchacht");       

                // Error outside 0 to 100 inclusive; a value such as 120 is still stored before the
                // rule flags it.
                ruleHystemParametersatzAnteilUntererSchacht.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("AnteilUntererSchacht");
                    NotifyPropertyChangedFinished("AnteilUntererSchacht");         
                }
            }
        }

        /// <summary>
        /// No rule of its own, so the setter only stores the value and notifies.
        /// </summary>
        [Description("Simulation mit Schmutzfrachten ein-/ausschalten"), DBModel("bool"), ResultOutput("bool"), EvdaniaMetaDataAttribute("HystemParametersatzDO_GueteSimulation",-1,false,true,false,false,false,-1,true)]
        public bool GueteSimulation
        {
            get
            {
                return m_GueteSimulation;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_GueteSimulation)
                {
                    this.SetModified();
                    m_GueteSimulation = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("GueteSimulation");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("GueteSimulation");
                    NotifyPropertyChangedFinished("GueteSimulation");         
                }
            }
        }

        /// <summary>
        /// Time step in minutes; change detection is an integer compare, so assigning the same step
        /// produces no events.
        /// </summary>
        [Description(""), DBModel("int"), ResultOutput("int"), Unit("min", "min", "Minuten"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Zeitschrittlaenge",-1,false,true,false,false,false,-1,true)]
        public int Zeitschrittlaenge
        {
            get
            {
                return m_Zeitschrittlaenge;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_Zeitschrittlaenge)
                {
                    this.SetModified();
                    m_Zeitschrittlaenge = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Zeitschrittlaenge");       

                // The rule excludes its lower bound of 0 and has no upper bound, so 1 is the
                // smallest accepted value and 0 or any negative number is an error.
                ruleHystemParametersatzZeitschrittlaenge.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Zeitschrittlaenge");
                    NotifyPropertyChangedFinished("Zeitschrittlaenge");         
                }
            }
        }

        /// <summary>
        /// Carries DBModel and ResultOutput, so both database routines write it; no rule is
        /// attached.
        /// </summary>
        [Description("Vorgabe, ob die Welle in die Ergebnisdatenbank ausgegeben werden soll"), DBModel("bool"), ResultOutput("bool"), EvdaniaMetaDataAttribute("HystemParametersatzDO_WelleNachErgebnisDB",-1,false,false,false,false,false,-1,true)]
        public bool WelleNachErgebnisDB
        {
            get
            {
                return m_WelleNachErgebnisDB;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_WelleNachErgebnisDB)
                {
                    this.SetModified();
                    m_WelleNachErgebnisDB = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("WelleNachErgebnisDB");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("WelleNachErgebnisDB");
                    NotifyPropertyChangedFinished("WelleNachErgebnisDB");         
                }
            }
        }

        /// <summary>
        /// Change detection is an ordinary string compare, so a case-only change such as "a.csv" to
        /// "A.csv" counts as a change.
        /// </summary>
        [Description(""), DBModel(256), ResultOutput(256), EvdaniaMetaDataAttribute("HystemParametersatzDO_KosimCSVDatei",-1,true,false,false,false,false,256,true)]
        public string KosimCSVDatei
        {
            get
            {
                return m_KosimCSVDatei;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_KosimCSVDatei)
                {
                    this.SetModified();
                    m_KosimCSVDatei = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("KosimCSVDatei");       

                // Only the 256-character length check applies here.
                ruleHystemParametersatzKosimCSVDatei.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("KosimCSVDatei");
                    NotifyPropertyChangedFinished("KosimCSVDatei");         
                }
            }
        }

        /// <summary>
        /// Read-only and recomputed on each read, e.g. a Wellendatei of C:\Daten\welle.dat reads as
        /// welle.dat; it has ResultOutput but no DBModel, so only the result routine writes it.
        /// </summary>
        [Description(""), ResultOutput(256), EvdaniaMetaDataAttribute("HystemParametersatzDO_Wellendateiname",-1,true,false,true,true,false,256,false)]
        public string Wellendateiname
        {
            get
            {
                return CalcWellendateiname();
            }
        }

        /// <summary>
        /// Has DBModel but not ResultOutput, so only the master routine writes it; it has no rule
        /// of its own, but the class rule's checks branch on it.
        /// </summary>
        [Description(""), DBModel("EHerkunftRegenreihe"), EvdaniaMetaDataAttribute("HystemParametersatzDO_HerkunftRegenreihe",-1,false,true,true,false,false,-1,true)]
        public HystemParametersatzDO.EHerkunftRegenreihe HerkunftRegenreihe
        {
            get
            {
                return m_HerkunftRegenreihe;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_HerkunftRegenreihe)
                {
                    this.SetModified();
                    m_HerkunftRegenreihe = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("HerkunftRegenreihe");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("HerkunftRegenreihe");
                    NotifyPropertyChangedFinished("HerkunftRegenreihe");         
                }
            }
        }

        /// <summary>
        /// Name side of the rain raster link; the name and the object are kept together by this
        /// setter and RegenrasterRef.
        /// </summary>
        [Description(""), DBModel(30), EvdaniaMetaDataAttribute("HystemParametersatzDO_Regenraster",-1,true,true,false,false,true,30,true)]
        public string Regenraster
        {
            get
            {
                return m_Regenraster;
            }

            set
            {
                bool raisePropertyChanged = false;
                 // With the system's TrimEnd option set, trailing blanks are cut before the
                 // compare, so "R1  " and a stored "R1" count as equal and raise nothing.
                 if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Regenraster)
                {
                    this.SetModified();
                    m_Regenraster = value;
                    raisePropertyChanged = true;
                }
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Regenraster");       
                // Runs on every assignment, changed or not, and hands the reference field over by
                // ref so it can be brought in line with the current name before the reference rule
                // checks it.
                this.SetReferenceName(ref m_RegenrasterRef, m_Regenraster);

                // The reference rule is optional and of Information type, so an unresolved name is
                // only reported, never blocked.
                ruleHystemParametersatzRegenrasterRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Regenraster");
                    // RegenrasterRef is announced with the name because resolving the name may
                    // have replaced the object.
                    NotifyPropertyChanged("RegenrasterRef");
                    NotifyPropertyChangedFinished("Regenraster");         
                }
            }
        }

        /// <summary>
        /// Object side of the rain raster link; assigning it also rewrites the name, and both sides
        /// are announced when the name moved.
        /// </summary>
        [Description("Referenz"), DBModel("int?")]
        public RegenrasterDO RegenrasterRef
        {
            get
            {
                return m_RegenrasterRef;
            }

            set
            {
                // Change is judged by object identity before SetReference runs, so assigning the
                // same object raises nothing and leaves the modified flag alone.
                bool raisePropertyChanged = (value != m_RegenrasterRef);
                if (raisePropertyChanged)
                    NotifyPropertyChangedStarted("RegenrasterRef");     
                // The name is kept beforehand because SetReference receives m_Regenraster by ref
                // and can rewrite it; comparing afterwards decides whether Regenraster must also
                // be announced.
                string oldName = m_Regenraster;
                this.SetReference(ref m_RegenrasterRef, ref m_Regenraster, value);

                ruleHystemParametersatzRegenrasterRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    // Unlike the name setter, SetModified comes after the reference is stored and
                    // only when the object differs.
                    SetModified();
                    NotifyPropertyChanged("RegenrasterRef");
                    NotifyPropertyChangedFinished("RegenrasterRef");         
                    if (oldName != m_Regenraster)
                        NotifyPropertyChanged("Regenraster");
                }
            }
        }

        /// <summary>
        /// Stored pre-rain value for the raster case; CheckVorregen expects 20 to 30 when outer
        /// catchments exist, e.g. 25 passes and 19 fails.
        /// </summary>
        [Description(""), DBModel("int"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Vorregen",-1,false,true,false,false,false,-1,true)]
        public int Vorregen
        {
            get
            {
                return m_Vorregen;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_Vorregen)
                {
                    this.SetModified();
                    m_Vorregen = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Vorregen");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Vorregen");
                    NotifyPropertyChangedFinished("Vorregen");         
                }
            }
        }

        /// <summary>
        /// Carries ResultOutput as well as DBModel, so both routines write the name and the
        /// reference id; otherwise the same pattern as Regenraster.
        /// </summary>
        [Description(""), DBModel(30), ResultOutput(30), EvdaniaMetaDataAttribute("HystemParametersatzDO_Verdunstung",-1,true,true,false,false,true,30,true)]
        public string Verdunstung
        {
            get
            {
                return m_Verdunstung;
            }

            set
            {
                bool raisePropertyChanged = false;
                 // Trailing blanks are trimmed only when a system is attached and its TrimEnd
                 // option is on; without a system the raw value is compared and stored.
                 if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Verdunstung)
                {
                    this.SetModified();
                    m_Verdunstung = value;
                    raisePropertyChanged = true;
                }
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Verdunstung");       
                // Re-resolves m_VerdunstungRef from the current name on every assignment, then its
                // optional Information rule runs.
                this.SetReferenceName(ref m_VerdunstungRef, m_Verdunstung);

                ruleHystemParametersatzVerdunstungRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Verdunstung");
                    NotifyPropertyChanged("VerdunstungRef");
                    NotifyPropertyChangedFinished("Verdunstung");         
                }
            }
        }

        /// <summary>
        /// Object side of the evaporation link; it writes its name back into m_Verdunstung through
        /// SetReference.
        /// </summary>
        [Description("Referenz"), DBModel("int?"), ResultOutput("int?")]
        public VerdunstungDO VerdunstungRef
        {
            get
            {
                return m_VerdunstungRef;
            }

            set
            {
                // Identity compare taken before SetReference, as in the other reference setters.
                bool raisePropertyChanged = (value != m_VerdunstungRef);
                if (raisePropertyChanged)
                    NotifyPropertyChangedStarted("VerdunstungRef");     
                string oldName = m_Verdunstung;
                this.SetReference(ref m_VerdunstungRef, ref m_Verdunstung, value);

                ruleHystemParametersatzVerdunstungRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("VerdunstungRef");
                    NotifyPropertyChangedFinished("VerdunstungRef");         
                    // Verdunstung is announced only when SetReference actually changed the name,
                    // so subscribers to the name see no event when the new object carries the same
                    // name.
                    if (oldName != m_Verdunstung)
                        NotifyPropertyChanged("Verdunstung");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters this one does not call SetModified, so changing only this name
        /// does not flag the object, consistent with neither database routine writing it.
        /// </summary>
        [Description("Langzeitparametersatz, für den Ereignisse erzeugt werden sollen"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Langzeit",-1,false,false,false,false,true,30,true)]
        public string Langzeit
        {
            get
            {
                return m_Langzeit;
            }

            set
            {
                bool raisePropertyChanged = false;
                 // Same trimming as the other names, which keeps lookups against trimmed names
                 // consistent.
                 if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Langzeit)
                {
                    m_Langzeit = value;
                    raisePropertyChanged = true;
                }
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Langzeit");       
                this.SetReferenceName(ref m_LangzeitRef, m_Langzeit);

                // The long-term reference rule is of Warning type, stronger than the Information
                // used for the other references.
                ruleHystemParametersatzLangzeitRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Langzeit");
                    NotifyPropertyChanged("LangzeitRef");
                    NotifyPropertyChangedFinished("Langzeit");         
                }
            }
        }

        /// <summary>
        /// Object side of the long-term link; it too skips SetModified when the object changes.
        /// </summary>
        [Description("Referenz")]
        public LangzeitParametersatzDO LangzeitRef
        {
            get
            {
                return m_LangzeitRef;
            }

            set
            {
                bool raisePropertyChanged = (value != m_LangzeitRef);
                if (raisePropertyChanged)
                    NotifyPropertyChangedStarted("LangzeitRef");     
                string oldName = m_Langzeit;
                // SetReference may rewrite m_Langzeit; the name compare below then decides whether
                // Langzeit is announced too.
                this.SetReference(ref m_LangzeitRef, ref m_Langzeit, value);

                ruleHystemParametersatzLangzeitRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("LangzeitRef");
                    NotifyPropertyChangedFinished("LangzeitRef");         
                    if (oldName != m_Langzeit)
                        NotifyPropertyChanged("Langzeit");
                }
            }
        }

        /// <summary>
        /// Persisted flag written by both routines; no rule is attached.
        /// </summary>
        [Description(""), DBModel("bool"), ResultOutput("bool"), EvdaniaMetaDataAttribute("HystemParametersatzDO_KeineWelleNachErgebnisDBHys",-1,false,true,false,false,false,-1,true)]
        public bool KeineWelleNachErgebnisDBHys
        {
            get
            {
                return m_KeineWelleNachErgebnisDBHys;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_KeineWelleNachErgebnisDBHys)
                {
                    this.SetModified();
                    m_KeineWelleNachErgebnisDBHys = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("KeineWelleNachErgebnisDBHys");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("KeineWelleNachErgebnisDBHys");
                    NotifyPropertyChangedFinished("KeineWelleNachErgebnisDBHys");         
                }
            }
        }

        /// <summary>
        /// Persisted path with no rule; null and empty are both accepted.
        /// </summary>
        [Description("Ausgabe Systemzustandsdatei"), DBModel("string"), ResultOutput("string"), EvdaniaMetaDataAttribute("HystemParametersatzDO_FinalHotStart",-1,true,true,false,false,false,-1,true)]
        public string FinalHotStart
        {
            get
            {
                return m_FinalHotStart;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_FinalHotStart)
                {
                    this.SetModified();
                    m_FinalHotStart = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("FinalHotStart");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("FinalHotStart");
                    NotifyPropertyChangedFinished("FinalHotStart");         
                }
            }
        }

        /// <summary>
        /// Nullable compare: null replacing a stored number, or the reverse, counts as a change and
        /// fires the full event sequence.
        /// </summary>
        [Description("Intervall in dem der Systemzustand geschrieben wird"), DBModel("int"), ResultOutput("int"), Unit("min", "min", "Minuten"), EvdaniaMetaDataAttribute("HystemParametersatzDO_IntervallSystemzustand",-1,true,true,false,false,false,-1,true)]
        public int? IntervallSystemzustand
        {
            get
            {
                return m_IntervallSystemzustand;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_IntervallSystemzustand)
                {
                    this.SetModified();
                    m_IntervallSystemzustand = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("IntervallSystemzustand");       

                // Requires at least 1 inclusive, e.g. 0 is stored and then reported as an error.
                ruleHystemParametersatzIntervallSystemzustand.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("IntervallSystemzustand");
                    NotifyPropertyChangedFinished("IntervallSystemzustand");         
                }
            }
        }

        /// <summary>
        /// Persisted path with no rule attached.
        /// </summary>
        [Description("Systemzustandsdatei, die beim Start benutzt wird"), DBModel("string"), ResultOutput("string"), EvdaniaMetaDataAttribute("HystemParametersatzDO_SystemzustandsdateiStart",-1,true,true,false,false,false,-1,true)]
        public string SystemzustandsdateiStart
        {
            get
            {
                return m_SystemzustandsdateiStart;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_SystemzustandsdateiStart)
                {
                    this.SetModified();
                    m_SystemzustandsdateiStart = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("SystemzustandsdateiStart");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("SystemzustandsdateiStart");
                    NotifyPropertyChangedFinished("SystemzustandsdateiStart");         
                }
            }
        }

        /// <summary>
        /// Snow/rain limit in degrees Celsius with one decimal; its rule only warns.
        /// </summary>
        [Description("Temperaturgrenze Schnee/Regen"), DBModel("double"), ResultOutput("double"), Unit("GradCelsius", "° C", ""), EvdaniaMetaDataAttribute("HystemParametersatzDO_DividingTemperature",1,false,true,false,false,false,-1,true)]
        public double DividingTemperature
        {
            get
            {
                return m_DividingTemperature;
            }

            set
            {
                // The incoming value is rounded before the compare, so 1.26 becomes 1.3, and if
                // 1.3 is already stored nothing is marked or announced.
                bool raisePropertyChanged = false; value = Math.Round(value,1);
                if (value != m_DividingTemperature)
                {
                    this.SetModified();
                    m_DividingTemperature = Math.Round(value,1);
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("DividingTemperature");       

                // Warns outside -10 to 10 inclusive; 12 is stored and only warned about.
                ruleHystemParametersatzDividingTemperature.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("DividingTemperature");
                    NotifyPropertyChangedFinished("DividingTemperature");         
                }
            }
        }

        /// <summary>
        /// Name side of the temperature measurement link; besides resolving the reference it
        /// triggers the snow-melt condition.
        /// </summary>
        [Description("Temperatur-Messdaten für den Zeitraum der Simulation"), DBModel(30), ResultOutput(30), EvdaniaMetaDataAttribute("HystemParametersatzDO_TemperatureData",-1,false,true,false,false,true,30,true)]
        public string TemperatureData
        {
            get
            {
                return m_TemperatureData;
            }

            set
            {
                bool raisePropertyChanged = false;
                 if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_TemperatureData)
                {
                    this.SetModified();
                    m_TemperatureData = value;
                    raisePropertyChanged = true;
                }
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("TemperatureData");       
                // Resolves the measurement object from the name before both rules run, so the
                // snow-melt condition sees the object that matches the new name.
                this.SetReferenceName(ref m_TemperatureDataRef, m_TemperatureData);

                // CheckTemperaturSchneeschmelze fails as an error only when snow melt is on and no
                // measurement object is resolved.
                ruleHystemParametersatzTemperatureData.IsValid(this);
                ruleHystemParametersatzTemperatureDataRef.IsValid(this);

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("TemperatureData");
                    NotifyPropertyChanged("TemperatureDataRef");
                    NotifyPropertyChangedFinished("TemperatureData");         
                }
            }
        }

        /// <summary>
        /// Object side of the temperature link; only the reference rule runs here, so the snow-melt
        /// condition is re-evaluated at the next TemperatureData assignment or Validate call.
        /// </summary>
        [Description("Referenz"), DBModel("int?"), ResultOutput("int?")]
        public MessdatenDO TemperatureDataRef
        {
            get
            {
                return m_TemperatureDataRef;
            }

            set
            {
                bool raisePropertyChanged = (value != m_TemperatureDataRef);
                if (raisePropertyChanged)
                    NotifyPropertyChangedStarted("TemperatureDataRef");     
                string oldName = m_TemperatureData;
                // SetReference can rewrite m_TemperatureData; the compare below then announces
                // TemperatureData as well.
                this.SetReference(ref m_TemperatureDataRef, ref m_TemperatureData, value);

                ruleHystemParametersatzTemperatureDataRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("TemperatureDataRef");
                    NotifyPropertyChangedFinished("TemperatureDataRef");         
                    if (oldName != m_TemperatureData)
                        NotifyPropertyChanged("TemperatureData");
                }
            }
        }

        /// <summary>
        /// Wind speed rounded to whole km/h; Math.Round by default rounds halves to the even
        /// neighbour, so 12.5 becomes 12 and 13.5 becomes 14.
        /// </summary>
        [Description("Mittlere Windgeschwindigkeit im Jahresmittel"), DBModel("double"), ResultOutput("double"), Unit("km_h", "km/h", ""), EvdaniaMetaDataAttribute("HystemParametersatzDO_AverageWindspeed",0,false,true,false,false,false,-1,true)]
        public double AverageWindspeed
        {
            get
            {
                return m_AverageWindspeed;
            }

            set
            {
                bool raisePropertyChanged = false; value = Math.Round(value,0);
                if (value != m_AverageWindspeed)
                {
                    this.SetModified();
                    m_AverageWindspeed = Math.Round(value,0);
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("AverageWindspeed");       

                // Warns outside 0 to 100 inclusive.
                ruleHystemParametersatzAverageWindspeed.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("AverageWindspeed");
                    NotifyPropertyChangedFinished("AverageWindspeed");         
                }
            }
        }

        /// <summary>
        /// Elevation rounded to whole metres with the same half-to-even rounding as the wind speed,
        /// e.g. 250.5 becomes 250.
        /// </summary>
        [Description(""), DBModel("double"), ResultOutput("double"), Unit("m", "m", "Meter"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Elevation",0,false,true,false,false,false,-1,true)]
        public double Elevation
        {
            get
            {
                return m_Elevation;
            }

            set
            {
                bool raisePropertyChanged = false; value = Math.Round(value,0);
                if (value != m_Elevation)
                {
                    this.SetModified();
                    m_Elevation = Math.Round(value,0);
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Elevation");       

                // Warns outside -999 to 9999 inclusive.
                ruleHystemParametersatzElevation.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Elevation");
                    NotifyPropertyChangedFinished("Elevation");         
                }
            }
        }

        /// <summary>
        /// No rule runs when it changes, so turning snow melt on does not re-check TemperatureData
        /// immediately; the temperature checks see the flag at the next Validate call or
        /// TemperatureData assignment.
        /// </summary>
        [Description(""), DBModel("bool"), ResultOutput("bool"), EvdaniaMetaDataAttribute("HystemParametersatzDO_EnableSchneeschmelze",-1,false,true,false,false,false,-1,true)]
        public bool EnableSchneeschmelze
        {
            get
            {
                return m_EnableSchneeschmelze;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_EnableSchneeschmelze)
                {
                    this.SetModified();
                    m_EnableSchneeschmelze = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("EnableSchneeschmelze");       

     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("EnableSchneeschmelze");
                    NotifyPropertyChangedFinished("EnableSchneeschmelze");         
                }
            }
        }

        /// <summary>
        /// Name side of the wind pattern link; both its condition rule and the reference rule run
        /// on every assignment.
        /// </summary>
        [Description("Zeitmuster Wind mit Monatswerten"), DBModel(30), ResultOutput(30), EvdaniaMetaDataAttribute("HystemParametersatzDO_WindPattern",-1,true,true,false,false,true,30,true)]
        public string WindPattern
        {
            get
            {
                return m_WindPattern;
            }

            set
            {
                bool raisePropertyChanged = false;
                 if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_WindPattern)
                {
                    this.SetModified();
                    m_WindPattern = value;
                    raisePropertyChanged = true;
                }
                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("WindPattern");       
                // Resolves m_WindPatternRef first, because CheckZeitmusterMonatlich reads
                // WindPatternRef and would otherwise see the previous object.
                this.SetReferenceName(ref m_WindPatternRef, m_WindPattern);

                // Fails as an error when a pattern is resolved but has no monthly factors; with no
                // pattern resolved it passes.
                ruleHystemParametersatzWindPattern.IsValid(this);
                ruleHystemParametersatzWindPatternRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("WindPattern");
                    NotifyPropertyChanged("WindPatternRef");
                    NotifyPropertyChangedFinished("WindPattern");         
                }
            }
        }

        /// <summary>
        /// Object side of the wind pattern link; only the optional reference rule runs here, not
        /// the monthly-factor condition.
        /// </summary>
        [Description("Referenz"), DBModel("int?"), ResultOutput("int?")]
        public ZeitmusterDO WindPatternRef
        {
            get
            {
                return m_WindPatternRef;
            }

            set
            {
                bool raisePropertyChanged = (value != m_WindPatternRef);
                if (raisePropertyChanged)
                    NotifyPropertyChangedStarted("WindPatternRef");     
                string oldName = m_WindPattern;
                this.SetReference(ref m_WindPatternRef, ref m_WindPattern, value);

                ruleHystemParametersatzWindPatternRef.IsValid(this);
                

                if (raisePropertyChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("WindPatternRef");
                    NotifyPropertyChangedFinished("WindPatternRef");         
                    // Announces WindPattern only when SetReference changed the name.
                    if (oldName != m_WindPattern)
                        NotifyPropertyChanged("WindPattern");
                }
            }
        }

        /// <summary>
        /// Weight between 0 and 1 with one decimal; its rule only warns.
        /// </summary>
        [Description("Einfluss der Lufttemperatur auf die Wärmeübertragung innerhalb einer Schneedecke während der Nicht-Schmelzperioden"), DBModel("double"), ResultOutput("double"), EvdaniaMetaDataAttribute("HystemParametersatzDO_ATIWeight",1,false,true,false,false,false,-1,true)]
        public double ATIWeight
        {
            get
            {
                return m_ATIWeight;
            }

            set
            {
                // Rounded before the compare, e.g. 0.46 becomes 0.5, which equals the default and
                // then raises nothing.
                bool raisePropertyChanged = false; value = Math.Round(value,1);
                if (value != m_ATIWeight)
                {
                    this.SetModified();
                    m_ATIWeight = Math.Round(value,1);
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("ATIWeight");       

                ruleHystemParametersatzATIWeight.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("ATIWeight");
                    NotifyPropertyChangedFinished("ATIWeight");         
                }
            }
        }

        /// <summary>
        /// Ratio between 0 and 1 with one decimal; its rule only warns.
        /// </summary>
        [Description("Verhältnis der Wärmeleitkoeffizienten von nicht-schmelzenden Schnee zu schmelzenden Schnee"), DBModel("double"), ResultOutput("double"), EvdaniaMetaDataAttribute("HystemParametersatzDO_NegativeMeltRatio",1,false,true,false,false,false,-1,true)]
        public double NegativeMeltRatio
        {
            get
            {
                return m_NegativeMeltRatio;
            }

            set
            {
                // Rounded to one decimal before the compare, e.g. 0.64 becomes 0.6, the default
                // value.
                bool raisePropertyChanged = false; value = Math.Round(value,1);
                if (value != m_NegativeMeltRatio)
                {
                    this.SetModified();
                    m_NegativeMeltRatio = Math.Round(value,1);
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("NegativeMeltRatio");       

                ruleHystemParametersatzNegativeMeltRatio.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("NegativeMeltRatio");
                    NotifyPropertyChangedFinished("NegativeMeltRatio");         
                }
            }
        }

        /// <summary>
        /// Change detection compares list objects, not contents: editing the stored list in place
        /// and assigning it back raises no events, though its rule still runs.
        /// </summary>
        [Description(""), DBModel("List<double>"), ResultOutput("List<double>"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Impervious",-1,false,true,false,false,false,-1,true)]
        public List<double> Impervious
        {
            get
            {
                return m_Impervious;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_Impervious)
                {
                    this.SetModified();
                    m_Impervious = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Impervious");       

                // Error as soon as any entry lies outside 0 to 1; a null list passes.
                ruleHystemParametersatzImpervious.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Impervious");
                    NotifyPropertyChangedFinished("Impervious");         
                }
            }
        }

        /// <summary>
        /// Same pattern as Impervious, for pervious surfaces.
        /// </summary>
        [Description(""), DBModel("List<double>"), ResultOutput("List<double>"), EvdaniaMetaDataAttribute("HystemParametersatzDO_Pervious",-1,false,true,false,false,false,-1,true)]
        public List<double> Pervious
        {
            get
            {
                return m_Pervious;
            }

            set
            {
                bool raisePropertyChanged = false;
                if (value != m_Pervious)
                {
                    this.SetModified();
                    m_Pervious = value;
                    raisePropertyChanged = true;
                }

                if (raisePropertyChanged)
                    
                    NotifyPropertyChangedStarted("Pervious");       

                // Error as soon as any entry lies outside 0 to 1; a null list passes.
                ruleHystemParametersatzPervious.IsValid(this);
     

                if (raisePropertyChanged)
                {
                    NotifyPropertyChanged("Pervious");
                    NotifyPropertyChangedFinished("Pervious");         
                }
            }
        }     
        /// <summary>
        /// Tells the base class that this type also writes a result-table row.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Names the result table, the same name the class-level ResultOutput attribute declares.
        /// </summary>
        protected override string ResultTable    // Name der Ergebnistabelle
        {
            get
            {
                return "HystemParameter";
            }
        }

        /// <summary>
        /// Fills each named parameter of a result-table command from the current values and runs
        /// it; every parameter addressed here is expected to exist on the command. Compared with
        /// the master routine it writes Wellendateiname and leaves out HerkunftRegenreihe,
        /// Regenraster, RegenrasterRef, Vorregen and Bildschirmausgabe, in line with which
        /// properties carry ResultOutput.
        /// </summary>
        private void ExecuteDbCommandResult (DbCommand command)
        {
            // Name columns get the stored string even when no object was resolved for them.
            command.Parameters["@Wellendatei"].Value = this.Wellendatei;
            command.Parameters["@AnteilUntererSchacht"].Value = AnteilUntererSchacht;
            command.Parameters["@GueteSimulation"].Value = GueteSimulation;
            command.Parameters["@Zeitschrittlaenge"].Value = Zeitschrittlaenge;
            command.Parameters["@WelleNachErgebnisDB"].Value = WelleNachErgebnisDB;
            command.Parameters["@KosimCSVDatei"].Value = KosimCSVDatei;
            command.Parameters["@Wellendateiname"].Value = Wellendateiname;
            command.Parameters["@Verdunstung"].Value = Verdunstung;
            // A reference id is written only when the object is resolved; otherwise the column
            // gets DBNull, while the name column keeps its text.
            if (VerdunstungRef != null)
                command.Parameters["@VerdunstungRef"].Value = VerdunstungRef.Id;
            else
                command.Parameters["@VerdunstungRef"].Value = System.DBNull.Value;
            command.Parameters["@KeineWelleNachErgebnisDBHys"].Value = KeineWelleNachErgebnisDBHys;
            command.Parameters["@FinalHotStart"].Value = FinalHotStart;
            command.Parameters["@IntervallSystemzustand"].Value = IntervallSystemzustand;
            command.Parameters["@SystemzustandsdateiStart"].Value = SystemzustandsdateiStart;
            command.Parameters["@DividingTemperature"].Value = DividingTemperature;
            command.Parameters["@TemperatureData"].Value = TemperatureData;
            if (TemperatureDataRef != null)
                command.Parameters["@TemperatureDataRef"].Value = TemperatureDataRef.Id;
            else
                command.Parameters["@TemperatureDataRef"].Value = System.DBNull.Value;
            command.Parameters["@AverageWindspeed"].Value = AverageWindspeed;
            command.Parameters["@Elevation"].Value = Elevation;
            command.Parameters["@EnableSchneeschmelze"].Value = EnableSchneeschmelze;
            command.Parameters["@WindPattern"].Value = WindPattern;
            if (WindPatternRef != null)
                command.Parameters["@WindPatternRef"].Value = WindPatternRef.Id;
            else
                command.Parameters["@WindPatternRef"].Value = System.DBNull.Value;
            command.Parameters["@ATIWeight"].Value = ATIWeight;
            command.Parameters["@NegativeMeltRatio"].Value = NegativeMeltRatio;
            // Both lists pass through BLOBConverter before being stored in a single column each.
            command.Parameters["@Impervious"].Value = BLOBConverter.ToBLOB(Impervious);
            command.Parameters["@Pervious"].Value = BLOBConverter.ToBLOB(Pervious);
            // From here on the values come from properties of the base classes.
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            // Dates are converted with the command passed alongside them.
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = System.DBNull.Value;
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Present only on some commands; where it exists it receives the same Id, so a row is
            // matched by the identifier it already has.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            // The affected-row count is discarded.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Tells the base class that this type is also written to the master table.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Master-table counterpart of ExecuteDbCommandResult: it writes the rain source, the
        /// raster name and id, Vorregen and Bildschirmausgabe, and omits the derived
        /// Wellendateiname.
        /// </summary>
        private void ExecuteDbCommandStamm (DbCommand command)
        {
            command.Parameters["@Wellendatei"].Value = this.Wellendatei;
            command.Parameters["@AnteilUntererSchacht"].Value = AnteilUntererSchacht;
            command.Parameters["@GueteSimulation"].Value = GueteSimulation;
            command.Parameters["@Zeitschrittlaenge"].Value = Zeitschrittlaenge;
            command.Parameters["@WelleNachErgebnisDB"].Value = WelleNachErgebnisDB;
            command.Parameters["@KosimCSVDatei"].Value = KosimCSVDatei;
            // The enum is assigned to the parameter as an enum value, not converted to a number
            // here.
            command.Parameters["@HerkunftRegenreihe"].Value = HerkunftRegenreihe;
            command.Parameters["@Regenraster"].Value = Regenraster;
            // Raster id or DBNull, by the same rule as the other references.
            if (RegenrasterRef != null)
                command.Parameters["@RegenrasterRef"].Value = RegenrasterRef.Id;
            else
                command.Parameters["@RegenrasterRef"].Value = System.DBNull.Value;
            command.Parameters["@Vorregen"].Value = Vorregen;
            command.Parameters["@Verdunstung"].Value = Verdunstung;
            if (VerdunstungRef != null)
                command.Parameters["@VerdunstungRef"].Value = VerdunstungRef.Id;
            else
                command.Parameters["@VerdunstungRef"].Value = System.DBNull.Value;
            command.Parameters["@KeineWelleNachErgebnisDBHys"].Value = KeineWelleNachErgebnisDBHys;
            command.Parameters["@FinalHotStart"].Value = FinalHotStart;
            command.Parameters["@IntervallSystemzustand"].Value = IntervallSystemzustand;
            command.Parameters["@SystemzustandsdateiStart"].Value = SystemzustandsdateiStart;
            command.Parameters["@DividingTemperature"].Value = DividingTemperature;
            command.Parameters["@TemperatureData"].Value = TemperatureData;
            if (TemperatureDataRef != null)
                command.Parameters["@TemperatureDataRef"].Value = TemperatureDataRef.Id;
            else
                command.Parameters["@TemperatureDataRef"].Value = System.DBNull.Value;
            command.Parameters["@AverageWindspeed"].Value = AverageWindspeed;
            command.Parameters["@Elevation"].Value = Elevation;
            command.Parameters["@EnableSchneeschmelze"].Value = EnableSchneeschmelze;
            command.Parameters["@WindPattern"].Value = WindPattern;
            if (WindPatternRef != null)
                command.Parameters["@WindPatternRef"].Value = WindPatternRef.Id;
            else
                command.Parameters["@WindPatternRef"].Value = System.DBNull.Value;
            command.Parameters["@ATIWeight"].Value = ATIWeight;
            command.Parameters["@NegativeMeltRatio"].Value = NegativeMeltRatio;
            // Same list serialization as in the result routine, so both tables hold matching
            // snapshots.
            command.Parameters["@Impervious"].Value = BLOBConverter.ToBLOB(Impervious);
            command.Parameters["@Pervious"].Value = BLOBConverter.ToBLOB(Pervious);
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = System.DBNull.Value;
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            // Written only by this routine.
            command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Set only if the command defines it, so one routine serves commands with and without
            // that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Copies the live fields, including the base-class ones, straight into their Old twins
        /// with no notifications or rules. Resolved reference objects and Langzeit are not
        /// captured, and lists are captured as the same objects.
        /// </summary>
        protected override void Copy2Old()
        {
            m_WellendateiOld = this.m_Wellendatei;
            m_AnteilUntererSchachtOld = this.m_AnteilUntererSchacht;
            m_GueteSimulationOld = this.m_GueteSimulation;
            m_ZeitschrittlaengeOld = this.m_Zeitschrittlaenge;
            m_WelleNachErgebnisDBOld = this.m_WelleNachErgebnisDB;
            m_KosimCSVDateiOld = this.m_KosimCSVDatei;
            m_HerkunftRegenreiheOld = this.m_HerkunftRegenreihe;
            m_RegenrasterOld = this.m_Regenraster;
            m_VorregenOld = this.m_Vorregen;
            m_VerdunstungOld = this.m_Verdunstung;
            m_KeineWelleNachErgebnisDBHysOld = this.m_KeineWelleNachErgebnisDBHys;
            m_FinalHotStartOld = this.m_FinalHotStart;
            m_IntervallSystemzustandOld = this.m_IntervallSystemzustand;
            m_SystemzustandsdateiStartOld = this.m_SystemzustandsdateiStart;
            m_DividingTemperatureOld = this.m_DividingTemperature;
            m_TemperatureDataOld = this.m_TemperatureData;
            m_AverageWindspeedOld = this.m_AverageWindspeed;
            m_ElevationOld = this.m_Elevation;
            m_EnableSchneeschmelzeOld = this.m_EnableSchneeschmelze;
            m_WindPatternOld = this.m_WindPattern;
            m_ATIWeightOld = this.m_ATIWeight;
            m_NegativeMeltRatioOld = this.m_NegativeMeltRatio;
            m_ImperviousOld = this.m_Impervious;
            m_PerviousOld = this.m_Pervious;
            m_KanalnetzdateiOld = this.m_Kanalnetzdatei;
            m_LaufendeAusgabedateiCSVOld = this.m_LaufendeAusgabedateiCSV;
            m_AnwendernameOld = this.m_Anwendername;
            m_Kommentar1Old = this.m_Kommentar1;
            m_Kommentar2Old = this.m_Kommentar2;
            m_SimulationAnfangOld = this.m_SimulationAnfang;
            m_SimulationEndeOld = this.m_SimulationEnde;
            m_AlteAusgabeOld = this.m_AlteAusgabe;
            m_GruppeOld = this.m_Gruppe;
            m_ErgebnisAusgabedateiOld = this.m_ErgebnisAusgabedatei;
            m_BildschirmausgabeOld = this.m_Bildschirmausgabe;
            m_NameOld = this.m_Name;
            sq = sp;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields, so each value that differs
        /// marks the object modified, fires its event sequence, re-runs its rule and, for names,
        /// resolves the reference again.
        /// </summary>
        protected override void CopyFromOld()
        {
            this.Wellendatei = m_WellendateiOld;
            this.AnteilUntererSchacht = m_AnteilUntererSchachtOld;
            this.GueteSimulation = m_GueteSimulationOld;
            this.Zeitschrittlaenge = m_ZeitschrittlaengeOld;
            this.WelleNachErgebnisDB = m_WelleNachErgebnisDBOld;
            this.KosimCSVDatei = m_KosimCSVDateiOld;
            this.HerkunftRegenreihe = m_HerkunftRegenreiheOld;
            // Assigning the saved name makes the setter look up m_RegenrasterRef again, which is
            // how the reference is restored without an Old object.
            this.Regenraster = m_RegenrasterOld;
            this.Vorregen = m_VorregenOld;
            this.Verdunstung = m_VerdunstungOld;
            this.KeineWelleNachErgebnisDBHys = m_KeineWelleNachErgebnisDBHysOld;
            this.FinalHotStart = m_FinalHotStartOld;
            this.IntervallSystemzustand = m_IntervallSystemzustandOld;
            this.SystemzustandsdateiStart = m_SystemzustandsdateiStartOld;
            this.DividingTemperature = m_DividingTemperatureOld;
            this.TemperatureData = m_TemperatureDataOld;
            this.AverageWindspeed = m_AverageWindspeedOld;
            this.Elevation = m_ElevationOld;
            this.EnableSchneeschmelze = m_EnableSchneeschmelzeOld;
            this.WindPattern = m_WindPatternOld;
            this.ATIWeight = m_ATIWeightOld;
            this.NegativeMeltRatio = m_NegativeMeltRatioOld;
            // Gives back the list object Copy2Old captured; if that list was edited in place,
            // those edits remain.
            this.Impervious = m_ImperviousOld;
            this.Pervious = m_PerviousOld;
            this.Kanalnetzdatei = m_KanalnetzdateiOld;
            this.LaufendeAusgabedateiCSV = m_LaufendeAusgabedateiCSVOld;
            this.Anwendername = m_AnwendernameOld;
            this.Kommentar1 = m_Kommentar1Old;
            this.Kommentar2 = m_Kommentar2Old;
            this.SimulationAnfang = m_SimulationAnfangOld;
            this.SimulationEnde = m_SimulationEndeOld;
            this.AlteAusgabe = m_AlteAusgabeOld;
            this.Gruppe = m_GruppeOld;
            this.ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
            this.Bildschirmausgabe = m_BildschirmausgabeOld;
            this.Name = m_NameOld;
            this.Kommentar = sq;
        }


        /// <summary>
        /// Only ResultOutputAttribute selects the result routine; any other attribute type, DBModel
        /// included, goes to the master routine.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp> (DbCommand command)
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
        /// Combines results with &amp;=, which does not short-circuit, so every rule runs and
        /// records its outcome even after one fails. The reference rules are not part of this list;
        /// they run in CheckReferences and in the name and reference setters.
        /// </summary>
        public override bool Validate()
        {
            bool ret = base.Validate();
            ret &= ruleHystemParametersatzWellendatei.IsValid(this);
            ret &= ruleHystemParametersatzAnteilUntererSchacht.IsValid(this);
            ret &= ruleHystemParametersatzZeitschrittlaenge.IsValid(this);
            ret &= ruleHystemParametersatzKosimCSVDatei.IsValid(this);
            ret &= ruleHystemParametersatzWellendateiname.IsValid(this);
            ret &= ruleHystemParametersatzIntervallSystemzustand.IsValid(this);
            ret &= ruleHystemParametersatzDividingTemperature.IsValid(this);
            ret &= ruleHystemParametersatzTemperatureData.IsValid(this);
            ret &= ruleHystemParametersatzAverageWindspeed.IsValid(this);
            ret &= ruleHystemParametersatzElevation.IsValid(this);
            ret &= ruleHystemParametersatzWindPattern.IsValid(this);
            ret &= ruleHystemParametersatzATIWeight.IsValid(this);
            ret &= ruleHystemParametersatzNegativeMeltRatio.IsValid(this);
            ret &= ruleHystemParametersatzImpervious.IsValid(this);
            ret &= ruleHystemParametersatzPervious.IsValid(this);
            // The class rule goes last, after the single-property rules have recorded their
            // results.
            ret &= ruleHystemParametersatz.IsValid(this);
            return ret;
        }

        /// <summary>
        /// Runs only the base class checks and the class rule, without the single-property rules.
        /// </summary>
        public override bool ValidateClass()
        {
            bool ret = base.ValidateClass();
            ret &= ruleHystemParametersatz.IsValid(this);
            return ret;
        }

        /// <summary>
        /// After the base class, re-resolves each of the five name/reference pairs from its stored
        /// name and runs the matching reference rule; Convert in the other part calls this on the
        /// objects that referred to the converted set.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            this.SetReferenceName(ref m_RegenrasterRef, m_Regenraster);
            ruleHystemParametersatzRegenrasterRef.IsValid(this);
            this.SetReferenceName(ref m_VerdunstungRef, m_Verdunstung);
            ruleHystemParametersatzVerdunstungRef.IsValid(this);
            this.SetReferenceName(ref m_LangzeitRef, m_Langzeit);
            ruleHystemParametersatzLangzeitRef.IsValid(this);
            this.SetReferenceName(ref m_TemperatureDataRef, m_TemperatureData);
            ruleHystemParametersatzTemperatureDataRef.IsValid(this);
            this.SetReferenceName(ref m_WindPatternRef, m_WindPattern);
            ruleHystemParametersatzWindPatternRef.IsValid(this);
        }

        /// <summary>
        /// Builds every rule once from a delegate and a list of checks. Each delegate reads the
        /// static field it is later assigned to, which works because it is only invoked after that
        /// assignment. Each rule is keyed by the hash code of its own name and told the property it
        /// reports on.
        /// </summary>
        static HystemParametersatzDO()
        { 
            var validateWellendatei = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzWellendatei.Validate(entity, entity.Wellendatei);
            });
            // Length check plus CheckWellDatei; that method always returns true, so in practice
            // only the 256-character limit can fail.
            ruleHystemParametersatzWellendatei = new ValidationRule<HystemParametersatzDO>(validateWellendatei, new CheckElement[]
            {
                new CheckLength() { Laenge = 256, Typ = ValidationType.Error },
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckWellDatei(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_Wellendatei_ConditionValidator1" ), Typ = ValidationType.Error, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzWellendatei".GetHashCode(), "Wellendatei");

            var validateAnteilUntererSchacht = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzAnteilUntererSchacht.Validate(entity, entity.AnteilUntererSchacht);
            });
            // Inclusive bounds: 0 and 100 pass, 100.5 fails as an error.
            ruleHystemParametersatzAnteilUntererSchacht = new ValidationRule<HystemParametersatzDO>(validateAnteilUntererSchacht, new CheckElement[]
            {
                new CheckDouble() { Lower = 0d, Upper = 100d, IncludeBoundaries = true, Typ = ValidationType.Error , Category = @"Hystem"},
            }
            , "ruleHystemParametersatzAnteilUntererSchacht".GetHashCode(), "AnteilUntererSchacht");

            var validateZeitschrittlaenge = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzZeitschrittlaenge.Validate(entity, entity.Zeitschrittlaenge);
            });
            // Lower bound excluded and no upper bound: 1 passes, 0 fails.
            ruleHystemParametersatzZeitschrittlaenge = new ValidationRule<HystemParametersatzDO>(validateZeitschrittlaenge, new CheckElement[]
            {
                new CheckInt() { Lower = 0, IncludeBoundaries = false, Typ = ValidationType.Error},
            }
            , "ruleHystemParametersatzZeitschrittlaenge".GetHashCode(), "Zeitschrittlaenge");

            var validateKosimCSVDatei = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzKosimCSVDatei.Validate(entity, entity.KosimCSVDatei);
            });
            // Only a 256-character limit.
            ruleHystemParametersatzKosimCSVDatei = new ValidationRule<HystemParametersatzDO>(validateKosimCSVDatei, new CheckElement[]
            {
                new CheckLength() { Laenge = 256, Typ = ValidationType.Error },
            }
            , "ruleHystemParametersatzKosimCSVDatei".GetHashCode(), "KosimCSVDatei");

            var validateWellendateiname = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzWellendateiname.Validate(entity, entity.Wellendateiname);
            });
            // The derived file name gets the same 256-character limit as the full path.
            ruleHystemParametersatzWellendateiname = new ValidationRule<HystemParametersatzDO>(validateWellendateiname, new CheckElement[]
            {
                new CheckLength() { Laenge = 256, Typ = ValidationType.Error , Category = @"HYSTEM"},
            }
            , "ruleHystemParametersatzWellendateiname".GetHashCode(), "Wellendateiname");

            var validateRegenrasterRef = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzRegenrasterRef.Validate(entity, entity.m_RegenrasterRef);
            });
            // Optional Information rule: an empty name passes, and an unresolved one is only
            // reported.
            ruleHystemParametersatzRegenrasterRef = new ValidationRule<HystemParametersatzDO>(validateRegenrasterRef, new CheckElement[]
            {
                new CheckReference() { Reference = "Regenraster", Optional=true, Typ = ValidationType.Information, Category = @"", ErrorNumber = @""},
            }
            , "ruleHystemParametersatzRegenrasterRef".GetHashCode(), "Regenraster");

            var validateVerdunstungRef = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzVerdunstungRef.Validate(entity, entity.m_VerdunstungRef);
            });
            // Same optional Information check for the evaporation reference.
            ruleHystemParametersatzVerdunstungRef = new ValidationRule<HystemParametersatzDO>(validateVerdunstungRef, new CheckElement[]
            {
                new CheckReference() { Reference = "Verdunstung", Optional=true, Typ = ValidationType.Information, Category = @"Hystem", ErrorNumber = @""},
            }
            , "ruleHystemParametersatzVerdunstungRef".GetHashCode(), "Verdunstung");

            var validateLangzeitRef = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzLangzeitRef.Validate(entity, entity.m_LangzeitRef);
            });
            // The only reference rule of Warning type.
            ruleHystemParametersatzLangzeitRef = new ValidationRule<HystemParametersatzDO>(validateLangzeitRef, new CheckElement[]
            {
                new CheckReference() { Reference = "Langzeit", Optional=true, Typ = ValidationType.Warning, Category = @"", ErrorNumber = @""},
            }
            , "ruleHystemParametersatzLangzeitRef".GetHashCode(), "Langzeit");

            var validateIntervallSystemzustand = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzIntervallSystemzustand.Validate(entity, entity.IntervallSystemzustand);
            });
            // Inclusive lower bound of 1 and no upper bound.
            ruleHystemParametersatzIntervallSystemzustand = new ValidationRule<HystemParametersatzDO>(validateIntervallSystemzustand, new CheckElement[]
            {
                new CheckInt() { Lower = 1, IncludeBoundaries = true, Typ = ValidationType.Error, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzIntervallSystemzustand".GetHashCode(), "IntervallSystemzustand");

            var validateDividingTemperature = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzDividingTemperature.Validate(entity, entity.DividingTemperature);
            });
            // Warning only: a value of 12 is kept and flagged as a warning.
            ruleHystemParametersatzDividingTemperature = new ValidationRule<HystemParametersatzDO>(validateDividingTemperature, new CheckElement[]
            {
                new CheckDouble() { Lower = -10d, Upper = 10d, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzDividingTemperature".GetHashCode(), "DividingTemperature");

            var validateTemperatureData = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzTemperatureData.Validate(entity, entity.TemperatureData);
            });
            // Error if snow melt is on and no temperature measurement object is resolved.
            ruleHystemParametersatzTemperatureData = new ValidationRule<HystemParametersatzDO>(validateTemperatureData, new CheckElement[]
            {
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckTemperaturSchneeschmelze(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_TemperatureData_ConditionValidator1" ), Typ = ValidationType.Error, Category = @"HYSTEM"},
            }
            , "ruleHystemParametersatzTemperatureData".GetHashCode(), "TemperatureData");

            var validateTemperatureDataRef = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzTemperatureDataRef.Validate(entity, entity.m_TemperatureDataRef);
            });
            // Optional Information check for the measurement reference.
            ruleHystemParametersatzTemperatureDataRef = new ValidationRule<HystemParametersatzDO>(validateTemperatureDataRef, new CheckElement[]
            {
                new CheckReference() { Reference = "TemperatureData", Optional=true, Typ = ValidationType.Information, Category = @"", ErrorNumber = @""},
            }
            , "ruleHystemParametersatzTemperatureDataRef".GetHashCode(), "TemperatureData");

            var validateAverageWindspeed = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzAverageWindspeed.Validate(entity, entity.AverageWindspeed);
            });
            // Warning outside 0 to 100 inclusive.
            ruleHystemParametersatzAverageWindspeed = new ValidationRule<HystemParametersatzDO>(validateAverageWindspeed, new CheckElement[]
            {
                new CheckDouble() { Lower = 0d, Upper = 100d, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzAverageWindspeed".GetHashCode(), "AverageWindspeed");

            var validateElevation = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzElevation.Validate(entity, entity.Elevation);
            });
            // Warning outside -999 to 9999 inclusive.
            ruleHystemParametersatzElevation = new ValidationRule<HystemParametersatzDO>(validateElevation, new CheckElement[]
            {
                new CheckDouble() { Lower = -999d, Upper = 9999d, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzElevation".GetHashCode(), "Elevation");

            var validateWindPattern = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzWindPattern.Validate(entity, entity.WindPattern);
            });
            // Error when a resolved wind pattern lacks monthly factors.
            ruleHystemParametersatzWindPattern = new ValidationRule<HystemParametersatzDO>(validateWindPattern, new CheckElement[]
            {
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckZeitmusterMonatlich(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_WindPattern_ConditionValidator1" ), Typ = ValidationType.Error, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzWindPattern".GetHashCode(), "WindPattern");

            var validateWindPatternRef = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzWindPatternRef.Validate(entity, entity.m_WindPatternRef);
            });
            // Optional Information check for the wind pattern reference.
            ruleHystemParametersatzWindPatternRef = new ValidationRule<HystemParametersatzDO>(validateWindPatternRef, new CheckElement[]
            {
                new CheckReference() { Reference = "WindPattern", Optional=true, Typ = ValidationType.Information, Category = @"", ErrorNumber = @""},
            }
            , "ruleHystemParametersatzWindPatternRef".GetHashCode(), "WindPattern");

            var validateATIWeight = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzATIWeight.Validate(entity, entity.ATIWeight);
            });
            // Warning outside 0 to 1 inclusive.
            ruleHystemParametersatzATIWeight = new ValidationRule<HystemParametersatzDO>(validateATIWeight, new CheckElement[]
            {
                new CheckDouble() { Lower = 0d, Upper = 1d, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzATIWeight".GetHashCode(), "ATIWeight");

            var validateNegativeMeltRatio = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzNegativeMeltRatio.Validate(entity, entity.NegativeMeltRatio);
            });
            // Warning outside 0 to 1 inclusive.
            ruleHystemParametersatzNegativeMeltRatio = new ValidationRule<HystemParametersatzDO>(validateNegativeMeltRatio, new CheckElement[]
            {
                new CheckDouble() { Lower = 0d, Upper = 1d, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzNegativeMeltRatio".GetHashCode(), "NegativeMeltRatio");

            var validateImpervious = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzImpervious.Validate(entity, entity.Impervious);
            });
            // Error when any impervious entry lies outside 0 to 1, e.g. a list of 0.2 and 1.5
            // fails.
            ruleHystemParametersatzImpervious = new ValidationRule<HystemParametersatzDO>(validateImpervious, new CheckElement[]
            {
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckImperviousParameter(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_Impervious_ConditionValidator1" ), Typ = ValidationType.Error, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzImpervious".GetHashCode(), "Impervious");

            var validatePervious = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatzPervious.Validate(entity, entity.Pervious);
            });
            // Error when any pervious entry lies outside 0 to 1.
            ruleHystemParametersatzPervious = new ValidationRule<HystemParametersatzDO>(validatePervious, new CheckElement[]
            {
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckPerviousParameter(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_Pervious_ConditionValidator1" ), Typ = ValidationType.Error, Category = @"Hystem"},
            }
            , "ruleHystemParametersatzPervious".GetHashCode(), "Pervious");

            // The class rule is evaluated against Name.
            var validateKlasse = new Func<HystemParametersatzDO, ValidateResult>((HystemParametersatzDO entity) =>
            {
                return ruleHystemParametersatz.Validate(entity, entity.Name);
            });
            // Bundles, in order, uniqueness, the result-file name check, the rain gauge checks,
            // the raster and uniform-rain checks, the rain series check, the pre-rain warning and
            // the temperature-period check. The rain series check uses a fixed text as its
            // message, which ValidationFailed in the other part replaces with the name of the
            // failing series.
            ruleHystemParametersatz = new ValidationRule<HystemParametersatzDO>(validateKlasse, new CheckElement[]
            {
                new CheckUnique<HystemParametersatzDO>() { Typ = ValidationType.Error, Category=@"Hystem" },
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckNameErgebnisdatei(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator1"), Typ = ValidationType.Error, Category = @"Hystem" },
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckRegenschreiber(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator3"), Typ = ValidationType.Error, Category = @"HYSTEM" },
#region Kompatibilität alte HST-Map Eingabe
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckRegenraster(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator4"), Typ = ValidationType.Error},
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckGleichmaessigeUeberregnung(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator5"), Typ = ValidationType.Warning },
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckRegenreihen(), Message = @"Me.CheckRegenreihen()",Typ = ValidationType.Error ,Category = @"Hystem" },
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckVorregen(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator6"), Typ = ValidationType.Warning, Category = @"Hystem" },
#endregion
                new CheckCondition<HystemParametersatzDO>() { Condition = Me => Me.CheckTemperaturganglinieZeitraum(), Message = EvdaniaObjektDO.GetResourceString("HystemParametersatzDO_CV_ConditionClassValidator7"), Typ = ValidationType.Error, Category = @"Hystem" }
            }
            , "ruleHystemParametersatz".GetHashCode(), "");

        }



    }


}
