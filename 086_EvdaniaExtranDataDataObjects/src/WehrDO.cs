/*
 * Holds the attributes of a weir on a profiled edge and keeps them consistent across editing,
 * validation, storage and serialization. The attributes are type, crest height, overflow
 * coefficients, initial position, travel speed, a movable flag and crest length. Each setter
 * compares the new value with the stored one, marks the object modified and raises
 * started/changed/finished notifications only on a real change, and runs its static validation
 * rule on every assignment. Copy2Old snapshots the fields and CopyFromOld writes them back through
 * the setters. ExecuteDbCommand picks either a result or a model parameter set, and the HEC
 * methods copy values to and from a WehrHec object. Checks compare the crest height and initial
 * position with the sole, ground and cover heights of the nodes referenced upstream and
 * downstream. SetzWerte derives sole heights and the profile type before export and after
 * reference checks.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.Linq;
using NetTopologySuite.Geometries;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Extran;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Gis.Base;


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Wehr-Datenobjekt-Klasse
    /// </summary>
    [HEConnect(true)]
    [Serializable]
    [Description("")]
    [ResultOutput("Wehr", true)]
    [DBModel("Wehr", true)]
    public class WehrDO : KanteProfilDO, IWehr
    {
        #region Class Member

        #region Member of Property:  Typ

        /// <summary>
        /// Backing field of Typ. The matching ...Old field, here and for every property below that
        /// has one, holds the snapshot taken by Copy2Old that CopyFromOld writes back through the
        /// setter.
        /// </summary>
        protected EWehr m_Typ;
        protected EWehr m_TypOld;

        /// <summary>
        /// Wehrtyp
        /// </summary>
        [ResultOutput("EWehr")]
        [DBModel("EWehr")]
        [Description("Wehrtyp")]
        [EvdaniaMetaData("WehrDO_Typ", -1, false, true, false, false, false, -1, true)]
        public EWehr Typ
        {
            get { return m_Typ; }
            set
            {
                // Tracks whether the stored value really changed. Assigning the value already held
                // then neither marks the object modified nor raises notifications, although the
                // validation rule below still runs on every assignment.
                bool hasChanged = false;
                if (value != m_Typ)
                {
                    SetModified();
                    m_Typ = value;
                    hasChanged = true;
                }
                // The started notification is raised after the field already holds the new value
                // and before the rule runs, so listeners see the new value. Changed and finished
                // follow only after the rule check.
                if (hasChanged) NotifyPropertyChangedStarted("Typ");
                // The returned bool is not used here. The setter never rejects a value, so an
                // invalid type is stored anyway; Validate calls the same rule again to collect the
                // overall result.
                ruleWehrTyp.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Typ"); NotifyPropertyChangedFinished("Typ"); }
            }
        }

        /// <summary>
        /// Fester Validierungsregel Typ, der bei jeder Änderung von Typ ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrTyp = new ValidationRule<WehrDO>
                                                            (
                                                                (entity) => ruleWehrTyp.Validate(entity, entity.Typ),
                                                                new CheckElement[]
                                                                {
                                                                    new CheckCondition<WehrDO>
                                                                    {
                                                                        // Error entry that fails whenever CheckTypEnum
                                                                        // returns false, so only Querwehr and APWEHR pass.
                                                                        // The rule reads the current Typ of the entity it is
                                                                        // given and is identified by the hash of its own
                                                                        // name together with the property name.
                                                                        Typ = ValidationType.Error,
                                                                        Category = "Extran",
                                                                        Condition = (Me) => (Me.CheckTypEnum()),
                                                                        Message = GetResourceString("WehrDO_Typ_ConditionValidator1")
                                                                    }
                                                                },
                                                                "ruleWehrTyp".GetHashCode(), nameof(Typ)
                                                            );

        #endregion

        #region Member of Property:  Schwellenhoehe

        /// <summary>
        /// Crest height, kept rounded to three decimals by its setter.
        /// </summary>
        protected double m_Schwellenhoehe;
        protected double m_SchwellenhoeheOld;

        /// <summary>
        /// aktuelle Schwellenhoehe des Wehres
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("aktuelle Schwellenhöhe des Wehres")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("WehrDO_Schwellenhoehe", 3, false, true, false, false, false, -1, true)]
        public double Schwellenhoehe
        {
            get { return m_Schwellenhoehe; }
            set
            {
                bool hasChanged = false;
                // Rounding before the comparison makes values that differ only beyond the third
                // decimal count as equal. With 2.123 stored, assigning 2.1231 rounds to 2.123, so
                // nothing is modified and no notification fires.
                value = Math.Round(value, 3);
                if (value != m_Schwellenhoehe)
                {
                    SetModified();
                    // The value is already rounded at this point, so the second Math.Round returns
                    // it unchanged.
                    m_Schwellenhoehe = Math.Round(value, 3);
                    hasChanged = true;

                }
                if (hasChanged) NotifyPropertyChangedStarted("Schwellenhoehe");
                // Runs all four crest-height checks on every assignment. The combined
                // crest-plus-opening check in ruleWehrSchwellenhoehe_1 is not run here; only
                // Validate and ValidateClass evaluate it.
                ruleWehrSchwellenhoehe.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Schwellenhoehe"); NotifyPropertyChangedFinished("Schwellenhoehe"); }
            }
        }

        /// <summary>
        /// Fester Validierungsregel Schwellenhoehe, der bei jeder Änderung von Schwellenhoehe ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrSchwellenhoehe = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrSchwellenhoehe.Validate(entity, entity.Schwellenhoehe),
            new CheckElement[]
            {
                new CheckCondition<WehrDO>
                {
                    // The first three entries are errors: the crest must not lie below the
                    // upstream sole, must not lie below the downstream sole, and must stay below
                    // the lower cover height. The fourth entry is only a warning, raised when the
                    // crest lies less than 0.1 below that cover height.
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckSchwellenHoehe()),
                    Message = GetResourceString("WehrDO_Schwellenhoehe_ConditionValidator1")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckSchwellenHoeheSohleUnten()),
                    Message = GetResourceString("WehrDO_Schwellenhoehe_ConditionValidator2")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckSchwellenHoeheGOKError()),
                    Message = GetResourceString("WehrDO_Schwellenhoehe_ConditionValidator3")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Warning,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckSchwellenHoeheGOKWarning()),
                    Message = GetResourceString("WehrDO_Schwellenhoehe_ConditionValidator4")
                }
            },
            "ruleWehrSchwellenhoehe".GetHashCode(), nameof(Schwellenhoehe)
        );

        #endregion

        #region Member of Property:  Ueberfallbeiwert

        /// <summary>
        /// Overflow coefficient, rounded to three decimals like the crest height.
        /// </summary>
        protected double m_Ueberfallbeiwert;
        protected double m_UeberfallbeiwertOld;

        /// <summary>
        /// Überfallbeiwert
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Überfallbeiwert")]
        [EvdaniaMetaData("WehrDO_Ueberfallbeiwert", 3, false, true, false, false, false, -1, true)]
        public double Ueberfallbeiwert
        {
            get { return m_Ueberfallbeiwert; }
            set
            {
                bool hasChanged = false;
                value = Math.Round(value, 3);
                if (value != m_Ueberfallbeiwert)
                {
                    SetModified();
                    m_Ueberfallbeiwert = Math.Round(value, 3);
                    hasChanged = true;

                }
                if (hasChanged) NotifyPropertyChangedStarted("Ueberfallbeiwert");
                // The rule accepts the range (0, 1]. A value of 0 fails the lower check because
                // its boundary is excluded, and 1 passes the upper check because its boundary is
                // included. Example: 0.6 passes, 1.2 fails.
                ruleWehrUeberfallbeiwert.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Ueberfallbeiwert"); NotifyPropertyChangedFinished("Ueberfallbeiwert"); }
            }
        }

        /// <summary>
        /// Fester Validierungsregel Ueberfallbeiwert, der bei jeder Änderung von Ueberfallbeiwert ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrUeberfallbeiwert = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrUeberfallbeiwert.Validate(entity, entity.Ueberfallbeiwert),
            new CheckElement[]
            {
                new CheckDouble { Lower = 0d, IncludeBoundaries = false, Typ = ValidationType.Error, Category = "Extran"},
                new CheckDouble { Upper = 1d, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran"}
            },
            "ruleWehrUeberfallbeiwert".GetHashCode(), nameof(Ueberfallbeiwert)
        );

        #endregion

        #region Member of Property:  Rueckschlagklappe

        /// <summary>
        /// Backflow flap flag. It has no validation rule, and it is written only by the model
        /// parameter set, not by the result set.
        /// </summary>
        protected bool m_Rueckschlagklappe;
        protected bool m_RueckschlagklappeOld;

        /// <summary>
        /// Rückschlagklappe
        /// </summary>
        [DBModel("bool")]
        [Description("Rückschlagklappe")]
        [EvdaniaMetaData("WehrDO_Rueckschlagklappe", -1, false, true, false, false, false, -1, true)]
        public bool Rueckschlagklappe
        {
            get { return m_Rueckschlagklappe; }
            set
            {
                bool hasChanged = false;
                if (value != m_Rueckschlagklappe)
                {
                    SetModified();
                    m_Rueckschlagklappe = value;
                    hasChanged = true;

                }
                // Without a rule, this setter only notifies, and only when the flag actually
                // flipped.
                if (hasChanged) NotifyPropertyChangedStarted("Rueckschlagklappe");
                if (hasChanged) { NotifyPropertyChanged("Rueckschlagklappe"); NotifyPropertyChangedFinished("Rueckschlagklappe"); }
            }
        }

        #endregion

        #region Member of Property:  EndContraction

        /// <summary>
        /// Nullable value that is stored without rounding. It is written only by the model
        /// parameter set and is not transferred to or from the HEC object.
        /// </summary>
        protected double? m_EndCon;
        protected double? m_EndConOld;

        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("WehrDO_EndCon", -1, true, false, false, false, false, -1, false)]
        public double? EndCon
        {
            get { return m_EndCon; }
            set
            {
                bool hasChanged = false;
                // Lifted comparison on nullables: null and 0 count as different, and two nulls
                // count as equal, so setting null over null changes nothing.
                if (value != m_EndCon)
                {
                    SetModified();
                    m_EndCon = value;
                    hasChanged = true;

                }
                if (hasChanged) NotifyPropertyChangedStarted("EndCon");
                if (hasChanged) { NotifyPropertyChanged("EndCon"); NotifyPropertyChangedFinished("EndCon"); }
            }
        }

        #endregion

        #region Member of Property:  SeitenUeberfallbeiwert

        /// <summary>
        /// Side-weir overflow coefficient. It is nullable and stored without rounding, unlike the
        /// main coefficient.
        /// </summary>
        protected double? m_SeitenUeberfallbeiwert;
        protected double? m_SeitenUeberfallbeiwertOld;
        
        /// <summary>
        /// Überfallbeiwert für ein Seitenwehr
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Überfallbeiwert für ein Seitenwehr")]
        [EvdaniaMetaData("WehrDO_SeitenUeberfallbeiwert", -1, true, false, false, false, false, -1, true)]
        public double? SeitenUeberfallbeiwert
        {
            get { return m_SeitenUeberfallbeiwert; }
            set
            {
                bool hasChanged = false;
                if (value != m_SeitenUeberfallbeiwert)
                {
                    SetModified();
                    m_SeitenUeberfallbeiwert = value;
                    hasChanged = true;
                }
                if (hasChanged) NotifyPropertyChangedStarted("SeitenUeberfallbeiwert");
                // Checked against the same (0, 1] bounds as the main overflow coefficient.
                ruleWehrSeitenUeberfallbeiwert.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("SeitenUeberfallbeiwert"); NotifyPropertyChangedFinished("SeitenUeberfallbeiwert"); }
            }

        }

        /// <summary>
        /// Fester Validierungsregel SeitenUeberfallbeiwert, der bei jeder Änderung von SeitenUeberfallbeiwert ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrSeitenUeberfallbeiwert = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrSeitenUeberfallbeiwert.Validate(entity, entity.SeitenUeberfallbeiwert),
            new CheckElement[]
            {
                new CheckDouble { Lower = 0d, IncludeBoundaries = false, Typ = ValidationType.Error, Category = "Extran"},
                new CheckDouble { Upper = 1d, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran"}
            },
            "ruleWehrSeitenUeberfallbeiwert".GetHashCode(), nameof(SeitenUeberfallbeiwert)
        );

        #endregion

        #region Member of Property:  Anfangsstellung

        /// <summary>
        /// Initial position of the movable crest, nullable and rounded to three decimals when
        /// present.
        /// </summary>
        protected double? m_Anfangsstellung;
        protected double? m_AnfangsstellungOld;

        /// <summary>
        /// Anfangsstellung der Wehrschwelle
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Anfangsstellung der Wehrschwelle")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("WehrDO_Anfangsstellung", 3, true, true, false, false, false, -1, true)]
        public double? Anfangsstellung
        {
            get { return m_Anfangsstellung; }
            set
            {
                bool hasChanged = false;
                // Only a non-null value is rounded. A null is compared and stored as null, which
                // clears the initial position.
                if (value != null)
                    value = Math.Round(value.Value, 3);
                if (value != m_Anfangsstellung)
                {
                    SetModified();
                    if (value == null)
                        m_Anfangsstellung = value;
                    else
                        m_Anfangsstellung = Math.Round(value.Value, 3);
                    hasChanged = true;
                }
                if (hasChanged) NotifyPropertyChangedStarted("Anfangsstellung");
                // The property rule checks only CheckAnfangsstellung. The check against crest
                // height plus opening width runs only through ruleWehr.
                ruleWehrAnfangsstellung.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Anfangsstellung"); NotifyPropertyChangedFinished("Anfangsstellung"); }
            }

        }

        /// <summary>
        /// Fester Validierungsregel Anfangsstellung, der bei jeder Änderung von Anfangsstellung ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrAnfangsstellung = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrAnfangsstellung.Validate(entity, entity.Anfangsstellung),
            new CheckElement[]
            {
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckAnfangsstellung()),
                    Message = GetResourceString("WehrDO_Anfangsstellung_ConditionValidator1")
                }
            },
            "ruleWehrAnfangsstellung".GetHashCode(), nameof(Anfangsstellung)
        );

        #endregion

        #region Member of Property: Verfahrgeschwindigkeit

        /// <summary>
        /// Travel speed. It is nullable and not rounded.
        /// </summary>
        protected double? m_Verfahrgeschwindigkeit;
        protected double? m_VerfahrgeschwindigkeitOld;

        /// <summary>
        /// Verfahrgeschwindigkeit
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verfahrgeschwindigkeit")]
        [Unit("m_s", "m/s", "Meter pro Sekunde")]
        [EvdaniaMetaData("WehrDO_Verfahrgeschwindigkeit", -1, true, true, false, false, false, -1, true)]
        public double? Verfahrgeschwindigkeit
        {
            get { return m_Verfahrgeschwindigkeit; }
            set
            {
                bool hasChanged = false;
                if (value != m_Verfahrgeschwindigkeit)
                {
                    SetModified();
                    m_Verfahrgeschwindigkeit = value;
                    hasChanged = true;

                }
                if (hasChanged) NotifyPropertyChangedStarted("Verfahrgeschwindigkeit");
                // The rule has only a lower bound with the boundary included: 0 passes, and any
                // negative speed fails.
                ruleWehrVerfahrgeschwindigkeit.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Verfahrgeschwindigkeit"); NotifyPropertyChangedFinished("Verfahrgeschwindigkeit"); }
            }

        }

        /// <summary>
        /// Fester Validierungsregel Verfahrgeschwindigkeit, der bei jeder Änderung von Verfahrgeschwindigkeit ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrVerfahrgeschwindigkeit = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrVerfahrgeschwindigkeit.Validate(entity, entity.Verfahrgeschwindigkeit),
            new CheckElement[]
            {
                new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran"}
             },
            "ruleWehrVerfahrgeschwindigkeit".GetHashCode(), nameof(Verfahrgeschwindigkeit)
        );

        #endregion

        #region Member of Property: Verfahrbar

        /// <summary>
        /// Movable flag. It has no rule of its own, but CheckAnfangsstellung, CheckAnfangsstellung2
        /// and CheckVerfahrbarMessdatensteuer branch on it. Changing it therefore changes the class
        /// validation results, even though this setter runs none of them.
        /// </summary>
        protected bool m_Verfahrbar;
        protected bool m_VerfahrbarOld;

        /// <summary>
        /// Gibt an, ob das Wehr verfahrbar ist
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Gibt an, ob das Wehr verfahrbar ist")]
        [EvdaniaMetaData("WehrDO_Verfahrbar", -1, false, true, false, false, false, -1, true)]
        public bool Verfahrbar
        {
            get { return m_Verfahrbar; }
            set
            {
                bool hasChanged = false;
                if (value != m_Verfahrbar)
                {
                    SetModified();
                    m_Verfahrbar = value;
                    hasChanged = true;
                }
                if (hasChanged) NotifyPropertyChangedStarted("Verfahrbar");
                if (hasChanged) { NotifyPropertyChanged("Verfahrbar"); NotifyPropertyChangedFinished("Verfahrbar"); }
            }

        }

        #endregion

        #region Member of Property: Schwellenlaenge

        /// <summary>
        /// Crest length. It has no ...Old field, so Copy2Old and CopyFromOld do not cover it, and
        /// neither database parameter set writes it. It travels through the HEC object and is
        /// mirrored with Geometrie2 in InternalPropertyChanged.
        /// </summary>
        protected double m_Schwellenlaenge;

        /// <summary>
        /// Schwellenlänge (Breite der Rechtecköffnung)
        /// </summary>
        [Description("Schwellenlänge (Breite der Rechtecköffnung)")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("WehrDO_Schwellenlaenge", 3, false, true, false, false, false, -1, false)]
        public double Schwellenlaenge
        {
            get { return m_Schwellenlaenge; }
            set
            {
                bool hasChanged = false;
                value = Math.Round(value, 3);
                if (value != m_Schwellenlaenge)
                {
                    m_Schwellenlaenge = Math.Round(value, 3);
                    hasChanged = true;
                }
                if (hasChanged) NotifyPropertyChangedStarted("Schwellenlaenge");
                // The lower boundary is excluded, so a crest length of 0 fails along with negative
                // values.
                ruleWehrSchwellenlaenge.IsValid(this);
                if (hasChanged) { NotifyPropertyChanged("Schwellenlaenge"); NotifyPropertyChangedFinished("Schwellenlaenge"); }
            }

        }

        /// <summary>
        /// Fester Validierungsregel Schwellenlaenge, der bei jeder Änderung von Schwellenlaenge ausgelöst wird
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrSchwellenlaenge = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrSchwellenlaenge.Validate(entity, entity.Schwellenlaenge),
            new CheckElement[]
            {
                new CheckDouble { Lower = 0d, IncludeBoundaries = false, Typ = ValidationType.Error, Category = "Extran"}
            },
            "ruleWehrSchwellenlaenge".GetHashCode(), nameof(Schwellenlaenge)
        );

        #endregion

        #region Member of Class Validation

        /// <summary>
        /// Klassenvalidierungsregel des Wehres
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehr = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehr.Validate(entity, entity.Name),
            new CheckElement[]
            {
                new CheckCondition<WehrDO>
                {
                    // Class-level rule. It is evaluated against Name, but its conditions inspect
                    // the whole object, and the empty property name at its end separates it from
                    // the property rules. It reuses CheckAnfangsstellung and adds the crest-range
                    // check as errors; the two control checks are reported only as information.
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckAnfangsstellung()),
                    Message = GetResourceString("WehrDO_CV_ConditionClassValidator1")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Error,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckAnfangsstellung2()),
                    Message = GetResourceString("WehrDO_CV_ConditionClassValidator2")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Information,
                    Category = "EXTRAN",
                    Condition = (Me) => (Me.CheckSteuerungMessdaten()),
                    Message = GetResourceString("WehrDO_CV_ConditionClassValidator3")
                },
                new CheckCondition<WehrDO>
                {
                    Typ = ValidationType.Information,
                    Category = "EXTRAN",
                    Condition = (Me) => (Me.CheckVerfahrbarMessdatensteuer()),
                    Message = GetResourceString("WehrDO_CV_ConditionClassValidator4")
                }
            },
            "ruleWehr".GetHashCode(), ""
        );

        /// <summary>
        /// Klassenvalidierungsregel der Schwellenhöhe zusammen mit der Öffnungsweite
        /// </summary>
        public static ValidationRule<WehrDO> ruleWehrSchwellenhoehe_1 = new ValidationRule<WehrDO>
        (
            (entity) => ruleWehrSchwellenhoehe_1.Validate(entity, entity.Name),
            new CheckElement[]
            {
                new CheckCondition<WehrDO>
                {
                    // Reported under the Schwellenhoehe property name, yet it runs only from
                    // Validate and ValidateClass, because the crest-height setter does not call
                    // this rule.
                    Typ = ValidationType.Warning,
                    Category = "Extran",
                    Condition = (Me) => (Me.CheckSchwellenHoehePlusOeffnungsweite()),
                    Message = GetResourceString("WehrDO_Schwellenhoehe_ConditionValidator5")
                }
            },
            "ruleWehrSchwellenhoehe_1".GetHashCode(), nameof(Schwellenhoehe)
        );

        #endregion

        #endregion

        #region Overrides of Properties and Methods

		public override int GetHelpId()
		{
			// This object type returns no specific help id.
			return 0;
		}

		#region Member Variables

		/// <summary>
		/// ResultDB: Gibt an ob neues oder geändertes Objekt in die ResultDB geschrieben werden soll
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
				// Objects of this class are always written to the result database.
				return true;
			}
		}

		/// <summary>
		/// ResultDB: Der Tabellenname
		/// </summary>
		/// <returns>Tabellenname</returns>
		protected override string ResultTable
		{
			get
			{
				// Table name used for result-database rows of this class.
				return "Wehr";
			}
		}

		/// <summary>
		/// ResultDB: Methode zum Setzen der Command-Parameter und Ausführen des Befehls
		/// </summary>
		/// <param name="command">DB-Command</param>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// The result set differs from the model set: it adds DurchflussTrocken and omits
			// Rueckschlagklappe, EndCon, Material and the three color fields. Every parameter
			// except @Original_Id is looked up directly by name, so the command must define it.
			command.Parameters["@Typ"].Value = this.Typ;
			command.Parameters["@Schwellenhoehe"].Value = this.Schwellenhoehe;
			command.Parameters["@Ueberfallbeiwert"].Value = this.Ueberfallbeiwert;
			command.Parameters["@SeitenUeberfallbeiwert"].Value = this.SeitenUeberfallbeiwert;
			command.Parameters["@Anfangsstellung"].Value = this.Anfangsstellung;
      command.Parameters["@Verfahrgeschwindigkeit"].Value = this.Verfahrgeschwindigkeit;
      command.Parameters["@Verfahrbar"].Value = this.Verfahrbar;
			command.Parameters["@Profiltyp"].Value = this.Profiltyp;
			command.Parameters["@Sonderprofilbezeichnung"].Value = this.Sonderprofilbezeichnung;
			// A reference is stored as the Id of the referenced object, or as DBNull when none is
			// set. The plain name value is written separately just before it.
			if (SonderprofilbezeichnungRef != null)
				command.Parameters["@SonderprofilbezeichnungRef"].Value = this.SonderprofilbezeichnungRef.Id;
			else
				command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
			command.Parameters["@Geometrie1"].Value = this.Geometrie1;
      command.Parameters["@Geometrie2"].Value = this.Geometrie2;
			command.Parameters["@Geometrie3"].Value = this.Geometrie3;
			command.Parameters["@Geometrie4"].Value = this.Geometrie4;
			command.Parameters["@SohlhoeheUnten"].Value = this.SohlhoeheUnten;
			command.Parameters["@SohlhoeheOben"].Value = this.SohlhoeheOben;
			command.Parameters["@SchachtOben"].Value = this.SchachtOben;
			if (SchachtObenRef != null)
				command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id;
			else
				command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
			command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
			if (SchachtUntenRef != null)
				command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id;
			else
				command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
			command.Parameters["@DurchflussTrocken"].Value = this.DurchflussTrocken;
			command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
			command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
			command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
			command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
			command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
			command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
			command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
			// The geometry is written as a binary blob produced by BLOBConverter.
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// The timestamp is converted by EvdaniaDateTimeConverter, which receives the command
			// along with the value.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // Filled only when the command defines this parameter, so the same method serves commands
      // with and without that key.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
			// Execute the command
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// ModelDB: Gibt an ob neues oder geändertes Objekt in die ModelDB geschrieben werden soll
		/// </summary>
		protected override bool ModelOutput
		{
			get
			{
				// Objects of this class are always written to the model database.
				return true;
			}
		}

		/// <summary>
		/// ModelDB: Methode zum Setzen der Command-Parameter und Ausführen des Befehls
		/// </summary>
		/// <param name="command">DB-Command</param>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			// The model set also writes Rueckschlagklappe, EndCon, Material and the color fields,
			// which the result set leaves out.
			command.Parameters["@Typ"].Value = this.Typ;
			command.Parameters["@Schwellenhoehe"].Value = this.Schwellenhoehe;
			command.Parameters["@Ueberfallbeiwert"].Value = this.Ueberfallbeiwert;
			command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
			command.Parameters["@EndCon"].Value = this.EndCon;
			command.Parameters["@SeitenUeberfallbeiwert"].Value = this.SeitenUeberfallbeiwert;
			command.Parameters["@Anfangsstellung"].Value = this.Anfangsstellung;
      command.Parameters["@Verfahrgeschwindigkeit"].Value = this.Verfahrgeschwindigkeit;
      command.Parameters["@Verfahrbar"].Value = this.Verfahrbar;
			command.Parameters["@Profiltyp"].Value = this.Profiltyp;
			command.Parameters["@Sonderprofilbezeichnung"].Value = this.Sonderprofilbezeichnung;
			if (SonderprofilbezeichnungRef != null)
				command.Parameters["@SonderprofilbezeichnungRef"].Value = this.SonderprofilbezeichnungRef.Id;
			else
				command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
			command.Parameters["@Geometrie1"].Value = this.Geometrie1;
      command.Parameters["@Geometrie2"].Value = this.Geometrie2;
			command.Parameters["@Geometrie3"].Value = this.Geometrie3;
			command.Parameters["@Geometrie4"].Value = this.Geometrie4;
			command.Parameters["@SohlhoeheUnten"].Value = this.SohlhoeheUnten;
			command.Parameters["@SohlhoeheOben"].Value = this.SohlhoeheOben;
			command.Parameters["@SchachtOben"].Value = this.SchachtOben;
			if (SchachtObenRef != null)
				command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id;
			else
				command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
			command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
			if (SchachtUntenRef != null)
				command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id;
			else
				command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
			command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
			command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
			command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
			command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
			// Material is written only in the model set.
			command.Parameters["@Material"].Value = this.Material;
			command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
			command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
			command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
			// Display color data appears only in the model set.
			command.Parameters["@Color"].Value = this.Color;
			command.Parameters["@ColorIndex"].Value = this.ColorIndex;
			command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
			// Execute the command
			command.ExecuteNonQuery();
		}
		#endregion

		#region Methods to undo unsaved changes


		/// <summary>
		/// Überschriebene Methode zum Kopieren der Werte die zum aktuellen Zeitpunkt existieren.
		/// Diese Werte können im Fehlerfall jederzeit mit CopyFromOld() restauriert werden
		/// </summary>
		protected override void Copy2Old()
		{
			// Copies the fields directly, without setters, so taking the snapshot raises no
			// notifications and runs no rules. Base-class fields are included; Schwellenlaenge,
			// Id, LastModified and the reference objects are not.
			this.m_TypOld = this.m_Typ;
			this.m_SchwellenhoeheOld = this.m_Schwellenhoehe;
			this.m_UeberfallbeiwertOld = this.m_Ueberfallbeiwert;
			this.m_RueckschlagklappeOld = this.m_Rueckschlagklappe;
			this.m_EndConOld = this.m_EndCon;
			this.m_SeitenUeberfallbeiwertOld = this.m_SeitenUeberfallbeiwert;
			this.m_AnfangsstellungOld = this.m_Anfangsstellung;
      this.m_VerfahrgeschwindigkeitOld = this.m_Verfahrgeschwindigkeit;
      this.m_VerfahrbarOld = this.m_Verfahrbar;
			this.m_ProfiltypOld = this.m_Profiltyp;
			this.m_SonderprofilbezeichnungOld = this.m_Sonderprofilbezeichnung;
			this.m_Geometrie1Old = this.m_Geometrie1;
			this.m_Geometrie2Old = this.m_Geometrie2;
			this.m_Geometrie3Old = this.m_Geometrie3;
			this.m_Geometrie4Old = this.m_Geometrie4;
			this.m_SohlhoeheUntenOld = this.m_SohlhoeheUnten;
			this.m_SohlhoeheObenOld = this.m_SohlhoeheOben;
			this.m_SchachtObenOld = this.m_SchachtOben;
			this.m_SchachtUntenOld = this.m_SchachtUnten;
			this.m_EreignisbilanzierungOld = this.m_Ereignisbilanzierung;
			this.m_EreignisGrenzwertEndeOld = this.m_EreignisGrenzwertEnde;
			this.m_EreignisGrenzwertAnfangOld = this.m_EreignisGrenzwertAnfang;
			this.m_EreignisTrenndauerOld = this.m_EreignisTrenndauer;
			this.m_MaterialOld = this.m_Material;
			this.m_EreignisIndividuellOld = this.m_EreignisIndividuell;
			this.m_Zusatztext1Old = this.m_Zusatztext1;
			this.m_Zusatztext2Old = this.m_Zusatztext2;
			this.m_GeometryOld = this.m_Geometry;
			this.m_PlanungsstatusOld = this.m_Planungsstatus;
			this.m_ColorOld = this.m_Color;
			this.m_ColorIndexOld = this.m_ColorIndex;
			this.m_ColorLayerNameOld = this.m_ColorLayerName;
			this.m_NameOld = this.m_Name;
			this.m_KommentarOld = this.m_Kommentar;
		}
		/// <summary>
		/// Überschriebene Methode zum Zurücksetzen der Werte zum Zeitpunkt vor dem letzten Aufruf von Copy2Old
		/// </summary>
		protected override void CopyFromOld()
		{
			// Restores through the setters, so each value that differs from the current one is
			// rounded, marks the object modified, raises notifications and reruns its property
			// rule, in the order listed here.
			this.Typ = this.m_TypOld;
			this.Schwellenhoehe = this.m_SchwellenhoeheOld;
			this.Ueberfallbeiwert = this.m_UeberfallbeiwertOld;
			this.Rueckschlagklappe = this.m_RueckschlagklappeOld;
			this.EndCon = this.m_EndConOld;
			this.SeitenUeberfallbeiwert = this.m_SeitenUeberfallbeiwertOld;
			this.Anfangsstellung = this.m_AnfangsstellungOld;
      this.Verfahrgeschwindigkeit = this.m_VerfahrgeschwindigkeitOld;
      this.Verfahrbar = this.m_VerfahrbarOld;
			this.Profiltyp = this.m_ProfiltypOld;
			this.Sonderprofilbezeichnung = this.m_SonderprofilbezeichnungOld;
			this.Geometrie1 = this.m_Geometrie1Old;
			this.Geometrie2 = this.m_Geometrie2Old;
			this.Geometrie3 = this.m_Geometrie3Old;
			this.Geometrie4 = this.m_Geometrie4Old;
			this.SohlhoeheUnten = this.m_SohlhoeheUntenOld;
			this.SohlhoeheOben = this.m_SohlhoeheObenOld;
			this.SchachtOben = this.m_SchachtObenOld;
			this.SchachtUnten = this.m_SchachtUntenOld;
			this.Ereignisbilanzierung = this.m_EreignisbilanzierungOld;
			this.EreignisGrenzwertEnde = this.m_EreignisGrenzwertEndeOld;
			this.EreignisGrenzwertAnfang = this.m_EreignisGrenzwertAnfangOld;
			this.EreignisTrenndauer = this.m_EreignisTrenndauerOld;
			this.Material = this.m_MaterialOld;
			this.EreignisIndividuell = this.m_EreignisIndividuellOld;
			this.Zusatztext1 = this.m_Zusatztext1Old;
			this.Zusatztext2 = this.m_Zusatztext2Old;
			// Geometry is restored from the snapshot together with the attribute values.
			this.Geometry = this.m_GeometryOld;
			this.Planungsstatus = this.m_PlanungsstatusOld;
			this.Color = this.m_ColorOld;
			this.ColorIndex = this.m_ColorIndexOld;
			this.ColorLayerName = this.m_ColorLayerNameOld;
			this.Name = this.m_NameOld;
			this.Kommentar = this.m_KommentarOld;
		}
		#endregion

		#region Export db command

		/// <summary>
		/// Überschriebene Methode zum Setzen der Command-Parameter. Je nach Attributtyp wird
		/// der Befehl für die ResultDB oder die ModelDB ausgeführt
		/// </summary>
		/// <param name="command">DB-Command</param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// The generic argument selects the target: ResultOutputAttribute sends the command to
			// the result set, and any other type falls through to the model set.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}

			ExecuteDbCommandStamm(command);
		}
		#endregion

		#region Validations

		/// <summary>
		/// Führt alle Validierungen eines Objektes durch.
		/// </summary>
		/// <returns>true wenn die Daten valide waren, false bei Fehler</returns>
		public override bool Validate()
		{
			// The base rules run first.
			bool ok = base.Validate();

			// `&=` evaluates its right side even after a failure, so every rule runs and reports
			// on every call, while a single false keeps the result false.
			ok &= ruleWehrTyp.IsValid(this);
			ok &= ruleWehrSchwellenhoehe.IsValid(this);
			ok &= ruleWehrUeberfallbeiwert.IsValid(this);
			ok &= ruleWehrSeitenUeberfallbeiwert.IsValid(this);
			ok &= ruleWehrAnfangsstellung.IsValid(this);
			ok &= ruleWehrVerfahrgeschwindigkeit.IsValid(this);
			ok &= ruleWehrSchwellenlaenge.IsValid(this);
			ok &= ruleWehr.IsValid(this);
			ok &= ruleWehrSchwellenhoehe_1.IsValid(this);
			return ok;
		}

		/// <summary>
		/// Führt die Validierungen eines Objektes durch, die nicht von der Interface-Ansicht eines Objektes abhängt.
		/// </summary>
		/// <returns>true wenn die Daten valide waren, false bei Fehler</returns>
		public override bool ValidateClass()
		{
			// Runs only the two class-level rules, not the per-property rules, on top of the base
			// class checks.
			bool ok = base.ValidateClass();

			// As in Validate, `&=` lets both rules run even when the first one fails.
			ok &= ruleWehr.IsValid(this);
			ok &= ruleWehrSchwellenhoehe_1.IsValid(this);
			return ok;
		}
		#endregion

		#region Set/Get-Methods for HEC Object

		/// <summary>
		/// Setzt die Serialisierungsklasse WehrHec
		/// </summary>
		/// <param name="itwhhec">Serialisierungsklasse WehrHec</param>
		/// <returns>true: wenn das WehrHec-Objekt zur Klasse passt</returns>
		public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
		{
			// For any other HEC type, false is returned and no field is touched.
			if (!(itwhhec is WehrHec))
				return false;

			WehrHec wehr = (WehrHec)itwhhec;

			//Attribute von WehrHec
			Typ = wehr.Typ;
			// All assignments go through the setters, so rounding, modification marking,
			// notifications and property rules apply during the import. EndCon is not taken over.
			Schwellenhoehe = wehr.Schwellenhoehe;
			Ueberfallbeiwert = wehr.Ueberfallbeiwert;
			Rueckschlagklappe = wehr.Rueckschlagklappe;
			SeitenUeberfallbeiwert = wehr.SeitenUeberfallbeiwert;
			Anfangsstellung = wehr.Anfangsstellung;
      Verfahrgeschwindigkeit = wehr.Verfahrgeschwindigkeit;
      Verfahrbar = wehr.Verfahrbar;
      Schwellenlaenge = wehr.Schwellenlaenge;
      //Attribute von KanteProfilHec
			Profiltyp = wehr.Profiltyp;
			Sonderprofilbezeichnung = wehr.Sonderprofilbezeichnung;
			Geometrie1 = wehr.Geometrie1;
			Geometrie2 = wehr.Geometrie2;
			Geometrie3 = wehr.Geometrie3;
			Geometrie4 = wehr.Geometrie4;
			//Attribute von KanteSohleHec
			SohlhoeheUnten = wehr.SohlhoeheUnten;
			SohlhoeheOben = wehr.SohlhoeheOben;
			//Attribute von KanteHec
			SchachtOben = wehr.SchachtOben;
			SchachtUnten = wehr.SchachtUnten;
      Material = wehr.Material;
      Zusatztext1 = wehr.Zusatztext1;
      Zusatztext2 = wehr.Zusatztext2;

			//Attribute von ElementHec
			Planungsstatus = wehr.Planungsstatus;

			//Attribute von EvdaniaObjektDOHec
			Name = wehr.Name;
			// Id and LastModified are taken from the HEC object as well, so the imported object
			// keeps the identity and timestamp it was serialized with.
			Id = wehr.Id;
			Kommentar = wehr.Kommentar;
			LastModified = wehr.LastModified;
			//Interfaces
			IPunctualGeometry ipg = this as IPunctualGeometry;
			if (ipg != null)
			{
				IPunctualGeometryHec ipgHec = itwhhec as IPunctualGeometryHec;
				if (ipgHec != null)
				{
					// Only the X and Y coordinates are transferred on the point branch.
					ipg.XKoordinate = ipgHec.XKoordinate;
					ipg.YKoordinate = ipgHec.YKoordinate;
					return true;
				}
			}

			// This assignment compiles without a cast, so this class is an ILineGeometry. The line
			// branch therefore depends only on whether the HEC object is an ILineGeometryHec.
			ILineGeometry iLine = this;
			if (iLine != null)
			{
				ILineGeometryHec iLineHec = itwhhec as ILineGeometryHec;
				if (iLineHec != null)
				{
					// HECConverterLineGeometry.Set copies the line geometry from the HEC object
					// onto this object.
					HECConverterLineGeometry.Set(iLine, iLineHec);
					return true;
				}
			}

			IMultiPolygonGeometry multiPolyLine = this as IMultiPolygonGeometry;
			if (multiPolyLine != null)
			{
				IMultiPolygonGeometryHec iMultiPolyLineHec = itwhhec as IMultiPolygonGeometryHec;
				if (iMultiPolyLineHec != null)
				{
					// The multipolygon geometry is copied with the third argument set to false.
					HECConverterMultiPolygonGeometry.Set(multiPolyLine, iMultiPolyLineHec, false);
					return true;
				}
			}



			// Reached when none of the geometry interface pairs matched; the attribute values have
			// still been imported.
			return true;
		}

		/// <summary>
		/// Holt die Serialisierungsklasse WehrHec
		/// </summary>
		/// <returns>WehrHec-Objekt</returns>
		public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
		{
			// Mirrors SetFromDataObjectHecGenerated in the other direction. A fresh WehrHec
			// receives the same attributes, including Schwellenlaenge but not EndCon, and then
			// geometry through the same three branches in the same order.
			WehrHec wehr = new WehrHec(); //Hec-Serialisierungsklasse

			//Attribute von WehrHec
			wehr.Typ = this.Typ;
			wehr.Schwellenhoehe = this.Schwellenhoehe;
			wehr.Ueberfallbeiwert = this.Ueberfallbeiwert;
			wehr.Rueckschlagklappe = this.Rueckschlagklappe;
			wehr.SeitenUeberfallbeiwert = this.SeitenUeberfallbeiwert;
			wehr.Anfangsstellung = this.Anfangsstellung;
            wehr.Verfahrgeschwindigkeit = this.Verfahrgeschwindigkeit;
            wehr.Verfahrbar = this.Verfahrbar; 
            wehr.Schwellenlaenge = this.Schwellenlaenge;
            //Attribute von KanteProfilHec
			wehr.Profiltyp = this.Profiltyp;
			wehr.Sonderprofilbezeichnung = this.Sonderprofilbezeichnung;
			wehr.Geometrie1 = this.Geometrie1;
			wehr.Geometrie2 = this.Geometrie2;
			wehr.Geometrie3 = this.Geometrie3;
			wehr.Geometrie4 = this.Geometrie4;
			//Attribute von KanteSohleHec
			wehr.SohlhoeheUnten = this.SohlhoeheUnten;
			wehr.SohlhoeheOben = this.SohlhoeheOben;
			//Attribute von KanteHec
			wehr.SchachtOben = this.SchachtOben;
			wehr.SchachtUnten = this.SchachtUnten;
			wehr.Material = this.Material;
			wehr.Zusatztext1 = this.Zusatztext1;
			wehr.Zusatztext2 = this.Zusatztext2;

			//Attribute von ElementHec
			wehr.Planungsstatus = this.Planungsstatus;

			//Attribute von EvdaniaObjektDOHec
			wehr.Name = this.Name;
			wehr.Id = this.Id;
			wehr.Kommentar = this.Kommentar;
			wehr.LastModified = this.LastModified;

			//Interfaces
			IPunctualGeometry ipg = this as IPunctualGeometry;
			if (ipg != null)
			{
				IPunctualGeometryHec ipgHec = wehr as IPunctualGeometryHec;
				if (ipgHec != null)
				{
					ipgHec.XKoordinate = ipg.XKoordinate;
					ipgHec.YKoordinate = ipg.YKoordinate;
					// A point geometry was copied, so the line and multipolygon branches are
					// skipped.
					return wehr;
				}
			}

			ILineGeometry iLine = this;
			if (iLine != null)
			{
				ILineGeometryHec iLineHec = wehr as ILineGeometryHec;
				if (iLineHec != null)
				{
					// The Get counterpart of the Set call used when importing.
					HECConverterLineGeometry.Get(iLine, iLineHec);
					return wehr;
				}
			}

			IMultiPolygonGeometry multiPolyLine = this as IMultiPolygonGeometry;
			if (multiPolyLine != null)
			{
				IMultiPolygonGeometryHec iMultiPolyLineHec = wehr as IMultiPolygonGeometryHec;
				if (iMultiPolyLineHec != null)
				{
					HECConverterMultiPolygonGeometry.Get(multiPolyLine, iMultiPolyLineHec);
					return wehr;
				}
			}
			// Without matching geometry interfaces the object is still returned, carrying
			// attributes only.
			return wehr;
		}

		#endregion

		#region Properties, Methods and Validations for GIPS

		#region Member Constant

		/// <summary>
		/// Gips-Flaeche-Nummer
		/// </summary>
		public static short GIPSNO = 7;

		#endregion

		#region Methods
		/// <summary>
		/// Bestimmt den neuen Namen-Prefix für Wehr
		/// </summary>
		/// <returns>Prefix des neuen Namen für Wehr</returns>
		public static string NewNamePrefix = "W";

		/// <summary>
		/// Gips-Route-Nummer
		/// </summary>
		public override Int16 GipsNo
		{
			// Returns the shared static GIPSNO. Assigning that field elsewhere changes the value
			// for every instance.
			get { return GIPSNO; }
		}


		/// <summary>
		/// Gibt Prefix des neuen Namen abhängig vom Objekttyp
		/// </summary>
		/// <returns>'W'</returns>
		public override string GetNewNamePrefix()
		{
			// The name prefix for new weirs comes from the shared static NewNamePrefix.
			return NewNamePrefix;
		}

		/// <summary>
		/// Gibt die Einheit zurück.
		/// </summary>
		/// <param name="property">Property name</param>
		/// <returns>Einheit.</returns>
		public override string GetUnit(string property)
		{
			// Geometrie2 holds the crest length for a weir, so its unit is reported here as
			// metres. Every other property uses the unit lookup of the base class.
			if (property == "Geometrie2")
			{
				return "m";
			}
			else
			{
				return base.GetUnit(property);
			}
		}

		/// <summary>
		/// Gibt eine umgebende Erläuterung für die Eigenschaft zurück.
		/// </summary>
		/// <param name="property">Property name</param>
		/// <returns>Property description.</returns>
		public override string GetDescription(string property)
		{
			// Geometrie2 and Geometrie1 get weir-specific texts, crest length and opening width,
			// which matches GetGipsProperty reading the opening width from Geometrie1.
			if (property == "Geometrie2")
			{
				return Resources.WehrDO_Schwellenlaenge_Description;
			}
			else if (property == "Geometrie1")
			{
				return Resources.WehrDO_Oeffnungsweite_Description;
			}
			else
			{
				return base.GetDescription(property);
			}
		}
		#endregion

		#region transform Methods for global height transformation (part of the global ihwb build)

		/// <summary>
		/// Ändert die Höhenattribute des Objekts um die jeweiligen Differenzen
		/// </summary>
		/// <param name="hdiffO">Höhendifferenz Oben</param>
		/// <param name="hdiffU">Höhendifferenz Unten</param>
		public override void TransformHeigth(double hdiffO, double hdiffU)
		{
  		// Crest height and initial position sit along the weir, so they move by the mean of the
  		// upstream and downstream offsets. Example: hdiffO = 0.4 and hdiffU = 0.2 give 0.3.
  		double meanOffsetHeight = (hdiffO + hdiffU) / 2;

			// The compound assignment goes through the setter, so the shifted height is rounded to
			// three decimals and rechecked.
			Schwellenhoehe += meanOffsetHeight;
			// A null initial position stays null, because adding to a null nullable yields null.
			Anfangsstellung = Anfangsstellung + meanOffsetHeight;

			// The base class then shifts the remaining height attributes with the original
			// offsets.
			base.TransformHeigth(hdiffO, hdiffU);
		}
		#endregion

		#region Export Methods
		/// <summary>
		/// Exportfunktion für ResultDB
		/// </summary>
		/// <param name="db">DirectDatabase</param>
		public override void ExportToResultDB(DirectDatabase db)
		{
			// Derived values are refreshed first, so the row written by the base class carries the
			// current sole heights and profile type.
			SetzWerte();
			base.ExportToResultDB(db);
		}

		/// <summary>
		/// Exportfunktion für ModelDB
		/// </summary>
		/// <param name="db">DirectDatabase</param>
		public override void ExportToModelDB(DirectDatabase db)
		{
			// The model export uses the same refresh step before writing.
			SetzWerte();
			base.ExportToModelDB(db);
		}
		#endregion

		#region Validation-Methods only used as a condition for validation in the ValidationRules


		/// <summary>
		/// Prüft, ob das Wehr nicht verfahrbar ist, aber von Messdaten gesteuert wird
		/// </summary>
		/// <returns>
		/// false: der boese Fall existiert
		/// true: alles ok
		/// </returns>
		private bool CheckVerfahrbarMessdatensteuer()
		{
			// Only weirs that are not movable are checked. The references are filtered to
			// measurement-data objects, and any one of them that steers this element gives false,
			// which ruleWehr reports as information.
			if (!(Verfahrbar))
			{
				var parents = ListRefs.Where(md => md is MessdatenDO);

				foreach (MessdatenDO md in parents)
				{
					if (md.MessdatenSteuernElement)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Prüft, ob die Anfangsstellung zwischen Sohl- und Geländehöhe des oberen Schachts liegt
		/// </summary>
		/// <returns>true wenn Bedingung erfüllt, false sonst</returns>
		private bool CheckAnfangsstellung()
		{
			// Applies only to movable weirs with an upstream node. A null initial position makes
			// both lifted comparisons false, so it passes. Example: sole 100.0, ground 103.0 and
			// initial position 103.5 fail.
			if (Verfahrbar && SchachtObenRef != null)
			{
				KnotenDO schachtObenKnoten = SchachtObenRef;

				if (Anfangsstellung > schachtObenKnoten.Gelaendehoehe || Anfangsstellung < schachtObenKnoten.Sohlhoehe)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Prüft, ob die Anfangsstellung zwischen Schwellenhöhe und Schwellenhöhe plus Öffnungsweite liegt
		/// </summary>
		/// <returns>true wenn Bedingung erfüllt, false sonst</returns>
		private bool CheckAnfangsstellung2()
		{
			if (Verfahrbar)
			{
				// The initial position must lie between the crest height and the crest height plus
				// the opening width in Geometrie1. Example: crest 101.0 and opening 0.5 allow
				// 101.0 to 101.5, so 101.6 fails. A null initial position passes.
				if (Anfangsstellung < Schwellenhoehe || Anfangsstellung > Schwellenhoehe + Geometrie1)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Downstream counterpart of CheckSchwellenHoehe. Without a downstream node the check
		/// passes.
		/// </summary>
		private bool CheckSchwellenHoeheSohleUnten()
		{
			if (SchachtUntenRef != null)
			{
				KnotenDO schachtUntenKnoten = SchachtUntenRef;
				// Equal heights pass; only a crest strictly below the downstream sole fails.
				if (Schwellenhoehe < schachtUntenKnoten.Sohlhoehe)
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// Methode zum Überprüfen der Typ-Validation.
		/// </summary>
		/// <returns>Validität.</returns>
		public bool CheckTypEnum()
		{
			// Only these two enum values pass, so any other weir type is an error in ruleWehrTyp.
			return Typ == EWehr.Querwehr || Typ == EWehr.APWEHR;
		}

		/// <summary>
		/// Fails when the crest lies below the sole of the upstream node. Without an upstream node
		/// the check passes.
		/// </summary>
		private bool CheckSchwellenHoehe()
		{
			if (SchachtObenRef != null)
			{
				KnotenDO schachtObenKnoten = SchachtObenRef;
				if (Schwellenhoehe < schachtObenKnoten.Sohlhoehe)
				{
					return false;
				}
			}

			return true;
		}

		private bool CheckSchwellenHoeheGOKError()
		{
			// Needs both nodes; if either one is missing, the check passes.
			if ((SchachtObenRef != null) && (SchachtUntenRef != null))
			{
				double smallerHeight;

				// A SchachtDO contributes its cover height (Deckelhoehe), and any other node
				// contributes its ground height. The lower of the two is the limit.
				double thisCoverHeightUpstream = (SchachtObenRef is SchachtDO) ?
					(SchachtObenRef as SchachtDO).Deckelhoehe : SchachtObenRef.Gelaendehoehe;
				double thisCoverHeightDownstream = (SchachtUntenRef is SchachtDO) ?
					(SchachtUntenRef as SchachtDO).Deckelhoehe : SchachtUntenRef.Gelaendehoehe;
				smallerHeight = Math.Min(thisCoverHeightUpstream, thisCoverHeightDownstream);
				// The crest must stay strictly below that limit. Example: covers 104.2 and 103.8
				// give 103.8, so a crest of 103.8 already fails.
				if (Math.Round(this.Schwellenhoehe, 3) >= smallerHeight)
					return false;
			}
			return true;
		}

		private bool CheckSchwellenHoeheGOKWarning()
		{
			// Computes the same limit as the error check, but warns when the crest comes close to
			// it.
			if ((SchachtObenRef != null) && (SchachtUntenRef != null))
			{
				double smallerHeight;

				double thisCoverHeightUpstream = (SchachtObenRef is SchachtDO) ?
					(SchachtObenRef as SchachtDO).Deckelhoehe : SchachtObenRef.Gelaendehoehe;
				double thisCoverHeightDownstream = (SchachtUntenRef is SchachtDO) ?
					(SchachtUntenRef as SchachtDO).Deckelhoehe : SchachtUntenRef.Gelaendehoehe;
				smallerHeight = Math.Min(thisCoverHeightUpstream, thisCoverHeightDownstream);
				// Rounding to three decimals before the comparison keeps floating-point residue
				// from deciding the edge. Example: limit 103.8 and crest 103.7 give 0.1, which is
				// not below 0.1 and raises no warning, while crest 103.75 gives 0.05 and warns.
				double coverHeightDiff = Math.Round(smallerHeight - this.Schwellenhoehe, 3);
				// Only a difference strictly between 0 and 0.1 warns. A crest at or above the
				// limit gives 0 or less and is left to the error check.
				if (coverHeightDiff < 0.1 && coverHeightDiff > 0)
					return false;
			}
			return true;
		}

		private bool CheckSchwellenHoehePlusOeffnungsweite()
		{
			// Both nodes are required; if either one is missing, the check passes.
			if ((SchachtObenRef == null) || (SchachtUntenRef == null))
				return true;
			double smallerHeight;

			double thisCoverHeightUpstream = (SchachtObenRef is SchachtDO) ?
				(SchachtObenRef as SchachtDO).Deckelhoehe : SchachtObenRef.Gelaendehoehe;
			double thisCoverHeightDownstream = (SchachtUntenRef is SchachtDO) ?
				(SchachtUntenRef as SchachtDO).Deckelhoehe : SchachtUntenRef.Gelaendehoehe;
			smallerHeight = Math.Min(thisCoverHeightUpstream, thisCoverHeightDownstream);
			// Subtracts the opening width as well, so the top of the opening must not rise above
			// the lower cover height. Example: cover 103.8, crest 103.0 and opening 0.9 give -0.1,
			// which fails and is reported as a warning.
			double coverHeightDiff = Math.Round(smallerHeight - this.Schwellenhoehe - Geometrie1, 3);
			if (coverHeightDiff < 0)
				return false;

			return true;
		}

		#endregion

		#region IwehrDO - Setz-Methoden fuer obige Attribute (Original: GUI)
		/// <summary>
		/// Copies the sole heights from the referenced nodes and derives the profile type from the
		/// weir type. Each value is assigned through its setter.
		/// </summary>
		private void SetzWerte()
		{
			if (SchachtObenRef != null)
			{
				KnotenDO knoten = SchachtObenRef;
				// A missing upstream node leaves SohlhoeheOben unchanged.
				SohlhoeheOben = knoten.Sohlhoehe;
			}

			if (SchachtUntenRef != null)
			{
				KnotenDO knoten = SchachtUntenRef;
				SohlhoeheUnten = knoten.Sohlhoehe;
			}

			// APWEHR and Querwehr map to a rectangular profile, Trapez to a circular one and
			// Schuetz to a special profile. Any other type keeps its current profile type.
			switch (Typ)
			{
				case EWehr.APWEHR:
					Profiltyp = EProfiltyp.Rechteck;
					break;
				case EWehr.Querwehr:
					Profiltyp = EProfiltyp.Rechteck;
					break;
				case EWehr.Trapez:
					Profiltyp = EProfiltyp.Kreis;
					break;
				case EWehr.Schuetz:
					Profiltyp = EProfiltyp.Sonderprofil;
					break;
				default:
					break;
			}
		}
		#endregion

		#region Referenzen und Validierungsmeldungen
		/// <summary>
		/// Ruft die CheckReferences-Methode der Basisklasse auf und umgeht dabei GUI-Methoden
		/// </summary>
		public override void CheckReferences()
		{
			// The base class runs first, so SetzWerte reads the references as the base call left
			// them.
			base.CheckReferences();
			SetzWerte();
		}

		/// <summary>
		/// Behandelt das Ergebnis einer fehlgeschlagenen Validierung durch Setzen des Ergebnisbetreffs und
		/// des Fehlermeldungstexts abweichend vom Standard.
		/// </summary>
		/// <param name="result">Das Validierungsergebnis, das überarbeitet werden soll.</param>
		public override void ValidationFailed(ValidateResult result)
		{
			// The base handling runs first, and then the message text is replaced for the two
			// geometry fields that carry weir meanings.
			base.ValidationFailed(result);
			// For the opening width, errors get the negative-value text and every other result
			// type gets the range warning, each formatted with the current value.
			if (result.Property == "Geometrie1")
			{
				if (result.Typ == ValidationType.Error)
				{
					result.Message = String.Format(Resources.FehlerOeffnungsweiteNegativ, this.Geometrie1);
				}
				else
				{
					result.Message = String.Format(Resources.WarnungOeffnungsweiteBereich, this.Geometrie1);
				}
			}
			else if ((result.Property == "Geometrie2") && (result.Typ == ValidationType.Error))
			{
				// For the crest length only errors get a replacement text; other result types keep
				// the message set by the base handling.
				result.Message = String.Format(Resources.FehlerSchwellenlaengeNegativ, this.Geometrie2);
			}
		}
		#endregion

		#region added from Baseclass for Upstream <-> GIPSKOMM synchronisation
		/// <summary>
		/// Löst protected PropertyChanged für alle Klassenvariablen aus (2.0).
		/// </summary>
		/// <param name="property">Wert.</param>
		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);

			// A null Geometrie2 is mirrored as a crest length of 0.
			if (property == "Geometrie2")
			{
				Schwellenlaenge = (Geometrie2.HasValue) ? Geometrie2.Value : 0d;
			}

			if (property == "Schwellenlaenge")
			{
				// If these assignments lead back here through notifications, the exchange stops
				// once the values agree, because the Schwellenlaenge setter notifies only when the
				// rounded value differs.
				Geometrie2 = Schwellenlaenge;
			}
		}
		#endregion

		#region Gips-Eigenschaften
		/// <summary>
		/// Gibt den Gips-String des angegebenen Attributs des Objektes zurück.
		/// </summary>
		/// <param name="content">Attribut.</param>
		/// <returns>Gips-String des angegebenen Attributs des Objektes.</returns>
		public override string GetGipsProperty(string content)
		{
			string strRet = "";

			double tempValue;

			// The keys are lowercase identifiers. Heights and lengths are formatted with two
			// decimals using nfiNetzplan. Example: 101.237 becomes "101.24".
			switch (content)
			{
				case "name":
					strRet = this.Name;
					break;
				case "kommentar":
					strRet = this.Kommentar;
					break;
				case "zt1":
					strRet = this.Zusatztext1forMap;
					break;
				case "zt2":
					strRet = this.Zusatztext2forMap;
					break;
				case "schwellenhoehe":
					tempValue = this.Schwellenhoehe;
					strRet = tempValue.ToString("0.00", nfiNetzplan);
					break;
				case "oeffnungsweite":
					// The opening width is read from Geometrie1, in line with the description
					// given in GetDescription.
					tempValue = this.Geometrie1;
					strRet = tempValue.ToString("0.00", nfiNetzplan);
					break;
				case "schwellenlaenge":
					tempValue = this.Schwellenlaenge;
					strRet = tempValue.ToString("0.00", nfiNetzplan);
					break;
				default:
					// Any other key is treated as an exact, case-sensitive property name and read
					// through reflection.
					System.Reflection.PropertyInfo pi = this.GetType().GetProperty(content);
					if (pi != null)
					{
						// A property that exists but returns null gives the empty string. A name
						// that is not found gives the empty string.
						strRet = pi.GetValue(this, null)?.ToString() ?? "";
						break;
					}
					break;
			}

			// For an unknown key the initial empty string is returned.
			return strRet;
		}
		#endregion
		#endregion

		/// <summary>
		/// Bestimmt, ob das Element für Rollendefinitionen gesperrt
		/// werden soll, wenn ein Messdatenobjekt vorhanden ist, dass
		/// das Element steuert.
		/// </summary>
		public bool GesteuertDurchMessdaten { get; set; }

        #region Canvas Implementation

        /// <summary>
        /// Prüft, ob ein Objekt eines bestimmten Typs erzeugt werden kann
        /// </summary>
        /// <param name="geometryType"></param>
        /// <returns></returns>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only line strings qualify as source geometry; every other geometry type returns
            // false.
            if (geometryType == typeof(LineString))
                return true;
            return false;
        }

        /// <summary>
        /// Both the upper and the lower edge height are reported as the crest height, so the weir
        /// is treated as a level edge.
        /// </summary>
        protected override double? HoeheOben => Schwellenhoehe;
        protected override double? HoeheUnten => Schwellenhoehe;

        #endregion

		#endregion
    }
}
