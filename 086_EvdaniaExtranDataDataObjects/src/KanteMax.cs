/*
 * Holds one record of per-edge result values for the table LAU_MAX_EL and writes it to the
 * database through a DbCommand. Each property setter stores a value only when it differs from the
 * current one. It then calls SetModified and raises the started, changed and finished
 * notifications in that order. ExecuteDbCommand is the public entry point. DELETE commands receive
 * only the Id and run at once. INSERT commands first call CheckId and raise the row count. Every
 * command that is not a DELETE then goes through the generic ExecuteDbCommand override into
 * ExecuteDbCommandResult, which copies every property into a named parameter and runs the command.
 */
using System;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The table name LAU_MAX_EL given to ResultOutput here also appears in ResultTable and in both
    /// row-count calls in ExecuteDbCommand. All four must stay the same string, or the counts would
    /// be tracked under a different name from the one ResultTable reports.
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("Maximalwerte für eine Kante")]
    [ResultOutput("LAU_MAX_EL", true)]
    public class KanteMax : DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// The backing fields are protected, so a subclass can assign them directly. Doing so
        /// bypasses SetModified and every notification the property setters raise. The constructor
        /// sets none of them, so a new object starts with Kante null, every double and the int at
        /// 0, IstSonderbauwerk false, and every nullable field null.
        /// </summary>
        protected string m_Kante;
        
        /// <summary>
        /// The four date fields are nullable. Null is a state distinct from any time, and it is
        /// handed to EvdaniaDateTimeConverter as it is when the command is filled.
        /// </summary>
        protected DateTime? m_ZeitpunktDurchfluss;
        
        protected DateTime? m_ZeitpunktGeschwindigkeit;
        
        protected DateTime? m_ZeitpunktWasserstandOben;
        
        protected DateTime? m_ZeitpunktWasserstandUnten;
        
        /// <summary>
        /// Plain double fields cannot be null, so a value that was never set reads as 0 and its
        /// parameter receives 0. The database row cannot tell an unset value from a real 0.
        /// </summary>
        protected double m_Durchfluss;
        
        protected double m_Geschwindigkeit;
        
        protected double m_Wasserstand;
        
        protected double m_WasserstandOben;
        
        protected double m_WasserstandUnten;
        
        /// <summary>
        /// GanglinieVolumen, GanglinieDauer and LaengeSimulation are the only nullable doubles, so
        /// only these three can carry "no value" into the command.
        /// </summary>
        protected double? m_GanglinieVolumen;
        
        protected double? m_GanglinieDauer;
        
        protected double m_WasserUnterGOKOben;
        
        protected double m_WasserUnterGOKUnten;
        
        protected double m_AuslastungWasserUnten;
        
        protected double m_AuslastungWasserOben;
        
        protected double m_RelativOben;
        
        protected double m_RelativUnten;
        
        protected double m_Profilhoehe;
        
        /// <summary>
        /// This is the only bool field. Its setter compares exactly, so only a flip between false
        /// and true counts as a change.
        /// </summary>
        protected bool m_IstSonderbauwerk;

        /// <summary>
        /// This field is typed double, not int, so any fractional value assigned to it is kept, and
        /// its setter compares it exactly like the measured values.
        /// </summary>
        protected double m_AnzahlZeitkritisch;
        
        protected double? m_LaengeSimulation;
        
        /// <summary>
        /// StabilitaetsIndex is the only integer among the values and starts at 0 on a new object.
        /// </summary>
        protected int m_StabilitaetsIndex;
        
        protected double m_Froude;
        
        protected double m_Wandschubspannung;
        
        protected double m_WandschubspannungMin;
        
        protected double m_ZeitMitAblagerung;
        
        protected double m_ZeitOhneAblagerung;
        
        protected double m_ZeitMitAblagerungProzent;
        
        protected double m_DurchflussTrocken;
        
        protected double m_Rueckstauverhaeltnis;
        
        #endregion

        #region GetHelpId

        /// <summary>
        /// Liefert die Id für die Onlinehilfe des Objekts.
        /// </summary>
        public override int GetHelpId()
        {
            // Returns 0 for every instance, whatever data the object holds.
            return 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Kante is the only string value. It is also the only property that passes a number (30)
        /// rather than a type name to ResultOutputAttribute, and its metadata carries 30 where
        /// every other property carries -1.
        /// </summary>
        [ResultOutputAttribute(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_Kante",
            -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            set
            {
                var propertyChanged = false;
                // String != compares the text, not the references, so assigning an equal string
                // from another source is not a change. Null and the empty string differ, so
                // switching between them marks the object modified.
                if (value != m_Kante)
                {
                    // SetModified and the assignment run before any notification. A handler
                    // reached through the started notification therefore already reads the new
                    // value through the getter.
                    SetModified();
                    m_Kante = value;
                    propertyChanged = true;
                }
                // The two propertyChanged checks are separate blocks but test the same flag, so
                // either all three notifications fire or none do. An unchanged value leaves the
                // object unmodified and silent.
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Kante");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Kante");
                    NotifyPropertyChangedFinished("Kante");
                }
            }
        }
        
        /// <summary>
        /// The date properties, like the three nullable doubles, pass true as the third metadata
        /// argument. Every other property, Kante included, passes false.
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitpunktDurchfluss",
            -1, true, true, false, false, false, -1, true)]
        public DateTime? ZeitpunktDurchfluss
        {
            get { return m_ZeitpunktDurchfluss; }
            set
            {
                var propertyChanged = false;
                // The lifted != on DateTime? treats two nulls as equal and treats null against any
                // time as different. Between two times it compares ticks only, so the same ticks
                // with a different DateTimeKind is not a change. Example: null to null does
                // nothing; null to a time marks the object modified and notifies.
                if (value != m_ZeitpunktDurchfluss)
                {
                    SetModified();
                    m_ZeitpunktDurchfluss = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitpunktDurchfluss");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitpunktDurchfluss");
                    NotifyPropertyChangedFinished("ZeitpunktDurchfluss");
                }
            }
        }
        
        [ResultOutputAttribute("DateTime")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitpunktGeschwindigkeit",
            -1, true, true, false, false, false, -1, true)]
        public DateTime? ZeitpunktGeschwindigkeit
        {
            // Setting this time to null after it held a value counts as a change. It marks the
            // object modified and raises all three notifications, just as setting a new time
            // would.
            get { return m_ZeitpunktGeschwindigkeit; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitpunktGeschwindigkeit)
                {
                    SetModified();
                    m_ZeitpunktGeschwindigkeit = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitpunktGeschwindigkeit");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitpunktGeschwindigkeit");
                    NotifyPropertyChangedFinished("ZeitpunktGeschwindigkeit");
                }
            }
        }
        
        [ResultOutputAttribute("DateTime")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitpunktWasserstandOben",
            -1, true, true, false, false, false, -1, true)]
        public DateTime? ZeitpunktWasserstandOben
        {
            // Although paired by name with WasserstandOben, this setter is independent of it.
            // Changing one neither updates nor notifies the other.
            get { return m_ZeitpunktWasserstandOben; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitpunktWasserstandOben)
                {
                    SetModified();
                    m_ZeitpunktWasserstandOben = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitpunktWasserstandOben");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitpunktWasserstandOben");
                    NotifyPropertyChangedFinished("ZeitpunktWasserstandOben");
                }
            }
        }
        
        [ResultOutputAttribute("DateTime")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitpunktWasserstandUnten",
            -1, true, true, false, false, false, -1, true)]
        public DateTime? ZeitpunktWasserstandUnten
        {
            // Each date is set on its own. Nothing in this class keeps it consistent with
            // WasserstandUnten or with the other three dates.
            get { return m_ZeitpunktWasserstandUnten; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitpunktWasserstandUnten)
                {
                    SetModified();
                    m_ZeitpunktWasserstandUnten = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitpunktWasserstandUnten");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitpunktWasserstandUnten");
                    NotifyPropertyChangedFinished("ZeitpunktWasserstandUnten");
                }
            }
        }
        
        /// <summary>
        /// Tagged with the unit cbm/s. The setter stores whatever number it is given with no range
        /// check, so negative values are kept and written as they are.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm_s", "cbm/s", "")]
        [EvdaniaMetaDataAttribute("KanteMax_Durchfluss",
            -1, false, true, false, false, false, -1, true)]
        public double Durchfluss
        {
            get { return m_Durchfluss; }
            set
            {
                var propertyChanged = false;
                // Double != is exact. Assigning 0.1 + 0.2 over 0.3 counts as a change because the
                // sum is 0.30000000000000004. NaN is never equal to itself, so assigning NaN marks
                // the object modified and notifies on every call.
                if (value != m_Durchfluss)
                {
                    SetModified();
                    m_Durchfluss = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Durchfluss");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Durchfluss");
                    NotifyPropertyChangedFinished("Durchfluss");
                }
            }
        }
        
        /// <summary>
        /// Shares the unit m/s with nothing else here. No value derived from it is computed in this
        /// class.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m_s", "m/s", "")]
        [EvdaniaMetaDataAttribute("KanteMax_Geschwindigkeit",
            -1, false, true, false, false, false, -1, true)]
        public double Geschwindigkeit
        {
            get { return m_Geschwindigkeit; }
            set
            {
                var propertyChanged = false;
                // -0.0 and 0.0 compare equal, so assigning -0.0 over 0 is not a change and the
                // field keeps its old value.
                if (value != m_Geschwindigkeit)
                {
                    SetModified();
                    m_Geschwindigkeit = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Geschwindigkeit");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Geschwindigkeit");
                    NotifyPropertyChangedFinished("Geschwindigkeit");
                }
            }
        }
        
        /// <summary>
        /// Wasserstand, WasserstandOben and WasserstandUnten share the unit m NN. Nothing in this
        /// class derives one from the other two; each is set on its own.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [EvdaniaMetaDataAttribute("KanteMax_Wasserstand",
            -1, false, true, false, false, false, -1, true)]
        public double Wasserstand
        {
            get { return m_Wasserstand; }
            set
            {
                var propertyChanged = false;
                if (value != m_Wasserstand)
                {
                    SetModified();
                    m_Wasserstand = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Wasserstand");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Wasserstand");
                    NotifyPropertyChangedFinished("Wasserstand");
                }
            }
        }
        
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [EvdaniaMetaDataAttribute("KanteMax_WasserstandOben",
            -1, false, true, false, false, false, -1, true)]
        public double WasserstandOben
        {
            get { return m_WasserstandOben; }
            set
            {
                var propertyChanged = false;
                if (value != m_WasserstandOben)
                {
                    SetModified();
                    m_WasserstandOben = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("WasserstandOben");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("WasserstandOben");
                    NotifyPropertyChangedFinished("WasserstandOben");
                }
            }
        }
        
        /// <summary>
        /// Like WasserstandOben, this setter has no link to its paired date property, so a caller
        /// that records a new value here must set ZeitpunktWasserstandUnten itself.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m_NN", "m NN", "Meter NN ")]
        [EvdaniaMetaDataAttribute("KanteMax_WasserstandUnten",
            -1, false, true, false, false, false, -1, true)]
        public double WasserstandUnten
        {
            get { return m_WasserstandUnten; }
            set
            {
                var propertyChanged = false;
                if (value != m_WasserstandUnten)
                {
                    SetModified();
                    m_WasserstandUnten = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("WasserstandUnten");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("WasserstandUnten");
                    NotifyPropertyChangedFinished("WasserstandUnten");
                }
            }
        }
        
        /// <summary>
        /// Nullable and tagged cbm. Null and 0 are different values here, so replacing null with 0
        /// is a change. The non-nullable doubles cannot make that distinction.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaDataAttribute("KanteMax_GanglinieVolumen",
            -1, true, true, false, false, false, -1, true)]
        public double? GanglinieVolumen
        {
            get { return m_GanglinieVolumen; }
            set
            {
                var propertyChanged = false;
                // With double? the lifted != treats null against null as equal, so clearing an
                // already null value does nothing. Going from 5.0 to null, or from null to 5.0, is
                // a change.
                if (value != m_GanglinieVolumen)
                {
                    SetModified();
                    m_GanglinieVolumen = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("GanglinieVolumen");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("GanglinieVolumen");
                    NotifyPropertyChangedFinished("GanglinieVolumen");
                }
            }
        }
        
        /// <summary>
        /// Shares the unit min with ZeitMitAblagerung and ZeitOhneAblagerung. Unlike those two, it
        /// is nullable and can be written as no value.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaDataAttribute("KanteMax_GanglinieDauer",
            -1, true, true, false, false, false, -1, true)]
        public double? GanglinieDauer
        {
            get { return m_GanglinieDauer; }
            set
            {
                var propertyChanged = false;
                if (value != m_GanglinieDauer)
                {
                    SetModified();
                    m_GanglinieDauer = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("GanglinieDauer");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("GanglinieDauer");
                    NotifyPropertyChangedFinished("GanglinieDauer");
                }
            }
        }
        
        /// <summary>
        /// Tagged with the unit m, not m NN as the Wasserstand values are. The Unit attribute is
        /// the only place this difference is recorded.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m", "m", "")]
        [EvdaniaMetaDataAttribute("KanteMax_WasserUnterGOKOben",
            -1, false, true, false, false, false, -1, true)]
        public double WasserUnterGOKOben
        {
            get { return m_WasserUnterGOKOben; }
            set
            {
                var propertyChanged = false;
                if (value != m_WasserUnterGOKOben)
                {
                    SetModified();
                    m_WasserUnterGOKOben = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("WasserUnterGOKOben");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("WasserUnterGOKOben");
                    NotifyPropertyChangedFinished("WasserUnterGOKOben");
                }
            }
        }
        
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m", "m", "")]
        [EvdaniaMetaDataAttribute("KanteMax_WasserUnterGOKUnten",
            -1, false, true, false, false, false, -1, true)]
        public double WasserUnterGOKUnten
        {
            get { return m_WasserUnterGOKUnten; }
            set
            {
                var propertyChanged = false;
                if (value != m_WasserUnterGOKUnten)
                {
                    SetModified();
                    m_WasserUnterGOKUnten = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("WasserUnterGOKUnten");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("WasserUnterGOKUnten");
                    NotifyPropertyChangedFinished("WasserUnterGOKUnten");
                }
            }
        }
        
        /// <summary>
        /// Tagged as percent but not clamped. A value such as 120 or -5 is stored and written
        /// unchanged.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaDataAttribute("KanteMax_AuslastungWasserUnten",
            -1, false, true, false, false, false, -1, true)]
        public double AuslastungWasserUnten
        {
            get { return m_AuslastungWasserUnten; }
            set
            {
                var propertyChanged = false;
                if (value != m_AuslastungWasserUnten)
                {
                    SetModified();
                    m_AuslastungWasserUnten = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("AuslastungWasserUnten");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("AuslastungWasserUnten");
                    NotifyPropertyChangedFinished("AuslastungWasserUnten");
                }
            }
        }
        
        /// <summary>
        /// Declared and filled after AuslastungWasserUnten, reversing the Oben-before-Unten order
        /// used elsewhere. Parameters are matched by name, so the order in which they are filled
        /// does not decide where each value goes.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaDataAttribute("KanteMax_AuslastungWasserOben",
            -1, false, true, false, false, false, -1, true)]
        public double AuslastungWasserOben
        {
            get { return m_AuslastungWasserOben; }
            set
            {
                var propertyChanged = false;
                if (value != m_AuslastungWasserOben)
                {
                    SetModified();
                    m_AuslastungWasserOben = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("AuslastungWasserOben");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("AuslastungWasserOben");
                    NotifyPropertyChangedFinished("AuslastungWasserOben");
                }
            }
        }
        
        /// <summary>
        /// RelativOben and RelativUnten carry no Unit attribute, unlike most of the doubles here.
        /// Their values are stored exactly as given.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_RelativOben",
            -1, false, true, false, false, false, -1, true)]
        public double RelativOben
        {
            get { return m_RelativOben; }
            set
            {
                var propertyChanged = false;
                if (value != m_RelativOben)
                {
                    SetModified();
                    m_RelativOben = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("RelativOben");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("RelativOben");
                    NotifyPropertyChangedFinished("RelativOben");
                }
            }
        }
        
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_RelativUnten",
            -1, false, true, false, false, false, -1, true)]
        public double RelativUnten
        {
            get { return m_RelativUnten; }
            set
            {
                var propertyChanged = false;
                if (value != m_RelativUnten)
                {
                    SetModified();
                    m_RelativUnten = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("RelativUnten");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("RelativUnten");
                    NotifyPropertyChangedFinished("RelativUnten");
                }
            }
        }
        
        /// <summary>
        /// Tagged with the unit m. No check relates it to WasserUnterGOKOben or
        /// WasserUnterGOKUnten.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m", "m", "")]
        [EvdaniaMetaDataAttribute("KanteMax_Profilhoehe",
            -1, false, true, false, false, false, -1, true)]
        public double Profilhoehe
        {
            get { return m_Profilhoehe; }
            set
            {
                var propertyChanged = false;
                if (value != m_Profilhoehe)
                {
                    SetModified();
                    m_Profilhoehe = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Profilhoehe");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Profilhoehe");
                    NotifyPropertyChangedFinished("Profilhoehe");
                }
            }
        }
        
        /// <summary>
        /// The only property whose ResultOutputAttribute names bool. Its parameter receives a boxed
        /// bool.
        /// </summary>
        [ResultOutputAttribute("bool")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_IstSonderbauwerk",
            -1, false, true, false, false, false, -1, true)]
        public bool IstSonderbauwerk
        {
            get { return m_IstSonderbauwerk; }
            set
            {
                var propertyChanged = false;
                if (value != m_IstSonderbauwerk)
                {
                    SetModified();
                    m_IstSonderbauwerk = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("IstSonderbauwerk");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("IstSonderbauwerk");
                    NotifyPropertyChangedFinished("IstSonderbauwerk");
                }
            }
        }
        
        /// <summary>
        /// Has no Unit attribute and no range check. Negative or fractional values are accepted.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_AnzahlZeitkritisch",
            -1, false, true, false, false, false, -1, true)]
        public double AnzahlZeitkritisch
        {
            get { return m_AnzahlZeitkritisch; }
            set
            {
                var propertyChanged = false;
                if (value != m_AnzahlZeitkritisch)
                {
                    SetModified();
                    m_AnzahlZeitkritisch = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("AnzahlZeitkritisch");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("AnzahlZeitkritisch");
                    NotifyPropertyChangedFinished("AnzahlZeitkritisch");
                }
            }
        }
        
        /// <summary>
        /// The only nullable value tagged with the unit m. A null here boxes to a null reference
        /// when the command is filled, like the two Ganglinie values.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("m", "m", "")]
        [EvdaniaMetaDataAttribute("KanteMax_LaengeSimulation",
            -1, true, true, false, false, false, -1, true)]
        public double? LaengeSimulation
        {
            get { return m_LaengeSimulation; }
            set
            {
                var propertyChanged = false;
                if (value != m_LaengeSimulation)
                {
                    SetModified();
                    m_LaengeSimulation = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("LaengeSimulation");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("LaengeSimulation");
                    NotifyPropertyChangedFinished("LaengeSimulation");
                }
            }
        }
        
        /// <summary>
        /// The only property whose ResultOutputAttribute names int. Int comparison is exact, so
        /// every differing value, including a change of sign, counts as a change.
        /// </summary>
        [ResultOutputAttribute("int")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_StabilitaetsIndex",
            -1, false, true, false, false, false, -1, true)]
        public int StabilitaetsIndex
        {
            get { return m_StabilitaetsIndex; }
            set
            {
                var propertyChanged = false;
                if (value != m_StabilitaetsIndex)
                {
                    SetModified();
                    m_StabilitaetsIndex = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("StabilitaetsIndex");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("StabilitaetsIndex");
                    NotifyPropertyChangedFinished("StabilitaetsIndex");
                }
            }
        }
        
        /// <summary>
        /// Has no Unit attribute. The setter accepts any double, NaN and infinities included.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaDataAttribute("KanteMax_Froude",
            -1, false, true, false, false, false, -1, true)]
        public double Froude
        {
            get { return m_Froude; }
            set
            {
                var propertyChanged = false;
                if (value != m_Froude)
                {
                    SetModified();
                    m_Froude = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Froude");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Froude");
                    NotifyPropertyChangedFinished("Froude");
                }
            }
        }
        
        /// <summary>
        /// Wandschubspannung and WandschubspannungMin are independent fields with the same unit
        /// N/m². Nothing here checks that the Min value stays at or below the other.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("N_qm", "N/m²", "")]
        [EvdaniaMetaDataAttribute("KanteMax_Wandschubspannung",
            -1, false, true, false, false, false, -1, true)]
        public double Wandschubspannung
        {
            get { return m_Wandschubspannung; }
            set
            {
                var propertyChanged = false;
                if (value != m_Wandschubspannung)
                {
                    SetModified();
                    m_Wandschubspannung = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Wandschubspannung");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Wandschubspannung");
                    NotifyPropertyChangedFinished("Wandschubspannung");
                }
            }
        }
        
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("N_qm", "N/m²", "")]
        [EvdaniaMetaDataAttribute("KanteMax_WandschubspannungMin",
            -1, false, true, false, false, false, -1, true)]
        public double WandschubspannungMin
        {
            get { return m_WandschubspannungMin; }
            set
            {
                var propertyChanged = false;
                if (value != m_WandschubspannungMin)
                {
                    SetModified();
                    m_WandschubspannungMin = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("WandschubspannungMin");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("WandschubspannungMin");
                    NotifyPropertyChangedFinished("WandschubspannungMin");
                }
            }
        }
        
        /// <summary>
        /// ZeitMitAblagerung, ZeitOhneAblagerung and ZeitMitAblagerungProzent are each stored as
        /// given. This class computes none of them from the others, so a caller that changes one
        /// must set any related value itself.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitMitAblagerung",
            -1, false, true, false, false, false, -1, true)]
        public double ZeitMitAblagerung
        {
            get { return m_ZeitMitAblagerung; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitMitAblagerung)
                {
                    SetModified();
                    m_ZeitMitAblagerung = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitMitAblagerung");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitMitAblagerung");
                    NotifyPropertyChangedFinished("ZeitMitAblagerung");
                }
            }
        }
        
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitOhneAblagerung",
            -1, false, true, false, false, false, -1, true)]
        public double ZeitOhneAblagerung
        {
            get { return m_ZeitOhneAblagerung; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitOhneAblagerung)
                {
                    SetModified();
                    m_ZeitOhneAblagerung = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitOhneAblagerung");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitOhneAblagerung");
                    NotifyPropertyChangedFinished("ZeitOhneAblagerung");
                }
            }
        }
        
        /// <summary>
        /// Tagged as percent and, like the Auslastung values, not clamped. It is not recalculated
        /// when either time value changes.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaDataAttribute("KanteMax_ZeitMitAblagerungProzent",
            -1, false, true, false, false, false, -1, true)]
        public double ZeitMitAblagerungProzent
        {
            get { return m_ZeitMitAblagerungProzent; }
            set
            {
                var propertyChanged = false;
                if (value != m_ZeitMitAblagerungProzent)
                {
                    SetModified();
                    m_ZeitMitAblagerungProzent = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("ZeitMitAblagerungProzent");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("ZeitMitAblagerungProzent");
                    NotifyPropertyChangedFinished("ZeitMitAblagerungProzent");
                }
            }
        }
        
        /// <summary>
        /// Uses the same unit, cbm/s, as Durchfluss but is a separate field. Setting one never
        /// changes the other.
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm_s", "cbm/s", "")]
        [EvdaniaMetaDataAttribute("KanteMax_DurchflussTrocken",
            -1, false, true, false, false, false, -1, true)]
        public double DurchflussTrocken
        {
            get { return m_DurchflussTrocken; }
            set
            {
                var propertyChanged = false;
                if (value != m_DurchflussTrocken)
                {
                    SetModified();
                    m_DurchflussTrocken = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("DurchflussTrocken");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("DurchflussTrocken");
                    NotifyPropertyChangedFinished("DurchflussTrocken");
                }
            }
        }
        
        /// <summary>
        /// Kleinstens Rückstauverhältnis im Lauf der Simulation
        /// </summary>
        [ResultOutputAttribute("double")]
        [System.ComponentModel.Description("Kleinstens Rückstauverhältnis im Lauf der Simulation")]
        [EvdaniaMetaDataAttribute("KanteMax_Rueckstauverhaeltnis",
            -1, false, true, false, false, false, -1, true)]
        public double Rueckstauverhaeltnis
        {
            get { return m_Rueckstauverhaeltnis; }
            set
            {
                var propertyChanged = false;
                if (value != m_Rueckstauverhaeltnis)
                {
                    SetModified();
                    m_Rueckstauverhaeltnis = value;
                    propertyChanged = true;
                }
                if (propertyChanged)
                {
                    NotifyPropertyChangedStarted("Rueckstauverhaeltnis");
                }
                if (propertyChanged)
                {
                    NotifyPropertyChanged("Rueckstauverhaeltnis");
                    NotifyPropertyChangedFinished("Rueckstauverhaeltnis");
                }
            }
        }
        
        #endregion

        #region Overrides

		/// <summary>
		/// Returns true for every instance. ModelOutput below returns false for every instance.
		/// </summary>
		protected override bool ResultOutput
		{
		    get { return true; }
		}
        
        /// <summary>
        /// Returns the same literal as the class-level ResultOutput attribute and the row-count
        /// calls in ExecuteDbCommand.
        /// </summary>
        protected override string ResultTable
        {
            get { return "LAU_MAX_EL"; }
        }
        
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// Kante goes in as the string reference itself, so a null Kante leaves a null
			// reference in Value. Only the four dates pass through a converter.
			command.Parameters["@Kante"].Value = Kante;
			// Date values go through EvdaniaDateTimeConverter with the command passed in, so the
			// stored form can depend on the command's provider rather than being the raw
			// DateTime?.
			command.Parameters["@ZeitpunktDurchfluss"].Value = EvdaniaDateTimeConverter.ToDbObject(command,ZeitpunktDurchfluss);
			command.Parameters["@ZeitpunktGeschwindigkeit"].Value = EvdaniaDateTimeConverter.ToDbObject(command,ZeitpunktGeschwindigkeit);
			command.Parameters["@ZeitpunktWasserstandOben"].Value = EvdaniaDateTimeConverter.ToDbObject(command,ZeitpunktWasserstandOben);
			command.Parameters["@ZeitpunktWasserstandUnten"].Value = EvdaniaDateTimeConverter.ToDbObject(command,ZeitpunktWasserstandUnten);
			command.Parameters["@Durchfluss"].Value = Durchfluss;
			command.Parameters["@Geschwindigkeit"].Value = Geschwindigkeit;
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@WasserstandOben"].Value = WasserstandOben;
			command.Parameters["@WasserstandUnten"].Value = WasserstandUnten;
			// GanglinieVolumen, GanglinieDauer and LaengeSimulation box to a null reference when
			// they have no value, and that is what Value receives. They are not turned into
			// DBNull.Value here.
			command.Parameters["@GanglinieVolumen"].Value = GanglinieVolumen;
			command.Parameters["@GanglinieDauer"].Value = GanglinieDauer;
			command.Parameters["@WasserUnterGOKOben"].Value = WasserUnterGOKOben;
			command.Parameters["@WasserUnterGOKUnten"].Value = WasserUnterGOKUnten;
			command.Parameters["@AuslastungWasserUnten"].Value = AuslastungWasserUnten;
			command.Parameters["@AuslastungWasserOben"].Value = AuslastungWasserOben;
			command.Parameters["@RelativOben"].Value = RelativOben;
			command.Parameters["@RelativUnten"].Value = RelativUnten;
			command.Parameters["@Profilhoehe"].Value = Profilhoehe;
			// The bool and the int below are boxed as they are. No converter is involved for any
			// value type other than the dates.
			command.Parameters["@IstSonderbauwerk"].Value = IstSonderbauwerk;
			command.Parameters["@AnzahlZeitkritisch"].Value = AnzahlZeitkritisch;
			command.Parameters["@LaengeSimulation"].Value = LaengeSimulation;
			command.Parameters["@StabilitaetsIndex"].Value = StabilitaetsIndex;
			command.Parameters["@Froude"].Value = Froude;
			command.Parameters["@Wandschubspannung"].Value = Wandschubspannung;
			command.Parameters["@WandschubspannungMin"].Value = WandschubspannungMin;
			command.Parameters["@ZeitMitAblagerung"].Value = ZeitMitAblagerung;
			command.Parameters["@ZeitOhneAblagerung"].Value = ZeitOhneAblagerung;
			command.Parameters["@ZeitMitAblagerungProzent"].Value = ZeitMitAblagerungProzent;
			command.Parameters["@DurchflussTrocken"].Value = DurchflussTrocken;
			command.Parameters["@Rueckstauverhaeltnis"].Value = Rueckstauverhaeltnis;
			// @Id is filled after all the value parameters. When the command also has
			// @Original_Id, both receive the same current Id, because no separate earlier key is
			// kept.
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			// Runs the command synchronously. The affected-row count that ExecuteNonQuery returns
			// is not looked at, so this method behaves the same whether zero or many rows were
			// touched.
			command.ExecuteNonQuery();
		}
		
		protected override bool ModelOutput
		{
		    get { return false; }
		}
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}
		/// <summary>
		/// Dispatches on the leading keyword of CommandText. StartsWith is case-sensitive and uses
		/// the current culture, so text beginning with lowercase delete or with whitespace is not
		/// treated as a DELETE. Such text falls through to the full parameter fill.
		/// </summary>
		public void ExecuteDbCommand(DbCommand command)
		{
			if (command.CommandText.StartsWith("DELETE"))
			{
				// Whether @Id is set depends on a substring test on the SQL text, not on the
				// parameter collection. The text and the collection must therefore agree, or the
				// lookup by name will not find the parameter.
				if (command.CommandText.Contains("@Id"))
				{
					command.Parameters["@Id"].Value = Id;
				}
				// @Original_Id is checked against the parameter collection itself, so a DELETE
				// without that parameter simply skips it.
				if (command.Parameters.IndexOf("@Original_Id") >= 0)
				{
					command.Parameters["@Original_Id"].Value = Id;
				}
				command.ExecuteNonQuery();
				// The row count for LAU_MAX_EL is lowered by one after ExecuteNonQuery returns,
				// whatever number of rows it affected. If the command throws, the count is left as
				// it was.
				DoDecrementRowCount("LAU_MAX_EL");
				// Returning here keeps a DELETE away from ExecuteDbCommandResult, which would look
				// up every value parameter by name on a command that need not have them.
				return;
			}
			if (command.CommandText.StartsWith("INSERT"))
			{
				// CheckId runs and the row count is raised before any parameter is filled or the
				// command runs. If the insert later throws, the count has already been raised.
				CheckId();
				DoIncrementRowCount("LAU_MAX_EL");
			}
			// Every command that is not a DELETE reaches this call, INSERT included. UPDATE or any
			// other text skips CheckId and the row count and goes straight to the parameter fill.
			ExecuteDbCommand<ResultOutputAttribute>(command);
		}
		/// <summary>
		/// Dispatch on the generic type argument. ResultOutputAttribute routes to
		/// ExecuteDbCommandResult, which fills and runs the command; any other type argument goes
		/// to ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}
			ExecuteDbCommandStamm(command);
		}

        #endregion
        
        #region Ctor
        
        /// <summary>
        /// Sets nothing, so a new object holds the default values until a setter receives a
        /// differing value and calls SetModified. For example, setting Durchfluss to 0 on a new
        /// object is no change and raises no notification.
        /// </summary>
        public KanteMax()
        {
        }
        
        #endregion
    }
}
