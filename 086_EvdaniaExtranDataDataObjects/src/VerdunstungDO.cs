/*
 * Holds the evaporation settings of a HYSTEM-EXTRAN model object: yearly height, type, three
 * switches and a time pattern referenced by name. Each setter keeps a change flag, raises
 * started/changed/finished notifications, and for the pattern keeps the name and the resolved
 * ZeitmusterRef in step and re-runs the pattern rules. ExecuteDbCommand fills either the result
 * command or the master-data command from the same fields. Copy2Old and CopyFromOld snapshot and
 * restore those fields. Static helpers obtain named objects from an EvdaniaSystem, including sets
 * built from the loaded standard parameter file, whose time series become a pattern of the same
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.Properties;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Modell-Objekt zur Auswertung von Verdunstung in HYSTEM-EXTRAN.
    /// </summary>
    [Serializable]
    [DBModel("Verdunstung", true)]
    [ResultOutput("Verdunstung", true)]
    [Description("Verdunstung von den Flächen bei der Simulation mit HYSTEM.")]
    public class VerdunstungDO : ModellObjektDO
    {
        #region Properties

        #region Verdunstungshoehe
        /// <summary>
        /// Verdunstungshöhe \[mm/a\]
        /// </summary>
        [EvdaniaMetaData("VerdunstungDO_Verdunstungshoehe", 0, false, true, false, false, false, -1, true)]
        [DBModel("double")]
        [ResultOutput("double")]
        [Unit("mm_a", "mm/a", "mm pro Jahr")]
        [Description("")]
        public double Verdunstungshoehe
        {
            get
            {
                return m_Verdunstungshoehe;
            }
            set
            {
                var NPChangedStarted = false;
                // Rounds to whole millimetres before comparing, so 657.4 becomes 657 and, against
                // the default 657, counts as no change. Math.Round uses banker's rounding, so 2.5
                // becomes 2 and 3.5 becomes 4.
                value = Math.Round(value, 0);
                if (value != m_Verdunstungshoehe)
                {
                    SetModified();
                    m_Verdunstungshoehe = Math.Round(value, 0);

                    NotifyPropertyChangedStarted(nameof(Verdunstungshoehe));
                    NPChangedStarted = true;
                }

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(Verdunstungshoehe));
                    NotifyPropertyChangedFinished(nameof(Verdunstungshoehe));
                }
            }
        }
        #endregion Verdunstungshoehe

        #region Zeitmuster
        /// <summary>
        /// Link zu einem gespeicherten Zeitmuster
        /// </summary>
        [EvdaniaMetaData("VerdunstungDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
        [DBModel(30)]
        [ResultOutput(30)]
        [Description("")]
        public string Zeitmuster
        {
            get
            {
                return m_Zeitmuster;
            }
            set
            {
                var NPChangedStarted = false;
                // Trailing blanks are stripped only when the owning system has TrimEnd switched
                // on, so "Muster1 " and "Muster1" then compare equal and raise no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd == true && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Zeitmuster)
                {
                    SetModified();
                    m_Zeitmuster = value;

                    NotifyPropertyChangedStarted(nameof(Zeitmuster));
                    NPChangedStarted = true;
                }

                // Runs even when the name did not change, passing the reference field and the
                // current name so the linked pattern is looked up again from the name.
                SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster);

                // Both pattern rules run on every assignment, so warnings and errors on this
                // object follow each edit of the name.
                ruleVerdunstungZeitmuster.IsValid(this);
                ruleVerdunstungZeitmusterRef.IsValid(this);

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(Zeitmuster));
                    // ZeitmusterRef is announced as well, because a new name can point the
                    // reference at a different pattern.
                    NotifyPropertyChanged(nameof(ZeitmusterRef));
                    NotifyPropertyChangedFinished(nameof(Zeitmuster));
                }
            }
        }

        #endregion Zeitmuster
        #endregion Properties


        /// <summary>
        /// No specific help topic is linked to this object type; 0 is returned.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #region Konstruktoren
        public VerdunstungDO()
            : base()
        {
        }
        #endregion Konstruktoren

        #region Felder
        /// <summary>
        /// 657 mm/a is the starting height and matches the value CreateStandardVerdunstung writes.
        /// </summary>
        protected double m_Verdunstungshoehe = 657d;
        #endregion Felder
        #region Felder

        /// <summary>
        /// The *Old fields hold the snapshot written by Copy2Old and read back by CopyFromOld.
        /// </summary>
        protected bool m_Jahresgang = false;
        protected bool m_JahresgangOld = false;

        protected bool m_Tagesgang = false;
        protected bool m_TagesgangOld = false;

        protected bool m_VerdunstungBeiRegen = false;
        protected bool m_VerdunstungBeiRegenOld = false;

        /// <summary>
        /// Without an assignment the type starts as default(EVerdunstung), the enum member with
        /// value zero.
        /// </summary>
        protected EVerdunstung m_Typ;
        protected EVerdunstung m_TypOld;
        protected double m_VerdunstungshoeheOld = 0;
        protected string m_Zeitmuster;
        protected string m_ZeitmusterOld;
        /// <summary>
        /// Resolved pattern object; it has no Old copy and is rebuilt from m_Zeitmuster whenever
        /// the name is set.
        /// </summary>
        private ZeitmusterDO m_ZeitmusterRef;
        #endregion Felder

        #region Properties

        #region Jahresgang
        [EvdaniaMetaData("VerdunstungDO_Jahresgang", -1, false, true, false, false, false, -1, true)]
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Intern definierte Werte für einen Jahresgang werden berücksichtigt.")]
        public bool Jahresgang
        {
            get
            {
                return m_Jahresgang;
            }
            set
            {
                var NPChangedStarted = false;
                if (value != m_Jahresgang)
                {
                    SetModified();
                    m_Jahresgang = value;

                    NotifyPropertyChangedStarted(nameof(Jahresgang));
                    NPChangedStarted = true;
                }

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(Jahresgang));
                    NotifyPropertyChangedFinished(nameof(Jahresgang));
                }
            }
        }
        #endregion Jahresgang
        #region Tagesgang
        [EvdaniaMetaData("VerdunstungDO_Tagesgang", -1, false, true, false, false, false, -1, true)]
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Intern definierte Werte für einen Tagesgang werden berücksichtigt.")]
        public bool Tagesgang
        {
            get
            {
                return m_Tagesgang;
            }
            set
            {
                var NPChangedStarted = false;
                if (value != m_Tagesgang)
                {
                    SetModified();
                    m_Tagesgang = value;

                    NotifyPropertyChangedStarted(nameof(Tagesgang));
                    NPChangedStarted = true;
                }

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(Tagesgang));
                    NotifyPropertyChangedFinished(nameof(Tagesgang));
                }
            }
        }
        #endregion Tagesgang
        #region VerdunstungBeiRegen
        [EvdaniaMetaData("VerdunstungDO_VerdunstungBeiRegen", -1, false, true, false, false, false, -1, true)]
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Angabe, ob Verdunstung bei Regen stattfindet.")]
        public bool VerdunstungBeiRegen
        {
            get
            {
                return m_VerdunstungBeiRegen;
            }
            set
            {
                var NPChangedStarted = false;
                if (value != m_VerdunstungBeiRegen)
                {
                    SetModified();
                    m_VerdunstungBeiRegen = value;

                    NotifyPropertyChangedStarted(nameof(VerdunstungBeiRegen));
                    NPChangedStarted = true;
                }

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(VerdunstungBeiRegen));
                    NotifyPropertyChangedFinished(nameof(VerdunstungBeiRegen));
                }
            }
        }
        #endregion VerdunstungBeiRegen
        #region Typ
        [EvdaniaMetaData("VerdunstungDO_Typ", -1, false, true, false, false, false, -1, true)]
        [DBModel("EVerdunstung")]
        [ResultOutput("EVerdunstung")]
        [Description("Verdunstungsart")]
        public EVerdunstung Typ
        {
            get
            {
                return m_Typ;
            }
            set
            {
                var NPChangedStarted = false;
                if (value != m_Typ)
                {
                    SetModified();
                    m_Typ = value;

                    NotifyPropertyChangedStarted(nameof(Typ));
                    NPChangedStarted = true;
                }

                if (NPChangedStarted)
                {
                    NotifyPropertyChanged(nameof(Typ));
                    NotifyPropertyChangedFinished(nameof(Typ));
                }
            }
        }
        #endregion Typ

        #region ZeitmusterRef
        /// <summary>
        /// Link zu einem gespeicherten Zeitmuster
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description(@"Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get
            {
                return m_ZeitmusterRef;
            }
            set
            {
                // The change is decided before SetReference runs, because afterwards the field
                // already holds the new value.
                bool NPChangedStarted = (value != m_ZeitmusterRef);
                if (NPChangedStarted)
                {
                    NotifyPropertyChangedStarted(nameof(ZeitmusterRef));
                }

                // The old name is kept so that, after SetReference has updated both the reference
                // and the name, the code can tell whether a Zeitmuster notification is also due.
                string zeitmusterOldName = m_Zeitmuster;
                SetReference<ZeitmusterDO>(ref m_ZeitmusterRef, ref m_Zeitmuster, value);

                // Only the reference rule runs here; the warning rule on the pattern's factors is
                // rerun only by the Zeitmuster setter and by Validate.
                ruleVerdunstungZeitmusterRef.IsValid(this);

                if (NPChangedStarted)
                {
                    // Unlike the other setters, the object is marked modified only after the
                    // reference has been stored.
                    SetModified();
                    NotifyPropertyChanged(nameof(ZeitmusterRef));
                    NotifyPropertyChangedFinished(nameof(ZeitmusterRef));

                    // Example: replacing pattern "A" with pattern "B" changes m_Zeitmuster from
                    // "A" to "B", so Zeitmuster listeners are told too; reassigning the same
                    // pattern leaves the name as is.
                    if (zeitmusterOldName != m_Zeitmuster)
                    {
                        NotifyPropertyChanged(nameof(Zeitmuster));
                    }
                }
            }
        }

        #endregion ZeitmusterRef

        #region ResultOutput
        /// <summary>
        /// Ergebnisausgabe: Entspricht ModelOutput, soll aber später ersetzt werden.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                // Result output is switched on for this type, so ExecuteDbCommand can be called
                // with ResultOutputAttribute.
                return true;
            }
        }


        /// <summary>
        /// Tabellenname der erweiterten Tabelle
        /// </summary>
        protected override string ResultTable
        {
            // Name of the result table the result command writes to.
            get { return "Verdunstung"; }
        }


        /// <summary>
        /// Fills the parameters of a result command prepared elsewhere and executes it; each
        /// parameter name used here must exist in the command.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Jahresgang"].Value = Jahresgang;
            command.Parameters["@Tagesgang"].Value = Tagesgang;
            command.Parameters["@VerdunstungBeiRegen"].Value = VerdunstungBeiRegen;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Verdunstungshoehe"].Value = Verdunstungshoehe;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            // A missing pattern is stored as DBNull, otherwise the pattern's Id is stored as the
            // foreign key.
            if (ZeitmusterRef != null)
            {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
            }
            else
            {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp is converted by EvdaniaDateTimeConverter for the command's provider
            // instead of being passed as a DateTime.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            // Only commands that contain @Original_Id get it, so the same method serves commands
            // with and without that key parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // Runs as a non-query; the affected row count is not checked.
            command.ExecuteNonQuery();
        }
        #endregion ResultOutput
        #region ModelOutput
        /// <summary>
        /// Modellausgabe
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Master-data variant of the result writer: same fields plus the three colour values,
        /// which the result command does not carry.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Jahresgang"].Value = Jahresgang;
            command.Parameters["@Tagesgang"].Value = Tagesgang;
            command.Parameters["@VerdunstungBeiRegen"].Value = VerdunstungBeiRegen;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Verdunstungshoehe"].Value = Verdunstungshoehe;
            command.Parameters["@Zeitmuster"].Value = Zeitmuster;
            if (ZeitmusterRef != null)
            {
                command.Parameters["@ZeitmusterRef"].Value = ZeitmusterRef.Id;
            }
            else
            {
                command.Parameters["@ZeitmusterRef"].Value = DBNull.Value;
            }
            // Colour settings are written only to the master-data command.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }
        #endregion ModelOutput

        #endregion Properties
        #region EvdaniaObjektDO Overrides
        /// <summary>
        /// This saves the current field values as the old values. CopyFromOld then restores them
        /// through the property setters, so notifications, SetModified and validation run again.
        /// Kommentar is restored from m_KommentarOld.
        /// </summary>
        protected override void Copy2Old()
        {
            // The reference object is not saved; only its name is, because restoring the name
            // through the setter resolves the reference again.
            m_JahresgangOld = m_Jahresgang;
            m_TagesgangOld = m_Tagesgang;
            m_VerdunstungBeiRegenOld = m_VerdunstungBeiRegen;
            m_TypOld = m_Typ;
            m_VerdunstungshoeheOld = m_Verdunstungshoehe;
            m_ZeitmusterOld = m_Zeitmuster;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Zeitmuster is restored through its setter, which re-links ZeitmusterRef from the
        /// restored name and reruns both pattern rules.
        /// </summary>
        protected override void CopyFromOld()
        {
            Jahresgang = m_JahresgangOld;
            Tagesgang = m_TagesgangOld;
            VerdunstungBeiRegen = m_VerdunstungBeiRegenOld;
            Typ = m_TypOld;
            Verdunstungshoehe = m_VerdunstungshoeheOld;
            Zeitmuster = m_ZeitmusterOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }


        /// <summary>
        /// Ausführung eines spezifischen DbCommands zur Ergebnisausgabe und Modellausgabe
        /// </summary>
        /// <DBAttributeTyp>Typ des verwendeten Attributs</DBAttributeTyp>
        /// <param name="command">abzuspeichernder Command</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Dispatch is by the generic type alone: ResultOutputAttribute picks the result
            // writer, and every other attribute type, such as DBModel, picks the master-data
            // writer.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        #endregion EvdaniaObjektOverride

        #region static Fields
        /// <summary>
        /// The lambda reads the static field it initialises; this works because the lambda runs
        /// only later, when IsValid is called.
        /// </summary>
        public static ValidationRule<VerdunstungDO> ruleVerdunstungZeitmuster = new ValidationRule<VerdunstungDO>((entity) =>
            {
                return ruleVerdunstungZeitmuster.Validate(entity, entity.Zeitmuster);
            }, new CheckElement[]
            {
                new CheckCondition<VerdunstungDO>()
                {
                    // A failed factor check gives a warning, not an error, so the object stays
                    // usable.
                    Typ = Basestructures.Enums.ValidationType.Warning,
                    Condition = Me => { return Me.CheckZeitmuster(); },
                    Message = GetResourceString("VerdunstungDO_Zeitmuster_ConditionValidator1")
                }
            }
        , "ruleVerdunstungZeitmuster".GetHashCode(),
        "Zeitmuster");
        /// <summary>
        /// Checks the resolved pattern object rather than its name.
        /// </summary>
        public static ValidationRule<VerdunstungDO> ruleVerdunstungZeitmusterRef = new ValidationRule<VerdunstungDO>((entity) =>
            {
                return ruleVerdunstungZeitmusterRef.Validate(entity, entity.m_ZeitmusterRef);
            }, new CheckElement[]
            {
                new CheckReference()
                {
                    // Marked optional, so a missing reference is handled differently from a wrong
                    // one; a reference that fails the check is reported as an error.
                    Typ = Basestructures.Enums.ValidationType.Error,
                    Optional = true,
                    Reference = "Zeitmuster",
                    Category = "",
                    ErrorNumber = ""
                }
            }
        , "ruleVerdunstungZeitmusterRef".GetHashCode(),
        "Zeitmuster");


        /// <summary>
        /// Uniqueness check on Name across evaporation objects, reported as an error in category
        /// "Hystem".
        /// </summary>
        public static ValidationRule<VerdunstungDO> ruleVerdunstung = new ValidationRule<VerdunstungDO>((entity) =>
        {
            return ruleVerdunstung.Validate(entity, entity.Name);
        }, new CheckElement[]
        {
            new CheckUnique<VerdunstungDO>()
            {
                Typ = Basestructures.Enums.ValidationType.Error, Category = "Hystem"
            }
        }
        , "ruleVerdunstung".GetHashCode(),
        "");

        #endregion static Fields
        #region override methods


        /// <summary>
        /// Combines the base result with the factor rule and the uniqueness rule; &amp;= on bool
        /// evaluates both sides, so every rule runs and records its messages even after an earlier
        /// one fails.
        /// </summary>
        public override bool Validate()
        {
            bool valid = base.Validate();

            // The reference rule is not rerun here; it runs from the setters and from
            // CheckReferences.
            valid &= ruleVerdunstungZeitmuster.IsValid(this);
            valid &= ruleVerdunstung.IsValid(this);

            return valid;
        }


        /// <summary>
        /// Class-level validation adds only the name uniqueness check to the base checks.
        /// </summary>
        public override bool ValidateClass()
        {
            bool valid = base.ValidateClass();

            valid &= ruleVerdunstung.IsValid(this);
            return valid;
        }


        /// <summary>
        /// After the base checks, the reference is resolved from the stored name before the
        /// reference rule runs, so the rule sees the current link.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName<ZeitmusterDO>(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleVerdunstungZeitmusterRef.IsValid(this);
        }
        #endregion override methods
        #region static Methods

        [Obsolete]
        public static VerdunstungDO CreateStandardVerdunstung(EvdaniaSystem extranSystem)
        {
            // The system is asked for the standard evaporation by its resource name, then the
            // standard values are written over it: periodic, 657 mm/a, all switches off.
            VerdunstungDO verdunstung = extranSystem.GetByName<VerdunstungDO>(Resources.StdVerdunstung, true);
            verdunstung.Jahresgang = false;
            verdunstung.Tagesgang = false;
            verdunstung.VerdunstungBeiRegen = false;
            verdunstung.Typ = EVerdunstung.Periodisch;
            verdunstung.Verdunstungshoehe = 657;

            return verdunstung;
        }


        /// <summary>
        /// Same pattern as the standard variant, but with type ohneVerdunstung and height 0.
        /// </summary>
        public static VerdunstungDO CreateOhneVerdunstung(EvdaniaSystem extranSystem)
        {
            VerdunstungDO verdunstung = extranSystem.GetByName<VerdunstungDO>(Resources.OhneVerdunstung, true);
            verdunstung.Jahresgang = false;
            verdunstung.Tagesgang = false;
            verdunstung.VerdunstungBeiRegen = false;
            verdunstung.Typ = EVerdunstung.ohneVerdunstung;
            verdunstung.Verdunstungshoehe = 0d;

            return verdunstung;
        }

        /// <summary>
        /// Returns true when no pattern is linked. It returns false when the pattern has any
        /// weekend hourly factors or weekday factors, which triggers the warning. Example: a
        /// pattern with seven weekday factors gives false; one with only monthly factors gives
        /// true.
        /// </summary>
        private bool CheckZeitmuster()
        {
            if (ZeitmusterRef == null)
            {
                return true;
            }
            else if (ZeitmusterRef.FaktorStundeWochenende != null && ZeitmusterRef.FaktorStundeWochenende.Count > 0)
            {
                return false;
            }
            else if (ZeitmusterRef.FaktorWochentag != null && ZeitmusterRef.FaktorWochentag.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates an evaporation object with a constant daily rate, converted to mm/a, under
        /// strName or, if that name is taken, under the first free name "strName_1", "strName_2"
        /// and so on.
        /// </summary>
        public static VerdunstungDO CreateKonstanteVerdunstung(EvdaniaSystem extranSystem, string strName, double dVerdHoehe)
        {
            // The call with false only looks for an existing object; the call with true yields an
            // object that the code then writes to.
            VerdunstungDO v = extranSystem.GetByName<VerdunstungDO>(strName, false);

            if (v == null)
            {
                v = extranSystem.GetByName<VerdunstungDO>(strName, true);
                // Example: 1.8 mm/d times 365 is 657 mm/a.
                v.Verdunstungshoehe = dVerdHoehe * 365;
            }
            else
            {
                bool NameOk = false;
                int i = 1;

                // Each pass tries the next numbered suffix; if strName_1 exists, the next pass
                // tries strName_2.
                while (!NameOk)
                {
                    v = extranSystem.GetByName<VerdunstungDO>(string.Format("{0}_{1}", strName, i), false);
                    if (v == null)
                    {
                        v = extranSystem.GetByName<VerdunstungDO>(string.Format("{0}_{1}", strName, i), true);
                        // dVerdHoehe is a daily rate in mm/d; the height is stored in mm/a, so 2
                        // gives 730 here as in the first branch. The setter then rounds the result
                        // to whole millimetres.
                        v.Verdunstungshoehe = dVerdHoehe * 365;
                        NameOk = true;
                    }
                    i++;
                    // The search stops and returns null once the counter passes 100.
                    if (i > 100)
                    {
                        return null;
                    }
                }
            }
            return v;
        }

        [Obsolete]
        public static string GetOhneVerdunstungName()
        {
            return Resources.OhneVerdunstung;
        }

        [Obsolete]
        public static string GetStdVerdunstungName()
        {
            return Resources.StdVerdunstung;
        }

        /// <summary>
        /// A name counts as taken if an evaporation object or a time pattern has it, since Create
        /// gives both the same name.
        /// </summary>
        public static bool Exists(EvdaniaSystem system, string strName)
        {
            VerdunstungDO verdunstung = system.GetByName<VerdunstungDO>(strName, false);
            ZeitmusterDO zeitmuster = system.GetByName<ZeitmusterDO>(strName, false);

            // Either object being present is enough; only a name free in both lists gives false.
            if (zeitmuster != null || verdunstung != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds an evaporation object and a same-named time pattern from the standard parameter
        /// set named strName. Returns true when nothing failed, including when no set has that
        /// name; any exception gives false.
        /// </summary>
        public static bool Create(EvdaniaSystem system, string strName, bool overwrite)
        {
            try
            {
                // The parameter file is loaded on every call, before the lookup, so the sets list
                // is filled before it is searched.
                StandardParameterVerdunstung.Load();
                // If several sets share the name, only the first is used.
                ParametersatzVerdunstung paranew = StandardParameterVerdunstung.Parameter.ParametersatzVerdunstung.FirstOrDefault(p => p.Name == strName);
                if (paranew != null)
                {
                    VerdunstungDO verdunstung = system.GetByName<VerdunstungDO>(paranew.Name, true);
                    verdunstung.VerdunstungBeiRegen = paranew.VerdunstungBeiRegen;
                    verdunstung.Verdunstungshoehe = paranew.Hoehe;
                    verdunstung.Kommentar = paranew.Kommentar;
                    // The pattern gets the set's name too; the time series below are written into
                    // this object.
                    verdunstung.ZeitmusterRef = system.GetByName<ZeitmusterDO>(paranew.Name, true);

                    foreach (var ts in paranew.Zeitreihen.Zeitreihe)
                    {
                        // Values are comma-separated text, for example "0.5,1.0,1.5", which gives
                        // the list 0.5, 1.0, 1.5.
                        string[] werteString = ts.Werte.Split(',');
                        List<double> werte = new List<double>();
                        foreach (var w in werteString)
                        {
                            // Invariant culture makes the dot the decimal separator whatever the
                            // user's locale; text that is not a number throws and ends in the
                            // catch.
                            werte.Add(double.Parse(w, CultureInfo.InvariantCulture.NumberFormat));
                        }
                        // Only monthly and hourly series are applied; a series of any other type
                        // is read but not stored.
                        switch (ts.Typ)
                        {
                            case ParametersatzVerdunstungZeitreihenZeitreiheTyp.Monat:
                                verdunstung.ZeitmusterRef.FaktorMonat = werte;
                                break;
                            case ParametersatzVerdunstungZeitreihenZeitreiheTyp.Stunde:
                                verdunstung.ZeitmusterRef.FaktorStunde = werte;
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Objects already obtained or partly filled before the exception are not removed
                // from the system.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the standard parameter file and returns its list of evaporation sets, for example
        /// to offer the names that Create accepts.
        /// </summary>
        public static List<ParametersatzVerdunstung> GetParametersaetze()
        {
            StandardParameterVerdunstung.Load();
            return StandardParameterVerdunstung.Parameter.ParametersatzVerdunstung;
        }
        #endregion static Methods
    }
}
