/*
 * Holds one record of integer and double result values that is written to the "LangzeitErgebnis"
 * result table by a parameterised database command. Each property setter acts only when the new
 * value differs from the stored one, and then raises a started, changed and finished notification
 * in that order. The base entity calls ExecuteDbCommand with an attribute type. The
 * result-attribute path copies the properties into named command parameters and runs the command.
 * The ResultOutput and ModelOutput overrides give the base class its two flags, set to true and
 * false.
 */
#region Using Directives

using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using System.Data.Common;

#endregion


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The table name given here matches the string that ResultTable returns, so the attribute and
    /// the override both point at the same table.
    /// </summary>
    [Extran.Database.ResultOutput("LangzeitErgebnis", false)]
    [Serializable, Description("")]
    public class LangzeitErgebnis : Business.Framework.DatabaseEntity
    {
        /// <summary>
        /// Returns the fixed help id 0 for this entity type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Every backing field starts at 0, so a new instance reports zero for each value until a
        /// setter or loader assigns one.
        /// </summary>
        protected int    m_Ereignis                                = 0;
        protected int    m_AnzahlEinstau                           = 0;
        protected int    m_AnzahlUeberstau                         = 0;
        protected double m_Trockenwetterzufluss                    = 0;
        protected double m_Oberflaechenzufluss                     = 0;
        protected double m_Gesamtabfluss                           = 0;
        protected double m_Volumenfehler                           = 0;
        protected double m_Restvolumen                             = 0;
        protected int    m_AnzahlUeberflutung                      = 0;
        protected int    m_AnzahlBezugsniveau                      = 0;

        /// <summary>
        /// The metadata key is built as "LangzeitErgebnis_Ereignis", the class name and property
        /// name joined by an underscore, and the same pattern is used for every property below.
        /// </summary>
        [Extran.Database.ResultOutput("int"),
         Business.Framework.EvdaniaMetaData( nameof(LangzeitErgebnis) + "_" + nameof(Ereignis), -1, 
                                          false, true, false,     
                                          false, false, -1, true),
         Description("")]
        public int Ereignis
        {
            get { return m_Ereignis; }
            set
            {
                // The flag records whether the value actually changed, so the later blocks run
                // only after a real assignment; setting the same value again does nothing.
                bool hasChanged = false;

                if (value != m_Ereignis)
                {
                    // SetModified is called before the field is written, so the entity is already
                    // flagged as modified by the time any notification fires.
                    SetModified();
                    m_Ereignis = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    // The started notification is sent after the new value is stored, so handlers
                    // already read the new value here.
                    this.NotifyPropertyChangedStarted(nameof(Ereignis));
                }

                if (hasChanged)
                {
                    // NotifyPropertyChanged and then NotifyPropertyChangedFinished close the
                    // sequence; every setter in this class keeps this started, changed, finished
                    // order.
                    NotifyPropertyChanged(nameof(Ereignis));
                    
                    NotifyPropertyChangedFinished(nameof(Ereignis));
                }
            }
        }

        /// <summary>
        /// Count property with the same change-detect and notify pattern as Ereignis; writing an
        /// equal value, for example 3 over 3, raises nothing and leaves the modified state
        /// untouched.
        /// </summary>
        [Extran.Database.ResultOutput("int"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(AnzahlEinstau), -1,
                                          false, true, false,
                                          false, false, -1, true),
         Description("Anzahl der Schächte mit Einstau")]
        public int AnzahlEinstau
        {
            get { return m_AnzahlEinstau; }
            set
            {
                bool hasChanged = false;

                if (value != m_AnzahlEinstau)
                {
                    SetModified();
                    m_AnzahlEinstau = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(AnzahlEinstau));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(AnzahlEinstau));

                    NotifyPropertyChangedFinished(nameof(AnzahlEinstau));
                }
            }
        }

        [Extran.Database.ResultOutput("int"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(AnzahlUeberstau), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("Anzahl der Schächte mit Überstau")]
        public int AnzahlUeberstau
        {
            get { return m_AnzahlUeberstau; }
            set
            {
                bool hasChanged = false;

                if (value != m_AnzahlUeberstau)
                {
                    SetModified();
                    m_AnzahlUeberstau = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(AnzahlUeberstau));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(AnzahlUeberstau));

                    NotifyPropertyChangedFinished(nameof(AnzahlUeberstau));
                }
            }
        }

        /// <summary>
        /// Double property; the != comparison is exact, so 1.0 replacing 0.9999999 counts as a
        /// change, while 0.0 replacing -0.0 does not, because the two compare equal.
        /// </summary>
        [Extran.Database.ResultOutput("double"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(Trockenwetterzufluss), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("")]
        public double Trockenwetterzufluss
        {
            get { return m_Trockenwetterzufluss; }
            set
            {
                bool hasChanged = false;

                // For doubles a NaN value is never equal to itself, so assigning NaN is treated as
                // a change every time, even when the field already holds NaN.
                if (value != m_Trockenwetterzufluss)
                {
                    SetModified();
                    m_Trockenwetterzufluss = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(Trockenwetterzufluss));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(Trockenwetterzufluss));

                    NotifyPropertyChangedFinished(nameof(Trockenwetterzufluss));
                }
            }
        }

        [Extran.Database.ResultOutput("double"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(Oberflaechenzufluss), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("")]
        public double Oberflaechenzufluss
        {
            get { return m_Oberflaechenzufluss; }
            set
            {
                bool hasChanged = false;

                if (value != m_Oberflaechenzufluss)
                {
                    SetModified();
                    m_Oberflaechenzufluss = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(Oberflaechenzufluss));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(Oberflaechenzufluss));

                    NotifyPropertyChangedFinished(nameof(Oberflaechenzufluss));
                }
            }
        }

        [Extran.Database.ResultOutput("double"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(Gesamtabfluss), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("")]
        public double Gesamtabfluss
        {
            get { return m_Gesamtabfluss; }
            set
            {
                bool hasChanged = false;

                if (value != m_Gesamtabfluss)
                {
                    SetModified();
                    m_Gesamtabfluss = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(Gesamtabfluss));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(Gesamtabfluss));

                    NotifyPropertyChangedFinished(nameof(Gesamtabfluss));
                }
            }
        }

        [Extran.Database.ResultOutput("double"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(Volumenfehler), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("")]
        public double Volumenfehler
        {
            get { return m_Volumenfehler; }
            set
            {
                bool hasChanged = false;

                if (value != m_Volumenfehler)
                {
                    SetModified();
                    m_Volumenfehler = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(Volumenfehler));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(Volumenfehler));

                    NotifyPropertyChangedFinished(nameof(Volumenfehler));
                }
            }
        }

        [Extran.Database.ResultOutput("double"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(Restvolumen), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("")]
        public double Restvolumen
        {
            get { return m_Restvolumen; }
            set
            {
                bool hasChanged = false;

                if (value != m_Restvolumen)
                {
                    SetModified();
                    m_Restvolumen = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(Restvolumen));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(Restvolumen));

                    NotifyPropertyChangedFinished(nameof(Restvolumen));
                }
            }
        }

        [Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(AnzahlUeberflutung), -1, 
                                          false, true, false,    
                                          false, false, -1, true),
         Description("Anzahl der Schächte mit Überflutung")]
        public int AnzahlUeberflutung
        {
            get { return m_AnzahlUeberflutung; }
            set
            {
                bool hasChanged = false;

                if (value != m_AnzahlUeberflutung)
                {
                    m_AnzahlUeberflutung = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(AnzahlUeberflutung));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(AnzahlUeberflutung));

                    NotifyPropertyChangedFinished(nameof(AnzahlUeberflutung));
                }
            }
        }

        [Extran.Database.ResultOutput("int"),
         Business.Framework.EvdaniaMetaData(nameof(LangzeitErgebnis) + "_" + nameof(AnzahlBezugsniveau), -1, 
                                          false, true, false,  
                                          false, false, -1, true),
         Description("")]
        public int AnzahlBezugsniveau
        {
            get { return m_AnzahlBezugsniveau; }
            set
            {
                bool hasChanged = false;

                if (value != m_AnzahlBezugsniveau)
                {
                    SetModified();
                    m_AnzahlBezugsniveau = value;
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    this.NotifyPropertyChangedStarted(nameof(AnzahlBezugsniveau));
                }

                if (hasChanged)
                {
                    NotifyPropertyChanged(nameof(AnzahlBezugsniveau));

                    NotifyPropertyChangedFinished(nameof(AnzahlBezugsniveau));
                }
            }
        }

        /// <summary>
        /// Returns true so the base class treats this entity as result output.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The table name the base class uses for result output; it must match the one in the class
        /// attribute.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "LangzeitErgebnis";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@" + nameof(LangzeitErgebnis.Ereignis)].Value = Ereignis;
            command.Parameters["@" + nameof(LangzeitErgebnis.AnzahlEinstau)].Value = AnzahlEinstau;
            command.Parameters["@" + nameof(LangzeitErgebnis.AnzahlUeberstau)].Value = AnzahlUeberstau;
            command.Parameters["@" + nameof(LangzeitErgebnis.Trockenwetterzufluss)].Value = Trockenwetterzufluss;
            command.Parameters["@" + nameof(LangzeitErgebnis.Oberflaechenzufluss)].Value = Oberflaechenzufluss;
            command.Parameters["@" + nameof(LangzeitErgebnis.Gesamtabfluss)].Value = Gesamtabfluss;
            command.Parameters["@" + nameof(LangzeitErgebnis.Volumenfehler)].Value = Volumenfehler;
            command.Parameters["@" + nameof(LangzeitErgebnis.Restvolumen)].Value = Restvolumen;
            command.Parameters["@" + nameof(LangzeitErgebnis.AnzahlBezugsniveau)].Value = AnzahlBezugsniveau;
            // Id comes from the base entity and fills the key parameter of the command.
            command.Parameters["@Id"].Value = this.Id;
            // "@Original_Id" is optional: the IndexOf check returns -1 when the command has no
            // such parameter, so a command without it still runs. When it is present, it gets the
            // same Id as "@Id".
            if (command.Parameters.IndexOf("@Original_Id")>=0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            // The command runs right away on each call, so the caller must supply an open
            // connection and any transaction on the command before this point.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns false so the base class does not treat this entity as model output.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// Chooses the write path from the generic attribute type alone. Only ResultOutputAttribute
        /// reaches ExecuteDbCommandResult; any other type, for example a model-output attribute,
        /// goes to ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(Extran.Database.ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
    }
}
