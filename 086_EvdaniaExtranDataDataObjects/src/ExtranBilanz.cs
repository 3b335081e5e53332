/*
 * Holds the water-balance totals of one simulation result as nullable values and writes them as a
 * single row into the result table "ExtranBilanz". Each public property wraps a protected field.
 * Its setter acts only when the new value differs from the stored one. It then marks the entity
 * modified through SetModified and raises the started, changed and finished notifications in that
 * order. Persistence runs through the DatabaseEntity override ExecuteDbCommand. Called with
 * ResultOutputAttribute as type argument, it copies every property into the command's named
 * parameters and executes the command; any other type argument reaches an empty method and runs
 * nothing.
 */
using Evdania.Extran;
using Evdania.Extran.Database;
using System;
using System.Data.Common;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Enthalt Ergebnisse zum gesamtsystem.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.Description("")]
    [ResultOutput("ExtranBilanz", true)]
    public class ExtranBilanz : DatabaseEntity
    {
        /// <summary>
        /// Das Anfangsvolumen
        /// </summary>
        protected double? m_Anfangsvolumen;

        /// <summary>
        /// Der Trockenwetterzufluss
        /// </summary>
        protected double? m_Trockenwetterzufluss;

        /// <summary>
        /// Der Oberflächenzufluss
        /// </summary>
        protected double? m_Oberflaechenzufluss;

        /// <summary>
        /// Der Gesamtabfluss
        /// </summary>
        protected double? m_Gesamtabfluss;

        /// <summary>
        /// Das Restvolumen
        /// </summary>
        protected double? m_Restvolumen;

        /// <summary>
        /// Das InputVolumen
        /// </summary>
        protected double? m_GesamtvolumenInput;

        /// <summary>
        /// Das GesamtOutputVolumen
        /// </summary>
        protected double? m_GesamtvolumenOutput;

        /// <summary>
        /// Der Überstau
        /// </summary>
        protected double? m_Ueberstauvolumen;

        /// <summary>
        /// Der Volumenfehler
        /// [%]
        /// </summary>
        protected double? m_Volumenfehler;

        /// <summary>
        /// Die Zeitschrittlänge
        /// </summary>
        protected double? m_Zeitschrittlaenge;

        /// <summary>
        /// Der Volumenfehler bei der Trockenwettersimulation
        /// </summary>
        protected double? m_VolumenfehlerTrocken;

        /// <summary>
        /// Die Anzahl der Simulationszeitschritte bei der Trockenwettersimulation
        /// </summary>
        protected long? m_AnzahlTrockenzyklen;

        /// <summary>
        /// Die Anzahl der Schächte mit Einstau
        /// </summary>
        protected int? m_AnzahlEinstau;

        /// <summary>
        /// Die Anzahl der Schächte mit Überstau
        /// </summary>
        protected int? m_AnzahlUeberstau;

        /// <summary>
        /// Der Externe Zufluss
        /// </summary>
        protected double? m_ExternerZufluss;

        /// <summary>
        /// Der Zufluss vom 2D
        /// </summary>
        protected double? m_Zufluss2D;

        /// <summary>
        /// Der Abfluss an Auslässen
        /// </summary>
        protected double? m_AbflussAuslaesse;

        /// <summary>
        /// Der Abfluss an das 2D
        /// </summary>
        protected double? m_AbflussAn2D;

        /// <summary>
        /// Der Abfluss das Netz das System (ohne Wasserrückführzuflüsse)
        /// </summary>
        protected double? m_AbflussOhneWasserrueckfuehrung;

        /// <summary>
        /// Die Versickerung über die Erdoberfläche
        /// </summary>
        protected double? m_Versickerung;


        #region DatabaseEntity Member
        /// <summary>
        /// Liefert die Hilfe-Id.
        /// </summary>
        /// <returns></returns>
        public override int GetHelpId()
        {
            // No help topic is tied to this entity, so every caller receives 0.
            return 0;
        }

        /// <summary>
        /// Anfangsvolumen.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Anfangsvolumen", -1, true, true, false, false, false, -1, true)]
        public double? Anfangsvolumen
        {
            get
            {
                // Returns the stored field unchanged. Null means no value is held; nothing is
                // computed or defaulted on read.
                return this.m_Anfangsvolumen;
            }
            set
            {
                // The flag carries the outcome of the comparison into the two notification blocks
                // below. Neither block runs when the assigned value equals the stored one.
                bool notifier = false;
                // This is a lifted nullable comparison. Null against null counts as equal and
                // leaves everything untouched, while null against 5.0 or 5.0 against null counts
                // as different. For doubles, NaN never equals itself, so assigning NaN again still
                // passes this test and marks the entity modified each time.
                if (value != this.m_Anfangsvolumen)
                {
                    // Flags the entity as changed before the field is written and before any
                    // notification is raised. An exception from SetModified would therefore leave
                    // the old value in place.
                    this.SetModified();
                    // The field is written before NotifyPropertyChangedStarted is called, so a
                    // handler of the started notification already reads the new value through the
                    // getter.
                    this.m_Anfangsvolumen = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    // Raised only on a real change. With 12.5 stored and 12.5 assigned again, none
                    // of the three notifications fires and SetModified is not called.
                    NotifyPropertyChangedStarted("Anfangsvolumen");
                }
                if (notifier)
                {
                    // Changed comes before finished, and both follow the started call for the same
                    // property name. This fixed three-step order is repeated in every setter of
                    // this class.
                    NotifyPropertyChanged("Anfangsvolumen");
                    // The name string is written out literally in all three calls. Renaming the
                    // property does not update these strings.
                    NotifyPropertyChangedFinished("Anfangsvolumen");
                }
            }
        }

        /// <summary>
        /// Trockenwetterzufluss.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Trockenwetterzufluss", -1, true, true, false, false, false, -1, true)]
        public double? Trockenwetterzufluss
        {
            get
            {
                // Getter and setter follow the same change-test and notification pattern as
                // Anfangsvolumen; the value is declared with unit cbm.
                return this.m_Trockenwetterzufluss;
            }
            set
            {
                bool notifier = false; 
                // Example: with null stored and 0.0 assigned, null != 0.0 is true. The entity is
                // marked modified and notified even though the number is zero.
                if (value != this.m_Trockenwetterzufluss)
                {
                    this.SetModified();
                    this.m_Trockenwetterzufluss = value;
                    notifier = true;                   
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Trockenwetterzufluss");
                }
                if (notifier)
                {
                    // As in every setter, the string passed to the notifications is a literal. It
                    // must be kept equal to the property name by hand.
                    NotifyPropertyChanged("Trockenwetterzufluss");
                    NotifyPropertyChangedFinished("Trockenwetterzufluss");
                }
            }
        }

        /// <summary>
        /// Oberflaechenzufluss.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Oberflaechenzufluss", -1, true, true, false, false, false, -1, true)]
        public double? Oberflaechenzufluss
        {
            get
            {
                // Oberflaechenzufluss is a stored inflow term; it is not derived from any other
                // property of this class.
                return this.m_Oberflaechenzufluss;
            }
            set
            {
                bool notifier = false;
                // Assigning null to a stored value such as 340.0 counts as a change. It clears the
                // field and raises all three notifications.
                if (value != this.m_Oberflaechenzufluss)
                {
                    this.SetModified();
                    this.m_Oberflaechenzufluss = value;
                    notifier = true;
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Oberflaechenzufluss");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Oberflaechenzufluss");
                    NotifyPropertyChangedFinished("Oberflaechenzufluss");
                }
            }
        }

        /// <summary>
        /// Gesamtabfluss.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Gesamtabfluss", -1, true, true, false, false, false, -1, true)]
        public double? Gesamtabfluss
        {
            get
            {
                // Gesamtabfluss is stored on its own. It is not summed from the individual outflow
                // properties such as AbflussAuslaesse or AbflussAn2D.
                return this.m_Gesamtabfluss;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_Gesamtabfluss)
                {
                    this.SetModified();
                    this.m_Gesamtabfluss = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Gesamtabfluss");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Gesamtabfluss");
                    NotifyPropertyChangedFinished("Gesamtabfluss");
                }
            }
        }

        /// <summary>
        /// Restvolumen.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Restvolumen", -1, true, true, false, false, false, -1, true)]
        public double? Restvolumen
        {
            get
            {
                return this.m_Restvolumen;
            }
            set
            {
                bool notifier = false;
                // No relation between Anfangsvolumen, the inflows, the outflows and Restvolumen is
                // enforced here. Each value is taken exactly as supplied.
                if (value != this.m_Restvolumen)
                {
                    this.SetModified();
                    this.m_Restvolumen = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Restvolumen");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Restvolumen");
                    NotifyPropertyChangedFinished("Restvolumen");
                }
            }
        }

        /// <summary>
        /// GesamtvolumenInput.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_GesamtvolumenInput", -1, true, true, false, false, false, -1, true)]
        public double? GesamtvolumenInput
        {
            get
            {
                // GesamtvolumenInput is not recomputed from the inflow properties. It holds
                // whatever total the caller assigned.
                return this.m_GesamtvolumenInput;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_GesamtvolumenInput)
                {
                    this.SetModified();
                    this.m_GesamtvolumenInput = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("GesamtvolumenInput");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("GesamtvolumenInput");
                    NotifyPropertyChangedFinished("GesamtvolumenInput");
                }
            }
        }

        /// <summary>
        /// GesamtvolumenOutput.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_GesamtvolumenOutput", -1, true, true, false, false, false, -1, true)]
        public double? GesamtvolumenOutput
        {
            get
            {
                // GesamtvolumenOutput is likewise independent of Gesamtabfluss and the separate
                // outflow terms; the class never compares them.
                return this.m_GesamtvolumenOutput;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_GesamtvolumenOutput)
                {
                    this.SetModified();
                    this.m_GesamtvolumenOutput = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("GesamtvolumenOutput");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("GesamtvolumenOutput");
                    NotifyPropertyChangedFinished("GesamtvolumenOutput");
                }
            }
        }

        /// <summary>
        /// Ueberstauvolumen.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Ueberstauvolumen", -1, true, true, false, false, false, -1, true)]
        public double? Ueberstauvolumen
        {
            get
            {
                return this.m_Ueberstauvolumen;
            }
            set
            {
                bool notifier = false;
                // No range check is applied. A negative volume is stored and notified like any
                // other value.
                if (value != this.m_Ueberstauvolumen)
                {
                    this.SetModified();
                    this.m_Ueberstauvolumen = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Ueberstauvolumen");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Ueberstauvolumen");
                    NotifyPropertyChangedFinished("Ueberstauvolumen");
                }
            }
        }

        /// <summary>
        /// Volumenfehler.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranBilanz_Volumenfehler", -1, true, true, false, false, false, -1, true)]
        public double? Volumenfehler
        {
            get
            {
                // Declared in percent through its UnitAttribute (Prozent, %), so the stored number
                // is read as a percentage rather than a fraction.
                return this.m_Volumenfehler;
            }
            set
            {
                bool notifier = false;
                // Only equality decides whether a change is recorded. A tiny difference such as
                // 0.1000001 against 0.1 still counts as a change.
                if (value != this.m_Volumenfehler)
                {
                    this.SetModified();
                    this.m_Volumenfehler = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Volumenfehler");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Volumenfehler");
                    NotifyPropertyChangedFinished("Volumenfehler");
                }
            }
        }

        /// <summary>
        /// Zeitschrittlaenge.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("ExtranBilanz_Zeitschrittlaenge", -1, true, true, false, false, false, -1, true)]
        public double? Zeitschrittlaenge
        {
            get
            {
                // Unlike the volume properties, Zeitschrittlaenge carries no UnitAttribute, so
                // this class attaches no unit to it.
                return this.m_Zeitschrittlaenge;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_Zeitschrittlaenge)
                {
                    this.SetModified();
                    this.m_Zeitschrittlaenge = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Zeitschrittlaenge");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Zeitschrittlaenge");
                    NotifyPropertyChangedFinished("Zeitschrittlaenge");
                }
            }
        }

        /// <summary>
        /// Volumenfehler bei der Trockenwettersimulation [%].
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("Volumenfehler bei der Trockenwettersimulation")]
        [UnitAttribute("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranBilanz_VolumenfehlerTrocken", -1, true, true, false, false, false, -1, true)]
        public double? VolumenfehlerTrocken
        {
            get
            {
                return this.m_VolumenfehlerTrocken;
            }
            set
            {
                bool notifier = false;
                // Kept separate from Volumenfehler. It is also declared in percent, and the two
                // values are stored, compared and written independently.
                if (value != this.m_VolumenfehlerTrocken)
                {
                    this.SetModified();
                    this.m_VolumenfehlerTrocken = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("VolumenfehlerTrocken");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("VolumenfehlerTrocken");
                    NotifyPropertyChangedFinished("VolumenfehlerTrocken");
                }
            }
        }

        /// <summary>
        /// Anzahl der Simulationszeitschritte bei der Trockenwettersimulation.
        /// </summary>
        [ResultOutput("long")]
        [System.ComponentModel.Description("Anzahl der Simulationszeitschritte bei der Trockenwettersimulation")]
        [EvdaniaMetaData("ExtranBilanz_AnzahlTrockenzyklen", -1, true, true, false, false, false, -1, true)]
        public long? AnzahlTrockenzyklen
        {
            get
            {
                // Held as long? and passed as such to @AnzahlTrockenzyklen. Counts beyond the int
                // range fit here, unlike AnzahlEinstau and AnzahlUeberstau, which are int?.
                return this.m_AnzahlTrockenzyklen;
            }
            set
            {
                bool notifier = false;
                // Nullable long comparison: null and 0 differ. Setting 0 on a fresh object
                // therefore marks it modified and raises the notifications.
                if (value != this.m_AnzahlTrockenzyklen)
                {
                    this.SetModified();
                    this.m_AnzahlTrockenzyklen = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AnzahlTrockenzyklen");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AnzahlTrockenzyklen");
                    NotifyPropertyChangedFinished("AnzahlTrockenzyklen");
                }
            }
        }

        /// <summary>
        /// Anzahl der Schächte mit Einstau.
        /// </summary>
        [ResultOutput("int")]
        [System.ComponentModel.Description("Anzahl der Schächte mit Einstau")]
        [EvdaniaMetaData("ExtranBilanz_AnzahlEinstau", -1, true, true, false, false, false, -1, true)]
        public int? AnzahlEinstau
        {
            get
            {
                // A count held as int?. No check prevents negative numbers from being stored.
                return this.m_AnzahlEinstau;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_AnzahlEinstau)
                {
                    this.SetModified();
                    this.m_AnzahlEinstau = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AnzahlEinstau");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AnzahlEinstau");
                    NotifyPropertyChangedFinished("AnzahlEinstau");
                }
            }
        }

        /// <summary>
        /// Anzahl der Schächte mit Überstau.
        /// </summary>
        [ResultOutput("int")]
        [System.ComponentModel.Description("Anzahl der Schächte mit Überstau")]
        [EvdaniaMetaData("ExtranBilanz_AnzahlUeberstau", -1, true, true, false, false, false, -1, true)]
        public int? AnzahlUeberstau
        {
            get
            {
                return this.m_AnzahlUeberstau;
            }
            set
            {
                bool notifier = false;
                // Same test as AnzahlEinstau. The two counts are set independently, and neither is
                // checked against the other.
                if (value != this.m_AnzahlUeberstau)
                {
                    this.SetModified();
                    this.m_AnzahlUeberstau = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AnzahlUeberstau");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AnzahlUeberstau");
                    NotifyPropertyChangedFinished("AnzahlUeberstau");
                }
            }
        }

        /// <summary>
        /// Externer Zufluss.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_ExternerZufluss", -1, true, true, false, false, false, -1, true)]
        public double? ExternerZufluss
        {
            get
            {
                // One of several separate inflow terms, alongside Trockenwetterzufluss,
                // Oberflaechenzufluss and Zufluss2D. The class keeps no running total of them.
                return this.m_ExternerZufluss;
            }
            set
            {
                bool notifier = false;
                if (value != this.m_ExternerZufluss)
                {
                    this.SetModified();
                    this.m_ExternerZufluss = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("ExternerZufluss");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("ExternerZufluss");
                    NotifyPropertyChangedFinished("ExternerZufluss");
                }
            }
        }

        /// <summary>
        /// Zufluss vom 2D.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Zufluss2D", -1, true, true, false, false, false, -1, true)]
        public double? Zufluss2D
        {
            get
            {
                return this.m_Zufluss2D;
            }
            set
            {
                bool notifier = false;
                // Zufluss2D follows the same pattern; a null assignment clears it and a value
                // assignment over null notifies.
                if (value != this.m_Zufluss2D)
                {
                    this.SetModified();
                    this.m_Zufluss2D = value;
                    notifier = true;                   
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Zufluss2D");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Zufluss2D");
                    NotifyPropertyChangedFinished("Zufluss2D");
                }
            }
        }

        /// <summary>
        /// Abfluss an Auslässen.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_AbflussAuslaesse", -1, true, true, false, false, false, -1, true)]
        public double? AbflussAuslaesse
        {
            get
            {
                return this.m_AbflussAuslaesse;
            }
            set
            {
                bool notifier = false;
                // AbflussAuslaesse is one outflow term among several; this class does not add it
                // into Gesamtabfluss or GesamtvolumenOutput.
                if (value != this.m_AbflussAuslaesse)
                {
                    this.SetModified();
                    this.m_AbflussAuslaesse = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AbflussAuslaesse");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AbflussAuslaesse");
                    NotifyPropertyChangedFinished("AbflussAuslaesse");
                }
            }
        }
        
        /// <summary>
        /// Abfluss an das 2D.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_AbflussAn2D", -1, true, true, false, false, false, -1, true)]
        public double? AbflussAn2D
        {
            get
            {
                return this.m_AbflussAn2D;
            }
            set
            {
                bool notifier = false;
                // AbflussAn2D is stored independently of Zufluss2D. No net exchange value is
                // derived from the pair.
                if (value != this.m_AbflussAn2D)
                {
                    this.SetModified();
                    this.m_AbflussAn2D = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AbflussAn2D");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AbflussAn2D");
                    NotifyPropertyChangedFinished("AbflussAn2D");
                }
            }
        }

        /// <summary>
        /// Abfluss das Netz das System (ohne Wasserrückführzuflüsse).
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_AbflussOhneWasserrueckfuehrung", -1, true, true, false, false, false, -1, true)]
        public double? AbflussOhneWasserrueckfuehrung
        {
            get
            {
                return this.m_AbflussOhneWasserrueckfuehrung;
            }
            set
            {
                bool notifier = false;
                // Stored as given; the class does not derive it from Gesamtabfluss or any other
                // outflow property.
                if (value != this.m_AbflussOhneWasserrueckfuehrung)
                {
                    this.SetModified();
                    this.m_AbflussOhneWasserrueckfuehrung = value;
                    notifier = true;                    
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("AbflussOhneWasserrueckfuehrung");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("AbflussOhneWasserrueckfuehrung");
                    NotifyPropertyChangedFinished("AbflussOhneWasserrueckfuehrung");
                }
            }
        }

        /// <summary>
        /// Die Versickerung über die Erdoberfläche
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_Versickerung", -1, true, true, false, false, false, -1, true)]
        public double? Versickerung
        {
            get
            {
                return this.m_Versickerung;
            }
            set
            {
                bool notifier = false;
                // Versickerung is the last property declared before VolumenOnlineAnpassung, but it
                // is written to its parameter after it. Because parameters are addressed by name,
                // that order has no effect.
                if (value != this.m_Versickerung)
                {
                    this.SetModified();
                    this.m_Versickerung = value;
                    notifier = true;
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("Versickerung");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("Versickerung");
                    NotifyPropertyChangedFinished("Versickerung");
                }
            }
        }


        /// <summary>
        /// Die Menge an Wasser das durch die adaptive Online Regelung hinzugefügt oder entfernt wurde.
        /// </summary>
        protected double? m_VolumenOnlineAnpassung = 0;

        /// <summary>
        /// Die Menge an Wasser das durch die adaptive Online Regelung hinzugefügt oder entfernt wurde.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [UnitAttribute("cbm", "cbm", "")]
        [EvdaniaMetaData("ExtranBilanz_VolumenOnlineAnpassung", -1, true, true, false, false, false, -1, true)]
        public double? VolumenOnlineAnpassung
        {
            get
            {
                // Unlike all other fields, m_VolumenOnlineAnpassung starts at 0. A new object
                // reports 0 here while every other property reports null.
                return this.m_VolumenOnlineAnpassung;
            }
            set
            {
                bool notifier = false;
                // Because the field starts at 0, assigning 0 to a new object raises nothing.
                // Assigning null counts as a change and notifies.
                if (value != this.m_VolumenOnlineAnpassung)
                {
                    this.SetModified();
                    this.m_VolumenOnlineAnpassung = value;
                    notifier = true;
                }
                if (notifier)
                {
                    NotifyPropertyChangedStarted("VolumenOnlineAnpassung");
                }
                if (notifier)
                {
                    NotifyPropertyChanged("VolumenOnlineAnpassung");
                    NotifyPropertyChangedFinished("VolumenOnlineAnpassung");
                }
            }
        }

        #endregion

        #region DatabaseObject Member

        /// <summary>
        /// Gibt an ob ein Datenbankeintrag die Ergebnisse enthält.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                // Constant true, so every instance is treated as a result entry. It is paired with
                // the table name returned by ResultTable.
                return true;
            }
        }

        /// <summary>
        /// Gibt die Ergebnistabelle des Datenbankeneintrages an.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                // A fixed table name, equal to the string in the class-level ResultOutput
                // attribute. The two are not linked in code, so a rename has to touch both.
                return "ExtranBilanz";
            }
        }

        /// <summary>
        /// Befehl für das einfügen neuer Datensätze.
        /// </summary>
        /// <param name="command"></param>
        void ExecuteDbCommandResult(DbCommand command)
        {
            // Parameters are looked up by name, so the command must already declare each of them,
            // including @Id. The lookup only reads the collection and does not add a parameter
            // that is absent.
            command.Parameters["@Anfangsvolumen"].Value = Anfangsvolumen;
            command.Parameters["@Trockenwetterzufluss"].Value = Trockenwetterzufluss;
            command.Parameters["@Oberflaechenzufluss"].Value = Oberflaechenzufluss;
            command.Parameters["@Gesamtabfluss"].Value = Gesamtabfluss;
            command.Parameters["@Restvolumen"].Value = Restvolumen;
            command.Parameters["@GesamtvolumenInput"].Value = GesamtvolumenInput;
            command.Parameters["@GesamtvolumenOutput"].Value = GesamtvolumenOutput;
            command.Parameters["@Ueberstauvolumen"].Value = Ueberstauvolumen;
            command.Parameters["@Volumenfehler"].Value = Volumenfehler;
            command.Parameters["@Zeitschrittlaenge"].Value = Zeitschrittlaenge;
            command.Parameters["@VolumenfehlerTrocken"].Value = VolumenfehlerTrocken;
            // AnzahlTrockenzyklen, AnzahlEinstau and AnzahlUeberstau pass long and int values. The
            // other result parameters receive double values.
            command.Parameters["@AnzahlTrockenzyklen"].Value = AnzahlTrockenzyklen;
            command.Parameters["@AnzahlEinstau"].Value = AnzahlEinstau;
            command.Parameters["@AnzahlUeberstau"].Value = AnzahlUeberstau;
            command.Parameters["@ExternerZufluss"].Value = ExternerZufluss;
            command.Parameters["@Zufluss2D"].Value = Zufluss2D;
            command.Parameters["@AbflussAuslaesse"].Value = AbflussAuslaesse;
            command.Parameters["@AbflussAn2D"].Value = AbflussAn2D;
            command.Parameters["@AbflussOhneWasserrueckfuehrung"].Value = AbflussOhneWasserrueckfuehrung;
            // The parameter for the online adjustment volume receives 0 unless it was set
            // otherwise, because its field starts at 0.
            command.Parameters["@VolumenOnlineAnpassung"].Value = VolumenOnlineAnpassung;
            command.Parameters["@Versickerung"].Value = Versickerung;
            // Id comes from the base entity and is written alongside the result columns. It
            // identifies the row the command refers to.
            command.Parameters["@Id"].Value = Id;

            // IndexOf returns -1 when the command has no @Original_Id, so commands with and
            // without that parameter both run here. When the parameter is present, it receives the
            // same Id, since this method never changes the row's identity.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // Runs the command immediately. The affected-row count it returns is discarded, so a
            // statement that matches no row raises no error here.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Gibt an ob ein Datenbankeneintrag ein Stammdaten Modelleintrag ist.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                // Constant false: the entity is not treated as model master data, matching the
                // empty ExecuteDbCommandStamm.
                return false;
            }
        }

        /// <summary>
        /// Befehl für das einfügen neuer Datensätze.
        /// </summary>
        /// <param name="command"></param>
        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// Führt den <see cref="DbCommand"/> auf dem Objekt aus.
        /// </summary>
        /// <param name="command"></param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Ergebnisdatensätze
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                // Dispatch by type argument: only ResultOutputAttribute leads to the parameter
                // copy and ExecuteNonQuery.
                this.ExecuteDbCommandResult(command);
                // The early return keeps the result branch from also reaching
                // ExecuteDbCommandStamm. Any other type argument falls through to that method,
                // whose body is empty, so the command is left unexecuted.
                return;
            }
            // Stammdatensätze
            this.ExecuteDbCommandStamm(command);
        }
        #endregion

    }
}
