/*
 * Holds the settings of a rain-event series run: batch file name and count, idle time, and
 * references by name to the Extran, Hystem and KostraDatensatz parameter sets. It also turns the
 * series' events into Windows command files that call extran.exe once per event. The property
 * setters mark the object modified, raise started, changed and finished notifications, and re-run
 * their validation rule; each key string and its object reference are kept in step through
 * SetReferenceName and SetReference. ErzeugeBatchdatei gets its paths from BatchdateiListe and
 * CreateFilename, spreads the events marked Berechnen over those files, and writes each command
 * twice: once as is, and once guarded by a check for the event's result database. BatchStarten
 * saves the model database, takes a snapshot of the events to compute and starts each existing
 * batch file as a tracked process, until BatchStoppen kills those processes and clears the list.
 */
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.IO;
using System.IO;
using System.Reflection;
using System.Text;
using Logger = Evdania.IO.Logger;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Abstract base for series parameter sets. Subclasses supply
    /// GetSimpleEreignisListeAsRegenEreignisDO and may override the hooks
    /// CheckParameterRef_HystemExtran, CheckKostraRef, HandleSeriensimulationsAusgabedatei and
    /// GetErgebnisDbNamePartMiddle. The base versions of these hooks accept everything, write
    /// nothing or return an empty string.
    /// </summary>
    [Serializable]
    [Description( "" )]
    public abstract class SerienParametersatzDO : RechenlaufBasisDO
    {
        /// <summary>
        /// Nr of the event the series currently points at. GetAktuellesEreignis matches it against
        /// each event's Nr, so after NummeriereEreignisliste renumbers the events it may resolve to
        /// a different event.
        /// </summary>
        protected int m_AktuellesEreignis;

        protected int m_AnzahlBatchdateienOld;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzAnzahlBatchdateien;

        protected string m_Batchdatei;

        protected string m_BatchdateiOld;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzBatchdatei;

        protected string m_Extran;

        protected string m_ExtranOld;

        /// <summary>
        /// Object behind the key m_Extran. The Extran and ExtranRef setters and CheckReferences
        /// keep the key and this reference in step, and the Hystem and KostraDatensatz pairs below
        /// follow the same scheme.
        /// </summary>
        private ExtranParametersatzDO m_ExtranRef;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzExtranRef;

        protected string m_Hystem;

        protected string m_HystemOld;

        private HystemParametersatzDO m_HystemRef;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzHystemRef;

        protected string m_KostraDatensatz;

        protected string m_KostraDatensatzOld;

        private KostraDO m_KostraDatensatzRef;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzKostraDatensatzRef;

        protected int m_Leerlaufzeit;

        protected int m_LeerlaufzeitOld;

        protected string m_ModelldatenDatei;

        protected string m_ModelldatenDateiOld;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatzModelldatenDatei;

        /// <summary>
        /// Sort key for the event list in the form "Property/Direction", read only by
        /// GetRegenEreignisSortetList.
        /// </summary>
        protected string m_Sortierung;
        public static ValidationRule<SerienParametersatzDO> ruleSerienParametersatz;

        /// <summary>
        /// Nr values of the events marked Berechnen, captured by InitListEreignisseZuBerechnen.
        /// BatchStarten fills it at launch, and GetAnzahlBerechnung refreshes it only while no
        /// simulation is flagged as running, so the count stays fixed during a run.
        /// </summary>
        protected List<int> listEreignisseZuBerechnenVorSimStart;

        /// <summary>
        /// Running counter for NummeriereEreignisliste, which resets it to 1 before each numbering
        /// pass.
        /// </summary>
        protected int nr;

        private EArtAuswertungsmodus artAuswertungsmodus;

        /// <summary>
        /// Set by BatchStarten and cleared by BatchStoppen or the IsSimulationRunning setter. It is
        /// separate from BatchIsRunning, which asks the processes themselves.
        /// </summary>
        private bool isSimulationRunning;

        /// <summary>
        /// Starts at 1, so a new object already meets the lower bound of 1 in
        /// ruleSerienParametersatzAnzahlBatchdateien and produces exactly one batch file.
        /// </summary>
        protected int m_AnzahlBatchdateien = 1;

        /// <summary>
        /// Processes started by BatchStarten. Exited ones are removed at the next start, and
        /// BatchStoppen kills the live ones and empties the list.
        /// </summary>
        List<Process> laufendeProzesse = new List<Process>();
        
        protected SerienParametersatzDO()
        {
            
        }

        static SerienParametersatzDO()
        {
            // Each rule pairs a lambda that validates one value with a set of checks, an id taken
            // from the hash of the rule's name, and the property the result is attached to. The
            // lambdas refer to the static field they are being assigned to, which works because
            // they run only later, through IsValid.
            ruleSerienParametersatzAnzahlBatchdateien = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzAnzahlBatchdateien.Validate( entity, entity.AnzahlBatchdateien ),
                new CheckElement[]
                {
                    new CheckInt { Lower = 1, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
                },
                "ruleSerienParametersatzAnzahlBatchdateien".GetHashCode(), "AnzahlBatchdateien" );

            // A Batchdatei longer than 255 characters is an error. A failed
            // CheckNoDotInBatchFileName, for example with "a.b.cmd", gives only a warning.
            ruleSerienParametersatzBatchdatei = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzBatchdatei.Validate( entity, entity.Batchdatei ),
                new CheckElement[]
                {
                    new CheckLength { Laenge = 255, Typ = ValidationType.Error, Category = "Extran" },
                    new CheckCondition<SerienParametersatzDO>
                    {
                        Condition = Me => Me.CheckNoDotInBatchFileName(),
                        Message = EvdaniaObjektDO.GetResourceString( "SerienParametersatzDO_Batchdatei_ConditionValidator1" ),
                        Typ = ValidationType.Warning
                    }
                },
                "ruleSerienParametersatzBatchdatei".GetHashCode(), "Batchdatei" );

            // The three reference rules check the resolved object fields, not the key strings, and
            // are marked Optional. They run from the key setters, the Ref setters and
            // CheckReferences, but not from Validate.
            ruleSerienParametersatzExtranRef = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzExtranRef.Validate( entity, entity.m_ExtranRef ),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Extran", Typ = ValidationType.Error, Optional = true, Category = "Extran", ErrorNumber = "" }
                },
                "ruleSerienParametersatzExtranRef".GetHashCode(), "Extran" );

            ruleSerienParametersatzHystemRef = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzHystemRef.Validate( entity, entity.m_HystemRef ),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Hystem", Typ = ValidationType.Error, Optional = true, Category = "Extran", ErrorNumber = "" }
                },
                "ruleSerienParametersatzHystemRef".GetHashCode(), "Hystem" );

            ruleSerienParametersatzKostraDatensatzRef = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzKostraDatensatzRef.Validate( entity, entity.m_KostraDatensatzRef ),
                new CheckElement[]
                {
                    new CheckReference { Reference = "KostraDatensatz", Typ = ValidationType.Error, Optional = true, Category = "Extran", ErrorNumber = "" }
                },
                "ruleSerienParametersatzKostraDatensatzRef".GetHashCode(), "KostraDatensatz" );

            ruleSerienParametersatzModelldatenDatei = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatzModelldatenDatei.Validate( entity, entity.ModelldatenDatei ),
                new CheckElement[]
                {
                    new CheckLength { Laenge = 255, Typ = ValidationType.Error, Category = "Extran" }
                },
                "ruleSerienParametersatzModelldatenDatei".GetHashCode(), "ModelldatenDatei" );

            // Class-level rule with no single property. It applies CheckUnique to Name and
            // requires both virtual hooks to return true. In this base class both hooks always
            // return true, so here only the uniqueness check can fail.
            ruleSerienParametersatz = new ValidationRule<SerienParametersatzDO>(
                entity => ruleSerienParametersatz.Validate( entity, entity.Name ),
                new CheckElement[]
                {
                    new CheckUnique<SerienParametersatzDO> { Typ = ValidationType.Error },
                    new CheckCondition<SerienParametersatzDO>
                    {
                        Condition = Me => Me.CheckParameterRef_HystemExtran(),
                        Message = EvdaniaObjektDO.GetResourceString( "SerienParametersatzDO_CV_ConditionClassValidator1" ),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<SerienParametersatzDO>
                    {
                        Condition = Me => Me.CheckKostraRef(),
                        Message = EvdaniaObjektDO.GetResourceString( "SerienParametersatzDO_CV_ConditionClassValidator2" ),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    }
                },
                "ruleSerienParametersatz".GetHashCode(), "" );
        }

        /// <summary>
        /// Gibt die Hilfedateinummer für den Editor zurück
        /// </summary>
        /// <remarks>HelpId wird im Editor abgefragt</remarks>
        public override int GetHelpId()
        {
            // The same help id, 0, is returned for every series parameter set.
            return 0;
        }


        [ResultOutput( "int" )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_AktuellesEreignis", -1, false, false, false, false, false, -1, false)]
        public int AktuellesEreignis
        {
            get { return m_AktuellesEreignis;   }
            // Same order as the other setters: SetModified and the new value come before
            // NotifyPropertyChangedStarted, then Changed and Finished follow. Assigning the
            // current value raises nothing, and no rule applies to this property.
            set
            {
                bool changed = false;
                if ( value != m_AktuellesEreignis )
                {
                    SetModified();
                    m_AktuellesEreignis = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "AktuellesEreignis" );
                }



                if ( changed )
                {
                    NotifyPropertyChanged( "AktuellesEreignis" );
                    NotifyPropertyChangedFinished( "AktuellesEreignis" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Anzahl der Batchdateien. Ist dieser Wert &gt; 1 wird die Batchdatei auf diese Anzahl aufgeteilt
        /// </summary>
        [ResultOutput( "int" )]
        [DBModel( "int" )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_AnzahlBatchdateien", -1, false, true, false, false, false, -1, true)]
        public int AnzahlBatchdateien
        {
            get { return m_AnzahlBatchdateien;   }
            // The rule runs on every assignment, even an unchanged one, so the error state is
            // re-evaluated before listeners hear of the change. Values below 1 are still stored
            // and are only flagged as an error.
            set
            {
                bool changed = false;
                if ( value != m_AnzahlBatchdateien )
                {
                    SetModified();
                    m_AnzahlBatchdateien = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "AnzahlBatchdateien" );
                }


                // Validation runs between the Started and Changed notifications. Listeners
                // reacting to Changed therefore already see the updated error state.
                ruleSerienParametersatzAnzahlBatchdateien.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "AnzahlBatchdateien" );
                    NotifyPropertyChangedFinished( "AnzahlBatchdateien" );
                }
            }
        }


        /// <summary>
        /// 
        ///   Description: Name der zu erzeugenden Extran-Batch-Datei für die Simulationen, zu denen die Ereignisse der Serie gehören.
        /// </summary>
        [ResultOutput( 255 )]
        [DBModel( 255 )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_Batchdatei", -1, false, true, false, false, false, 255, true)]
        public string Batchdatei
        {
            get { return m_Batchdatei;   }
            // Unlike the reference keys, the file name is not trimmed, so trailing blanks are
            // compared and stored as given.
            set
            {
                bool changed = false;
                if ( value != m_Batchdatei )
                {
                    SetModified();
                    m_Batchdatei = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Batchdatei" );
                }


                // The length error and the dot warning both come from this rule, so an unsuitable
                // name is flagged as soon as it is typed.
                ruleSerienParametersatzBatchdatei.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "Batchdatei" );
                    NotifyPropertyChangedFinished( "Batchdatei" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Name des verwendeten Extran-Parametersatzes
        /// </summary>
        [ResultOutput( 30 )]
        [DBModel( 30 )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_Extran", -1, true, true, false, false, true, 30, true)]
        public string Extran
        {
            get { return m_Extran;   }
            set
            {
                bool changed = false;
                // When the system's TrimEnd option is on, trailing blanks are stripped before the
                // comparison, so "P1  " and a stored "P1" count as equal and raise no change.
                if ( evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null )
                {
                    value = value.TrimEnd();
                }
                if ( value != m_Extran )
                {
                    SetModified();
                    m_Extran = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Extran" );
                }
                // Runs even when the key is unchanged. m_ExtranRef is passed by ref together with
                // the key, so SetReferenceName may replace the stored object; the ExtranRef notice
                // below announces that.
                SetReferenceName( ref m_ExtranRef, m_Extran );


                ruleSerienParametersatzExtranRef.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "Extran" );
                    NotifyPropertyChanged( "ExtranRef" );
                    NotifyPropertyChangedFinished( "Extran" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Referenz
        /// </summary>
        [ResultOutput( "int?" )]
        [DBModel( "int?" )]
        [Description( "Referenz" )]
        public ExtranParametersatzDO ExtranRef
        {
            get { return m_ExtranRef;   }
            set
            {
                // Change is judged by object identity before SetReference runs. The old key is
                // saved so that, if SetReference rewrites m_Extran, an Extran change is announced
                // too. SetModified runs only when the object really differs.
                bool changed = m_ExtranRef != value;
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "ExtranRef" );
                }
                string oldKey = m_Extran;


                SetReference( ref m_ExtranRef, ref m_Extran, value );


                ruleSerienParametersatzExtranRef.IsValid( this );


                if ( changed )
                {
                    SetModified();
                    NotifyPropertyChanged( "ExtranRef" );
                    NotifyPropertyChangedFinished( "ExtranRef" );
                    if ( oldKey != m_Extran )
                    {
                        NotifyPropertyChanged( "Extran" );
                    }
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Name des verwendeten Hystemparametersatzes.
        /// </summary>
        [ResultOutput( 30 )]
        [DBModel( 30 )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_Hystem", -1, true, true, false, false, true, 30, true)]
        public string Hystem
        {
            get { return m_Hystem;   }
            set
            {
                bool changed = false;
                // Same key handling as Extran: trim per the system option, mark modified on a real
                // change, then re-sync m_HystemRef.
                if ( evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null )
                {
                    value = value.TrimEnd();
                }
                if ( value != m_Hystem )
                {
                    SetModified();
                    m_Hystem = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Hystem" );
                }
                // Runs on every assignment, so the reference is re-resolved even when the key text
                // did not change.
                SetReferenceName( ref m_HystemRef, m_Hystem );


                ruleSerienParametersatzHystemRef.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "Hystem" );
                    NotifyPropertyChanged( "HystemRef" );
                    NotifyPropertyChangedFinished( "Hystem" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Referenz
        /// </summary>
        [ResultOutput( "int?" )]
        [DBModel( "int?" )]
        [Description( "Referenz" )]
        public HystemParametersatzDO HystemRef
        {
            get { return m_HystemRef;   }
            set
            {
                // Same as ExtranRef: identity comparison first, old key saved, and a Hystem notice
                // only if SetReference changed the key.
                bool changed = m_HystemRef != value;
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "HystemRef" );
                }
                string oldKey = m_Hystem;


                SetReference( ref m_HystemRef, ref m_Hystem, value );


                ruleSerienParametersatzHystemRef.IsValid( this );


                if ( changed )
                {
                    SetModified();
                    NotifyPropertyChanged( "HystemRef" );
                    NotifyPropertyChangedFinished( "HystemRef" );
                    if ( oldKey != m_Hystem )
                    {
                        NotifyPropertyChanged( "Hystem" );
                    }
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Kostradatensatz
        /// </summary>
        [ResultOutput( 30 )]
        [DBModel( 30 )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_KostraDatensatz", -1, true, true, false, false, true, 30, true)]
        public string KostraDatensatz
        {
            get { return m_KostraDatensatz;   }
            set
            {
                bool changed = false;
                // Same trimming rule as the other two keys, applied before the comparison with the
                // stored value.
                if ( evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null )
                {
                    value = value.TrimEnd();
                }
                if ( value != m_KostraDatensatz )
                {
                    SetModified();
                    m_KostraDatensatz = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "KostraDatensatz" );
                }
                // Re-syncs m_KostraDatensatzRef from the key on every assignment, followed by its
                // reference rule.
                SetReferenceName( ref m_KostraDatensatzRef, m_KostraDatensatz );


                ruleSerienParametersatzKostraDatensatzRef.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "KostraDatensatz" );
                    NotifyPropertyChanged( "KostraDatensatzRef" );
                    NotifyPropertyChangedFinished( "KostraDatensatz" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Referenz
        /// </summary>
        [ResultOutput( "int?" )]
        [DBModel( "int?" )]
        [Description( "Referenz" )]
        public KostraDO KostraDatensatzRef
        {
            get { return m_KostraDatensatzRef;   }
            set
            {
                // Identity comparison before SetReference. KostraDatensatz is announced only when
                // the key actually changed.
                bool changed = m_KostraDatensatzRef != value;
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "KostraDatensatzRef" );
                }
                string oldKey = m_KostraDatensatz;


                SetReference( ref m_KostraDatensatzRef, ref m_KostraDatensatz, value );


                ruleSerienParametersatzKostraDatensatzRef.IsValid( this );


                if ( changed )
                {
                    SetModified();
                    NotifyPropertyChanged( "KostraDatensatzRef" );
                    NotifyPropertyChangedFinished( "KostraDatensatzRef" );
                    if ( oldKey != m_KostraDatensatz )
                    {
                        NotifyPropertyChanged( "KostraDatensatz" );
                    }
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Gibt an, wie viele Minuten nach Beginn des Ereignisses, für das Simulatinsende einer Batchdatei eingetragen wird, das Programm vom Extran beendet und ein neue Batchdatei gestartet wird.
        /// </summary>
        [ResultOutput( "int" )]
        [DBModel( "int" )]
        [Description( "" )]
        [Unit( "min",
            "min" ,
            "Minuten" )]
        [EvdaniaMetaData("SerienParametersatzDO_Leerlaufzeit", -1, false, true, false, false, false, -1, true)]
        public int Leerlaufzeit
        {
            get { return m_Leerlaufzeit;   }
            // Stored in whole minutes; LeerlaufzeitHHMM reads and writes it as hours and minutes.
            // No rule checks this value, so zero or negative minutes are accepted.
            set
            {
                bool changed = false;
                if ( value != m_Leerlaufzeit )
                {
                    SetModified();
                    m_Leerlaufzeit = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Leerlaufzeit" );
                }



                if ( changed )
                {
                    NotifyPropertyChanged( "Leerlaufzeit" );
                    NotifyPropertyChangedFinished( "Leerlaufzeit" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Modelldaten-Datei, die der Rechenlauf ändern soll
        /// </summary>
        [ResultOutput( 255 )]
        [DBModel( 255 )]
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_ModelldatenDatei", -1, false, false, true, false, false, 255, false)]
        public string ModelldatenDatei
        {
            get { return m_ModelldatenDatei;   }
            // Only the 255-character length rule applies here, and the value is not trimmed.
            set
            {
                bool changed = false;
                if ( value != m_ModelldatenDatei )
                {
                    SetModified();
                    m_ModelldatenDatei = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "ModelldatenDatei" );
                }


                ruleSerienParametersatzModelldatenDatei.IsValid( this );


                if ( changed )
                {
                    NotifyPropertyChanged( "ModelldatenDatei" );
                    NotifyPropertyChangedFinished( "ModelldatenDatei" );
                }
            }
        }




        /// <summary>
        /// 
        ///   Description: Sortierung für Ereignisliste
        /// </summary>
        [Description( "" )]
        [EvdaniaMetaData("SerienParametersatzDO_Sortierung", -1, false, false, false, false, false, -1, false)]
        public string Sortierung
        {
            get { return m_Sortierung;   }
            // Unlike the other setters, this one never calls SetModified and runs no rule, so
            // changing only the sort order does not mark the object modified.
            set
            {
                bool changed = false;
                if ( value != m_Sortierung )
                {
                    m_Sortierung = value;
                    changed = true;
                }
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Sortierung" );
                }



                if ( changed )
                {
                    NotifyPropertyChanged( "Sortierung" );
                    NotifyPropertyChangedFinished( "Sortierung" );
                }
            }
        }




        /// <summary>
        /// This override, together with ModelOutput and ResultTable below, reports no result
        /// output, no model output and an empty result table name for this type.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return false;
            }
        }

        void ExecuteDbCommandResult( DbCommand command )
        {
        }



        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }

        void ExecuteDbCommandStamm( DbCommand command )
        {
        }

        protected override string ResultTable
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool Validate()
        {
            // Combines the results with &= rather than &&, so every rule runs and reports its
            // messages even after an earlier rule has failed. The three reference rules are not
            // part of this pass; CheckReferences runs them.
            bool isValid = base.Validate();


            isValid &= ruleSerienParametersatzAnzahlBatchdateien.IsValid( this );
            isValid &= ruleSerienParametersatzBatchdatei.IsValid( this );
            isValid &= ruleSerienParametersatzModelldatenDatei.IsValid( this );
            isValid &= ruleSerienParametersatz.IsValid( this );


            return isValid;
        }

        public override bool ValidateClass()
        {
            bool isValid = base.ValidateClass();
            // Adds only the class-level rule (uniqueness plus the two hook conditions) to the base
            // check.
            isValid &= ruleSerienParametersatz.IsValid( this );

            return isValid;
        }

        public override void CheckReferences()
        {
            // Re-syncs each object reference from its key and validates it, in the order Extran,
            // Hystem, KostraDatensatz.
            base.CheckReferences();
            SetReferenceName( ref m_ExtranRef, m_Extran );
            ruleSerienParametersatzExtranRef.IsValid( this );
            SetReferenceName( ref m_HystemRef, m_Hystem );
            ruleSerienParametersatzHystemRef.IsValid( this );
            SetReferenceName( ref m_KostraDatensatzRef, m_KostraDatensatz );
            ruleSerienParametersatzKostraDatensatzRef.IsValid( this );
        }

        /// <summary>
        /// Artder Auswertung des Ergebnisses
        /// </summary>
        /// <remarks>Eine Auswertung kann nur für die ERgebnisse einer Simulation erfolgen die vorher mit diesem Programm ausgeführt wurde</remarks>
        public EArtAuswertungsmodus ArtAuswertungsmodus { get {return artAuswertungsmodus;} set { artAuswertungsmodus = value; } }


        /// <summary>Die Ereignisse der Serie als Regenereignisse (Langzeit- und Otter-Königer-Serien).</summary>
        public abstract List<RegenEreignisDO> GetSimpleEreignisListeAsRegenEreignisDO();

        /// <summary>
        /// Virtual, so subclasses can supply a different event source. The sort, count, numbering
        /// and snapshot members read events through it, while DeleteEreignisse and
        /// GetAktuellesEreignis filter ListRefs themselves.
        /// </summary>
        protected virtual List<RegenEreignisDO> Ereignisse
        {
            get
            {
                // Builds a new list on each access. Sorting the returned list therefore does not
                // reorder ListRefs, but changes made to the event objects are shared.
                return ListRefs.Where( l => l is RegenEreignisDO ).Cast<RegenEreignisDO>().ToList();
            }
        }

        public override string GetUnit( string property )
        {
            // Both HH:MM string properties report "hh:mm"; every other property falls through to
            // the base lookup.
            if ( (property == "TrockenzeitHHMM") || (property == "LeerlaufzeitHHMM") )
            {
                return "hh:mm";
            }

            return base.GetUnit( property );
        }

        /// <summary>
        /// Löscht alle Ereignisse der Serie.
        /// </summary>
        public virtual void DeleteEreignisse()
        {
            // Copies the matching entries into a separate list first, so the loop walks a fixed
            // snapshot even if deleting an event changes ListRefs.
            List<IBusinessEntity> ereignisse = new List<IBusinessEntity>( ListRefs.Where( l => l is RegenEreignisDO ) );
            foreach ( BusinessEntity ereignis in ereignisse )
            {
                evdaniaSystem.Delete( ereignis );
            }
        }

        public override void Delete()
        {
            IsBeingDeleted = true;

            //Zuerst die Ereignisse löschen da die Liste der BEziehungn schon geleert ist
            DeleteEreignisse();

            // base.Delete runs only after every event of the series has been passed to
            // evdaniaSystem.Delete.
            base.Delete();
        }



        /// <summary>
        /// Hook for ruleSerienParametersatz. The base version, like CheckKostraRef below, always
        /// returns true; a subclass returning false raises that rule's error.
        /// </summary>
        protected virtual bool CheckParameterRef_HystemExtran()
        {
            return true;
        }

        protected virtual bool CheckKostraRef()
        {
            return true;
        }

        protected bool CheckNoDotInBatchFileName()
        {
            // An empty or missing name passes. Only the last extension is stripped, and folder
            // names are ignored: "Batch.cmd" gives "Batch" and passes, while "Batch.v2.cmd" gives
            // "Batch.v2" and fails, which triggers the warning.
            if ( String.IsNullOrEmpty( Batchdatei ) )
            {
                return true;
            }
            string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension( Batchdatei );
            if ( fileNameWithoutExtension.Contains( "." ) )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// HHMM
        /// </summary>
        [EvdaniaMetaData( "LangzeitParametersatzDO_LeerlaufzeitHHMM", -1, false, false, false, false, false, -1, true )]
        public string LeerlaufzeitHHMM
        {
            get
            {
                // Whole days are folded into the hour part, so hours are not capped at 23. For
                // example, 1500 minutes is 1 day 1 hour and shows as "25:00"; 90 minutes shows as
                // "01:30".
                TimeSpan zeit = new TimeSpan( 0, Leerlaufzeit, 0 );
                return string.Format( "{0:00}:{1:00}", zeit.Days * 24 + zeit.Hours, zeit.Minutes );
            }
            set
            {
                // Accepts "H", "H:" or "H:M". "1:30" becomes 90 minutes, "2" and "2:" become 120,
                // and minutes above 59 carry over, so "1:75" becomes 135. Anything after a second
                // colon is ignored. A non-numeric part leaves Leerlaufzeit unchanged and throws
                // with the FormatHHMM resource text.
                string valString = value.Trim();
                int hours = 0;
                int minutes = 0;
                string[] periodStrings = valString.Split( ':' );
                bool valid = false;
                if ( periodStrings.Length > 0 )
                {
                    valid = int.TryParse( periodStrings[0], out hours );
                    if ( valid && (periodStrings.Length > 1) && !String.IsNullOrEmpty(periodStrings[1]) )
                    {
                        valid = int.TryParse( periodStrings[1], out minutes );
                    }
                }
                if ( valid )
                {
                    Leerlaufzeit = (int) Math.Round( new TimeSpan( hours, minutes, 0 ).TotalMinutes, 0 );
                }
                else
                {
                    if ( !valid )
                    {
                        throw new Exception( Resources.FormatHHMM );
                    }
                }
            }
        }

        protected virtual List<RegenEreignisDO> GetRegenEreignisSortetList()
        {
            // With no sort key, the events come back in ListRefs order.
            if ( String.IsNullOrEmpty( Sortierung ) )
            {
                return new List<RegenEreignisDO>( Ereignisse );
            }

            try
            {
                // Expects "Property/Direction", for example "Beginn/Ascending". The direction is
                // compared case-insensitively, and any other text sorts descending. The property
                // is looked up by reflection on each event's runtime type, and the events are
                // ordered by its boxed value.
                string[] parts = Sortierung.Split( new char[] { '/' } );
                string sortProp = parts[0];
                string direction = parts[1];
                if ( String.Compare( direction, "Ascending", true ) == 0 )
                {
                    List<RegenEreignisDO> list = Ereignisse.OrderBy( m => m.GetType().GetProperties().First( n => n.Name == sortProp ).GetValue( m, null ) ).ToList();
                    return list;
                }
                List<RegenEreignisDO> listDesc = Ereignisse.OrderByDescending( m => m.GetType().GetProperties().First( n => n.Name == sortProp ).GetValue( m, null ) ).ToList();
                return listDesc;
            }
            catch ( Exception e )
            {
                // A missing "/", an unknown property name (First finds no match) or values that
                // cannot be compared all end up here. The message is logged and the unsorted list
                // is returned instead.
                Logger.Log.Message( e.Message );
            }
            return new List<RegenEreignisDO>( Ereignisse );
        }


        /// <summary>
        /// Doubles every % so that cmd does not read it as the start of a variable when the batch
        /// runs; "50%Regen.idbm" becomes "50%%Regen.idbm". Null passes through unchanged.
        /// </summary>
        private string PrepareFilenameForBatch( string filename )
        {
            if ( filename == null )
            {
                return null;
            }

            return filename.Replace( "%", "%%" );

        }

        /// <summary>
        /// Removes double quotes before escaping %, because the argument sits inside quotes in the
        /// command format and an inner quote would close it early.
        /// </summary>
        private string PrepareArgumentForBatch( string argument )
        {
            if ( argument == null )
            {
                return null;
            }

            return PrepareFilenameForBatch( argument.Replace( "\"", string.Empty ) );
        }


        public void ErzeugeBatchdatei()
        {
            // One writer per path from BatchdateiListe, each overwriting any existing file. The
            // writers are kept in the same order, so files[k] is the k-th batch file.
            List<StreamWriter> files = new List<StreamWriter>();

            List<string> fileList = BatchdateiListe();

            foreach ( string file in fileList )
            {
                // persitierter Pfad könnte auch anders sein wie erzeugter Pfad ...?!
                string path = Path.GetDirectoryName( file );
                // Missing target folders are created first so that the StreamWriter can open the
                // file.
                if ( !String.IsNullOrEmpty( path ) && !Directory.Exists( path ) )
                {
                    Directory.CreateDirectory( path );
                }

                StreamWriter writer = new StreamWriter( file, false, Encoding.UTF8 );
                files.Add( writer );
                // The header is a REM line with the assembly version in three parts
                // (major.minor.build), followed by chcp 65001, which switches cmd to the UTF-8
                // code page this file is written in.
                writer.WriteLine( "REM " + Resources.ErzeugtVonLZ + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString( 3 ) );
                writer.WriteLine();
                // Umstellung auf utf8 für Sonderzeichen..
                writer.WriteLine( $"chcp {65001}" );
                writer.WriteLine();
            }


            // Dateien die die Seriensimulation zur Simulationsdatei schreiben soll. Werden vorher angelegt
            HandleSeriensimulationsAusgabedatei( files );

            // Events come in Sortierung order, which decides both how they are spread over the
            // files and the command order within each file.
            List<RegenEreignisDO> list = GetRegenEreignisSortetList();

            // Writer der Events mit  zu berechnenden ergebnis-Dateinamen
            Dictionary<StreamWriter, List<RegenEreignisDO>> ereignisseInDateien = new Dictionary<StreamWriter, List<RegenEreignisDO>>();

            // extran.exe is expected in the startup path. The format quotes the program path, the
            // model database and the series name, but passes the event number bare.
            string extranFile = Path.Combine( ConfigurationLoadInfo.StartupPath, "extran.exe" );
            const string format = "\"{0}\" \"-idbm:{1}\" \"-lzpar:{2}\" -lzevent:{3}";
            int i = 0;
            
            // wurde mal erzeugt falls Name mit % ist.. in jedem Fall wieder maskieren
            // Zuerst alle Rechenvorgänge in die Batch übernehmen. Da bei der Berechnung die Ergebnisse erzeugt werden sollen gibts es hier noch keine Result-Db Namen
            string dbm = PrepareFilenameForBatch(evdaniaSystem.ModelDatabaseName);
            // i counts every event, including those not marked Berechnen, so skipped events still
            // advance the file rotation.
            foreach ( RegenEreignisDO ereignis in list )
            {
                i++;
                if ( ereignis.Berechnen )
                {
                    StreamWriter sw = null;

                    // With a single file, every event marked Berechnen goes to files[0].
                    if ( this.AnzahlBatchdateien == 1 )
                    {
                        sw = files[0];

                        if ( !ereignisseInDateien.ContainsKey( sw ) )
                        {
                            ereignisseInDateien.Add( sw, new List<RegenEreignisDO>() );
                        }
                        ereignisseInDateien[sw].Add( ereignis );
                    }
                    else
                    {
                        // Round robin on i modulo the file count. Because i is already 1 for the
                        // first event, with 3 files the events 1, 2, 3 and 4 go to files[1],
                        // files[2], files[0] and files[1].
                        int index = i % AnzahlBatchdateien;
                        sw = files[index];
                        if ( !ereignisseInDateien.ContainsKey( sw ) )
                        {
                            ereignisseInDateien.Add( sw, new List<RegenEreignisDO>() );
                        }

                        ereignisseInDateien[sw].Add( ereignis );
                    }

                    sw.WriteLine(); 

                    // Produces lines such as "C:\App\extran.exe" "-idbm:C:\Proj\model.idbm"
                    // "-lzpar:Serie 1" -lzevent:5, with " "-rule:..."" appended when the event has
                    // an EinzelRegel.
                    string output = string.Format( format, extranFile, dbm, PrepareArgumentForBatch( this.Name ), ereignis.Nr );

                    if ( !string.IsNullOrEmpty( ereignis.EinzelRegel ) )
                    {
                        output += string.Format( " \"-rule:{0}\"", PrepareArgumentForBatch( ereignis.EinzelRegel ) );
                    }
                    sw.WriteLine( output );
                }
            }

            // Second block, written only for files that received events. Each of their events is
            // written again after a REM note, this time guarded, so the command runs only if that
            // event's result database file is absent when the line executes.
            foreach ( StreamWriter sw in ereignisseInDateien.Keys )
            {
                sw.WriteLine();
                sw.WriteLine( "REM " + Resources.LZErgebnisDBsVorhanden );
                sw.WriteLine();
                // @echo off hides the if lines themselves; the echo variant prints the command
                // instead, and @echo on at the end restores the default.
                sw.WriteLine( "@echo off" );
                List<RegenEreignisDO> temp = null;
                if ( ereignisseInDateien.TryGetValue( sw, out temp ) )
                {
                    foreach ( RegenEreignisDO ereignis in temp )
                    {
                        // resultDb muss in der Bestätigungsprüfung auch aufgelöst werden - weil Ursprungs-dbm vlt nicht die result_ dbm ist (wie das bei bisher war)                        
                        // resultDb in Verzeichnis legen
                        string resultDbm = PrepareFilenameForBatch(EvdaniaSystem.CreateReportDatabaseName( ereignis.Ergebnisdatenbank() ));


                        // Rebuilds the same command text as in the first block. resultDbm comes
                        // from CreateReportDatabaseName for the event's Ergebnisdatenbank and is
                        // %-escaped like the model database path.
                        string output = string.Format( format, extranFile, dbm, PrepareArgumentForBatch( this.Name ), ereignis.Nr );
                        if ( !string.IsNullOrEmpty( ereignis.EinzelRegel ) )
                        {
                            output += string.Format( " \"-rule:{0}\"", PrepareArgumentForBatch( ereignis.EinzelRegel ) );
                        }


                        sw.WriteLine();
                        // The same condition is written twice: the first line prints the command
                        // and the second line runs it.
                        sw.WriteLine( "if not exist \"{0}\" echo {1}", resultDbm, output );
                        sw.WriteLine( "if not exist \"{0}\" {1}", resultDbm, output );
                    }
                }

                sw.WriteLine(); 
                sw.WriteLine( "@echo on" );
            }


            // Every writer, including those that received no event, is closed only here, which
            // flushes its buffered content to disk.
            files.ForEach( ( s ) =>
                               {
                                   s.Close();
                                   return;
                               } );

        }

        /// <summary>
        /// Hook called after the headers and before any command, with all writers in file order.
        /// The base version writes nothing.
        /// </summary>
        protected virtual void HandleSeriensimulationsAusgabedatei(List<StreamWriter> files)
        {
        }

        /// <summary>
        /// Prüft, ob die Batchdatei bereits vorhanden ist
        /// </summary>
        public bool BatchdateiExistiert()
        {
            // An empty list, as when Batchdatei is unset, counts as not existing. Otherwise every
            // generated path must exist.
            List<string> fileList = BatchdateiListe();

            // evtl sind verzeichnisse nicht vorhanden, dann wirds ja wohl auch nicht vorhanden sein 
            bool exists = fileList.Count > 0;

            foreach ( string file in fileList )
            {
                exists &= File.Exists( file );
            }

            return exists;
        }


        /// <summary>
        /// An empty name gives "". The number goes before the extension with at least four digits:
        /// "Batch_X.cmd" with 2 becomes "Batch_X_0002.cmd". A relative name with a folder is
        /// anchored at the model database's folder, so "sub\Batch.cmd" with "C:\Proj\m.idbm"
        /// becomes "C:\Proj\sub\Batch_0002.cmd".
        /// </summary>
        public virtual string CreateFilename( string dateiname, int ereignisNr )
        {
            if ( string.IsNullOrEmpty( dateiname ) )
            {
                return "";
            }
            // This local Path hides the System.IO.Path class, which is why the calls below are
            // fully qualified. A rooted name keeps its own folder, and a bare name stays without
            // one.
            string Path = System.IO.Path.GetDirectoryName( dateiname );
            if ( !string.IsNullOrEmpty( Path ) && !System.IO.Path.IsPathRooted( dateiname ) )
            {
                //wenn nur der Dateiname in der Abfluss-Dateiname so wird der Pfal der dbm angehängt
                if ( !string.IsNullOrEmpty( evdaniaSystem.ModelDatabaseName ) )
                {
                    Path = System.IO.Path.Combine( System.IO.Path.GetDirectoryName( evdaniaSystem.ModelDatabaseName ), dateiname );
                    Path = System.IO.Path.GetDirectoryName( Path );
                }
            }
            if ( !string.IsNullOrEmpty( Path ) )
            {
                Path += "\\";
            }
            string name = System.IO.Path.GetFileNameWithoutExtension( dateiname );
            string ext = System.IO.Path.GetExtension( dateiname );
            // Numbers above 9999 simply get more digits; 12345 is written as "_12345".
            name = string.Format( "{0}{1}_{2:0000}{3}", Path, name, ereignisNr, ext );
            return name;
        }

        protected virtual List<string> BatchdateiListe()
        {
            List<string> result = new List<string>();


            // With no Batchdatei there are no files, so callers get an empty list.
            if ( String.IsNullOrEmpty( Batchdatei ) )
            {
                return result;
            }

            // wg UVSave und Chmod müssen die Batchdateien im Projektverzeichnis liegen
            for ( int i = 0; i < AnzahlBatchdateien; i++ )
            {
                // Numbering starts at 1 even for a single file, so "Batch_X.cmd" always yields at
                // least "Batch_X_0001.cmd".
                string filename = CreateFilename( Batchdatei, i + 1 );
                // A name without a folder is placed in the model database's folder. With
                // "C:\Proj\m.idbm" and two files, this gives "C:\Proj\Batch_X_0001.cmd" and
                // "C:\Proj\Batch_X_0002.cmd".
                if ( string.IsNullOrEmpty( Path.GetDirectoryName( filename ) ) )
                {
                    filename = Path.Combine( Path.GetDirectoryName( evdaniaSystem.ModelDatabaseName ), filename );
                }

                result.Add( filename );
            }


            return result;
        }

        public virtual void BatchStarten()
        {
            // Saved first because the generated commands read the model database through -idbm.
            evdaniaSystem.SaveModelDatabase();
            // Die Ereignisliste, die hier erzeugt wird, kann ganz anders aussehen als die zum Zeitpunkt der Simulation gültige ListeVorSim, da diese berücksichtigt, dass ein vorhandenes Ergebnis, obwohl als zu
            // berechnen markiert, nicht neu berechnet wird.  
            InitListEreignisseZuBerechnen();
            // Set after the snapshot, so GetAnzahlBerechnung keeps returning the count taken here
            // for the rest of the run.
            isSimulationRunning = true;

            List<string> files = BatchdateiListe();
            List<Process> completedProcesses = new List<Process>();
            // Exited processes are collected first and removed in a second loop, because a List
            // cannot be changed while foreach is enumerating it.
            foreach ( Process t in laufendeProzesse )
            {
                if ( t.HasExited )
                {
                    completedProcesses.Add( t );
                }
            }

            foreach ( Process completedProcess in completedProcesses )
            {
                laufendeProzesse.Remove( completedProcess );
            }

            // Only existing batch files are started, each as its own minimized process. Missing
            // files are skipped without notice, so ErzeugeBatchdatei has to run first.
            foreach ( string filname in files )
            {
                if ( File.Exists( filname ) )
                {
                    Process process = new Process();

                    process.StartInfo.FileName = string.Format( "\"{0}\"", filname );
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    process.Start();

                    laufendeProzesse.Add( process );
                }
            }
        }

        public bool BatchIsRunning
        {
            get
            {
                // True as long as any tracked process is still alive; an empty list gives false.
                foreach ( Process t in laufendeProzesse )
                {
                    if ( !t.HasExited )
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public virtual void BatchStoppen()
        {
            // Only processes that have not exited are killed. The list is then emptied and the
            // running flag cleared, whatever state the processes were in.
            foreach ( Process t in laufendeProzesse )
            {
                if ( !t.HasExited )
                {
                    t.Kill();
                }
            }
            laufendeProzesse.Clear();
            isSimulationRunning = false;
        }

        /// <summary>
        /// Nimmt die Nr (das aktuelle Ereignis) der Serie und gibt die zugehage Regenereignis-instanz zurück
        /// </summary>
        public RegenEreignisDO GetAktuellesEreignis()
        {
            // Returns the first event whose Nr equals AktuellesEreignis, or null when no event has
            // that number, for example the initial value 0 after numbering from 1.
            IBusinessEntity ereignis = ListRefs.FirstOrDefault( l => l is RegenEreignisDO && (l as RegenEreignisDO).Nr == AktuellesEreignis ) ;
            return ereignis as RegenEreignisDO; 
        }

        /// <summary>
        /// Anzahl der Ereignisse
        /// </summary>
        public int AnzahlEreignisse
        {
            get
            {
                return Ereignisse.Count();
            }
        }

        /// <summary>
        /// Anzahl der zu berechnenden Ereignisse
        /// </summary>
        public int AnzahlEreignisseZuBerechnen
        {
            get
            {
                // Counts only events marked Berechnen, and recounts on every access.
                return Ereignisse.Count( e=> e.Berechnen);
            }
        }

        public int GetAnzahlBerechnung()
        {
            // While a simulation is flagged as running, the snapshot from BatchStarten is reused;
            // otherwise it is first rebuilt from the current Berechnen flags.
            if ( !isSimulationRunning )
            {
                InitListEreignisseZuBerechnen();
            }
            return listEreignisseZuBerechnenVorSimStart.Count();
        }


        /// <summary>
        /// Baut eine zu berechnende Ereignisliste anhand der aktuellen Werte des serienparametersatzes auf. Kann genutzt werden um im richtigen Moment, aktuellen Werte abzufragen.
        /// </summary>
        protected virtual void InitListEreignisseZuBerechnen()
        {
            // Keeps only the Nr values, not the event objects, so later changes to Berechnen do
            // not alter the snapshot.
            List<RegenEreignisDO> liste = Ereignisse;
            IEnumerable<int> resultList = liste.Where( e => e.Berechnen ).Select( e => e.Nr );
            listEreignisseZuBerechnenVorSimStart = resultList.ToList();
        }

        public void NummeriereEreignisliste()
        {
            // Works on a fresh copy from Ereignisse, then writes Nr 1, 2, 3 and so on into the
            // shared event objects. If the second listed event has the earliest Beginn, it gets Nr
            // 1. Events with equal Beginn may end up in any order, since List.Sort is not stable.
            List<RegenEreignisDO> list = Ereignisse;
            // am Anfang nach Beginn des Ereignis sortieren
            list.Sort( ( x, y ) => x.Beginn.CompareTo( y.Beginn ) );

            nr = 1;


            list.ForEach( ( e ) =>
            {
                e.Nr = nr++;
                return;
            } );
        }

        public override void SetDefaultNameErgebnisAusgabedatei()
        {
            // Depends on GetErgebnisDbNamePartMiddle, whose base version returns "", so nothing
            // changes unless a subclass supplies a name part. With "X", the result file becomes
            // "X.idbr".
            string name = GetErgebnisDbNamePartMiddle();

            if ( !string.IsNullOrEmpty( name ) )
            {
                ErgebnisAusgabedatei = name + ".idbr";
            }
        }

        public void SetDefaultNameBatchdatei()
        {
            // With "X", Batchdatei becomes "Batch_X.cmd" and goes through its setter and rule; the
            // per-file names then follow CreateFilename, for example "Batch_X_0001.cmd".
            string name = GetErgebnisDbNamePartMiddle();

            if ( !string.IsNullOrEmpty( name ) )
            {
                Batchdatei = "Batch_" + name + ".cmd";
            }
        }

        protected virtual string GetErgebnisDbNamePartMiddle()
        {
            return "";
        }

        /// <summary>
        /// The public setter lets callers set or clear the running flag directly, which also
        /// decides whether GetAnzahlBerechnung reuses its snapshot.
        /// </summary>
        public bool IsSimulationRunning { get => isSimulationRunning; set => isSimulationRunning = value; }

        public string GetLogfileName()
        {
            // Without an EvdaniaSystem there is no base folder, so the result is an empty string.
            if ( EvdaniaSystem == null )
            {
                return string.Empty;
            }

            string basisPath = Path.GetDirectoryName( EvdaniaSystem.ModelDatabaseName );
            // A model database name without a folder falls back to ".", which DirectoryInfo turns
            // into the full current working directory. For example, "C:\Proj\m.idbm" with Id 7
            // gives "C:\Proj\LZSimulationLog-7.txt".
            if ( string.IsNullOrEmpty(basisPath) )
            {
                basisPath = ".";
            }
            DirectoryInfo newDirectory = new DirectoryInfo( basisPath );
            string filename = Path.Combine( newDirectory.FullName, string.Format( "LZSimulationLog-{0}.txt", Id ) );
            return filename;
        }
    }
}
