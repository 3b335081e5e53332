/*
 * Holds one set of result values for a single Bauwerk and writes them into a database command.
 * Each tracked property setter works the same way: it compares the new value with its protected
 * backing field, calls SetModified, stores the value and then raises the started, changed and
 * finished notifications in that order. KumEntlastungsvolumen and KumBefestigteFlaeche round the
 * value before comparing it. ExecuteDbCommand is the entry point from DatabaseEntity. When its
 * type argument is ResultOutputAttribute, it copies the nineteen tracked values and the Id into
 * the command's named parameters and executes it. Any other type argument goes to an empty method,
 * so nothing is written.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    #region class LZBilanzBauwerk
    /// <summary>
    /// The ResultOutput attribute carries the name "LZBilanzBauwerk", which is the same string that
    /// ResultTable returns. If the table is renamed, both places need to change together.
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [ResultOutput("LZBilanzBauwerk", true)]
public class LZBilanzBauwerk : DatabaseEntity
    {
        /// <summary>
        /// This is the only string property. For strings, != compares contents, so assigning an
        /// equal string, or null when the field is already null, leaves the entity unmodified and
        /// raises no events.
        /// </summary>
        [ResultOutput("string")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_Bauwerk", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public string Bauwerk
        {
            get { return m_Bauwerk; }
            set
                {
                // inform records whether the value actually changed. Every notification below
                // depends on it, so assigning the current value again does not mark the entity
                // modified and does not notify listeners.
                bool inform = false;
                if (value != this.m_Bauwerk)
                    {
                    // SetModified runs before the field is overwritten. By the time any
                    // notification fires, the entity is already flagged as changed and holds the
                    // new value.
                    this.SetModified();
                    this.m_Bauwerk = value;
                    inform = true;
                    }
                // The started notification comes first, then NotifyPropertyChanged, then the
                // finished notification. All three pass the property name as a literal string, so
                // the literal must be updated if the property is renamed.
                if (inform) base.NotifyPropertyChangedStarted("Bauwerk");
                if (inform)
                    {
                    base.NotifyPropertyChanged("Bauwerk");
                    base.NotifyPropertyChangedFinished("Bauwerk");
                    }
                 }

            }

    
        /// <summary>
        /// This is the first of the double properties. Each one has a Unit attribute giving "cbm"
        /// as its unit. The comparison uses plain double inequality. Because NaN != NaN is true,
        /// assigning NaN again marks the entity modified and notifies listeners every time.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_DrosselabflussEntlastung", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double DrosselabflussEntlastung
        {
            // The getter returns the backing field directly. It does no rounding or conversion.
            get { return m_DrosselabflussEntlastung; }
            set
                {
                bool inform = false;
                if (value != this.m_DrosselabflussEntlastung)
                    {
                    this.SetModified();
                    this.m_DrosselabflussEntlastung = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("DrosselabflussEntlastung");
                if (inform)
                    {
                    base.NotifyPropertyChanged("DrosselabflussEntlastung");
                    base.NotifyPropertyChangedFinished("DrosselabflussEntlastung");
                    }
                 }

            }

    
        /// <summary>
        /// This follows the same setter pattern and Unit attribute as DrosselabflussEntlastung. Its
        /// value is stored separately and is also sent to its own command parameter.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_DrosselabflussEntlastungStart", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double DrosselabflussEntlastungStart
        {
            get { return m_DrosselabflussEntlastungStart; }
            set
                {
                bool inform = false;
                if (value != this.m_DrosselabflussEntlastungStart)
                    {
                    this.SetModified();
                    this.m_DrosselabflussEntlastungStart = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("DrosselabflussEntlastungStart");
                if (inform)
                    {
                    base.NotifyPropertyChanged("DrosselabflussEntlastungStart");
                    base.NotifyPropertyChangedFinished("DrosselabflussEntlastungStart");
                    }
                 }

            }

    
        /// <summary>
        /// Volumen is a double with the "cbm" Unit attribute. The setter does no range check, so
        /// negative values are stored and written as given.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_Volumen", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double Volumen
        {
            get { return m_Volumen; }
            set
                {
                bool inform = false;
                // The comparison is exact. 2.0000001 counts as different from 2.0 and triggers the
                // full change sequence. Only the two Kum properties apply any rounding.
                if (value != this.m_Volumen)
                    {
                    this.SetModified();
                    this.m_Volumen = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("Volumen");
                if (inform)
                    {
                    base.NotifyPropertyChanged("Volumen");
                    base.NotifyPropertyChangedFinished("Volumen");
                    }
                 }

            }

    
        /// <summary>
        /// This is the first of the int properties, which have no Unit attribute. Integer
        /// comparison is exact, so the change sequence runs only when the count really differs.
        /// </summary>
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_KalendertageKlaerueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int KalendertageKlaerueberlauf
        {
            get { return m_KalendertageKlaerueberlauf; }
            set
                {
                bool inform = false;
                // Zero is the default value of the field. Assigning 0 to a newly created entity
                // therefore counts as no change and raises nothing.
                if (value != this.m_KalendertageKlaerueberlauf)
                    {
                    this.SetModified();
                    this.m_KalendertageKlaerueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("KalendertageKlaerueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("KalendertageKlaerueberlauf");
                    base.NotifyPropertyChangedFinished("KalendertageKlaerueberlauf");
                    }
                 }

            }

    
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_KalendertageBeckenueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int KalendertageBeckenueberlauf
        {
            get { return m_KalendertageBeckenueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_KalendertageBeckenueberlauf)
                    {
                    this.SetModified();
                    this.m_KalendertageBeckenueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("KalendertageBeckenueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("KalendertageBeckenueberlauf");
                    base.NotifyPropertyChangedFinished("KalendertageBeckenueberlauf");
                    }
                 }

            }

    
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_KalendertageUeberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int KalendertageUeberlauf
        {
            get { return m_KalendertageUeberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_KalendertageUeberlauf)
                    {
                    this.SetModified();
                    this.m_KalendertageUeberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("KalendertageUeberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("KalendertageUeberlauf");
                    base.NotifyPropertyChangedFinished("KalendertageUeberlauf");
                    }
                 }

            }

    
        /// <summary>
        /// The three Ereignisse properties are ints like the Kalendertage group. The setter does
        /// not check them against each other or against any other property.
        /// </summary>
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_EreignisseKlaerueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int EreignisseKlaerueberlauf
        {
            get { return m_EreignisseKlaerueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_EreignisseKlaerueberlauf)
                    {
                    this.SetModified();
                    this.m_EreignisseKlaerueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("EreignisseKlaerueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("EreignisseKlaerueberlauf");
                    base.NotifyPropertyChangedFinished("EreignisseKlaerueberlauf");
                    }
                 }

            }

    
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_EreignisseBeckenueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int EreignisseBeckenueberlauf
        {
            get { return m_EreignisseBeckenueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_EreignisseBeckenueberlauf)
                    {
                    this.SetModified();
                    this.m_EreignisseBeckenueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("EreignisseBeckenueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("EreignisseBeckenueberlauf");
                    base.NotifyPropertyChangedFinished("EreignisseBeckenueberlauf");
                    }
                 }

            }

    
        [ResultOutput("int")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_EreignisseUeberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public int EreignisseUeberlauf
        {
            get { return m_EreignisseUeberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_EreignisseUeberlauf)
                    {
                    this.SetModified();
                    this.m_EreignisseUeberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("EreignisseUeberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("EreignisseUeberlauf");
                    base.NotifyPropertyChangedFinished("EreignisseUeberlauf");
                    }
                 }

            }

    
        /// <summary>
        /// The three Dauer properties are doubles whose Unit attribute is "min". The setter stores
        /// the value unchanged and does not convert units.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_DauerKlaerueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double DauerKlaerueberlauf
        {
            get { return m_DauerKlaerueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_DauerKlaerueberlauf)
                    {
                    this.SetModified();
                    this.m_DauerKlaerueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("DauerKlaerueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("DauerKlaerueberlauf");
                    base.NotifyPropertyChangedFinished("DauerKlaerueberlauf");
                    }
                 }

            }

    
        /// <summary>
        /// This property uses the same pattern and "min" unit as DauerKlaerueberlauf.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_DauerBeckenueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double DauerBeckenueberlauf
        {
            get { return m_DauerBeckenueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_DauerBeckenueberlauf)
                    {
                    this.SetModified();
                    this.m_DauerBeckenueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("DauerBeckenueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("DauerBeckenueberlauf");
                    base.NotifyPropertyChangedFinished("DauerBeckenueberlauf");
                    }
                 }

            }

    
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_DauerUeberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double DauerUeberlauf
        {
            get { return m_DauerUeberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_DauerUeberlauf)
                    {
                    this.SetModified();
                    this.m_DauerUeberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("DauerUeberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("DauerUeberlauf");
                    base.NotifyPropertyChangedFinished("DauerUeberlauf");
                    }
                 }

            }

    
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_VolumenKlaerueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double VolumenKlaerueberlauf
        {
            get { return m_VolumenKlaerueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_VolumenKlaerueberlauf)
                    {
                    this.SetModified();
                    this.m_VolumenKlaerueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("VolumenKlaerueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("VolumenKlaerueberlauf");
                    base.NotifyPropertyChangedFinished("VolumenKlaerueberlauf");
                    }
                 }

            }

    
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_VolumenBeckenueberlauf", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double VolumenBeckenueberlauf
        {
            get { return m_VolumenBeckenueberlauf; }
            set
                {
                bool inform = false;
                if (value != this.m_VolumenBeckenueberlauf)
                    {
                    this.SetModified();
                    this.m_VolumenBeckenueberlauf = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("VolumenBeckenueberlauf");
                if (inform)
                    {
                    base.NotifyPropertyChanged("VolumenBeckenueberlauf");
                    base.NotifyPropertyChangedFinished("VolumenBeckenueberlauf");
                    }
                 }

            }

    
        /// <summary>
        /// The Unit attribute here gives "h" with the label "Stunde". It is the only property in
        /// the class with that unit.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("h", "h", "Stunde")]
        [EvdaniaMetaData("LZBilanzBauwerk_RechnerischeEntleerdauer", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double RechnerischeEntleerdauer
        {
            get { return m_RechnerischeEntleerdauer; }
            set
                {
                bool inform = false;
                if (value != this.m_RechnerischeEntleerdauer)
                    {
                    this.SetModified();
                    this.m_RechnerischeEntleerdauer = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("RechnerischeEntleerdauer");
                if (inform)
                    {
                    base.NotifyPropertyChanged("RechnerischeEntleerdauer");
                    base.NotifyPropertyChangedFinished("RechnerischeEntleerdauer");
                    }
                 }

            }

    
        /// <summary>
        /// Unlike the neighbouring volume properties, MaxDrosselabfluss has no Unit attribute. The
        /// setter pattern is otherwise identical.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]

        [EvdaniaMetaData("LZBilanzBauwerk_MaxDrosselabfluss", -1,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    true)]
        public double MaxDrosselabfluss
        {
            get { return m_MaxDrosselabfluss; }
            set
                {
                bool inform = false;
                if (value != this.m_MaxDrosselabfluss)
                    {
                    this.SetModified();
                    this.m_MaxDrosselabfluss = value;
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("MaxDrosselabfluss");
                if (inform)
                    {
                    base.NotifyPropertyChanged("MaxDrosselabfluss");
                    base.NotifyPropertyChangedFinished("MaxDrosselabfluss");
                    }
                 }

            }

    
        /// <summary>
        /// Here the second EvdaniaMetaData argument is 3 instead of -1, and the last flag is false
        /// instead of true. The 3 matches the number of decimal places the setter rounds to.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LZBilanzBauwerk_KumEntlastungsvolumen", 3,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    false)]
        public double KumEntlastungsvolumen
        {
            get { return m_KumEntlastungsvolumen; }
            set
                {
                bool inform = false;
                      // Rounding happens before the comparison, so values that differ only beyond
                      // the third decimal count as equal. For example, if the field holds 1.234
                      // and 1.2344 is assigned, the value rounds to 1.234, nothing is marked
                      // modified and no event fires.
                      value = Math.Round(value, 3);
                      if (value != this.m_KumEntlastungsvolumen)
                    {
                    this.SetModified();
                      // The value has already been rounded, so rounding again stores the same
                      // number that was compared.
                      m_KumEntlastungsvolumen = Math.Round(value, 3);
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("KumEntlastungsvolumen");
                if (inform)
                    {
                    base.NotifyPropertyChanged("KumEntlastungsvolumen");
                    base.NotifyPropertyChangedFinished("KumEntlastungsvolumen");
                    }
                 }

            }

    
        /// <summary>
        /// The Unit attribute is "ha" with the label "Hektar". The metadata digit argument is 4,
        /// matching the four-place rounding in the setter.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("ha", "ha", "Hektar")]
        [EvdaniaMetaData("LZBilanzBauwerk_KumBefestigteFlaeche", 4,
                    false,
                    true,
                    false,

                    false,
                    false,
                    -1,
                    false)]
        public double KumBefestigteFlaeche
        {
            get { return m_KumBefestigteFlaeche; }
            set
                {
                bool inform = false;
                      // For example, 0.12345678 rounds to 0.1235 here before it is compared with
                      // the stored value. Assigning 0.12348 afterwards also yields 0.1235, so that
                      // assignment counts as no change.
                      value = Math.Round(value, 4);
                      if (value != this.m_KumBefestigteFlaeche)
                    {
                    this.SetModified();
                      m_KumBefestigteFlaeche = Math.Round(value, 4);
                    inform = true;
                    }
                if (inform) base.NotifyPropertyChangedStarted("KumBefestigteFlaeche");
                if (inform)
                    {
                    base.NotifyPropertyChanged("KumBefestigteFlaeche");
                    base.NotifyPropertyChangedFinished("KumBefestigteFlaeche");
                    }
                 }

            }

    

        
        /// <summary>
        /// Summe Abflussvolumen der vom Bauwerk angeschlossenen Flächen
        /// </summary>
        public double SummeAbflussVolumenFlaechen
        {
            // This is a plain accessor. It does not call SetModified or raise notifications, and
            // ExecuteDbCommandResult does not write it to the command.
            get { return this.summeAbflussVolumenFlaechen; }
            set { this.summeAbflussVolumenFlaechen = value; }
        }

        /// <summary>
        /// Summe der Einleiter auf der Netzseite des Bauwerks
        /// </summary>
        public double SummeAbflussVolumenAussengebiete
        {
            // Like SummeAbflussVolumenFlaechen, this value is not change-tracked and is not sent
            // to the database command.
            get { return this.summeAbflussVolumenAussengebiete; }
            set { this.summeAbflussVolumenAussengebiete = value; }

        }

        #region class variables

        private double summeAbflussVolumenRwEinzeleinleiter;
        private double summeAbflussVolumenFlaechen;
        private double summeAbflussVolumenAussengebiete;

        /// <summary>
        /// The backing fields are protected, so derived classes can assign them directly. Such
        /// assignments skip SetModified, the notifications and, for the Kum fields, the rounding.
        /// </summary>
        protected string m_Bauwerk;
        protected double m_DrosselabflussEntlastung;
        protected double m_DrosselabflussEntlastungStart;
        protected double m_Volumen;
        protected int m_KalendertageKlaerueberlauf;
        protected int m_KalendertageBeckenueberlauf;
        protected int m_KalendertageUeberlauf;
        protected int m_EreignisseKlaerueberlauf;
        protected int m_EreignisseBeckenueberlauf;
        protected int m_EreignisseUeberlauf;
        protected double m_DauerKlaerueberlauf;
        protected double m_DauerBeckenueberlauf;
        protected double m_DauerUeberlauf;
        protected double m_VolumenKlaerueberlauf;
        protected double m_VolumenBeckenueberlauf;
        protected double m_RechnerischeEntleerdauer;
        protected double m_MaxDrosselabfluss;
        protected double m_KumEntlastungsvolumen;
        protected double m_KumBefestigteFlaeche;
        #endregion

        #region Interface:DatabaseEntity

        #region Überschreiben der Methoden

        /// <summary>
        /// Liefert die Hilfe-Id der Entity.
        /// </summary>
        public override int GetHelpId()
        {
            // This always returns 0 as the help id.
            return 0;
        }

        /// <summary>
        /// Gibt an, ob die Werte der Entity als Ergebnisdaten ausgegeben werden.
        /// </summary>
        protected override bool ResultOutput
        {
            // Returning true means this entity takes part in result output. That is the route that
            // reaches ExecuteDbCommandResult.
            get { return true; }
        }

        /// <summary>
        /// Gibt den Namen der Datenbanktabelle an, in der Ergebnisdaten gespeichert werden.
        /// </summary>
        protected override string ResultTable
        {
            // This must match both the string in the class-level ResultOutput attribute and the
            // table behind the command's parameters.
            get { return "LZBilanzBauwerk"; }
        }

        /// <summary>
        /// Datenspeicher für Ergebnisdaten der LZBilanzBauwerk- Entity wird zur Verfügung gestellt.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Parameters are looked up by name, so the command must already contain each of these
            // names. The indexer does not create a missing parameter.
            command.Parameters["@Bauwerk"].Value = this.Bauwerk;
            command.Parameters["@DrosselabflussEntlastung"].Value = this.DrosselabflussEntlastung;
            command.Parameters["@DrosselabflussEntlastungStart"].Value = this.DrosselabflussEntlastungStart;
            command.Parameters["@Volumen"].Value = this.Volumen;
            command.Parameters["@KalendertageKlaerueberlauf"].Value = this.KalendertageKlaerueberlauf;
            command.Parameters["@KalendertageBeckenueberlauf"].Value = this.KalendertageBeckenueberlauf;
            command.Parameters["@KalendertageUeberlauf"].Value = this.KalendertageUeberlauf;
            command.Parameters["@EreignisseKlaerueberlauf"].Value = this.EreignisseKlaerueberlauf;
            command.Parameters["@EreignisseBeckenueberlauf"].Value = this.EreignisseBeckenueberlauf;
            command.Parameters["@EreignisseUeberlauf"].Value = this.EreignisseUeberlauf;
            command.Parameters["@DauerKlaerueberlauf"].Value = this.DauerKlaerueberlauf;
            command.Parameters["@DauerBeckenueberlauf"].Value = this.DauerBeckenueberlauf;
            command.Parameters["@DauerUeberlauf"].Value = this.DauerUeberlauf;
            command.Parameters["@VolumenKlaerueberlauf"].Value = this.VolumenKlaerueberlauf;
            command.Parameters["@VolumenBeckenueberlauf"].Value = this.VolumenBeckenueberlauf;
            command.Parameters["@RechnerischeEntleerdauer"].Value = this.RechnerischeEntleerdauer;
            command.Parameters["@MaxDrosselabfluss"].Value = this.MaxDrosselabfluss;
            // Both Kum values were rounded when they were set, so the command receives at most
            // three and four decimal places respectively.
            command.Parameters["@KumEntlastungsvolumen"].Value = this.KumEntlastungsvolumen; 
            command.Parameters["@KumBefestigteFlaeche"].Value = this.KumBefestigteFlaeche; 
            // Id comes from the base class. It is written along with the values so the row can be
            // identified.
            command.Parameters["@Id"].Value = this.Id;

            // Not every command has an "@Original_Id" parameter. The IndexOf check lets the same
            // method serve commands with and without it, and fills it with the current Id when it
            // is present.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                {
                command.Parameters["@Original_Id"].Value = this.Id;
                }
            // The command runs synchronously, and the returned row count is not used. This method
            // does not catch exceptions from ExecuteNonQuery.
            command.ExecuteNonQuery();
            }




        /// <summary>
        /// Gibt an, ob die Werte als Stammdaten gespeichert werden.
        /// </summary>
        protected override bool ModelOutput
        {
            // Returning false tells the base class that this entity writes no master data. This
            // matches ExecuteDbCommandStamm having an empty body.
            get { return false; }
        }



        /// <summary>
        /// Datenspeicher für Stammdaten-Daten der LZBilanzBauwerk - Entity wird zur Verfügung gestellt.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {


            }

 

        /// <summary>
        /// Wird bei jedem Datenbank-Update aufgerufen.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Generiere call depending on Type given
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                // Only the exact ResultOutputAttribute type takes this branch. The type test uses
                // ==, so a subclass of that attribute would not match and would fall through to
                // the Stamm path.
                ExecuteDbCommandResult(command);
                // The return stops the result command from also being passed to
                // ExecuteDbCommandStamm.
                return;
            }

            // Every other type argument ends up here. Because ExecuteDbCommandStamm has an empty
            // body, the command is neither filled nor executed.
            ExecuteDbCommandStamm(command);
        }

       #endregion // Überschreiben der Methoden

        #endregion // Interface:DatabaseEntity

}
    #endregion // class

}
