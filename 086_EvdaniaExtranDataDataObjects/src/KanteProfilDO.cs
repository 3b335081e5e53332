/*
 * Holds the cross-section data of an Extran edge: a profile type, an optional named special
 * profile, and up to four geometry values whose meaning depends on the type. Every property setter
 * follows the same sequence: adjust the value where needed, mark the object modified and raise the
 * started notification only on a real change, run that property's static validation rule on every
 * assignment, then raise the changed and finished notifications. InternalPropertyChanged, given
 * the name of a changed property, forwards the MM aliases, clears the special-profile name when
 * the type no longer uses one and, for RohrDO instances, recomputes Geometrie2 through
 * SetProfilbreite and asks the system's full calculator to recompute the pipe. GetProfilBreiteMM
 * and GetProfilHoeheMM derive width and height per profile type, scaling special profiles from the
 * referenced SonderprofilDO. The private Check methods supply the conditions that the static
 * validation rules evaluate.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using System.ComponentModel;
using Evdania.Basestructures;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    /// Abstract base for edges with a cross-section; the profile checks below test the runtime type
    /// (RohrDO, SchieberDO, QReglerDO and others), so rules apply differently to each derived
    /// object.
    /// </summary>
    [Serializable()]
    [HEConnect(true)]
    [Description("")]
    public abstract class KanteProfilDO : KanteSohleDO {                

        protected EProfiltyp m_Profiltyp;
        protected EProfiltyp m_ProfiltypOld;

        /// <summary>
        /// Returns 0 for every instance of this type unless a subclass overrides it again.
        /// </summary>
        public override int GetHelpId() {
            return 0;
        }

        /// <summary>
        /// The profile type selects how Geometrie1 to Geometrie4 are read; changing it triggers the
        /// special-profile clearing and width recomputation in InternalPropertyChanged.
        /// </summary>
        [ResultOutput("EProfiltyp")]
        [DBModel("EProfiltyp")]
        [Description("Profiltyp für das Rohr")]
        [EvdaniaMetaData("KanteProfilDO_Profiltyp", -1, false, true, false, false, false, -1, true)]
        public EProfiltyp Profiltyp {
            get {
                return this.m_Profiltyp;
            }
            set {
                bool propertyChanged = false;

                // Enum comparison: assigning the current type again skips SetModified and all
                // notifications.
                if (value != m_Profiltyp) {
                    this.SetModified();

                    this.m_Profiltyp = value;

                    propertyChanged = true;
                }

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Profiltyp");

                // The rule runs on every assignment, even an unchanged one, and its boolean result
                // is discarded here; Validate collects the results instead.
                ruleKanteProfilProfiltyp.IsValid(this);

                // Changed is raised before Finished, matching the order used by every other setter
                // in this class.
                if (propertyChanged) {
                    this.NotifyPropertyChanged("Profiltyp");
                    this.NotifyPropertyChangedFinished("Profiltyp");
                }
            }
        }

        /// <summary>
        /// The lambda reads the static field itself, which is only evaluated when the rule runs,
        /// after the field has been assigned. Its single error condition is CheckProfilTyp, so an
        /// Unbekannt type on the listed subtypes fails.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilProfiltyp =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilProfiltyp.Validate(entity, entity.Profiltyp),
                                                  new CheckElement[] {
                                                      new CheckCondition<KanteProfilDO>() {
                                                          // Error severity: a failing CheckProfilTyp makes
                                                          // Validate return false.
                                                          Typ = ValidationType.Error,
                                                          Category = "Extran",
                                                          Message = KanteProfilDO.GetResourceString("KanteProfilDO_Profiltyp_ConditionValidator2"),
                                                          Condition = Me => Me.CheckProfilTyp()
                                                      }
                                                  },
                                                  "ruleKanteProfilProfiltyp".GetHashCode(),
                                                  "Profiltyp"
                                                 );
                    
                    
        // Object Referenz-Attribut Sonderprofilbezeichnung
        protected string m_Sonderprofilbezeichnung;
        protected string m_SonderprofilbezeichnungOld;

        /// <summary>
        /// The resolved SonderprofilDO matching the name in m_Sonderprofilbezeichnung; the name
        /// setter, the Ref setter and CheckReferences are the places that keep the two in step.
        /// </summary>
        private SonderprofilDO m_SonderprofilbezeichnungRef;

        /// <summary>
        /// Stored as a string of at most 30 characters, per the attributes; the object link is kept
        /// separately in SonderprofilbezeichnungRef.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Name des Sonderprofils")]
        [EvdaniaMetaData("KanteProfilDO_Sonderprofilbezeichnung", -1, true, true, false, false, true, 30, true)]
        public string Sonderprofilbezeichnung {
            get {
                return m_Sonderprofilbezeichnung;
            }
            set {
                bool propertyChanged = false;

                // Trimming only happens when a system is attached and its TrimEnd flag is set;
                // without a system the value is stored as given.
                if (evdaniaSystem != null) {
                    if (evdaniaSystem.TrimEnd) {
                        // Getrimmt wegen overflows in den Datenbanken
                        if (value != null) value = value.TrimEnd();
                    }
                }

                // The comparison uses the trimmed value, so assigning "ABC  " when "ABC" is stored
                // counts as no change.
                if (value != this.m_Sonderprofilbezeichnung) {
                    this.SetModified();

                    this.m_Sonderprofilbezeichnung = value;
                    propertyChanged = true;
                }

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Sonderprofilbezeichnung");

                // Called on every assignment, changed or not, so the reference is looked up again
                // from the current name each time.
                this.SetReferenceName(ref this.m_SonderprofilbezeichnungRef, this.m_Sonderprofilbezeichnung);

                ruleKanteProfilSonderprofilbezeichnungRef.IsValid(this);

                // Both the name and the Ref property are reported changed, since a new name can
                // also change the resolved reference.
                if (propertyChanged) {
                    this.NotifyPropertyChanged("Sonderprofilbezeichnung");
                    this.NotifyPropertyChanged("SonderprofilbezeichnungRef");
                    this.NotifyPropertyChangedFinished("Sonderprofilbezeichnung");
                }
            }
        }

        /// <summary>
        /// Object view of the special profile; assigning it also updates the stored name through
        /// SetReference.
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public SonderprofilDO SonderprofilbezeichnungRef {
            get {
                return this.m_SonderprofilbezeichnungRef;
            }
            set {
                // Reference comparison, taken before SetReference runs, decides whether
                // notifications and SetModified happen.
                bool propertyChanged = value != m_SonderprofilbezeichnungRef;

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("SonderprofilbezeichnungRef");

                // The name is captured before SetReference so the code after it can tell whether
                // the name string itself changed.
                var oldValue = this.m_Sonderprofilbezeichnung;

                // SetReference receives both backing fields by ref and may rewrite the name as
                // well as the reference.
                base.SetReference(ref this.m_SonderprofilbezeichnungRef, ref this.m_Sonderprofilbezeichnung, value);

                ruleKanteProfilSonderprofilbezeichnungRef.IsValid(this);

                // Unlike the other setters, SetModified runs after the value has been stored, and
                // only when the reference object differs.
                if (propertyChanged) {
                    this.SetModified();

                    this.NotifyPropertyChanged("SonderprofilbezeichnungRef");
                    this.NotifyPropertyChangedFinished("SonderprofilbezeichnungRef");
                    // The name notification is raised only when the string really differs, e.g.
                    // two distinct SonderprofilDO objects with the same name raise none.
                    if (oldValue != m_Sonderprofilbezeichnung)
                        this.NotifyPropertyChanged("Sonderprofilbezeichnung");
                }
            }
        }

        /// <summary>
        /// Validates the resolved reference with a warning only; Optional allows an empty name.
        /// This rule is not part of Validate but runs from the name setter, the Ref setter and
        /// CheckReferences.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilSonderprofilbezeichnungRef =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilSonderprofilbezeichnungRef.Validate(entity,
                                                                                                               entity.m_SonderprofilbezeichnungRef),
                                                  new CheckElement[] {
                                                      new CheckReference {
                                                          Reference = "Sonderprofilbezeichnung",
                                                          Typ = ValidationType.Warning,
                                                          Optional = true,
                                                          Category = "Extran",
                                                          ErrorNumber = ""
                                                      }
                                                  },
                                                  "ruleKanteProfilSonderprofilbezeichnungRef".GetHashCode(),
                                                  "Sonderprofilbezeichnung"
                                                 );

        /// <summary>
        /// Geometrie 1
        /// </summary>
        protected double m_Geometrie1;
        protected double m_Geometrie1Old;

        /// <summary>
        /// Meaning depends on Profiltyp; for most types it is the value that the width formulas in
        /// GetProfilBreiteMM scale from.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Bedeutung hängt vom Profiltyp ab")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie1", 3, false, false, false, false, false, -1, true)]
        public double Geometrie1 {
            get {
                return m_Geometrie1;
            }
            set {
                bool propertyChanged = false;

                // Rounding to 3 decimals before the comparison means, for example, 1.23449 is
                // stored as 1.234, and assigning it when 1.234 is already stored is treated as no
                // change.
                value = Math.Round(value, 3);

                if (value != this.m_Geometrie1) {
                    this.SetModified();

                    this.m_Geometrie1 = Math.Round(value, 3);

                    propertyChanged = true;
                }

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Geometrie1");

                ruleKanteProfilGeometrie1.IsValid(this);

                if (propertyChanged) {
                    this.NotifyPropertyChanged("Geometrie1");
                    this.NotifyPropertyChangedFinished("Geometrie1");
                }
            }
        }

        /// <summary>
        /// Two checks with different severity: a value at or below zero is an error, a value
        /// outside 0.1 to 50 only a warning. SchieberDO and the types Sonderprofil_neu,
        /// Grabenprofil and Druckrohrleitung pass both.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilGeometrie1 =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilGeometrie1.Validate(entity, entity.Geometrie1),
                                                  new CheckElement[] {
                                                    new CheckCondition<KanteProfilDO> {
                                                        // The warning check below uses a literal message
                                                        // text instead of a resource string.
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie1_ConditionValidator1"),
                                                        Condition = Me => Me.CheckGeometrie1Negativ()
                                                    },
                                                    new CheckCondition<KanteProfilDO> {
                                                        Message = "Me.CheckGeometrie1Range()",
                                                        Typ = ValidationType.Warning,
                                                        Category = "Extran",
                                                        Condition = Me => Me.CheckGeometrie1Range()
                                                    }
                                                  },
                                                  "ruleKanteProfilGeometrie1".GetHashCode(),
                                                  "Geometrie1"
                                                 );


        /// <summary>
        /// Geometrie 2
        /// </summary>
        protected double? m_Geometrie2;
        protected double? m_Geometrie2Old;

        /// <summary>
        /// Nullable; for Druckrohrleitung it holds the value checked by the Hazen-Williams
        /// conditions, for other types usually the width written by SetProfilbreite.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Bedeutung hängt vom Profiltyp ab")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie2", 3, true, false, false, false, false, -1, true)]
        public double? Geometrie2 {
            get {
                return m_Geometrie2;
            }
            set {
                bool propertyChanged = false;

                // Null is passed through unrounded; a number is rounded to 3 decimals, the same
                // rule as Geometrie1.
                if (value != null)
                    value = Math.Round((double)value, 3);

                // Lifted comparison: null against a stored number, or a number against stored
                // null, counts as a change.
                if (value != this.m_Geometrie2) {
                    this.SetModified();

                    if (value == null)
                        m_Geometrie2 = null;
                    else
                        this.m_Geometrie2 = Math.Round((double)value, 3);

                    propertyChanged = true;
                }

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Geometrie2");

                ruleKanteProfilGeometrie2.IsValid(this);

                if (propertyChanged) {
                    this.NotifyPropertyChanged("Geometrie2");
                    this.NotifyPropertyChangedFinished("Geometrie2");
                }
            }
        }

        /// <summary>
        /// Four checks: a range check with inclusive lower bound 0, a required-value check for the
        /// types in CheckGeometrie2Notwendig, an error when a Druckrohrleitung value is null or
        /// zero, and a warning when it falls outside 60 to 150 after scaling by 1000.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilGeometrie2 =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilGeometrie2.Validate(entity, entity.Geometrie2),
                                                  new CheckElement[] {
                                                    new CheckDouble {
                                                        // With IncludeBoundaries set, 0 itself is accepted
                                                        // and only negative values fail.
                                                        IncludeBoundaries = true,
                                                        Lower = 0,
                                                        Typ = ValidationType.Error,
                                                        Category = "EXTRAN"
                                                    },
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie2_ConditionValidator1"),
                                                        Condition = Me => Me.CheckGeometrie2Notwendig()
                                                    },
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie2_ConditionValidator2"),
                                                        Condition = Me => Me.HazenWilliamsKoeffizient0()
                                                    },
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Warning,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie2_ConditionValidator3"),
                                                        Condition = Me => Me.HazenWilliamsKoeffizientPruefen()
                                                    }
                                                  },
                                                  "ruleKanteProfilGeometrie2".GetHashCode(),
                                                  "Geometrie2"
                                                 );


        /// <summary>
        /// Geometrie 3
        /// </summary>
        protected double? m_Geometrie3;
        protected double? m_Geometrie3Old;

        /// <summary>
        /// Stored exactly as given, with no rounding, unlike Geometrie1 and Geometrie2.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Bedeutung hängt vom Profiltyp ab")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie3", -1, true, true, false, false, false, -1, true)]
        public double? Geometrie3 {
            get {
                return m_Geometrie3;
            }
            set {
                bool propertyChanged = false;

                if (value != this.m_Geometrie3) {
                    this.SetModified();

                    this.m_Geometrie3 = value;

                    propertyChanged = true;
                }


                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Geometrie3");
                ruleKanteProfilGeometrie3.IsValid(this);
                if (propertyChanged) {
                    this.NotifyPropertyChanged("Geometrie3");
                    this.NotifyPropertyChangedFinished("Geometrie3");
                }
            }
        }

        /// <summary>
        /// Both checks are errors: a RohrDO of type Trapez needs a positive value, and objects that
        /// are not RohrDO must not go negative.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilGeometrie3 =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilGeometrie3.Validate(entity, entity.Geometrie3),
                                                  new CheckElement[] {
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie3_ConditionValidator1"),
                                                        Condition = Me => Me.CheckGeometrie3Trapez()
                                                    },
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie3_ConditionValidator2"),
                                                        Condition = Me => Me.CheckGeometrie3Range()
                                                    }
                                                  },
                                                  "ruleKanteProfilGeometrie3".GetHashCode(),
                                                  "Geometrie3"
                                                 );

        /// <summary>
        /// Geometrie 4
        /// </summary>
        protected double? m_Geometrie4;
        protected double? m_Geometrie4Old;

        /// <summary>
        /// Stored exactly as given; only its Trapez check applies.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Bedeutung hängt vom Profiltyp ab")]
        [EvdaniaMetaData("KanteProfilDO_Geometrie4", -1, true, true, false, false, false, -1, true)]
        public double? Geometrie4 {
            get {
                return m_Geometrie4;
            }
            set {
                bool propertyChanged = false;

                if (value != m_Geometrie4) {
                    this.SetModified();

                    this.m_Geometrie4 = value;

                    propertyChanged = true;
                }

                if (propertyChanged)
                    this.NotifyPropertyChangedStarted("Geometrie4");

                ruleKanteProfilGeometrie4.IsValid(this);

                if (propertyChanged) {
                    this.NotifyPropertyChanged("Geometrie4");
                    this.NotifyPropertyChangedFinished("Geometrie4");
                }
            }
        }

        /// <summary>
        /// Single error check: a RohrDO of type Trapez needs a positive value here, the same rule
        /// as for Geometrie3.
        /// </summary>
        public static ValidationRule<KanteProfilDO> ruleKanteProfilGeometrie4 =
                new ValidationRule<KanteProfilDO>(entity => ruleKanteProfilGeometrie4.Validate(entity, entity.Geometrie4),
                                                  new CheckElement[] {
                                                    new CheckCondition<KanteProfilDO> {
                                                        Typ = ValidationType.Error,
                                                        Category = "Extran",
                                                        Message = GetResourceString("KanteProfilDO_Geometrie4_ConditionValidator1"),
                                                        Condition = Me => Me.CheckGeometrie4Trapez()
                                                    }
                                                  },
                                                  "ruleKanteProfilGeometrie4".GetHashCode(),
                                                  "Geometrie4"
                                                 );


        /// <summary>
        /// These overrides set both output flags to false and give an empty result table name for
        /// this type.
        /// </summary>
        protected override bool ResultOutput { get { return false; } }
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command) {}
        protected override bool ModelOutput { get { return false; } }
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command) { }
        protected override string ResultTable { get { return string .Empty; } }

        /// <summary>
        /// Combines the base result with each geometry and type rule; the special-profile reference
        /// rule is handled in CheckReferences instead.
        /// </summary>
        public override bool Validate() {
            bool isValid = base.Validate();

            // The non-short-circuit &= evaluates every rule even after one has failed, so each
            // rule runs on every call.
            isValid &= ruleKanteProfilProfiltyp.IsValid(this);
            isValid &= ruleKanteProfilGeometrie1.IsValid(this);
            isValid &= ruleKanteProfilGeometrie2.IsValid(this);
            isValid &= ruleKanteProfilGeometrie3.IsValid(this);
            isValid &= ruleKanteProfilGeometrie4.IsValid(this);

            return isValid;
        }

        /// <summary>
        /// Resolves the special-profile name again and re-runs its reference rule after the base
        /// has checked its own references.
        /// </summary>
        public override void CheckReferences() {
            base.CheckReferences();
            this.SetReferenceName(ref this.m_SonderprofilbezeichnungRef, this.m_Sonderprofilbezeichnung);
            ruleKanteProfilSonderprofilbezeichnungRef.IsValid(this);
        }

        /// <summary>
        /// Returns the value from GetProfilHoeheMM, with 0.0 standing in when no height can be
        /// derived.
        /// </summary>
        public double Profilhoehe {
            get {
                double? ret = GetProfilHoeheMM();

                if (!ret.HasValue)
                    return 0.0;
                else
                    return ret.Value;
            }
        }

        /// <summary>
        /// Plain auto-property: setting it raises no notifications, runs no validation and does not
        /// call SetModified.
        /// </summary>
        public double? TemporProfilWidth {
            get; set;
        }

        /// <summary>
        /// Returns null when the type is a special kind and no SonderprofilDO is resolved.
        /// </summary>
        public double? GetProfilHoeheMM() {
            double? t_Profilhoehe = null;
            // Relies on the numeric order of EProfiltyp: every member below Sonderprofil, plus
            // Trapez, takes its height straight from Geometrie1MM.
            if (Profiltyp < EProfiltyp.Sonderprofil || Profiltyp == EProfiltyp.Trapez) {
                t_Profilhoehe = Geometrie1MM;
            }
            else if (SonderprofilbezeichnungRef != null) {
                // A normalised profile scales by Geometrie1MM, e.g. 1.2 times a Profilhoehe of 1.5
                // gives 1.8; otherwise, and always for OffenesSonderprofilDO, the profile's own
                // height is multiplied by 1000, e.g. 0.8 gives 800.
                if (SonderprofilbezeichnungRef.Normiert && !(SonderprofilbezeichnungRef is OffenesSonderprofilDO))
                    t_Profilhoehe = Geometrie1MM * SonderprofilbezeichnungRef.Profilhoehe;
                else
                    t_Profilhoehe = SonderprofilbezeichnungRef.Profilhoehe * 1000.0;

            }

            return t_Profilhoehe;
        }

        /// <summary>
        /// Divides the millimetre width by 1000 and keeps null when no width can be derived, e.g.
        /// 800 becomes 0.8.
        /// </summary>
        public double? GetProfilBreite() {
            double? ret = GetProfilBreiteMM();
            if (ret != null)
                ret = ret / 1000.0;

            return ret;
        }

        /// <summary>
        /// Derives a width from the profile type, mostly as a fixed multiple of Geometrie1MM;
        /// Unbekannt, Rechteck and Trapez take Geometrie2MM instead, which can be null.
        /// </summary>
        public double? GetProfilBreiteMM() {
            double? t_Profilbreite = null;

            switch (Profiltyp) {
                case EProfiltyp.Unbekannt:
                    t_Profilbreite = Geometrie2MM;
                    break;
                case EProfiltyp.Kreis:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.Rechteck:
                    t_Profilbreite = Geometrie2MM;
                    break;
                case EProfiltyp.Ei:
                    // The float literal is widened to double before multiplying, so 900 gives
                    // about 600.00003, which the final rounding turns into 600.
                    t_Profilbreite = Geometrie1MM * 0.6666667f;
                    break;
                case EProfiltyp.MaulUsa:
                    t_Profilbreite = Geometrie1MM * 1.2f;
                    break;
                case EProfiltyp.Halbschale:
                    t_Profilbreite = Geometrie1MM * 2f;
                    break;
                case EProfiltyp.KreisGestreckt:
                    t_Profilbreite = Geometrie1MM * 0.8;
                    break;
                case EProfiltyp.KreisUeberhoeht:
                    t_Profilbreite = Geometrie1MM * 0.6666667f;
                    break;
                case EProfiltyp.EiUeberhoeht:
                    // Uses exact double division, e.g. 700 times 4/7 gives 400.
                    t_Profilbreite = Geometrie1MM * (4.0 / 7.0);
                    break;
                case EProfiltyp.EiBreit:
                    t_Profilbreite = Geometrie1MM * 0.8;
                    break;
                case EProfiltyp.EiGedrueckt:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.Drachen:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.Maul:
                    t_Profilbreite = Geometrie1MM * (4.0 / 3.0);
                    break;
                case EProfiltyp.MaulUeberhoeht:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.MaulGedrueckt:
                    t_Profilbreite = Geometrie1MM * 1.6;
                    break;
                case EProfiltyp.MaulGestreckt:
                    t_Profilbreite = Geometrie1MM * (8.0 / 7.0);
                    break;
                case EProfiltyp.MaulGestaucht:
                    t_Profilbreite = Geometrie1MM * 2f;
                    break;
                case EProfiltyp.Haube:
                    t_Profilbreite = Geometrie1MM * 0.8;
                    break;
                case EProfiltyp.Parabel:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigt2zu1:
                    t_Profilbreite = Geometrie1MM * 2f;
                    break;
                case EProfiltyp.RechteckSohleGeneigt1zu1:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigt1zu2:
                    t_Profilbreite = Geometrie1MM / 2d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1:
                    t_Profilbreite = Geometrie1MM * 2f;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2:
                    t_Profilbreite = Geometrie1MM / 2d;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1:
                    t_Profilbreite = Geometrie1MM * 2f;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1:
                    t_Profilbreite = Geometrie1MM;
                    break;
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu2:
                    t_Profilbreite = Geometrie1MM / 2d;
                    break;
                case EProfiltyp.Trapez:
                    t_Profilbreite = Geometrie2MM;
                    break;
                case EProfiltyp.Druckrohrleitung:
                    t_Profilbreite = Geometrie1MM;
                    break;
                // Covers Sonderprofil, Sonderprofil_neu, Grabenprofil and any member without its
                // own case.
                default:
                    if (SonderprofilbezeichnungRef != null) {
                        // A normalised profile width scales by Geometrie1MM, otherwise the
                        // profile's own width times 1000 is used; no OffenesSonderprofilDO
                        // exception is made here.
                        if (SonderprofilbezeichnungRef.Normiert)
                            t_Profilbreite = Geometrie1MM * SonderprofilbezeichnungRef.Profilbreite;
                        else
                            t_Profilbreite = SonderprofilbezeichnungRef.Profilbreite * 1000.0;
                    }
                    else if (Profiltyp == EProfiltyp.Sonderprofil || Profiltyp == EProfiltyp.Sonderprofil_neu)
                        t_Profilbreite = Geometrie2MM;

                    break;
            }

            // Rounds to whole numbers with the default midpoint rule of Math.Round, which rounds
            // to even, so 2.5 becomes 2 and 3.5 becomes 4.
            if (t_Profilbreite != null)
                return Math.Round((double)t_Profilbreite, 0);
            else
                return t_Profilbreite;
        }

        /// <summary>
        /// Milimeterwäsche für Geometrie 1
        /// </summary>
        public virtual double Geometrie1MM {
            // Virtual alias of Geometrie1 that passes the value through unchanged here; a subclass
            // can override it to convert, and the width and height formulas read through it.
            get {
                return this.Geometrie1;
            }
            set {
                this.Geometrie1 = value;
            }
        }

        /// <summary>
        /// Milimeterwäsche für Geometrie 2
        /// </summary>
        public virtual double? Geometrie2MM {
            // Same pass-through alias for the nullable Geometrie2.
            get {
                return this.Geometrie2;
            }
            set {
                this.Geometrie2 = value;
            }
        }

        /// <summary>
        /// Warning condition for Geometrie1: false when the value is below 0.1 or above 50, e.g.
        /// 0.05 or 60.
        /// </summary>
        private bool CheckGeometrie1Range() {
            if (this is SchieberDO)
                return true;

            // These types pass before the numeric range is checked.
            if (Profiltyp == EProfiltyp.Sonderprofil_neu || Profiltyp == EProfiltyp.Grabenprofil || Profiltyp == EProfiltyp.Druckrohrleitung)
                return true;

            if (Geometrie1 < 0.1d || Geometrie1 > 50)
                return false;

            return true;
        }


        /// <summary>
        /// Error condition for Geometrie1; zero and negative values fail for every type and object
        /// not exempted below.
        /// </summary>
        private bool CheckGeometrie1Negativ() {
            //Schieber haben geo1 undefiniert
            if (this is SchieberDO)
                return true;

            if (Profiltyp == EProfiltyp.Sonderprofil_neu || Profiltyp == EProfiltyp.Grabenprofil || Profiltyp == EProfiltyp.Druckrohrleitung)
                return true;

            if (Geometrie1 <= 0d)
                return false;

            return true;
        }

        /// <summary>
        /// For the listed types Geometrie2 must be set; every other type passes regardless of its
        /// value.
        /// </summary>
        private bool CheckGeometrie2Notwendig() {
            if (Profiltyp == EProfiltyp.Rechteck ||
                Profiltyp == EProfiltyp.Sonderprofil_neu ||
                Profiltyp == EProfiltyp.SemiElliptisch ||
                Profiltyp == EProfiltyp.FilledCircular ||
                Profiltyp == EProfiltyp.Trapez ||
                Profiltyp == EProfiltyp.Dreieck ||
                Profiltyp == EProfiltyp.Parabolic ||
                Profiltyp == EProfiltyp.RechteckOffen ||
                Profiltyp == EProfiltyp.SemiKreis ||
                Profiltyp == EProfiltyp.RechteckRund ||
                Profiltyp == EProfiltyp.Trapez)
                return this.Geometrie2 != null;
            else
                return true;
        }

        /// <summary>
        /// Warning condition: only Druckrohrleitung is tested, and a null value fails.
        /// </summary>
        private bool HazenWilliamsKoeffizientPruefen() {
            //Division durch 0 bei Hazen Williams
            if (this.Profiltyp == EProfiltyp.Druckrohrleitung) {
                if (Geometrie2 == null)
                    return false;

                // Convert.ToInt32 rounds to the nearest integer, so 0.12 gives 120, which passes,
                // while 0.2 gives 200, which fails the range check below.
                int wert = System.Convert.ToInt32(((double)Geometrie2) * 1000);

                if (wert < 60 || wert > 150)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Error condition for Druckrohrleitung: a null or exactly zero Geometrie2 fails; all other
        /// types pass.
        /// </summary>
        private bool HazenWilliamsKoeffizient0() {
            //Division durch 0 bei Hazen Williams
            if (this.Profiltyp == EProfiltyp.Druckrohrleitung && (Geometrie2 == null || Geometrie2 == 0d))
                return false;

            return true;
        }

        /// <summary>
        /// Maps the MM alias names to the stored properties so the base lookup answers for
        /// Geometrie1MM and Geometrie2MM the same as for Geometrie1 and Geometrie2.
        /// </summary>
        public override String this[String property] {
            get {
                if (property == "Geometrie1MM")
                    property = "Geometrie1";
                if (property == "Geometrie2MM")
                    property = "Geometrie2";

                return base[property];
            }
        }

        /// <summary>
        /// Runs the base handling first, then the dependent updates for this class in a fixed
        /// order: alias notifications, name clearing, width recomputation, full calculation.
        /// </summary>
        protected override void InternalPropertyChanged(string property) {

            base.InternalPropertyChanged(property);


            // The MM aliases have no setter logic of their own, so their change notifications are
            // raised here.
            if (property == "Geometrie1")
                this.NotifyPropertyChanged("Geometrie1MM");
            if (property == "Geometrie2")
                this.NotifyPropertyChanged("Geometrie2MM");
            if (property == "Profiltyp") {
                // Leaving a special-profile kind empties the name through its setter, which also
                // resolves the reference again and raises its notifications; an already empty name
                // is left alone.
                if (this.Profiltyp != EProfiltyp.Sonderprofil && this.Profiltyp != EProfiltyp.Grabenprofil && this.Profiltyp != EProfiltyp.Sonderprofil_neu) {
                    if (!String.IsNullOrEmpty(this.Sonderprofilbezeichnung))
                        this.Sonderprofilbezeichnung = String.Empty;
                }
            }

            // Only pipes recompute Geometrie2, and only when one of the inputs of the width
            // formulas changed.
            if (property == "Geometrie1" || property == "Profiltyp" || property == "Sonderprofilbezeichnung")
            {
                var rohr = this as RohrDO;
                if (rohr != null)
                {
                    this.SetProfilbreite();
                }
            }


            // When the attached system has validation turned off, the method ends here and no full
            // calculation runs; the width recomputation above has already happened.
            if (evdaniaSystem != null) {
                if (!evdaniaSystem.DoValidation) { return; }

                var rohr = this as RohrDO;
                if (rohr != null) {
                    // Only geometry, type and name changes on a RohrDO start a full calculation.
                    if (property == "Geometrie1" || property == "Geometrie2" || property == "Geometrie3" ||
                        property == "Geometrie4" || property == "Profiltyp" || property == "Sonderprofilbezeichnung") {
                        ExtranSystem evdaniaSys = this.evdaniaSystem as ExtranSystem;

                        // The flag is false while SetProfilbreite runs; if its assignments
                        // re-enter this method, no full calculation starts for them.
                        if (rohrFullCalculation) {
                            if (evdaniaSys != null) {
                                if (evdaniaSys.RohrFullCalculator != null)
                                    evdaniaSys.RohrFullCalculator.CalcFull(rohr);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Writes Geometrie1 and Geometrie2 from the profile type and the special profile, keeping
        /// rohrFullCalculation false for the duration so nested changes do not each start a full
        /// calculation.
        /// </summary>
        public void SetProfilbreite() {
            rohrFullCalculation = false;
            switch (Profiltyp) {
                case EProfiltyp.Sonderprofil: //Sonderprofil
                    if (SonderprofilbezeichnungRef != null)
                    {
                        // A normalised profile scales its width from Geometrie1, e.g. Geometrie1
                        // 1.2 and Profilbreite 0.5 give Geometrie2 0.6; Geometrie1 itself is kept.
                        if (SonderprofilbezeichnungRef.Normiert)
                            Geometrie2 = Geometrie1 * SonderprofilbezeichnungRef.Profilbreite;
                        else
                        {
                            // A profile that is not normalised supplies absolute values, so both
                            // Geometrie1 and Geometrie2 are overwritten.
                            Geometrie1 = SonderprofilbezeichnungRef.Profilhoehe;
                            //setzt die Geometrie2 auf den Nennprofilwert
                            Geometrie2 = SonderprofilbezeichnungRef.Profilbreite;
                        }
                    }
                    break;
                // These kinds always take height and width from the profile; without a resolved
                // reference both geometry values stay unchanged.
                case EProfiltyp.Grabenprofil: //Graben
                case EProfiltyp.Sonderprofil_neu:
                    if (SonderprofilbezeichnungRef != null) {
                        //setzt die Geometrie2 auf den Nennprofilwert
                        Geometrie1 = SonderprofilbezeichnungRef.Profilhoehe;
                        Geometrie2 = SonderprofilbezeichnungRef.Profilbreite;
                    }
                    break;
                // Geometrie2 is left as it is because this type uses it for the value tested by
                // the Hazen-Williams checks.
                case EProfiltyp.Druckrohrleitung:
                    break;
                default:
                    // Rechteck keeps its entered Geometrie2, since its width is read from
                    // Geometrie2 itself; other types get the derived width converted back from
                    // millimetres, or null when none is derived.
                    if (Profiltyp != EProfiltyp.Rechteck)
                        Geometrie2 = GetProfilBreite();
                    break;
            }

            // Re-enables full calculation for later property changes.
            rohrFullCalculation = true;
        }

        /// <summary>
        /// Prüfung Geometrie 3 >= 0
        /// </summary>
        private bool CheckGeometrie3Range() {
            // Only objects that are not RohrDO are checked; a null value passes, because comparing
            // null with 0 yields false.
            if (!(this is RohrDO))
                if (Geometrie3 < 0d)
                    return false;

            return true;

        }

        /// <summary>
        /// Prüfung Geometrie 3 bei einem Trapez > 0
        /// </summary>
        private bool CheckGeometrie3Trapez() {
            // Error condition: only a RohrDO of type Trapez is tested, and a null or non-positive
            // Geometrie3 fails.
            if (this is RohrDO) {
                RohrDO rohr = this as RohrDO;

                if (rohr.Profiltyp == EProfiltyp.Trapez) {
                    if (rohr.Geometrie3 == null || rohr.Geometrie3 <= 0)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Prüfung Geometrie 4 bei einem Trapez > 0
        /// </summary>
        private bool CheckGeometrie4Trapez() {
            // Same test as CheckGeometrie3Trapez applied to Geometrie4.
            if (this is RohrDO) {
                RohrDO rohr = this as RohrDO;

                if (rohr.Profiltyp == EProfiltyp.Trapez) {
                    if (rohr.Geometrie4 == null || rohr.Geometrie4 <= 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prüfung Profiltyp nicht 0
        /// </summary>
        private bool CheckProfilTyp() {
            // Only the listed object types must have a known profile type; any other derived
            // object may keep Unbekannt.
            if (this is RohrDO || this is QReglerDO || this is HReglerDO || this is GrundSeitenauslassDO || this is SchieberDO) {
                if (this.Profiltyp == EProfiltyp.Unbekannt)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a short label for a profile type; types without a case, such as Druckrohrleitung
        /// or Unbekannt, fall back to the enum member's name.
        /// </summary>
        public static string ProfilKuerzel(EProfiltyp profil, bool son = true) {
            // The enum name is the default that the cases below overwrite.
            string ret = profil.ToString();

            switch (profil) {
                case EProfiltyp.Kreis: //Kreis
                    ret = "DN";
                    break;
                case EProfiltyp.Rechteck: //Rechteck
                    ret = "RE";
                    break;
                case EProfiltyp.Ei: //Eiprofil
                    ret = "Ei";
                    break;
                case EProfiltyp.MaulUsa: //Maulprofil
                    ret = "MA";
                    break;
                case EProfiltyp.Halbschale: //Haubenprofil
                    ret = "HS";
                    break;
                case EProfiltyp.KreisGestreckt: //Kastenprofil
                    ret = "Kg";
                    break;
                case EProfiltyp.KreisUeberhoeht: //Grundprofil
                    ret = "Kü";
                    break;
                case EProfiltyp.EiUeberhoeht: //Sonderprofil 8
                case EProfiltyp.EiBreit: //Eiprofil 1:2/7:3
                case EProfiltyp.EiGedrueckt: //Regen_Eiprofil_1:2
                    ret = "Ei";
                    break;
                case EProfiltyp.Drachen: //Regen_Graben
                    ret = "DR";
                    break;
                case EProfiltyp.Maul: //Regen_Parabel
                case EProfiltyp.MaulUeberhoeht: //Regen_Dreieck
                case EProfiltyp.MaulGedrueckt: //Regen_Eiprofil_1:2/7:3
                case EProfiltyp.MaulGestreckt: //Regen_Maulprofil_1:23_73
                case EProfiltyp.MaulGestaucht: //Regen_Trapez
                case EProfiltyp.Haube:
                    ret = "MA";
                    break;
                case EProfiltyp.RechteckSohleGeneigt2zu1: //Regen_Rechteck2H1
                case EProfiltyp.RechteckSohleGeneigt1zu1: //Regen_Rechteck1H1
                case EProfiltyp.RechteckSohleGeneigt1zu2:
                case EProfiltyp.RechteckSohleGeneigtHoriz2B2zu1: //Regen_Rechteck2H2
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu1: //Regen_Rechteck1H2
                case EProfiltyp.RechteckSohleGeneigtHoriz2B1zu2:
                case EProfiltyp.RechteckSohleGeneigtHoriz4B2zu1: //Regen_Rechteck2H3
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu1: //Regen_Rechteck1H3
                case EProfiltyp.RechteckSohleGeneigtHoriz4B1zu2:
                    ret = "RE";
                    break;
                case EProfiltyp.Trapez: //Trapez
                    ret = "TR";
                    break;
                case EProfiltyp.Sonderprofil: //Sonderprofil
                case EProfiltyp.Sonderprofil_neu: //Sonderprofil_neu
                    // The son flag chooses between the two label variants for both special-profile
                    // kinds.
                    if (son)
                        ret = "SON";
                    else
                        ret = "SO";
                    break;
                case EProfiltyp.Grabenprofil: //Graben
                    ret = "Graben";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// True for Trapez, Sonderprofil_neu and Grabenprofil; every other type counts as closed.
        /// </summary>
        public bool IsOpenCrossSection() {
            return (Profiltyp == EProfiltyp.Trapez ||
                    Profiltyp == EProfiltyp.Sonderprofil_neu ||
                    Profiltyp == EProfiltyp.Sonderprofil_neu ||
                    Profiltyp == EProfiltyp.Grabenprofil);
        }

        /// <summary>
        /// Starts true; SetProfilbreite turns it off while it writes the geometry values and back
        /// on when it finishes, and InternalPropertyChanged checks it before running the full
        /// calculator.
        /// </summary>
        private bool rohrFullCalculation = true;
    }
}
