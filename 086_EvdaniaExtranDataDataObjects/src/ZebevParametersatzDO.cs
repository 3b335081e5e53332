/*
 * Holds one parameter set for a rain-based sewer dimensioning run and persists it. It stores
 * output file paths, the rain input, dimensioning options and the diameter lists. The rain input
 * is either a rain yield used with a fixed time-factor formula or a KOSTRA dataset whose six rain
 * heights are interpolated. Each property setter marks the object modified, raises
 * started/changed/finished notifications and runs that property's validation rule. TransferListe
 * must run before the KOSTRA formulas, because it fills the diameter lists and rain heights from
 * the referenced profile list and dataset. CalcBemessungsregenspende then derives the design rain
 * yield, and Wertanpassung forces stray inputs onto defaults or allowed steps.
 * Copy2Old/CopyFromOld snapshot and restore the stored fields, and ExecuteDbCommand fills either
 * the result-table command or the master-table command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using static System.Convert;
using static System.Math;
using static Evdania.Extran.Data.DataObjects.RechenlaufParameter_resx;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Parametersatz zur Berechnung der Zebev-Ergebnisse
    /// </summary>
    [DBModel(nameof(DBModel.ZebevParametersatz), true, Model.Standard), ResultOutput(nameof(DBModel.ZebevParametersatz), true)]
    [Serializable]
    [Description("")]
    public class ZebevParametersatzDO : RechenlaufParametersatzDO, IParametersatzZebev
    {


        #region Konstruktor

        /// <summary>
        /// The three diameter lists start as empty lists rather than null. TransferListe later
        /// replaces them with copies taken from a profile list.
        /// </summary>
        public ZebevParametersatzDO()
        {
            Export = false;
            DurchmesserEi = new List<int>();
            DurchmesserKreis = new List<int>();
            DurchmesserMaul = new List<int>();
        }

        #endregion Konstruktor

        #region Attribute

        #region eigentliche Zebev-Parameter

        /// <summary>
        /// This property carries only ResultOutput. Only ExecuteDbCommandResult writes it.
        /// ExecuteDbCommandStamm, Copy2Old and CopyFromOld never touch it.
        /// </summary>
        [ResultOutput(256)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_KanalnetzdateiAusgabe), FileDialogType = FileType.Idbr)]
        public string KanalnetzdateiAusgabe
        {
            get => m_KanalnetzdateiAusgabe;
            set
            {
                // This setter shows the pattern most setters in this class follow. The field and
                // SetModified change only when the new value differs. Notifications are raised
                // only on a change. The validation rule runs on every assignment, so assigning the
                // current value again re-validates without notifying.
                bool changed = false;
                if (value != m_KanalnetzdateiAusgabe)
                {
                    SetModified();
                    m_KanalnetzdateiAusgabe = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                // The rule runs between the Started and Changed notifications, so listeners
                // already see the updated validation state when the change is reported.
                ruleZebevParametersatzKanalnetzdateiAusgabe.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_KanalnetzdateiAusgabe;

        /// <summary>
        /// The lambda reads the static field it is stored in. This works because the lambda only
        /// runs later, from IsValid, after the field has been assigned. The 256-character limit
        /// equals the size given in the ResultOutput attribute.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzKanalnetzdateiAusgabe = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzKanalnetzdateiAusgabe.Validate(entity, entity.KanalnetzdateiAusgabe),
            new CheckLength { Laenge = 256 });

        [DBModel(256), ResultOutput(256)]
        [Description("Laufende Ausgabedatei")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_LaufendeAusgabedateiAlt), FileDialogType = FileType.Idbr)]
        public string LaufendeAusgabedateiAlt
        {
            get => m_LaufendeAusgabedateiAlt;
            set
            {
                bool changed = false;
                if (value != m_LaufendeAusgabedateiAlt)
                {
                    SetModified();
                    m_LaufendeAusgabedateiAlt = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzLaufendeAusgabedateiAlt.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_LaufendeAusgabedateiAlt;
        /// <summary>
        /// The *Old fields hold the snapshot taken by Copy2Old. CopyFromOld writes them back
        /// through the public setters.
        /// </summary>
        protected string m_LaufendeAusgabedateiAltOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzLaufendeAusgabedateiAlt = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzLaufendeAusgabedateiAlt.Validate(entity, entity.LaufendeAusgabedateiAlt),
            new CheckLength { Laenge = 256 });

        [DBModel(256), ResultOutput(256)]
        [Description("Laufende Ausgabedatei ISYBAU-EY")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_LaufendeAusgabedateiIsybauEY), FileDialogType = FileType.Idbr)]
        public string LaufendeAusgabedateiIsybauEY
        {
            get => m_LaufendeAusgabedateiIsybauEY;
            set
            {
                bool changed = false;
                if (value != m_LaufendeAusgabedateiIsybauEY)
                {
                    SetModified();
                    m_LaufendeAusgabedateiIsybauEY = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzLaufendeAusgabedateiIsybauEY.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_LaufendeAusgabedateiIsybauEY;
        protected string m_LaufendeAusgabedateiIsybauEYOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzLaufendeAusgabedateiIsybauEY = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzLaufendeAusgabedateiIsybauEY.Validate(entity, entity.LaufendeAusgabedateiIsybauEY),
            new CheckLength { Laenge = 256 });

        [DBModel(256), ResultOutput(256)]
        [Description("Seriensimulation-Ausgabedatei")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_SeriensimulationAusgabedatei), FileDialogType = FileType.Idbr)]
        public string SeriensimulationAusgabedatei
        {
            get => m_SeriensimulationAusgabedatei;
            set
            {
                bool changed = false;
                if (value != m_SeriensimulationAusgabedatei)
                {
                    SetModified();
                    m_SeriensimulationAusgabedatei = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzSeriensimulationAusgabedatei.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_SeriensimulationAusgabedatei;
        protected string m_SeriensimulationAusgabedateiOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzSeriensimulationAusgabedatei = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzSeriensimulationAusgabedatei.Validate(entity, entity.SeriensimulationAusgabedatei),
            new CheckLength { Laenge = 256 });

        /// <summary>
        /// The description names the rain yield for frequency n=1 and 15 minutes. Without KOSTRA it
        /// scales the design rain yield, and with KOSTRA Phi divides by it. Its presence without
        /// KOSTRA is enforced by CheckRegenspende in the class rule, not by a rule in this setter.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [DisplayFormat(2)]
        [Description("Regenspende der Häufigkeit n=1, Dauer 15 Min")]
        [Unit("Regenspende", "l/(s*ha)")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenspende))]
        public double? Regenspende
        {
            get => m_Regenspende;
            set
            {
                bool changed = false;
                if (value != null)
                {
                    // The value is rounded to two decimals before the comparison. For example,
                    // with 100.0 stored, assigning 100.004 rounds to 100.0, so nothing is marked
                    // modified and nothing is notified.
                    value = Round(value.Value, 2);
                }
                if (value != m_Regenspende)
                {
                    SetModified();
                    m_Regenspende = value != null ? Round(value.Value, 2) : value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected Nullable<double> m_Regenspende;
        protected Nullable<double> m_RegenspendeOld;

        /// <summary>
        /// The design frequency per year. Callers turn it into a return period as 1 /
        /// Bemessungshaeufigkeit, so 0.5 means 2 years. Its allowed range depends on Kostra and on
        /// the dataset type, see BerechneBemmesungshaeufigkeitBereich.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [Unit("1_a", "1/a")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Bemessungshaeufigkeit))]
        public double Bemessungshaeufigkeit
        {
            get => m_Bemessungshaeufigkeit;
            set
            {
                bool changed = false;
                if (value != m_Bemessungshaeufigkeit)
                {
                    SetModified();
                    m_Bemessungshaeufigkeit = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzBemessungshaeufigkeit.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        /// <summary>
        /// Defaults to 1. Wertanpassung also falls back to 1 for non-positive values, which keeps 1
        /// / Bemessungshaeufigkeit finite.
        /// </summary>
        protected double m_Bemessungshaeufigkeit = 1;
        protected double m_BemessungshaeufigkeitOld;

        /// <summary>
        /// The Message here is a literal marker text. ValidationFailed compares against exactly
        /// this string and replaces it with a formatted message that shows the value and the
        /// allowed range, so both places must change together.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzBemessungshaeufigkeit = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzBemessungshaeufigkeit.Validate(entity, entity.Bemessungshaeufigkeit),
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckBemessungshaeufigkeit(),
                Message = "Me.CheckBemessungshaeufigkeit()"
            });

        /// <summary>
        /// The shortest rain duration in minutes. CalcBemessungsregenspende and Phi() use it as the
        /// duration. Phi() reads .Value directly and so needs a value; CalcBemessungsregenspende
        /// treats null as 0.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("Kürzeste maßgebliche Regendauer")]
        [Unit("min", "min", "Minuten")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_MinRegendauer))]
        public double? MinRegendauer
        {
            get => m_MinRegendauer;
            set
            {
                bool changed = false;
                if (value != m_MinRegendauer)
                {
                    SetModified();
                    m_MinRegendauer = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzMinRegendauer.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected Nullable<double> m_MinRegendauer;
        protected Nullable<double> m_MinRegendauerOld;

        /// <summary>
        /// Two checks apply here. Values outside 0..15 (inclusive) are errors. Any value other than
        /// exactly 5, 10 or 15 is only a warning, and Wertanpassung snaps positive values onto
        /// those steps.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzMinRegendauer = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzMinRegendauer.Validate(entity, entity.MinRegendauer),
            new CheckDouble
            {
                Category = nameof(DBModel.Zebev),
                Lower = 0,
                Upper = 15,
                IncludeBoundaries = true
            },
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Typ = ValidationType.Warning,
                Condition = Me => Me.CheckMinRegendauer(),
                Message = GetResourceString(nameof(ZebevParametersatzDO_MinRegendauer) + "_ConditionValidator1")
            }
            );

        /// <summary>
        /// A plain flag that defaults to true. This class only stores and persists it; its effect
        /// lies with the code that reads the parameter set.
        /// </summary>
        [DBModel(DBInfo.Bool), ResultOutput(DBInfo.Bool)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Abminderung))]
        public bool Abminderung
        {
            get => m_Abminderung;
            set
            {
                bool changed = false;
                if (value != m_Abminderung)
                {
                    SetModified();
                    m_Abminderung = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected bool m_Abminderung = true;
        protected bool m_AbminderungOld;

        /// <summary>
        /// Defaults to true. Like Abminderung, it is only stored, snapshotted and written out here.
        /// </summary>
        [DBModel(DBInfo.Bool), ResultOutput(DBInfo.Bool)]
        [Description("Zusammenfluss zweier Kanäle: Anwendung von Gleichung 18")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Gleichung18))]
        public bool Gleichung18
        {
            get => m_Gleichung18;
            set
            {
                bool changed = false;
                if (value != m_Gleichung18)
                {
                    SetModified();
                    m_Gleichung18 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected bool m_Gleichung18 = true;
        protected bool m_Gleichung18Old;


        /// <summary>
        /// When true, the class rule (through CheckNeubemessung) requires both Mindestdurchmesser
        /// and Auslastungsgrad to be set.
        /// </summary>
        [DBModel(DBInfo.Bool), ResultOutput(DBInfo.Bool)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Neubemessung))]
        public bool Neubemessung
        {
            get => m_Neubemessung;
            set
            {
                bool changed = false;
                if (value != m_Neubemessung)
                {
                    SetModified();
                    m_Neubemessung = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected bool m_Neubemessung;
        protected bool m_NeubemessungOld;

        /// <summary>
        /// A minimum diameter in millimetres. The rule only forbids negative values. Wertanpassung
        /// rounds any value down onto a fixed diameter step.
        /// </summary>
        [DBModel(DBInfo.Int), ResultOutput(DBInfo.Int)]
        [Description("")]
        [Unit("mm", "mm", "Millimeter")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Mindestdurchmesser))]
        public int? Mindestdurchmesser
        {
            get => m_Mindestdurchmesser;
            set
            {
                bool changed = false;
                if (value != m_Mindestdurchmesser)
                {
                    SetModified();
                    m_Mindestdurchmesser = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzMindestdurchmesser.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected Nullable<int> m_Mindestdurchmesser;
        protected Nullable<int> m_MindestdurchmesserOld;

        /// <summary>
        /// There is no upper bound here. Lower = 0 with IncludeBoundaries means 0 itself is
        /// accepted.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzMindestdurchmesser = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzMindestdurchmesser.Validate(entity, entity.Mindestdurchmesser),
            new CheckInt
            {
                Category = nameof(DBModel.Zebev),
                Lower = 0,
                IncludeBoundaries = true
            });

        /// <summary>
        /// A load ratio in percent, checked to 0..100 inclusive. AuslastungsgradFaktor gives the
        /// same value as a fraction.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [Unit("Prozent", "%")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Auslastungsgrad))]
        public double? Auslastungsgrad
        {
            get => m_Auslastungsgrad;
            set
            {
                bool changed = false;
                if (value != m_Auslastungsgrad)
                {
                    SetModified();
                    m_Auslastungsgrad = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzAuslastungsgrad.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected Nullable<double> m_Auslastungsgrad;
        protected Nullable<double> m_AuslastungsgradOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzAuslastungsgrad = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzAuslastungsgrad.Validate(entity, entity.Auslastungsgrad),
            new CheckDouble
            {
                Category = nameof(DBModel.Zebev),
                Lower = 0,
                Upper = 100,
                IncludeBoundaries = true
            });

        /// <summary>
        /// When true, TransferListe takes the DIN standard list from ProfilListeDO.CreateDINListe.
        /// It does so even when a ProfilListeRef is set.
        /// </summary>
        [DBModel(DBInfo.Bool), ResultOutput(DBInfo.Bool)]
        [Description("Standardprofile gemäß DIN 4263")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Standardprofile))]
        public bool Standardprofile
        {
            get => m_Standardprofile;
            set
            {
                bool changed = false;
                if (value != m_Standardprofile)
                {
                    SetModified();
                    m_Standardprofile = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected bool m_Standardprofile = true;
        protected bool m_StandardprofileOld;

        /// <summary>
        /// Both the current value and the snapshot start at Sohlgleich, so CopyFromOld before any
        /// Copy2Old restores that default.
        /// </summary>
        [DBModel(nameof(EOrientierung)), ResultOutput(nameof(EOrientierung))]
        [Description("Orientierung der Rohre")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Orientierung))]
        public EOrientierung Orientierung
        {
            get => m_Orientierung;
            set
            {
                bool changed = false;
                if (value != m_Orientierung)
                {
                    SetModified();
                    m_Orientierung = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected EOrientierung m_Orientierung = EOrientierung.Sohlgleich;
        protected EOrientierung m_OrientierungOld = EOrientierung.Sohlgleich;

        /// <summary>
        /// The dataset name is the stored key. The matching KostraDO object lives in
        /// m_KostraDatensatzRef and is kept in step by this setter and by the KostraDatensatzRef
        /// setter.
        /// </summary>
        [DBModel(80), ResultOutput(80)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_KostraDatensatz))]
        public string KostraDatensatz
        {
            get => m_KostraDatensatz;
            set
            {
                bool changed = false;
                // Trailing blanks are removed before the comparison only when the system setting
                // asks for it. With that setting, "A1  " and "A1" count as the same name.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                if (value != m_KostraDatensatz)
                {
                    SetModified();
                    m_KostraDatensatz = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                // This runs on every assignment, even an unchanged one. The reference field is
                // passed by ref together with the name, so the stored object can follow the name.
                SetReferenceName(ref m_KostraDatensatzRef, m_KostraDatensatz);

                ruleZebevParametersatzKostraDatensatz.IsValid(this);
                // Both rules run. The name rule checks length, completeness and presence of the
                // dataset. The reference rule reports an unresolved name.
                ruleZebevParametersatzKostraDatensatzRef.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    // A second notification is raised for KostraDatensatzRef, because the name
                    // change may also have replaced the referenced object.
                    NotifyPropertyChanged(nameof(KostraDatensatzRef));
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_KostraDatensatz;
        protected string m_KostraDatensatzOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzKostraDatensatz = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzKostraDatensatz.Validate(entity, entity.KostraDatensatz),
            new CheckLength { Laenge = 80 },
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckKostraDatensatz(),
                Message = GetResourceString(nameof(ZebevParametersatzDO_KostraDatensatz) + "_ConditionValidator1")
            },
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckKostraDatensatzPresent(),
                Message = GetResourceString(nameof(ZebevParametersatzDO_KostraDatensatz) + "_ConditionValidator2")
            }
            );

        /// <summary>
        /// The counterpart of KostraDatensatz: it assigns the object, and SetReference updates the
        /// name field along with it. Change is detected by reference inequality. Unlike the value
        /// setters, SetModified is called only after SetReference, inside the changed branch.
        /// </summary>
        [ResultOutput("int?"), DBModel("int?")]
        [Description("Referenz")]
        [RefCheckProperty("KostraDatensatz")]
        public KostraDO KostraDatensatzRef
        {
            get => m_KostraDatensatzRef;
            set
            {
                bool changed = value != m_KostraDatensatzRef;

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                // The old name is kept so that a KostraDatensatz notification is raised only if
                // SetReference actually changed the name.
                string oldiprop = m_KostraDatensatz;

                SetReference(ref m_KostraDatensatzRef, ref m_KostraDatensatz, value);

                ruleZebevParametersatzKostraDatensatzRef.IsValid(this);

                if (changed)
                {
                    SetModified();

                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                    if (oldiprop != m_KostraDatensatz)
                    {
                        NotifyPropertyChanged("KostraDatensatz");
                    }
                }
            }
        }

        /// <summary>
        /// This field is not part of Copy2Old. CopyFromOld restores it indirectly, because it
        /// assigns KostraDatensatz and that setter passes the name to SetReferenceName.
        /// </summary>
        private KostraDO m_KostraDatensatzRef;

        /// <summary>
        /// The reference is optional and reported at Information level only. When Kostra is on, the
        /// missing-dataset error comes from CheckKostraDatensatzPresent in the name rule.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzKostraDatensatzRef = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzKostraDatensatzRef.Validate(entity, entity.m_KostraDatensatzRef),
            new CheckReference { Reference = nameof(KostraDatensatz), Optional = true, Typ = ValidationType.Information }
            );

        /// <summary>
        /// Switches the rain model. True uses the KOSTRA rain heights (KostraRegenspende or the
        /// Kostra2020 lookup). False uses Regenspende with the fixed time-factor formula. A change
        /// also triggers a re-check of Bemessungshaeufigkeit in InternalPropertyChanged, because
        /// its range depends on this flag.
        /// </summary>
        [DBModel(DBInfo.Bool), ResultOutput(DBInfo.Bool)]
        [Description("Nach Kostra oder nach Reinhold")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Kostra))]
        public bool Kostra
        {
            get => m_Kostra;
            set
            {
                bool changed = false;
                if (value != m_Kostra)
                {
                    SetModified();
                    m_Kostra = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected bool m_Kostra;
        protected bool m_KostraOld;

        /// <summary>
        /// Rain height for duration 15 minutes and return period 1 year. TransferListe fills it
        /// from T1D15min, or from the 2020 lookup with jahr 1 and dauer 15. The six
        /// Regenhoehe_&lt;duration&gt;_&lt;years&gt; fields are the only inputs KostraRegenspende
        /// reads besides the dataset type.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_15_1), HasStandardView = false)]
        public double Regenhoehe_15_1
        {
            get => m_Regenhoehe_15_1;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_15_1)
                {
                    SetModified();
                    m_Regenhoehe_15_1 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_15_1;
        protected double m_Regenhoehe_15_1Old;

        /// <summary>
        /// Rain height for 15 minutes at return period 100. Together with Regenhoehe_15_1 it gives
        /// the slope per ln(return period) at 15 minutes.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_15_100), HasStandardView = false)]
        public double Regenhoehe_15_100
        {
            get => m_Regenhoehe_15_100;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_15_100)
                {
                    SetModified();
                    m_Regenhoehe_15_100 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_15_100;
        protected double m_Regenhoehe_15_100Old;

        /// <summary>
        /// Filled from T1D12std, except for KOS2000, where TransferListe stores the 24-hour value
        /// T1D24std here. KostraRegenspende compensates by using 1440 instead of 720 as the
        /// reference duration for that type.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_720_1), HasStandardView = false)]
        public double Regenhoehe_720_1
        {
            get => m_Regenhoehe_720_1;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_720_1)
                {
                    SetModified();
                    m_Regenhoehe_720_1 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_720_1;
        protected double m_Regenhoehe_720_1Old;

        /// <summary>
        /// Rain height for 60 minutes at return period 100. Both branches of KostraRegenspende use
        /// it, which makes the two branches agree at exactly 60 minutes.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_60_100), HasStandardView = false)]
        public double Regenhoehe_60_100
        {
            get => m_Regenhoehe_60_100;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_60_100)
                {
                    SetModified();
                    m_Regenhoehe_60_100 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_60_100;
        protected double m_Regenhoehe_60_100Old;

        /// <summary>
        /// The 100-year counterpart of Regenhoehe_720_1. For KOS2000 it likewise holds the 24-hour
        /// value T100D24std.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_720_100), HasStandardView = false)]
        public double Regenhoehe_720_100
        {
            get => m_Regenhoehe_720_100;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_720_100)
                {
                    SetModified();
                    m_Regenhoehe_720_100 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_720_100;
        protected double m_Regenhoehe_720_100Old;

        /// <summary>
        /// The 1-year rain height at 60 minutes. It is the second anchor of the short-duration fit
        /// and the first anchor of the long-duration fit.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Regenhoehe_60_1), HasStandardView = false)]
        public double Regenhoehe_60_1
        {
            get => m_Regenhoehe_60_1;
            set
            {
                bool changed = false;
                if (value != m_Regenhoehe_60_1)
                {
                    SetModified();
                    m_Regenhoehe_60_1 = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Regenhoehe_60_1;
        protected double m_Regenhoehe_60_1Old;

        /// <summary>
        /// Defaults to 0.35. Wertanpassung restores 0.35 whenever the value is zero or negative,
        /// and the rule rejects negative values.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_MinSpitzenabflussbeiwert))]
        public double MinSpitzenabflussbeiwert
        {
            get => m_MinSpitzenabflussbeiwert;
            set
            {
                bool changed = false;
                if (value != m_MinSpitzenabflussbeiwert)
                {
                    SetModified();
                    m_MinSpitzenabflussbeiwert = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzMinSpitzenabflussbeiwert.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_MinSpitzenabflussbeiwert = 0.35;
        protected double m_MinSpitzenabflussbeiwertOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzMinSpitzenabflussbeiwert = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzMinSpitzenabflussbeiwert.Validate(entity, entity.MinSpitzenabflussbeiwert),
            new CheckDouble
            {
                Category = nameof(DBModel.Zebev),
                Lower = 0,
                IncludeBoundaries = true
            }
            );

        /// <summary>
        /// Defaults to 1. The rule accepts 0..100, and Wertanpassung replaces non-positive values
        /// with 1.0.
        /// </summary>
        [DBModel(DBInfo.Double), ResultOutput(DBInfo.Double)]
        [Description("Transportsammler: maximal tolerierter Bebauungsanteil")]
        [Unit("Prozent", "%")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Bebauungsanteil))]
        public double Bebauungsanteil
        {
            get => m_Bebauungsanteil;
            set
            {
                bool changed = false;
                if (value != m_Bebauungsanteil)
                {
                    SetModified();
                    m_Bebauungsanteil = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzBebauungsanteil.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Bebauungsanteil = 1;
        protected double m_BebauungsanteilOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzBebauungsanteil = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzBebauungsanteil.Validate(entity, entity.Bebauungsanteil),
            new CheckDouble
            {
                Category = nameof(DBModel.Zebev),
                Lower = 0,
                Upper = 100,
                IncludeBoundaries = true
            }
            );

        /// <summary>
        /// A plain enum setting that is only stored, snapshotted and written to both tables.
        /// </summary>
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_System))]
        [ResultOutput(nameof(EKanalart)), DBModel(nameof(EKanalart))]
        [Description("")]
        public EKanalart System
        {
            get => m_System;
            set
            {
                bool changed = false;
                if (value != m_System)
                {
                    SetModified();
                    m_System = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected EKanalart m_System;
        protected EKanalart m_SystemOld;

        /// <summary>
        /// A computed output, not an input. CalcBemessungsregenspende assigns it, it is written
        /// only by ExecuteDbCommandResult, and Copy2Old does not snapshot it.
        /// </summary>
        [ResultOutput(DBInfo.Double)]
        [Description("Berechnete Bemessungsregenspende")]
        [Unit("Regenspende", "l/(s*ha)")]
        [DisplayFormat(2)]
        [NoView]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_Bemessungsregenspende))]
        public double Bemessungsregenspende
        {
            get => m_Bemessungsregenspende;
            set
            {
                bool changed = false;
                // The value is rounded to two decimals before the comparison, so 126.3158 is
                // stored as 126.32. Recomputing a value that rounds to the same two decimals
                // raises no change.
                value = Round(value, 2);
                if (value != m_Bemessungsregenspende)
                {
                    SetModified();
                    m_Bemessungsregenspende = Round(value, 2);
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzBemessungsregenspende.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected double m_Bemessungsregenspende;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzBemessungsregenspende = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzBemessungsregenspende.Validate(entity, entity.Bemessungsregenspende),
            new CheckDouble { Category = nameof(DBModel.Zebev), Lower = 0, IncludeBoundaries = true });

        /// <summary>
        /// The setter compares list references, not contents. Adding to or removing from the
        /// existing list marks nothing modified and raises no notification, so TransferListe
        /// assigns new list instances instead.
        /// </summary>
        [DBModel(DBInfo.ListInt), ResultOutput(DBInfo.ListInt)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_DurchmesserKreis))]
        public List<int> DurchmesserKreis
        {
            get => m_DurchmesserKreis;
            set
            {
                bool changed = false;
                if (value != m_DurchmesserKreis)
                {
                    SetModified();
                    m_DurchmesserKreis = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        /// <summary>
        /// Copy2Old stores this reference in m_DurchmesserKreisOld as it is. The snapshot and the
        /// current value are then the same list object until a new list is assigned.
        /// </summary>
        protected List<int> m_DurchmesserKreis;
        protected List<int> m_DurchmesserKreisOld;

        /// <summary>
        /// Same reference-based change rule as DurchmesserKreis. It is filled by TransferListe and
        /// written as a BLOB by both database commands.
        /// </summary>
        [DBModel(DBInfo.ListInt), ResultOutput(DBInfo.ListInt)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_DurchmesserMaul))]
        public List<int> DurchmesserMaul
        {
            get => m_DurchmesserMaul;
            set
            {
                bool changed = false;
                if (value != m_DurchmesserMaul)
                {
                    SetModified();
                    m_DurchmesserMaul = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected List<int> m_DurchmesserMaul;
        protected List<int> m_DurchmesserMaulOld;

        /// <summary>
        /// Same reference-based change rule as DurchmesserKreis. It is filled by TransferListe and
        /// written as a BLOB by both database commands.
        /// </summary>
        [DBModel(DBInfo.ListInt), ResultOutput(DBInfo.ListInt)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_DurchmesserEi))]
        public List<int> DurchmesserEi
        {
            get => m_DurchmesserEi;
            set
            {
                bool changed = false;
                if (value != m_DurchmesserEi)
                {
                    SetModified();
                    m_DurchmesserEi = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected List<int> m_DurchmesserEi;
        protected List<int> m_DurchmesserEiOld;

        /// <summary>
        /// Validated for 256 characters like the other output paths. Its file dialog is set to CSV
        /// instead of Idbr.
        /// </summary>
        [DBModel(256), ResultOutput(256)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_ZebevCSVAusgabedatei), FileDialogType = FileType.Csv)]
        public string ZebevCSVAusgabedatei
        {
            get => m_ZebevCSVAusgabedatei;
            set
            {
                bool changed = false;
                if (value != m_ZebevCSVAusgabedatei)
                {
                    SetModified();
                    m_ZebevCSVAusgabedatei = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                ruleZebevParametersatzZebevCSVAusgabedatei.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected string m_ZebevCSVAusgabedatei;
        protected string m_ZebevCSVAusgabedateiOld;

        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzZebevCSVAusgabedatei = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzZebevCSVAusgabedatei.Validate(entity, entity.ZebevCSVAusgabedatei),
            new CheckLength { Laenge = 256 });

        /// <summary>
        /// Has no DBModel attribute and no edit view or XML input. Only ExecuteDbCommandResult
        /// writes it, and it has no snapshot field.
        /// </summary>
        [ResultOutput(DBInfo.Int)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_MittlereNeigungsklasse), HasEditView = false, HasXMLInput = false)]
        public int MittlereNeigungsklasse
        {
            get => m_MittlereNeigungsklasse;
            set
            {
                bool changed = false;
                if (value != m_MittlereNeigungsklasse)
                {
                    SetModified();
                    m_MittlereNeigungsklasse = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                }
            }
        }
        protected int m_MittlereNeigungsklasse;

        /// <summary>
        /// Mirrors KostraDatensatzRef: assigning the object updates the name field through
        /// SetReference. A ProfilListe notification is raised only when that name actually changed.
        /// </summary>
        [DBModel("int?"), ResultOutput("int?")]
        [Description("Referenz")]
        [RefCheckProperty(nameof(ProfilListe))]
        public ProfilListeDO ProfilListeRef
        {
            get => m_ProfilListeRef;
            set
            {
                bool changed = value != m_ProfilListeRef;

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                string oldiprop = m_ProfilListe;

                SetReference(ref m_ProfilListeRef, ref m_ProfilListe, value);

                ruleZebevParametersatzProfilListeRef.IsValid(this);

                if (changed)
                {
                    SetModified();

                    NotifyPropertyChanged();
                    NotifyPropertyChangedFinished();
                    if (oldiprop != m_ProfilListe)
                    {
                        NotifyPropertyChanged(nameof(ProfilListe));
                    }
                }
            }
        }

        /// <summary>
        /// The profile list name, 30 characters in the database. Unlike KostraDatensatz it has no
        /// length rule; only the reference rule is checked after SetReferenceName.
        /// </summary>
        [DBModel(30), ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData(nameof(ZebevParametersatzDO_ProfilListe))]
        public string ProfilListe
        {
            get => m_ProfilListe;
            set
            {
                bool changed = false;
                // The same optional trimming of trailing blanks as in KostraDatensatz, applied
                // before the comparison.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                if (value != m_ProfilListe)
                {
                    SetModified();
                    m_ProfilListe = value;
                    changed = true;
                }

                if (changed)
                {
                    NotifyPropertyChangedStarted();
                }

                // This runs on every assignment. The reference field is passed by ref so the
                // stored ProfilListeDO can follow the name. TransferListe reads that object when
                // Standardprofile is false.
                SetReferenceName(ref m_ProfilListeRef, m_ProfilListe);

                ruleZebevParametersatzProfilListeRef.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged();
                    NotifyPropertyChanged(nameof(ProfilListeRef));
                    NotifyPropertyChangedFinished();
                }
            }
        }

        protected string m_ProfilListe;
        protected string m_ProfilListeOld;

        #endregion eigentliche Zebev-Parameter

        /// <summary>
        /// Like m_KostraDatensatzRef, this field is not snapshotted. CopyFromOld restores it by
        /// assigning ProfilListe.
        /// </summary>
        private ProfilListeDO m_ProfilListeRef;

        /// <summary>
        /// The reference is optional. No Typ is given, so an unresolved name is reported at the
        /// rule's default level, unlike the Information level used for the KOSTRA reference.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatzProfilListeRef = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatzProfilListeRef.Validate(entity, entity.m_ProfilListeRef),
            new CheckReference { Reference = nameof(ProfilListe), Optional = true }
            );

        #endregion Attribute

        #region Validation

        /// <summary>
        /// The class-level rule, attached to Name. It checks that the name is unique among
        /// parameter sets, checks the result file name, requires Regenspende when Kostra is off,
        /// and requires Mindestdurchmesser and Auslastungsgrad when Neubemessung is on. Both
        /// Validate and ValidateClass run it.
        /// </summary>
        public static ValidationRule<ZebevParametersatzDO> ruleZebevParametersatz = new ValidationRule<ZebevParametersatzDO>(
            entity => ruleZebevParametersatz.Validate(entity, entity.Name),
            new CheckUnique<ZebevParametersatzDO> { Category = nameof(DBModel.Zebev) },
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckNameErgebnisdatei(),
                Message = GetResourceString(nameof(ZebevParametersatzDO_CV_ConditionClassValidator1))
            },
            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckRegenspende(),
                Message =  GetResourceString(nameof(ZebevParametersatzDO_CV_ConditionClassValidator2))
            },

            new CheckCondition<ZebevParametersatzDO>
            {
                Category = nameof(DBModel.Zebev),
                Condition = Me => Me.CheckNeubemessung(),
                Message = GetResourceString(nameof(ZebevParametersatzDO_CV_ConditionClassValidator3))
            }
            );

        /// <summary>
        /// Converts the percent value to a fraction, so 90 gives 0.9. A null Auslastungsgrad gives
        /// null instead of 0.
        /// </summary>
        public double? AuslastungsgradFaktor
        {
            get
            {
                if (Auslastungsgrad.HasValue)
                {
                    return Auslastungsgrad * 0.01;
                }

                return null;
            }
        }

        public override void ExportToResultDB(DirectDatabase db)
        {
            base.ExportToResultDB(db);
        }

        #region Funktionen

        #region Berechnung

        /// <summary>
        /// Uses MinRegendauer as the duration. MinRegendauer.Value throws when it is null, so it
        /// must be set before this call.
        /// </summary>
        public double Phi()
        {
            return Phi(MinRegendauer.Value);
        }

        /// <summary>
        /// siehe Fb-/Ue 1.05(3.5.18)
        /// </summary>
        /// <param name="fliesszeit"></param>
        public double Phi(double fliesszeit)
        {
            // Returns the time factor for the given flow time in minutes. Without KOSTRA it is
            // 38/(t+9) * (n^-0.25 - 0.369), or exactly 24/(t+9) for n = 1. Example: t = 15 and n =
            // 0.5 gives 1.5833 * (1.1892 - 0.369) ≈ 1.299, and n = 1 gives 24/24 = 1.
            double rueckgabe = 0.0;
            if (Kostra == true)
            {
                // With KOSTRA the factor is a ratio: the rain yield for this duration at return
                // period 1/n, divided by Regenspende. Regenspende must therefore be set, which
                // Wertanpassung does from KostraRegenspende(15, 1).
                rueckgabe = KostraRegenspende(fliesszeit, (1.0 / Bemessungshaeufigkeit)) / Regenspende.Value;
            }
            else
            {
                // This condition means n ≠ 1. The n = 1 branch returns exactly 24/(t+9). The
                // general formula would give 38 * 0.631/(t+9) ≈ 23.98/(t+9), so the two results
                // differ slightly.
                if ((Bemessungshaeufigkeit < 1.0) || (Bemessungshaeufigkeit > 1.0))
                {
                    rueckgabe = 38.0 / (fliesszeit + 9.0) * (Math.Pow(Bemessungshaeufigkeit, -0.25) - 0.369);
                }
                else
                {
                    rueckgabe = 24.0/ (fliesszeit + 9.0);
                }
            }
            return rueckgabe;
        }

        /// <summary>
        /// d is the duration in minutes and t the return period in years; callers pass 1 /
        /// Bemessungshaeufigkeit. The method interpolates a rain height from the six Regenhoehe
        /// fields and converts it to a rain yield in the unit of Regenspende. The two branches give
        /// the same height at d = 60, so the curve has no jump there.
        /// </summary>
        public double KostraRegenspende(double d, double t)
        {
            double rueckgabe = 0.0;
            // Durations are clamped to 5..720 for the curve terms and the final conversion. The
            // branch, however, is chosen on the unclamped d. For example, d = 2 is evaluated as 5
            // minutes and d = 1000 as 720 minutes.
            double dLim = Min(Max(d, 5.0), 720);

            if (d <= 60.0)
            {
                double logT15 = Regenhoehe_15_1;
                double logT60 = Regenhoehe_60_1;

                // a and b are the height gain per ln(return period) at 15 and 60 minutes, taken
                // between the 1- and 100-year heights. Log(a) and Log(b) below need both to be
                // positive, otherwise the result is NaN.
                double a = (Regenhoehe_15_100 - logT15) / Log(100);
                double b = (Regenhoehe_60_100 - logT60) / Log(100);

                // r0 and hr0 fit the hyperbola h(D) = hr0 * D / (D + r0) through the 1-year
                // heights at 15 and 60 minutes. At D = 15 it returns Regenhoehe_15_1, and at D =
                // 60 it returns Regenhoehe_60_1.
                double r0 = 60.0 * (logT60 - logT15) / (4.0 * logT15 - logT60);
                double hr0 = logT15 * (15.0 + r0) / 15.0;

                // n and lna define the power law a * (D/15)^n. It equals a at 15 minutes and b at
                // 60 minutes, and interpolates the slope for durations in between.
                double n = (Log(b) - Log(a)) / (Log(60) - Log(15));

                double lna = Log(a) - (n * Log(15));

                double hn = hr0 * (dLim / (dLim + r0));
                double hrt = Exp(lna + (n * Log(dLim)));

                // The 1-year height plus the slope times ln t. With t = 1, ln t is 0 and only the
                // 1-year height remains. With d = 15 and t = 100 the result is exactly
                // Regenhoehe_15_100.
                rueckgabe = hn + (hrt * Log(t));
            }
            else
            {
                // The long-duration anchor is 1440 minutes for KOS2000, because TransferListe
                // stores 24-hour values in the 720 fields for that type; for other types it is
                // 720. This branch dereferences KostraDatensatzRef, so durations above 60 need a
                // referenced dataset.
                double reduzierend = (KostraDatensatzRef.Typ == EKostraTyp.KOS2000) ? 1440 : 720;
                double logT60 = Regenhoehe_60_1;
                double logT12h = Regenhoehe_720_1;

                // c and d2 are the height gains per ln(return period) at 60 minutes and at the
                // reference duration. Both must be positive for the logarithms below.
                double c = (Regenhoehe_60_100 - logT60) / Log(100);
                double d2 = (Regenhoehe_720_100 - logT12h) / Log(100);

                // n and lna give a power law for the 1-year height, Regenhoehe_60_1 * (D/60)^n. At
                // the reference duration it equals the value stored in the 720 field.
                double n = (Log(logT12h) - Log(logT60)) / (Log(reduzierend) - Log(60));

                double lna = Log(logT60) - n * Log(60);

                // m and lnb give the matching power law for the slope, from c at 60 minutes to d2
                // at the reference duration.
                double m = (Log(d2) - Log(c)) / (Log(reduzierend) - Log(60));

                double lnb = Log(c) - m * Log(60);

                double h60rt = Exp(lna + (n * Log(dLim)));
                double hm = Exp(lnb + (m * Log(dLim)));

                // Combined the same way as the short branch. At D = 60 and t = 1 this gives
                // Regenhoehe_60_1, the same as the short branch there.
                rueckgabe = h60rt + (hm * Log(t));
            }
            // Converts a height over dLim minutes to a yield by multiplying by 10000 / (dLim *
            // 60). For example, a height of 10 over 15 minutes gives 10 * 10000 / 900 ≈ 111.11.
            return rueckgabe * 10000.0 / (dLim * 60.0);
        }

        #endregion Berechnung

        /// <summary>
        /// Methode zur Wertanpassung.
        /// </summary>
        public void Wertanpassung()
        {
            // Non-positive shares and coefficients fall back to the field defaults, 1.0 and 0.35.
            // Every correction goes through the public setter, so it marks the object modified,
            // notifies and re-validates.
            if (Bebauungsanteil <= 0)
            {
                Bebauungsanteil = 1.0;
            }
            if (MinSpitzenabflussbeiwert <= 0)
            {
                MinSpitzenabflussbeiwert = 0.35;
            }
            // With KOSTRA on, Regenspende is always overwritten with the KOSTRA yield for 15
            // minutes and return period 1. This needs the Regenhoehe fields already filled by
            // TransferListe, and Phi later divides by this value.
            if (Kostra == true)
            {
                Regenspende = KostraRegenspende(15, 1.0);
            }
            // A null Regenspende compares false here and stays null. Only negative values are
            // replaced, with 100.0.
            if (Regenspende < 0)
            {
                Regenspende = 100.0;
            }
            if (Bemessungshaeufigkeit <= 0)
            {
                Bemessungshaeufigkeit = 1.0;
            }
            // Null also compares false in both tests and stays null. Values of 0 or below, or
            // above 100, become 90. For example, 150 becomes 90.
            if ((Auslastungsgrad <= 0) || (Auslastungsgrad > 100))
            {
                Auslastungsgrad = 90.0;
            }
            // Positive durations are moved up onto the steps 5, 10 or 15 minutes, and anything
            // above 10 becomes 15. For example, 3 gives 5, 7 gives 10, 12 gives 15 and 20 gives
            // 15. Null, zero and negative values are left as they are.
            if (MinRegendauer > 0)
            {
                if (MinRegendauer <= 5)
                {
                    MinRegendauer = 5;
                }
                else if (MinRegendauer <= 10)
                {
                    MinRegendauer = 10;
                }
                else
                {
                    MinRegendauer = 15;
                }
            }

            // Rounds a set value down to the next lower step of the diameter series. Values below
            // 150, including negative ones, become 100. For example, 275 gives 250 and 1100 gives
            // 1000.
            if (Mindestdurchmesser.HasValue)
            {
                if (Mindestdurchmesser < 150)
                {
                    Mindestdurchmesser = 100;
                }
                else if (Mindestdurchmesser < 200)
                {
                    Mindestdurchmesser = 150;
                }
                else if (Mindestdurchmesser < 250)
                {
                    Mindestdurchmesser = 200;
                }
                else if (Mindestdurchmesser < 300)
                {
                    Mindestdurchmesser = 250;
                }
                else if (Mindestdurchmesser < 400)
                {
                    Mindestdurchmesser = 300;
                }
                else if (Mindestdurchmesser < 500)
                {
                    Mindestdurchmesser = 400;
                }
                else if (Mindestdurchmesser < 600)
                {
                    Mindestdurchmesser = 500;
                }
                else if (Mindestdurchmesser < 700)
                {
                    Mindestdurchmesser = 600;
                }
                else if (Mindestdurchmesser < 800)
                {
                    Mindestdurchmesser = 700;
                }
                else if (Mindestdurchmesser < 1000)
                {
                    Mindestdurchmesser = 800;
                }
                else if (Mindestdurchmesser < 1200)
                {
                    Mindestdurchmesser = 1000;
                }
                else if (Mindestdurchmesser < 1400)
                {
                    Mindestdurchmesser = 1200;
                }
                else if (Mindestdurchmesser < 1600)
                {
                    Mindestdurchmesser = 1400;
                }
                else if (Mindestdurchmesser < 1800)
                {
                    Mindestdurchmesser = 1600;
                }
                else if (Mindestdurchmesser < 2000)
                {
                    Mindestdurchmesser = 1800;
                }
                else if (Mindestdurchmesser < 2200)
                {
                    Mindestdurchmesser = 2000;
                }
                else if (Mindestdurchmesser < 2500)
                {
                    Mindestdurchmesser = 2200;
                }
                else if (Mindestdurchmesser < 3000)
                {
                    Mindestdurchmesser = 2500;
                }
                else if (Mindestdurchmesser < 3500)
                {
                    // Values from 3000 up to below 4000 map to 3000, values from 4000 up to below
                    // 5000 map to 4000, and anything from 5000 upward becomes 5000.
                    Mindestdurchmesser = 3000;
                }
                else if (Mindestdurchmesser < 4000)
                {
                    Mindestdurchmesser = 3000;
                }
                else if (Mindestdurchmesser < 4500)
                {
                    Mindestdurchmesser = 4000;
                }
                else if (Mindestdurchmesser < 5000)
                {
                    Mindestdurchmesser = 4000;
                }
                else
                {
                    Mindestdurchmesser = 5000;
                }
            }
        }

        /// <summary>
        /// Prepares the data the calculations read. First it picks the diameter source, then it
        /// fills the six rain heights from the KOSTRA dataset. Without KOSTRA, or without a
        /// referenced dataset, the rain heights keep their current values. regenutilKostra is used
        /// only for Kostra2020 datasets.
        /// </summary>
        public void TransferListe(IRegenutilKostra regenutilKostra)
        {
            // The DIN list is used when Standardprofile is on or when no profile list object is
            // referenced.
            if (Standardprofile == true || ProfilListeRef == null)
            {
                ProfilListeDO isa = ProfilListeDO.CreateDINListe();
                // Each list is copied with new List<int>(...). Later edits to the source profile
                // list therefore do not reach this parameter set. The new instances also make the
                // reference-comparing setters register a change.
                DurchmesserEi = new List<int>(isa.DurchmesserEi);
                DurchmesserKreis = new List<int>(isa.DurchmesserKreis);
                DurchmesserMaul = new List<int>(isa.DurchmesserMaul);
            }
            else
            {
                DurchmesserEi = new List<int>(ProfilListeRef.DurchmesserEi);
                DurchmesserKreis = new List<int>(ProfilListeRef.DurchmesserKreis);
                DurchmesserMaul = new List<int>(ProfilListeRef.DurchmesserMaul);
            }

            if (Kostra == true && KostraDatensatzRef != null)
            {
                // For all types other than Kostra2020, the stored heights are read with .Value,
                // which throws when one is missing. CheckKostraDatensatz checks the same fields
                // for KOS2010, KOS2010R and KOS2000.
                if (KostraDatensatzRef.Typ != EKostraTyp.Kostra2020)
                {
                    Regenhoehe_15_1 = KostraDatensatzRef.T1D15min.Value;
                    Regenhoehe_60_1 = KostraDatensatzRef.T1D60min.Value;

                    // KOS2000 supplies 24-hour instead of 12-hour values, and they go into the 720
                    // fields. KostraRegenspende switches its reference duration to 1440 to match.
                    if (KostraDatensatzRef.Typ == EKostraTyp.KOS2000)
                    {
                        Regenhoehe_720_1 = KostraDatensatzRef.T1D24std.Value;
                    }
                    else
                    {
                        Regenhoehe_720_1 = KostraDatensatzRef.T1D12std.Value;
                    }

                    Regenhoehe_15_100 = KostraDatensatzRef.T100D15min.Value;
                    Regenhoehe_60_100 = KostraDatensatzRef.T100D60min.Value;
                    if (KostraDatensatzRef.Typ == EKostraTyp.KOS2000)
                    {
                        Regenhoehe_720_100 = KostraDatensatzRef.T100D24std.Value;
                    }
                    else
                    {
                        Regenhoehe_720_100 = KostraDatensatzRef.T100D12std.Value;
                    }
                }
                else
                {
                    // Kostra2020 datasets are read through the lookup service. It is called with
                    // return period 1 or 100 and duration 15, 60 or 720, giving the same six
                    // anchor heights.
                    Regenhoehe_15_1 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 1, 15);
                    Regenhoehe_60_1 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 1, 60);
                    Regenhoehe_720_1 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 1, 720);

                    Regenhoehe_15_100 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 100, 15);
                    Regenhoehe_60_100 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 100, 60);
                    Regenhoehe_720_100 = GetNiederschlagKOS2020(regenutilKostra, KostraDatensatzRef, 100, 720);
                }
            }
        }

        /// <summary>
        /// Missing column or row values are passed as 0. CheckKostraDatensatz reports a missing
        /// Zeile or Spalte for these dataset types.
        /// </summary>
        private double GetNiederschlagKOS2020(IRegenutilKostra regenutilKostra, KostraDO kostra, double jahr, int dauer)
        {
            return regenutilKostra.GetRegenKostra2020(jahr, dauer, kostra.Spalte ?? 0, kostra.Zeile ?? 0);
        }

        /// <summary>
        /// Fetches a rain yield directly instead of a height. Callers use it for Kostra2020
        /// datasets in place of KostraRegenspende.
        /// </summary>
        private double GetRegenspendeKOS2020(IRegenutilKostra regenutilKostra, KostraDO kostra, double jahr, int dauer)
        {
            return regenutilKostra.GetSpendeKostra2020(jahr, dauer, kostra.Spalte ?? 0, kostra.Zeile ?? 0);
        }

        /// <summary>
        /// The last value for which a Bemessungsregenspende notification was raised here. Both Calc
        /// methods share it. It starts at 0, and it is not persisted or snapshotted.
        /// </summary>
        private double oldBemessungsregenspende = 0;

        /// <summary>
        /// Computes the design rain yield for duration MinRegendauer (0 when null) and return
        /// period 1/Bemessungshaeufigkeit, then stores it. Without KOSTRA and with Regenspende 100,
        /// n = 1 and 10 minutes it gives 100 * 24/19 = 126.32. With n = 2 it gives 100 * 2 *
        /// (0.8409 - 0.369) = 94.38.
        /// </summary>
        public void CalcBemessungsregenspende(IRegenutilKostra regenutilKostra)
        {
            double value = 0;
            double tryMe = MinRegendauer.GetValueOrDefault();
            if (Kostra == true)
            {
                double value2 = 0;
                if (KostraDatensatzRef != null && KostraDatensatzRef.Typ == EKostraTyp.Kostra2020)
                {
                    // For Kostra2020 datasets the duration is cast to int before the lookup, so
                    // 7.5 minutes is looked up as 7.
                    value2 = GetRegenspendeKOS2020(regenutilKostra, KostraDatensatzRef, 1.0 / Bemessungshaeufigkeit, (int)tryMe);
                }
                else
                {
                    value2 = KostraRegenspende(tryMe, (1.0 / Bemessungshaeufigkeit));
                }

                // A NaN from the KOSTRA formulas is dropped, and the result then stays 0. This
                // happens, for example, when a 100-year height does not exceed the 1-year height.
                if (!double.IsNaN(value2))
                {
                    value = value2;
                }
            }
            else
            {
                // Without KOSTRA and without Regenspende the result stays 0. The class rule
                // reports the missing Regenspende separately.
                if (Regenspende.HasValue == true)
                {
                    if ((Bemessungshaeufigkeit < 1.0) || (Bemessungshaeufigkeit > 1.0))
                    {
                        value = Regenspende.Value * (38.0 / (tryMe + 9.0)) * (1.0 / Math.Pow(Bemessungshaeufigkeit, 0.25) - 0.369);
                    }
                    else
                    {
                        value = Regenspende.Value * (24.0 / (tryMe + 9.0));
                    }
                }
            }
            // An extra notification is raised whenever the value moved away from the last notified
            // one. NaN never equals itself, so the inner test prevents a notification each time
            // when both the old and new values are NaN.
            if (value != oldBemessungsregenspende)
            {
                if (!double.IsNaN(value) || !double.IsNaN(oldBemessungsregenspende))
                {
                    oldBemessungsregenspende = value;
                    NotifyPropertyChanged(nameof(Bemessungsregenspende));
                }
            }
            // The value goes through the setter. The setter rounds it to two decimals and may
            // raise its own change notification besides the one above.
            Bemessungsregenspende = value;
        }

        /// <summary>
        /// The same selection as CalcBemessungsregenspende, but with the duration fixed at 15
        /// minutes. The result is returned unrounded and is not stored in Bemessungsregenspende. It
        /// still updates the shared last-notified value. The KOSTRA path dereferences
        /// KostraDatensatzRef without a null check, so a dataset must be referenced when Kostra is
        /// on.
        /// </summary>
        public double CalcBemessungsregenspendeR15n(IRegenutilKostra regenutilKostra)
        {
            double result = 0.0;
            if (Kostra == true)
            {
                if (KostraDatensatzRef.Typ != EKostraTyp.Kostra2020)
                {
                    result = KostraRegenspende(15.0, (1.0 / this.Bemessungshaeufigkeit));
                }
                else
                {
                    result = GetRegenspendeKOS2020(regenutilKostra, KostraDatensatzRef, 1.0 / Bemessungshaeufigkeit, 15);
                }
            }
            else
            {
                if (this.Regenspende.HasValue == true)
                {
                    if ((this.Bemessungshaeufigkeit < 1.0) || (this.Bemessungshaeufigkeit > 1.0))
                    {
                        // At 15 minutes the time factor is 38/24 times the frequency term. For
                        // example, Regenspende 100 with n = 0.5 gives 100 * 1.5833 * (1.1892 -
                        // 0.369) ≈ 129.87.
                        result = this.Regenspende.Value * (38.0 / 24.0) * (1.0 / Math.Pow(this.Bemessungshaeufigkeit, 0.25) - 0.369);
                    }
                    else
                    {
                        // With n = 1 the factor 24/24 is 1, so the result equals Regenspende.
                        result = this.Regenspende.Value * (24.0 / 24.0);
                    }
                }
            }
            if (result != oldBemessungsregenspende)
            {
                if (!double.IsNaN(result) || !double.IsNaN(oldBemessungsregenspende))
                {
                    oldBemessungsregenspende = result;
                    NotifyPropertyChanged(nameof(Bemessungsregenspende));
                }
            }

            return result;
        }

        #endregion Funktionen

        /// <summary>
        /// Snapshots every field that CopyFromOld restores, including the inherited ones. Lists are
        /// stored by reference. Reference objects, KanalnetzdateiAusgabe, Bemessungsregenspende and
        /// MittlereNeigungsklasse are not included.
        /// </summary>
        protected override void Copy2Old()
        {
            m_LaufendeAusgabedateiAltOld = m_LaufendeAusgabedateiAlt;
            m_LaufendeAusgabedateiIsybauEYOld = m_LaufendeAusgabedateiIsybauEY;
            m_SeriensimulationAusgabedateiOld = m_SeriensimulationAusgabedatei;
            m_RegenspendeOld = m_Regenspende;
            m_BemessungshaeufigkeitOld = m_Bemessungshaeufigkeit;
            m_MinRegendauerOld = m_MinRegendauer;
            m_AbminderungOld = m_Abminderung;
            m_Gleichung18Old = m_Gleichung18;
            m_NeubemessungOld = m_Neubemessung;
            m_MindestdurchmesserOld = m_Mindestdurchmesser;
            m_AuslastungsgradOld = m_Auslastungsgrad;
            m_StandardprofileOld = m_Standardprofile;
            m_OrientierungOld = m_Orientierung;
            m_KostraDatensatzOld = m_KostraDatensatz;
            m_KostraOld = m_Kostra;
            m_Regenhoehe_15_1Old = m_Regenhoehe_15_1;
            m_Regenhoehe_15_100Old = m_Regenhoehe_15_100;
            m_Regenhoehe_720_1Old = m_Regenhoehe_720_1;
            m_Regenhoehe_60_100Old = m_Regenhoehe_60_100;
            m_Regenhoehe_720_100Old = m_Regenhoehe_720_100;
            m_Regenhoehe_60_1Old = m_Regenhoehe_60_1;
            m_MinSpitzenabflussbeiwertOld = m_MinSpitzenabflussbeiwert;
            m_BebauungsanteilOld = m_Bebauungsanteil;
            m_SystemOld = m_System;
            m_DurchmesserKreisOld = m_DurchmesserKreis;
            m_DurchmesserMaulOld = m_DurchmesserMaul;
            m_DurchmesserEiOld = m_DurchmesserEi;
            m_ZebevCSVAusgabedateiOld = m_ZebevCSVAusgabedatei;
            m_ProfilListeOld = m_ProfilListe;
            m_KanalnetzdateiOld = m_Kanalnetzdatei;
            m_LaufendeAusgabedateiCSVOld = m_LaufendeAusgabedateiCSV;
            m_AnwendernameOld = m_Anwendername;
            m_Kommentar1Old = m_Kommentar1;
            m_Kommentar2Old = m_Kommentar2;
            m_SimulationAnfangOld = m_SimulationAnfang;
            m_SimulationEndeOld = m_SimulationEnde;
            m_AlteAusgabeOld = m_AlteAusgabe;
            m_GruppeOld = m_Gruppe;
            m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
            m_BildschirmausgabeOld = m_Bildschirmausgabe;
            m_NameOld = m_Name;
            // CopyFromOld restores sq into Kommentar.
            sq = sp;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields. Each restored value that
        /// differs marks the object modified, raises notifications and re-runs validation. The
        /// KostraDatensatz and ProfilListe setters also re-resolve their reference objects.
        /// </summary>
        protected override void CopyFromOld()
        {
            LaufendeAusgabedateiAlt = m_LaufendeAusgabedateiAltOld;
            LaufendeAusgabedateiIsybauEY = m_LaufendeAusgabedateiIsybauEYOld;
            SeriensimulationAusgabedatei = m_SeriensimulationAusgabedateiOld;
            Regenspende = m_RegenspendeOld;
            Bemessungshaeufigkeit = m_BemessungshaeufigkeitOld;
            MinRegendauer = m_MinRegendauerOld;
            Abminderung = m_AbminderungOld;
            Gleichung18 = m_Gleichung18Old;
            Neubemessung = m_NeubemessungOld;
            Mindestdurchmesser = m_MindestdurchmesserOld;
            Auslastungsgrad = m_AuslastungsgradOld;
            Standardprofile = m_StandardprofileOld;
            Orientierung = m_OrientierungOld;
            // KostraDatensatz is restored before Kostra. Both are reported to
            // InternalPropertyChanged, so the Bemessungshaeufigkeit range is re-checked after each
            // of them.
            KostraDatensatz = m_KostraDatensatzOld;
            Kostra = m_KostraOld;
            Regenhoehe_15_1 = m_Regenhoehe_15_1Old;
            Regenhoehe_15_100 = m_Regenhoehe_15_100Old;
            Regenhoehe_720_1 = m_Regenhoehe_720_1Old;
            Regenhoehe_60_100 = m_Regenhoehe_60_100Old;
            Regenhoehe_720_100 = m_Regenhoehe_720_100Old;
            Regenhoehe_60_1 = m_Regenhoehe_60_1Old;
            MinSpitzenabflussbeiwert = m_MinSpitzenabflussbeiwertOld;
            Bebauungsanteil = m_BebauungsanteilOld;
            System = m_SystemOld;
            DurchmesserKreis = m_DurchmesserKreisOld;
            DurchmesserMaul = m_DurchmesserMaulOld;
            DurchmesserEi = m_DurchmesserEiOld;
            ZebevCSVAusgabedatei = m_ZebevCSVAusgabedateiOld;
            ProfilListe = m_ProfilListeOld;
            Kanalnetzdatei = m_KanalnetzdateiOld;
            LaufendeAusgabedateiCSV = m_LaufendeAusgabedateiCSVOld;
            Anwendername = m_AnwendernameOld;
            Kommentar1 = m_Kommentar1Old;
            Kommentar2 = m_Kommentar2Old;
            SimulationAnfang = m_SimulationAnfangOld;
            SimulationEnde = m_SimulationEndeOld;
            AlteAusgabe = m_AlteAusgabeOld;
            Gruppe = m_GruppeOld;
            ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
            Bildschirmausgabe = m_BildschirmausgabeOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        #region IParametersatzZebev Members Allgemein gültige Prüfmethoden

        protected override bool ResultOutput => true;

        protected override string ResultTable => nameof(DBModel.ZebevParametersatz);

        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@KanalnetzdateiAusgabe"].Value = KanalnetzdateiAusgabe;
            command.Parameters["@LaufendeAusgabedateiAlt"].Value = LaufendeAusgabedateiAlt;
            command.Parameters["@LaufendeAusgabedateiIsybauEY"].Value = LaufendeAusgabedateiIsybauEY;
            command.Parameters["@SeriensimulationAusgabedatei"].Value = SeriensimulationAusgabedatei;
            command.Parameters["@Regenspende"].Value = Regenspende;
            command.Parameters["@Bemessungshaeufigkeit"].Value = Bemessungshaeufigkeit;
            command.Parameters["@MinRegendauer"].Value = MinRegendauer;
            command.Parameters["@Abminderung"].Value = Abminderung;
            command.Parameters["@Gleichung18"].Value = Gleichung18;
            command.Parameters["@Neubemessung"].Value = Neubemessung;
            command.Parameters["@Mindestdurchmesser"].Value = Mindestdurchmesser;
            command.Parameters["@Auslastungsgrad"].Value = Auslastungsgrad;
            command.Parameters["@Standardprofile"].Value = Standardprofile;
            command.Parameters["@Orientierung"].Value = Orientierung;

            command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
            // References are stored by the referenced object's Id, with DBNull when nothing is
            // referenced. The name is written separately in @KostraDatensatz.
            if (KostraDatensatzRef != null)
            {
                command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
            }
            else
            {
                command.Parameters["@KostraDatensatzRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@Kostra"].Value = Kostra;
            command.Parameters["@Regenhoehe_15_1"].Value = Regenhoehe_15_1;
            command.Parameters["@Regenhoehe_15_100"].Value = Regenhoehe_15_100;
            command.Parameters["@Regenhoehe_720_1"].Value = Regenhoehe_720_1;
            command.Parameters["@Regenhoehe_60_100"].Value = Regenhoehe_60_100;
            command.Parameters["@Regenhoehe_720_100"].Value = Regenhoehe_720_100;
            command.Parameters["@Regenhoehe_60_1"].Value = Regenhoehe_60_1;
            command.Parameters["@MinSpitzenabflussbeiwert"].Value = MinSpitzenabflussbeiwert;
            command.Parameters["@Bebauungsanteil"].Value = Bebauungsanteil;
            command.Parameters["@System"].Value = System;
            command.Parameters["@Bemessungsregenspende"].Value = Bemessungsregenspende;
            // The three diameter lists are serialized to BLOBs by BLOBConverter.
            command.Parameters["@DurchmesserKreis"].Value = BLOBConverter.ToBLOB(DurchmesserKreis);
            command.Parameters["@DurchmesserMaul"].Value = BLOBConverter.ToBLOB(DurchmesserMaul);
            command.Parameters["@DurchmesserEi"].Value = BLOBConverter.ToBLOB(DurchmesserEi);
            command.Parameters["@ZebevCSVAusgabedatei"].Value = ZebevCSVAusgabedatei;
            command.Parameters["@MittlereNeigungsklasse"].Value = MittlereNeigungsklasse;
            command.Parameters["@ProfilListe"].Value = ProfilListe;
            if (ProfilListeRef != null)
            {
                command.Parameters["@ProfilListeRef"].Value = ProfilListeRef.Id;
            }
            else
            {
                command.Parameters["@ProfilListeRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            // Date values go through EvdaniaDateTimeConverter, which receives the command as well
            // as the value.
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
            {
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            }
            else
            {
                command.Parameters["@GruppeRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set only when the command defines it, so one method serves commands
            // with and without that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput => true;
        #endregion IParametersatzZebev Members Allgemein gültige Prüfmethoden

        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@LaufendeAusgabedateiAlt"].Value = LaufendeAusgabedateiAlt;
            command.Parameters["@LaufendeAusgabedateiIsybauEY"].Value = LaufendeAusgabedateiIsybauEY;
            command.Parameters["@SeriensimulationAusgabedatei"].Value = SeriensimulationAusgabedatei;
            command.Parameters["@Regenspende"].Value = Regenspende;
            command.Parameters["@Bemessungshaeufigkeit"].Value = Bemessungshaeufigkeit;
            command.Parameters["@MinRegendauer"].Value = MinRegendauer;
            command.Parameters["@Abminderung"].Value = Abminderung;
            command.Parameters["@Gleichung18"].Value = Gleichung18;
            command.Parameters["@Neubemessung"].Value = Neubemessung;
            command.Parameters["@Mindestdurchmesser"].Value = Mindestdurchmesser;
            command.Parameters["@Auslastungsgrad"].Value = Auslastungsgrad;
            command.Parameters["@Standardprofile"].Value = Standardprofile;
            command.Parameters["@Orientierung"].Value = Orientierung;

            command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
            if (KostraDatensatzRef != null)
            {
                command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
            }
            else
            {
                command.Parameters["@KostraDatensatzRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@Kostra"].Value = Kostra;
            command.Parameters["@Regenhoehe_15_1"].Value = Regenhoehe_15_1;
            command.Parameters["@Regenhoehe_15_100"].Value = Regenhoehe_15_100;
            command.Parameters["@Regenhoehe_720_1"].Value = Regenhoehe_720_1;
            command.Parameters["@Regenhoehe_60_100"].Value = Regenhoehe_60_100;
            command.Parameters["@Regenhoehe_720_100"].Value = Regenhoehe_720_100;
            command.Parameters["@Regenhoehe_60_1"].Value = Regenhoehe_60_1;
            command.Parameters["@MinSpitzenabflussbeiwert"].Value = MinSpitzenabflussbeiwert;
            command.Parameters["@Bebauungsanteil"].Value = Bebauungsanteil;
            command.Parameters["@System"].Value = System;
            command.Parameters["@DurchmesserKreis"].Value = BLOBConverter.ToBLOB(DurchmesserKreis);
            command.Parameters["@DurchmesserMaul"].Value = BLOBConverter.ToBLOB(DurchmesserMaul);
            command.Parameters["@DurchmesserEi"].Value = BLOBConverter.ToBLOB(DurchmesserEi);
            command.Parameters["@ZebevCSVAusgabedatei"].Value = ZebevCSVAusgabedatei;
            command.Parameters["@ProfilListe"].Value = ProfilListe;
            if (ProfilListeRef != null)
            {
                command.Parameters["@ProfilListeRef"].Value = ProfilListeRef.Id;
            }
            else
            {
                command.Parameters["@ProfilListeRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
            {
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            }
            else
            {
                command.Parameters["@GruppeRef"].Value = global::System.DBNull.Value;
            }
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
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

        /// <summary>
        /// Dispatches on the generic attribute type: ResultOutputAttribute fills the result
        /// command, and any other type fills the master-table command.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp;, so every rule runs and reports its messages even
        /// after an earlier one has failed. The reference rules are not listed here;
        /// CheckReferences runs them.
        /// </summary>
        public override bool Validate()
        {
            bool returnValue = base.Validate();

            returnValue &= ruleZebevParametersatzKanalnetzdateiAusgabe.IsValid(this);
            returnValue &= ruleZebevParametersatzLaufendeAusgabedateiAlt.IsValid(this);
            returnValue &= ruleZebevParametersatzLaufendeAusgabedateiIsybauEY.IsValid(this);
            returnValue &= ruleZebevParametersatzSeriensimulationAusgabedatei.IsValid(this);
            returnValue &= ruleZebevParametersatzBemessungshaeufigkeit.IsValid(this);
            returnValue &= ruleZebevParametersatzMinRegendauer.IsValid(this);
            returnValue &= ruleZebevParametersatzMindestdurchmesser.IsValid(this);
            returnValue &= ruleZebevParametersatzAuslastungsgrad.IsValid(this);
            returnValue &= ruleZebevParametersatzKostraDatensatz.IsValid(this);
            returnValue &= ruleZebevParametersatzMinSpitzenabflussbeiwert.IsValid(this);
            returnValue &= ruleZebevParametersatzBebauungsanteil.IsValid(this);
            returnValue &= ruleZebevParametersatzBemessungsregenspende.IsValid(this);
            returnValue &= ruleZebevParametersatzZebevCSVAusgabedatei.IsValid(this);
            returnValue &= ruleZebevParametersatz.IsValid(this);

            return returnValue;
        }

        /// <summary>
        /// Runs only the class-level rule (uniqueness and the cross-field conditions) on top of the
        /// base class checks.
        /// </summary>
        public override bool ValidateClass()
        {
            bool returnValue = base.ValidateClass();

            returnValue &= ruleZebevParametersatz.IsValid(this);

            return returnValue;
        }

        /// <summary>
        /// Re-resolves both reference objects from their stored names and then validates them. No
        /// property setter or notification is involved.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_KostraDatensatzRef, m_KostraDatensatz);
            ruleZebevParametersatzKostraDatensatzRef.IsValid(this);
            SetReferenceName(ref m_ProfilListeRef, m_ProfilListe);
            ruleZebevParametersatzProfilListeRef.IsValid(this);
        }

        #region zur Validierung notwendige Methoden

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// The allowed frequency range is 0.05..4 by default and 0.01..2 with KOSTRA. With a
        /// KOS2010R dataset the upper bound drops to 1. For example, n = 1.5 passes without KOSTRA
        /// but fails with a KOS2010R dataset.
        /// </summary>
        private void BerechneBemmesungshaeufigkeitBereich(out double min, out double max)
        {
            min = 0.05;
            max = 4;
            if (Kostra == true)
            {
                min = 0.01;
                max = 2.0;
                if (KostraDatensatzRef != null)
                {
                    if (KostraDatensatzRef.Typ == EKostraTyp.KOS2010R)
                    {
                        max = 1.0;
                    }
                }
            }
        }

        /// <summary>
        /// Both bounds are inclusive, so min and max themselves are accepted.
        /// </summary>
        public bool CheckBemessungshaeufigkeit()
        {
            double min, max;
            BerechneBemmesungshaeufigkeitBereich(out min, out max);
            return ((Bemessungshaeufigkeit >= min) && (Bemessungshaeufigkeit <= max));
        }

        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);

            // Identifies the frequency rule by its marker message text and rewrites it from a
            // resource string. That resource is filled with the current value and the current min
            // and max.
            if (result.Check is CheckCondition<ZebevParametersatzDO>
                && result.Message == "Me.CheckBemessungshaeufigkeit()")
            {
                double min, max;
                BerechneBemmesungshaeufigkeitBereich(out min, out max);
                result.Message = string.Format(Resources.FehlerBemessungshaeufigkeit, Bemessungshaeufigkeit, min, max);
            }
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            // The Bemessungshaeufigkeit range depends on Kostra and on the dataset type. When
            // either of these is reported as changed, the frequency is re-validated and its
            // notification is raised so displays refresh its state.
            if (property == nameof(Kostra) || property == nameof(KostraDatensatz))
            {
                ruleZebevParametersatzBemessungshaeufigkeit.IsValid(this);
                NotifyPropertyChanged(nameof(Bemessungshaeufigkeit));
            }
        }

        /// <summary>
        /// Methode zur Prüfung ob ohne Kostra eine Regenspende angegeben wurde
        /// </summary>
        private bool CheckRegenspende()
        {
            // Regenspende is required only when Kostra is off; with KOSTRA, Wertanpassung derives
            // it.
            if (Kostra == false)
            {
                if (Regenspende.HasValue == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The inherited start, end and minimum start time checks always pass for this parameter
        /// set.
        /// </summary>
        protected override bool CheckSimAnfang()
        {
            return true;
        }

        protected override bool CheckSimEnde()
        {
            return true;
        }

        protected override bool CheckSimAnfangMinimum()
        {
            return true;
        }

        /// <summary>
        /// Methode zur Prüfung ob bei "Neubemessung" Mindestdurchmesser und Auslastungsgrad angegeben sind
        /// </summary>
        private bool CheckNeubemessung()
        {
            // Both inputs are checked only when Neubemessung is on. Either one being null fails
            // the condition.
            if (Neubemessung == true)
            {
                if (this.Mindestdurchmesser.HasValue == false)
                {
                    return false;
                }
                if (this.Auslastungsgrad.HasValue == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Methode zur Prüfung ob ein Kostra-Datensatz angegeben wurde falls Kostra=true
        /// </summary>
        private bool CheckKostraDatensatzPresent()
        {
            // Fails only in one case: Kostra is on and no dataset object is referenced.
            if (this.Kostra == false)
            {
                return true;
            }

            if (this.KostraDatensatzRef == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Methode zur Prüfung ob bei gesetztem Kostra-Parameter dieser vollständig ist.
        /// </summary>
        private bool CheckKostraDatensatz()
        {
            // Checks that the referenced dataset has the fields TransferListe will read for its
            // type. KOS2010 and KOS2010R need the 12-hour values, and KOS2000 needs the 24-hour
            // values. All other types need Zeile and Spalte for the 2020 lookup. A missing dataset
            // passes here, because CheckKostraDatensatzPresent reports it.
            if (Kostra == false)
            {
                return true;
            }
            else if (this.KostraDatensatzRef == null)
            {
                return true;
            }
            else if (this.KostraDatensatzRef.Typ == EKostraTyp.KOS2010 || this.KostraDatensatzRef.Typ == EKostraTyp.KOS2010R)
            {
                if (this.KostraDatensatzRef.T1D15min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T1D60min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T1D12std == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D15min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D60min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D12std == null)
                {
                    return false;
                }
                return true;
            }
            else if (this.KostraDatensatzRef.Typ == EKostraTyp.KOS2000)
            {
                if (this.KostraDatensatzRef.T1D15min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T1D60min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T1D24std == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D15min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D60min == null)
                {
                    return false;
                }
                if (this.KostraDatensatzRef.T100D24std == null)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (this.KostraDatensatzRef.Zeile == null)
                {
                    return false;
                }

                if (this.KostraDatensatzRef.Spalte == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Uses exact comparisons. Null passes, while 7.5 or 0 fail, and this condition runs at
        /// Warning level in the MinRegendauer rule.
        /// </summary>
        public bool CheckMinRegendauer()
        {
            bool valid = true;
            if (MinRegendauer != null)
            {
                if (MinRegendauer != 5.0 && MinRegendauer != 10.0 && MinRegendauer != 15.0)
                {
                    valid = false;
                }
            }
            return valid;
        }
        #endregion zur Validierung notwendige Methoden

        #region Enumerationen

        /// <summary>
        /// The underlying values follow declaration order: Sohlgleich 0, Scheitelgleich 1,
        /// Achsgleich 2. Reordering the members changes the value written for an existing setting.
        /// </summary>
        public enum EOrientierung
        {
            Sohlgleich,
            Scheitelgleich,
            Achsgleich,
        }

        #endregion Enumerationen

        #endregion Validation

        #region Export-Import

        /// <summary>
        /// Builds the result file name from the result prefix, the name with improper characters
        /// replaced, and the suffix "_ZEB.idbr". When Name is null or empty, ErgebnisAusgabedatei
        /// is left unchanged.
        /// </summary>
        public override void SetDefaultNameErgebnisAusgabedatei()
        {
            if (!string.IsNullOrEmpty(Name))
            {
                ErgebnisAusgabedatei = GetResultPrefix() + ReplaceImproperChars(Name, false) + "_ZEB.idbr";
            }
        }

        #endregion Export-Import
    }
}
