/*
 * Models a pump as a network edge with a pump type, an optional control node, on and off heights,
 * and two level-to-output tables: one for switching up and one for switching down. Property
 * setters mark the object modified, run the matching static validation rules and raise started,
 * changed and finished notifications in that order. Copy2Old and CopyFromOld take and restore a
 * snapshot of the editable state. The object is written to model or result databases, and to and
 * from exchange objects, field by field. PruefePumpeTabelle keeps the per-pump PumpeTabelleDO
 * child entities in step with Tabelle, and Delete and UnDelete carry them along.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

using System.Data.Common;

using NetTopologySuite.Geometries;

using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects.Properties;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Pumpe
    /// </summary>
    [Serializable]
    [DBModel("Pumpe", true)]
    [ResultOutput("Pumpe", true)]
    [HEConnect(true)]
    [Description("")]
    public partial class PumpeDO : KanteDO, IPumpe, ITabelle
    {

        /// <summary>
        /// Validation Rule for <see cref="Typ"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeTyp =
            new ValidationRule<PumpeDO>((entity) => rulePumpeTyp.Validate(entity, entity.Typ),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // Three checks guard the pump type: the online types need non-empty tables,
                    // only one OffLine edge may leave a given upper node, and the stored number
                    // must be a defined EPumpentyp value. Each rule's lambda refers to its own
                    // static field, which works because the lambda only runs after the field has
                    // been assigned.
                    Condition = (Me) => Me.CheckPumpentyp(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Typ_ConditionValidator1"),
                    Typ = ValidationType.Error
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckIdealePumpe(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Typ_ConditionValidator2"),
                    Typ = ValidationType.Error,
                    Category ="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckTyp(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Typ_ConditionValidator3"),
                    Typ = ValidationType.Error,
                    Category="EXTRAN"
                }
                }, "rulePumpeTyp".GetHashCode(), "Typ");
        /// <summary>
        /// New pumps start as OnLineWasserstand. As a result, CheckPumpentyp fails on a fresh
        /// object until Tabelle and TabelleRunter hold rows.
        /// </summary>
        protected EPumpentyp m_Typ = EPumpentyp.OnLineWasserstand;

        /// <summary>
        /// The *Old fields hold the snapshot written by Copy2Old and read back by CopyFromOld. They
        /// are not touched anywhere else in this class.
        /// </summary>
        protected EPumpentyp m_TypOld;

        /// <summary>
        /// Holds the control node's name. m_SteuerschachtRef holds the resolved node, and both
        /// setters keep the two in step.
        /// </summary>
        protected string m_Steuerschacht;

        /// <summary>
        /// Validation Rule for <see cref="Steuerschacht"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeSteuerschacht =
            new ValidationRule<PumpeDO>((entity) => rulePumpeSteuerschacht.Validate(entity, entity.Steuerschacht),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // A control node set on a pump that is itself active must also be active,
                    // unless it is the pump's own upper node or the type is OffLine or
                    // OnLineWasserstand.
                    Condition = (me) => me.CheckSteuerschachtWirdSimuliert(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Steuerschacht_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                }
                }, "rulePumpeSteuerschacht".GetHashCode(), "Steuerschacht");

        /// <summary>
        /// Resolved node for Steuerschacht. It is filled by name in the Steuerschacht setter and in
        /// CheckReferences, and it is null when the name matches no node.
        /// </summary>
        private KnotenDO m_SteuerschachtRef;

        /// <summary>
        /// Validation Rule for <see cref="SteuerschachtRef"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeSteuerschachtRef =
            new ValidationRule<PumpeDO>((entity) => rulePumpeSteuerschachtRef.Validate(entity, entity.m_SteuerschachtRef),
                new CheckElement[] {
                new CheckReference()
                {
                    // Validates the resolved reference object rather than the name string. It is
                    // registered under the property name Steuerschacht, so its messages attach to
                    // that field.
                    Reference = "Steuerschacht",
                    Typ = ValidationType.Error,
                    Optional = true,
                    Category = "",
                    ErrorNumber = ""
                }
                }, "rulePumpeSteuerschachtRef".GetHashCode(), "Steuerschacht");

        protected string m_SteuerschachtOld;

        /// <summary>
        /// Height in m NN, rounded to three decimals by the setter. Null means not set, and null
        /// passes the height checks because lifted comparisons with null are false.
        /// </summary>
        protected double? m_Einschalthoehe;

        /// <summary>
        /// Validation Rule for <see cref="Einschalthoehe"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeEinschalthoehe =
            new ValidationRule<PumpeDO>((entity) => rulePumpeEinschalthoehe.Validate(entity, entity.Einschalthoehe),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // For types other than OnLineWasserstand and OnLineWasserstandsdifferenz, the
                    // on height must lie above the upper node's floor and at or below its ground
                    // level.
                    Condition = (Me) => Me.CheckEinschalthoehe(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Einschalthoehe_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category="Exran"
                }
                }, "rulePumpeEinschalthoehe".GetHashCode(), "Einschalthoehe");

        protected double? m_EinschalthoeheOld;

        protected double? m_Ausschalthoehe;

        /// <summary>
        /// Validation Rule for <see cref="Ausschalthoehe"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeAusschalthoehe =
            new ValidationRule<PumpeDO>((entity) => rulePumpeAusschalthoehe.Validate(entity, entity.Ausschalthoehe),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // Applies the same floor-to-ground window as the on height, using
                    // Ausschalthoehe.
                    Condition = (Me) => Me.CheckAusschalthoehe(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Ausschalthoehe_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                }
                }, "rulePumpeAusschalthoehe".GetHashCode(), "Ausschalthoehe");

        protected double? m_AusschalthoeheOld;

        protected bool m_Anfangsstatus;

        protected bool m_AnfangsstatusOld;

        /// <summary>
        /// Up-switching table whose Key is a water level (or a level difference, for
        /// OnLineWasserstandsdifferenz) and whose Value is the output. The constructor leaves it
        /// null; CreateTable and several checks index row 0 directly.
        /// </summary>
        protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;

        /// <summary>
        /// Validation Rule for <see cref="Tabelle"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpeTabelle =
            new ValidationRule<PumpeDO>((entity) => rulePumpeTabelle.Validate(entity, entity.Tabelle),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // Seven table checks run in this order. The monotonic-output check and the
                    // first-row check only warn; the others are errors.
                    Condition = (Me) => Me.CheckTabelle(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckTabelleRunter(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator2"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckSchaltpunktbereich(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator3"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckSchaltpunktbereichWasserstandsdifferenz(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator4"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckPumpeOnlineWasserstandsdifferenzMonotonFallend(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator5"),
                    Typ = ValidationType.Warning,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckGleicherWasserstandOnlineKont(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator6"),
                    Typ = ValidationType.Error,
                    Category="EXTRAN"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckErsteZeile(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_Tabelle_ConditionValidator7"),
                    Typ = ValidationType.Warning,
                    Category="Extran"
                }
                }, "rulePumpeTabelle".GetHashCode(), "Tabelle");

        /// <summary>
        /// Holds the collection reference itself, not a copy of its rows. Restoring therefore
        /// brings back that same collection object with whatever entries it holds at that moment.
        /// </summary>
        protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_TabelleOld;

        /// <summary>
        /// Set and notified here, but not persisted, copied to exchange objects or validated by any
        /// code in this class.
        /// </summary>
        protected string m_NameTabelle;

        /// <summary>
        /// Down-switching table with one row per stage. For OnLineWasserstandKontinuierlich it must
        /// match Tabelle in row count and in each row's output.
        /// </summary>
        protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_TabelleRunter;

        protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_TabelleRunterOld;

        /// <summary>
        /// Id under which TabelleRunter is stored in the Tabelleninhalte tables. -1 means no id has
        /// been assigned yet, and the export methods replace it with GetNextId before writing.
        /// </summary>
        protected int m_TabelleRunterId = -1;

        protected int m_TabelleRunterIdOld;

        /// <summary>
        /// Notified but not persisted, snapshotted or copied to exchange objects by this class.
        /// </summary>
        protected int m_Anfangsstufe;

        /// <summary>
        /// Validation Rule for the class <see cref="Evdania.Extran.Data.DataObjects.PumpeDO"/>
        /// </summary>
        public static ValidationRule<PumpeDO> rulePumpe =
            new ValidationRule<PumpeDO>((entity) => rulePumpe.Validate(entity, entity.Name),
                new CheckElement[] {
                new CheckCondition<PumpeDO>()
                {
                    // Class-level checks. Ausschalthoehe must not exceed Einschalthoehe, and
                    // CheckSteuerungMessdaten, which is not defined in this file, reports at
                    // Information level only.
                    Condition = (Me) => Me.CheckEinAusschalthoehe(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_CV_ConditionClassValidator1"),
                    Typ = ValidationType.Error,
                    Category="Extran"
                },
                new CheckCondition<PumpeDO>()
                {
                    Condition = (Me) => Me.CheckSteuerungMessdaten(),
                    Message = EvdaniaObjektDO.GetResourceString("PumpeDO_CV_ConditionClassValidator2"),
                    Typ = ValidationType.Information,
                    Category="EXTRAN"
                }
                }, "rulePumpe".GetHashCode(), "");

        /// <summary>
        /// Value returned by the GipsNo override for every pump.
        /// </summary>
        public static short GIPSNO = 6;

        /// <summary>
        /// Only TabelleRunter gets an empty collection here. Tabelle stays null until it is
        /// assigned or imported.
        /// </summary>
        public PumpeDO()
        {
            this.TabelleRunter = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        }

        /// <summary>
        /// Lieferte die Nummer der Hilfesystemseite die zu dem jeweiligen
        /// Parameter gehört.
        /// </summary>
        /// <returns></returns>
        public override int GetHelpId()
        {
            // No help page is assigned to pumps; the method always returns 0.
            return 0;
        }

        /// <summary>
        /// Pumpentyp
        /// </summary>
        [ResultOutput("EPumpentyp")]
        [DBModel("EPumpentyp")]
        [Description("Pumpentyp")]
        [EvdaniaMetaData("PumpeDO_Typ", -1, false, true, false, false, false, -1, true)]
        public EPumpentyp Typ
        {
            get { return this.m_Typ; }
            set
            {
                bool notify = false;
                // SetModified runs only on a real change. The type rule below runs on every
                // assignment, so assigning the same value still revalidates against the current
                // tables.
                if (value != this.m_Typ)
                {  // Werte sind unterschiedlich
                    this.SetModified();

                    this.m_Typ = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Typ"); }
                rulePumpeTyp.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        /// <summary>
        /// A plain auto property with no notification, validation or persistence in this class.
        /// </summary>
        public EPumpentyp OriginalType { get; set; }

        /// <summary>
        /// Name des Steuerschachtes bzw. z.b. Abrufzeitreihe
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Steuerschacht")]
        [EvdaniaMetaData("PumpeDO_Steuerschacht", -1, true, true, false, false, true, 30, true)]
        public string Steuerschacht
        {
            get { return this.m_Steuerschacht; }
            set
            {
                bool notify = false;
                // Trailing blanks are trimmed only when a system is attached and asks for it. For
                // example, "S12  " is stored as "S12", so that name lookup matches the node.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                if (value != this.m_Steuerschacht)
                {  // Werte sind unterschiedlich
                    this.SetModified();

                    this.m_Steuerschacht = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Steuerschacht"); }
                // Runs even when the name is unchanged, so the reference is re-resolved against
                // the current node list before both Steuerschacht rules run.
                SetReferenceName(ref this.m_SteuerschachtRef, this.m_Steuerschacht);
                rulePumpeSteuerschacht.IsValid(this);
                rulePumpeSteuerschachtRef.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("Steuerschacht");
                    NotifyPropertyChanged("SteuerschachtRef");
                    NotifyPropertyChangedFinished("Steuerschacht");
                }
            }
        }

        /// <summary>
        /// Steuerschacht
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public KnotenDO SteuerschachtRef
        {
            get { return m_SteuerschachtRef; }
            set
            {
                // Compares by reference to decide whether to notify. SetReference still runs for
                // an equal value, keeping the name and the object consistent.
                bool notify = !(value == m_SteuerschachtRef);
                if (notify) { NotifyPropertyChangedStarted("SteuerschachtRef"); }
                // Remembers the current name so a rename caused by SetReference can be announced
                // as a Steuerschacht change as well.
                string name = this.m_Steuerschacht;
                base.SetReference(ref this.m_SteuerschachtRef, ref this.m_Steuerschacht, value);
                rulePumpeSteuerschachtRef.IsValid(this);
                if (notify)
                {
                    this.SetModified();
                    NotifyPropertyChanged("SteuerschachtRef");
                    NotifyPropertyChangedFinished("SteuerschachtRef");

                    if (name != this.m_Steuerschacht)
                    { // Name wurde geändert!
                        NotifyPropertyChanged("Steuerschacht");
                    }
                }
            }
        }

        /// <summary>
        /// Einschalthöhe m NN. Die Einschalthöhe ist die Höhe über NN , bis zu der die Pumpe den
        /// Wasserspiegel im Zielschacht heben darf.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Einschalthöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("PumpeDO_Einschalthoehe", 3, true, true, false, false, false, -1, true)]
        public double? Einschalthoehe
        {
            get { return this.m_Einschalthoehe; }
            set
            {
                bool notify = false;
                // Rounding comes before the comparison. For example, with 12.346 stored, assigning
                // 12.34567 rounds to 12.346 and counts as no change, so nothing is marked modified
                // or notified.
                if (value.HasValue) { value = Math.Round(value.Value, 3); }
                if (value != this.m_Einschalthoehe)
                {  // Werte sind unterschiedlich
                    this.SetModified();
                    if (!value.HasValue)
                    {
                        this.m_Einschalthoehe = value;
                    }
                    else
                    {
                        this.m_Einschalthoehe = Math.Round(value.Value, 3);
                    }
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Einschalthoehe"); }
                rulePumpeEinschalthoehe.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("Einschalthoehe");
                    NotifyPropertyChangedFinished("Einschalthoehe");
                }
            }
        }

        /// <summary>
        /// Ausschalthöhe m NN. Die Ausschalthöhe ist die Höhe über NN, bis zu der die Pumpe bei
        /// ausgeschalteter Pumpe den Wasserspiegel im Zielschacht abfallen lässt.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Ausschalthöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("PumpeDO_Ausschalthoehe", 3, true, true, false, false, false, -1, true)]
        public double? Ausschalthoehe
        {
            get { return this.m_Ausschalthoehe; }
            set
            {
                bool notify = false;
                // Same three-decimal rounding as Einschalthoehe. For example, 8.0004 becomes 8.0,
                // so very small edits are absorbed.
                if (value.HasValue) { value = Math.Round(value.Value, 3); }
                if (value != this.m_Ausschalthoehe)
                {  // Werte sind unterschiedlich
                    this.SetModified();
                    if (!value.HasValue)
                    {
                        this.m_Ausschalthoehe = value;
                    }
                    else
                    {
                        this.m_Ausschalthoehe = Math.Round(value.Value, 3);
                    }

                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Ausschalthoehe"); }
                rulePumpeAusschalthoehe.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("Ausschalthoehe");
                    NotifyPropertyChangedFinished("Ausschalthoehe");
                }
            }
        }

        /// <summary>
        /// Soll die Pumpe am Anfang eigeschaltet sein?
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Soll die Pumpe am Anfang eingeschaltet sein?")]
        [EvdaniaMetaData("PumpeDO_Anfangsstatus", -1, false, true, false, false, false, -1, true)]
        public bool Anfangsstatus
        {
            get { return this.m_Anfangsstatus; }
            set
            {
                bool notify = false;
                // No validation rule covers Anfangsstatus, so the setter only marks the object
                // modified and notifies.
                if (value != this.m_Anfangsstatus)
                {  // Werte sind unterschiedlich
                    this.SetModified();

                    this.m_Anfangsstatus = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Anfangsstatus"); }
                if (notify)
                {
                    NotifyPropertyChanged("Anfangsstatus");
                    NotifyPropertyChangedFinished("Anfangsstatus");
                }
            }
        }

        /// <summary>
        /// PumpeTabelleDO rows that mirror Tabelle for database storage. PruefePumpeTabelle
        /// rebuilds this list, while FillFromDB appends to it without clearing.
        /// </summary>
        public List<PumpeTabelleDO> DBTabelle = new List<PumpeTabelleDO>();

        /// <summary>
        /// Schaltpunkt in Form eine Tabelle, bei finiter Regelung und nicht Regelung. Obere Zeile ist
        /// Einschaltpunkt und Steuerschachtwasserstand 
        /// </summary>
        [Description("Key: Wasserstand[mNN bzw. absolut], Value: Leistung [cbm/s] , bei OnLineWasserstand bzw OnLineWasserstandsdifferenz")]
        [EvdaniaMetaData("PumpeDO_Tabelle", -1, false, false, false, false, false, -1, true)]
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get { return this.m_Tabelle; }
            set
            {
                bool notify = false;
                // Compares by reference, and the setter never calls SetModified. Replacing the
                // collection or editing its rows therefore leaves the modified state to other
                // code.
                if (value != this.m_Tabelle)
                {  // Werte sind unterschiedlich
                    this.m_Tabelle = value;

                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Tabelle"); }
                // The table rule runs on every assignment. When SetFromDataObjectHecGenerated
                // assigns an empty collection before adding rows, it checks that empty collection.
                rulePumpeTabelle.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("Tabelle");
                    NotifyPropertyChangedFinished("Tabelle");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("PumpeDO_NameTabelle", -1, false, false, false, false, false, -1, true)]
        public string NameTabelle
        {
            get { return this.m_NameTabelle; }
            set
            {
                bool notify = false;
                if (value != this.m_NameTabelle)
                {  // Werte sind unterschiedlich
                    this.m_NameTabelle = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("NameTabelle"); }
                if (notify)
                {
                    NotifyPropertyChanged("NameTabelle");
                    NotifyPropertyChangedFinished("NameTabelle");
                }
            }
        }

        /// <summary>
        /// Schaltpunkt in Form eine Tabelle, bei finiter Regelung. Obere Zeile ist
        /// Einschaltpunkt und Steuerschachtwasserstand 
        /// </summary>
        [Description("Tabelle für die Schaltstufen zum Runterschalten, Key: Wasserstand [mNN], Value: Leistung [cbm/s]")]
        [EvdaniaMetaData("PumpeDO_TabelleRunter", -1, false, false, false, false, false, -1, true)]
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> TabelleRunter
        {
            get { return this.m_TabelleRunter; }
            set
            {
                bool notify = false;
                // Like Tabelle, replacing this collection does not mark the object modified and
                // triggers no validation.
                if (value != this.m_TabelleRunter)
                {  // Werte sind unterschiedlich

                    this.m_TabelleRunter = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("TabelleRunter"); }
                if (notify)
                {
                    NotifyPropertyChanged("TabelleRunter");
                    NotifyPropertyChangedFinished("TabelleRunter");
                }
            }
        }

        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("PumpeDO_TabelleRunterId", -1, false, false, false, false, false, -1, true)]
        public int TabelleRunterId
        {
            get { return this.m_TabelleRunterId; }
            set
            {
                bool notify = false;
                // Unlike the two table setters, a changed id marks the object modified, so a
                // freshly assigned export id gets saved.
                if (value != this.m_TabelleRunterId)
                {  // Werte sind unterschiedlich
                    this.SetModified();
                    this.m_TabelleRunterId = value;
                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("TabelleRunterId"); }
                if (notify)
                {
                    NotifyPropertyChanged("TabelleRunterId");
                    NotifyPropertyChangedFinished("TabelleRunterId");
                }
            }
        }

        /// <summary>
        /// Pumpenstufen am Anfang der Simulation
        /// </summary>
        [Description("Pumpenstufe am Anfang der Simulation")]
        [EvdaniaMetaData("PumpeDO_Anfangsstufe", -1, false, false, false, false, false, -1, true)]
        public int Anfangsstufe
        {
            get { return this.m_Anfangsstufe; }
            set
            {
                bool notify = false;
                if (value != this.m_Anfangsstufe)
                {  // Werte sind unterschiedlich

                    this.m_Anfangsstufe = value;

                    notify = true;
                }
                if (notify) { NotifyPropertyChangedStarted("Anfangsstufe"); }
                if (notify)
                {
                    NotifyPropertyChanged("Anfangsstufe");
                    NotifyPropertyChangedFinished("Anfangsstufe");
                }
            }
        }

        /// <summary>
        /// Both output flags are true, so pumps are written to the result database table "Pumpe" as
        /// well as to the model database.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        protected override string ResultTable { get { return "Pumpe"; } }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Steuerschacht"].Value = Steuerschacht;
            // Node references are written as their ids, or as DBNull when unresolved. The names
            // themselves go into their own columns.
            if (SteuerschachtRef != null) { command.Parameters["@SteuerschachtRef"].Value = SteuerschachtRef.Id; }
            else { command.Parameters["@SteuerschachtRef"].Value = DBNull.Value; }
            command.Parameters["@Einschalthoehe"].Value = Einschalthoehe;
            command.Parameters["@Ausschalthoehe"].Value = Ausschalthoehe;
            command.Parameters["@Anfangsstatus"].Value = Anfangsstatus;
            command.Parameters["@TabelleRunterId"].Value = TabelleRunterId;
            command.Parameters["@SchachtOben"].Value = SchachtOben;
            if (SchachtObenRef != null) { command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id; }
            else { command.Parameters["@SchachtObenRef"].Value = DBNull.Value; }
            command.Parameters["@SchachtUnten"].Value = SchachtUnten;
            if (SchachtUntenRef != null) { command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id; }
            else { command.Parameters["@SchachtUntenRef"].Value = DBNull.Value; }
            // DurchflussTrocken is written only to the result table. Material and the colour
            // fields are written only by the model-table method below.
            command.Parameters["@DurchflussTrocken"].Value = DurchflussTrocken;
            command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
            command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            // Geometry is serialised through BLOBConverter, and LastModified is converted per
            // command so it matches the target provider's date format.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // @Original_Id is only present in some command shapes, so it is filled when present
            // and the same current Id is used as the key.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();

        }

        protected override bool ModelOutput { get { return true; } }

        /// <summary>
        /// Fills and executes the model (master data) command. Its parameter set is the result set
        /// minus DurchflussTrocken plus Material, Color, ColorIndex and ColorLayerName.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Steuerschacht"].Value = Steuerschacht;
            if (SteuerschachtRef != null) { command.Parameters["@SteuerschachtRef"].Value = SteuerschachtRef.Id; }
            else { command.Parameters["@SteuerschachtRef"].Value = DBNull.Value; }
            command.Parameters["@Einschalthoehe"].Value = Einschalthoehe;
            command.Parameters["@Ausschalthoehe"].Value = Ausschalthoehe;
            command.Parameters["@Anfangsstatus"].Value = Anfangsstatus;
            command.Parameters["@TabelleRunterId"].Value = TabelleRunterId;
            command.Parameters["@SchachtOben"].Value = SchachtOben;
            if (SchachtObenRef != null) { command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id; }
            else { command.Parameters["@SchachtObenRef"].Value = DBNull.Value; }
            command.Parameters["@SchachtUnten"].Value = SchachtUnten;
            if (SchachtUntenRef != null) { command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id; }
            else { command.Parameters["@SchachtUntenRef"].Value = DBNull.Value; }
            command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
            command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
            command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
            command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
            command.Parameters["@Material"].Value = Material;
            command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes a snapshot of every editable field, both pump-specific and inherited from the
        /// edge, so CopyFromOld can roll back. Collections are captured by reference.
        /// </summary>
        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;

            m_SteuerschachtOld = m_Steuerschacht;

            m_EinschalthoeheOld = m_Einschalthoehe;

            m_AusschalthoeheOld = m_Ausschalthoehe;

            m_AnfangsstatusOld = m_Anfangsstatus;

            // Only the table references are stored here. In-place edits to the rows after the
            // snapshot are therefore not undone by CopyFromOld.
            m_TabelleOld = m_Tabelle;

            m_TabelleRunterOld = m_TabelleRunter;

            m_TabelleRunterIdOld = m_TabelleRunterId;

            m_SchachtObenOld = m_SchachtOben;

            m_SchachtUntenOld = m_SchachtUnten;

            m_EreignisbilanzierungOld = m_Ereignisbilanzierung;

            m_EreignisGrenzwertEndeOld = m_EreignisGrenzwertEnde;

            m_EreignisGrenzwertAnfangOld = m_EreignisGrenzwertAnfang;

            m_EreignisTrenndauerOld = m_EreignisTrenndauer;

            m_MaterialOld = m_Material;

            m_EreignisIndividuellOld = m_EreignisIndividuell;

            m_Zusatztext1Old = m_Zusatztext1;

            m_Zusatztext2Old = m_Zusatztext2;

            m_GeometryOld = m_Geometry;

            m_PlanungsstatusOld = m_Planungsstatus;

            m_ColorOld = m_Color;

            m_ColorIndexOld = m_ColorIndex;

            m_ColorLayerNameOld = m_ColorLayerName;

            m_NameOld = m_Name;

            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores the snapshot through the public setters rather than the fields. Each restore
        /// therefore marks the object modified where the value differs, re-runs the rules and
        /// raises notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            this.Typ = m_TypOld;

            this.Steuerschacht = m_SteuerschachtOld;

            this.Einschalthoehe = m_EinschalthoeheOld;

            this.Ausschalthoehe = m_AusschalthoeheOld;

            this.Anfangsstatus = m_AnfangsstatusOld;

            // Tabelle is restored before TabelleRunter, so the table rule, which also checks the
            // down table, sees the current TabelleRunter at that point.
            this.Tabelle = m_TabelleOld;

            this.TabelleRunter = m_TabelleRunterOld;

            this.TabelleRunterId = m_TabelleRunterIdOld;

            this.SchachtOben = m_SchachtObenOld;

            this.SchachtUnten = m_SchachtUntenOld;

            this.Ereignisbilanzierung = m_EreignisbilanzierungOld;

            this.EreignisGrenzwertEnde = m_EreignisGrenzwertEndeOld;

            this.EreignisGrenzwertAnfang = m_EreignisGrenzwertAnfangOld;

            this.EreignisTrenndauer = m_EreignisTrenndauerOld;

            this.Material = m_MaterialOld;

            this.EreignisIndividuell = m_EreignisIndividuellOld;

            this.Zusatztext1 = m_Zusatztext1Old;

            this.Zusatztext2 = m_Zusatztext2Old;

            this.Geometry = m_GeometryOld;

            this.Planungsstatus = m_PlanungsstatusOld;

            this.Color = m_ColorOld;

            this.ColorIndex = m_ColorIndexOld;

            this.ColorLayerName = m_ColorLayerNameOld;

            this.Name = m_NameOld;

            this.Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Chooses between the two column sets by the generic attribute type: ResultOutputAttribute
        /// selects the result columns, and any other type writes the model columns.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Prüft die Gesamte Validierung
        /// </summary>
        /// <returns>Ergebnis der Validierung</returns>
        public override bool Validate()
        {
            // Every rule is evaluated, even after one fails, because &= does not short-circuit.
            // That way all messages are collected in one pass.
            bool ok = base.Validate();
            ok &= rulePumpeTyp.IsValid(this);
            ok &= rulePumpeSteuerschacht.IsValid(this);
            ok &= rulePumpeEinschalthoehe.IsValid(this);
            ok &= rulePumpeAusschalthoehe.IsValid(this);
            ok &= rulePumpeTabelle.IsValid(this);
            ok &= rulePumpe.IsValid(this);
            return ok;
        }

        /// <summary>
        /// Prüft die Klassenvalidierung
        /// </summary>
        /// <returns>Ergebnis der Validierung</returns>
        public override bool ValidateClass()
        {
            // Only the class-level rule is added on top of the base class checks.
            bool ok = base.ValidateClass();
            ok &= PumpeDO.rulePumpe.IsValid(this);
            return ok;
        }

        /// <summary>
        /// Checks all object references and sets the reference object if it has not
        /// been performed before.
        /// </summary>
        public override void CheckReferences()
        {
            // The control node is resolved by name after the base references, then its reference
            // rule is re-run. This is needed after a bulk load, when nodes may have arrived after
            // the pump.
            base.CheckReferences();

            SetReferenceName(ref this.m_SteuerschachtRef, this.m_Steuerschacht);
            rulePumpeSteuerschachtRef.IsValid(this);
        }

        /// <summary>
        /// Copies an exchange object into this pump through the setters, so every assignment
        /// triggers its rule and notification. It returns false, changing nothing, when the
        /// argument is not a PumpeHec.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            PumpeHec hec = itwhhec as PumpeHec;
            if (hec == null) { return false; }

            this.Typ = hec.Typ;
            this.Steuerschacht = hec.Steuerschacht;
            this.Einschalthoehe = hec.Einschalthoehe;
            this.Ausschalthoehe = hec.Ausschalthoehe;
            this.Anfangsstatus = hec.Anfangsstatus;
            // A null source table leaves the current table in place. Otherwise a new collection
            // with newly built pairs replaces it, so the pump does not share pair objects with the
            // exchange object.
            if (hec.Tabelle != null)
            {
                this.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                hec.Tabelle.ForEach(ent => this.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value)));
            }
            if (hec.TabelleRunter != null)
            {
                this.TabelleRunter = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                hec.TabelleRunter.ForEach(ent => this.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value)));
            }
            this.SchachtOben = hec.SchachtOben;
            this.SchachtUnten = hec.SchachtUnten;
            this.Material = hec.Material;
            this.Zusatztext1 = hec.Zusatztext1;
            this.Zusatztext2 = hec.Zusatztext2;
            this.Planungsstatus = hec.Planungsstatus;
            this.Name = hec.Name;
            // Id and LastModified are overwritten from the source, so the pump takes on the
            // exchange object's identity.
            this.Id = hec.Id;
            this.Kommentar = hec.Kommentar;
            this.LastModified = hec.LastModified;

            // Only the first geometry interface this object implements is used. For a line edge,
            // the line converter copies the geometry from the exchange object.
            if (this is IPunctualGeometry)
            {
                IPunctualGeometryHec pgHec = itwhhec as IPunctualGeometryHec;
                if (pgHec != null)
                {
                    (this as IPunctualGeometry).XKoordinate = pgHec.XKoordinate;
                    (this as IPunctualGeometry).YKoordinate = pgHec.YKoordinate;
                }
            }
            else if (this is ILineGeometry)
            {
                ILineGeometryHec lHec = hec as ILineGeometryHec;
                if (lHec != null)
                {
                    HECConverterLineGeometry.Set(this, lHec);
                }
            }
            else if (this is IMultiPolygonGeometry)
            {
                IMultiPolygonGeometryHec mHec = hec as IMultiPolygonGeometryHec;
                if (mHec != null)
                {
                    HECConverterMultiPolygonGeometry.Set(this as IMultiPolygonGeometry, mHec);
                }
            }
            return true;

        }
        /// <summary>
        /// Builds a new PumpeHec from the current values. It mirrors the import field by field,
        /// with newly built key/value pairs so the lists do not share objects with this pump.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            PumpeHec hec = new PumpeHec();
            hec.Typ = this.Typ;
            hec.Steuerschacht = this.Steuerschacht;
            hec.Einschalthoehe = this.Einschalthoehe;
            hec.Ausschalthoehe = this.Ausschalthoehe;
            hec.Anfangsstatus = this.Anfangsstatus;
            // A null table stays null in the exchange object instead of becoming an empty list.
            if (this.Tabelle != null)
            {
                hec.Tabelle = new List<KeyValuePairHec<double, double>>();
                this.Tabelle.ForEach(ent => hec.Tabelle.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value)));
            }
            if (this.TabelleRunter != null)
            {
                hec.TabelleRunter = new List<KeyValuePairHec<double, double>>();
                this.TabelleRunter.ForEach(ent => hec.TabelleRunter.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value)));
            }
            hec.SchachtOben = this.SchachtOben;
            hec.SchachtUnten = this.SchachtUnten;
            hec.Material = this.Material;
            hec.Zusatztext1 = this.Zusatztext1;
            hec.Zusatztext2 = this.Zusatztext2;
            hec.Planungsstatus = this.Planungsstatus;
            hec.Name = this.Name;
            hec.Id = this.Id;
            hec.Kommentar = this.Kommentar;
            hec.LastModified = this.LastModified;

            if (this is IPunctualGeometry)
            {
                IPunctualGeometryHec pgHec = hec as IPunctualGeometryHec;
                if (pgHec != null)
                {
                    pgHec.XKoordinate = (this as IPunctualGeometry).XKoordinate;
                    pgHec.YKoordinate = (this as IPunctualGeometry).YKoordinate;
                }
            }
            else if (this is ILineGeometry)
            {
                ILineGeometryHec lHec = hec as ILineGeometryHec;
                if (lHec != null)
                {
                    HECConverterLineGeometry.Get(this, lHec);
                }
            }
            else if (this is IMultiPolygonGeometry)
            {
                IMultiPolygonGeometryHec mHec = hec as IMultiPolygonGeometryHec;
                if (mHec != null)
                {
                    HECConverterMultiPolygonGeometry.Get(this as IMultiPolygonGeometry, mHec);
                }
            }
            return hec;
        }
        public override short GipsNo { get => GIPSNO; }
        /// <summary>
        /// Shifts every height by the mean of the two node shifts. For example, hdiffO 0.2 and
        /// hdiffU 0.4 give 0.3. A null on or off height stays null, because lifted addition with
        /// null yields null.
        /// </summary>
        public override void TransformHeigth(double hdiffO, double hdiffU)
        {
            double hdiff = (hdiffO + hdiffU) / 2;
            Einschalthoehe += hdiff;
            Ausschalthoehe += hdiff;
            // OffLine, OnLineWasserstand and OnLineWasserstandsdifferenz leave the tables alone,
            // since their keys are not shifted. Because OnLineWasserstand is handled here, only
            // OnLineWasserstandKontinuierlich reaches the table shift below.
            if (Typ == EPumpentyp.OffLine ||
                Typ == EPumpentyp.OnLineWasserstand ||
                Typ == EPumpentyp.OnLineWasserstandsdifferenz)
            {
                base.TransformHeigth(hdiffO, hdiffU);
                return;
            }
            else if (Typ == EPumpentyp.OnLineWasserstandKontinuierlich ||
                Typ == EPumpentyp.OnLineWasserstand)
            {
                // Keys are changed in place on the existing pair objects, so the collection
                // identity stays the same while each water level moves by hdiff.
                if (this.TabelleRunter != null)
                {
                    foreach (var ent in this.TabelleRunter)
                    {
                        ent.Key += hdiff;
                    }
                }
                if (this.Tabelle != null)
                {
                    foreach (var ent in this.Tabelle)
                    {
                        ent.Key += hdiff;
                    }
                }
            }
            // All types not returned from above, including those matching neither branch, finish
            // with the base edge transform.
            base.TransformHeigth(hdiffO, hdiffU);
        }
        /// <summary>
        /// Create tables
        /// </summary>
        /// <param name="extranSystem">EvdaniaSystem</param>
        public static void CreateTables(EvdaniaSystem extranSystem)
        {
            // Runs CreateTable on every pump in the system. Each call then syncs that pump's
            // PumpeTabelleDO rows.
            extranSystem.GetList<PumpeDO>().ForEach(p => p.CreateTable());
        }

        /// <summary>
        /// Re-syncs the database row objects for every pump without normalising the tables first.
        /// </summary>
        public static void PruefeAllePumpenTabellen(EvdaniaSystem extranSystem)
        {
            extranSystem.GetList<PumpeDO>().ForEach(p => p.PruefePumpeTabelle());
        }

        /// <summary>
        /// Create tables
        /// </summary>
        public void CreateTable()
        {
            // Normalises the tables after import and then syncs the row objects. OffLine pumps
            // return at once. For the online types, Tabelle must hold at least one row, because
            // row 0 is read without a check.
            if (this.Typ == EPumpentyp.OffLine)
            {
                return;
            }

            // For OnLineWasserstand, the first row's key is forced to 0 while its output is kept.
            // For example, (1.5, 0.2) becomes (0, 0.2).
            if (this.Typ == EPumpentyp.OnLineWasserstand)
            {
                this.Tabelle[0] = new EvdaniaKeyValuePair<double, double>(0, this.Tabelle[0].Value);
                if (this.TabelleRunter != null && this.TabelleRunter.Count > 0)
                {
                    this.TabelleRunter[0] = new EvdaniaKeyValuePair<double, double>(0, this.TabelleRunter[0].Value);
                }
            }
            else if (this.Typ == EPumpentyp.OnLineWasserstandKontinuierlich || this.Typ == EPumpentyp.OnLineWasserstandsdifferenz)
            {
                // For the continuous type, the first key becomes the floor of the control node,
                // falling back to the upper node, or 0 when neither is resolved. For
                // OnLineWasserstandsdifferenz it stays 0.
                double Sohlhoehe = 0;
                if (this.Typ == EPumpentyp.OnLineWasserstandKontinuierlich)
                {
                    if (this.SteuerschachtRef != null)
                    {
                        Sohlhoehe = SteuerschachtRef.Sohlhoehe;
                    }
                    else if (this.SchachtObenRef != null)
                    {
                        Sohlhoehe = SchachtObenRef.Sohlhoehe;
                    }
                }
                // Replacing row 0 with a new pair raises a collection change rather than a
                // property change on the old pair.
                this.Tabelle[0] = new EvdaniaKeyValuePair<double, double>(Sohlhoehe, this.Tabelle[0].Value);
                if (this.TabelleRunter != null && this.TabelleRunter.Count > 0)
                {
                    this.TabelleRunter[0] = new EvdaniaKeyValuePair<double, double>(Sohlhoehe, this.TabelleRunter[0].Value);
                }
            }
            // Extra down-table rows are dropped from the end until both tables have the same
            // length. For example, 4 down rows against 3 up rows leaves 3, and a warning is logged
            // under the category "Import".
            if (this.TabelleRunter != null && this.TabelleRunter.Count > this.Tabelle.Count)
            {
                while (this.TabelleRunter.Count > this.Tabelle.Count)
                {
                    this.TabelleRunter.RemoveAt(this.TabelleRunter.Count - 1);
                }
                this.evdaniaSystem.Validator.AddErrorMessage(ValidationType.Warning, this, "", Extran.Data.DataObjects.Properties.Resources.PumpenstufeEntfernt, "Import");
            }
            // Runs after normalisation, so the database rows receive the adjusted first-row keys.
            PruefePumpeTabelle();
        }

        /// <summary>
        /// Orders row objects by water level only; rows with equal levels keep no defined relative
        /// order.
        /// </summary>
        private static int ComparePumpeTabelle(PumpeTabelleDO x, PumpeTabelleDO y)
        {
            int val1 = x.Wasserstand.CompareTo(y.Wasserstand);
            return val1;
        }

        /// <summary>
        /// Syncs DBTabelle and the stored PumpeTabelleDO entities with Tabelle, matching the
        /// entities by pump name. When the counts differ, they are deleted and recreated; when they
        /// match, the entities are reused in water-level order.
        /// </summary>
        public void PruefePumpeTabelle()
        {
            List<PumpeTabelleDO> listDBTabelle = evdaniaSystem.GetList<PumpeTabelleDO>(p => p.Pumpe == this.Name);
            // A count mismatch triggers a full rebuild. For example, 2 stored rows against 3 table
            // rows deletes both and creates 3 new ones. A null Tabelle deletes every row and
            // creates none.
            if (listDBTabelle == null || this.Tabelle == null || listDBTabelle.Count != this.Tabelle.Count)
            {
                DBTabelle.Clear();
                if (listDBTabelle != null)
                {
                    foreach (PumpeTabelleDO pt in listDBTabelle)
                    {
                        evdaniaSystem.Delete(pt);
                    }
                }
                if (this.Tabelle != null)
                {
                    foreach (EvdaniaKeyValuePair<double, double> pos in this.Tabelle)
                    {
                        PumpeTabelleDO pt = evdaniaSystem.CreateEntity<PumpeTabelleDO>();
                        pt.Pumpe = this.Name;
                        // The name is built from the id the system just gave the new entity, for
                        // example PT_ followed by that id.
                        pt.Name = $"PT_{pt.Id}";
                        pt.Wasserstand = pos.Key;
                        pt.Leistung = pos.Value;
                        DBTabelle.Add(pt);
                    }
                }
            }
            else
            {
                // Stored rows are sorted by their old water levels and then overwritten position
                // by position. The lowest stored row therefore takes table row 0, whatever order
                // Tabelle itself is in.
                listDBTabelle.Sort(ComparePumpeTabelle);
                DBTabelle.Clear();
                for (int i = 0; i < this.Tabelle.Count; i++)
                {
                    PumpeTabelleDO pt = listDBTabelle[i];
                    var pos = this.Tabelle[i];
                    pt.Wasserstand = pos.Key;
                    pt.Leistung = pos.Value;
                    DBTabelle.Add(pt);
                }
            }
        }

        /// <summary>
        /// Scans every row for the largest output instead of trusting the row order. For example,
        /// outputs 0.1, 0.4 and 0.3 give 0.4. A null or empty table gives 0.
        /// </summary>
        public double GetMaxLeistung()
        {
            if (this.Tabelle != null && this.Tabelle.Count > 0)
            {
                double max = double.MinValue;
                foreach (var pos in this.Tabelle)
                {
                    if (pos.Value > max)
                    { max = pos.Value; }
                }
                return max;
            }
            return 0;
        }

        public override void ExportToResultDB(DirectDatabase db)
        {
            // A pump without an id for its down table gets a fresh one before the base export, so
            // the row written by the base export and the Tabelleninhalte rows use the same id.
            if (TabelleRunterId == -1)
            {
                TabelleRunterId = this.evdaniaSystem.GetNextId();
            }
            base.ExportToResultDB(db);
            // The down table is stored separately under TabelleRunterId. Tabelle is not written by
            // this method.
            Tabelleninhalte.ExportToResultDB(db, this.TabelleRunterId, this.TabelleRunter);
        }

        public override void ExportToModelDB(DirectDatabase db)
        {
            if (this.TabelleRunterId == -1)
            {
                this.TabelleRunterId = this.evdaniaSystem.GetNextId();
            }
            else
            {
                // Copies of pumps can carry the same down-table id. When another pump already uses
                // it, this pump takes a new id, so one pump's export does not overwrite another
                // pump's table.
                bool TabelleRunterIdVorhanden = this.evdaniaSystem.GetEnum<PumpeDO>(p => p.Id != this.Id && p.TabelleRunterId == this.TabelleRunterId).Any();
                if (TabelleRunterIdVorhanden)
                {
                    this.TabelleRunterId = this.evdaniaSystem.GetNextId();
                }
            }
            base.ExportToModelDB(db);
            Tabelleninhalte.ExportToModelDB(db, this.TabelleRunterId, this.TabelleRunter);
        }


        public override void FillFromDB(DirectDatabase db)
        {
            base.FillFromDB(db);
            // Reads the down table with the id loaded by the base class. With -1 or an unknown id,
            // the result depends on Tabelleninhalte.ReadFromDB.
            this.TabelleRunter = Evdania.Extran.Data.DataObjects.Tabelleninhalte.ReadFromDB(db, this.TabelleRunterId, false);
            if (this.evdaniaSystem != null)
            {
                IBusinessEntity TabelleRunterStufen = this.evdaniaSystem.GetById(this.TabelleRunterId);
                // If the stored id belongs to a SpeicherschachtDO entity, the id is taken by
                // another object. The pump then gets a new id, is marked as created for the model
                // database, and its table is rewritten under that id at once.
                if (TabelleRunterStufen is SpeicherschachtDO)
                {
                    this.TabelleRunterId = this.evdaniaSystem.GetNextId();
                    this.stateModelDB = ERecordState.Created;
                    Tabelleninhalte.ExportToModelDB(db, this.TabelleRunterId, this.TabelleRunter);
                }

                // Gathers already loaded PumpeTabelleDO rows whose pump name matches this pump and
                // appends each one to its referenced pump's DBTabelle. Loading the same rows twice
                // therefore adds them twice.
                foreach (var item in this.evdaniaSystem.GetList<PumpeTabelleDO>())
                {
                    if (item.Pumpe == this.Name)
                    {
                        // Assigning the same name runs the Pumpe setter again before PumpeRef is
                        // read on the next line.
                        item.Pumpe = item.Pumpe;
                        if (item.PumpeRef != null)
                        {
                            item.PumpeRef.DBTabelle.Add(item); // DBTabelle sollte bei Dateien ohne änderung nicht mehr geändert werden müssen
                        }
                    }
                }
            }
        }

        /// <summary>
        /// prüft, ob die Einschalthöhe der Pumpe oberhalb des Schachtes liegt
        /// </summary>
        /// <returns>bool, ob die Einschalthoehe oberhalb des Schachtes liegt</returns>
        private bool CheckEinschalthoehe()
        {
            // OnLineWasserstand and OnLineWasserstandsdifferenz pass without any check. For the
            // other types the height is checked against the upper node only, not the control node.
            if (this.Typ == EPumpentyp.OnLineWasserstand || this.Typ == EPumpentyp.OnLineWasserstandsdifferenz) { return true; }

            if (this.SchachtObenRef != null)
            {
                KnotenDO knoten = this.SchachtObenRef;
                // The allowed window is above the floor and up to the ground level. For example,
                // with floor 100 and ground 104, 100.0 fails, 102.5 passes and 104.0 passes.
                if (this.Einschalthoehe > knoten.Gelaendehoehe || this.Einschalthoehe <= knoten.Sohlhoehe)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// prüft, ob die Ausschalthöhe der Pumpe oberhalb des Schachtes liegt
        /// </summary>
        /// <returns>bool, ob die Ausschalthoehe oberhalb des Schachtes liegt</returns>
        private bool CheckAusschalthoehe()
        {
            if (this.Typ == EPumpentyp.OnLineWasserstand || this.Typ == EPumpentyp.OnLineWasserstandsdifferenz) { return true; }

            if (this.SchachtObenRef != null)
            {
                KnotenDO knoten = this.SchachtObenRef;
                // Uses the same window as the on height. A missing upper node, or a null height,
                // passes.
                if (this.Ausschalthoehe > knoten.Gelaendehoehe || this.Ausschalthoehe <= knoten.Sohlhoehe)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob der Steuerschacht bei einer Simulation der Pumpe auch simuliert wird
        /// if ^SteuerschachtRef oder ^SteuerschachtRef = ^SchachtObenRef oder ^Typ = Optimierungspumpe oder ^Typ = Explizite Pumpe then CheckSteuerschachtWirdSimuliert = true else (if ^Planungsstatus = Geplant then CheckSteuerschachtWirdSimuliert = true else CheckSteuerschachtWirdSimuliert = ^SteuerschachtRef.Planungsstatus = Bestand) end if
        /// </summary> 
        /// <returns></returns> 
        private bool CheckSteuerschachtWirdSimuliert()
        {
            // The checks run in order, and the first match passes. Failure is only possible for
            // OffLine-excluded types whose own PlanungsstatusAktiv is true and whose separate
            // control node is not active.
            if (this.SteuerschachtRef == null)
            {
                // bei einer OnLineWasserstandsdifferenz bzw. OnLineWasserstand OHNE Steuerschacht wird der Oberwasserstand des Pumpenschachtes genutzt
                return true;
            }
            // A control node that is the upper node itself is always simulated together with the
            // pump.
            if (this.SteuerschachtRef == this.SchachtObenRef)
            {
                return true;
            }
            if (this.Typ == EPumpentyp.OffLine || this.Typ == EPumpentyp.OnLineWasserstand)
            {
                return true;
            }
            if (!this.PlanungsstatusAktiv)
            {
                return true;
            }
            // The outcome depends only on whether the control node is active in planning.
            return (this.SteuerschachtRef.PlanungsstatusAktiv);
        }

        /// <summary>
        /// Prüft, ob die Einschalthöhe größer ist as die Ausschalthöhe, sofern diese nicht NULL sind
        /// if NOT ^Einschalthoehe Is Nothing and NOT ^Ausschalthoehe Is Nothing = True then CheckEinAusschalthoehe = ^Ausschalthoehe &lt; ^Einschalthoehe else CheckEinAusschalthoehe = True end if
        /// </summary> 
        private bool CheckEinAusschalthoehe()
        {
            // When both heights are set, equal values pass; the check only fails when off is
            // strictly above on. For example, on 101.2 and off 101.5 fails.
            if ((this.Einschalthoehe != null) && (this.Ausschalthoehe != null))
            {
                if (this.Ausschalthoehe > this.Einschalthoehe)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob die Pumpe, falls es sich um eine Optimierungspumpe handelt auch die einzige im Schacht ist
        /// if ^Typ = Optimierungspumpe and NOT ^SchachtObenRef Is Nothing then   CheckIdealePumpe = none (x INROLE KanteDO (ListRefs) where (^Name &lt;> x.Name and ^SchachtOben = x.SchachtOben) cast KanteDO).Count() &lt; 1  else   CheckIdealePumpe = True   end if
        ///</summary>
        private bool CheckIdealePumpe()
        {
            // Applies only to OffLine pumps with a resolved upper node. Any other edge, with a
            // different name, that references that node and has the same upper node name makes the
            // check fail.
            if ((this.Typ == EPumpentyp.OffLine) && (this.SchachtObenRef != null))
            {
                foreach (BusinessEntity be in this.SchachtObenRef.ListRefs)
                {
                    if (be is KanteDO)
                    {
                        KanteDO k = be as KanteDO;
                        if ((k.Name != this.Name) && (k.SchachtOben == this.SchachtOben))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public bool CheckTyp()
        {
            // Fails when the stored number is not a defined EPumpentyp member, for example after
            // importing an unknown code.
            return this.CheckEnum((int)this.Typ, typeof(EPumpentyp));
        }

        /// <summary>
        /// For the online types, Tabelle must exist and hold a row. OnLineWasserstandKontinuierlich
        /// and OnLineWasserstand also need a non-empty TabelleRunter. OffLine, and any other value,
        /// passes.
        /// </summary>
        public bool CheckPumpentyp()
        {
            if (this.Typ == EPumpentyp.OnLineWasserstandKontinuierlich || this.Typ == EPumpentyp.OnLineWasserstand
                || this.Typ == EPumpentyp.OnLineWasserstandsdifferenz || this.Typ == EPumpentyp.OnLineWasserstand)
            {
                if (this.m_Tabelle == null || this.m_Tabelle.Count == 0)
                {
                    return false;
                }
                if (this.Typ == EPumpentyp.OnLineWasserstandKontinuierlich || this.Typ == EPumpentyp.OnLineWasserstand)
                {
                    if (this.m_TabelleRunter == null || this.m_TabelleRunter.Count == 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob die Tabelle nicht NULL und es mindestens einen Eintrag gibt,<br/>
        /// die Wasserstände in der Tabelle aufsteigend sortiert sind, wobei die Pumpen<br/>
        /// ohne Steuerpegel sind auch negative Wasserstände erlaubt,<br/>
        /// die Leistung nicht negativ ist
        /// </summary>
        /// <returns>Ergebnis der Prüfung</returns>
        public bool CheckTabelle()
        {
            // OffLine pumps need no table. For the rest, a null table passes here, because both
            // helper checks return true on null; CheckPumpentyp reports missing tables.
            if (this.Typ == EPumpentyp.OffLine)
            {
                return true;
            }
            else
            {
                // Levels must not decrease, but equal neighbours are allowed. For example, 1.0,
                // 1.0, 1.2 passes while 1.0, 0.9 fails. Outputs must be zero or more.
                if (CheckTabelleWasserstandAufsteigend(this.Tabelle))
                {
                    if (CheckTabelleLeistungGroesserNull())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckSchaltpunktbereichWasserstandsdifferenz()
        {
            // Only OnLineWasserstandsdifferenz is checked. Each difference key, rounded to three
            // decimals, must be at least zero, so -0.0004 rounds to 0 and passes.
            if (this.Typ != EPumpentyp.OnLineWasserstandsdifferenz) { return true; }
            bool Bedingung = true;
            if (this.Tabelle != null && this.Tabelle.Count > 0)
            {
                for (var i = 0; i < this.Tabelle.Count; i++)
                {
                    var wsd = Math.Round(this.Tabelle[i].Key, 3);
                    if (wsd < 0.0)
                    {
                        Bedingung = false;
                        break;
                    }
                }
            }
            return Bedingung;
        }
        private bool CheckSchaltpunktbereich()
        {
            // The level-window check only applies to the other types,
            // OnLineWasserstandKontinuierlich among them.
            if (this.Typ == EPumpentyp.OnLineWasserstand
                || this.Typ == EPumpentyp.OnLineWasserstandsdifferenz
                || this.Typ == EPumpentyp.OffLine)
            { return true; }
            bool Bedingung = true;
            // With no control or upper node the window is unbounded, so every key passes.
            double Sohlhoehe = double.MinValue; //darunter machen Pumpen keinen Sinn
            double Oberkante = double.MaxValue; //darüber machen Pumpen keinen Sinn
            // The control node's floor and top height take precedence over the upper node's.
            if (SteuerschachtRef != null)
            {
                Oberkante = SteuerschachtRef.ObereHoehe;
                Sohlhoehe = SteuerschachtRef.Sohlhoehe;
            }
            else if (this.SchachtObenRef != null)
            {
                Oberkante = this.SchachtObenRef.ObereHoehe;
                Sohlhoehe = SchachtObenRef.Sohlhoehe;
            }

            // OnLineWasserstand returns above, so firststep is 1 here and row 0 is never
            // range-checked; CreateTable sets that row's key itself.
            int firststep = (Typ == EPumpentyp.OnLineWasserstand) ? 0 : 1;

            if (Tabelle != null && Tabelle.Count > 0)
            {
                for (var i = firststep; i < Tabelle.Count; i++)
                {
                    // Keys are rounded before the comparison. For example, with top 104, 104.0004
                    // becomes 104.000 and passes, while 104.0006 becomes 104.001 and fails.
                    var h = Math.Round(Tabelle[i].Key, 3);
                    if ((h < Sohlhoehe) || (h > Oberkante))
                    {
                        Bedingung = false;
                        break;
                    }
                }
            }
            if (this.Typ == EPumpentyp.OnLineWasserstandKontinuierlich)
            {
                if (TabelleRunter != null && TabelleRunter.Count > 0)
                {
                    // The down table for the continuous type is checked against the same window,
                    // also from row 1.
                    for (var i = 1; i < TabelleRunter.Count; i++)
                    {
                        var h = Math.Round(TabelleRunter[i].Key, 3);
                        if ((h < Sohlhoehe) || (h > Oberkante))
                        {
                            Bedingung = false;
                            break;
                        }
                    }
                }
            }
            return Bedingung;
        }

        private bool CheckGleicherWasserstandOnlineKont()
        {
            // Despite the method name, only OnLineWasserstand tables are checked. Keys are
            // compared as three-decimal strings, so 1.2341 and 1.2344 both give "1.234" and count
            // as duplicates.
            if (Typ == EPumpentyp.OnLineWasserstand && Tabelle != null)
            {
                HashSet<string> values = new HashSet<string>();
                for (var i = 0; i < Tabelle.Count; i++)
                {
                    var h = Tabelle[i].Key.ToString("F3");
                    if (values.Contains(h))
                    {
                        return false;
                    }
                    else
                    {
                        values.Add(h);
                    }
                }
            }
            return true;
        }

        public bool CheckTabelleRunter()
        {
            // Only types outside these three are checked, for example
            // OnLineWasserstandKontinuierlich; a null down table also passes.
            if (this.TabelleRunter == null || Typ== EPumpentyp.OnLineWasserstandsdifferenz || Typ == EPumpentyp.OnLineWasserstand || Typ == EPumpentyp.OffLine)
            {
                return true;
            }
            // The down table must be ascending, have as many rows as Tabelle, and repeat Tabelle's
            // outputs row by row.
            if (CheckTabelleWasserstandAufsteigend(this.TabelleRunter))
            {
                if (CheckTabelleRunterAnzahlDatensaetze())
                {
                    if (CheckTabelleRunterGleicheLeistungsstufen())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool CheckTabelleLeistungGroesserNull()
        {
            // A null table passes. Zero output is allowed and only negative values fail, for
            // example -0.01.
            if (this.Tabelle == null)
            {
                return true;
            }
            for (var i = 0; i < this.Tabelle.Count; i++)
            {
                if (this.Tabelle[i].Value < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prüft, dass die Wasserstände in der Tabelle aufsteigend sortiert sind
        /// </summary>
        /// <param name="tabelle">zu prüfende Tabelle</param>
        /// <returns>bool</returns>
        public bool CheckTabelleWasserstandAufsteigend(FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tabelle)
        {
            if (tabelle == null)
            {
                return true;
            }
            // Compares each key with its predecessor, so empty or single-row tables always pass.
            for (int i = 1; i < tabelle.Count; i++)
            {
                if (tabelle[i].Key < tabelle[i - 1].Key)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prüft, dass die Tabelle Runter gleich groß bzw liegt die Tabelle Runter einer Pumpe vor, liegt hier ebenso eine Pumpentabelle vor
        /// !(not(fifirstdtTabelleRunterisNothing()) and ^Tabelle ->FieldNotEmpty("Wasserstand")->Count() &lt;> ^TabelleRunter->FieldNotEmpty("Wasserstand")->Count()).
        /// </summary>
        /// <returns>gibt FALSE, falls die Pumpe eine Schaltstufentabelle besitzt und die Anzahl der Einträge in den beiden Tabellen nicht gleich ist.</returns>
        public bool CheckTabelleRunterAnzahlDatensaetze()
        {
            // Passes when either table is missing. Otherwise the row counts must be equal, so 3 up
            // rows against 2 down rows fails.
            if (this.TabelleRunter == null || this.Tabelle == null)
                return true;
            if (this.TabelleRunter.Count != this.Tabelle.Count)
                return false;
            return true;
        }

        /// <summary>
        /// Prüft, dass die Leistungstufen in den Tabellen Runter bzw gleich sind:
        /// !(!fifirstdtTabelleRunterisNothing() and ^Tabelle ->FieldNotEmpty("Wasserstand")->Count() = ^TabelleRunter->FieldNotEmpty("Wasserstand")->Count() and
        ///(none (i in(1 ..^Tabelle ->FieldNotEmpty("Wasserstand")->Count())) where(^Tabelle ->FieldNotEmpty("Wasserstand")->at(i)->Leistung &lt;> ^TabelleRunter->FieldNotEmpty("Wasserstand")->at(i)->Leistung)))
        /// </summary>
        /// <returns>FALSE, falls die Pumpe eine finite Regelung besitzt und die Leistungsstufen zum Runterschalten sind nicht gleich den Leistungsstufen zum Hochschalten.</returns>
        public bool CheckTabelleRunterGleicheLeistungsstufen()
        {
            if (this.TabelleRunter == null)
                return true;

            // Unlike the count check, a present down table with a null Tabelle fails here.
            if (this.Tabelle == null)
                return false;

            // Leistungsstufen müssen auf beiden Tabellen gleich sein
            if (this.Tabelle.Count != this.TabelleRunter.Count)
                return false;

            for (int i = 0; i < this.TabelleRunter.Count; i++)
            {
                // Outputs are compared with exact double equality, so 0.3 and 0.30000000000000004
                // count as different stages.
                if (this.Tabelle[i].Value != this.TabelleRunter[i].Value)
                    return false;
            }
            return true;
        }

        public bool CheckPumpeOnlineWasserstandsdifferenzMonotonFallend()
        {

            // Local comparer that orders pairs by key.
            int CompoareEvdaniaKeyValuePairByKey(EvdaniaKeyValuePair<double, double> kvp1, EvdaniaKeyValuePair<double, double> kvp2)
            {
                return kvp1.Key.CompareTo(kvp2.Key);
            }

            if (Typ != EPumpentyp.OnLineWasserstandsdifferenz)
            { return true; }
            if (this.Tabelle == null) { return true; }
            
            // Sorting a copy leaves Tabelle untouched. Outputs must not grow as the difference
            // rises: for example, keys 0.5 and 1.0 with outputs 2 and 3 fail, while outputs 3 and
            // 2 pass.
            List<EvdaniaKeyValuePair<double, double>> sortedList = new List<EvdaniaKeyValuePair<double, double>>(this.Tabelle);
            sortedList.Sort(CompoareEvdaniaKeyValuePairByKey);

            for (int i = 1; i < sortedList.Count; i++)
            {
                if (sortedList[i].Value > sortedList[i-1].Value)
                {
                    return false;
                }
            }
            return true;
        }

        public bool CheckErsteZeile()
        {
            // For OnLineWasserstandKontinuierlich and OnLineWasserstand, the first key of either
            // table must be zero or less, otherwise a warning is raised. An empty or null table
            // passes.
            if (Typ == EPumpentyp.OnLineWasserstandKontinuierlich || Typ == EPumpentyp.OnLineWasserstand)
            {
                if (this.Tabelle?.Count > 0 && this.Tabelle[0].Key > 0)
                {
                    return false;
                }
                if (this.TabelleRunter?.Count > 0 && this.TabelleRunter[0].Key > 0)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);
            // The copy gets -1 so its next export assigns its own down-table id instead of sharing
            // the source pump's table.
            if (entityNew != null && entityNew is PumpeDO)
            {                
                (entityNew as PumpeDO).TabelleRunterId = -1;
            }
        }

        public override void Delete()
        {
            // The flag is set before the child rows are deleted, so code that reacts to those
            // deletions can see that the pump is being removed.
            base.IsBeingDeleted = true;
            // The child rows are found by pump name, so they must be deleted while the name still
            // matches.
            List<PumpeTabelleDO> listDBTabelle = evdaniaSystem.GetList<PumpeTabelleDO>(p => p.Pumpe == this.Name);
            if (listDBTabelle != null)
            {
                foreach (PumpeTabelleDO pt in listDBTabelle)
                {
                    evdaniaSystem.Delete(pt);
                }
            }

            // The pump itself is removed only after its child rows.
            base.Delete();
        }

        /// <summary>
        /// Entfernt das Löschkennzeichen des zu reaktivierenden Datens
        /// </summary>
        public override void UnDelete()
        {
            base.UnDelete();
            // Deleted child rows are matched by pump name and copied into a list first, so the
            // loop does not enumerate DeletedEntites while evdaniaSystem.UnDelete may change it.
            IEnumerable<IBusinessEntity> DeletedList = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => ib is PumpeTabelleDO && (ib as PumpeTabelleDO).Pumpe == this.Name));
            foreach (IBusinessEntity entity in DeletedList)
            {
                evdaniaSystem.UnDelete(entity);
            }
        }

        /// <summary>
        /// Gibt Standardgemäß die von GIPS brauchbaren Eigenschaften des Systems aus
        /// </summary>
        /// <param name="content">GIPS-String</param>
        /// <returns>Inhalt des GIPS-String</returns>
        public override string GetGipsProperty(string content)
        {
            // Unknown keys and null values yield an empty string, never null.
            string result = "";
            switch (content)
            {
                case "name": result = this.Name; break;
                case "kommentar": result = this.Kommentar; break;
                case "zt1": result = this.Zusatztext1forMap; break;
                case "zt2": result = this.Zusatztext2forMap; break;
                // The last row's output is used, which equals the table maximum when outputs rise
                // with the rows. It is formatted with three decimals, for example 0.25 as "0.250",
                // and OffLine pumps or empty tables give "".
                case "maxleistung":
                    if (this.Typ != EPumpentyp.OffLine && this.Tabelle != null && this.Tabelle.Count > 0)
                    {
                        var pos = this.Tabelle[this.Tabelle.Count - 1];
                        var maxleistung = pos.Value;
                        result = maxleistung.ToString("0.000", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                default:
                    // Any other key is looked up by exact, case-sensitive public property name,
                    // for example "Einschalthoehe", and formatted with ToString.
                    var info = this.GetType().GetProperty(content);
                    if (info != null)
                    {
                        result = info.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return result;
        }

        public override T Convert<T>()
        {
            // After the base conversion, this pump unregisters itself from its control node's
            // reference list, so the node no longer lists it.
            T gesucht = base.Convert<T>();
            if (SteuerschachtRef != null)
            {
                SteuerschachtRef.RemoveRef(this);
            }
            return gesucht;
        }

        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Pumps can only be created from line geometries; every other geometry type returns
            // false.
            if (geometryType == typeof(LineString))
            {
                return true;
            }
            return false;
        }

    }
}
