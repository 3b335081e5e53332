/*
 * Defines a test entity with one property of each common value kind: strings, an integer, doubles,
 * an enum, a date, a plain and a nullable switch, and two coordinates. Every setter stores a value
 * only when it differs from the current one, and brackets the change with Started, Changed and
 * Finished notifications. The double setters first round to a fixed number of decimals. Two static
 * rules check PropertyString1's length and PropertyDouble1's lower bound, and Validate runs both
 * again. No database output takes place: both output flags are false, the result table name is
 * empty and the command methods do nothing.
 */
using System;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Basestructures.Enums;
using Evdania.Gis.Interfaces;
using Evdania.Business.Framework;
using System.Data.Common;
using Gips.Interface;


namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    public class TestObjektDO: EvdaniaObjektDO
    {

        #region Datenstruktur

        protected string m_PropertyString1;
        /// <summary>
        /// Regelmenge von PropterySring1
        /// </summary>
        public static ValidationRule<TestObjektDO> ruleTestObjektPropertyString1;
        protected string m_PropertyString2;
        protected int m_PropertyInteger;
        protected double m_PropertyDouble1;
        /// <summary>
        /// Regelmenge von PropertyDouble1
        /// </summary>
        public static ValidationRule<TestObjektDO> ruleTestObjektPropertyDouble1;
        protected double m_PropertyDouble2;
        protected EKanalart m_Kanalart;
        protected DateTime m_DatumZeit;
        /// <summary>
        /// Starts as false rather than null, so a fresh instance reports false.
        /// </summary>
        protected bool? m_OptionalerSchalter = false;
        protected bool m_Schalter;
        protected double m_X_Koordinate;
        protected double m_Y_Koordinate;

        #endregion
        #region Ein-/Ausgabe

        /// <summary>
        /// Liefert die Hilfe-Id für die Oberflaeche zum Ausgabemodus ResultOutput
        /// </summary>
        /// <returns>HelpId</returns>
        public override int GetHelpId()
        {
            return 0;
        }

        #endregion
        #region Properties
        /// <summary>
        /// PropertyString1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_PropertyString1", -1, false, true, false, false, false, 3, true)]
        public string PropertyString1
        {
            get { return m_PropertyString1; }
            // The length rule runs on every assignment, even an unchanged one, between the Started
            // and Changed notifications. Its result is discarded here and collected again by
            // Validate.
            set
            {
                bool notify = false;

                if (value != m_PropertyString1)
                {
                    m_PropertyString1 = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PropertyString1");

                ruleTestObjektPropertyString1.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged("PropertyString1");
                    NotifyPropertyChangedFinished("PropertyString1");
                }
            }
        }

        /// <summary>
        /// PropertyString2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_PropertyString2", -1, false, true, false, false, false, -1, true)]
        public string PropertyString2
        {
            get { return m_PropertyString2; }
            // Same pattern without a rule. String != compares contents, so an equal string given
            // as a different instance raises nothing.
            set
            {
                bool notify = false;

                if (value != m_PropertyString2)
                {
                    m_PropertyString2 = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PropertyString2");

                if (notify)
                {
                    NotifyPropertyChanged("PropertyString2");
                    NotifyPropertyChangedFinished("PropertyString2");
                }
            }
        }

        /// <summary>
        /// PropertyInteger
        /// </summary>
        [Description("")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("TestObjektDO_PropertyInteger", -1, false, true, false, false, false, -1, true)]
        public int PropertyInteger
        {
            get { return m_PropertyInteger; }
            // Plain compare-and-notify. The setter does not convert the value despite the unit
            // attribute.
            set
            {
                bool notify = false;

                if (value != m_PropertyInteger)
                {
                    m_PropertyInteger = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PropertyInteger");

                if (notify)
                {
                    NotifyPropertyChanged("PropertyInteger");
                    NotifyPropertyChangedFinished("PropertyInteger");
                }
            }
        }

        /// <summary>
        /// PropertyDouble1
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_PropertyDouble1", 1, false, true, false, false, false, -1, true)]
        public double PropertyDouble1
        {
            get { return m_PropertyDouble1; }
            // Rounds to one decimal before comparing, so 2.04 against a stored 2.0 counts as
            // unchanged and raises nothing. The bound rule then sees the rounded value: 0.96
            // becomes 1.0 and passes the inclusive bound of 1, while 0.94 becomes 0.9 and fails.
            set
            {
                bool notify = false;
                value = Math.Round(value, 1);
                if (value != m_PropertyDouble1)
                {
                    // Rounding again leaves the already rounded value unchanged.
                    m_PropertyDouble1 = Math.Round(value, 1);
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PropertyDouble1");

                ruleTestObjektPropertyDouble1.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged("PropertyDouble1");
                    NotifyPropertyChangedFinished("PropertyDouble1");
                }
            }
        }

        /// <summary>
        /// PropertyDouble2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_PropertyDouble2", 2, false, true, false, false, false, -1, true)]
        public double PropertyDouble2
        {
            get { return m_PropertyDouble2; }
            set
            {
                bool notify = false;
                // Two decimals and no rule. 3.14159 is stored as 3.14, and a later 3.141 also
                // rounds to 3.14 and raises no notification.
                value = Math.Round(value, 2);
                if (value != m_PropertyDouble2)
                {
                    m_PropertyDouble2 = Math.Round(value, 2);
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PropertyDouble2");

                if (notify)
                {
                    NotifyPropertyChanged("PropertyDouble2");
                    NotifyPropertyChangedFinished("PropertyDouble2");
                }
            }
        }

        /// <summary>
        /// Kanalart
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_Kanalart", -1, false, true, false, false, false, -1, true)]
        public EKanalart Kanalart
        {
            get { return m_Kanalart; }
            set
            {
                bool notify = false;

                // Enum values compare by their underlying number.
                if (value != m_Kanalart)
                {
                    m_Kanalart = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Kanalart");

                if (notify)
                {
                    NotifyPropertyChanged("Kanalart");
                    NotifyPropertyChangedFinished("Kanalart");
                }
            }
        }

        /// <summary>
        /// DatumZeit
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_DatumZeit", -1, false, true, false, false, false, -1, true)]
        public DateTime DatumZeit
        {
            get { return m_DatumZeit; }
            set
            {
                bool notify = false;

                // DateTime equality compares ticks only, so two values that differ only in Kind
                // count as equal and raise nothing.
                if (value != m_DatumZeit)
                {
                    m_DatumZeit = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("DatumZeit");

                if (notify)
                {
                    NotifyPropertyChanged("DatumZeit");
                    NotifyPropertyChangedFinished("DatumZeit");
                }
            }
        }

        /// <summary>
        /// OptionalerSchalter
        /// </summary>
        [Description("IndividualKonzept")]
        [EvdaniaMetaData("TestObjektDO_OptionalerSchalter", -1, true, true, false, false, false, -1, true)]
        public bool? OptionalerSchalter
        {
            get { return m_OptionalerSchalter; }
            set
            {
                bool notify = false;

                // The lifted != treats null as different from both false and true, so setting null
                // on the initial false notifies.
                if (value != m_OptionalerSchalter)
                {
                    m_OptionalerSchalter = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("OptionalerSchalter");

                if (notify)
                {
                    NotifyPropertyChanged("OptionalerSchalter");
                    NotifyPropertyChangedFinished("OptionalerSchalter");
                }
            }
        }

        /// <summary>
        /// Schalter
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("TestObjektDO_Schalter", -1, false, true, false, false, false, -1, true)]
        public bool Schalter
        {
            get { return m_Schalter; }
            set
            {
                bool notify = false;

                if (value != m_Schalter)
                {
                    m_Schalter = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Schalter");

                if (notify)
                {
                    NotifyPropertyChanged("Schalter");
                    NotifyPropertyChangedFinished("Schalter");
                }
            }
        }

        /// <summary>
        /// X-Koordinate
        /// </summary>
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("TestObjektDO_X_Koordinate", 4, false, true, false, false, false, -1, true)]
        public double X_Koordinate
        {
            get { return m_X_Koordinate; }
            set
            {
                bool notify = false;
                // Four decimals: 12.345678 is stored as 12.3457. Y_Koordinate rounds the same way.
                value = Math.Round(value, 4);
                if (value != m_X_Koordinate)
                {
                    m_X_Koordinate = Math.Round(value, 4);
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("X_Koordinate");

                if (notify)
                {
                    NotifyPropertyChanged("X_Koordinate");
                    NotifyPropertyChangedFinished("X_Koordinate");
                }
            }
        }

        /// <summary>
        /// Y-Koordinate
        /// </summary>
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("TestObjektDO_Y_Koordinate", 4, false, true, false, false, false, -1, true)]
        public double Y_Koordinate
        {
            get { return m_Y_Koordinate; }
            set
            {
                bool notify = false;
                value = Math.Round(value, 4);
                if (value != m_Y_Koordinate)
                {
                    m_Y_Koordinate = Math.Round(value, 4);
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Y_Koordinate");

                if (notify)
                {
                    NotifyPropertyChanged("Y_Koordinate");
                    NotifyPropertyChangedFinished("Y_Koordinate");
                }
            }
        }
        #endregion
        #region Ergebnisausgabe
        /// <summary>
        /// Ergebnisdatenausgabe
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                // No result output, so the matching ExecuteDbCommandResult is empty.
                return false;
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }
        #endregion
        #region Modellausgabe

        /// <summary>
        /// Modellausgabe
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                // No model output either, and ExecuteDbCommandStamm is empty.
                return false;
            }
        }
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }
        #endregion
        #region Ergebnisausgabe

        /// <summary>
        /// Resultat-Tabellenname
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                // Empty table name, in line with ResultOutput being false.
                return string.Empty;
            }
        }

        #endregion
        #region Validierung

        public override bool Validate()
        {
            // &= runs both rules even after an earlier failure, so each rule is always evaluated.
            // The result is true only if the base check and both rules pass.
            bool success = base.Validate();
            success &= ruleTestObjektPropertyString1.IsValid(this);
            success &= ruleTestObjektPropertyDouble1.IsValid(this);
            return success;
        }

        #endregion
        #region Konstruktor
        /// <summary>
        /// Statischer Konstruktor
        /// </summary>
        static TestObjektDO()
        {
            {
                // The delegate uses the field it is about to be stored in. This works because it
                // only runs later, during validation.
                Func<TestObjektDO, ValidateResult> DoValidate = delegate(TestObjektDO entity)
                {
                    return ruleTestObjektPropertyString1.Validate(entity, entity.PropertyString1);
                };
                // PropertyString1 length check with limit 3, reported as an error.
                CheckElement[] checkelemente = { new CheckLength()
										{
											Laenge = 3,
                                            Typ = ValidationType.Error
                                        }
							    };
                ruleTestObjektPropertyString1 = new ValidationRule<TestObjektDO>(DoValidate, checkelemente, "ruleTestObjektPropertyString1".GetHashCode(), "PropertyString1");
            }

            {
                Func<TestObjektDO, ValidateResult> DoValidate = delegate(TestObjektDO entity)
                {
                    return ruleTestObjektPropertyDouble1.Validate(entity, entity.PropertyDouble1);
                };
                // PropertyDouble1 must not fall below 1, with 1 itself allowed. A violation is
                // reported as an error, not a warning.
                CheckElement[] checkelemente = { new CheckDouble()
										{
											Lower = 1,
                                            IncludeBoundaries = true,
                                            Typ = ValidationType.Error
                                        }
							    };
                ruleTestObjektPropertyDouble1 = new ValidationRule<TestObjektDO>(DoValidate, checkelemente, "ruleTestObjektPropertyDouble1".GetHashCode(), "PropertyDouble1");
            }

        }
        #endregion
    }

}
