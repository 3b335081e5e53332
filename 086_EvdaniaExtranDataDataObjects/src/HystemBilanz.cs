/*
 * Holds one record of simulation results and writes it as a row of the HystemBilanz result table.
 * The record is a DateTime end point plus area, precipitation, runoff, loss and volume figures
 * held as doubles. Every property follows one pattern: the setter compares the incoming value with
 * its backing field and, only when they differ, calls SetModified, stores the value and then
 * raises the started, changed and finished notifications in that order. Saving goes through the
 * overridden ExecuteDbCommand, which dispatches on its type argument. ResultOutputAttribute leads
 * to ExecuteDbCommandResult, which copies each property and the Id into named parameters of the
 * supplied command and executes it; every other type leads to an empty method. The command text
 * and its parameters arrive with the command, and this class only fills in values.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.ComponentModel;
    using System.Data.Common;
    using Evdania.Business.Framework;
    using Evdania.Extran.Database;

    /// <summary>
    /// DataObject fuer HystemBilanz </summary>
    [Serializable]
    [Description("")]
    [ResultOutput(@"HystemBilanz", true)]
    public class HystemBilanz : DatabaseEntity
    {
        #region Felddeklarationen

        /// <summary>
        /// Feld fuer <see cref="SimulationEnde"/>
        /// </summary>
        protected System.DateTime m_SimulationEnde;

        /// <summary>
        /// Feld fuer <see cref="Gesamtflaeche"/>
        /// </summary>
        protected double m_Gesamtflaeche;

        /// <summary>
        /// Feld fuer <see cref="UndurchlaessigeFlaeche"/>
        /// </summary>
        protected double m_UndurchlaessigeFlaeche;

        /// <summary>
        /// Feld fuer <see cref="DurchlaessigeFlaeche"/>
        /// </summary>
        protected double m_DurchlaessigeFlaeche;

        /// <summary>
        /// Feld fuer <see cref="Gesamtabfluss"/>
        /// </summary>
        protected double m_Gesamtabfluss;

        /// <summary>
        /// Feld fuer <see cref="AbflussDurchlaessigeFlaeche"/>
        /// </summary>
        protected double m_AbflussDurchlaessigeFlaeche;

        /// <summary>
        /// Feld fuer <see cref="AbflussUndurchlaessigeFlaeche"/>
        /// </summary>
        protected double m_AbflussUndurchlaessigeFlaeche;

        /// <summary>
        /// Feld fuer <see cref="Aussengebietsflaeche"/>
        /// </summary>
        protected double m_Aussengebietsflaeche;

        /// <summary>
        /// Feld fuer <see cref="AbflussAussengebiete"/>
        /// </summary>
        protected double m_AbflussAussengebiete;

        /// <summary>
        /// Feld fuer <see cref="Bruttoniederschlag"/>
        /// </summary>
        protected double m_Bruttoniederschlag;

        /// <summary>
        /// Feld fuer <see cref="VerdunstungBef"/>
        /// </summary>
        protected double m_VerdunstungBef;

        /// <summary>
        /// Feld fuer <see cref="VerdunstungUnbef"/>
        /// </summary>
        protected double m_VerdunstungUnbef;

        /// <summary>
        /// Feld fuer <see cref="VerlusteSonstigBef"/>
        /// </summary>
        protected double m_VerlusteSonstigBef;

        /// <summary>
        /// Feld fuer <see cref="VerlusteSonstigUnbef"/>
        /// </summary>
        protected double m_VerlusteSonstigUnbef;

        /// <summary>
        /// Feld fuer <see cref="VersickerungUnbef"/>
        /// </summary>
        protected double m_VersickerungUnbef;

        /// <summary>
        /// Feld fuer <see cref="AbflussbeiwertKanalnetz"/>
        /// </summary>
        protected double m_AbflussbeiwertKanalnetz;

        /// <summary>
        /// Feld fuer <see cref="VersickerungRWB"/>
        /// </summary>
        protected double m_VersickerungRWB;

        /// <summary>
        /// Feld fuer <see cref="Restvolumen"/>
        /// </summary>
        protected double m_Restvolumen;

        /// <summary>
        /// Feld fuer <see cref="Startvolumen"/>
        /// </summary>
        protected double m_Startvolumen;

        /// <summary>
        /// Feld fuer <see cref="ZuflussRWBs"/>
        /// </summary>
        protected double m_ZuflussRWBs;

        /// <summary>
        /// Feld fuer <see cref="AbflussRWBs"/>
        /// </summary>
        protected double m_AbflussRWBs;

        /// <summary>
        /// Feld fuer <see cref="ZuflussVolRWBs"/>
        /// </summary>
        protected double m_ZuflussVolRWBs;

        /// <summary>
        /// Feld fuer <see cref="AbflussVolRWBs"/>
        /// </summary>
        protected double m_AbflussVolRWBs;

        /// <summary>
        /// Feld fuer <see cref="VersickerungVolRWBs"/>
        /// </summary>
        protected double m_VersickerungVolRWBs;

        /// <summary>
        /// Feld fuer <see cref="UeberlaufOberflVolRWBs"/>
        /// </summary>
        protected double m_UeberlaufOberflVolRWBs;

        /// <summary>
        /// Feld fuer <see cref="UeberlaufOberflRWBs"/>
        /// </summary>
        protected double m_UeberlaufOberflRWBs;

        /// <summary>
        /// Feld fuer <see cref="VerlusteSchneeRaeumung"/>
        /// </summary>
        protected double m_VerlusteSchneeRaeumung;

        /// <summary>
        /// Feld fuer <see cref="VerlusteVolSchneeRaeumung"/>
        /// </summary>
        protected double m_VerlusteVolSchneeRaeumung;

        /// <summary>
        /// Feld fuer <see cref="VerdunstungRWB"/>
        /// </summary>
        protected double m_VerdunstungRWB;

        /// <summary>
        /// Feld fuer <see cref="NutzungRWB"/>
        /// </summary>
        protected double m_NutzungRWB;
        #endregion
        /// <summary>
        /// <see cref="DatabaseEntity.GetHelpId()"/>
        /// </summary>
        /// <returns>ID fuer die Online-Hilfe</returns>
        public override int GetHelpId()
        {
            // The result is a constant that depends on no field, so every instance reports the
            // same help id whatever values it holds.
            return 0; //Hilfe existiert nicht
        }

        #region Eigenschaften
        /// <summary>
        /// Eigenschaft SimulationEnde
        /// </summary>
        [ResultOutput(@"DateTime")]
        [Description("")]
        [EvdaniaMetaData(@"HystemBilanz_SimulationEnde", -1, false, true, false, false, false, -1, true)]
        public System.DateTime SimulationEnde
        {
            // Returns the backing field directly with no side effects. Because the setter stores
            // the value before notifying, a handler that reads this getter during any of the three
            // notifications already sees the new value.
            get {
                return m_SimulationEnde;
            }

            set {
                // The flag records whether the comparison below found a difference, and all three
                // notification calls are gated on it. Assigning the value already stored therefore
                // leaves the entity without a SetModified call and without notifications.
                bool aenderung = false;
                // DateTime inequality compares only the tick count and ignores Kind. Assigning a
                // Local value whose ticks equal those of a stored Utc value counts as no change,
                // and the stored value keeps its original Kind.
                if (value != m_SimulationEnde)
                {
                    // SetModified is called before the field is overwritten, so it runs while
                    // m_SimulationEnde still holds the old value.
                    this.SetModified();
                    // The field is only overwritten inside this branch; when the values compare
                    // equal, the previously stored instance stays in place.
                    m_SimulationEnde = value;
                    aenderung = true;
                }

                // The three notifications run after the assignment, so even handlers of the
                // started notification read the new value. These three lines fix the order as
                // Started, Changed, Finished.
                if (aenderung) NotifyPropertyChangedStarted(@"SimulationEnde");
                if (aenderung) NotifyPropertyChanged(@"SimulationEnde");
                // Finished is the last call of the setter, so its handlers run after both
                // SetModified and the new value have been applied.
                if (aenderung) NotifyPropertyChangedFinished(@"SimulationEnde");
            }
        }

        /// <summary>
        /// Eigenschaft Gesamtflaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"ha", @"ha", @"Hektar")]
        [EvdaniaMetaData(@"HystemBilanz_Gesamtflaeche", -1, false, true, false, false, false, -1, true)]
        public double Gesamtflaeche
        {
            get {
                return m_Gesamtflaeche;
            }

            // Stores the number as given; the Unit attribute declares hectares, and the setter
            // neither converts nor checks a range. Zero or a negative area is stored and later
            // written unchanged.
            set {
                bool aenderung = false;
                // Double != follows IEEE rules. NaN compares unequal to itself, so assigning NaN
                // over a stored NaN takes the change path every time. Assigning -0.0 over a stored
                // 0.0 compares equal, so 0.0 is kept and nothing is raised.
                if (value != m_Gesamtflaeche)
                {
                    this.SetModified();
                    m_Gesamtflaeche = value;
                    aenderung = true;
                }

                // The name is passed as a string literal, not through nameof. Renaming the
                // property means editing all three literals, the metadata key and the
                // @Gesamtflaeche parameter name together, or they fall out of step with it.
                if (aenderung) NotifyPropertyChangedStarted(@"Gesamtflaeche");
                if (aenderung) NotifyPropertyChanged(@"Gesamtflaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"Gesamtflaeche");
            }
        }

        /// <summary>
        /// Eigenschaft UndurchlaessigeFlaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"ha", @"ha", @"Hektar")]
        [EvdaniaMetaData(@"HystemBilanz_UndurchlaessigeFlaeche", -1, false, true, false, false, false, -1, true)]
        public double UndurchlaessigeFlaeche
        {
            // The getter and setter touch only this field. No other area property is read or
            // updated when this one changes.
            get {
                return m_UndurchlaessigeFlaeche;
            }

            set {
                bool aenderung = false;
                // Setting this area does not touch Gesamtflaeche or DurchlaessigeFlaeche. Each
                // area is an independent field, and no relation among them is enforced in this
                // class.
                if (value != m_UndurchlaessigeFlaeche)
                {
                    this.SetModified();
                    m_UndurchlaessigeFlaeche = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"UndurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChanged(@"UndurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"UndurchlaessigeFlaeche");
            }
        }

        /// <summary>
        /// Eigenschaft DurchlaessigeFlaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"ha", @"ha", @"Hektar")]
        [EvdaniaMetaData(@"HystemBilanz_DurchlaessigeFlaeche", -1, false, true, false, false, false, -1, true)]
        public double DurchlaessigeFlaeche
        {
            get {
                return m_DurchlaessigeFlaeche;
            }

            set {
                bool aenderung = false;
                // Exact comparison decides the change path: setting 12.5 over a stored 12.5 does
                // nothing, while setting 12.5000001 over 12.5 calls SetModified and all three
                // notifications.
                if (value != m_DurchlaessigeFlaeche)
                {
                    this.SetModified();
                    m_DurchlaessigeFlaeche = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"DurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChanged(@"DurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"DurchlaessigeFlaeche");
            }
        }

        /// <summary>
        /// Eigenschaft Gesamtabfluss
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_Gesamtabfluss", -1, false, true, false, false, false, -1, true)]
        public double Gesamtabfluss
        {
            // Returned as stored; the Unit attribute declares cbm here, unlike the area properties
            // above, which hold hectares.
            get {
                return m_Gesamtabfluss;
            }

            set {
                bool aenderung = false;
                if (value != m_Gesamtabfluss)
                {
                    // SetModified runs once per real change. Assigning 5, then 6, then 5 again
                    // calls it three times, because each assignment differs from the value stored
                    // just before it.
                    this.SetModified();
                    m_Gesamtabfluss = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"Gesamtabfluss");
                if (aenderung) NotifyPropertyChanged(@"Gesamtabfluss");
                if (aenderung) NotifyPropertyChangedFinished(@"Gesamtabfluss");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussDurchlaessigeFlaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussDurchlaessigeFlaeche", -1, false, true, false, false, false, -1, true)]
        public double AbflussDurchlaessigeFlaeche
        {
            get {
                return m_AbflussDurchlaessigeFlaeche;
            }

            set {
                bool aenderung = false;
                // This runoff is a separate field from Gesamtabfluss. Changing it leaves
                // Gesamtabfluss as it was, since nothing in the class sums the runoff parts.
                if (value != m_AbflussDurchlaessigeFlaeche)
                {
                    this.SetModified();
                    m_AbflussDurchlaessigeFlaeche = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"AbflussDurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChanged(@"AbflussDurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussDurchlaessigeFlaeche");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussUndurchlaessigeFlaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussUndurchlaessigeFlaeche", -1, false, true, false, false, false, -1, true)]
        public double AbflussUndurchlaessigeFlaeche
        {
            get {
                return m_AbflussUndurchlaessigeFlaeche;
            }

            set {
                bool aenderung = false;
                if (value != m_AbflussUndurchlaessigeFlaeche)
                {
                    this.SetModified();
                    m_AbflussUndurchlaessigeFlaeche = value;
                    aenderung = true;
                }

                // The three notifications are separate calls. If a handler of the first one
                // throws, the later two do not run, although the field and SetModified have
                // already been applied.
                if (aenderung) NotifyPropertyChangedStarted(@"AbflussUndurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChanged(@"AbflussUndurchlaessigeFlaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussUndurchlaessigeFlaeche");
            }
        }

        /// <summary>
        /// Eigenschaft Aussengebietsflaeche
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"ha", @"ha", @"Hektar")]
        [EvdaniaMetaData(@"HystemBilanz_Aussengebietsflaeche", -1, false, true, false, false, false, -1, true)]
        public double Aussengebietsflaeche
        {
            get {
                return m_Aussengebietsflaeche;
            }

            set {
                bool aenderung = false;
                if (value != m_Aussengebietsflaeche)
                {
                    this.SetModified();
                    // The assignment follows SetModified. If SetModified throws, the old value
                    // stays in the field and no notification is raised.
                    m_Aussengebietsflaeche = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"Aussengebietsflaeche");
                if (aenderung) NotifyPropertyChanged(@"Aussengebietsflaeche");
                if (aenderung) NotifyPropertyChangedFinished(@"Aussengebietsflaeche");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussAussengebiete
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussAussengebiete", -1, false, true, false, false, false, -1, true)]
        public double AbflussAussengebiete
        {
            get {
                return m_AbflussAussengebiete;
            }

            set {
                bool aenderung = false;
                // The class stores no runoff depth derived from this cbm value and
                // Aussengebietsflaeche in ha. As an example of the units involved, 50 cbm over 2
                // ha (20,000 m²) corresponds to 2.5 mm.
                if (value != m_AbflussAussengebiete)
                {
                    this.SetModified();
                    m_AbflussAussengebiete = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"AbflussAussengebiete");
                if (aenderung) NotifyPropertyChanged(@"AbflussAussengebiete");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussAussengebiete");
            }
        }

        /// <summary>
        /// Eigenschaft Bruttoniederschlag
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_Bruttoniederschlag", -1, false, true, false, false, false, -1, true)]
        public double Bruttoniederschlag
        {
            get {
                return m_Bruttoniederschlag;
            }

            set {
                bool aenderung = false;
                // Declared in mm, while the runoff figures are declared in cbm, and the class
                // never converts between them. For orientation, 1 mm over 1 ha equals 10 cbm,
                // since 1 ha is 10,000 m² and 1 mm is 0.001 m.
                if (value != m_Bruttoniederschlag)
                {
                    this.SetModified();
                    m_Bruttoniederschlag = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"Bruttoniederschlag");
                if (aenderung) NotifyPropertyChanged(@"Bruttoniederschlag");
                if (aenderung) NotifyPropertyChangedFinished(@"Bruttoniederschlag");
            }
        }

        /// <summary>
        /// Eigenschaft VerdunstungBef
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Verdunstung befestigte Flächen")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerdunstungBef", -1, false, true, false, false, false, -1, true)]
        public double VerdunstungBef
        {
            get {
                return m_VerdunstungBef;
            }

            // Depth in mm. The Description attribute carries the only explanatory text of this
            // property; the setter itself behaves exactly like the others.
            set {
                bool aenderung = false;
                if (value != m_VerdunstungBef)
                {
                    this.SetModified();
                    m_VerdunstungBef = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerdunstungBef");
                if (aenderung) NotifyPropertyChanged(@"VerdunstungBef");
                if (aenderung) NotifyPropertyChangedFinished(@"VerdunstungBef");
            }
        }

        /// <summary>
        /// Eigenschaft VerdunstungUnbef
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Verdunstung unbefestigte Flächen")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerdunstungUnbef", -1, false, true, false, false, false, -1, true)]
        public double VerdunstungUnbef
        {
            get {
                return m_VerdunstungUnbef;
            }

            set {
                bool aenderung = false;
                // Kept apart from VerdunstungBef. A value assigned here never changes the other
                // field, and each has its own database parameter.
                if (value != m_VerdunstungUnbef)
                {
                    this.SetModified();
                    m_VerdunstungUnbef = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerdunstungUnbef");
                if (aenderung) NotifyPropertyChanged(@"VerdunstungUnbef");
                if (aenderung) NotifyPropertyChangedFinished(@"VerdunstungUnbef");
            }
        }

        /// <summary>
        /// Eigenschaft VerlusteSonstigBef
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Sonstige Verluste befestigte Flächen")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerlusteSonstigBef", -1, false, true, false, false, false, -1, true)]
        public double VerlusteSonstigBef
        {
            get {
                return m_VerlusteSonstigBef;
            }

            set {
                bool aenderung = false;
                // Same guard as every setter, so repeated identical loss values produce no
                // notification traffic.
                if (value != m_VerlusteSonstigBef)
                {
                    this.SetModified();
                    m_VerlusteSonstigBef = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerlusteSonstigBef");
                if (aenderung) NotifyPropertyChanged(@"VerlusteSonstigBef");
                if (aenderung) NotifyPropertyChangedFinished(@"VerlusteSonstigBef");
            }
        }

        /// <summary>
        /// Eigenschaft VerlusteSonstigUnbef
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Sonstige Verluste unbefestigte Flächen")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerlusteSonstigUnbef", -1, false, true, false, false, false, -1, true)]
        public double VerlusteSonstigUnbef
        {
            get {
                return m_VerlusteSonstigUnbef;
            }

            set {
                bool aenderung = false;
                // Stored in mm without conversion. A negative or NaN value passes the comparison
                // like any other number and is kept.
                if (value != m_VerlusteSonstigUnbef)
                {
                    this.SetModified();
                    m_VerlusteSonstigUnbef = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerlusteSonstigUnbef");
                if (aenderung) NotifyPropertyChanged(@"VerlusteSonstigUnbef");
                if (aenderung) NotifyPropertyChangedFinished(@"VerlusteSonstigUnbef");
            }
        }

        /// <summary>
        /// Eigenschaft VersickerungUnbef
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Versickerung unbefestigte Flächen")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VersickerungUnbef", -1, false, true, false, false, false, -1, true)]
        public double VersickerungUnbef
        {
            get {
                return m_VersickerungUnbef;
            }

            set {
                bool aenderung = false;
                // Changing this depth raises notifications only under its own name; properties
                // that a caller may treat as dependent on it are not notified.
                if (value != m_VersickerungUnbef)
                {
                    this.SetModified();
                    m_VersickerungUnbef = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VersickerungUnbef");
                if (aenderung) NotifyPropertyChanged(@"VersickerungUnbef");
                if (aenderung) NotifyPropertyChangedFinished(@"VersickerungUnbef");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussbeiwertKanalnetz
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"Prozent", @"%", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussbeiwertKanalnetz", -1, false, true, false, false, false, -1, true)]
        public double AbflussbeiwertKanalnetz
        {
            get {
                return m_AbflussbeiwertKanalnetz;
            }

            // The Unit attribute declares percent, but the setter stores the number unscaled.
            // Whatever scale the caller uses, for example 45 or 0.45, is what gets written to the
            // database.
            set {
                bool aenderung = false;
                if (value != m_AbflussbeiwertKanalnetz)
                {
                    this.SetModified();
                    m_AbflussbeiwertKanalnetz = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"AbflussbeiwertKanalnetz");
                if (aenderung) NotifyPropertyChanged(@"AbflussbeiwertKanalnetz");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussbeiwertKanalnetz");
            }
        }

        /// <summary>
        /// Eigenschaft VersickerungRWB
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Versickerung Regenwasserbehandlung")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VersickerungRWB", -1, false, true, false, false, false, -1, true)]
        public double VersickerungRWB
        {
            get {
                return m_VersickerungRWB;
            }

            // Declared in mm, whereas VerdunstungRWB and NutzungRWB further down are declared in
            // cbm. The two groups cannot be added without conversion.
            set {
                bool aenderung = false;
                if (value != m_VersickerungRWB)
                {
                    this.SetModified();
                    m_VersickerungRWB = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VersickerungRWB");
                if (aenderung) NotifyPropertyChanged(@"VersickerungRWB");
                if (aenderung) NotifyPropertyChangedFinished(@"VersickerungRWB");
            }
        }

        /// <summary>
        /// Eigenschaft Restvolumen
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_Restvolumen", -1, false, true, false, false, false, -1, true)]
        public double Restvolumen
        {
            get {
                return m_Restvolumen;
            }

            // Declared in mm despite the name. Restvolumen and Startvolumen are independent
            // fields, so setting one never adjusts the other.
            set {
                bool aenderung = false;
                if (value != m_Restvolumen)
                {
                    this.SetModified();
                    m_Restvolumen = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"Restvolumen");
                if (aenderung) NotifyPropertyChanged(@"Restvolumen");
                if (aenderung) NotifyPropertyChangedFinished(@"Restvolumen");
            }
        }

        /// <summary>
        /// Eigenschaft Startvolumen
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_Startvolumen", -1, false, true, false, false, false, -1, true)]
        public double Startvolumen
        {
            get {
                return m_Startvolumen;
            }

            set {
                bool aenderung = false;
                // A change here raises notifications only for Startvolumen; Restvolumen keeps its
                // value and is not notified.
                if (value != m_Startvolumen)
                {
                    this.SetModified();
                    m_Startvolumen = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"Startvolumen");
                if (aenderung) NotifyPropertyChanged(@"Startvolumen");
                if (aenderung) NotifyPropertyChangedFinished(@"Startvolumen");
            }
        }

        /// <summary>
        /// Eigenschaft ZuflussRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_ZuflussRWBs", -1, false, true, false, false, false, -1, true)]
        public double ZuflussRWBs
        {
            get {
                return m_ZuflussRWBs;
            }

            set {
                bool aenderung = false;
                // The mm figure for inflow. ZuflussVolRWBs holds a cbm figure in its own field,
                // and a change to one leaves the other as it was.
                if (value != m_ZuflussRWBs)
                {
                    this.SetModified();
                    m_ZuflussRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"ZuflussRWBs");
                if (aenderung) NotifyPropertyChanged(@"ZuflussRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"ZuflussRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussRWBs", -1, false, true, false, false, false, -1, true)]
        public double AbflussRWBs
        {
            get {
                return m_AbflussRWBs;
            }

            set {
                bool aenderung = false;
                // The mm figure for outflow, with the same separation from AbflussVolRWBs as the
                // inflow pair above.
                if (value != m_AbflussRWBs)
                {
                    this.SetModified();
                    m_AbflussRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"AbflussRWBs");
                if (aenderung) NotifyPropertyChanged(@"AbflussRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft ZuflussVolRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_ZuflussVolRWBs", -1, false, true, false, false, false, -1, true)]
        public double ZuflussVolRWBs
        {
            get {
                return m_ZuflussVolRWBs;
            }

            set {
                bool aenderung = false;
                // cbm counterpart of ZuflussRWBs. It is stored without being derived from the mm
                // value or the areas.
                if (value != m_ZuflussVolRWBs)
                {
                    this.SetModified();
                    m_ZuflussVolRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"ZuflussVolRWBs");
                if (aenderung) NotifyPropertyChanged(@"ZuflussVolRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"ZuflussVolRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft AbflussVolRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_AbflussVolRWBs", -1, false, true, false, false, false, -1, true)]
        public double AbflussVolRWBs
        {
            get {
                return m_AbflussVolRWBs;
            }

            set {
                bool aenderung = false;
                // cbm value compared and stored exactly as the mm properties are; the unit only
                // appears in the attribute metadata.
                if (value != m_AbflussVolRWBs)
                {
                    this.SetModified();
                    m_AbflussVolRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"AbflussVolRWBs");
                if (aenderung) NotifyPropertyChanged(@"AbflussVolRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"AbflussVolRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft VersickerungVolRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VersickerungVolRWBs", -1, false, true, false, false, false, -1, true)]
        public double VersickerungVolRWBs
        {
            get {
                return m_VersickerungVolRWBs;
            }

            set {
                bool aenderung = false;
                // cbm field that sits beside VersickerungRWB in mm. The two are set separately,
                // and nothing here keeps them consistent.
                if (value != m_VersickerungVolRWBs)
                {
                    this.SetModified();
                    m_VersickerungVolRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VersickerungVolRWBs");
                if (aenderung) NotifyPropertyChanged(@"VersickerungVolRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"VersickerungVolRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft UeberlaufOberflVolRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_UeberlaufOberflVolRWBs", -1, false, true, false, false, false, -1, true)]
        public double UeberlaufOberflVolRWBs
        {
            get {
                return m_UeberlaufOberflVolRWBs;
            }

            set {
                bool aenderung = false;
                // cbm figure for overflow. Assigning it does not update UeberlaufOberflRWBs, which
                // holds the mm figure.
                if (value != m_UeberlaufOberflVolRWBs)
                {
                    this.SetModified();
                    m_UeberlaufOberflVolRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"UeberlaufOberflVolRWBs");
                if (aenderung) NotifyPropertyChanged(@"UeberlaufOberflVolRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"UeberlaufOberflVolRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft UeberlaufOberflRWBs
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_UeberlaufOberflRWBs", -1, false, true, false, false, false, -1, true)]
        public double UeberlaufOberflRWBs
        {
            get {
                return m_UeberlaufOberflRWBs;
            }

            set {
                bool aenderung = false;
                // mm figure for overflow, independent of UeberlaufOberflVolRWBs.
                if (value != m_UeberlaufOberflRWBs)
                {
                    this.SetModified();
                    m_UeberlaufOberflRWBs = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"UeberlaufOberflRWBs");
                if (aenderung) NotifyPropertyChanged(@"UeberlaufOberflRWBs");
                if (aenderung) NotifyPropertyChangedFinished(@"UeberlaufOberflRWBs");
            }
        }

        /// <summary>
        /// Eigenschaft VerlusteSchneeRaeumung
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"mm", @"mm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerlusteSchneeRaeumung", -1, false, true, false, false, false, -1, true)]
        public double VerlusteSchneeRaeumung
        {
            get {
                return m_VerlusteSchneeRaeumung;
            }

            set {
                bool aenderung = false;
                // mm depth. VerlusteVolSchneeRaeumung holds the cbm figure in a separate field, so
                // the pair can differ after a partial update.
                if (value != m_VerlusteSchneeRaeumung)
                {
                    this.SetModified();
                    m_VerlusteSchneeRaeumung = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerlusteSchneeRaeumung");
                if (aenderung) NotifyPropertyChanged(@"VerlusteSchneeRaeumung");
                if (aenderung) NotifyPropertyChangedFinished(@"VerlusteSchneeRaeumung");
            }
        }

        /// <summary>
        /// Eigenschaft VerlusteVolSchneeRaeumung
        /// </summary>
        [ResultOutput(@"double")]
        [Description("")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerlusteVolSchneeRaeumung", -1, false, true, false, false, false, -1, true)]
        public double VerlusteVolSchneeRaeumung
        {
            get {
                return m_VerlusteVolSchneeRaeumung;
            }

            set {
                bool aenderung = false;
                // cbm counterpart of VerlusteSchneeRaeumung, with the same exact-comparison guard.
                if (value != m_VerlusteVolSchneeRaeumung)
                {
                    this.SetModified();
                    m_VerlusteVolSchneeRaeumung = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerlusteVolSchneeRaeumung");
                if (aenderung) NotifyPropertyChanged(@"VerlusteVolSchneeRaeumung");
                if (aenderung) NotifyPropertyChangedFinished(@"VerlusteVolSchneeRaeumung");
            }
        }

        /// <summary>
        /// Eigenschaft VerdunstungRWB
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Verdunstung Regenwasserbehandlung")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_VerdunstungRWB", -1, false, true, false, false, false, -1, true)]
        public double VerdunstungRWB
        {
            get {
                return m_VerdunstungRWB;
            }

            set {
                bool aenderung = false;
                // Declared in cbm, unlike VersickerungRWB in mm, so these two figures are not
                // directly comparable.
                if (value != m_VerdunstungRWB)
                {
                    this.SetModified();
                    m_VerdunstungRWB = value;
                    aenderung = true;
                }

                if (aenderung) NotifyPropertyChangedStarted(@"VerdunstungRWB");
                if (aenderung) NotifyPropertyChanged(@"VerdunstungRWB");
                if (aenderung) NotifyPropertyChangedFinished(@"VerdunstungRWB");
            }
        }

        /// <summary>
        /// Eigenschaft NutzungRWB
        /// </summary>
        [ResultOutput(@"double")]
        [Description("Regenwassernutzung Regenwasserbehandlung")]
        [Unit(@"cbm", @"cbm", @"")]
        [EvdaniaMetaData(@"HystemBilanz_NutzungRWB", -1, false, true, false, false, false, -1, true)]
        public double NutzungRWB
        {
            get {
                return m_NutzungRWB;
            }

            set {
                bool aenderung = false;
                // Last property of the record, compared and stored with the same rules as all the
                // others; it is also the last value copied in ExecuteDbCommandResult before Id.
                if (value != m_NutzungRWB)
                {
                    this.SetModified();
                    m_NutzungRWB = value;
                    aenderung = true;
                }

                // As in every setter, the literal name must match the property name exactly for
                // listeners that filter on it.
                if (aenderung) NotifyPropertyChangedStarted(@"NutzungRWB");
                if (aenderung) NotifyPropertyChanged(@"NutzungRWB");
                if (aenderung) NotifyPropertyChangedFinished(@"NutzungRWB");
            }
        }
        #endregion
        #region implement DatabaseEntity
        /// <summary>
        /// Result Output
        /// </summary>
        protected override bool ResultOutput
        {
            // A constant true. The class-level ResultOutput attribute also names the HystemBilanz
            // table with true.
            get { return true; }
        }

        /// <summary>
        /// Result Table
        /// </summary>
        protected override string ResultTable
        {
            // The table name matches the class-level ResultOutput attribute and the HystemBilanz_
            // prefix of every metadata key; renaming it in one place leaves the others unchanged.
            get { return @"HystemBilanz"; }
        }

        /// <summary>
        /// <see cref="DatabaseEntity.ExecuteDbCommand{DBAttributeTyp}(DbCommand)"/>
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Each parameter name used below must exist in the command, or the lookup fails before
            // anything executes. Adding a property to the result row means adding both the
            // parameter here and the matching column in the HystemBilanz table. SimulationEnde is
            // the only value passed through EvdaniaDateTimeConverter together with the command.
            // The doubles are assigned as they are.
            command.Parameters[@"@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            // Only parameter values are set here. Each double is boxed into Value, and the
            // parameter's type and the statement text come from whoever built the command.
            command.Parameters[@"@Gesamtflaeche"].Value = Gesamtflaeche;
            command.Parameters[@"@UndurchlaessigeFlaeche"].Value = UndurchlaessigeFlaeche;
            command.Parameters[@"@DurchlaessigeFlaeche"].Value = DurchlaessigeFlaeche;
            command.Parameters[@"@Gesamtabfluss"].Value = Gesamtabfluss;
            command.Parameters[@"@AbflussDurchlaessigeFlaeche"].Value = AbflussDurchlaessigeFlaeche;
            command.Parameters[@"@AbflussUndurchlaessigeFlaeche"].Value = AbflussUndurchlaessigeFlaeche;
            command.Parameters[@"@Aussengebietsflaeche"].Value = Aussengebietsflaeche;
            command.Parameters[@"@AbflussAussengebiete"].Value = AbflussAussengebiete;
            command.Parameters[@"@Bruttoniederschlag"].Value = Bruttoniederschlag;
            command.Parameters[@"@VerdunstungBef"].Value = VerdunstungBef;
            command.Parameters[@"@VerdunstungUnbef"].Value = VerdunstungUnbef;
            command.Parameters[@"@VerlusteSonstigBef"].Value = VerlusteSonstigBef;
            command.Parameters[@"@VerlusteSonstigUnbef"].Value = VerlusteSonstigUnbef;
            command.Parameters[@"@VersickerungUnbef"].Value = VersickerungUnbef;
            // Written unscaled, so the database receives exactly the number the property holds,
            // whatever percent convention the caller used.
            command.Parameters[@"@AbflussbeiwertKanalnetz"].Value = AbflussbeiwertKanalnetz;
            command.Parameters[@"@VersickerungRWB"].Value = VersickerungRWB;
            command.Parameters[@"@Restvolumen"].Value = Restvolumen;
            command.Parameters[@"@Startvolumen"].Value = Startvolumen;
            command.Parameters[@"@ZuflussRWBs"].Value = ZuflussRWBs;
            command.Parameters[@"@AbflussRWBs"].Value = AbflussRWBs;
            command.Parameters[@"@ZuflussVolRWBs"].Value = ZuflussVolRWBs;
            command.Parameters[@"@AbflussVolRWBs"].Value = AbflussVolRWBs;
            command.Parameters[@"@VersickerungVolRWBs"].Value = VersickerungVolRWBs;
            command.Parameters[@"@UeberlaufOberflVolRWBs"].Value = UeberlaufOberflVolRWBs;
            command.Parameters[@"@UeberlaufOberflRWBs"].Value = UeberlaufOberflRWBs;
            command.Parameters[@"@VerlusteSchneeRaeumung"].Value = VerlusteSchneeRaeumung;
            command.Parameters[@"@VerlusteVolSchneeRaeumung"].Value = VerlusteVolSchneeRaeumung;
            command.Parameters[@"@VerdunstungRWB"].Value = VerdunstungRWB;
            command.Parameters[@"@NutzungRWB"].Value = NutzungRWB;
            // @Id receives the Id of this instance, so the key written always matches the entity
            // whose values fill the other parameters.
            command.Parameters[@"@Id"].Value = Id;
            // IndexOf returns -1 when no parameter of that name exists, so commands without
            // @Original_Id are accepted. When it is present, it receives the same Id as @Id, so
            // any row it selects is keyed by the current Id.
            if (command.Parameters.IndexOf(@"@Original_Id") >= 0) { command.Parameters[@"@Original_Id"].Value = Id; }
            // The affected-row count returned by ExecuteNonQuery is discarded, so a statement that
            // touches zero rows returns normally. Provider exceptions propagate, since nothing in
            // this method catches them.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Model Output
        /// </summary>
        protected override bool ModelOutput
        {
            // A constant false. The dispatch in ExecuteDbCommand never reads this flag; it tests
            // only the attribute type.
            get { return false; }
        }

        /// <summary>
        /// <see cref="DatabaseEntity.ExecuteDbCommand{DBAttributeTyp}(DbCommand)"/>
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {}

        /// <summary>
        /// <see cref="DatabaseEntity.ExecuteDbCommand{DBAttributeTyp}(DbCommand)"/>
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // typeof equality is an exact match. A type derived from ResultOutputAttribute does
            // not take this branch and ends up in the else branch.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                // Only this branch sets parameter values and executes the command.
                ExecuteDbCommandResult(command);
            }
            else
            {
                // Every other type argument reaches ExecuteDbCommandStamm, whose body is empty.
                // For those calls no parameter is filled and the command is not executed.
                ExecuteDbCommandStamm(command);
            }
        }
        #endregion
    }
}
